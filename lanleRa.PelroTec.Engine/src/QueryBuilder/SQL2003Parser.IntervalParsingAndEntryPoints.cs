/*
 * Replay methods for datetime fields, interval literals and built-in function names, plus the
 * public parse entry points. Each replay method reads the branch index recorded for it through
 * GetWayNode().Data, consumes tokens with Get and writes fixed keyword or symbol text into an AST
 * node. Entry points come in pairs: a WayCalc override runs a rule's way calculation on a caller's
 * WayPointList, and a parse override builds and returns the node through the same rule's replay
 * method. In the switches here, a recorded index with no matching case throws.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder {
    internal partial class SQL2003Parser : BaseParser {
        /// <summary>
        /// Processing: nonSecondPrimaryDatetimeField.
        /// </summary>
        public void nonSecondPrimaryDatetimeField(AstNodeWithList l) {
            // The five cases line up with the five branch indices Alt64 records. The keyword text
            // comes from the case, not from the token, so what is written does not depend on the
            // token's own spelling.
            switch (GetWayNode().Data) {
            case 0:
                Get();
                l.AddKeyword("Year", false, Indent.Row);
                break;
            case 1:
                Get();
                l.AddKeyword("Month", false, Indent.Row);
                break;
            case 2:
                Get();
                l.AddKeyword("Day", false, Indent.Row);
                break;
            case 3:
                Get();
                l.AddKeyword("Hour", false, Indent.Row);
                break;
            case 4:
                Get();
                l.AddKeyword("Minute", false, Indent.Row);
                break;
            default:
                // An index outside 0 to 4 means the recorded way node and this switch disagree,
                // for example after a branch was added to the way-calc rule without a matching
                // case here.
                throw new System.Exception("Inadmissible value.");
            }
        }

        /// <summary>
        /// Processing: startField.
        /// </summary>
        public void startField(AstNodeWithList l) {
            nonSecondPrimaryDatetimeField(l);
            // This reads the optional group's way node after the field's own choice has been
            // handled; 1 means the group of three tokens was taken.
            if (GetWayNode().Data == 1) {
                Get();
                l.AddSymbol("(", false, Indent.Row);
                Get();
                // t.val is read after the Get that consumes the middle token, so the number
                // written is that token's own text.
                l.AddNumber(t.val, false, Indent.Row);
                Get();
                l.AddSymbol(")", false, Indent.Row);
            }
        }

        /// <summary>
        /// Processing: endField.
        /// </summary>
        public void endField(AstNodeWithList l) {
            // Case 0 hands off to nonSecondPrimaryDatetimeField. Case 1 writes Second and may add
            // a bracketed number, the same two-branch shape that Alt65 records.
            switch (GetWayNode().Data) {
            case 0:
                nonSecondPrimaryDatetimeField(l);
                break;
            case 1:
                Get();
                l.AddKeyword("Second", false, Indent.Row);
                if (GetWayNode().Data == 1) {
                    Get();
                    l.AddSymbol("(", false, Indent.Row);
                    Get();
                    l.AddNumber(t.val, false, Indent.Row);
                    Get();
                    l.AddSymbol(")", false, Indent.Row);
                }
                break;
            default:
                throw new System.Exception("Inadmissible value.");
            }
        }

        /// <summary>
        /// Processing: builtInFunctionName.
        /// </summary>
        public void builtInFunctionName(out SQLDatabaseObject qn) {
            // qn is assigned before the switch, so the out parameter is already set on the path
            // that throws.
            qn = new SQLDatabaseObject(SQLContext);
            switch (GetWayNode().Data) {
            case 0:
                Get();
                // Cases 0 to 30 give one name per Alt66 branch. Each builtin text is fixed per
                // case, so Ceil and Ceiling, or Char_Length and Character_Length, stay distinct
                // names.
                qn.AddBuiltin("Position");
                break;
            case 1:
                Get();
                qn.AddBuiltin("Char_Length");
                break;
            case 2:
                Get();
                qn.AddBuiltin("Character_Length");
                break;
            case 3:
                Get();
                qn.AddBuiltin("Octet_Length");
                break;
            case 4:
                Get();
                qn.AddBuiltin("Extract");
                break;
            case 5:
                Get();
                qn.AddBuiltin("Cardinality");
                break;
            case 6:
                Get();
                qn.AddBuiltin("Abs");
                break;
            case 7:
                Get();
                qn.AddBuiltin("Mod");
                break;
            case 8:
                Get();
                qn.AddBuiltin("Ln");
                break;
            case 9:
                Get();
                qn.AddBuiltin("Exp");
                break;
            case 10:
                Get();
                qn.AddBuiltin("Power");
                break;
            case 11:
                Get();
                qn.AddBuiltin("SqRt");
                break;
            case 12:
                Get();
                qn.AddBuiltin("Floor");
                break;
            case 13:
                Get();
                qn.AddBuiltin("Ceil");
                break;
            case 14:
                Get();
                qn.AddBuiltin("Ceiling");
                break;
            case 15:
                Get();
                qn.AddBuiltin("Width_Bucket");
                break;
            case 16:
                Get();
                qn.AddBuiltin("SubString");
                break;
            case 17:
                Get();
                qn.AddBuiltin("Upper");
                break;
            case 18:
                Get();
                qn.AddBuiltin("Lower");
                break;
            case 19:
                Get();
                qn.AddBuiltin("Convert");
                break;
            case 20:
                Get();
                qn.AddBuiltin("Translate");
                break;
            case 21:
                Get();
                qn.AddBuiltin("Trim");
                break;
            case 22:
                Get();
                qn.AddBuiltin("Overlay");
                break;
            case 23:
                Get();
                qn.AddBuiltin("Normalize");
                break;
            case 24:
                Get();
                qn.AddBuiltin("Current_Time");
                break;
            case 25:
                Get();
                qn.AddBuiltin("LocalTime");
                break;
            case 26:
                Get();
                qn.AddBuiltin("Current_Timestamp");
                break;
            case 27:
                Get();
                qn.AddBuiltin("LocalTimestamp");
                break;
            case 28:
                Get();
                qn.AddBuiltin("NullIf");
                break;
            case 29:
                Get();
                qn.AddBuiltin("Coalesce");
                break;
            case 30:
                Get();
                qn.AddBuiltin("Set");
                break;
            default:
                throw new System.Exception("Inadmissible value.");
            }
        }

        /// <summary>
        /// Processing: keywordAsIdentifier.
        /// </summary>
        public void keywordAsIdentifier() {
            // All ten cases consume exactly one token and write nothing. The count matches Alt67's
            // ten branches, and any other index is still rejected.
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
            default:
                throw new System.Exception("Inadmissible value.");
            }
        }

        /// <summary>
        /// Processing: intervalLiteral.
        /// </summary>
        public void intervalLiteral(SQLExpressionConstant ei) {
            // The first Get consumes the opening token, and Interval plus a space are written
            // before any sign.
            Get();
            ei.AddKeyword("Interval", false, Indent.Row);
            ei.AddSpace(Indent.Row);
            // Two reads: the outer test is the optional-sign decision, and the switch then picks
            // the sign, 0 for plus and 1 for minus.
            if (GetWayNode().Data == 1) {
                switch (GetWayNode().Data) {
                case 0:
                    Get();
                    ei.AddSymbol("+", false, Indent.Row);
                    break;
                case 1:
                    Get();
                    ei.AddSymbol("-", false, Indent.Row);
                    break;
                default:
                    throw new System.Exception("Inadmissible value.");
                }
            }
            AstTokenString literal;
            stringLiteral(out literal);
            // A sign, when present, sits directly before the literal with no space, giving
            // Interval -'5' followed by a space and the qualifier.
            ei.Add(literal);
            ei.AddSpace(Indent.Row);
            // The qualifier node is added to ei before intervalQualifier fills it, which fixes its
            // place after the literal and the second space.
            AstNodeWithList qualifier = new AstNodeWithList(SQLContext);
            ei.Add(qualifier);
            intervalQualifier(qualifier);
        }

        /// <summary>
        /// Parse select from way points.
        /// </summary>
        public override void ParseSelectWayCalc(WayPointList ways) {
            // Starts at selectStatementWayCalc, not SQL2003WayCalc, so the top-level Opt1 step is
            // not part of this calculation.
            selectStatementWayCalc(ways);
        }

        /// <summary>
        /// Parse a select statement.
        /// </summary>
        public override SQLSelectStatement ParseSelect() {
            SQLSelectStatement result;
            selectStatement(out result);
            return result;
        }

        /// <summary>
        /// Parse an object name from way points.
        /// </summary>
        public override void ParseObjectNameWayCalc(WayPointList ways) {
            dbObjectWayCalc(ways);
        }

        /// <summary>
        /// Parse an object name.
        /// </summary>
        public override SQLDatabaseObject ParseObjectName() {
            SQLDatabaseObject result;
            dbObject(out result);
            return result;
        }

        /// <summary>
        /// Parse an expression from way points.
        /// </summary>
        public override void ParseExpressionWayCalc(WayPointList ways) {
            // Starts at expression, while the logical-expression pair below starts at
            // expressionLogical with its and/not layers.
            expressionWayCalc(ways);
        }

        /// <summary>
        /// Parse an expression.
        /// </summary>
        public override SQLExpressionItem ParseExpression() {
            SQLExpressionItem result;
            expression(out result);
            return result;
        }

        /// <summary>
        /// Parse a select item from way points.
        /// </summary>
        public override void ParseSelectItemWayCalc(WayPointList ways) {
            selectItemWayCalc(ways);
        }

        /// <summary>
        /// Parse a select item.
        /// </summary>
        public override SQLSelectItem ParseSelectItem() {
            SQLSelectItem result;
            selectItem(out result);
            return result;
        }

        /// <summary>
        /// Parse a logical expression from way points.
        /// </summary>
        public override void ParseLogicalExpressionWayCalc(WayPointList ways) {
            expressionLogicalWayCalc(ways);
        }

        /// <summary>
        /// Parse a logical expression.
        /// </summary>
        public override SQLExpressionItem ParseLogicalExpression() {
            SQLExpressionItem result;
            expressionLogical(out result);
            return result;
        }

        /// <summary>
        /// Parse a from source from way points.
        /// </summary>
        public override void ParseFromSourceWayCalc(WayPointList ways) {
            // Both halves of this pair use subTableSource, which covers a single source, rather
            // than tableSource with its joins.
            subTableSourceWayCalc(ways);
        }

        /// <summary>
        /// Parse a from source.
        /// </summary>
        public override SQLFromSource ParseFromSource() {
            SQLFromSource result;
            subTableSource(out result);
            return result;
        }

        /// <summary>
        /// Parse identifier from way points.
        /// </summary>
        public override void ParseIdentifierWayCalc(WayPointList ways) {
            identifierWayCalc(ways);
        }

        /// <summary>
        /// Parse an identifier.
        /// </summary>
        public override AstTokenIdentifier ParseIdentifier() {
            AstTokenIdentifier result;
            identifier(out result);
            return result;
        }
    }
}
