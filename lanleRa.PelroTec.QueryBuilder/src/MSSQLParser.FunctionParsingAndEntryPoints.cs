/*
 * Turns a token stream into syntax-tree nodes for pieces of T-SQL: analytic, CASE, CAST and
 * CONVERT calls, data types, select items, dotted object names, FROM sources, joins and table
 * hints. It also exposes entry points that parse a select statement, object name, expression,
 * select item, logical expression, single FROM source or identifier. No method looks at tokens to
 * choose a branch; every choice comes from GetWayNode().Data, where a number picks a switch case
 * and 1 in an if or while means the optional part is present. Get() consumes tokens, and t.val
 * supplies the text of a number just consumed. Methods fill out parameters and call each other
 * recursively, so the order of GetWayNode calls must follow the grammar. Each entry point is
 * paired with a WayCalc counterpart that takes a WayPointList, and any decision outside the
 * expected range throws an Exception with the message "Inadmissible value."
 */
using System;

namespace lanleRa.PelroTec.QueryBuilder
{
    /// <summary>
    /// Parser for the MSSQL language.
    /// </summary>
    internal partial class MSSQLParser : BaseParser
    {


        #region Methods

        /// <summary>
        /// Analytic expression.
        /// </summary>
        /// <param name="ei"></param>
        public void analyticExpression(out SQLExpressionItem ei)
        {
            // The result is a flat node list holding the function call followed by OVER (
            // [PARTITION BY ...] [ORDER BY ...] ). Keywords, symbols and spaces are appended as
            // generated items, so the stored text is the literal passed here and not the text of
            // the consumed token.
            SQLExpressionNodeList eiResul = new SQLExpressionNodeList(SQLContext);
            ei = eiResul;
            eiResul.Items = new AstNodeWithList(SQLContext);
            AstNodeWithList nlStatement = eiResul.Items;

            SQLExpressionItem eiTemp;
            // Decision 0 parses an aggregate call. Decision 1 wraps an ordinary function call in
            // an SQLExpressionFunction, whose SQLFunction field is filled in place through the out
            // argument.
            switch (GetWayNode().Data)
            {
            case 0: //*Aggregate|project*/AND|OR aggregateFunction
                SQLAggregateFunction(out eiTemp);
            break;
            case 1: //*Aggregate|project*/AND|OR function
                eiTemp = new SQLExpressionFunction(SQLContext);
                SQLfunction(out ((SQLExpressionFunction)eiTemp).SQLFunction);
            break;
            default:
                throw new System.Exception("Inadmissible value.");
            }
            nlStatement.Add(eiTemp);
            // ( OVER (ORDER BY )?
            nlStatement.AddSpace(2);
            // These two Get calls consume OVER and "(". The "Over" keyword and the "(" symbol
            // appended next are fixed strings, so input casing does not carry into this list.
            Get();
            nlStatement.AddKeyword("Over", false, 2);
            nlStatement.AddSpace(2);
            Get();
            nlStatement.AddSymbol("(", false, 2);
            SQLOrderByClause orderClause;
            // newLine records that a PARTITION BY list was written, so that a space separates it
            // from a following ORDER BY. Without PARTITION BY, ORDER BY follows "(" directly with
            // no added space.
            bool newLine = false; ;
            // The first optional part is PARTITION BY. Its two words are consumed by the Get calls
            // in this block, and at least one expression follows them.
            if (GetWayNode().Data == 1)
            {
                // PARTITION BY expression
                Get();
                newLine = true;
                nlStatement.AddKeyword("Partition", false, 2);
                nlStatement.AddSpace(2);
                Get();
                nlStatement.AddKeyword("By", false, 2);
                nlStatement.AddSpace(2);
                expression(out eiTemp);
                nlStatement.Add(eiTemp);
                // ( SymbolItem expression]...
                while (GetWayNode().Data == 1)
                {
                    // Each further partition expression is preceded by a comma consumed here. The
                    // comma and a space are appended before the expression node, so PARTITION BY
                    // a, b stores a, then ",", a space and b.
                    Get();
                    expression(out eiTemp);
                    nlStatement.AddSymbol(",", false, 2);
                    nlStatement.AddSpace(2);
                    nlStatement.Add(eiTemp);
                }
            }
            // The second optional part is ORDER BY. No Get in this method consumes ORDER or BY;
            // the two keywords are appended after orderByClause returns and ahead of its node.
            if (GetWayNode().Data == 1)
            {
                // ( Space key orderByClause
                if (newLine) nlStatement.AddSpace(2);
                orderByClause(out orderClause);
                nlStatement.AddKeyword("Order", false, 2);
                nlStatement.AddKeyword("By", true, 2);
                nlStatement.AddSpace(2);
                nlStatement.Add(orderClause);
            }
            // Consumes the closing ")" of the OVER clause. It is reached whether or not either
            // optional part appeared, so OVER () stores only Over, a space and the two
            // parentheses.
            Get();
            nlStatement.AddSymbol(")", false, 2);
        }

        /// <summary>
        /// Case function.
        /// </summary>
        /// <param name="ei"></param>
        public void caseFunction(out SQLExpressionItem ei)
        {
            // Builds a CASE node. Value is set only for the simple form. Each WHEN/THEN pair
            // becomes one SQLCaseFunctionItem, appended in source order. ElseExpression is filled
            // only when ELSE appears.
            SQLExpressionCaseFunction eiResult = new SQLExpressionCaseFunction(SQLContext);
            ei = eiResult;
            // Case key ...
            Get();
            SQLCaseFunctionItem caseItem;
            // Decision 0 is the simple form CASE x WHEN v THEN r, whose tests are parsed as plain
            // expressions. Decision 1 is the searched form CASE WHEN cond THEN r, whose tests go
            // through expressionLogical. In both forms one WHEN is required before the loop.
            switch (GetWayNode().Data)
            {
            case 0: //*item*/case case12
                // Case Test=expression When ...
                expression(out eiResult.Value);
                // The item is added to the node before its Test and Result are parsed. The out
                // arguments write straight into the item's fields, so the item is complete once
                // the THEN expression returns.
                caseItem = new SQLCaseFunctionItem(SQLContext);
                eiResult.Add(caseItem);
                // When key expression
                Get();
                expression(out caseItem.Test);
                // Then key expression
                Get();
                expression(out caseItem.Result);
                // ...[ When key expression
                while (GetWayNode().Data == 1)
                {
                    // Each extra WHEN creates a new item. For example, CASE x WHEN 1 THEN 'a' WHEN
                    // 2 THEN 'b' END runs this loop once and gives two items, with Tests 1 and 2.
                    caseItem = new SQLCaseFunctionItem(SQLContext);
                    eiResult.Add(caseItem);
                    Get();
                    expression(out caseItem.Test);
                    // Then key expression
                    Get();
                    expression(out caseItem.Result);
                }
            break;
            case 1: //*item*/case3412
                // When key expression
                caseItem = new SQLCaseFunctionItem(SQLContext);
                eiResult.Add(caseItem);
                Get();
                // The searched form parses each test as a logical expression, such as a > 5, while
                // the simple form above uses expression.
                expressionLogical(out caseItem.Test);
                // Then key expression
                Get();
                expression(out caseItem.Result);
                // ...[ When key expression
                while (GetWayNode().Data == 1)
                {
                    caseItem = new SQLCaseFunctionItem(SQLContext);
                    eiResult.Add(caseItem);
                    Get();
                    expressionLogical(out caseItem.Test);
                    // Then key expression]...
                    Get();
                    expression(out caseItem.Result);
                }
            break;
            default:
                throw new System.Exception("Inadmissible value.");
            }
            // [ Else key expression
            if (GetWayNode().Data == 1)
            {
                // Consumes ELSE. When the decision is not 1, ElseExpression is not assigned in
                // this method. The END keyword is consumed by the final Get in either case.
                Get();
                expression(out eiResult.ElseExpression);
            }
            // End key
            Get();
        }

