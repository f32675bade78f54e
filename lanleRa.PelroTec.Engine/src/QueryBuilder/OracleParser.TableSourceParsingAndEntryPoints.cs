/*
 * Builds the syntax tree for select items, qualified object names, FROM sources with joins, Oracle
 * partition and sample clauses, and interval literals by recursive descent over the token stream.
 * No routine here inspects tokens to choose a branch. Each one reads the alternative to take from
 * GetWayNode().Data, where a switch numbers the alternatives from 0 and 1 on an optional part
 * means it is present. It then calls Get() to consume tokens and reads t.val for the value of the
 * token just consumed. tableSource, subTableSource and joinedTable call one another, so
 * parenthesized groups and chained joins nest to any depth. The public Parse methods come in
 * pairs: a WayCalc method passes a WayPointList to the matching routine's WayCalc counterpart, and
 * a Parse method runs that routine and returns its node.
 */
using System;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    internal partial class OracleParser : BaseParser
    {
        /// <summary>
        /// Appends one datetime field of an interval qualifier to l, with its optional precision
        /// written as symbol and number tokens. Any Data value other than 0 or 1 throws.
        /// </summary>
        public void singleDatetimeField(AstNodeWithList l)
        {
            switch (GetWayNode().Data)
            {
                // Any field except SECOND, which takes at most one precision number.
                case 0:
                    AstTokenKeyword t1;
                    nonSecondDatetimeField(out t1);
                    l.Add(t1);
                    if (GetWayNode().Data == 1)
                    {
                        // The first Get consumes the opening token and the second consumes the
                        // precision, so t.val holds the number when it is added. The Get after the
                        // closing symbol consumes the closing token.
                        Get(); Get();
                        l.AddSymbol("(");
                        l.AddNumber(t.val);
                        l.AddSymbol(")");
                        Get();
                    }
                    break;
                // SECOND may carry a leading precision and, after a comma, a second number. For
                // example, precision 2 and fractional precision 6 yield Second ( 2 , 6 ).
                case 1:
                    Get();
                    l.AddKeyword("Second");
                    if (GetWayNode().Data == 1)
                    {
                        Get(); Get();
                        l.AddSymbol("(");
                        l.AddNumber(t.val);
                        if (GetWayNode().Data == 1)
                        {
                            Get(); Get();
                            l.AddSymbol(",");
                            l.AddNumber(t.val);
                        }
                        l.AddSymbol(")");
                        Get();
                    }
                    break;
                default: throw new Exception("Inadmissible value.");
            }
        }

        /// <summary>
        /// Returns one of three select item shapes. si is always assigned on the accepted paths,
        /// and any other Data value throws before a node is built.
        /// </summary>
        public void selectItem(out SQLSelectItem si)
        {
            si = null;
            switch (GetWayNode().Data)
            {
                case 0: 
                    // A lone all-columns item consumes a single token and keeps no text.
                    Get();
                    si = new SQLSelectItemAllColumns(SQLContext);
                    break;
                case 1:
                    si = new SQLSelectItemAllTableColumns(SQLContext);
                    dbObject(out ((SQLSelectItemAllTableColumns)si).DatabaseObject);
                    // Consumes the single token that follows the object name in the qualified
                    // all-columns form.
                    Get();
                    break;
                case 2:
                    si = new SQLSelectItemExpression(SQLContext);
                    expression(out ((SQLSelectItemExpression)si).Expression);
                    // The outer check says whether an alias follows. The nested GetWayNode call
                    // reads a separate choice that says whether the AS keyword was written, so
                    // AsKeyword stays false when the alias is bare.
                    if (GetWayNode().Data == 1)
                    {
                        SQLAliasExpression a = new SQLAliasExpressionAlias(SQLContext);
                        if (GetWayNode().Data == 1)
                        {
                            Get();
                            ((SQLAliasExpressionAlias)a).AsKeyword = true;
                        }
                        aliasExpression(a);
                        ((SQLSelectItemExpression)si).Alias = a;
                    }
                    break;
                default: throw new Exception("Inadmissible value.");
            }
        }

        /// <summary>
        /// Reads an optionally qualified name as one or two identifiers. Each identifier is
        /// inserted at index 0, so the list ends up last-to-first. For schema.table, schema is
        /// inserted first, then table goes in front of it, giving [table, schema].
        /// </summary>
        public void dbObject(out SQLDatabaseObject o)
        {
            o = new SQLDatabaseObject(SQLContext);
            AstTokenIdentifier id;
            if (GetWayNode().Data == 1)
            {
                identifier(out id);
                o.Insert(0, id);
                // Consumes the separator between the qualifier and the name.
                Get();
            }
            identifier(out id);
            o.Insert(0, id);
        }

        /// <summary>
        /// Fills fi with the first source and then with every joined or comma-listed source that
        /// follows. Only non-null sources are added, and the loop runs as long as the recorded
        /// choice is 1.
        /// </summary>
        public void tableSource(SQLFromGroup fi)
        {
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
        /// Either a parenthesized group, which recurses through tableSource into a fresh
        /// SQLFromGroup between the opening and closing tokens, or a simple source with an optional
        /// alias.
        /// </summary>
        public void subTableSource(out SQLFromSource fs)
        {
            switch (GetWayNode().Data)
            {
                case 0:
                    Get();
                    fs = new SQLFromGroup(SQLContext);
                    tableSource((SQLFromGroup)fs);
                    Get();
                    break;
                case 1:
                    subTableSourceSimple(out fs);
                    if (GetWayNode().Data == 1) aliasObject(out fs.Alias);
                    break;
                default: throw new Exception("Inadmissible value.");
            }
        }

        /// <summary>
        /// Reads one source that follows the first in a FROM list and sets its JoinKind: null for a
        /// comma-listed source, cross, or a qualified join with an ON condition.
        /// </summary>
        public void joinedTable(out SQLFromSource js)
        {
            SQLJoinKind jk;
            SQLFromGroup fg;
            SQLFromSource fs;
            switch (GetWayNode().Data)
            {
                case 0:
                    Get();
                    subTableSource(out js);
                    js.JoinKind = null;
                    break;
                case 1:
                    // CROSS
                    Get(); Get();
                    subTableSource(out js);
                    js.JoinKind = new SQLJoinKindCross(SQLContext);
                    break;
                case 2:
                    // The join kind is chosen before the JOIN keyword is consumed at the Get after
                    // the inner switch.
                    jk = null;
                    switch (GetWayNode().Data)
                    {
                        case 0:
                            Get();
                            jk = new SQLJoinKindInner(SQLContext);
                            break;
                        case 1:
                            switch (GetWayNode().Data)
                            {
                                case 0:
                                    Get();
                                    jk = new SQLJoinKindLeft(SQLContext);
                                    break;
                                case 1:
                                    Get();
                                    jk = new SQLJoinKindRight(SQLContext);
                                    break;
                                case 2:
                                    Get();
                                    jk = new SQLJoinKindFull(SQLContext);
                                    break;
                                default: throw new Exception("Inadmissible value.");
                            }
                            if (GetWayNode().Data == 1)
                            {
                                // The cast requires the left, right and full kinds to derive from
                                // SQLJoinKindOuter. An inner kind never reaches this line.
                                Get();
                                ((SQLJoinKindOuter)jk).Outer = true;
                            }
                            break;
                        // A join written without a kind keyword is recorded as an inner join.
                        case 2:
                            jk = new SQLJoinKindInner(SQLContext);
                            break;
                        default: throw new Exception("Inadmissible value.");
                    }
                    Get();
                    subTableSource(out js);
                    // Joins that follow the right-hand source before its ON are wrapped, together
                    // with that source, in a new group, and the group takes this join's kind and
                    // condition. For A JOIN B JOIN C ON x ON y, the inner call parses C with ON x,
                    // the group [B, C] becomes js, and the ON y read below belongs to the group.
                    if (GetWayNode().Data == 1)
                    {
                        fg = new SQLFromGroup(SQLContext);
                        fg.Add(js);
                        js = fg;
                        joinedTable(out fs);
                        fg.Add(fs);
                        while(GetWayNode().Data == 1)
                        {
                            joinedTable(out fs);
                            fg.Add(fs);
                        }
                    }
                    // Set only after any wrapping, so the kind lands on the group when one was
                    // built.
                    js.JoinKind = jk;
                    // Consumes the ON keyword before the condition is parsed.
                    Get();
                    expressionLogical(out js.JoinOn);
                    break;
                default: throw new Exception("Inadmissible value.");
            }
        }

        /// <summary>
        /// Parses one unaliased source. The Oracle sources read their partition and sample clauses
        /// into the extender object that the new node exposes, and the casts throw if the extender
        /// has another type.
        /// </summary>
        public void subTableSourceSimple(out SQLFromSource fs)
        {
            fs = null;
            switch (GetWayNode().Data)
            {
                // Function call source. Its parameter list stays null when the call has no
                // arguments.
                case 0:
                    fs = new SQLFromFunction(SQLContext);
                    dbObject(out ((SQLFromFunction)fs).Name);
                    Get();
                    functionParametersList(out ((SQLFromFunction)fs).Params);
                    Get();
                    break;
                case 1:
                    // ONLY
                    fs = new OracleSQLFromObjectOnly(SQLContext);
                    OracleSQLFromObjectExtender e = (OracleSQLFromObjectExtender)fs.Extender;
                    // Consumes the ONLY keyword and the opening token. The Get after dbObject
                    // consumes the closing token, and partition and sample clauses may follow the
                    // parentheses.
                    Get(); Get();
                    dbObject(out ((OracleSQLFromObjectOnly)fs).FromObj);
                    Get();
                    if (GetWayNode().Data == 1) partitionClause(out e.Partition);
                    if (GetWayNode().Data == 1) sampleClause(out e.Sample);
                    break;
                case 2:
                    fs = new SQLFromObject(SQLContext);
                    // Reuses e, which is declared in case 0's scope and assigned again here from
                    // the new node's extender.
                    e = (OracleSQLFromObjectExtender)fs.Extender;
                    dbObject(out ((SQLFromObject)fs).FromObj);
                    if (GetWayNode().Data == 1) partitionClause(out e.Partition);
                    if (GetWayNode().Data == 1) sampleClause(out e.Sample);
                    break;
                case 3:
                    // Consumes two leading tokens, then parses the collection expression up to the
                    // closing token.
                    Get(); Get();
                    fs = new OracleSQLFromCollection(SQLContext);
                    expression(out ((OracleSQLFromCollection)fs).Expression);
                    Get();
                    break;
                case 4:
                    // Consumes the opening token of a subquery. The closing token is consumed only
                    // after the optional restriction.
                    Get();
                    fs = new SQLFromQuery(SQLContext);
                    subSelectStatement(out ((SQLFromQuery)fs).SubQuery);
                    if (GetWayNode().Data == 1)
                    {
                        OracleSQLFromQueryExtender e1 = (OracleSQLFromQueryExtender)fs.Extender;
                        subQueryRestriction(out e1.SubQueryRestriction);
                    }
                    Get();
                    break;
                default: throw new Exception("Inadmissible value.");
            }
        }

        /// <summary>
        /// Always returns a new alias node. AsKeyword is set only when the recorded choice says AS
        /// was written.
        /// </summary>
        public void aliasObject(out SQLAliasObjectAlias a)
        {
            a = new SQLAliasObjectAlias(SQLContext);
            if (GetWayNode().Data == 1)
            {
                Get();
                a.AsKeyword = true;
            }
            identifier(out a.Alias);
        }

        /// <summary>
        /// Leaves parameters null when the list is empty, so callers see null instead of an empty
        /// list. Each further argument is preceded by a separator token that the loop's Get
        /// consumes.
        /// </summary>
        public void functionParametersList(out SQLExpressionList parameters)
        {
            parameters = null;
            if (GetWayNode().Data == 1)
            {
                SQLExpressionItem e;
                expression(out e);
                parameters = new SQLExpressionList(SQLContext);
                parameters.Add(e);
                while (GetWayNode().Data == 1)
                {
                    Get();
                    expression(out e);
                    parameters.Add(e);
                }
            }
        }

        /// <summary>
        /// Reads PARTITION or SUBPARTITION followed by a partition identifier between an opening
        /// and a closing token.
        /// </summary>
        public void partitionClause(out OracleSQLPartitionClause pc)
        {
            pc = new OracleSQLPartitionClause(SQLContext);
            switch (GetWayNode().Data)
            {
                case 0: Get(); pc.PartitionType = OraclePartitionType.Partition; break;
                case 1: Get(); pc.PartitionType = OraclePartitionType.SubPartition; break;
                default: throw new Exception("Inadmissible value.");
            }
            Get();
            identifier(out pc.Partition);
            Get();
        }

        /// <summary>
        /// The first Get consumes the sample keyword. An optional BLOCK keyword sets Block, and
        /// then the percentage sits between an opening and a closing token.
        /// </summary>
        public void sampleClause(out OracleSQLSampleClause sc)
        {
            sc = new OracleSQLSampleClause(SQLContext);
            Get();
            if (GetWayNode().Data == 1)
            {
                Get();
                sc.Block = true;
            }
            Get();
            // The percentage may be either of two token kinds. Both are consumed alike and stored
            // as the token's value as scanned, not converted to a number.
            switch (GetWayNode().Data)
            {
                case 0: Get(); break;
                case 1: Get(); break;
                default: throw new Exception("Inadmissible value.");
            }
            sc.Percent = t.val;
            Get();
            switch (GetWayNode().Data)
            {
                case 0:
                    // Optional seed: consumes the seed keyword and the opening token, stores the
                    // value in the same way as the percentage, and then consumes the closing
                    // token.
                    Get(); Get();
                    switch (GetWayNode().Data)
                    {
                        case 0: Get(); break;
                        case 1: Get(); break;
                        default: throw new Exception("Inadmissible value.");
                    }
                    sc.Seed = t.val;
                    Get();
                    break;
                // No seed, so Seed keeps the value the constructor gave it.
                case 1:
                    break;
                default: throw new Exception("Inadmissible value.");
            }
        }

        /// <summary>
        /// Maps four alternatives to built-in names, writing each name with its own fixed casing
        /// whatever the source text was.
        /// </summary>
        public void builtInFunctionName(out SQLQualifiedName qn)
        {
            qn = new SQLQualifiedName(SQLContext);
            switch (GetWayNode().Data)
            {
                case 0: Get(); qn.AddBuiltin("All"); break;
                case 1: Get(); qn.AddBuiltin("Distinct"); break;
                case 2: Get(); qn.AddBuiltin("Set"); break;
                case 3: Get(); qn.AddBuiltin("Unique"); break;
                default: throw new Exception("Inadmissible value.");
            }
        }

        /// <summary>
        /// Accepts any of 58 keyword alternatives, 0 through 57, where an identifier is allowed.
        /// Each case only consumes the token and builds no node, and values above 57 throw.
        /// </summary>
        public void keywordAsIdentifier()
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
                case 9: Get(); break;
                case 10: Get(); break;
                case 11: Get(); break;
                case 12: Get(); break;
                case 13: Get(); break;
                case 14: Get(); break;
                case 15: Get(); break;
                case 16: Get(); break;
                case 17: Get(); break;
                case 18: Get(); break;
                case 19: Get(); break;
                case 20: Get(); break;
                case 21: Get(); break;
                case 22: Get(); break;
                case 23: Get(); break;
                case 24: Get(); break;
                case 25: Get(); break;
                case 26: Get(); break;
                case 27: Get(); break;
                case 28: Get(); break;
                case 29: Get(); break;
                case 30: Get(); break;
                case 31: Get(); break;
                case 32: Get(); break;
                case 33: Get(); break;
                case 34: Get(); break;
                case 35: Get(); break;
                case 36: Get(); break;
                case 37: Get(); break;
                case 38: Get(); break;
                case 39: Get(); break;
                case 40: Get(); break;
                case 41: Get(); break;
                case 42: Get(); break;
                case 43: Get(); break;
                case 44: Get(); break;
                case 45: Get(); break;
                case 46: Get(); break;
                case 47: Get(); break;
                case 48: Get(); break;
                case 49: Get(); break;
                case 50: Get(); break;
                case 51: Get(); break;
                case 52: Get(); break;
                case 53: Get(); break;
                case 54: Get(); break;
                case 55: Get(); break;
                case 56: Get(); break;
                case 57: Get(); break;
                default: throw new Exception("Inadmissible value.");
            }
        }

        /// <summary>
        /// Consumes one token and wraps its value as a string token.
        /// </summary>
        public void stringLiteral(out AstTokenString sl)
        {
            Get();
            sl = new AstTokenString(SQLContext, t.val);
        }

        /// <summary>
        /// ei must be an SQLExpressionConstant or the cast throws. The literal is appended as the
        /// keyword, a space, the optional sign, the string, a space, and a qualifier list.
        /// </summary>
        public void intervalLiteral(SQLExpressionItem ei)
        {
            SQLExpressionConstant ec = (SQLExpressionConstant)ei;
            Get();
            ec.AddKeyword("Interval");
            ec.AddSpace();
            // The outer check reads whether a sign is present, and the switch reads a separate
            // choice for which sign it is.
            if (GetWayNode().Data == 1)
            {
                // SIGN
                switch (GetWayNode().Data)
                {
                    case 0: Get(); ec.AddSymbol("+"); break;
                    case 1: Get(); ec.AddSymbol("-"); break;
                    default: throw new Exception("Inadmissible value.");
                }
            }
            AstTokenString sl;
            stringLiteral(out sl);
            ec.Add(sl);
            ec.AddSpace();
            AstNodeWithList l = new AstNodeWithList(SQLContext);
            // The qualifier list is added to ec while still empty and filled afterwards, so it
            // keeps its place after the string.
            ec.Add(l);
            intervalQualifier(l);
        }

        /// <summary>
        /// Case 0 writes a range as start field, space, To, space, end field, and the Get consumes
        /// the TO token between them. Case 1 delegates to singleDatetimeField.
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
                default: throw new Exception("Inadmissible value.");
            }
        }

        /// <summary>
        /// The WayCalc and Parse members of each pair both start at the same grammar routine, here
        /// the select statement.
        /// </summary>
        public override void ParseSelectWayCalc(WayPointList ways)
        {
            selectStatementWayCalc(ways);
        }

        public override SQLSelectStatement ParseSelect()
        {
            SQLSelectStatement statement;
            selectStatement(out statement);
            return statement;
        }

        public override void ParseSubQueryWayCalc(WayPointList ways)
        {
            subSelectStatementWayCalc(ways);
        }

        public override SQLSubSelectStatement ParseSubQuery()
        {
            SQLSubSelectStatement statement;
            subSelectStatement(out statement);
            return statement;
        }

        public override void ParseObjectNameWayCalc(WayPointList ways)
        {
            dbObjectWayCalc(ways);
        }

        /// <summary>
        /// The returned name lists its identifiers last-to-first, as built by dbObject.
        /// </summary>
        public override SQLDatabaseObject ParseObjectName()
        {
            SQLDatabaseObject o;
            dbObject(out o);
            return o;
        }

        public override void ParseExpressionWayCalc(WayPointList ways)
        {
            expressionWayCalc(ways);
        }

        public override SQLExpressionItem ParseExpression()
        {
            SQLExpressionItem e;
            expression(out e);
            return e;
        }

        public override void ParseSelectItemWayCalc(WayPointList ways)
        {
            selectItemWayCalc(ways);
        }

        public override SQLSelectItem ParseSelectItem()
        {
            SQLSelectItem s;
            selectItem(out s);
            return s;
        }

        public override void ParseLogicalExpressionWayCalc(WayPointList ways)
        {
            expressionLogicalWayCalc(ways);
        }

        public override SQLExpressionItem ParseLogicalExpression()
        {
            SQLExpressionItem e;
            expressionLogical(out e);
            return e;
        }

        public override void ParseFromSourceWayCalc(WayPointList ways)
        {
            subTableSourceWayCalc(ways);
        }

        /// <summary>
        /// Starts at subTableSource, so it returns a single source or a parenthesized group, never
        /// a bare comma or join list.
        /// </summary>
        public override SQLFromSource ParseFromSource()
        {
            SQLFromSource f;
            subTableSource(out f);
            return f;
        }

        public override void ParseIdentifierWayCalc(WayPointList ways)
        {
            identifierWayCalc(ways);
        }

        public override AstTokenIdentifier ParseIdentifier()
        {
            // This local t hides the parser's field t that the other routines read after Get.
            AstTokenIdentifier t;
            identifier(out t);
            return t;
        }
    }
}
