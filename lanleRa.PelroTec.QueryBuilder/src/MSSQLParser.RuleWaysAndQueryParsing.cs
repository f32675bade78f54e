/*
 * Builds SELECT statement objects in two passes that share one grammar. The *WayCalc methods walk
 * the grammar over a list of candidate way points. Each applies Expect, sub-rule calls and the
 * numbered Opt, Iter and Alt helpers to one shared ends list in grammar order, and AddWayNode
 * records which alternative was taken. The parse methods then replay those decisions through
 * GetWayNode().Data and consume tokens with Get(), relying on Expect having already checked them
 * during the walk. Both sides must visit the same rule elements in the same order, or a decision
 * is read against the wrong grammar position.
 */
using System;
using lanleRa.PelroTec.QueryBuilder.Helpers;
using lanleRa.PelroTec.QueryBuilder.Objects;

namespace lanleRa.PelroTec.QueryBuilder {
	internal partial class MSSQLParser : BaseParser {
		/// <summary>
		/// Tries 33 alternatives, each a single token from 286 to 318, against the same incoming
		/// way points. It hands back in ends the combined result of every alternative whose
		/// CheckLAToken test passed. The branches have no else, so more than one can contribute.
		/// The index given to AddWayNode, 0 through 32, follows branch position, so reordering
		/// branches changes the numbers the parse side reads back.
		/// </summary>
		protected void Alt81(WayPointList ends) {
			// With no way points there is nothing to extend, so the method returns before
			// borrowing any pooled list.
			if (ends.Count == 0) return;
			// expected0 keeps the incoming way points so that every alternative can start from the
			// same state.
			WayPointList expected0 = WayPointListCache.Get();
			try {
				expected0.MoveFrom(ends);
				// expected2 gathers the way points reached by each alternative that matched.
				WayPointList expected2 = WayPointListCache.Get();
				try {
					// Expect inside a branch changes ends, so ends is reset from expected0 before
					// every test. Without this reset, a later alternative would be tested at the
					// position an earlier one left behind.
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 286))) {
						AddWayNode(ends, 0);
						Expect(ends, 286);
						// Merge this alternative's result before ends is overwritten for the next
						// test.
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 287))) {
						AddWayNode(ends, 1);
						Expect(ends, 287);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 288))) {
						AddWayNode(ends, 2);
						Expect(ends, 288);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 289))) {
						AddWayNode(ends, 3);
						Expect(ends, 289);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 290))) {
						AddWayNode(ends, 4);
						Expect(ends, 290);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 291))) {
						AddWayNode(ends, 5);
						Expect(ends, 291);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 292))) {
						AddWayNode(ends, 6);
						Expect(ends, 292);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 293))) {
						AddWayNode(ends, 7);
						Expect(ends, 293);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 294))) {
						AddWayNode(ends, 8);
						Expect(ends, 294);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 295))) {
						AddWayNode(ends, 9);
						Expect(ends, 295);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 296))) {
						AddWayNode(ends, 10);
						Expect(ends, 296);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 297))) {
						AddWayNode(ends, 11);
						Expect(ends, 297);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 298))) {
						AddWayNode(ends, 12);
						Expect(ends, 298);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 299))) {
						AddWayNode(ends, 13);
						Expect(ends, 299);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 300))) {
						AddWayNode(ends, 14);
						Expect(ends, 300);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 301))) {
						AddWayNode(ends, 15);
						Expect(ends, 301);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 302))) {
						AddWayNode(ends, 16);
						Expect(ends, 302);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 303))) {
						AddWayNode(ends, 17);
						Expect(ends, 303);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 304))) {
						AddWayNode(ends, 18);
						Expect(ends, 304);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 305))) {
						AddWayNode(ends, 19);
						Expect(ends, 305);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 306))) {
						AddWayNode(ends, 20);
						Expect(ends, 306);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 307))) {
						AddWayNode(ends, 21);
						Expect(ends, 307);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 308))) {
						AddWayNode(ends, 22);
						Expect(ends, 308);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 309))) {
						AddWayNode(ends, 23);
						Expect(ends, 309);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 310))) {
						AddWayNode(ends, 24);
						Expect(ends, 310);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 311))) {
						AddWayNode(ends, 25);
						Expect(ends, 311);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 312))) {
						AddWayNode(ends, 26);
						Expect(ends, 312);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 313))) {
						AddWayNode(ends, 27);
						Expect(ends, 313);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 314))) {
						AddWayNode(ends, 28);
						Expect(ends, 314);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 315))) {
						AddWayNode(ends, 29);
						Expect(ends, 315);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 316))) {
						AddWayNode(ends, 30);
						Expect(ends, 316);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 317))) {
						AddWayNode(ends, 31);
						Expect(ends, 317);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 318))) {
						AddWayNode(ends, 32);
						Expect(ends, 318);
						expected2.AddFrom(ends);
					}
					// The merged results go back through ends, so the caller's next grammar
					// element continues from every surviving way.
					ends.MoveFrom(expected2);
				}
				finally {
					// Both lists are returned to the cache in finally blocks, so an exception from
					// Expect or a check still gives them back, inner list first.
					WayPointListCache.Put(expected2);
				}
			}
			finally {
				WayPointListCache.Put(expected0);
			}
		}
		/// <summary>
		/// Same scheme as Alt81 with 56 alternatives, indices 0 through 55. The token numbers are
		/// not in ascending order and the recorded index follows branch position: token 217 is
		/// recorded as 0, token 222 as 1, and token 259 as 55.
		/// </summary>
		protected void Alt82(WayPointList ends) {
			if (ends.Count == 0) return;
			WayPointList expected0 = WayPointListCache.Get();
			try {
				expected0.MoveFrom(ends);
				WayPointList expected2 = WayPointListCache.Get();
				try {
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 217))) {
						AddWayNode(ends, 0);
						Expect(ends, 217);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 222))) {
						AddWayNode(ends, 1);
						Expect(ends, 222);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 221))) {
						AddWayNode(ends, 2);
						Expect(ends, 221);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 268))) {
						AddWayNode(ends, 3);
						Expect(ends, 268);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 204))) {
						AddWayNode(ends, 4);
						Expect(ends, 204);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 201))) {
						AddWayNode(ends, 5);
						Expect(ends, 201);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 220))) {
						AddWayNode(ends, 6);
						Expect(ends, 220);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 186))) {
						AddWayNode(ends, 7);
						Expect(ends, 186);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 213))) {
						AddWayNode(ends, 8);
						Expect(ends, 213);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 218))) {
						AddWayNode(ends, 9);
						Expect(ends, 218);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 207))) {
						AddWayNode(ends, 10);
						Expect(ends, 207);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 272))) {
						AddWayNode(ends, 11);
						Expect(ends, 272);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 208))) {
						AddWayNode(ends, 12);
						Expect(ends, 208);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 203))) {
						AddWayNode(ends, 13);
						Expect(ends, 203);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 211))) {
						AddWayNode(ends, 14);
						Expect(ends, 211);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 212))) {
						AddWayNode(ends, 15);
						Expect(ends, 212);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 206))) {
						AddWayNode(ends, 16);
						Expect(ends, 206);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 209))) {
						AddWayNode(ends, 17);
						Expect(ends, 209);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 205))) {
						AddWayNode(ends, 18);
						Expect(ends, 205);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 273))) {
						AddWayNode(ends, 19);
						Expect(ends, 273);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 274))) {
						AddWayNode(ends, 20);
						Expect(ends, 274);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 216))) {
						AddWayNode(ends, 21);
						Expect(ends, 216);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 319))) {
						AddWayNode(ends, 22);
						Expect(ends, 319);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 276))) {
						AddWayNode(ends, 23);
						Expect(ends, 276);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 320))) {
						AddWayNode(ends, 24);
						Expect(ends, 320);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 271))) {
						AddWayNode(ends, 25);
						Expect(ends, 271);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 278))) {
						AddWayNode(ends, 26);
						Expect(ends, 278);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 210))) {
						AddWayNode(ends, 27);
						Expect(ends, 210);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 202))) {
						AddWayNode(ends, 28);
						Expect(ends, 202);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 279))) {
						AddWayNode(ends, 29);
						Expect(ends, 279);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 280))) {
						AddWayNode(ends, 30);
						Expect(ends, 280);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 281))) {
						AddWayNode(ends, 31);
						Expect(ends, 281);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 282))) {
						AddWayNode(ends, 32);
						Expect(ends, 282);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 200))) {
						AddWayNode(ends, 33);
						Expect(ends, 200);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 283))) {
						AddWayNode(ends, 34);
						Expect(ends, 283);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 214))) {
						AddWayNode(ends, 35);
						Expect(ends, 214);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 284))) {
						AddWayNode(ends, 36);
						Expect(ends, 284);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 215))) {
						AddWayNode(ends, 37);
						Expect(ends, 215);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 219))) {
						AddWayNode(ends, 38);
						Expect(ends, 219);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 9))) {
						AddWayNode(ends, 39);
						Expect(ends, 9);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 10))) {
						AddWayNode(ends, 40);
						Expect(ends, 10);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 11))) {
						AddWayNode(ends, 41);
						Expect(ends, 11);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 12))) {
						AddWayNode(ends, 42);
						Expect(ends, 12);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 13))) {
						AddWayNode(ends, 43);
						Expect(ends, 13);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 14))) {
						AddWayNode(ends, 44);
						Expect(ends, 14);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 15))) {
						AddWayNode(ends, 45);
						Expect(ends, 15);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 16))) {
						AddWayNode(ends, 46);
						Expect(ends, 16);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 17))) {
						AddWayNode(ends, 47);
						Expect(ends, 17);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 18))) {
						AddWayNode(ends, 48);
						Expect(ends, 18);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 19))) {
						AddWayNode(ends, 49);
						Expect(ends, 19);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 20))) {
						AddWayNode(ends, 50);
						Expect(ends, 20);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 21))) {
						AddWayNode(ends, 51);
						Expect(ends, 21);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 124))) {
						AddWayNode(ends, 52);
						Expect(ends, 124);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 78))) {
						AddWayNode(ends, 53);
						Expect(ends, 78);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 262))) {
						AddWayNode(ends, 54);
						Expect(ends, 262);
						expected2.AddFrom(ends);
					}
					ends.CopyFrom(expected0);
					if ((CheckLAToken(ends, 259))) {
						AddWayNode(ends, 55);
						Expect(ends, 259);
						expected2.AddFrom(ends);
					}
					// Only alternatives whose lookahead check passed have added to expected2, and
					// that collection is moved back into ends here.
					ends.MoveFrom(expected2);
				}
				finally {
					WayPointListCache.Put(expected2);
				}
			}
			finally {
				WayPointListCache.Put(expected0);
			}
		}
		
		/// <summary>
		/// Entry of the walk, mirroring MSSQL below: a select statement, then Opt1 and Iter1. These
		/// correspond to the single optional Get() and the Get() loop at the end of MSSQL.
		/// </summary>
		public void MSSQLWayCalc(WayPointList ends){
			selectStatementWayCalc(ends);
			Opt1(ends);
			Iter1(ends);
		}
		
		/// <summary>
		/// The element order here is the order selectStatement reads way nodes in: Alt1 for the
		/// WITH part, the query expression, Opt2 to Opt5 for the ORDER BY, COMPUTE, FOR and OPTION
		/// clauses, then Opt6 and Iter2.
		/// </summary>
		public void selectStatementWayCalc(WayPointList ends){
			Alt1(ends);
			queryExpressionWayCalc(ends);
			Opt2(ends);
			Opt3(ends);
			Opt4(ends);
			Opt5(ends);
			Opt6(ends);
			Iter2(ends);
		}
		
		/// <summary>
		/// Token 191 is consumed by the bare Get() at the start of withClause, and Iter3 covers
		/// each further item read by its loop.
		/// </summary>
		public void withClauseWayCalc(WayPointList ends){
			Expect(ends, 191);
			withClauseItemWayCalc(ends);
			Iter3(ends);
		}
		
		/// <summary>
		/// Iter4 pairs with the while loop in queryExpression that reads a set operator and the
		/// next subquery on each pass.
		/// </summary>
		public void queryExpressionWayCalc(WayPointList ends){
			subQueryExpressionWayCalc(ends);
			Iter4(ends);
		}
		
		/// <summary>
		/// Tokens 187 and 64 correspond to the two Get() calls at the start of orderByClause.
		/// </summary>
		public void orderByClauseWayCalc(WayPointList ends){
			Expect(ends, 187);
			Expect(ends, 64);
			orderByItemWayCalc(ends);
			Iter5(ends);
		}
		
		/// <summary>
		/// Token 96 opens the clause, and tokens 198 and 199 enclose the expression, matching the
		/// three Get() calls around computeFunction and expression in computeClause. Iter6 repeats
		/// that group, and Opt8 is the optional trailing expression list.
		/// </summary>
		public void computeClauseWayCalc(WayPointList ends){
			Expect(ends, 96);
			computeFunctionWayCalc(ends);
			Expect(ends, 198);
			expressionWayCalc(ends);
			Expect(ends, 199);
			Iter6(ends);
			Opt8(ends);
		}
		
		public void forClauseWayCalc(WayPointList ends){
			Expect(ends, 47);
			Alt3(ends);
		}
		
		/// <summary>
		/// Tokens 198 and 199 enclose one or more query hints, with Iter8 handling those after the
		/// first.
		/// </summary>
		public void optionClauseWayCalc(WayPointList ends){
			Expect(ends, 181);
			Expect(ends, 198);
			queryHintWayCalc(ends);
			Iter8(ends);
			Expect(ends, 199);
		}
		
		public void subSelectStatementWayCalc(WayPointList ends){
			queryExpressionWayCalc(ends);
			Opt12(ends);
		}
		
		public void aliasExpressionListWayCalc(WayPointList ends){
			aliasExpressionWayCalc(ends);
			Iter9(ends);
		}
		
		public void aliasExpressionWayCalc(WayPointList ends){
			Alt5(ends);
		}
		
		/// <summary>
		/// An identifier, the optional Opt13 part and token 37, then a sub-select enclosed by
		/// tokens 198 and 199.
		/// </summary>
		public void withClauseItemWayCalc(WayPointList ends){
			identifierWayCalc(ends);
			Opt13(ends);
			Expect(ends, 37);
			Expect(ends, 198);
			subSelectStatementWayCalc(ends);
			Expect(ends, 199);
		}
		
		public void identifierWayCalc(WayPointList ends){
			Alt6(ends);
		}
		
		public void orderByItemWayCalc(WayPointList ends){
			expressionWayCalc(ends);
			Opt14(ends);
		}
		
		/// <summary>
		/// Arithmetic precedence comes from the call chain. expressionBitwise takes operands from
		/// expressionAdd, which takes them from expressionFactor, which takes them from
		/// expressionUnary, and each level loops with its own Iter.
		/// </summary>
		public void expressionWayCalc(WayPointList ends){
			expressionBitwiseWayCalc(ends);
		}
		
		public void subQueryExpressionWayCalc(WayPointList ends){
			Alt8(ends);
		}
		
		public void querySpecificationWayCalc(WayPointList ends){
			selectClauseWayCalc(ends);
			Opt15(ends);
			Opt16(ends);
			Opt17(ends);
			Opt18(ends);
		}
		
		/// <summary>
		/// Token 98 starts the clause, followed by Alt9, Opt19 and the select list, whose content
		/// is wholly inside Opt24.
		/// </summary>
		public void selectClauseWayCalc(WayPointList ends){
			Expect(ends, 98);
			Alt9(ends);
			Opt19(ends);
			selectListWayCalc(ends);
		}
		
		public void fromClauseWayCalc(WayPointList ends){
			Expect(ends, 59);
			Opt21(ends);
		}
		
		/// <summary>
		/// Logical expressions form a separate chain: expressionAnd operands repeated through
		/// Iter10, with expressionNot below them.
		/// </summary>
		public void expressionLogicalWayCalc(WayPointList ends){
			expressionAndWayCalc(ends);
			Iter10(ends);
		}
		
		/// <summary>
		/// Tokens 74 and 64 start the list. Opt22 comes before the first expression, Iter11 repeats
		/// further expressions, and Opt23 follows them.
		/// </summary>
		public void groupByListWayCalc(WayPointList ends){
			Expect(ends, 74);
			Expect(ends, 64);
			Opt22(ends);
			expressionWayCalc(ends);
			Iter11(ends);
			Opt23(ends);
		}
		
		public void selectListWayCalc(WayPointList ends){
			Opt24(ends);
		}
		
		public void queryHintWayCalc(WayPointList ends){
			Alt12(ends);
		}
		
		public void computeFunctionWayCalc(WayPointList ends){
			Alt15(ends);
		}
		
		public void expressionListWayCalc(WayPointList ends){
			expressionWayCalc(ends);
			Iter13(ends);
		}
		
		public void expressionAndWayCalc(WayPointList ends){
			expressionNotWayCalc(ends);
			Iter14(ends);
		}
		
		public void expressionNotWayCalc(WayPointList ends){
			Alt16(ends);
		}
		
		public void expressionLogicalTermWayCalc(WayPointList ends){
			Alt17(ends);
		}
		
		public void comparisonOperatorWayCalc(WayPointList ends){
			Alt26(ends);
		}
		
		/// <summary>
		/// Alt27 picks the comparison form, followed by a sub-select enclosed by tokens 198 and
		/// 199.
		/// </summary>
		public void expressionCompWithSetWayCalc(WayPointList ends){
			Alt27(ends);
			Expect(ends, 198);
			subSelectStatementWayCalc(ends);
			Expect(ends, 199);
		}
		
		public void dbColumnWayCalc(WayPointList ends){
			Opt30(ends);
			Alt31(ends);
		}
		
		public void stringLiteralWayCalc(WayPointList ends){
			Alt32(ends);
		}
		
		public void expressionBitwiseWayCalc(WayPointList ends){
			expressionAddWayCalc(ends);
			Iter15(ends);
		}
		
		public void expressionAddWayCalc(WayPointList ends){
			expressionFactorWayCalc(ends);
			Iter16(ends);
		}
		
		public void expressionFactorWayCalc(WayPointList ends){
			expressionUnaryWayCalc(ends);
			Iter17(ends);
		}
		
		public void expressionUnaryWayCalc(WayPointList ends){
			Alt36(ends);
		}
		
		public void expressionTermWayCalc(WayPointList ends){
			Alt38(ends);
			Opt35(ends);
		}
		
		public void constantWayCalc(WayPointList ends){
			Alt41(ends);
		}
		
		public void SQLAggregateFunctionWayCalc(WayPointList ends){
			Alt42(ends);
		}
		
		public void SQLfunctionWayCalc(WayPointList ends){
			Alt50(ends);
			Expect(ends, 198);
			functionParametersListWayCalc(ends);
			Expect(ends, 199);
		}
		
		public void analyticExpressionWayCalc(WayPointList ends){
			Alt51(ends);
			Expect(ends, 193);
			Expect(ends, 198);
			Opt36(ends);
			Opt37(ends);
			Expect(ends, 199);
		}
		
		public void caseFunctionWayCalc(WayPointList ends){
			Expect(ends, 70);
			Alt52(ends);
			Opt38(ends);
			Expect(ends, 186);
		}
		
		/// <summary>
		/// Reads the expression, then token 37, then the type, the reverse of
		/// convertFunctionWayCalc's order.
		/// </summary>
		public void castFunctionWayCalc(WayPointList ends){
			Expect(ends, 268);
			Expect(ends, 198);
			expressionWayCalc(ends);
			Expect(ends, 37);
			SQLTypeWayCalc(ends);
			Expect(ends, 199);
		}
		
		/// <summary>
		/// Reads the type first, then token 197 and the expression, with Opt39 for an optional
		/// trailing part before token 199.
		/// </summary>
		public void convertFunctionWayCalc(WayPointList ends){
			Expect(ends, 111);
			Expect(ends, 198);
			SQLTypeWayCalc(ends);
			Expect(ends, 197);
			expressionWayCalc(ends);
			Opt39(ends);
			Expect(ends, 199);
		}
		
		public void collateWayCalc(WayPointList ends){
			Expect(ends, 87);
			identifierWayCalc(ends);
		}
		
		public void SQLTypeUserWayCalc(WayPointList ends){
			qualifiedNameWayCalc(ends);
		}
		
		/// <summary>
		/// Iter22 handles the leading qualifier parts, so the plain identifier is always the last
		/// element.
		/// </summary>
		public void qualifiedNameWayCalc(WayPointList ends){
			Iter22(ends);
			identifierWayCalc(ends);
		}
		
		public void SQLTypeWayCalc(WayPointList ends){
			Alt53(ends);
		}
		
		public void selectItemWayCalc(WayPointList ends){
			Alt59(ends);
		}
		
		public void dbObjectWayCalc(WayPointList ends){
			Opt46(ends);
			identifierWayCalc(ends);
		}
		
		public void tableSourceWayCalc(WayPointList ends){
			subTableSourceWayCalc(ends);
			Iter23(ends);
		}
		
		public void subTableSourceWayCalc(WayPointList ends){
			Alt64(ends);
		}
		
		public void joinedTableWayCalc(WayPointList ends){
			Alt69(ends);
		}
		
		public void aliasObjectWayCalc(WayPointList ends){
			Alt74(ends);
			identifierWayCalc(ends);
		}
		
		public void functionParametersListWayCalc(WayPointList ends){
			Opt59(ends);
		}
		
		public void joinObjectHintWayCalc(WayPointList ends){
			Expect(ends, 191);
			Expect(ends, 198);
			tableHintWayCalc(ends);
			Iter25(ends);
			Expect(ends, 199);
		}
		
		/// <summary>
		/// Unlike tableSourceWayCalc, this rule requires one joinedTable after the first source,
		/// with Iter26 for any further joins.
		/// </summary>
		public void tableSourceInnerWayCalc(WayPointList ends){
			subTableSourceWayCalc(ends);
			joinedTableWayCalc(ends);
			Iter26(ends);
		}
		
		public void joinTypeHintWayCalc(WayPointList ends){
			Alt75(ends);
		}
		
		public void tableHintWayCalc(WayPointList ends){
			Alt76(ends);
		}
		
		public void builtInFunctionNameWayCalc(WayPointList ends){
			Alt80(ends);
		}
		
		public void systemVariableWayCalc(WayPointList ends){
			Alt81(ends);
		}
		
		public void keywordAsIdentifierWayCalc(WayPointList ends){
			Alt82(ends);
		}


		/// <summary>
		/// Parsing entry point. It relies on the way nodes recorded by MSSQLWayCalc, because every
		/// branch below is decided by GetWayNode().Data rather than by looking at tokens.
		/// </summary>
		public void MSSQL() {
			 SQLSelectStatement  stmt; 
			selectStatement( out stmt);
			// A value of 1 means the walk took the optional element. The loop then consumes each
			// repetition the walk recorded.
			if ((GetWayNode().Data == 1)) Get();
			while ((GetWayNode().Data == 1)) {
				Get();
			}
		}

		public void selectStatement(out SQLSelectStatement stmt) {
			// The statement is created first so that its parts can be filled through out arguments
			// and by the calls that receive it.
			stmt = new SQLSelectStatement(SQLContext);
			// This is the Alt1 decision: 1 means a WITH clause was matched and 0 means it was
			// absent. Any other value means the recorded way nodes and this code disagree, and
			// parsing stops with an exception.
			switch (GetWayNode().Data) {
			case 1: { 
				withClause(out stmt.WithClause);
				break; 
			}
			case 0: {  
				break; 
			}
			default: 
				throw new Exception("Inadmissible value."); 
			} 
			queryExpression(stmt);
			if ((GetWayNode().Data == 1)) orderByClause(out  stmt.OrderBy );
			// The compute clause is stored on the extender, so Extender is cast to
			// MSSQLSelectStatementExtender. This line runs only when the walk recorded the
			// optional COMPUTE clause.
			if ((GetWayNode().Data == 1)) computeClause(out ((MSSQLSelectStatementExtender)stmt.Extender).Compute);
			if ((GetWayNode().Data == 1)) forClause();
			if ((GetWayNode().Data == 1)) optionClause();
			if ((GetWayNode().Data == 1)) Get();
			while ((GetWayNode().Data == 1)) {
				Get();
			}
		}

		public void withClause(out SQLWithClause  wc) {
			 SQLWithClauseItem  wci;
			wc = new SQLWithClause(SQLContext);
			
			// Consumes the token that withClauseWayCalc checked with Expect(ends, 191).
			Get();
			withClauseItem(out wci);
			wc.Add(wci);
			
			// Each further item is preceded by one token, consumed by Get() before the item is
			// parsed.
			while ((GetWayNode().Data == 1)) {
				Get();
				withClauseItem(out wci);
				wc.Add(wci);
				
			}
		}

		/// <summary>
		/// Fills the caller's collection directly. The first subquery gets no operator, and each
		/// later one carries the set operator that joined it to the one before.
		/// </summary>
		public void queryExpression(SQLSubQueryExpressions  QueryExpressions) {
			 SQLSubQueryExpression  right;
			 bool  all=false;
			 String  S;
			subQueryExpression(out right);
			QueryExpressions.Add(right);
			
			// The while test reads the Iter4 repetition decision and the switch reads the operator
			// alternative, so each GetWayNode call here pairs with one decision made in the walk.
			while ((GetWayNode().Data == 1)) {
				// Reset on every pass so that ALL from an earlier UNION ALL does not carry over to
				// a later operator.
				all=false;
				switch (GetWayNode().Data) {
				case 0: {
					Get();
					S = "Union"; 
					// This is the optional ALL after UNION. Example: A UNION ALL B EXCEPT C gives
					// B with "Union" and all true, and C with "Except" and all false.
					if ((GetWayNode().Data == 1)) {
						Get();
						all=true; 
					}
					break; 
				}
				case 1: {
					Get();
					S="Except"; 
					break; 
				}
				case 2: {
					Get();
					S="Intersect"; 
					break; 
				}
				default: 
					throw new Exception("Inadmissible value."); 
				} 
				subQueryExpression(out right);
				QueryExpressions.Add(right);
				
				// The operator is set only after the right operand is parsed and added, so it
				// belongs to that operand, not the left one.
				right.UnionOperator=S;
				right.All=all;
				
			}
		}

		public void orderByClause(out SQLOrderByClause  ob) {
			 SQLOrderByItem  oi;
			ob = new SQLOrderByClause(SQLContext);
			
			// These two Get() calls consume tokens 187 and 64, which orderByClauseWayCalc checked.
			Get();
			Get();
			orderByItem(out oi);
			ob.Add(oi);
			
			// Each further item is preceded by one token, consumed by Get() before the item.
			while ((GetWayNode().Data == 1)) {
				Get();
				orderByItem(out oi);
				ob.Add(oi);
				
			}
		}

		public void computeClause(out SQLComputeClause  cc) {
			 SQLComputeItem  ci;
			 SQLExpressionItem  e;
			cc = new SQLComputeClause(SQLContext);
			Get();
			
			// The item is added to cc before it is filled, and its FuncName and Expression are
			// then set through out arguments.
			ci = new SQLComputeItem(SQLContext);
			cc.Add(ci);
			computeFunction(out ci.FuncName);
			// This Get() and the one after expression consume tokens 198 and 199 from
			// computeClauseWayCalc.
			Get();
			expression(out ci.Expression);
			Get();
			while ((GetWayNode().Data == 1)) {
				Get();
				ci = new SQLComputeItem(SQLContext);
				cc.Add(ci);
				computeFunction(out ci.FuncName);
				Get();
				expression(out ci.Expression);
				Get();
			}
			// This is the Opt8 decision. ByPart is created only here, so without the optional part
			// it keeps whatever the SQLComputeClause constructor gave it.
			if ((GetWayNode().Data == 1)) {
				Get();
				cc.ByPart=new SQLExpressionList(SQLContext); 
				expression(out e);
				cc.ByPart.Add(e);
				// Each later ByPart expression is preceded by one token, consumed by Get().
				while ((GetWayNode().Data == 1)) {
					Get();
					expression(out e);
					cc.ByPart.Add(e);
				}
			}
		}
	}
}