        /// <summary>
        /// Cast function.
        /// </summary>
        /// <param name="ei"></param>
        public void castFunction(out SQLExpressionItem ei)
        {
            // Parses CAST ( expr AS type ). The bare Get calls consume CAST, "(", AS and ")",
            // while the expression and the target type are parsed into LExpression and CastToType
            // in source order.
            SQLExpressionCast eiResult = new SQLExpressionCast(SQLContext);
            ei = eiResult;
            // Cast key
            Get();
            // (
            Get();
            expression(out eiResult.LExpression);
            // As key SQLType
            Get();
            SQLType(out eiResult.CastToType);
            // )
            Get();
        }

        /// <summary>
        /// Convert function.
        /// </summary>
        /// <param name="ei"></param>
        public void convertFunction(out SQLExpressionItem ei)
        {
            // CONVERT puts the type first: CONVERT(type, expr [, style]). So CastToType is parsed
            // before LExpression, the reverse of castFunction.
            SQLExpressionConvert eiResult = new SQLExpressionConvert(SQLContext);
            ei = eiResult;
            // Convert key
            Get();
            // (
            Get();
            SQLType(out eiResult.CastToType);
            // ,
            Get();
            expression(out eiResult.LExpression);
            // For the optional style, the first Get consumes the comma and the second the number,
            // after which t.val holds that number's text. CONVERT(varchar(10), d, 103) stores 103
            // as Style; without a style, Style is not assigned here.
            if (GetWayNode().Data == 1)
            {
                Get();
                Get();
                eiResult.Style = new AstTokenNumber(SQLContext, t.val);
            }
            // )
            Get();
        }

        /// <summary>
        /// Collate.
        /// </summary>
        /// <param name="c"></param>
        public void collate(out MSSQLCollate c)
        {
            // Consumes COLLATE, then reads the collation name as a single identifier into
            // Collation.
            c = new MSSQLCollate(SQLContext);
            Get();
            identifier(out c.Collation);
        }

        /// <summary>
        /// User type.
        /// </summary>
        /// <param name="t"></param>
        public void SQLTypeUser(out SQLType t)
        {
            // A user-defined type name is stored as a qualified name, so a dotted name keeps every
            // part, in the reversed order described at qualifiedName.
            t = new SQLTypeUser(SQLContext);
            qualifiedName(out ((SQLTypeUser)t).TypeName);
        }

        /// <summary>
        /// Qualified name.
        /// </summary>
        /// <param name="qn"></param>
        public void qualifiedName(out SQLQualifiedName qn)
        {
            // Parts are inserted at index 0, so the list ends up in reverse source order. For
            // a.b.c the loop gives [a], then [b, a], and the final identifier gives [c, b, a],
            // with the last part first.
            qn = new SQLQualifiedName(SQLContext);
            AstTokenIdentifier id;
            // Each decision of 1 means another identifier followed by a dot, and the Get consumes
            // that dot. The loop stops before the last part, which has no trailing dot. A plain
            // name runs the loop zero times and yields a one-item list.
            while (GetWayNode().Data == 1)
            {
                identifier(out id);
                Get();
                qn.Insert(0, id);
            }
            identifier(out id);
            qn.Insert(0, id);
        }

