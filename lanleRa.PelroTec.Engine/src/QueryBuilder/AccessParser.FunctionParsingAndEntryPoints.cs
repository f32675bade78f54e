/*
 * Parses function calls into expression items and exposes the parser's public entry points. Every
 * branch reads GetWayNode().Data as a choice index, and Get() consumes the tokens that the chosen
 * branch covers. Any index outside the listed cases throws "Inadmissible value." SQLFunction reads
 * a built-in or qualified name, then asks SQLContext whether that name is an aggregate. The Parse
 * overrides come in pairs: one passes a WayPointList to a matching WayCalc routine, the other runs
 * the matching rule and returns the object that rule produced.
 */
using System;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	partial class AccessParser : BaseParser 
	{
		/// <summary>
		/// Builds ei as either an SQLExpressionAggregate or an SQLExpressionFunction, and consumes
		/// the whole call including its final token.
		/// </summary>
		public void SQLFunction( out SQLExpressionItem ei )
		{
			SQLQualifiedName qn;
			SQLExpressionList prs;
			// Stays All unless the optional prefix branch takes choice 1, which sets Distinct.
			SQLAggregateParamPrefix prs_prefix = SQLAggregateParamPrefix.All;

			// Choice 0 reads one of the fixed built-in names, and choice 1 reads a qualified name.
			switch( /* List */GetWayNode().Data )
			{
				case 0:
					builtInFunctionName( out qn );
					break;

				case 1:
					qualifiedName( out qn );
					break;

				default:
					throw new Exception( "Inadmissible value." );
			}
			// Consumes the token that follows the name, whichever way the name was read.
			Get();

			switch( /* List */GetWayNode().Data )
			{
				case 0:
					// Choice 0 consumes one more token and builds an aggregate with only Name set.
					// Prefix and Params keep whatever values the constructor gives them, and no
					// normalisation is applied.
					Get();
					ei = new SQLExpressionAggregate( SQLContext );
					( ( SQLExpressionAggregate )( ei ) ).Name = qn;
					break;

				case 1:
					// The prefix is optional and is read only when this node's data is 1. Inner
					// choice 0 consumes a token and keeps All, while choice 1 consumes a token and
					// switches to Distinct.
					if( /* List */GetWayNode().Data == 1 )
					{
						switch( /* List */GetWayNode().Data )
						{
							case 0:
								Get();
								break;

							case 1:
								Get();
								prs_prefix = SQLAggregateParamPrefix.Distinct;
								break;

							default:
								throw new Exception( "Inadmissible value." );
						}
					}
					functionParametersList( out prs );
					// A match in any one of the three aggregate lookups makes the call an
					// aggregate. AggregateNormalize runs on the name only after that name has been
					// stored.
					if( SQLContext.IsNameOfPrefixedAggregate( qn ) || SQLContext.IsNameOfAggregate( qn ) || SQLContext.IsNameOfCustomAggregate( qn ) )
					{
						ei = new SQLExpressionAggregate( SQLContext );
						( ( SQLExpressionAggregate )( ei ) ).Name = qn ;
						SQLContext.AggregateNormalize( ( (SQLExpressionAggregate)( ei ) ).Name );
						( (SQLExpressionAggregate)( ei ) ).Prefix = prs_prefix;
						( (SQLExpressionAggregate)( ei ) ).Params = prs;
					}
					else
					{
						// A non-aggregate call keeps only the name and parameters. Any Distinct
						// prefix parsed above is dropped here.
						ei = new SQLExpressionFunction( SQLContext );
						( ( SQLExpressionFunction )( ei ) ).Name = qn ;
						( (SQLExpressionFunction)( ei ) ).Params = prs;
					}
					break;

				default:
					throw new Exception( "Inadmissible value." );
			}
			// Consumes the call's closing token in both branches.
			Get();
		}

		/// <summary>
		/// Each choice consumes one token and adds one fixed keyword spelling to a fresh name,
		/// always with the same false and 2 arguments. For example, choice 4 yields Day and choice
		/// 20 yields Year.
		/// </summary>
		public void builtInFunctionName( out SQLQualifiedName qn )
		{
			qn = new SQLQualifiedName( SQLContext );
			switch( /* List */GetWayNode().Data )
			{
				case 0:
					Get();
					qn.AddKeyword( "All", false, Indent.Row );
					return;

				case 1:
					Get();
					qn.AddKeyword( "Asc", false, Indent.Row );
					return;

				case 2:
					Get();
					qn.AddKeyword( "BNot", false, Indent.Row );
					return;

				case 3:
					Get();
					qn.AddKeyword( "Date", false, Indent.Row );
					return;

				case 4:
					Get();
					qn.AddKeyword( "Day", false, Indent.Row );
					return;

				case 5:
					Get();
					qn.AddKeyword( "Distinct", false, Indent.Row );
					return;

				case 6:
					Get();
					qn.AddKeyword( "First", false, Indent.Row );
					return;

				case 7:
					Get();
					qn.AddKeyword( "Hour", false, Indent.Row );
					return;

				case 8:
					Get();
					qn.AddKeyword( "Int", false, Indent.Row );
					return;

				case 9:
					Get();
					qn.AddKeyword( "Last", false, Indent.Row );
					return;

				case 10:
					Get();
					qn.AddKeyword( "Left", false, Indent.Row );
					return;

				case 11:
					Get();
					qn.AddKeyword( "Minute", false, Indent.Row );
					return;

				case 12:
					Get();
					qn.AddKeyword( "Month", false, Indent.Row );
					return;

				case 13:
					Get();
					qn.AddKeyword( "Not", false, Indent.Row );
					return;

				case 14:
					Get();
					qn.AddKeyword( "Right", false, Indent.Row );
					return;

				case 15:
					Get();
					qn.AddKeyword( "Second", false, Indent.Row );
					return;

				case 16:
					Get();
					qn.AddKeyword( "Space", false, Indent.Row );
					return;

				case 17:
					Get();
					qn.AddKeyword( "String", false, Indent.Row );
					return;

				case 18:
					Get();
					qn.AddKeyword( "Time", false, Indent.Row );
					return;

				case 19:
					Get();
					qn.AddKeyword( "Trim", false, Indent.Row );
					return;

				case 20:
					Get();
					qn.AddKeyword( "Year", false, Indent.Row );
					return;

				default:
					throw new Exception( "Inadmissible value." );
			}
		}

		/// <summary>
		/// Accepts any of fourteen choices, 0 to 13, and consumes exactly one token for each. It
		/// builds nothing, so the caller receives no value from it.
		/// </summary>
		public void keywordAsIdentifier()
		{
			switch( /* List */GetWayNode().Data )
			{
				case 0:
					Get();
					return;

				case 1:
					Get();
					return;

				case 2:
					Get();
					return;

				case 3:
					Get();
					return;

				case 4:
					Get();
					return;

				case 5:
					Get();
					return;

				case 6:
					Get();
					return;

				case 7:
					Get();
					return;

				case 8:
					Get();
					return;

				case 9:
					Get();
					return;

				case 10:
					Get();
					return;

				case 11:
					Get();
					return;

				case 12:
					Get();
					return;

				case 13:
					Get();
					return;

				default:
					throw new Exception( "Inadmissible value." );
			}
		}

		public override void ParseSelectWayCalc(WayPointList ways)
		{
			// Forwards unchanged. This override and the other WayCalc overrides below only
			// delegate to the WayCalc routine of the matching rule.
			selectStatementWayCalc(ways) ;
		}

		public override SQLSelectStatement ParseSelect()
		{
			SQLSelectStatement selectobj ;
			// Returns whatever the rule assigned to its out parameter. The other Parse overrides
			// below follow the same pattern with their own rules.
			selectStatement(out selectobj);
			return selectobj;
		}
		public override void ParseSubQueryWayCalc(WayPointList ways)
		{
			subSelectStatementWayCalc(ways) ;
		}

		public override SQLSubSelectStatement ParseSubQuery()
		{
			SQLSubSelectStatement selectobj ;
			subSelectStatement(out selectobj);
			return selectobj;
		}
		public override void ParseObjectNameWayCalc(WayPointList ways)
		{
			dbObjectWayCalc(ways) ;
		}

		public override SQLDatabaseObject ParseObjectName()
		{
			SQLDatabaseObject item ;
			dbObject(out item);
			return item;
		}
		public override void ParseExpressionWayCalc(WayPointList ways)
		{
			expressionWayCalc(ways) ;
		}

		public override SQLExpressionItem ParseExpression()
		{
			SQLExpressionItem item ;
			expression(out item);
			return item;
		}
		public override void ParseSelectItemWayCalc(WayPointList ways)
		{
			selectItemWayCalc(ways) ;
		}

		public override SQLSelectItem ParseSelectItem()
		{
			SQLSelectItem item ;
			selectItem(out item);
			return item;
		}public override void ParseLogicalExpressionWayCalc(WayPointList ways)
		{
			expressionLogicalWayCalc(ways) ;
		}

		public override SQLExpressionItem ParseLogicalExpression()
		{
			SQLExpressionItem item ;
			expressionLogical(out item);
			return item;
		}
		public override void ParseFromSourceWayCalc(WayPointList ways)
		{
			subTableSourceWayCalc(ways) ;
		}

		public override SQLFromSource ParseFromSource()
		{
			SQLFromSource item ;
			// Uses the subTableSource rule, so a FROM source is parsed as a sub table source.
			subTableSource(out item);
			return item;
		}		public override void ParseIdentifierWayCalc(WayPointList ways)
		{
			identifierWayCalc(ways) ;
		}

		public override AstTokenIdentifier ParseIdentifier()
		{
			AstTokenIdentifier item ;
			// Uses the identifier rule, so keyword handling depends on that rule rather than on
			// keywordAsIdentifier.
			identifier(out item);
			return item;
		}
	}
}
