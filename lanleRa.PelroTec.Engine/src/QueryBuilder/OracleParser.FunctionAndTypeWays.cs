/*
 * Way-calculation steps of the Oracle grammar that neither copy of the parser holds: the choices,
 * optional parts and repetitions that SQLFunction, analyticExpression, caseFunction,
 * substringFunction, the date-time field rules, windowingItem, qualifiedName and SQLType read
 * back with GetWayNode, recorded in the same order (see BaseParser.WayStepsAndSubQuery.cs).
 * Token numbers are the parser's (OracleScanner.MapKind). Of SQLType only the user-defined type
 * (branch 0) is offered: the built-in type branch needs the parser's numbers of some forty type
 * words, which this copy does not show.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    internal partial class OracleParser
    {
        private const int kOpen = 130, kClose = 131, kComma = 129, kDot = 228, kStar = 165,
            kAll = 23, kDistinct = 46, kPartition = 150, kBy = 31, kFor = 53,
            kCase = 225, kWhen = 226, kEnd = 227, kThen = 112, kElse = 48,
            kRows = 100, kRange = 177, kBetween = 30, kAnd = 25, kCurrent = 40, kRow = 99,
            kUnbounded = 178, kPreceding = 179, kFollowing = 180,
            kSecond = 170, kYear = 171, kMonth = 172, kDay = 173, kHour = 174, kMinute = 175;

        // SQLFunction arguments: '*' | [ ALL | DISTINCT ] functionParametersList
        protected void Alt41(WayPointList ends)
        {
            WayAlt(ends,
                e => Expect(e, kStar),
                e => { WayOpt(e, o => WayAlt(o, a => Expect(a, kAll), a => Expect(a, kDistinct))); functionParametersListWayCalc(e); });
        }

        // analyticExpression: [ PARTITION BY expression { ',' expression } ]
        protected void Opt42(WayPointList ends)
        {
            WayOpt(ends, e =>
            {
                Expect(e, kPartition);
                Expect(e, kBy);
                expressionWayCalc(e);
                WayIter(e, i => { Expect(i, kComma); expressionWayCalc(i); });
            });
        }

        // analyticExpression: [ orderByClause [ ( ROWS | RANGE ) ( BETWEEN item AND item | item ) ] ]
        protected void Opt43(WayPointList ends)
        {
            WayOpt(ends, e =>
            {
                orderByClauseWayCalc(e);
                WayOpt(e, w =>
                {
                    WayAlt(w, a => Expect(a, kRows), a => Expect(a, kRange));
                    WayAlt(w,
                        a => { Expect(a, kBetween); windowingItemWayCalc(a); Expect(a, kAnd); windowingItemWayCalc(a); },
                        windowingItemWayCalc);
                });
            });
        }

        // caseFunction: expression WHEN expression THEN expression { ... } | WHEN expressionLogical THEN expression { ... }
        protected void Alt45(WayPointList ends)
        {
            WayAlt(ends,
                e => { expressionWayCalc(e); CaseItems(e, expressionWayCalc); },
                e => CaseItems(e, expressionLogicalWayCalc));
        }

        private void CaseItems(WayPointList ends, System.Action<WayPointList> test)
        {
            Expect(ends, kWhen);
            test(ends);
            Expect(ends, kThen);
            expressionWayCalc(ends);
            WayIter(ends, i => { Expect(i, kWhen); test(i); Expect(i, kThen); expressionWayCalc(i); });
        }

        // caseFunction: [ ELSE expression ]
        protected void Opt45(WayPointList ends)
        {
            WayOpt(ends, e => { Expect(e, kElse); expressionWayCalc(e); });
        }

        // substringFunction: [ FOR expression ]
        protected void Opt46(WayPointList ends)
        {
            WayOpt(ends, e => { Expect(e, kFor); expressionWayCalc(e); });
        }

        // extractField: datetimeField | timeZoneField
        protected void Alt46(WayPointList ends)
        {
            WayAlt(ends, datetimeFieldWayCalc, timeZoneFieldWayCalc);
        }

        // datetimeField: nonSecondDatetimeField | SECOND
        protected void Alt47(WayPointList ends)
        {
            WayAlt(ends, nonSecondDatetimeFieldWayCalc, e => Expect(e, kSecond));
        }

        // timeZoneField: TIMEZONE_HOUR | TIMEZONE_MINUTE; this scanner has no such words, so
        // neither branch can match (kind noSym never comes from a word).
        protected void Alt48(WayPointList ends)
        {
            WayAlt(ends, e => Expect(e, OracleScanner.noSym), e => Expect(e, OracleScanner.noSym));
        }

        // nonSecondDatetimeField: YEAR | MONTH | DAY | HOUR | MINUTE
        protected void Alt49(WayPointList ends)
        {
            WayAlt(ends, e => Expect(e, kYear), e => Expect(e, kMonth), e => Expect(e, kDay), e => Expect(e, kHour), e => Expect(e, kMinute));
        }

        // windowingItem: CURRENT ROW | ( UNBOUNDED | expression ) ( PRECEDING | FOLLOWING )
        protected void Alt50(WayPointList ends)
        {
            WayAlt(ends,
                e => { Expect(e, kCurrent); Expect(e, kRow); },
                e =>
                {
                    WayAlt(e, a => Expect(a, kUnbounded), expressionWayCalc);
                    WayAlt(e, a => Expect(a, kPreceding), a => Expect(a, kFollowing));
                });
        }

        // qualifiedName: { identifier '.' }
        protected void Iter21(WayPointList ends)
        {
            WayIter(ends, e => { identifierWayCalc(e); Expect(e, kDot); });
        }

        // SQLType: user-defined type (branch 0 only, see above)
        protected void Alt53(WayPointList ends)
        {
            WayAlt(ends, SQLTypeUserWayCalc);
        }
    }
}