        /// <summary>
        /// SQLtype.
        /// </summary>
        /// <param name="st"></param>
        public void SQLType(out SQLType st)
        {
            // Outer decision 0 is a user-defined type; 1 is a built-in type whose keywords go into
            // a fresh token list stored as Tokens. A second decision then picks the family: 0
            // takes no size, 1 takes an optional single length, and 2 takes optional precision and
            // scale.
            SQLTypeStandard stResult;
            AstNodeWithList nlType;
            switch (GetWayNode().Data)
            {
            case 0: //*type*/user
                SQLTypeUser(out st);
            break;
            case 1: //*type*/intExactAndApproximateNumericsTypes
                stResult = new SQLTypeStandard(SQLContext);
                nlType = new AstNodeWithList(SQLContext);
                stResult.Tokens = nlType;
                st = stResult;
                switch (GetWayNode().Data)
                {
                case 0: //*intExactAndApproximateNumericsTypes*/value
                    // Types in this family take no size. Each case consumes one token and appends
                    // fixed text, so INT and int both store the keyword "Int".
                    switch (GetWayNode().Data)
                    {
                    case 0: //*value*/bigInt
                        Get();
                        nlType.AddKeyword("BigInt");
                    break;
                    case 1: //*value*/int
                        Get();
                        nlType.AddKeyword("Int");
                    break;
                    case 2: //*value*/integer
                        Get();
                        nlType.AddKeyword("Integer");
                    break;
                    case 3: //*value*/smallInt
                        Get();
                        nlType.AddKeyword("SmallInt");
                    break;
                    case 4: //*value*/tinyInt
                        Get();
                        nlType.AddKeyword("TinyInt");
                    break;
                    case 5: //*value*/bit
                        Get();
                        nlType.AddKeyword("Bit");
                    break;
                    case 6: //*value*/real
                        Get();
                        nlType.AddKeyword("Real");
                    break;
                    case 7: //*value*/money
                        Get();
                        nlType.AddKeyword("Money");
                    break;
                    case 8: //*value*/smallMoney
                        Get();
                        nlType.AddKeyword("SmallMoney");
                    break;
                    case 9: //*value*/dateTime
                        Get();
                        nlType.AddKeyword("DateTime");
                    break;
                    case 10: //*value*/smallDateTime
                        Get();
                        nlType.AddKeyword("SmallDateTime");
                    break;
                    case 11: //*value*/text
                        Get();
                        nlType.AddKeyword("Text");
                    break;
                    case 12: //*value*/nText
                        Get();
                        nlType.AddKeyword("NText");
                    break;
                    case 13: //*value*/nationalText
                        // Two-word types consume both words and store them as two keywords, the
                        // second passed with true as its extra argument. DOUBLE PRECISION and
                        // BINARY VARYING follow the same pattern.
                        Get();
                        Get();
                        nlType.AddKeyword("National");
                        nlType.AddKeyword("Text", true);
                    break;
                    case 14: //*value*/image
                        Get();
                        nlType.AddKeyword("Image");
                    break;
                    case 15: //*value*/cursor
                        Get();
                        nlType.AddKeyword("Cursor");
                    break;
                    case 16: //*value*/doublePrecision
                        Get();
                        Get();
                        nlType.AddKeyword("Double");
                        nlType.AddKeyword("Precision", true);
                    break;
                    case 17: //*value*/sqlVariant
                        Get();
                        nlType.AddKeyword("SQL_Variant");
                    break;
                    case 18: //*value*/table
                        Get();
                        nlType.AddKeyword("Table");
                    break;
                    case 19: //*value*/timeStamp
                        Get();
                        nlType.AddKeyword("TimeStamp");
                    break;
                    case 20: //*value*/rowVersion
                        Get();
                        nlType.AddKeyword("RowVersion");
                    break;
                    case 21: //*value*/unIdf
                        Get();
                        nlType.AddKeyword("UniqueIdentifier");
                    break;
                    case 22: //*value*/xml
                        Get();
                        nlType.AddKeyword("XML");
                    break;
                    default:
                        throw new System.Exception("Inadmissible value.");
                    }
                break;
                case 1: //*intExactAndApproximateNumericsTypes*/value
                    // Types in this family accept an optional length in parentheses. The length is
                    // handled once, after this inner switch, for every case including the
                    // character and binary varying forms.
                    switch (GetWayNode().Data)
                    {
                    case 0: //*value*/float
                        Get();
                        nlType.AddKeyword("Float");
                    break;
                    case 1: //*value*/nChar
                        Get();
                        nlType.AddKeyword("NChar");
                    break;
                    case 2: //*value*/nVarChar
                        Get();
                        nlType.AddKeyword("NVarChar");
                    break;
                    case 3: //*value*/varChar
                        Get();
                        nlType.AddKeyword("VarChar");
                    break;
                    case 4: //*value*/character
                        //[ National ]
                        if (GetWayNode().Data == 1)
                        {
                            // The character case reads up to three decisions in turn: whether
                            // NATIONAL is present, CHAR or CHARACTER, and whether VARYING is
                            // present. NATIONAL CHARACTER VARYING stores National, a space,
                            // Character and Varying.
                            Get();
                            nlType.AddKeyword("National");
                            nlType.AddSpace();
                        }
                        //(Char|Character)
                        switch (GetWayNode().Data)
                        {
                        case 0: //*local*/char
                            Get();
                            nlType.AddKeyword("Char");
                        break;
                        case 1: //*local*/character
                            Get();
                            nlType.AddKeyword("Character");
                        break;
                        default:
                            throw new System.Exception("Inadmissible value.");
                        }
                        // [ Varying ]
                        if (GetWayNode().Data == 1)
                        {
                            Get();
                            nlType.AddKeyword("Varying", true);
                        }
                    break;
                    case 5: //*value*/binary
                        Get();
                        nlType.AddKeyword("Binary");
                    break;
                    case 6: //*value*/varBinary
                        Get();
                        nlType.AddKeyword("VarBinary");
                    break;
                    case 7: //*value*/binaryVarying
                        Get();
                        Get();
                        nlType.AddKeyword("Binary");
                        nlType.AddKeyword("Varying", true);
                    break;
                    default:
                        throw new System.Exception("Inadmissible value.");
                    }
                    // [( ( Integer key ) )]
                    if (GetWayNode().Data == 1)
                    {
                        //(
                        Get();
                        // Parameter key
                        Get();
                        // The two Gets consume "(" and the length, so t.val is the length text.
                        // VARCHAR(50) therefore appends "(", 50 and ")", and the next Get consumes
                        // the closing parenthesis.
                        nlType.AddSymbol("(");
                        nlType.AddNumber(t.val);
                        nlType.AddSymbol(")");
                        // )
                        Get();
                    }
                break;
                case 2: //*intExactAndApproximateNumericsTypes*/value
                    // Exact numeric types with an optional precision, followed by an optional
                    // scale inside the same parentheses.
                    switch (GetWayNode().Data)
                    {
                    case 0: //*value*/decimal
                        Get();
                        nlType.AddKeyword("Decimal");
                    break;
                    case 1: //*value*/dec
                        Get();
                        nlType.AddKeyword("Dec");
                    break;
                    case 2: //*value*/numeric
                        Get();
                        nlType.AddKeyword("Numeric");
                    break;
                    default:
                        throw new System.Exception("Inadmissible value.");
                    }
                    // [( ( ( Integer precision ) [, (Integer scale$value) ] ) )]
                    if (GetWayNode().Data == 1)
                    {
                        // (
                        Get();
                        // Parameter key
                        Get();
                        // DECIMAL(10, 2) runs both branches: "(" and 10 are appended here, the
                        // comma and 2 in the nested block, then ")". DECIMAL(10) skips the scale
                        // block and stores "(", 10 and ")".
                        nlType.AddSymbol("(");
                        nlType.AddNumber(t.val);
                        // [, (Integer scale$value) ]
                        if (GetWayNode().Data == 1)
                        {
                            // , key
                            Get();
                            // Parameter key
                            Get();
                            nlType.AddSymbol(",");
                            nlType.AddNumber(t.val);
                        }
                        nlType.AddSymbol(")");
                        // Consumes the closing parenthesis only after the list has been completed,
                        // so the scale check above sees the token that follows the precision.
                        Get();
                    }
                break;
                default:
                    throw new System.Exception("Inadmissible value.");
                }
            break;
            default:
                throw new System.Exception("Inadmissible value.");
            }
        }

        /// <summary>
        /// Select item.
        /// </summary>
        /// <param name="si"></param>
        public void selectItem(out SQLSelectItem si)
        {
            // si starts as null so the out parameter is assigned on every path. Each valid case
            // replaces it, and an invalid decision throws instead.
            si = null;
            SQLAliasExpression aliasExpr;
            switch (GetWayNode().Data)
            {
            // Decision 0 is a bare * selecting all columns; the node has no expression or alias.
            case 0: //*To select*/all
                Get();
                si = new SQLSelectItemAllColumns(SQLContext);
            break;
            case 1: //*To select & col#1*/key
                //Alias
                aliasExpr = new SQLAliasEqualsExpression(SQLContext);
                aliasExpression(aliasExpr);
                //expression
                Get();
                si = new SQLSelectItemExpression(SQLContext);
                expression(out ((SQLSelectItemExpression)si).Expression);
                ((SQLSelectItemExpression)si).Alias = aliasExpr;
            break;
            case 2: //*To select & colTable no alias#2*/table
                // Decision 2 is the table.* form. dbObject parses the object name, and the Get
                // consumes the token after it; no expression is built.
                si = new SQLSelectItemAllTableColumns(SQLContext);
                dbObject(out ((SQLSelectItemAllTableColumns)si).DatabaseObject);
                Get();
            break;
            case 3: //*To select & col no alias#3*/local
                // Decision 3 is an expression with an optional trailing alias. When the alias is
                // present, another decision picks the AS form (0, AS consumed) or a bare alias
                // (1), and aliasExpression fills either node.
                si = new SQLSelectItemExpression(SQLContext);
                expression(out ((SQLSelectItemExpression)si).Expression);
                if (GetWayNode().Data == 1)
                {
                    aliasExpr = null;
                    switch (GetWayNode().Data)
                    {
                    case 0: //*asItem*/key
                        Get();
                        aliasExpr = new SQLAliasExpressionAsAlias(SQLContext);
                    break;
                    case 1: //*asItem*/local
                        aliasExpr = new SQLAliasExpressionAlias(SQLContext);
                    break;
                    default:
                        throw new System.Exception("Inadmissible value.");
                    }
                    aliasExpression(aliasExpr);
                    ((SQLSelectItemExpression)si).Alias = aliasExpr;
            }
            break;
            default:
                throw new System.Exception("Inadmissible value.");
            }
        }

