/*
 * Way-calculation steps of the DB2 grammar that neither copy of the parser holds (the older
 * copy's steps of these numbers belong to its own numbering): the choices, optional parts and
 * repetitions that identifier, SQLFunction, caseFunction, orderByItem, querySpecification, selectClause, selectList,
 * selectItem, fromClause, expressionLogical, groupByList, fetchFirstClause, dbObject,
 * tableSource and qualifiedName read back with GetWayNode. Each records the same way nodes in the same order as
 * its reader expects (an optional part: 0 skipped, 1 taken; a repetition: 1 per pass, 0 at the
 * end; a choice: the branch number). Branches are not pre-filtered by look-ahead sets; the
 * Expect calls of the branches drop the paths that do not fit.
 */
using System;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    internal partial class DB2Parser
    {
        private const int tokComma = 9, tokDot = 8, tokOpen = 517, tokClose = 518, tokAsc = 519, tokDesc = 520, tokFirst = 521, tokLast = 522, tokStar = 523, tokEquals = 524, tokDotStar = 525;

        // identifier: plain | delimited | keyword used as a name
        public void Alt8(WayPointList ends)
        {
            WayAlt(ends, e => Expect(e, DB2Scanner._NonQuotedIdentifier), e => Expect(e, DB2Scanner._QuotedIdentifier), keywordAsIdentifierWayCalc);
        }

        // orderByItem: [ ASC | DESC ]
        public void Opt17(WayPointList ends)
        {
            WayOpt(ends, e => WayAlt(e, a => Expect(a, tokAsc), a => Expect(a, tokDesc)));
        }

        // orderByItem: [ NULLS ( FIRST | LAST ) ]
        public void Opt18(WayPointList ends)
        {
            WayOpt(ends, e => { Expect(e, DB2Scanner._NULLS); WayAlt(e, a => Expect(a, tokFirst), a => Expect(a, tokLast)); });
        }

        // querySpecification: [ WHERE expressionLogical ]
        public void Opt19(WayPointList ends)
        {
            WayOpt(ends, e => { Expect(e, DB2Scanner._WHERE); expressionLogicalWayCalc(e); });
        }

        // querySpecification: [ groupByList ]
        public void Opt20(WayPointList ends)
        {
            WayOpt(ends, groupByListWayCalc);
        }

        // querySpecification: [ HAVING expressionLogical ]
        public void Opt21(WayPointList ends)
        {
            WayOpt(ends, e => { Expect(e, DB2Scanner._HAVING); expressionLogicalWayCalc(e); });
        }

        // SQLFunction: builtInFunctionName | qualifiedName
        public void Alt43(WayPointList ends)
        {
            WayAlt(ends, builtInFunctionNameWayCalc, qualifiedNameWayCalc);
        }

        // SQLFunction arguments: '*' | [ ALL | DISTINCT ] functionParametersList
        public void Alt44(WayPointList ends)
        {
            WayAlt(ends,
                e => Expect(e, tokStar),
                e => { WayOpt(e, o => WayAlt(o, a => Expect(a, DB2Scanner._ALL), a => Expect(a, DB2Scanner._DISTINCT))); functionParametersListWayCalc(e); });
        }

        // caseFunction: expression WHEN expression THEN expression { ... } | WHEN expressionLogical THEN expression { ... }
        public void Alt46(WayPointList ends)
        {
            WayAlt(ends,
                e => { expressionWayCalc(e); CaseItems(e, expressionWayCalc); },
                e => CaseItems(e, expressionLogicalWayCalc));
        }

        private void CaseItems(WayPointList ends, Action<WayPointList> test)
        {
            Expect(ends, DB2Scanner._WHEN);
            test(ends);
            Expect(ends, DB2Scanner._THEN);
            expressionWayCalc(ends);
            WayIter(ends, i => { Expect(i, DB2Scanner._WHEN); test(i); Expect(i, DB2Scanner._THEN); expressionWayCalc(i); });
        }

        // caseFunction: [ ELSE expression ]
        public void Opt55(WayPointList ends)
        {
            WayOpt(ends, e => { Expect(e, DB2Scanner._ELSE); expressionWayCalc(e); });
        }

        // subQueryExpression: querySpecification | '(' queryExpression ')'
        public void Alt11(WayPointList ends)
        {
            WayAlt(ends, querySpecificationWayCalc,
                e => { Expect(e, tokOpen); queryExpressionWayCalc(e); Expect(e, tokClose); });
        }

        // selectClause: [ ALL | DISTINCT ]
        public void Alt12(WayPointList ends)
        {
            WayAlt(ends, e => { }, e => Expect(e, DB2Scanner._ALL), e => Expect(e, DB2Scanner._DISTINCT));
        }

        // fetchFirstClause: [ integer ]
        public void Alt13(WayPointList ends)
        {
            WayAlt(ends, e => { }, e => Expect(e, DB2Scanner._integer));
        }

        // fetchFirstClause: ROW | ROWS
        public void Alt14(WayPointList ends)
        {
            WayAlt(ends, e => Expect(e, DB2Scanner._ROW), e => Expect(e, DB2Scanner._ROWS));
        }

        // selectItem: '*' | alias '=' expression | dbObject '.*' | expression [ [AS] alias ]
        public void Alt15(WayPointList ends)
        {
            WayAlt(ends,
                e => Expect(e, tokStar),
                e => { aliasExpressionWayCalc(e); Expect(e, tokEquals); expressionWayCalc(e); },
                e => { dbObjectWayCalc(e); Expect(e, tokDotStar); },
                e => { expressionWayCalc(e); WayOpt(e, a => { WayOpt(a, k => Expect(k, DB2Scanner._AS)); aliasExpressionWayCalc(a); }); });
        }

        // expressionLogical: { OR expressionAnd }
        public void Iter8(WayPointList ends)
        {
            WayIter(ends, e => { Expect(e, DB2Scanner._OR); expressionAndWayCalc(e); });
        }

        // groupByList: { ',' expression }
        public void Iter9(WayPointList ends)
        {
            WayIter(ends, e => { Expect(e, tokComma); expressionWayCalc(e); });
        }

        // tableSource: { joinedTable }
        public void Iter11(WayPointList ends)
        {
            WayIter(ends, joinedTableWayCalc);
        }

        // qualifiedName: { identifier '.' }
        public void Iter23(WayPointList ends)
        {
            WayIter(ends, e => { identifierWayCalc(e); Expect(e, tokDot); });
        }

        // querySpecification: [ fetchFirstClause ]
        public void Opt22(WayPointList ends)
        {
            WayOpt(ends, fetchFirstClauseWayCalc);
        }

        // fromClause: [ tableSource ]
        public void Opt23(WayPointList ends)
        {
            WayOpt(ends, tableSourceWayCalc);
        }

        // selectList: [ selectItem { ',' selectItem } ]
        public void Opt24(WayPointList ends)
        {
            WayOpt(ends, e => { selectItemWayCalc(e); WayIter(e, i => { Expect(i, tokComma); selectItemWayCalc(i); }); });
        }

        // dbObject: [ [ [ identifier '.' ] identifier '.' ] identifier '.' ]
        public void Opt27(WayPointList ends)
        {
            WayOpt(ends, e =>
            {
                WayOpt(e, d =>
                {
                    WayOpt(d, s => { identifierWayCalc(s); Expect(s, tokDot); });
                    identifierWayCalc(d);
                    Expect(d, tokDot);
                });
                identifierWayCalc(e);
                Expect(e, tokDot);
            });
        }
    }
}
