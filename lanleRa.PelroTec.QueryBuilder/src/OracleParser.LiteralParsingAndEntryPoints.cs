/*
 * Parses the Oracle-dialect rules that end in a single token, and provides the parser's public
 * entry points. Each rule with alternatives reads the Data of the node returned by GetWayNode() to
 * pick a case, then calls Get() to move past the token; a Data value outside the known cases
 * throws. The public overrides come in pairs. A ...WayCalc method passes the caller's WayPointList
 * to the matching rule's WayCalc variant. A Parse... method runs the rule itself and returns the
 * node that the rule assigns through its out parameter.
 */
namespace lanleRa.PelroTec.QueryBuilder {
    using System;

    internal partial class OracleParser : BaseParser {
        #region builtInFunctionName = ‹… all|distinct|set|unique…›

        /// <summary>
        /// Creates a new SQLDatabaseObject bound to SQLContext before branching, so qn is assigned
        /// on every path that returns normally. Each case records its keyword with the same two
        /// extra arguments, false and 2.
        /// </summary>
        public void builtInFunctionName(out SQLDatabaseObject qn) {
            qn = new SQLDatabaseObject(SQLContext);

            // The case number decides which keyword is recorded, not the token text, which is
            // never checked. For example, Data 2 consumes one token and adds "Set".
            switch (GetWayNode().Data) {
                case 0:
                    // 0: all
                    Get();
                    qn.AddKeyword("All", false, 2);
                    return;
                case 1:
                    // 1: distinct
                    Get();
                    qn.AddKeyword("Distinct", false, 2);
                    return;
                case 2:
                    // 2: set
                    Get();
                    qn.AddKeyword("Set", false, 2);
                    return;
                case 3:
                    // 3: unique
                    Get();
                    qn.AddKeyword("Unique", false, 2);
                    return;
                default:
                    // Reached when Data is not 0 to 3. No token is consumed and no keyword is
                    // added before the exception, although qn has already been created.
                    throw new Exception("Inadmissible value.");
            }
        }
        #endregion

        #region keywordAsIdentifier

        /// <summary>
        /// Each of the 49 cases, 0 through 48, only calls Get() and builds nothing. The keyword
        /// token is skipped past, and no node or value is returned to the caller.
        /// </summary>
        public void keywordAsIdentifier() {
            // All valid cases do the same thing, so Data only matters for telling an admissible
            // value from an inadmissible one.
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
                default:
                    // Any Data outside 0 to 48 throws without consuming a token.
                    throw new Exception("Inadmissible value.");
            }
        }
        #endregion

        #region stringLiteral

        /// <summary>
        /// Calls Get() first and only then wraps t.val, so the AstTokenString takes its text from t
        /// as left by that call. No alternative is checked here, so the caller must already have
        /// chosen this rule.
        /// </summary>
        public void stringLiteral(out AstTokenString sl) {
            Get();
            sl = new AstTokenString(SQLContext, t.val);
        }
        #endregion

        /// <summary>
        /// Passes the caller's list straight to the select rule's WayCalc variant and returns
        /// nothing itself.
        /// </summary>
        public override void ParseSelectWayCalc(WayPointList ways) {
            selectStatementWayCalc(ways);
        }

        /// <summary>
        /// Runs selectStatement and returns the node it assigned through its out parameter. The
        /// same wrapper shape is repeated for the object-name, expression, select-item,
        /// logical-expression, from-source and identifier entry points below.
        /// </summary>
        public override SQLSelectStatement ParseSelect() {
            SQLSelectStatement select;
            selectStatement(out select);
            return select;
        }

        public override void ParseObjectNameWayCalc(WayPointList ways) {
            dbObjectWayCalc(ways);
        }

        /// <summary>
        /// Object names are parsed by the dbObject rule, which yields an SQLDatabaseObject, the
        /// same type that builtInFunctionName produces.
        /// </summary>
        public override SQLDatabaseObject ParseObjectName() {
            SQLDatabaseObject name;
            dbObject(out name);
            return name;
        }

        public override void ParseExpressionWayCalc(WayPointList ways) {
            expressionWayCalc(ways);
        }

        public override SQLExpressionItem ParseExpression() {
            SQLExpressionItem result;
            expression(out result);
            return result;
        }

        public override void ParseSelectItemWayCalc(WayPointList ways) {
            selectItemWayCalc(ways);
        }

        public override SQLSelectItem ParseSelectItem() {
            SQLSelectItem result;
            selectItem(out result);
            return result;
        }

        public override void ParseLogicalExpressionWayCalc(WayPointList ways) {
            expressionLogicalWayCalc(ways);
        }

        /// <summary>
        /// Logical expressions also come back as SQLExpressionItem, so the result type alone does
        /// not show whether expressionLogical or expression produced it.
        /// </summary>
        public override SQLExpressionItem ParseLogicalExpression() {
            SQLExpressionItem result;
            expressionLogical(out result);
            return result;
        }

        /// <summary>
        /// The from-source entry point maps to the subTableSource rule in both its WayCalc and its
        /// parsing variant.
        /// </summary>
        public override void ParseFromSourceWayCalc(WayPointList ways) {
            subTableSourceWayCalc(ways);
        }

        public override SQLFromSource ParseFromSource() {
            SQLFromSource result;
            subTableSource(out result);
            return result;
        }

        public override void ParseIdentifierWayCalc(WayPointList ways) {
            identifierWayCalc(ways);
        }

        /// <summary>
        /// Returns the AstTokenIdentifier built by identifier. keywordAsIdentifier above builds no
        /// such node itself.
        /// </summary>
        public override AstTokenIdentifier ParseIdentifier() {
            AstTokenIdentifier id;
            identifier(out id);
            return id;
        }
    }
}