        /// <summary>
        /// Database object.
        /// </summary>
        /// <param name="o"></param>
        public void dbObject(out SQLDatabaseObject o)
        {
            // Accepts up to four dotted parts: server.database.owner.object. Each nested decision
            // of 1 adds one more leading part, so a server part can appear only with a database
            // part, and a database part only with an owner part.
            o = new SQLDatabaseObject(SQLContext);

            AstTokenIdentifier id;
            // Parts are inserted at index 0 in source order, so the object name ends first. For
            // srv.db.dbo.t the list becomes [srv], then [db, srv], then [dbo, db, srv], and
            // finally [t, dbo, db, srv].
            if (GetWayNode().Data == 1)
            {
                if (GetWayNode().Data == 1)
                {
                    if (GetWayNode().Data == 1)
                    {
                        // serverNamepart
                        switch (GetWayNode().Data)
                        {
                        case 0: //*serverNamepart*/identifier
                            identifier(out id);
                            o.Insert(0, id);
                        break;
                        case 1: //*serverNamepart*/refItem
                            // The refItem branch consumes no token for this part. It inserts an
                            // identifier with empty text at index 0, so later parts keep their
                            // positions when a part is left out between two dots. The following
                            // Get consumes the dot.
                            o.InsertIdentifier(0, "", false, 2);
                        break;
                        default:
                        throw new System.Exception("Inadmissible value.");
                        }
                        // Consumes the dot after the server part, for both the named and the empty
                        // form.
                        Get();
                    }
                    // databaseNamepart
                    switch (GetWayNode().Data)
                    {
                    case 0: //*databaseNamepart*/identifier
                        identifier(out id);
                        o.Insert(0, id);
                    break;
                    case 1: //*databaseNamepart*/refItem
                        o.InsertIdentifier(0, "", false, 2);
                    break;
                    default:
                    throw new System.Exception("Inadmissible value.");
                    }
                    Get();
                }
                // ownerNamepart
                switch (GetWayNode().Data)
                {
                case 0: //*ownerNamepart*/identifier
                    identifier(out id);
                    o.Insert(0, id);
                break;
                case 1: //*ownerNamepart*/refItem
                    o.InsertIdentifier(0, "", false, 2);
                break;
                default:
                    throw new System.Exception("Inadmissible value.");
                }
                Get();
            }
            // objectNamepart
            identifier(out id);
            // The object part is required, needs no dot after it, and ends up at index 0.
            o.Insert(0, id);
        }

        /// <summary>
        /// tableSource: subTableSource [.[joinedTable]...]
        /// </summary>
        /// <param name="fi"></param>
        public void tableSource(SQLFromGroup fi)
        {
            // Fills a group the caller owns: first the leading source, then one joined source for
            // each decision of 1. A source that comes back null is skipped and not added.
            SQLFromSource fs;
            subTableSource(out fs);
            if (fs != null) fi.Add(fs);
            while (GetWayNode().Data == 1)
            {
                joinedTable(out fs);
                if (fs != null) fi.Add(fs);
            }
        }

