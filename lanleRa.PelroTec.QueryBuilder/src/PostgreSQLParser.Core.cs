/*
 * Recursive-descent productions for a PostgreSQL dialect that turn a token stream into syntax-tree
 * objects: column references, aggregate, CASE, CAST, EXTRACT and length expressions, qualified
 * type names and string literals. Each production reads GetWayNode().Data to pick an alternative
 * or to decide whether an optional part is present. It calls Get() to step past tokens and reads
 * t.val when it needs the text just passed. Productions hand their results to one another through
 * out parameters, so the tree is built bottom-up as calls return. The overridden Parse* entry
 * points each start one top-level production, and each *WayCalc partner passes a WayPointList to
 * the matching production's calculation routine.
 */
#pragma warning disable 219, 162

using System;
using System.Collections.Generic;

namespace lanleRa.PelroTec.QueryBuilder {

internal partial class PostgreSQLParser: BaseParser {
		/// <summary>
		/// Parses a column reference of one to five parts, with a Get() after each leading part to
		/// pass the token between parts. Each nested if adds one more optional leading part. The
		/// first three parts in the text may be empty, but the part just before the column name is
		/// always a real identifier. Every part is inserted at index 0, so the list ends up
		/// reversed: for a.b.c the inserts give [a], then [b,a], then [c,b,a], which puts the
		/// column name first.
		/// </summary>
		public void dbColumn(out  SQLObjectColumn c ) {
			c = new SQLObjectColumn( SQLContext ); 
			AstTokenIdentifier colName;
			if( GetWayNode().Data == 1 ) {
				if( GetWayNode().Data == 1 ) {
					if( GetWayNode().Data == 1 ) {
						if( GetWayNode().Data == 1 ) {
							switch (GetWayNode().Data) {
							case 0:
								identifier(out colName);
								c.Insert(0, colName); 
								break;
							case 1:
								// Alternative 1 stores an empty part instead of parsing an
								// identifier, so the part count and positions stay the same.
								c.InsertIdentifier(0, "", false, 2); 
								break;
							// Like every switch in this file, a way value outside the listed cases
							// throws a plain Exception.
							default: throw new Exception("Inadmissible value.");
							}
							Get();
						}
						switch (GetWayNode().Data) {
						case 0:
							identifier(out colName);
							c.Insert(0, colName); 
							break;
						case 1:
							c.InsertIdentifier(0, "", false, 2); 
							break;
						default: throw new Exception("Inadmissible value.");
						}
						Get();
					}
					switch (GetWayNode().Data) {
					case 0:
						identifier(out colName);
						c.Insert(0, colName); 
						break;
					case 1:
						c.InsertIdentifier(0, "", false, 2); 
						break;
					default: throw new Exception("Inadmissible value.");
					}
					Get();
				}
				// This part has no empty alternative.
				identifier(out colName);
				c.Insert(0, colName); 
				Get();
			}
			identifier(out colName);
			c.Insert(0, colName); 
		}
		/// <summary>
		/// ei is assigned on every path that does not throw. Each of the two outer forms ends with
		/// its own closing Get().
		/// </summary>
		public void SQLAggregateFunction(out  SQLExpressionItem ei ) {
			SQLExpressionAggregate func;  SQLQualifiedName Id; 
			switch (GetWayNode().Data) {
			case 0:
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
				default: throw new Exception("Inadmissible value.");
				}
				// t.val is read before the next Get(), so FuncName holds the text of the token
				// consumed in the four-way switch above.
				func = new SQLExpressionAggregate( SQLContext ); ei = func; 
				func.FuncName = new SQLQualifiedName( SQLContext ); 
				func.FuncName.AddIdentifier( t.val, false, 2 ); 
				Get();
				// Optional quantifier. 0 means none. 1 steps past a token but leaves Prefix
				// unchanged. 2 steps past it and sets Prefix to Distinct.
				switch (GetWayNode().Data) {
				case 0:
					break;
				case 1:
					Get();
					break;
				case 2:
					Get();
					 func.Prefix = SQLAggregateParamPrefix.Distinct; 
					break;
				default: throw new Exception("Inadmissible value.");
				}
				expression(out func.Param);
				Get();
				break;
			// Second form: the name comes from the token passed by the first Get(). Inner
			// alternative 0 steps past one token and leaves Param unset. Alternative 1 parses the
			// quantifier and argument the same way as the first form.
			case 1:
				Get();
				Id = new SQLQualifiedName( SQLContext ); 
				Id.AddIdentifier( t.val, false, 2 ); 
				Get();
				switch (GetWayNode().Data) {
				case 0:
					Get();
					func = new SQLExpressionAggregate( SQLContext ); ei = func; 
					func.FuncName = Id; 
					break;
				case 1:
					func = new SQLExpressionAggregate( SQLContext ); ei = func; 
					func.FuncName = Id; 
					switch (GetWayNode().Data) {
					case 0:
						break;
					case 1:
						Get();
						break;
					case 2:
						Get();
						 func.Prefix = SQLAggregateParamPrefix.Distinct; 
						break;
					default: throw new Exception("Inadmissible value.");
					}
					expression(out func.Param);
					break;
				default: throw new Exception("Inadmissible value.");
				}
				// Closing step shared by both inner alternatives, so alternative 0 passes two
				// tokens in total.
				Get();
				break;
			default: throw new Exception("Inadmissible value.");
			}
		}
		/// <summary>
		/// Builds a call from a database-object name and a parameter list, with a Get() on each
		/// side of the list to pass the tokens that enclose it.
		/// </summary>
		public void SQLfunction(out  SQLFunction func ) {
			func = new SQLFunction( SQLContext ); 
			dbObject(out func.FunctionName); 
			Get();
			functionParametersList(out  func.FunctionParameters); 
			Get();
		}
		/// <summary>
		/// The first Get() passes the opening keyword, and an optional operand fills Value. At
		/// least one test/result pair follows, the loop adds more, and an optional else branch
		/// fills ElseExpression. The final Get() passes the closing token.
		/// </summary>
		public void caseFunction(out  SQLExpressionItem ei ) {
			SQLCaseFunctionItem cfi; 
			Get();
			SQLExpressionCaseFunction func = new SQLExpressionCaseFunction( SQLContext ); ei = func; 
			if( GetWayNode().Data == 1 ) {
				expression(out func.Value);
			}
			// The first pair is parsed outside the loop, so at least one item is always required.
			cfi = new SQLCaseFunctionItem( SQLContext ); 
			func.Add( cfi ); 
			Get();
			expression(out  cfi.Test); 
			Get();
			expression(out  cfi.Result); 
			// Each iteration repeats the pair pattern: a Get() before the test and another between
			// test and result.
			while( GetWayNode().Data == 1 ) {
				cfi = new SQLCaseFunctionItem( SQLContext ); 
				func.Add( cfi ); 
				Get();
				expression(out  cfi.Test); 
				Get();
				expression(out  cfi.Result); 
			}
			if( GetWayNode().Data == 1 ) {
				Get();
				expression(out func.ElseExpression); 
			}
			Get();
		}
		/// <summary>
		/// Two Gets pass the tokens before the operand, one separates the operand from the target
		/// type, and the last closes. The node's fields are filled directly through out arguments.
		/// </summary>
		public void castFunction(out  SQLExpressionItem ei ) {
			SQLExpressionCast func = new SQLExpressionCast( SQLContext ); ei = func; 
			Get();
			Get();
			expression(out func.LExpression); 
			Get();
			this.SQLType(out func.CastToType); 
			Get();
		}
		/// <summary>
		/// Only dispatches; the chosen production creates ei.
		/// </summary>
		public void numericValueFunction(out  SQLExpressionItem ei ) {
			switch (GetWayNode().Data) {
			case 0:
				extractExpression(out ei);
				break;
			case 1:
				lengthExpression(out ei);
				break;
			default: throw new Exception("Inadmissible value.");
			}
		}
		/// <summary>
		/// Builds no dedicated node; it builds a flat list wrapped in SQLExpressionNodeList:
		/// Extract, (, field, space, From, space, operand, ). The keyword and builtin texts are
		/// fixed strings, so the source's spelling and casing are not kept.
		/// </summary>
		public void extractExpression(out  SQLExpressionItem ei ) {
			AstNodeWithList lst = new AstNodeWithList( SQLContext ); ei = new SQLExpressionNodeList( SQLContext ); ( (SQLExpressionNodeList) ei).Items = lst; 
			Get();
			lst.AddBuiltin( "Extract", false, 2 ); 
			Get();
			lst.AddSymbol( "(", false, 2 ); 
			AstTokenKeyword kw;
			extractField(out kw);
			lst.Add( kw ); 
			lst.AddSpace( 2 ); 
			Get();
			lst.AddKeyword( "From", false, 2 ); 
			lst.AddSpace( 2 ); 
			SQLExpressionItem expr;
			expression(out expr);
			lst.Add( expr ); 
			Get();
			lst.AddSymbol( ")", false, 2 ); 
		}
		/// <summary>
		/// Same flat-list shape as extractExpression: one of four builtin names chosen by the way
		/// value, then (, the operand and ).
		/// </summary>
		public void lengthExpression(out  SQLExpressionItem ei ) {
			AstNodeWithList lst = new AstNodeWithList( SQLContext ); ei = new SQLExpressionNodeList( SQLContext ); ( (SQLExpressionNodeList) ei).Items = lst; 
			switch (GetWayNode().Data) {
			case 0:
				Get();
				lst.AddBuiltin( "Char_Length", false, 2 ); 
				break;
			case 1:
				Get();
				lst.AddBuiltin( "Character_Length", false, 2 ); 
				break;
			case 2:
				Get();
				lst.AddBuiltin( "Octet_Length", false, 2 ); 
				break;
			case 3:
				Get();
				lst.AddBuiltin( "Bit_Length", false, 2 ); 
				break;
			default: throw new Exception("Inadmissible value.");
			}
			Get();
			lst.AddSymbol( "(", false, 2 ); 
			SQLExpressionItem expr;
			expression(out expr);
			lst.Add( expr ); 
			Get();
			lst.AddSymbol( ")", false, 2 ); 
		}
		public void extractField(out  AstTokenKeyword kw ) {
			switch (GetWayNode().Data) {
			case 0:
				datetimeField(out kw);
				break;
			case 1:
				timeZoneField(out kw);
				break;
			default: throw new Exception("Inadmissible value.");
			}
		}
		/// <summary>
		/// Second is handled here rather than in nonSecondDatetimeField. Every field keyword is
		/// built from a fixed string, not from t.val.
		/// </summary>
		public void datetimeField(out  AstTokenKeyword kw ) {
			switch (GetWayNode().Data) {
			case 0:
				nonSecondDatetimeField(out kw);
				break;
			case 1:
				Get();
				kw = new AstTokenKeyword( SQLContext, "Second" ); 
				break;
			default: throw new Exception("Inadmissible value.");
			}
		}
		public void timeZoneField(out  AstTokenKeyword kw ) {
			switch (GetWayNode().Data) {
			case 0:
				Get();
				kw = new AstTokenKeyword( SQLContext, "TimeZone_Hour" ); 
				break;
			case 1:
				Get();
				kw = new AstTokenKeyword( SQLContext, "TimeZone_Minute" ); 
				break;
			default: throw new Exception("Inadmissible value.");
			}
		}
		/// <summary>
		/// Each alternative passes one token. Alternatives 0 to 4 map to Year, Month, Day, Hour and
		/// Minute.
		/// </summary>
		public void nonSecondDatetimeField(out  AstTokenKeyword kw ) {
			switch (GetWayNode().Data) {
			case 0:
				Get();
				kw = new AstTokenKeyword( SQLContext, "Year" ); 
				break;
			case 1:
				Get();
				kw = new AstTokenKeyword( SQLContext, "Month" ); 
				break;
			case 2:
				Get();
				kw = new AstTokenKeyword( SQLContext, "Day" ); 
				break;
			case 3:
				Get();
				kw = new AstTokenKeyword( SQLContext, "Hour" ); 
				break;
			case 4:
				Get();
				kw = new AstTokenKeyword( SQLContext, "Minute" ); 
				break;
			default: throw new Exception("Inadmissible value.");
			}
		}
		/// <summary>
		/// The cast is needed because the out parameter is typed as the base SQLType while TypeName
		/// lives on SQLTypeUser.
		/// </summary>
		public void SQLTypeUser(out  SQLType t ) {
			t = new SQLTypeUser( SQLContext ); 
			qualifiedName(out  ( (SQLTypeUser)(t) ).TypeName); 
		}
		/// <summary>
		/// Reads leading parts while the way says another one follows, each followed by a Get() for
		/// the separator, then the last part. Inserting at 0 reverses the order, as in dbColumn:
		/// x.y gives [y,x]. With no leading parts the result holds a single identifier.
		/// </summary>
		public void qualifiedName(out  SQLQualifiedName qn ) {
			qn = new SQLQualifiedName( SQLContext ); 
			AstTokenIdentifier id;
			while( GetWayNode().Data == 1 ) {
				identifier(out id);
				Get();
				qn.Insert( 0, id ); 
			}
			identifier(out id);
			qn.Insert( 0, id ); 
		}
		/// <summary>
		/// Accepts any of 55 alternatives (0 to 54) by stepping past one token. Nothing is built or
		/// returned; the method only advances the token stream.
		/// </summary>
		public void keywordAsIdentifier() {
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
			default: throw new Exception("Inadmissible value.");
			}
		}
		/// <summary>
		/// Get() comes first, so t.val is the text of the literal just passed.
		/// </summary>
		public void stringLiteral(out  AstTokenString sl ) {
			Get();
			sl = new AstTokenString( SQLContext, t.val ); 
		}
		private void SetComparisonOperators(List<string> Value)
		{
			this.fComparisonOperators = Value;
		}
		
		/// <summary>
		/// The stored list is converted to an array on each call, so a list set later through
		/// SetComparisonOperators takes effect at once.
		/// </summary>
		public bool CheckLANotComparisonOperator(WayPointList ends)
		{
			return CheckLANotIn(ends, this.fComparisonOperators.ToArray());
		}

		/// <summary>
		/// Each entry point comes as a pair: the *WayCalc method fills a WayPointList through a
		/// production's calculation routine, and the matching Parse* method runs that production
		/// and returns what it built.
		/// </summary>
		public override void ParseSelectWayCalc(WayPointList ways)
		{
			selectStatementWayCalc(ways);
		}
		public override SQLSelectStatement ParseSelect() {
			SQLSelectStatement result;
			selectStatement(out result);
			return result;
		}

		public override void ParseObjectNameWayCalc(WayPointList ways)
		{
			dbObjectWayCalc(ways);
		}
		public override SQLDatabaseObject ParseObjectName() {
			SQLDatabaseObject result;
			dbObject(out result);
			return result;
		}

		public override void ParseExpressionWayCalc(WayPointList ways)
		{
			expressionWayCalc(ways);
		}
		public override SQLExpressionItem ParseExpression() {
			SQLExpressionItem result;
			expression(out result);
			return result;
		}

		public override void ParseSelectItemWayCalc(WayPointList ways)
		{
			selectItemWayCalc(ways);
		}
		public override SQLSelectItem ParseSelectItem() {
			SQLSelectItem result;
			selectItem(out result);
			return result;
		}

		/// <summary>
		/// Logical expressions use the general expression production for both way calculation and
		/// parsing, just as ParseExpression does.
		/// </summary>
		public override void ParseLogicalExpressionWayCalc(WayPointList ways)
		{
			expressionWayCalc(ways);
		}
		public override SQLExpressionItem ParseLogicalExpression() {
			SQLExpressionItem result;
			expression(out result);
			return result;
		}

		/// <summary>
		/// From-clause sources go through the subTableSource production.
		/// </summary>
		public override void ParseFromSourceWayCalc(WayPointList ways)
		{
			subTableSourceWayCalc(ways);
		}
		public override SQLFromSource ParseFromSource() {
			SQLFromSource result;
			subTableSource(out result);
			return result;
		}

		public override void ParseIdentifierWayCalc(WayPointList ways)
		{
			identifierWayCalc(ways);
		}
		public override AstTokenIdentifier ParseIdentifier() {
			AstTokenIdentifier result;
			identifier(out result);
			return result;
		}
	}
}
