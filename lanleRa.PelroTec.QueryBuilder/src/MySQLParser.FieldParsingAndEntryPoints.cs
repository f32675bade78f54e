/*
 * Maps a branch number to a date/time keyword token and exposes paired entry points for several
 * grammar rules of the MySQL parser. Each field method reads the Data of the node returned by
 * GetWayNode to choose a branch, calls Get, then builds an AstTokenKeyword bound to SQLContext.
 * Entry points come in pairs: a WayCalc method hands a WayPointList to the matching rule's WayCalc
 * routine, and a parse method runs the rule itself and returns the node it produced through its
 * out parameter.
 */
using System;
using System.Data.Common;

namespace lanleRa.PelroTec.QueryBuilder
{
      internal partial class MySQLParser : BaseParser
      {
            public void timeZoneField(out AstTokenKeyword kw)
            {
                // Data 0 yields TimeZone_Hour and 1 yields TimeZone_Minute; any other value
                // throws, so kw is assigned on every path that returns normally.
                switch (GetWayNode().Data)
                {
                    case 0: Get();
                        kw = new AstTokenKeyword(SQLContext, "TimeZone_Hour");
                        break;
                    case 1: Get();
                        kw = new AstTokenKeyword(SQLContext, "TimeZone_Minute");
                        break;
                    default:
                        throw new Exception("Inadmissible value.");
                }
            }
            
            public void nonSecondDatetimeField(out AstTokenKeyword kw)
            {
                // Branch numbers 0 through 4 map in order to Year, Month, Day, Hour and Minute;
                // there is no Second branch, and any value outside 0 to 4 throws.
                switch (GetWayNode().Data)
                {
                    case 0 : Get();
                        kw = new AstTokenKeyword(SQLContext, "Year");
                        break;
                    case 1 : Get();
                        kw = new AstTokenKeyword(SQLContext, "Month");
                        break;
                    case 2 : Get();
                        kw = new AstTokenKeyword(SQLContext, "Day");
                        break;
                    case 3 : Get();
                        kw = new AstTokenKeyword(SQLContext, "Hour");
                        break;
                    case 4 : Get();
                        kw = new AstTokenKeyword(SQLContext, "Minute");
                        break;
                    default:
                        throw new Exception("Inadmissible value.");
                }
            }
        #region ParseSelectStatement
		/// <summary>
		/// The WayCalc overrides only forward the list to the rule's WayCalc routine; they neither
		/// parse nor return a node.
		/// </summary>
		public override void ParseSelectWayCalc(WayPointList ways)
		{
			selectStatementWayCalc(ways);
		}
		public override SQLSelectStatement ParseSelect()
		{
            SQLSelectStatement tmpAst;
            // The rule fills tmpAst through its out parameter, and that value is returned
            // unchanged.
            selectStatement(out tmpAst);
            return tmpAst;
		}
		#endregion

		#region ParseObjectName
		public override void ParseObjectNameWayCalc(WayPointList ways)
		{
			dbObjectWayCalc(ways);
		}
		public override SQLDatabaseObject ParseObjectName()
		{
            SQLDatabaseObject tmpDBObj;
            dbObject(out tmpDBObj);
            return tmpDBObj;
		}
		#endregion

		#region ParseExpression
		public override void ParseExpressionWayCalc(WayPointList ways)
		{
			expressionWayCalc(ways);
		}
		public override SQLExpressionItem ParseExpression()
		{
            SQLExpressionItem tmpAst;
            expression(out tmpAst);
            return tmpAst;
		}
		#endregion

		#region ParseSelectItem
		public override void ParseSelectItemWayCalc(WayPointList ways)
		{
			selectItemWayCalc(ways);
		}
		public override SQLSelectItem ParseSelectItem()
		{
            SQLSelectItem tmpAst;
            selectItem(out tmpAst);
            return tmpAst;
		}
		#endregion

		#region ParseLogicalExpression
		public override void ParseLogicalExpressionWayCalc(WayPointList ways)
		{
			expressionLogicalWayCalc(ways);
		}
		public override SQLExpressionItem ParseLogicalExpression()
		{
            SQLExpressionItem tmpAst;
            expressionLogical(out tmpAst);
            return tmpAst;
		}
		#endregion

		#region ParseFromSource
		public override void ParseFromSourceWayCalc(WayPointList ways)
		{
			// The from-source entry point delegates to the subTableSource rule, not to a rule
			// named after the entry point.
			subTableSourceWayCalc(ways);
		}
		public override SQLFromSource ParseFromSource()
		{
            SQLFromSource tmpAst;
            subTableSource(out tmpAst);
            return tmpAst;
		}
		#endregion

		#region ParseIdentifier
		public override void ParseIdentifierWayCalc(WayPointList ways)
		{
			identifierWayCalc(ways);
		}
		public override AstTokenIdentifier ParseIdentifier()
		{
            AstTokenIdentifier tmpAst;
            // As with the other parse methods, the identifier rule is called directly and its out
            // result is returned as is.
            identifier(out tmpAst);
            return tmpAst;
		}
		#endregion
	}
}