        /// <summary>
        /// databaseSource (  fromAndWhereStatement 3 ...
        ///	)[ AS] alias (column aliasExpressionList ) join hint
        /// </summary>
        /// <param name="fs"></param>
        public void subTableSource(out SQLFromSource fs)
        {
            AstTokenString qs;
            MSSQLFromSourceExtender fsm;
            // Decision 0 is a single source of one of several kinds; decision 1 is an OPENQUERY
            // call.
            switch (GetWayNode().Data)
            {
            case 0: //*To subTableSource & join in block#0*/join
                // The second decision picks the kind: 0 a parenthesized block, 1 a table-valued
                // function call, 2 a named object, 3 a full-text table function, 4 a built-in
                // function.
                switch (GetWayNode().Data)
                {
                case 0: //*single source*/block
                    // Consumes "(". A third decision then picks a nested table source (0) or a
                    // subquery (1), and each is closed by the Get that follows it.
                    Get();
                    switch (GetWayNode().Data)
                    {
                    case 0: //*block*/parentheses
                        // A parenthesized group recurses into tableSource, which can reach
                        // subTableSource again, so the depth of nesting follows the input.
                        fs = new SQLFromGroup(SQLContext);
                        tableSource((SQLFromGroup)fs);
                        // )
                        Get();
                    break;
                    case 1: //*block*/parenthesesQuery
                        fs = new SQLFromQuery(SQLContext);
                        subSelectStatement(out ((SQLFromQuery)fs).SubQuery);
                        // )
                        Get();
                        // A subquery source takes its alias through aliasObject. The optional part
                        // consumes "(" and ")" around a column alias list, as in (SELECT ...) AS q
                        // (c1, c2).
                        aliasObject(out fs.Alias);
                        if (GetWayNode().Data == 1)
                        {
                            Get();
                            aliasExpressionList(out ((SQLFromQuery)fs).ColumnNamesList);
                            Get();                        
                        }
                    break;
                    default:
                        throw new System.Exception("Inadmissible value.");
                    }
                break;
                case 1: //*single source*/function
                    // Function source: dbObject reads the name, the Gets consume "(" and ")"
                    // around the parameters, and the alias is optional.
                    fs = new SQLFromFunction(SQLContext);
                    dbObject(out ((SQLFromFunction)fs).FromFunction);
                    Get();
                    functionParametersList(out ((SQLFromFunction)fs).FunctionParameters);
                    Get();
                    if (GetWayNode().Data == 1)
                    {
                        aliasObject(out fs.Alias);
                    }
                break;
                case 2: //*single source*/objUnIdf
                    fs = new SQLFromObject(SQLContext);
                    // The extender is cast to the MSSQL type and kept in fsm, so table hints
                    // parsed below are stored in ObjectJoinHint on this source's extender. The
                    // cast throws if the extender is of another type.
                    fsm = (MSSQLFromSourceExtender)fs.Extender;
                    dbObject(out ((SQLFromObject)fs).FromObj);
                    if (GetWayNode().Data == 1)
                    {
                        aliasObject(out fs.Alias);
                    }
                    if (GetWayNode().Data == 1)
                        joinObjectHint(out fsm.ObjectJoinHint);
                break;
                case 3: //*single source*/full
                    // Full-text source: after CONTAINSTABLE or FREETEXTTABLE come the arguments
                    // (table, column or *, query string [, count]). The function name is stored as
                    // a fixed keyword, not as the consumed token.
                    fs = new MSSQLFromFullTextQuery(SQLContext);
                    switch (GetWayNode().Data)
                    {
                    case 0: //*full*/contains
                        Get();
                        ((MSSQLFromFullTextQuery)fs).FuncName = new AstTokenKeyword(SQLContext, "ContainsTable");
                    break;
                    // free
                    case 1: //*full*/free
                        Get();
                        ((MSSQLFromFullTextQuery)fs).FuncName = new AstTokenKeyword(SQLContext, "FreeTextTable");
                    break;
                    default:
                        throw new System.Exception("Inadmissible value.");
                    }
                    // (
                    Get();
                    // The full-text node is used as an SQLFromObject here, so FromObj holds the
                    // searched table.
                    dbObject(out ((SQLFromObject)fs).FromObj);
                    // ,
                    Get();
                    // Decision 0 names one column through dbColumn; decision 1 consumes * and
                    // leaves FromCol unassigned.
                    switch (GetWayNode().Data)
                    {
                    case 0: //*full&col*/true
                        dbColumn(out ((MSSQLFromFullTextQuery)fs).FromCol);
                    break;
                    // *
                    case 1: //*full&col*/false
                        Get();
                    break;
                    default:
                        throw new System.Exception("Inadmissible value.");
                    }
                    // ,
                    Get();
                    //<char string> | user | system_user
                    stringLiteral(out qs);
                    ((MSSQLFromFullTextQuery)fs).What = qs;
                    // [ RowCount
                    if (GetWayNode().Data == 1)
                    {
                        // The two Gets consume the comma and the count, after which t.val holds
                        // the count text, for example 10, which is stored in Count.
                        Get();
                        Get();
                        ((MSSQLFromFullTextQuery)fs).Count = new AstTokenNumber(SQLContext, t.val);
                    }
                    // )
                    Get();
                    if (GetWayNode().Data == 1)
                    {
                        aliasObject(out fs.Alias);
                    }
                break;
                case 4: //*single source*/builtInFunction
                    // The leading Get consumes one token before the function name. Apart from that
                    // token and the node type, this branch matches the function branch.
                    Get();
                    fs = new SQLFromBuiltInFunction(SQLContext);
                    dbObject(out ((SQLFromFunction)fs).FromFunction);
                    Get();
                    functionParametersList(out ((SQLFromFunction)fs).FunctionParameters);
                    Get();
                    if (GetWayNode().Data == 1)
                    {
                        aliasObject(out fs.Alias);
                    }
                break;
                default:
                    throw new System.Exception("Inadmissible value.");
                }
            break;
            case 1: //*To subTableSource & join in block#1*/openQueryParentheses
                // OPENQUERY: the function name is not parsed. Instead it is created as an object
                // holding the keyword OpenQuery, and its arguments use the same parameter list as
                // the other functions.
                fs = new SQLFromBuiltInFunction(SQLContext);
                ((SQLFromFunction)fs).FromFunction = new SQLDatabaseObject(SQLContext);
                // OPENQUERY key
                Get();
                ((SQLFromFunction)fs).FromFunction.AddKeyword("OpenQuery");
                Get();
                functionParametersList(out ((SQLFromFunction)fs).FunctionParameters);
                Get();
                if (GetWayNode().Data == 1)
                {
                    aliasObject(out fs.Alias);
                }
            break;
            default:
                throw new System.Exception("Inadmissible value.");
            }
        }

        /// <summary>
        /// Joined table. Valabila numai pentru MSSQL/NOT
        /// </summary>
        /// <param name="js"></param>
        public void joinedTable(out SQLFromSource js)
        {
            // Each branch returns the right-hand source with JoinKind set: null for a comma, a
            // cross kind for CROSS JOIN, and otherwise the kind chosen below, together with an ON
            // condition.
            SQLJoinKind jk;
            switch (GetWayNode().Data)
            {
            case 0: //-->>--*joinedTable*/comma
                // ,
                Get();
                // SubTableSource
                subTableSource(out js);
                // A comma-separated source gets a null JoinKind and no JoinOn.
                js.JoinKind = null;
            break;
            case 1: //*joinedTable&join[]*/cross
                // Cross key
                Get();
                // Join key
                Get();
                // SubTableSource
                subTableSource(out js);
                js.JoinKind = new SQLJoinKindCross(SQLContext);
            break;
            case 2: //*joinedTable&join[]*/join
                jk = null;
                // Decision 0 means an explicit join type keyword precedes JOIN. Decision 1 is a
                // bare JOIN, which is stored as an inner join.
                switch (GetWayNode().Data)
                {
                case 0: //*type*/continue1
                    switch (GetWayNode().Data)
                    {
                    case 0: //*continue1*/continue2
                        // Inner key
                        Get();
                        jk = new SQLJoinKindInner(SQLContext);
                    break;
                    case 1: //*joinType*/outer
                        switch (GetWayNode().Data)
                        {
                        case 0: //*outer*/left
                            // Left key
                            Get();
                            jk = new SQLJoinKindLeft(SQLContext);
                        break;
                        case 1: //*outer*/right1
                            // Right key
                            Get();
                            jk = new SQLJoinKindRight(SQLContext);
                        break;
                        case 2: //*outer*/full
                            // Full key
                            Get();
                            jk = new SQLJoinKindFull(SQLContext);
                        break;
                        default:
                            throw new System.Exception("Inadmissible value.");
                        }
                        // Optional OUTER word. The kind is cast to SQLJoinKindOuter, so the left,
                        // right and full kinds must derive from it. LEFT OUTER JOIN gives
                        // SQLJoinKindLeft with Outer true, and LEFT JOIN leaves Outer unset here.
                        if (GetWayNode().Data == 1)
                        {
                            // [ outer ]
                            Get();
                            ((SQLJoinKindOuter)jk).Outer = true;
                        }
                    break;
                    default:
                        throw new System.Exception("Inadmissible value.");
                    }
                    // A join hint is consumed by joinTypeHint, but nothing from it is added to the
                    // returned source.
                    if (GetWayNode().Data == 1)
                    {
                        // [joinTypeHint|[ loop ] hash | merge  ]
                        joinTypeHint();
                    }
                break;
                case 1: //*type*/continue11
                    jk = new SQLJoinKindInner(SQLContext);
                break;
                default:
                    throw new System.Exception("Inadmissible value.");
                }
                // Join key
                Get();
                // ( subTableSource | ...
                switch (GetWayNode().Data)
                {
                case 0: //*type*/subTable
                    // ... subTableSource ...
                    subTableSource(out js);
                break;
                case 1: //*cont#0*/block
                    // ... ( tableSource ...
                    js = new SQLFromGroup(SQLContext);
                    // The block form parses a group through tableSourceInner, which requires at
                    // least one join inside the group.
                    tableSourceInner((SQLFromGroup)js);
                break;
                default:
                    throw new System.Exception("Inadmissible value.");
                }
                // on key...
                js.JoinKind = jk;
                // Consumes ON, then parses the condition as a logical expression straight into
                // JoinOn of the returned source.
                Get();
                expressionLogical(out js.JoinOn);
            break;
            default:
                throw new System.Exception("Inadmissible value.");
            }
        }

        /// <summary>
        /// Alias object.
        /// </summary>
        /// <param name="a"></param>
        public void aliasObject(out SQLAliasObjectAlias a)
        {
            // Decision 0 consumes AS and builds an SQLAliasObjectAsAlias; decision 1 builds a
            // plain SQLAliasObjectAlias. Both then read one identifier into Alias.
            switch (GetWayNode().Data)
            {
            case 0: //*aliasObject*/as
                Get();
                a = new SQLAliasObjectAsAlias(SQLContext);
            break;
            case 1: //*aliasExpression*/local
                a = new SQLAliasObjectAlias(SQLContext);
            break;
            default:
                throw new Exception("Inadmissible value.");
            }
            identifier(out a.Alias);
        }

        /// <summary>
        /// [ expression [ , expression]...]
        /// </summary>
        /// <param name="parameters"></param>
        public void functionParametersList(out AstNodeWithList parameters)
        {
            // The list is created first, so an empty argument list such as f() yields an empty
            // list and not null. A decision of 1 means at least one argument, and each later 1
            // consumes a comma before the next argument.
            parameters = new AstNodeWithList(SQLContext);
            if (GetWayNode().Data == 1)
            {
                SQLExpressionItem ei;
                expression(out ei);
                parameters.Add(ei);
                while (GetWayNode().Data == 1)
                {
                    Get();
                    expression(out ei);
                    parameters.Add(ei);
                }
            }
        }

        /// <summary>
        /// objectHint:
        ///		with ( tableHint [ [ , ] tableHint ] ... )
        /// </summary>
        /// <param name="nl"></param>
        public void joinObjectHint(out AstNodeWithList nl)
        {
            // The Gets consume WITH and "(". The list then holds With, "(", the hints separated by
            // "," and a space, and ")". WITH (NOLOCK, TABLOCK) stores With, (, NoLock, ",", a
            // space, TabLock and ).
            nl = new AstNodeWithList(SQLContext);
            // with key
            Get();
            // (
            Get();
            nl.AddKeyword("With", false, 2);
            nl.AddSymbol("(", false, 2);
            AstNode tableHintProd;
            tableHint(out tableHintProd);
            nl.Add(tableHintProd);
            // Each loop pass consumes one separator token before the next hint. The final Get
            // below consumes ")".
            while (GetWayNode().Data == 1)
            {
                Get();
                tableHint(out tableHintProd);
                nl.AddSymbol(",", false, 2);
                nl.AddSpace(2);
                nl.Add(tableHintProd);
            }
            // )
            Get();
            nl.AddSymbol(")", false, 2);
        }

        /// <summary>
        /// Table source inner.
        /// </summary>
        /// <param name="fi"></param>
        public void tableSourceInner(SQLFromGroup fi)
        {
            // Unlike tableSource, one joined source is required before the loop, and no null
            // checks are made before adding sources to the group.
            SQLFromSource fs;
            subTableSource(out fs);
            fi.Add(fs);
            joinedTable(out fs);
            fi.Add(fs);
            while (GetWayNode().Data == 1)
            {
                joinedTable(out fs);
                fi.Add(fs);
            }
        }

        /// <summary>
        /// Join type hint.
        /// </summary>
        public void joinTypeHint()
        {
            // Each of the four cases only consumes the hint token. The switch rejects any decision
            // outside 0 to 3, and nothing is returned or stored.
            switch (GetWayNode().Data)
            {
            case 0: //*joinTypeHint*/loop
                Get();
            break;
            case 1: //*outer*/hash
                Get();
            break;
            case 2: //*outer*/merge
                Get();
            break;
            case 3: //*outer*/remote
                Get();
            break;
            default:
                throw new Exception("Inadmissible value.");
            }
        }

        /// <summary>
        /// Table hint.
        /// </summary>
        /// <param name="th"></param>
        public void tableHint(out AstNode th)
        {
            AstNodeWithList nlTh;
            AstTokenIdentifier id;
            // Decision 0 is INDEX and returns a node list. The other 14 cases each consume one
            // token and return a single keyword token with fixed text.
            switch (GetWayNode().Data)
            {
            case 0: //*local*/index
                Get();
                nlTh = new AstNodeWithList(SQLContext);
                th = nlTh;
                nlTh.AddKeyword("Index", false, 2);
                // INDEX(...) takes one or two entries, each an identifier or a number; INDEX =
                // name takes one identifier. INDEX(1, ix_b) stores Index, (, 1, ",", a space, ix_b
                // and ).
                switch (GetWayNode().Data)
                {
                case 0: //*index*/parameters
                    Get();
                    nlTh.AddSymbol("(", false, 2);
                    switch (GetWayNode().Data)
                    {
                    case 0: //*parms*/identifier
                        identifier(out id);
                        nlTh.Add(id);
                    break;
                    case 1: //*index*/parameter
                        Get();
                        // t.val is read right after the Get that consumes the number, so the entry
                        // stores that number's text.
                        nlTh.AddNumber(t.val, false, 2);
                    break;
                    default:
                        throw new Exception("Inadmissible value.");
                    }
                    // At most one extra entry is read, since this is an if and not a loop; the
                    // next token is then expected to be ")".
                    if (GetWayNode().Data == 1)
                    {
                        Get();
                        nlTh.AddSymbol(",", false, 2);
                        nlTh.AddSpace(2);
                        switch (GetWayNode().Data)
                        {
                        case 0: //*parms*/identifier
                            identifier(out id);
                            nlTh.Add(id);
                        break;
                        case 1: //*index*/parameter
                            Get();
                            nlTh.AddNumber(t.val, false, 2);
                        break;
                        default:
                            throw new Exception("Inadmissible value.");
                        }
                    }
                    // Consumes ")" for both the one-entry and the two-entry forms.
                    Get();
                    nlTh.AddSymbol(")", false, 2);
                break;
                case 1: //*tableHint*/index
                    // Consumes "=", then the index name; the "=" in the list is fixed text.
                    Get();
                    identifier(out id);
                    nlTh.AddSymbol("=", false, 2);
                    nlTh.Add(id);
                break;
                default:
                    throw new Exception("Inadmissible value.");
                }
            break;
            case 1: //*local*/ fastfirstrow
                Get();
                th = new AstTokenKeyword(SQLContext, "FastFirstRow");
            break;
            case 2: //*local*/ holdlock
                Get();
                th = new AstTokenKeyword(SQLContext, "HoldLock");
            break;
            case 3: //*local*/ nolock
                Get();
                th = new AstTokenKeyword(SQLContext, "NoLock");
            break;
            case 4: //*local*/ paglock
                Get();
                th = new AstTokenKeyword(SQLContext, "PagLock");
            break;
            case 5: //*local*/ readcommitted
                Get();
                th = new AstTokenKeyword(SQLContext, "ReadCommitted");
            break;
            case 6: //*local*/ readpast
                Get();
                th = new AstTokenKeyword(SQLContext, "ReadPast");
            break;
            case 7: //*local*/ readuncommitted
                Get();
                th = new AstTokenKeyword(SQLContext, "ReadUncommitted");
            break;
            case 8: //*local*/ repeatableread
                Get();
                th = new AstTokenKeyword(SQLContext, "RepeatableRead");
            break;
            case 9: //*local*/ rowlock
                Get();
                th = new AstTokenKeyword(SQLContext, "RowLock");
            break;
            case 10: //*local*/ serializable
                Get();
                th = new AstTokenKeyword(SQLContext, "Serializable");
            break;
            case 11: //*local*/ tablock
                Get();
                th = new AstTokenKeyword(SQLContext, "TabLock");
            break;
            case 12: //*local*/ tablockx
                Get();
                th = new AstTokenKeyword(SQLContext, "TabLockX");
            break;
            case 13: //*local*/ updlock
                Get();
                th = new AstTokenKeyword(SQLContext, "UpdLock");
            break;
            case 14: //*local*/ xlock
                Get();
                th = new AstTokenKeyword(SQLContext, "XLock");
            break;
            default:
            throw new Exception("Inadmissible value.");
            }
        }

        /// <summary>
        /// Built in function name.
        /// </summary>
        /// <param name="qn"></param>
        public void builtInFunctionName(out SQLDatabaseObject qn)
        {
            // Despite the object type, only ALL or DISTINCT are accepted here, each stored as one
            // keyword.
            qn = new SQLDatabaseObject(SQLContext);
            switch (GetWayNode().Data)
            {
            case 0: //*builtInFunctionName*/all
                Get();
                qn.AddKeyword("All", false, 2);
            break;
            case 1: //*builtInFunctionName*/distinct
                Get();
                qn.AddKeyword("Distinct", false, 2);
            break;
            default:
                throw new Exception("Inadmissible value.");
            }
        }

        /// <summary>
        /// System variable.
        /// </summary>
        public void systemVariable()
        {

            // Each of the 33 cases consumes a single token and builds nothing. The decision only
            // needs to fall within 0 to 32; otherwise the method throws.
            switch (GetWayNode().Data)
            {
            case 0: //*systemVariable*/error
                Get();
            break;
            case 1: //*systemVariable*/identity
                Get();
            break;
            case 2: //*systemVariable*/connections
                Get();
            break;
            case 3: //*systemVariable*/cpuBusy
                Get();
            break;
            case 4: //*systemVariable*/cursorRows
                Get();
            break;
            case 5: //*systemVariable*/dateFirst
                Get();
            break;
            case 6: //*systemVariable*/dbtsNextId
                Get();
            break;
            case 7: //*systemVariable*/down
                Get();
            break;
            case 8: //*systemVariable*/fetchStatus
                Get();
            break;
            case 9: //*systemVariable*/identityInsert
                Get();
            break;
            case 10: //*systemVariable*/idleServer
                Get();
            break;
            case 11: //*systemVariable*/io
                Get();
            break;
            case 12: //*systemVariable*/languageSettings
                Get();
            break;
            case 13: //*systemVariable*/lockTimeOut
                Get();
            break;
            case 14: //*systemVariable*/max
                Get();
            break;
            case 15: //*systemVariable*/maxConnections
                Get();
            break;
            case 16: //*systemVariable*/ncharConversionError
                Get();
            break;
            case 17: //*systemVariable*/nestLevel
                Get();
            break;
            case 18: //*systemVariable*/options
                Get();
            break;
            case 19: //*systemVariable*/packError
                Get();
            break;
            case 20: //*systemVariable*/packetErrors
                Get();
            break;
            case 21: //*systemVariable*/procId
                Get();
            break;
            case 22: //*systemVariable*/rowCount
                Get();
            break;
            case 23: //*systemVariable*/spid
                Get();
            break;
            case 24: //*systemVariable*/textSize
                Get();
            break;
            case 25: //*systemVariable*/timeTicks
                Get();
            break;
            case 26: //*systemVariable*/total_Errors
                Get();
            break;
            case 27: //*systemVariable*/total_Read
                Get();
            break;
            case 28: //*systemVariable*/total_Write
                Get();
            break;
            case 29: //*systemVariable*/trancount
                Get();
            break;
            case 30: //*systemVariable*/version
                Get();
            break;
            case 31: //*systemVariable*/cpuRateFactor
                Get();
            break;
            case 32: //*systemVariable*/abNull
                Get();
            break;
            default:
                throw new Exception("Inadmissible value.");
            }
        }

        /// <summary>
        /// Keyword as identifier.
        /// </summary>
        public void keywordAsIdentifier()
        {
            // Each of the 56 cases does the same thing: it consumes the keyword token and keeps
            // nothing. The case number matters only for the range check, so a decision of 56 or
            // more throws.
            switch (GetWayNode().Data)
            {
            case 0: //*keywordAsIdentifier*/by
                Get();
            break;
            case 1: //*keywordAsIdentifier*/ End
                Get();
            break;
            case 2: //*keywordAsIdentifier*/ Exists
                Get();
            break;
            case 3: //*keywordAsIdentifier*/ In
                Get();
            break;
            case 4: //*keywordAsIdentifier*/ is
                Get();
            break;
            case 5: //*keywordAsIdentifier*/ Like
                Get();
            break;
            case 6: //*keywordAsIdentifier*/ Not
                Get();
            break;
            case 7: //*keywordAsIdentifier*/ Option
                Get();
            break;
            case 8: //*keywordAsIdentifier*/ Or
                Get();
            break;
            case 9: //*keywordAsIdentifier*/ Then
                Get();
            break;
            case 10: //*keywordAsIdentifier*/ Where
                Get();
            break;
            case 11: //*keywordAsIdentifier*/ With
                Get();
            break;
            case 12: //*keywordAsIdentifier*/ All
                Get();
            break;
            case 13: //*keywordAsIdentifier*/ Any
                Get();
            break;
            case 14: //*keywordAsIdentifier*/ Asc
                Get();
            break;
            case 15: //*keywordAsIdentifier*/ Desc
                Get();
            break;
            case 16: //*keywordAsIdentifier*/ From
                Get();
            break;
            case 17: //*keywordAsIdentifier*/ Having
                Get();
            break;
            case 18: //*keywordAsIdentifier*/ Into
                Get();
            break;
            case 19: //*keywordAsIdentifier*/ Order
                Get();
            break;
            case 20: //*keywordAsIdentifier*/ select
                Get();
            break;
            case 21: //*keywordAsIdentifier*/ Table
                Get();
            break;
            case 22: //*keywordAsIdentifier*/ Top
                Get();
            break;
            case 23: //*keywordAsIdentifier*/ Add
                Get();
            break;
            case 24: //*keywordAsIdentifier*/ Index
                Get();
            break;
            case 25: //*keywordAsIdentifier*/ Primary
                Get();
            break;
            case 26: //*keywordAsIdentifier*/ With
                Get();
            break;
            case 27: //*keywordAsIdentifier*/ All
                Get();
            break;
            case 28: //*keywordAsIdentifier*/ For
                Get();
            break;
            case 29: //*keywordAsIdentifier*/ Key
                Get();
            break;
            case 30: //*keywordAsIdentifier*/ Left
                Get();
            break;
            case 31: //*keywordAsIdentifier*/ On
                Get();
            break;
            case 32: //*keywordAsIdentifier*/ Outer
                Get();
            break;
            case 33: //*keywordAsIdentifier*/ Right
                Get();
            break;
            case 34: //*keywordAsIdentifier*/ With
                Get();
            break;
            case 35: //*keywordAsIdentifier*/ Set
                Get();
            break;
            case 36: //*keywordAsIdentifier*/ Values
                Get();
            break;
            case 37: //*keywordAsIdentifier*/ Contains
                Get();
            break;
            case 38: //*keywordAsIdentifier*/ FreeText
                Get();
                break;
            case 39: //*keywordAsIdentifier*/ TextTable
                Get();
            break;
            case 40: //*keywordAsIdentifier*/ Inner
                Get();
            break;
            case 41: //*keywordAsIdentifier*/ Join
                Get();
            break;
            case 42: //*keywordAsIdentifier*/ Full
                Get();
            break;
            case 43: //*keywordAsIdentifier*/ OpenQuery
                Get();
            break;
            case 44: //*keywordAsIdentifier*/ Or
                Get();
            break;
            case 45: //*keywordAsIdentifier*/ Some
                Get();
            break;
            case 46: //*keywordAsIdentifier*/ OpenTable
                Get();
            break;
            case 47: //*keywordAsIdentifier*/ Decimal
                Get();
            break;
            case 48: //*keywordAsIdentifier*/ Do
                Get();
            break;
            case 49: //*keywordAsIdentifier*/ RowCount
                Get();
            break;
            case 50: //*keywordAsIdentifier*/ Fetch
                Get();
            break;
            case 51: //*keywordAsIdentifier*/ English
                Get();
            break;
            case 52: //*keywordAsIdentifier*/ Indexes
                Get();
            break;
            case 53: //*keywordAsIdentifier*/ Share
                Get();
            break;
            case 54: //*keywordAsIdentifier*/ Update
                Get();
            break;
            case 55: //*keywordAsIdentifier*/ With
                Get();
            break;
            default:
            throw new Exception("Inadmissible value.");
            }
        }

        #endregion

        #region Calls from BaseParser

        /// <summary>
        /// Parse and calculate way for T-SQL select statement.
        /// </summary>
        /// <param name="ways"></param>
        public override void ParseSelectWayCalc(WayPointList ways)
        {
            // Passes the list to the select-statement way calculation. This is the counterpart of
            // ParseSelect below.
            selectStatementWayCalc(ways);
        }

        /// <summary>
        /// Parse T-SQL select statement.
        /// </summary>
        public override SQLSelectStatement ParseSelect()
        {
            // Runs the select-statement rule and returns the tree it builds through the out
            // parameter.
            SQLSelectStatement statement;
            selectStatement(out statement);
            return statement;
        }

        /// <summary>
        /// Parse and calculate way for T-SQL object name.
        /// </summary>
        /// <param name="ways"></param>
        public override void ParseObjectNameWayCalc(WayPointList ways)
        {
            // Passes the list to the way calculation for dbObject, the counterpart of
            // ParseObjectName.
            dbObjectWayCalc(ways);
        }

        /// <summary>
        /// Parse T-SQL object. OBJECT.
        /// </summary>
        public override SQLDatabaseObject ParseObjectName()
        {
            // Reuses dbObject, so the returned parts are in reverse source order, with the object
            // name first and the server name, if any, last.
            SQLDatabaseObject statement;
            dbObject(out statement);
            return statement;
        }

        /// <summary>
        /// Parse and calculate way for T-SQL expression.
        /// </summary>
        /// <param name="ways"></param>
        public override void ParseExpressionWayCalc(WayPointList ways)
        {
            // Passes the list to the general expression way calculation, the counterpart of
            // ParseExpression.
            expressionWayCalc(ways);
        }

        /// <summary>
        /// Parse T-SQL expression.
        /// </summary>
        public override SQLExpressionItem ParseExpression()
        {
            // Returns whatever node the expression rule builds; its concrete type depends on the
            // input.
            SQLExpressionItem statement;
            expression(out statement);
            return statement;
        }

        /// <summary>
        /// Parse and calculate way for T-SQL selcetItem.
        /// </summary>
        /// <param name="ways"></param>
        public override void ParseSelectItemWayCalc(WayPointList ways)
        {
            // Passes the list to the select-item way calculation, the counterpart of
            // ParseSelectItem.
            selectItemWayCalc(ways);
        }

        /// <summary>
        /// Parse T-SQL selcetItem.
        /// </summary>
        public override SQLSelectItem ParseSelectItem()
        {
            // The item is an SQLSelectItemAllColumns, an SQLSelectItemAllTableColumns or an
            // SQLSelectItemExpression, depending on the decision taken in selectItem.
            SQLSelectItem statement;
            selectItem(out statement);
            return statement;
        }

        /// <summary>
        /// Parse and calculate way for T-SQL logical expression.
        /// </summary>
        /// <param name="ways"></param>
        public override void ParseLogicalExpressionWayCalc(WayPointList ways)
        {
            // Passes the list to the logical-expression way calculation, the counterpart of
            // ParseLogicalExpression.
            expressionLogicalWayCalc(ways);
        }

        /// <summary>
        /// Parse T-SQL logical expression.
        /// </summary>
        public override SQLExpressionItem ParseLogicalExpression()
        {
            // Uses the same rule as JOIN ... ON conditions and searched CASE tests.
            SQLExpressionItem statement;
            expressionLogical(out statement);
            return statement;
        }

        /// <summary>
        /// Parse and calculate way for T-SQL subtable source.
        /// </summary>
        /// <param name="ways"></param>
        public override void ParseFromSourceWayCalc(WayPointList ways)
        {
            // Passes the list to the way calculation for one FROM source, the counterpart of
            // ParseFromSource.
            subTableSourceWayCalc(ways);
        }

        /// <summary>
        /// Parse T-SQL subtable source.
        /// </summary>
        public override SQLFromSource ParseFromSource()
        {
            // Parses one source through subTableSource only. Comma or JOIN continuations are
            // handled by tableSource, which is not called here.
            SQLFromSource statement;
            subTableSource(out statement);
            return statement;
        }

        /// <summary>
        /// Parse and calculate way for T-SQL identifier.
        /// </summary>
        /// <param name="ways"></param>
        public override void ParseIdentifierWayCalc(WayPointList ways)
        {
            // Passes the list to the identifier way calculation, the counterpart of
            // ParseIdentifier.
            identifierWayCalc(ways);
        }

        /// <summary>
        /// Parse T-SQL identifier.
        /// </summary>
        public override AstTokenIdentifier ParseIdentifier()
        {
            // Returns the single identifier token built by the identifier rule.
            AstTokenIdentifier iden;
            identifier(out iden);
            return iden;
        }

        #endregion


    }
}
