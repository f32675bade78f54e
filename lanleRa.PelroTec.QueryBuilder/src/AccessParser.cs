/*
 * Parses SQL SELECT statements, qualified names and expressions into expression tree nodes, in two
 * passes that run in step. The ...WayCalc methods and the AltN, OptN and IterN helpers walk the
 * grammar over a WayPointList of open parse paths. They gate each branch on lists of lookahead
 * token codes and record, with AddWayNode, the number of the branch each path takes. The building
 * methods named after the grammar rules then read those numbers back through GetWayNode().Data,
 * take tokens with Get() and create the tree nodes. The branch numbers a helper records must equal
 * the case numbers the matching building method switches on, and both must be visited in the same
 * order. The public overrides pair a WayCalc entry point with the building method for the same
 * rule.
 */
using System;

namespace lanleRa.PelroTec.QueryBuilder
{
	/// <summary>
	/// Every grammar rule appears twice: once as a path-recording method working on WayPointList
	/// sets, and once as a tree-building method that replays the recorded choices and takes tokens.
	/// </summary>
	internal class AccessParser : BaseParser
	{
		/// <summary>
		/// The scanner and SQL context go to the base class; SQLContext is passed to every tree
		/// node created below.
		/// </summary>
		public AccessParser(BaseScanner AScanner, BaseSQLContext ASQLContext) : base(AScanner, ASQLContext) { }

		// Access = selectStatement [ ';' ] | qualifiedName .
		protected void Alt1(WayPointList ends)
		{
			// Shared pattern of every AltN helper: with no open paths nothing is recorded. The
			// incoming paths are parked in a pooled list, and each branch restarts from a fresh
			// copy of them. A branch runs only if its lookahead matches, records its own index and
			// adds the paths it ends with to the Case1 list. That union becomes the new ends. If
			// no branch matches, ends comes back empty.
			if (ends.Count == 0) { return; }
			// Lists come from Helpers.WayPointListCache and go back in the finally blocks, so an
			// exception inside a branch does not leave a pooled list out of the cache.
			WayPointList ends_Alt1 = Helpers.WayPointListCache.Get();
			try
			{
				ends_Alt1.MoveFrom(ends);
				WayPointList ends_Alt1_Case1 = Helpers.WayPointListCache.Get();
				try
				{
					// Restoring from the parked set before each branch keeps one branch's progress
					// from leaking into the next one's starting point.
					ends.CopyFrom(ends_Alt1);
					// Token codes 236 and 304 are the SELECT and '(' codes that Alt4 later splits
					// between querySpecification and a bracketed queryExpression.
					if (CheckLAToken(ends, new int[] { 236, 304 })) // selectStatement
					{
						// Index 0 here is what Access() reads as case 0 to build an
						// SQLSelectStatement; index 1 leads to its qualifiedName case.
						AddWayNode(ends, 0); // selectStatement
						selectStatementWayCalc(ends);
						Opt1(ends);
						ends_Alt1_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt1);
					// qualifiedName
					if (CheckLAToken(ends, new int[] { 11, 4, 51, 13, 15, 229, 167, 187, 12, 9, 8, 16, 3, 14, 84, 10 }))
					{
						AddWayNode(ends, 1); // qualifiedName
						qualifiedNameWayCalc(ends);
						ends_Alt1_Case1.AddFrom(ends);
					}
					// A path set that matched neither branch ends empty, and every later helper
					// returns at once on an empty set.
					ends.MoveFrom(ends_Alt1_Case1);
				}
				finally { Helpers.WayPointListCache.Put(ends_Alt1_Case1); }
			}
			finally { Helpers.WayPointListCache.Put(ends_Alt1); }
		}

		// [ ';' ]
		protected void Opt1(WayPointList ends)
		{
			// Shared pattern of the OptN helpers: temp_ends keeps every path that skips the
			// optional part, marked 0. The paths in ends that match the lookahead take the part,
			// marked 1. The two sets are merged so both endings stay open. For "SELECT ... ;" both
			// the path without ';' and the path after it are carried forward.
			if (ends.Count == 0) { return; }
			WayPointList temp_ends = Helpers.WayPointListCache.Get();
			try
			{
				temp_ends.CopyFrom(ends);
				AddWayNode(temp_ends, 0);
				// 301 is the ';' code, consumed by Expect here and later by the Get() in Access()
				// when it reads 1.
				if (CheckLAToken(ends, new int[] { 301 }))
				{
					AddWayNode(ends, 1);
					Expect(ends, 301);
				}
				// Paths that did not match the lookahead are not in ends at this point, so the
				// merge restores the skip paths next to those that took the part.
				ends.AddFrom(temp_ends);
			}
			finally { Helpers.WayPointListCache.Put(temp_ends); }
		}

		// [ orderByClause ]
		protected void Opt2(WayPointList ends)
		{
			// Marks 1 when ORDER follows a top-level query; selectStatement() tests the same way
			// node before calling orderByClause().
			if (ends.Count == 0) { return; }
			WayPointList temp_ends = Helpers.WayPointListCache.Get();
			try
			{
				temp_ends.CopyFrom(ends);
				AddWayNode(temp_ends, 0);
				if (CheckLAToken(ends, new int[] { 302 })) // orderByClause
				{
					AddWayNode(ends, 1); // orderByClause
					orderByClauseWayCalc(ends);
				}
				ends.AddFrom(temp_ends);
			}
			finally { Helpers.WayPointListCache.Put(temp_ends); }
		}

		// { identifier ( PERIOD | '\' ) }
		protected void Iter1(WayPointList ends)
		{
			// Shared pattern of the IterN helpers: temp_ends gathers the paths that stop
			// repeating, each marked 0, while ends goes round once per repetition with mark 1. The
			// building loops continue while they read 1 and stop at 0.
			if (ends.Count == 0) { return; }
			WayPointList temp_ends = Helpers.WayPointListCache.Get();
			try
			{
				temp_ends.CopyFrom(ends);
				// Unlike most loops, the stop mark is recorded only when an identifier follows,
				// because qualifiedName always needs one last identifier after the repetitions.
				if (CheckLAToken(temp_ends, new int[] { 11, 4, 51, 13, 15, 229, 167, 187, 12, 9, 8, 16, 3, 14, 84, 10 }))
				{
					AddWayNode(temp_ends, 0);
				}
				do
				{
					if (CheckLAToken(ends, new int[] { 11, 4, 51, 13, 15, 229, 167, 187, 12, 9, 8, 16, 3, 14, 84, 10 })) // identifier
					{
						AddWayNode(ends, 1); // identifier
						identifierWayCalc(ends);
						Alt2(ends);
						// After each full repetition the current paths are added to temp_ends with
						// exit mark 0, so stopping after any number of rounds stays possible.
						ListAddWithWayNode(temp_ends, ends, 0);
					}
				} while (ends.Count != 0);
				// The collected exit paths replace ends, so the caller continues from every point
				// at which the repetition could stop.
				ends.MoveFrom(temp_ends);
			}
			finally { Helpers.WayPointListCache.Put(temp_ends); }
		}

		// PERIOD | '\'
		protected void Alt2(WayPointList ends)
		{
			// Separator after a name part: PERIOD is marked 0 and '\' is marked 1; qualifiedName()
			// takes either one with Get() and keeps no record of which it was.
			if (ends.Count == 0) { return; }
			WayPointList ends_Alt2 = Helpers.WayPointListCache.Get();
			try
			{
				ends_Alt2.MoveFrom(ends);
				WayPointList ends_Alt2_Case1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_Alt2);
					if (CheckLAToken(ends, new int[] { 328 })) // PERIOD
					{
						AddWayNode(ends, 0); // PERIOD
						Expect(ends, 328); // PERIOD
						ends_Alt2_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt2);
					if (CheckLAToken(ends, new int[] { 329 })) // '\'
					{
						AddWayNode(ends, 1); // '\'
						Expect(ends, 329); // '\'
						ends_Alt2_Case1.AddFrom(ends);
					}
					ends.MoveFrom(ends_Alt2_Case1);
				}
				finally { Helpers.WayPointListCache.Put(ends_Alt2_Case1); }
			}
			finally { Helpers.WayPointListCache.Put(ends_Alt2); }
		}

		// { UNION [ ALL ] subQueryExpression }
		protected void Iter2(WayPointList ends)
		{
			// Records one mark 1 per UNION; queryExpression() reads that mark to take the UNION
			// token and to fill UnionOperator and All on the next subquery.
			if (ends.Count == 0) { return; }
			WayPointList temp_ends = Helpers.WayPointListCache.Get();
			try
			{
				temp_ends.CopyFrom(ends);
				// The stop mark is recorded on the copy before any repetition, so a query with no
				// UNION at all records just a 0.
				AddWayNode(temp_ends, 0);
				do
				{
					if (CheckLAToken(ends, new int[] { 273 })) // UNION
					{
						AddWayNode(ends, 1); // UNION
						Expect(ends, 273); // UNION
						// ALL is optional between UNION and the next subquery; Opt3 records its
						// choice before subQueryExpressionWayCalc runs, matching the building
						// order.
						Opt3(ends);
						subQueryExpressionWayCalc(ends);
						ListAddWithWayNode(temp_ends, ends, 0);
					}
				} while (ends.Count != 0);
				ends.MoveFrom(temp_ends);
			}
			finally { Helpers.WayPointListCache.Put(temp_ends); }
		}

		// [ ALL ]
		protected void Opt3(WayPointList ends)
		{
			// The skip mark is recorded only when SELECT or '(' follows, the only tokens Alt4
			// accepts at the start of the next subquery.
			if (ends.Count == 0) { return; }
			WayPointList temp_ends = Helpers.WayPointListCache.Get();
			try
			{
				temp_ends.CopyFrom(ends);
				if (CheckLAToken(temp_ends, new int[] { 236, 304 }))
				{
					AddWayNode(temp_ends, 0);
				}
				if (CheckLAToken(ends, new int[] { 21 })) // ALL
				{
					AddWayNode(ends, 1); // ALL
					Expect(ends, 21); // ALL
				}
				ends.AddFrom(temp_ends);
			}
			finally { Helpers.WayPointListCache.Put(temp_ends); }
		}

		// { ',' orderByItem }
		protected void Iter3(WayPointList ends)
		{
			// Further ORDER BY items after a comma; orderByClause() reads 1 per extra item.
			if (ends.Count == 0) { return; }
			WayPointList temp_ends = Helpers.WayPointListCache.Get();
			try
			{
				temp_ends.CopyFrom(ends);
				AddWayNode(temp_ends, 0);
				do
				{
					if (CheckLAToken(ends, new int[] { 303 })) // ','
					{
						AddWayNode(ends, 1); // ','
						Expect(ends, 303); // ','
						orderByItemWayCalc(ends);
						ListAddWithWayNode(temp_ends, ends, 0);
					}
				} while (ends.Count != 0);
				ends.MoveFrom(temp_ends);
			}
			finally { Helpers.WayPointListCache.Put(temp_ends); }
		}

		// [ orderByClause ]
		protected void Opt4(WayPointList ends)
		{
			// Same choice as Opt2, but for a subselect; subSelectStatement() reads it to decide on
			// orderByClause().
			if (ends.Count == 0) { return; }
			WayPointList temp_ends = Helpers.WayPointListCache.Get();
			try
			{
				temp_ends.CopyFrom(ends);
				AddWayNode(temp_ends, 0);
				if (CheckLAToken(ends, new int[] { 302 })) // orderByClause
				{
					AddWayNode(ends, 1); // orderByClause
					orderByClauseWayCalc(ends);
				}
				ends.AddFrom(temp_ends);
			}
			finally { Helpers.WayPointListCache.Put(temp_ends); }
		}

		// [ ASC | DESC ]
		protected void Opt5(WayPointList ends)
		{
			// An explicit direction records two marks: 1 here and then Alt3's 0 or 1.
			// orderByItem() reads both in that order.
			if (ends.Count == 0) { return; }
			WayPointList temp_ends = Helpers.WayPointListCache.Get();
			try
			{
				temp_ends.CopyFrom(ends);
				AddWayNode(temp_ends, 0);
				if (CheckLAToken(ends, new int[] { 29, 95 })) // ASC | DESC
				{
					AddWayNode(ends, 1);
					Alt3(ends);
				}
				ends.AddFrom(temp_ends);
			}
			finally { Helpers.WayPointListCache.Put(temp_ends); }
		}

		// ASC | DESC
		protected void Alt3(WayPointList ends)
		{
			// ASC is marked 0 and DESC 1; orderByItem() sets Sort only for 1, so ASC leaves the
			// default order.
			if (ends.Count == 0) { return; }
			WayPointList ends_Alt3 = Helpers.WayPointListCache.Get();
			try
			{
				ends_Alt3.MoveFrom(ends);
				WayPointList ends_Alt3_Case1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_Alt3);
					if (CheckLAToken(ends, new int[] { 29 })) // ASC
					{
						AddWayNode(ends, 0); // ASC
						Expect(ends, 29); // ASC
						ends_Alt3_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt3);
					if (CheckLAToken(ends, new int[] { 95 })) // DESC
					{
						AddWayNode(ends, 1); // DESC
						Expect(ends, 95); // DESC
						ends_Alt3_Case1.AddFrom(ends);
					}
					ends.MoveFrom(ends_Alt3_Case1);
				}
				finally { Helpers.WayPointListCache.Put(ends_Alt3_Case1); }
			}
			finally { Helpers.WayPointListCache.Put(ends_Alt3); }
		}

		// { OR expressionAnd }
		protected void Iter4(WayPointList ends)
		{
			// Each OR plus operand is marked 1; expression() gathers the operands into one
			// SQLExpressionOr.
			if (ends.Count == 0) { return; }
			WayPointList temp_ends = Helpers.WayPointListCache.Get();
			try
			{
				temp_ends.CopyFrom(ends);
				AddWayNode(temp_ends, 0);
				do
				{
					if (CheckLAToken(ends, new int[] { 310 })) // OR
					{
						AddWayNode(ends, 1); // OR
						Expect(ends, 310); // OR
						expressionAndWayCalc(ends);
						ListAddWithWayNode(temp_ends, ends, 0);
					}
				} while (ends.Count != 0);
				ends.MoveFrom(temp_ends);
			}
			finally { Helpers.WayPointListCache.Put(temp_ends); }
		}

		// querySpecification | '(' queryExpression ')'
		protected void Alt4(WayPointList ends)
		{
			// SELECT (236) leads into querySpecification as choice 0; '(' (304) leads to a nested
			// queryExpression as choice 1, whose brackets subQueryExpression() takes with two
			// Get() calls.
			if (ends.Count == 0) { return; }
			WayPointList ends_Alt4 = Helpers.WayPointListCache.Get();
			try
			{
				ends_Alt4.MoveFrom(ends);
				WayPointList ends_Alt4_Case1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_Alt4);
					if (CheckLAToken(ends, new int[] { 236 })) // querySpecification
					{
						AddWayNode(ends, 0); // querySpecification
						querySpecificationWayCalc(ends);
						ends_Alt4_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt4);
					if (CheckLAToken(ends, new int[] { 304 })) // '(' queryExpression ')'
					{
						AddWayNode(ends, 1); // '(' queryExpression ')'
						Expect(ends, 304); // '('
						queryExpressionWayCalc(ends);
						Expect(ends, 305); // ')'
						ends_Alt4_Case1.AddFrom(ends);
					}
					ends.MoveFrom(ends_Alt4_Case1);
				}
				finally { Helpers.WayPointListCache.Put(ends_Alt4_Case1); }
			}
			finally { Helpers.WayPointListCache.Put(ends_Alt4); }
		}

		// [ fromClause ]
		protected void Opt6(WayPointList ends)
		{
			// FROM (126) marks 1; querySpecification() checks the marks of Opt6 to Opt9 in the
			// same order they are recorded here.
			if (ends.Count == 0) { return; }
			WayPointList temp_ends = Helpers.WayPointListCache.Get();
			try
			{
				temp_ends.CopyFrom(ends);
				AddWayNode(temp_ends, 0);
				if (CheckLAToken(ends, new int[] { 126 })) // fromClause
				{
					AddWayNode(ends, 1); // fromClause
					fromClauseWayCalc(ends);
				}
				ends.AddFrom(temp_ends);
			}
			finally { Helpers.WayPointListCache.Put(temp_ends); }
		}

		// [ WHERE expressionLogical ]
		protected void Opt7(WayPointList ends)
		{
			// WHERE (293) is taken here by Expect and later by the Get() in querySpecification()
			// before the condition is built.
			if (ends.Count == 0) { return; }
			WayPointList temp_ends = Helpers.WayPointListCache.Get();
			try
			{
				temp_ends.CopyFrom(ends);
				AddWayNode(temp_ends, 0);
				if (CheckLAToken(ends, new int[] { 293 })) // WHERE
				{
					AddWayNode(ends, 1);
					Expect(ends, 293); // WHERE
					expressionLogicalWayCalc(ends);
				}
				ends.AddFrom(temp_ends);
			}
			finally { Helpers.WayPointListCache.Put(temp_ends); }
		}

		// [ groupByList ]
		protected void Opt8(WayPointList ends)
		{
			// GROUP (134) marks 1; groupByList() then takes GROUP and BY with two Get() calls.
			if (ends.Count == 0) { return; }
			WayPointList temp_ends = Helpers.WayPointListCache.Get();
			try
			{
				temp_ends.CopyFrom(ends);
				AddWayNode(temp_ends, 0);
				if (CheckLAToken(ends, new int[] { 134 })) // groupByList
				{
					AddWayNode(ends, 1); // groupByList
					groupByListWayCalc(ends);
				}
				ends.AddFrom(temp_ends);
			}
			finally { Helpers.WayPointListCache.Put(temp_ends); }
		}

		// [ HAVING expressionLogical ]
		protected void Opt9(WayPointList ends)
		{
			// HAVING (136), like WHERE, is taken by a bare Get() in the building pass before
			// expressionLogical().
			if (ends.Count == 0) { return; }
			WayPointList temp_ends = Helpers.WayPointListCache.Get();
			try
			{
				temp_ends.CopyFrom(ends);
				AddWayNode(temp_ends, 0);
				if (CheckLAToken(ends, new int[] { 136 })) // HAVING
				{
					AddWayNode(ends, 1);
					Expect(ends, 136); // HAVING
					expressionLogicalWayCalc(ends);
				}
				ends.AddFrom(temp_ends);
			}
			finally { Helpers.WayPointListCache.Put(temp_ends); }
		}

		// [ ALL | DISTINCT | DISTINCTROW ]
		protected void Alt5(WayPointList ends)
		{
			// Choice 0 is recorded on a copy of every path with no lookahead check, so omitting
			// the mode keyword is always possible. selectClause() maps 0 to a null SelectMode and
			// 1, 2 and 3 to the ALL, DISTINCT and DISTINCTROW nodes.
			if (ends.Count == 0) { return; }
			WayPointList ends_Alt5 = Helpers.WayPointListCache.Get();
			try
			{
				ends_Alt5.MoveFrom(ends);
				WayPointList ends_Alt5_Case1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_Alt5);
					// Unconditional empty branch: these paths go straight into the result
					// unchanged apart from the mark.
					AddWayNode(ends, 0);
					ends_Alt5_Case1.AddFrom(ends);
					ends.CopyFrom(ends_Alt5);
					if (CheckLAToken(ends, new int[] { 21 })) // ALL
					{
						AddWayNode(ends, 1); // ALL
						Expect(ends, 21); // ALL
						ends_Alt5_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt5);
					if (CheckLAToken(ends, new int[] { 101 })) // DISTINCT
					{
						AddWayNode(ends, 2); // DISTINCT
						Expect(ends, 101); // DISTINCT
						ends_Alt5_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt5);
					if (CheckLAToken(ends, new int[] { 306 })) // DISTINCTROW
					{
						AddWayNode(ends, 3); // DISTINCTROW
						Expect(ends, 306); // DISTINCTROW
						ends_Alt5_Case1.AddFrom(ends);
					}
					ends.MoveFrom(ends_Alt5_Case1);
				}
				finally { Helpers.WayPointListCache.Put(ends_Alt5_Case1); }
			}
			finally { Helpers.WayPointListCache.Put(ends_Alt5); }
		}

		// [ TOP expression [ PERCENT ] ]
		protected void Opt10(WayPointList ends)
		{
			// TOP (265) marks 1; the count expression follows, then Alt6 decides on PERCENT.
			if (ends.Count == 0) { return; }
			WayPointList temp_ends = Helpers.WayPointListCache.Get();
			try
			{
				temp_ends.CopyFrom(ends);
				AddWayNode(temp_ends, 0);
				if (CheckLAToken(ends, new int[] { 265 })) // TOP
				{
					AddWayNode(ends, 1);
					Expect(ends, 265); // TOP
					expressionWayCalc(ends);
					Alt6(ends);
				}
				ends.AddFrom(temp_ends);
			}
			finally { Helpers.WayPointListCache.Put(temp_ends); }
		}

		// [ PERCENT ]
		protected void Alt6(WayPointList ends)
		{
			// As in Alt5, choice 0 needs no token and is always kept. selectClause() turns 0 into
			// SQLSubQueryTopRows and 1 into SQLSubQueryTopPercent, with the parsed count
			// expression in both.
			if (ends.Count == 0) { return; }
			WayPointList ends_Alt6 = Helpers.WayPointListCache.Get();
			try
			{
				ends_Alt6.MoveFrom(ends);
				WayPointList ends_Alt6_Case1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_Alt6);
					AddWayNode(ends, 0);
					ends_Alt6_Case1.AddFrom(ends);
					ends.CopyFrom(ends_Alt6);
					if (CheckLAToken(ends, new int[] { 211 })) // PERCENT
					{
						AddWayNode(ends, 1); // PERCENT
						Expect(ends, 211); // PERCENT
						ends_Alt6_Case1.AddFrom(ends);
					}
					ends.MoveFrom(ends_Alt6_Case1);
				}
				finally { Helpers.WayPointListCache.Put(ends_Alt6_Case1); }
			}
			finally { Helpers.WayPointListCache.Put(ends_Alt6); }
		}

		// [ tableSource ]
		protected void Opt11(WayPointList ends)
		{
			// A FROM keyword with no table source is accepted; fromClause() builds an empty
			// SQLFromClause when it reads 0.
			if (ends.Count == 0) { return; }
			WayPointList temp_ends = Helpers.WayPointListCache.Get();
			try
			{
				temp_ends.CopyFrom(ends);
				AddWayNode(temp_ends, 0);
				if (CheckLAToken(ends, new int[] { 167, 15, 10, 13, 16, 187, 14, 304, 84, 8, 51, 3, 12, 229, 9, 11, 4 })) // tableSource
				{
					AddWayNode(ends, 1); // tableSource
					tableSourceWayCalc(ends);
				}
				ends.AddFrom(temp_ends);
			}
			finally { Helpers.WayPointListCache.Put(temp_ends); }
		}

		// { ',' expression }
		protected void Iter5(WayPointList ends)
		{
			// Extra GROUP BY expressions after commas; groupByList() adds one expression per mark
			// 1.
			if (ends.Count == 0) { return; }
			WayPointList temp_ends = Helpers.WayPointListCache.Get();
			try
			{
				temp_ends.CopyFrom(ends);
				AddWayNode(temp_ends, 0);
				do
				{
					if (CheckLAToken(ends, new int[] { 303 })) // ','
					{
						AddWayNode(ends, 1); // ','
						Expect(ends, 303); // ','
						expressionWayCalc(ends);
						ListAddWithWayNode(temp_ends, ends, 0);
					}
				} while (ends.Count != 0);
				ends.MoveFrom(temp_ends);
			}
			finally { Helpers.WayPointListCache.Put(temp_ends); }
		}

		// [ selectItem { ',' selectItem } ]
		protected void Opt12(WayPointList ends)
		{
			// A select list may be empty: without a matching start token only the skip path
			// survives, and selectList() returns an empty SQLSelectItems.
			if (ends.Count == 0) { return; }
			WayPointList temp_ends = Helpers.WayPointListCache.Get();
			try
			{
				temp_ends.CopyFrom(ends);
				AddWayNode(temp_ends, 0);
				// The set is every token that can start a select item: the expression start tokens
				// plus 307 for a bare '*'.
				if (CheckLAToken(ends, new int[] { 6, 15, 304, 40, 21, 114, 84, 325, 319, 86, 137, 271, 1, 36, 317, 190, 297, 327,
					10, 4, 11, 119, 9, 117, 7, 167, 252, 313, 234, 312, 8, 183, 318, 5, 152, 229, 298, 29, 187, 316, 13, 14, 12, 101,
					160, 272, 16, 3, 315, 326, 51, 165, 311, 192, 307, 169, 247, 314, 180, 189, 260, 2 })) // selectItem
				{
					AddWayNode(ends, 1); // selectItem
					selectItemWayCalc(ends);
					// Further items are handled by Iter6, whose marks selectList() reads after the
					// first item.
					Iter6(ends);
				}
				ends.AddFrom(temp_ends);
			}
			finally { Helpers.WayPointListCache.Put(temp_ends); }
		}

		// { ',' selectItem }
		protected void Iter6(WayPointList ends)
		{
			// One mark 1 per ',' selectItem; selectList() reads them in its inner loop.
			if (ends.Count == 0) { return; }
			WayPointList temp_ends = Helpers.WayPointListCache.Get();
			try
			{
				temp_ends.CopyFrom(ends);
				AddWayNode(temp_ends, 0);
				do
				{
					if (CheckLAToken(ends, new int[] { 303 })) // ','
					{
						AddWayNode(ends, 1); // ','
						Expect(ends, 303); // ','
						selectItemWayCalc(ends);
						ListAddWithWayNode(temp_ends, ends, 0);
					}
				} while (ends.Count != 0);
				ends.MoveFrom(temp_ends);
			}
			finally { Helpers.WayPointListCache.Put(temp_ends); }
		}

		// '*' | dbObject '.*' | expression [ AS aliasExpression ]
		protected void Alt7(WayPointList ends)
		{
			// The three forms are '*' (0), dbObject followed by token 308 (1) and an expression
			// with an optional alias (2). A leading identifier starts both branch 1 and branch 2,
			// so both are tried, and the tokens each path meets later decide which stays.
			if (ends.Count == 0) { return; }
			WayPointList ends_Alt7 = Helpers.WayPointListCache.Get();
			try
			{
				ends_Alt7.MoveFrom(ends);
				WayPointList ends_Alt7_Case1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_Alt7);
					if (CheckLAToken(ends, new int[] { 307 })) // '*'
					{
						AddWayNode(ends, 0); // '*'
						Expect(ends, 307); // '*'
						ends_Alt7_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt7);
					if (CheckLAToken(ends, new int[] { 11, 4, 51, 13, 15, 229, 167, 187, 12, 9, 8, 16, 3, 14, 84, 10 }))
					{
						AddWayNode(ends, 1);
						dbObjectWayCalc(ends);
						// Token 308 follows the object name; selectItem() takes it with a bare
						// Get() after dbObject().
						Expect(ends, 308);
						ends_Alt7_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt7);
					if (CheckLAToken(ends, new int[] { 6, 10, 304, 40, 21, 114, 84, 325, 319, 86, 137, 271, 260, 1, 36, 317, 190, 297,
						327, 272, 4, 11, 119, 9, 117, 167, 252, 313, 234, 312, 8, 183, 318, 5, 152, 229, 298, 29, 187, 316, 7, 14, 12,
						101, 160, 16, 3, 315, 15, 326, 51, 165, 311, 192, 169, 247, 314, 180, 189, 13, 2 })) // expression
					{
						AddWayNode(ends, 2); // expression
						expressionWayCalc(ends);
						Opt13(ends);
						ends_Alt7_Case1.AddFrom(ends);
					}
					ends.MoveFrom(ends_Alt7_Case1);
				}
				finally { Helpers.WayPointListCache.Put(ends_Alt7_Case1); }
			}
			finally { Helpers.WayPointListCache.Put(ends_Alt7); }
		}

		// [ AS aliasExpression ]
		protected void Opt13(WayPointList ends)
		{
			// AS (28) marks 1; selectItem() then creates SQLAliasExpressionAsAlias and fills it
			// through aliasExpression().
			if (ends.Count == 0) { return; }
			WayPointList temp_ends = Helpers.WayPointListCache.Get();
			try
			{
				temp_ends.CopyFrom(ends);
				AddWayNode(temp_ends, 0);
				if (CheckLAToken(ends, new int[] { 28 })) // AS
				{
					AddWayNode(ends, 1);
					Expect(ends, 28); // AS
					aliasExpressionWayCalc(ends);
				}
				ends.AddFrom(temp_ends);
			}
			finally { Helpers.WayPointListCache.Put(temp_ends); }
		}

		// [ [ identifier '.' ] identifier '.' ]
		protected void Opt14(WayPointList ends)
		{
			// Start of dbObject's optional prefix. Opt14, Opt15 and Opt16 nest, each adding one
			// "identifier ." part, so an object name has at most three prefixes and four names.
			// The skip mark is recorded only when an identifier follows, since dbObject always
			// ends with one.
			if (ends.Count == 0) { return; }
			WayPointList temp_ends = Helpers.WayPointListCache.Get();
			try
			{
				temp_ends.CopyFrom(ends);
				if (CheckLAToken(temp_ends, new int[] { 11, 4, 51, 13, 15, 229, 167, 187, 12, 9, 8, 16, 3, 14, 84, 10 }))
				{
					AddWayNode(temp_ends, 0);
				}
				if (CheckLAToken(ends, new int[] { 11, 4, 51, 13, 15, 229, 167, 187, 12, 9, 8, 16, 3, 14, 84, 10 }))
				{
					AddWayNode(ends, 1);
					// The inner level is decided before this level's identifier, so the outermost
					// mark read by dbObject() stands for the longest prefix.
					Opt15(ends);
					identifierWayCalc(ends);
					Expect(ends, 328); // '.'
				}
				ends.AddFrom(temp_ends);
			}
			finally { Helpers.WayPointListCache.Put(temp_ends); }
		}

		// [ [ identifier '.' ] identifier '.' ]
		protected void Opt15(WayPointList ends)
		{
			// Second nesting level of the object-name prefix; dbObject() reads its mark as the
			// second nested test.
			if (ends.Count == 0) { return; }
			WayPointList temp_ends = Helpers.WayPointListCache.Get();
			try
			{
				temp_ends.CopyFrom(ends);
				if (CheckLAToken(temp_ends, new int[] { 11, 4, 51, 13, 15, 229, 167, 187, 12, 9, 8, 16, 3, 14, 84, 10 }))
				{
					AddWayNode(temp_ends, 0);
				}
				if (CheckLAToken(ends, new int[] { 11, 4, 51, 13, 15, 229, 167, 187, 12, 9, 8, 16, 3, 14, 84, 10 }))
				{
					AddWayNode(ends, 1);
					Opt16(ends);
					identifierWayCalc(ends);
					Expect(ends, 328); // '.'
				}
				ends.AddFrom(temp_ends);
			}
			finally { Helpers.WayPointListCache.Put(temp_ends); }
		}

		// [ identifier '.' ]
		protected void Opt16(WayPointList ends)
		{
			// Innermost level: one identifier and '.' with no further nesting, read as the third
			// nested test in dbObject().
			if (ends.Count == 0) { return; }
			WayPointList temp_ends = Helpers.WayPointListCache.Get();
			try
			{
				temp_ends.CopyFrom(ends);
				if (CheckLAToken(temp_ends, new int[] { 11, 4, 51, 13, 15, 229, 167, 187, 12, 9, 8, 16, 3, 14, 84, 10 }))
				{
					AddWayNode(temp_ends, 0);
				}
				if (CheckLAToken(ends, new int[] { 11, 4, 51, 13, 15, 229, 167, 187, 12, 9, 8, 16, 3, 14, 84, 10 }))
				{
					AddWayNode(ends, 1);
					identifierWayCalc(ends);
					Expect(ends, 328); // '.'
				}
				ends.AddFrom(temp_ends);
			}
			finally { Helpers.WayPointListCache.Put(temp_ends); }
		}

		// identifier | stringLiteral
		protected void Alt8(WayPointList ends)
		{
			// An alias is either an identifier (0) or a string literal token 6 (1);
			// aliasExpression() stores either as Alias.
			if (ends.Count == 0) { return; }
			WayPointList ends_Alt8 = Helpers.WayPointListCache.Get();
			try
			{
				ends_Alt8.MoveFrom(ends);
				WayPointList ends_Alt8_Case1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_Alt8);
					if (CheckLAToken(ends, new int[] { 11, 4, 51, 13, 15, 229, 167, 187, 12, 9, 8, 16, 3, 14, 84, 10 })) // identifier
					{
						AddWayNode(ends, 0); // identifier
						identifierWayCalc(ends);
						ends_Alt8_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt8);
					if (CheckLAToken(ends, new int[] { 6 })) // stringLiteral
					{
						AddWayNode(ends, 1); // stringLiteral
						stringLiteralWayCalc(ends);
						ends_Alt8_Case1.AddFrom(ends);
					}
					ends.MoveFrom(ends_Alt8_Case1);
				}
				finally { Helpers.WayPointListCache.Put(ends_Alt8_Case1); }
			}
			finally { Helpers.WayPointListCache.Put(ends_Alt8); }
		}

		// { joinedTable }
		protected void Iter7(WayPointList ends)
		{
			// The lookahead includes ',', CROSS, JOIN and the join-kind words, matching the three
			// starts in Alt11; tableSource() reads one mark per joined table.
			if (ends.Count == 0) { return; }
			WayPointList temp_ends = Helpers.WayPointListCache.Get();
			try
			{
				temp_ends.CopyFrom(ends);
				AddWayNode(temp_ends, 0);
				do
				{
					if (CheckLAToken(ends, new int[] { 303, 148, 75, 162, 167, 229, 127 })) // joinedTable
					{
						AddWayNode(ends, 1); // joinedTable
						joinedTableWayCalc(ends);
						ListAddWithWayNode(temp_ends, ends, 0);
					}
				} while (ends.Count != 0);
				ends.MoveFrom(temp_ends);
			}
			finally { Helpers.WayPointListCache.Put(temp_ends); }
		}

		// '(' ( tableSource ')' | subSelectStatement ')' aliasObject ) | dbObject '(' functionParametersList ')' | dbObject [ aliasObject ]
		protected void Alt9(WayPointList ends)
		{
			// Three source forms: '(' ... (0), a function call dbObject '(' params ')' (1), and an
			// object with optional alias (2). Forms 1 and 2 share their start tokens, so both are
			// tried and only the path that meets '(' after the name can keep going through form 1.
			if (ends.Count == 0) { return; }
			WayPointList ends_Alt9 = Helpers.WayPointListCache.Get();
			try
			{
				ends_Alt9.MoveFrom(ends);
				WayPointList ends_Alt9_Case1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_Alt9);
					if (CheckLAToken(ends, new int[] { 304 })) // '('
					{
						AddWayNode(ends, 0);
						Expect(ends, 304); // '('
						Alt10(ends);
						ends_Alt9_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt9);
					// dbObject '(' functionParametersList ')'
					if (CheckLAToken(ends, new int[] { 11, 4, 51, 13, 15, 229, 167, 187, 12, 9, 8, 16, 3, 14, 84, 10 }))
					{
						AddWayNode(ends, 1); // dbObject '(' functionParametersList ')'
						dbObjectWayCalc(ends);
						Expect(ends, 304); // '('
						functionParametersListWayCalc(ends);
						Expect(ends, 305); // ')'
						ends_Alt9_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt9);
					if (CheckLAToken(ends, new int[] { 11, 4, 51, 13, 15, 229, 167, 187, 12, 9, 8, 16, 3, 14, 84, 10 })) // dbObject [ aliasObject ]
					{
						AddWayNode(ends, 2); // dbObject [ aliasObject ]
						dbObjectWayCalc(ends);
						Opt17(ends);
						ends_Alt9_Case1.AddFrom(ends);
					}
					ends.MoveFrom(ends_Alt9_Case1);
				}
				finally { Helpers.WayPointListCache.Put(ends_Alt9_Case1); }
			}
			finally { Helpers.WayPointListCache.Put(ends_Alt9); }
		}

		// tableSource ')' | subSelectStatement ')' aliasObject
		protected void Alt10(WayPointList ends)
		{
			// Inside brackets either a table source (0) or a subselect followed by ')' and an
			// alias (1); subTableSource() reads this mark right after taking '('.
			if (ends.Count == 0) { return; }
			WayPointList ends_Alt10 = Helpers.WayPointListCache.Get();
			try
			{
				ends_Alt10.MoveFrom(ends);
				WayPointList ends_Alt10_Case1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_Alt10);
					if (CheckLAToken(ends, new int[] { 167, 15, 10, 13, 16, 187, 14, 304, 84, 8, 51, 3, 12, 229, 9, 11, 4 })) // tableSource
					{
						AddWayNode(ends, 0); // tableSource
						tableSourceWayCalc(ends);
						Expect(ends, 305); // ')'
						ends_Alt10_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt10);
					// The subselect form is offered only when ServerVersion is 4 or more; below
					// that a bracket can hold only a table source.
					if (ServerVersion >= 4)
					{
						if (CheckLAToken(ends, new int[] { 236, 304 })) // subSelectStatement ')' aliasObject
						{
							AddWayNode(ends, 1); // subSelectStatement ')' aliasObject
							subSelectStatementWayCalc(ends);
							Expect(ends, 305); // ')'
							aliasObjectWayCalc(ends);
							ends_Alt10_Case1.AddFrom(ends);
						}
					}
					ends.MoveFrom(ends_Alt10_Case1);
				}
				finally { Helpers.WayPointListCache.Put(ends_Alt10_Case1); }
			}
			finally { Helpers.WayPointListCache.Put(ends_Alt10); }
		}

		// [ aliasObject ]
		protected void Opt17(WayPointList ends)
		{
			// Start tokens are AS (28) or an identifier token, the same two openings Alt16
			// distinguishes.
			if (ends.Count == 0) { return; }
			WayPointList temp_ends = Helpers.WayPointListCache.Get();
			try
			{
				temp_ends.CopyFrom(ends);
				AddWayNode(temp_ends, 0);
				if (CheckLAToken(ends, new int[] { 28, 15, 10, 13, 16, 187, 14, 167, 84, 8, 51, 3, 12, 229, 9, 11, 4 })) // aliasObject
				{
					AddWayNode(ends, 1); // aliasObject
					aliasObjectWayCalc(ends);
				}
				ends.AddFrom(temp_ends);
			}
			finally { Helpers.WayPointListCache.Put(temp_ends); }
		}

		// ',' subTableSource | CROSS JOIN subTableSource | joinKind JOIN ( subTableSource | tableSourceInner ) ON expressionLogical
		protected void Alt11(WayPointList ends)
		{
			// Three joined forms: ',' source (0), CROSS JOIN source (1), and an optional join
			// kind, JOIN, source, ON and a condition (2). joinedTable() sets JoinKind to null,
			// cross and the parsed kind for these.
			if (ends.Count == 0) { return; }
			WayPointList ends_Alt11 = Helpers.WayPointListCache.Get();
			try
			{
				ends_Alt11.MoveFrom(ends);
				WayPointList ends_Alt11_Case1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_Alt11);
					if (CheckLAToken(ends, new int[] { 303 })) // ','
					{
						AddWayNode(ends, 0);
						Expect(ends, 303); // ','
						subTableSourceWayCalc(ends);
						ends_Alt11_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt11);
					if (CheckLAToken(ends, new int[] { 75 })) // CROSS
					{
						AddWayNode(ends, 1);
						Expect(ends, 75); // CROSS
						Expect(ends, 162); // JOIN
						subTableSourceWayCalc(ends);
						ends_Alt11_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt11);
					// JOIN (162) itself is in this set, so a bare JOIN with no kind word is taken
					// here; Alt12 then marks it 1.
					if (CheckLAToken(ends, new int[] { 148, 162, 167, 229, 127 }))
					{
						AddWayNode(ends, 2);
						Alt12(ends);
						Expect(ends, 162); // JOIN
						Alt15(ends);
						// 309 is the ON code; joinedTable() takes it with a bare Get() just before
						// building JoinOn.
						Expect(ends, 309); // ON
						expressionLogicalWayCalc(ends);
						ends_Alt11_Case1.AddFrom(ends);
					}
					ends.MoveFrom(ends_Alt11_Case1);
				}
				finally { Helpers.WayPointListCache.Put(ends_Alt11_Case1); }
			}
			finally { Helpers.WayPointListCache.Put(ends_Alt11); }
		}

		// INNER | ( LEFT | RIGHT | FULL ) [ OUTER ] | nothing
		protected void Alt12(WayPointList ends)
		{
			// Choice 1 consumes nothing and is allowed only when JOIN comes next; joinedTable()
			// maps it to SQLJoinKindInner, so "JOIN" alone is built as an inner join.
			if (ends.Count == 0) { return; }
			WayPointList ends_Alt12 = Helpers.WayPointListCache.Get();
			try
			{
				ends_Alt12.MoveFrom(ends);
				WayPointList ends_Alt12_Case1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_Alt12);
					if (CheckLAToken(ends, new int[] { 148, 167, 229, 127 }))
					{
						AddWayNode(ends, 0);
						Alt13(ends);
						ends_Alt12_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt12);
					if (CheckLAToken(ends, new int[] { 162 }))
					{
						AddWayNode(ends, 1);
						ends_Alt12_Case1.AddFrom(ends);
					}
					ends.MoveFrom(ends_Alt12_Case1);
				}
				finally { Helpers.WayPointListCache.Put(ends_Alt12_Case1); }
			}
			finally { Helpers.WayPointListCache.Put(ends_Alt12); }
		}

		// INNER | ( LEFT | RIGHT | FULL ) [ OUTER ]
		protected void Alt13(WayPointList ends)
		{
			// INNER (148) is marked 0 and LEFT/RIGHT/FULL with optional OUTER 1. The tokens in the
			// second set match Alt14's three choices.
			if (ends.Count == 0) { return; }
			WayPointList ends_Alt13 = Helpers.WayPointListCache.Get();
			try
			{
				ends_Alt13.MoveFrom(ends);
				WayPointList ends_Alt13_Case1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_Alt13);
					if (CheckLAToken(ends, new int[] { 148 })) // INNER
					{
						AddWayNode(ends, 0); // INNER
						Expect(ends, 148); // INNER
						ends_Alt13_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt13);
					if (CheckLAToken(ends, new int[] { 167, 127, 229 }))
					{
						AddWayNode(ends, 1);
						Alt14(ends);
						Opt18(ends);
						ends_Alt13_Case1.AddFrom(ends);
					}
					ends.MoveFrom(ends_Alt13_Case1);
				}
				finally { Helpers.WayPointListCache.Put(ends_Alt13_Case1); }
			}
			finally { Helpers.WayPointListCache.Put(ends_Alt13); }
		}

		// LEFT | RIGHT | FULL
		protected void Alt14(WayPointList ends)
		{
			// LEFT, RIGHT and FULL are marked 0, 1 and 2, the order joinedTable() maps to
			// SQLJoinKindLeft, Right and Full.
			if (ends.Count == 0) { return; }
			WayPointList ends_Alt14 = Helpers.WayPointListCache.Get();
			try
			{
				ends_Alt14.MoveFrom(ends);
				WayPointList ends_Alt14_Case1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_Alt14);
					if (CheckLAToken(ends, new int[] { 167 })) // LEFT
					{
						AddWayNode(ends, 0); // LEFT
						Expect(ends, 167); // LEFT
						ends_Alt14_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt14);
					if (CheckLAToken(ends, new int[] { 229 })) // RIGHT
					{
						AddWayNode(ends, 1); // RIGHT
						Expect(ends, 229); // RIGHT
						ends_Alt14_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt14);
					if (CheckLAToken(ends, new int[] { 127 })) // FULL
					{
						AddWayNode(ends, 2); // FULL
						Expect(ends, 127); // FULL
						ends_Alt14_Case1.AddFrom(ends);
					}
					ends.MoveFrom(ends_Alt14_Case1);
				}
				finally { Helpers.WayPointListCache.Put(ends_Alt14_Case1); }
			}
			finally { Helpers.WayPointListCache.Put(ends_Alt14); }
		}

		// [ OUTER ]
		protected void Opt18(WayPointList ends)
		{
			// Skipping OUTER is allowed only when JOIN follows directly, because a join kind word
			// is always followed by JOIN.
			if (ends.Count == 0) { return; }
			WayPointList temp_ends = Helpers.WayPointListCache.Get();
			try
			{
				temp_ends.CopyFrom(ends);
				if (CheckLAToken(temp_ends, new int[] { 162 }))
				{
					AddWayNode(temp_ends, 0);
				}
				if (CheckLAToken(ends, new int[] { 203 })) // OUTER
				{
					AddWayNode(ends, 1); // OUTER
					Expect(ends, 203); // OUTER
				}
				ends.AddFrom(temp_ends);
			}
			finally { Helpers.WayPointListCache.Put(temp_ends); }
		}

		// subTableSource | tableSourceInner
		protected void Alt15(WayPointList ends)
		{
			// Both branches have the same start tokens, so both are always tried. tableSourceInner
			// needs at least one joined table after its first source, which lets later tokens
			// separate the two paths.
			if (ends.Count == 0) { return; }
			WayPointList ends_Alt15 = Helpers.WayPointListCache.Get();
			try
			{
				ends_Alt15.MoveFrom(ends);
				WayPointList ends_Alt15_Case1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_Alt15);
					if (CheckLAToken(ends, new int[] { 167, 15, 10, 13, 16, 187, 14, 304, 84, 8, 51, 3, 12, 229, 9, 11, 4 })) // subTableSource
					{
						AddWayNode(ends, 0); // subTableSource
						subTableSourceWayCalc(ends);
						ends_Alt15_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt15);
					if (CheckLAToken(ends, new int[] { 167, 15, 10, 13, 16, 187, 14, 304, 84, 8, 51, 3, 12, 229, 9, 11, 4 })) // tableSourceInner
					{
						AddWayNode(ends, 1); // tableSourceInner
						tableSourceInnerWayCalc(ends);
						ends_Alt15_Case1.AddFrom(ends);
					}
					ends.MoveFrom(ends_Alt15_Case1);
				}
				finally { Helpers.WayPointListCache.Put(ends_Alt15_Case1); }
			}
			finally { Helpers.WayPointListCache.Put(ends_Alt15); }
		}

		// AS | alias
		protected void Alt16(WayPointList ends)
		{
			// AS is taken and marked 0, or a bare identifier start marks 1 without taking a token.
			// aliasObjectWayCalc then parses the identifier for both, and aliasObject() creates
			// the matching alias node.
			if (ends.Count == 0) { return; }
			WayPointList ends_Alt16 = Helpers.WayPointListCache.Get();
			try
			{
				ends_Alt16.MoveFrom(ends);
				WayPointList ends_Alt16_Case1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_Alt16);
					if (CheckLAToken(ends, new int[] { 28 })) // AS
					{
						AddWayNode(ends, 0); // AS
						Expect(ends, 28); // AS
						ends_Alt16_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt16);
					// alias
					if (CheckLAToken(ends, new int[] { 11, 4, 51, 13, 15, 229, 167, 187, 12, 9, 8, 16, 3, 14, 84, 10 }))
					{
						AddWayNode(ends, 1); // alias
						ends_Alt16_Case1.AddFrom(ends);
					}
					ends.MoveFrom(ends_Alt16_Case1);
				}
				finally { Helpers.WayPointListCache.Put(ends_Alt16_Case1); }
			}
			finally { Helpers.WayPointListCache.Put(ends_Alt16); }
		}

		// [ expression { ',' expression } ]
		protected void Opt19(WayPointList ends)
		{
			// Parameter lists may be empty; functionParametersList() builds an empty
			// AstNodeWithList when it reads 0.
			if (ends.Count == 0) { return; }
			WayPointList temp_ends = Helpers.WayPointListCache.Get();
			try
			{
				temp_ends.CopyFrom(ends);
				AddWayNode(temp_ends, 0);
				if (CheckLAToken(ends, new int[] { 6, 10, 304, 40, 21, 114, 84, 325, 319, 86, 137, 271, 260, 1, 36, 317, 190, 297,
					327, 272, 4, 11, 119, 9, 117, 167, 252, 313, 234, 312, 8, 183, 318, 5, 152, 229, 298, 29, 187, 316, 7, 14, 12,
					101, 160, 16, 3, 315, 15, 326, 51, 165, 311, 192, 169, 247, 314, 180, 189, 13, 2 })) // expression
				{
					AddWayNode(ends, 1); // expression
					expressionWayCalc(ends);
					Iter8(ends);
				}
				ends.AddFrom(temp_ends);
			}
			finally { Helpers.WayPointListCache.Put(temp_ends); }
		}

		// { ',' expression }
		protected void Iter8(WayPointList ends)
		{
			// Each ',' expression is marked 1; functionParametersList() adds one parameter per
			// mark.
			if (ends.Count == 0) { return; }
			WayPointList temp_ends = Helpers.WayPointListCache.Get();
			try
			{
				temp_ends.CopyFrom(ends);
				AddWayNode(temp_ends, 0);
				do
				{
					if (CheckLAToken(ends, new int[] { 303 })) // ','
					{
						AddWayNode(ends, 1); // ','
						Expect(ends, 303); // ','
						expressionWayCalc(ends);
						ListAddWithWayNode(temp_ends, ends, 0);
					}
				} while (ends.Count != 0);
				ends.MoveFrom(temp_ends);
			}
			finally { Helpers.WayPointListCache.Put(temp_ends); }
		}

		// { joinedTable }
		protected void Iter9(WayPointList ends)
		{
			// Same as Iter7 but for tableSourceInner, which has already parsed one joined table
			// before this loop.
			if (ends.Count == 0) { return; }
			WayPointList temp_ends = Helpers.WayPointListCache.Get();
			try
			{
				temp_ends.CopyFrom(ends);
				AddWayNode(temp_ends, 0);
				do
				{
					if (CheckLAToken(ends, new int[] { 303, 148, 75, 162, 167, 229, 127 })) // joinedTable
					{
						AddWayNode(ends, 1); // joinedTable
						joinedTableWayCalc(ends);
						ListAddWithWayNode(temp_ends, ends, 0);
					}
				} while (ends.Count != 0);
				ends.MoveFrom(temp_ends);
			}
			finally { Helpers.WayPointListCache.Put(temp_ends); }
		}

		// name | quoted name | keywordAsIdentifier
		protected void Alt17(WayPointList ends)
		{
			// Token 3 is marked 0 and token 4 is marked 1, each taken directly; other allowed
			// keywords go through keywordAsIdentifier as 2. identifier() builds the name from
			// t.val for 0 and 2 and strips the first and last characters for 1.
			if (ends.Count == 0) { return; }
			WayPointList ends_Alt17 = Helpers.WayPointListCache.Get();
			try
			{
				ends_Alt17.MoveFrom(ends);
				WayPointList ends_Alt17_Case1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_Alt17);
					if (CheckLAToken(ends, new int[] { 3 }))
					{
						AddWayNode(ends, 0);
						Expect(ends, 3);
						ends_Alt17_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt17);
					if (CheckLAToken(ends, new int[] { 4 }))
					{
						AddWayNode(ends, 1);
						Expect(ends, 4);
						ends_Alt17_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt17);
					// This set leaves out tokens 3 and 4, which the two earlier branches already
					// take.
					if (CheckLAToken(ends, new int[] { 11, 51, 13, 15, 229, 187, 167, 9, 14, 8, 16, 12, 84, 10 })) // keywordAsIdentifier
					{
						AddWayNode(ends, 2); // keywordAsIdentifier
						keywordAsIdentifierWayCalc(ends);
						ends_Alt17_Case1.AddFrom(ends);
					}
					ends.MoveFrom(ends_Alt17_Case1);
				}
				finally { Helpers.WayPointListCache.Put(ends_Alt17_Case1); }
			}
			finally { Helpers.WayPointListCache.Put(ends_Alt17); }
		}

		// { ',' expression }
		protected void Iter10(WayPointList ends)
		{
			// Extra expressions of an IN list; expressionsList() adds one per mark 1.
			if (ends.Count == 0) { return; }
			WayPointList temp_ends = Helpers.WayPointListCache.Get();
			try
			{
				temp_ends.CopyFrom(ends);
				AddWayNode(temp_ends, 0);
				do
				{
					if (CheckLAToken(ends, new int[] { 303 })) // ','
					{
						AddWayNode(ends, 1); // ','
						Expect(ends, 303); // ','
						expressionWayCalc(ends);
						ListAddWithWayNode(temp_ends, ends, 0);
					}
				} while (ends.Count != 0);
				ends.MoveFrom(temp_ends);
			}
			finally { Helpers.WayPointListCache.Put(temp_ends); }
		}

		// { AND expressionNot }
		protected void Iter11(WayPointList ends)
		{
			// Each AND plus operand is marked 1; expressionAnd() groups all operands into one
			// SQLExpressionAnd.
			if (ends.Count == 0) { return; }
			WayPointList temp_ends = Helpers.WayPointListCache.Get();
			try
			{
				temp_ends.CopyFrom(ends);
				AddWayNode(temp_ends, 0);
				do
				{
					if (CheckLAToken(ends, new int[] { 25 })) // AND
					{
						AddWayNode(ends, 1); // AND
						Expect(ends, 25); // AND
						expressionNotWayCalc(ends);
						ListAddWithWayNode(temp_ends, ends, 0);
					}
				} while (ends.Count != 0);
				ends.MoveFrom(temp_ends);
			}
			finally { Helpers.WayPointListCache.Put(temp_ends); }
		}

		// NOT expressionNot | expressionCompare
		protected void Alt18(WayPointList ends)
		{
			// NOT (190) is also in the expressionCompare start set, so a leading NOT opens both
			// branches. Branch 0 recurses into expressionNot, so "NOT NOT x" records two 0 marks
			// before the inner comparison.
			if (ends.Count == 0) { return; }
			WayPointList ends_Alt18 = Helpers.WayPointListCache.Get();
			try
			{
				ends_Alt18.MoveFrom(ends);
				WayPointList ends_Alt18_Case1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_Alt18);
					if (CheckLAToken(ends, new int[] { 190 })) // NOT
					{
						AddWayNode(ends, 0); // NOT
						Expect(ends, 190); // NOT
						expressionNotWayCalc(ends);
						ends_Alt18_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt18);
					if (CheckLAToken(ends, new int[] { 6, 10, 304, 40, 21, 114, 84, 325, 319, 86, 137, 271, 260, 1, 36, 317, 190, 297,
						327, 272, 4, 11, 119, 9, 117, 167, 252, 313, 234, 312, 8, 183, 318, 5, 152, 229, 298, 29, 187, 316, 7, 14, 12,
						101, 160, 16, 3, 315, 15, 326, 51, 165, 311, 192, 169, 247, 314, 180, 189, 13, 2 })) // expressionCompare
					{
						AddWayNode(ends, 1); // expressionCompare
						expressionCompareWayCalc(ends);
						ends_Alt18_Case1.AddFrom(ends);
					}
					ends.MoveFrom(ends_Alt18_Case1);
				}
				finally { Helpers.WayPointListCache.Put(ends_Alt18_Case1); }
			}
			finally { Helpers.WayPointListCache.Put(ends_Alt18); }
		}

		// expressionCompareRightPart { expressionCompareRightPart } | expressionAdd { expressionCompareRightPart }
		protected void Alt19(WayPointList ends)
		{
			// Branch 0 is offered only when fStrictLogicalExpressions is false. It lets a
			// comparison start with its right part and no left operand, for example "> 5".
			// expressionCompare() then starts that chain with a null left side.
			if (ends.Count == 0) { return; }
			WayPointList ends_Alt19 = Helpers.WayPointListCache.Get();
			try
			{
				ends_Alt19.MoveFrom(ends);
				WayPointList ends_Alt19_Case1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_Alt19);
					// expressionCompareRightPart { expressionCompareRightPart }
					if (!fStrictLogicalExpressions && CheckLAToken(ends, new int[] { 314, 169, 311, 316, 190, 317, 313, 160, 312, 315, 36 }))
					{
						AddWayNode(ends, 0);
						expressionCompareRightPartWayCalc(ends);
						Iter12(ends);
						ends_Alt19_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt19);
					// expressionAdd { expressionCompareRightPart }
					if (CheckLAToken(ends, new int[] { 6, 15, 167, 21, 114, 84, 325, 319, 137, 1, 190, 297, 272, 4, 11, 119, 9, 117, 318,
						327, 252, 29, 234, 86, 8, 183, 10, 5, 229, 298, 152, 187, 7, 14, 12, 101, 271, 16, 3, 304, 326, 51, 165, 260, 192,
						247, 40, 180, 189, 13, 2 }))
					{
						AddWayNode(ends, 1);
						expressionAddWayCalc(ends);
						// After a left operand, any number of right parts may follow; each one
						// wraps the result so far in expressionCompareRightPart().
						Iter13(ends);
						ends_Alt19_Case1.AddFrom(ends);
					}
					ends.MoveFrom(ends_Alt19_Case1);
				}
				finally { Helpers.WayPointListCache.Put(ends_Alt19_Case1); }
			}
			finally { Helpers.WayPointListCache.Put(ends_Alt19); }
		}

		// { expressionCompareRightPart }
		protected void Iter12(WayPointList ends)
		{
			// Further right parts after the first in the no-left-operand form; expressionCompare()
			// reads one mark 1 per part.
			if (ends.Count == 0) { return; }
			WayPointList temp_ends = Helpers.WayPointListCache.Get();
			try
			{
				temp_ends.CopyFrom(ends);
				AddWayNode(temp_ends, 0);
				do
				{
					if (CheckLAToken(ends, new int[] { 314, 169, 311, 316, 190, 317, 313, 160, 312, 315, 36 })) // expressionCompareRightPart
					{
						AddWayNode(ends, 1); // expressionCompareRightPart
						expressionCompareRightPartWayCalc(ends);
						ListAddWithWayNode(temp_ends, ends, 0);
					}
				} while (ends.Count != 0);
				ends.MoveFrom(temp_ends);
			}
			finally { Helpers.WayPointListCache.Put(temp_ends); }
		}

		// { expressionCompareRightPart }
		protected void Iter13(WayPointList ends)
		{
			// Right parts after a left operand; expressionCompare() reads one mark 1 per part.
			if (ends.Count == 0) { return; }
			WayPointList temp_ends = Helpers.WayPointListCache.Get();
			try
			{
				temp_ends.CopyFrom(ends);
				AddWayNode(temp_ends, 0);
				do
				{
					if (CheckLAToken(ends, new int[] { 314, 169, 311, 316, 190, 317, 313, 160, 312, 315, 36 })) // expressionCompareRightPart
					{
						AddWayNode(ends, 1); // expressionCompareRightPart
						expressionCompareRightPartWayCalc(ends);
						ListAddWithWayNode(temp_ends, ends, 0);
					}
				} while (ends.Count != 0);
				ends.MoveFrom(temp_ends);
			}
			finally { Helpers.WayPointListCache.Put(temp_ends); }
		}

		// comparisonOperator expressionAdd | IS [ NOT ] NULL | [ NOT ] LIKE expressionAdd [ ESCAPE expressionAdd ] | [ NOT ] BETWEEN expressionAdd AND expressionAdd | [ NOT ] IN '(' ( subSelectStatement | expressionsList ) ')'
		protected void Alt20(WayPointList ends)
		{
			// Five right-part forms, marked 0 to 4 in the order expressionCompareRightPart()
			// switches on. NOT (190) opens the LIKE, BETWEEN and IN branches alike, so a leading
			// NOT tries all three and the keyword after it decides.
			if (ends.Count == 0) { return; }
			WayPointList ends_Alt20 = Helpers.WayPointListCache.Get();
			try
			{
				ends_Alt20.MoveFrom(ends);
				WayPointList ends_Alt20_Case1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_Alt20);
					// comparisonOperator expressionAdd
					if (CheckLAToken(ends, new int[] { 312, 313, 314, 317, 316, 315 }))
					{
						AddWayNode(ends, 0);
						comparisonOperatorWayCalc(ends);
						expressionAddWayCalc(ends);
						ends_Alt20_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt20);
					// IS [ NOT ] NULL
					if (CheckLAToken(ends, new int[] { 160 }))
					{
						AddWayNode(ends, 1);
						Expect(ends, 160); // IS
						// Opt20 records the NOT choice between IS and NULL; the building side
						// reads it after creating SQLExpressionIsNull.
						Opt20(ends);
						Expect(ends, 192); // NULL
						ends_Alt20_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt20);
					// [ NOT ] LIKE expressionAdd [ ESCAPE expressionAdd ]
					if (CheckLAToken(ends, new int[] { 169, 190 }))
					{
						AddWayNode(ends, 2);
						Opt21(ends);
						Expect(ends, 169); // LIKE
						expressionAddWayCalc(ends);
						// ESCAPE is offered only after the pattern expression, so its mark comes
						// after the marks of that expression.
						Opt22(ends);
						ends_Alt20_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt20);
					// [ NOT ] BETWEEN expressionAdd AND expressionAdd
					if (CheckLAToken(ends, new int[] { 190, 36 }))
					{
						AddWayNode(ends, 3);
						Opt23(ends);
						Expect(ends, 36); // BETWEEN
						expressionAddWayCalc(ends);
						// 25 is the AND code also used in Iter11; here it separates the BETWEEN
						// bounds, and the building side takes it with a bare Get().
						Expect(ends, 25); // AND
						expressionAddWayCalc(ends);
						ends_Alt20_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt20);
					// [ NOT ] IN '(' ... ')'
					if (CheckLAToken(ends, new int[] { 190, 311 }))
					{
						AddWayNode(ends, 4);
						Opt24(ends);
						Expect(ends, 311); // IN
						Expect(ends, 304); // '('
						// Inside the IN brackets either a subselect (0) or an expression list (1).
						Alt21(ends);
						Expect(ends, 305); // ')'
						ends_Alt20_Case1.AddFrom(ends);
					}
					ends.MoveFrom(ends_Alt20_Case1);
				}
				finally { Helpers.WayPointListCache.Put(ends_Alt20_Case1); }
			}
			finally { Helpers.WayPointListCache.Put(ends_Alt20); }
		}

		// [ NOT ]
		protected void Opt20(WayPointList ends)
		{
			// NOT may be skipped only when NULL (192) comes next, so "IS" must be followed by NULL
			// or by NOT NULL.
			if (ends.Count == 0) { return; }
			WayPointList temp_ends = Helpers.WayPointListCache.Get();
			try
			{
				temp_ends.CopyFrom(ends);
				if (CheckLAToken(temp_ends, new int[] { 192 }))
				{
					AddWayNode(temp_ends, 0);
				}
				if (CheckLAToken(ends, new int[] { 190 })) // NOT
				{
					AddWayNode(ends, 1); // NOT
					Expect(ends, 190); // NOT
				}
				ends.AddFrom(temp_ends);
			}
			finally { Helpers.WayPointListCache.Put(temp_ends); }
		}

		// [ NOT ]
		protected void Opt21(WayPointList ends)
		{
			// Skipping NOT here needs LIKE (169) as the next token.
			if (ends.Count == 0) { return; }
			WayPointList temp_ends = Helpers.WayPointListCache.Get();
			try
			{
				temp_ends.CopyFrom(ends);
				if (CheckLAToken(temp_ends, new int[] { 169 }))
				{
					AddWayNode(temp_ends, 0);
				}
				if (CheckLAToken(ends, new int[] { 190 })) // NOT
				{
					AddWayNode(ends, 1); // NOT
					Expect(ends, 190); // NOT
				}
				ends.AddFrom(temp_ends);
			}
			finally { Helpers.WayPointListCache.Put(temp_ends); }
		}

		// [ ESCAPE expressionAdd ]
		protected void Opt22(WayPointList ends)
		{
			// ESCAPE (108) plus an expression marks 1; expressionCompareRightPart() then fills
			// likeTemplate.Escape.
			if (ends.Count == 0) { return; }
			WayPointList temp_ends = Helpers.WayPointListCache.Get();
			try
			{
				temp_ends.CopyFrom(ends);
				AddWayNode(temp_ends, 0);
				if (CheckLAToken(ends, new int[] { 108 })) // ESCAPE
				{
					AddWayNode(ends, 1); // ESCAPE
					Expect(ends, 108); // ESCAPE
					expressionAddWayCalc(ends);
				}
				ends.AddFrom(temp_ends);
			}
			finally { Helpers.WayPointListCache.Put(temp_ends); }
		}

		// [ NOT ]
		protected void Opt23(WayPointList ends)
		{
			// Skipping NOT here needs BETWEEN (36) as the next token.
			if (ends.Count == 0) { return; }
			WayPointList temp_ends = Helpers.WayPointListCache.Get();
			try
			{
				temp_ends.CopyFrom(ends);
				if (CheckLAToken(temp_ends, new int[] { 36 }))
				{
					AddWayNode(temp_ends, 0);
				}
				if (CheckLAToken(ends, new int[] { 190 })) // NOT
				{
					AddWayNode(ends, 1); // NOT
					Expect(ends, 190); // NOT
				}
				ends.AddFrom(temp_ends);
			}
			finally { Helpers.WayPointListCache.Put(temp_ends); }
		}

		// [ NOT ]
		protected void Opt24(WayPointList ends)
		{
			// Skipping NOT here needs IN (311) as the next token.
			if (ends.Count == 0) { return; }
			WayPointList temp_ends = Helpers.WayPointListCache.Get();
			try
			{
				temp_ends.CopyFrom(ends);
				if (CheckLAToken(temp_ends, new int[] { 311 }))
				{
					AddWayNode(temp_ends, 0);
				}
				if (CheckLAToken(ends, new int[] { 190 })) // NOT
				{
					AddWayNode(ends, 1); // NOT
					Expect(ends, 190); // NOT
				}
				ends.AddFrom(temp_ends);
			}
			finally { Helpers.WayPointListCache.Put(temp_ends); }
		}

		// subSelectStatement | expressionsList
		protected void Alt21(WayPointList ends)
		{
			// A '(' start opens both branches, since a subselect may begin with '(' and so may an
			// expression, so both paths are tried.
			if (ends.Count == 0) { return; }
			WayPointList ends_Alt21 = Helpers.WayPointListCache.Get();
			try
			{
				ends_Alt21.MoveFrom(ends);
				WayPointList ends_Alt21_Case1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_Alt21);
					if (CheckLAToken(ends, new int[] { 236, 304 })) // subSelectStatement
					{
						AddWayNode(ends, 0); // subSelectStatement
						subSelectStatementWayCalc(ends);
						ends_Alt21_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt21);
					if (CheckLAToken(ends, new int[] { 6, 10, 304, 40, 21, 114, 84, 325, 319, 86, 137, 271, 260, 1, 36, 317, 190, 297,
						327, 272, 4, 11, 119, 9, 117, 167, 252, 313, 234, 312, 8, 183, 318, 5, 152, 229, 298, 29, 187, 316, 7, 14, 12,
						101, 160, 16, 3, 315, 15, 326, 51, 165, 311, 192, 169, 247, 314, 180, 189, 13, 2 })) // expressionsList
					{
						AddWayNode(ends, 1); // expressionsList
						expressionsListWayCalc(ends);
						ends_Alt21_Case1.AddFrom(ends);
					}
					ends.MoveFrom(ends_Alt21_Case1);
				}
				finally { Helpers.WayPointListCache.Put(ends_Alt21_Case1); }
			}
			finally { Helpers.WayPointListCache.Put(ends_Alt21); }
		}

		// comparison operators
		protected void Alt22(WayPointList ends)
		{
			// Six comparison tokens marked 0 to 5; comparisonOperator() takes each with Get() and
			// builds the SQLOperator from t.val, so the mark only has to match one of the six
			// cases.
			if (ends.Count == 0) { return; }
			WayPointList ends_Alt22 = Helpers.WayPointListCache.Get();
			try
			{
				ends_Alt22.MoveFrom(ends);
				WayPointList ends_Alt22_Case1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_Alt22);
					if (CheckLAToken(ends, new int[] { 312 }))
					{
						AddWayNode(ends, 0);
						Expect(ends, 312);
						ends_Alt22_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt22);
					if (CheckLAToken(ends, new int[] { 313 }))
					{
						AddWayNode(ends, 1);
						Expect(ends, 313);
						ends_Alt22_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt22);
					if (CheckLAToken(ends, new int[] { 314 }))
					{
						AddWayNode(ends, 2);
						Expect(ends, 314);
						ends_Alt22_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt22);
					if (CheckLAToken(ends, new int[] { 315 }))
					{
						AddWayNode(ends, 3);
						Expect(ends, 315);
						ends_Alt22_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt22);
					if (CheckLAToken(ends, new int[] { 316 }))
					{
						AddWayNode(ends, 4);
						Expect(ends, 316);
						ends_Alt22_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt22);
					if (CheckLAToken(ends, new int[] { 317 }))
					{
						AddWayNode(ends, 5);
						Expect(ends, 317);
						ends_Alt22_Case1.AddFrom(ends);
					}
					ends.MoveFrom(ends_Alt22_Case1);
				}
				finally { Helpers.WayPointListCache.Put(ends_Alt22_Case1); }
			}
			finally { Helpers.WayPointListCache.Put(ends_Alt22); }
		}

		// { additive operator expressionFactor }
		protected void Iter14(WayPointList ends)
		{
			// Additive operator tokens 318, 319 and 320 with a following factor; expressionAdd()
			// reads one mark 1 per operator.
			if (ends.Count == 0) { return; }
			WayPointList temp_ends = Helpers.WayPointListCache.Get();
			try
			{
				temp_ends.CopyFrom(ends);
				AddWayNode(temp_ends, 0);
				do
				{
					if (CheckLAToken(ends, new int[] { 319, 320, 318 }))
					{
						AddWayNode(ends, 1);
						Alt23(ends);
						expressionFactorWayCalc(ends);
						ListAddWithWayNode(temp_ends, ends, 0);
					}
				} while (ends.Count != 0);
				ends.MoveFrom(temp_ends);
			}
			finally { Helpers.WayPointListCache.Put(temp_ends); }
		}

		// additive operators
		protected void Alt23(WayPointList ends)
		{
			// The three additive tokens are marked 0, 1 and 2; the building side treats them alike
			// and uses t.val as the operator text.
			if (ends.Count == 0) { return; }
			WayPointList ends_Alt23 = Helpers.WayPointListCache.Get();
			try
			{
				ends_Alt23.MoveFrom(ends);
				WayPointList ends_Alt23_Case1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_Alt23);
					if (CheckLAToken(ends, new int[] { 318 }))
					{
						AddWayNode(ends, 0);
						Expect(ends, 318);
						ends_Alt23_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt23);
					if (CheckLAToken(ends, new int[] { 319 }))
					{
						AddWayNode(ends, 1);
						Expect(ends, 319);
						ends_Alt23_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt23);
					if (CheckLAToken(ends, new int[] { 320 }))
					{
						AddWayNode(ends, 2);
						Expect(ends, 320);
						ends_Alt23_Case1.AddFrom(ends);
					}
					ends.MoveFrom(ends_Alt23_Case1);
				}
				finally { Helpers.WayPointListCache.Put(ends_Alt23_Case1); }
			}
			finally { Helpers.WayPointListCache.Put(ends_Alt23); }
		}

		// { multiplicative operator expressionUnary }
		protected void Iter15(WayPointList ends)
		{
			// Multiplicative tokens, including 307, which the select list also uses for '*';
			// expressionFactor() reads one mark 1 per operator.
			if (ends.Count == 0) { return; }
			WayPointList temp_ends = Helpers.WayPointListCache.Get();
			try
			{
				temp_ends.CopyFrom(ends);
				AddWayNode(temp_ends, 0);
				do
				{
					if (CheckLAToken(ends, new int[] { 324, 307, 321, 322, 323 }))
					{
						AddWayNode(ends, 1);
						Alt24(ends);
						expressionUnaryWayCalc(ends);
						ListAddWithWayNode(temp_ends, ends, 0);
					}
				} while (ends.Count != 0);
				ends.MoveFrom(temp_ends);
			}
			finally { Helpers.WayPointListCache.Put(temp_ends); }
		}

		// multiplicative operators
		protected void Alt24(WayPointList ends)
		{
			// Five multiplicative tokens marked 0 to 4; all are taken the same way and the
			// operator text comes from t.val.
			if (ends.Count == 0) { return; }
			WayPointList ends_Alt24 = Helpers.WayPointListCache.Get();
			try
			{
				ends_Alt24.MoveFrom(ends);
				WayPointList ends_Alt24_Case1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_Alt24);
					if (CheckLAToken(ends, new int[] { 307 }))
					{
						AddWayNode(ends, 0);
						Expect(ends, 307);
						ends_Alt24_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt24);
					if (CheckLAToken(ends, new int[] { 321 }))
					{
						AddWayNode(ends, 1);
						Expect(ends, 321);
						ends_Alt24_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt24);
					if (CheckLAToken(ends, new int[] { 322 }))
					{
						AddWayNode(ends, 2);
						Expect(ends, 322);
						ends_Alt24_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt24);
					if (CheckLAToken(ends, new int[] { 323 }))
					{
						AddWayNode(ends, 3);
						Expect(ends, 323);
						ends_Alt24_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt24);
					if (CheckLAToken(ends, new int[] { 324 }))
					{
						AddWayNode(ends, 4);
						Expect(ends, 324);
						ends_Alt24_Case1.AddFrom(ends);
					}
					ends.MoveFrom(ends_Alt24_Case1);
				}
				finally { Helpers.WayPointListCache.Put(ends_Alt24_Case1); }
			}
			finally { Helpers.WayPointListCache.Put(ends_Alt24); }
		}

		// ( PLUS | MINUS ) expressionUnary | expressionTerm
		protected void Alt25(WayPointList ends)
		{
			// A sign (0) or a term (1). The sign branch recurses into expressionUnary, so "- - x"
			// records the sign choice twice before the term.
			if (ends.Count == 0) { return; }
			WayPointList ends_Alt25 = Helpers.WayPointListCache.Get();
			try
			{
				ends_Alt25.MoveFrom(ends);
				WayPointList ends_Alt25_Case1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_Alt25);
					if (CheckLAToken(ends, new int[] { 319, 318 })) // PLUS | MINUS
					{
						AddWayNode(ends, 0); // PLUS | MINUS
						Alt26(ends);
						expressionUnaryWayCalc(ends);
						ends_Alt25_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt25);
					if (CheckLAToken(ends, new int[] { 6, 15, 167, 21, 114, 84, 325, 137, 1, 190, 297, 272, 4, 11, 119, 9, 117, 327,
						252, 29, 234, 86, 8, 183, 10, 5, 229, 298, 152, 187, 7, 14, 12, 101, 271, 16, 3, 304, 326, 51, 165, 260, 192,
						247, 40, 180, 189, 13, 2 })) // expressionTerm
					{
						AddWayNode(ends, 1); // expressionTerm
						expressionTermWayCalc(ends);
						ends_Alt25_Case1.AddFrom(ends);
					}
					ends.MoveFrom(ends_Alt25_Case1);
				}
				finally { Helpers.WayPointListCache.Put(ends_Alt25_Case1); }
			}
			finally { Helpers.WayPointListCache.Put(ends_Alt25); }
		}

		// PLUS | MINUS
		protected void Alt26(WayPointList ends)
		{
			// Tokens 319 and 318 are marked 0 and 1; expressionUnary() takes either and stores
			// t.val as the prefix operator.
			if (ends.Count == 0) { return; }
			WayPointList ends_Alt26 = Helpers.WayPointListCache.Get();
			try
			{
				ends_Alt26.MoveFrom(ends);
				WayPointList ends_Alt26_Case1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_Alt26);
					if (CheckLAToken(ends, new int[] { 319 }))
					{
						AddWayNode(ends, 0);
						Expect(ends, 319);
						ends_Alt26_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt26);
					if (CheckLAToken(ends, new int[] { 318 }))
					{
						AddWayNode(ends, 1);
						Expect(ends, 318);
						ends_Alt26_Case1.AddFrom(ends);
					}
					ends.MoveFrom(ends_Alt26_Case1);
				}
				finally { Helpers.WayPointListCache.Put(ends_Alt26_Case1); }
			}
			finally { Helpers.WayPointListCache.Put(ends_Alt26); }
		}

		// '(' expression ')' | constant | dbColumn | SQLAggregateFunction | SQLfunction | '(' subSelectStatement ')' | EXISTS '(' subSelectStatement ')' | PARAMETERMARKER [ UNSIGNEDINTEGER ] | ':' ( identifier | UNSIGNEDINTEGER ) | '@' ( identifier | UNSIGNEDINTEGER )
		protected void Alt27(WayPointList ends)
		{
			// Ten term forms marked 0 to 9, matching expressionTerm()'s cases. '(' opens both 0
			// and 5, and identifier tokens can open dbColumn, an aggregate and a function call, so
			// several paths run side by side until later tokens separate them.
			if (ends.Count == 0) { return; }
			WayPointList ends_Alt27 = Helpers.WayPointListCache.Get();
			try
			{
				ends_Alt27.MoveFrom(ends);
				WayPointList ends_Alt27_Case1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_Alt27);
					// '(' expression ')'
					if (CheckLAToken(ends, new int[] { 304 }))
					{
						AddWayNode(ends, 0);
						Expect(ends, 304); // '('
						expressionWayCalc(ends);
						Expect(ends, 305); // ')'
						ends_Alt27_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt27);
					// The constant set matches the ten cases of Alt30.
					if (CheckLAToken(ends, new int[] { 298, 6, 192, 1, 7, 272, 189, 117, 2, 5 })) // constant
					{
						AddWayNode(ends, 1); // constant
						constantWayCalc(ends);
						ends_Alt27_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt27);
					if (CheckLAToken(ends, new int[] { 11, 4, 51, 13, 15, 229, 167, 187, 12, 9, 8, 16, 3, 14, 84, 10 })) // dbColumn
					{
						AddWayNode(ends, 2); // dbColumn
						dbColumnWayCalc(ends);
						ends_Alt27_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt27);
					if (CheckLAToken(ends, new int[] { 11, 13, 15, 9, 14, 8, 16, 12, 10 })) // SQLAggregateFunction
					{
						AddWayNode(ends, 3); // SQLAggregateFunction
						SQLAggregateFunctionWayCalc(ends);
						ends_Alt27_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt27);
					// SQLfunction
					if (CheckLANotToken(ends, new int[] { 8, 9, 10, 11, 12, 13, 14, 15, 16 }) &&
						CheckLAToken(ends, new int[] { 15, 167, 21, 84, 137, 190, 297, 10, 4, 11, 119, 9, 180, 252, 29, 234, 86, 8, 183,
						229, 187, 260, 14, 152, 101, 271, 16, 3, 51, 165, 247, 40, 12, 13 }))
					{
						AddWayNode(ends, 4); // SQLfunction
						SQLfunctionWayCalc(ends);
						ends_Alt27_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt27);
					if (CheckLAToken(ends, new int[] { 304 })) // '(' subSelectStatement ')'
					{
						AddWayNode(ends, 5);
						Expect(ends, 304); // '('
						subSelectStatementWayCalc(ends);
						Expect(ends, 305); // ')'
						ends_Alt27_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt27);
					if (CheckLAToken(ends, new int[] { 114 })) // EXISTS '(' subSelectStatement ')'
					{
						AddWayNode(ends, 6);
						Expect(ends, 114); // EXISTS
						Expect(ends, 304); // '('
						subSelectStatementWayCalc(ends);
						Expect(ends, 305); // ')'
						ends_Alt27_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt27);
					if (CheckLAToken(ends, new int[] { 325 })) // PARAMETERMARKER [ UNSIGNEDINTEGER ]
					{
						AddWayNode(ends, 7);
						Expect(ends, 325); // PARAMETERMARKER
						// After the marker token, an optional unsigned integer; expressionTerm()
						// stores it as the parameter Name when it reads 1.
						Opt25(ends);
						ends_Alt27_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt27);
					if (CheckLAToken(ends, new int[] { 326 }))
					{
						AddWayNode(ends, 8);
						Expect(ends, 326);
						// After token 326, a name or a number; expressionTerm() builds the
						// parameter with ":" as its Symbol.
						Alt28(ends);
						ends_Alt27_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt27);
					if (CheckLAToken(ends, new int[] { 327 }))
					{
						AddWayNode(ends, 9);
						Expect(ends, 327);
						// After token 327, a name or a number; expressionTerm() builds the
						// parameter with "@" as its Symbol.
						Alt29(ends);
						ends_Alt27_Case1.AddFrom(ends);
					}
					ends.MoveFrom(ends_Alt27_Case1);
				}
				finally { Helpers.WayPointListCache.Put(ends_Alt27_Case1); }
			}
			finally { Helpers.WayPointListCache.Put(ends_Alt27); }
		}

		// [ UNSIGNEDINTEGER ]
		protected void Opt25(WayPointList ends)
		{
			// UNSIGNEDINTEGER (1) marks 1; otherwise the parameter keeps no Name.
			if (ends.Count == 0) { return; }
			WayPointList temp_ends = Helpers.WayPointListCache.Get();
			try
			{
				temp_ends.CopyFrom(ends);
				AddWayNode(temp_ends, 0);
				if (CheckLAToken(ends, new int[] { 1 })) // UNSIGNEDINTEGER
				{
					AddWayNode(ends, 1); // UNSIGNEDINTEGER
					Expect(ends, 1); // UNSIGNEDINTEGER
				}
				ends.AddFrom(temp_ends);
			}
			finally { Helpers.WayPointListCache.Put(temp_ends); }
		}

		// identifier | UNSIGNEDINTEGER
		protected void Alt28(WayPointList ends)
		{
			// Identifier (0) or UNSIGNEDINTEGER (1) after token 326; the building side uses
			// identifier() or an AstTokenNumber from t.val.
			if (ends.Count == 0) { return; }
			WayPointList ends_Alt28 = Helpers.WayPointListCache.Get();
			try
			{
				ends_Alt28.MoveFrom(ends);
				WayPointList ends_Alt28_Case1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_Alt28);
					if (CheckLAToken(ends, new int[] { 11, 4, 51, 13, 15, 229, 167, 187, 12, 9, 8, 16, 3, 14, 84, 10 })) // identifier
					{
						AddWayNode(ends, 0); // identifier
						identifierWayCalc(ends);
						ends_Alt28_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt28);
					if (CheckLAToken(ends, new int[] { 1 })) // UNSIGNEDINTEGER
					{
						AddWayNode(ends, 1); // UNSIGNEDINTEGER
						Expect(ends, 1); // UNSIGNEDINTEGER
						ends_Alt28_Case1.AddFrom(ends);
					}
					ends.MoveFrom(ends_Alt28_Case1);
				}
				finally { Helpers.WayPointListCache.Put(ends_Alt28_Case1); }
			}
			finally { Helpers.WayPointListCache.Put(ends_Alt28); }
		}

		// identifier | UNSIGNEDINTEGER
		protected void Alt29(WayPointList ends)
		{
			// Same choice as Alt28, for the parameter form after token 327.
			if (ends.Count == 0) { return; }
			WayPointList ends_Alt29 = Helpers.WayPointListCache.Get();
			try
			{
				ends_Alt29.MoveFrom(ends);
				WayPointList ends_Alt29_Case1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_Alt29);
					if (CheckLAToken(ends, new int[] { 11, 4, 51, 13, 15, 229, 167, 187, 12, 9, 8, 16, 3, 14, 84, 10 })) // identifier
					{
						AddWayNode(ends, 0); // identifier
						identifierWayCalc(ends);
						ends_Alt29_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt29);
					if (CheckLAToken(ends, new int[] { 1 })) // UNSIGNEDINTEGER
					{
						AddWayNode(ends, 1); // UNSIGNEDINTEGER
						Expect(ends, 1); // UNSIGNEDINTEGER
						ends_Alt29_Case1.AddFrom(ends);
					}
					ends.MoveFrom(ends_Alt29_Case1);
				}
				finally { Helpers.WayPointListCache.Put(ends_Alt29_Case1); }
			}
			finally { Helpers.WayPointListCache.Put(ends_Alt29); }
		}

		// constant alternatives
		protected void Alt30(WayPointList ends)
		{
			// Ten constant forms marked 0 to 9 in the order constant() switches on. Marks 0, 1 and
			// 4 become numbers, 2 becomes the Null keyword, 3 a string literal node, 5 to 8 the
			// Yes/No/True/False keywords, and 9 AddString.
			if (ends.Count == 0) { return; }
			WayPointList ends_Alt30 = Helpers.WayPointListCache.Get();
			try
			{
				ends_Alt30.MoveFrom(ends);
				WayPointList ends_Alt30_Case1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_Alt30);
					if (CheckLAToken(ends, new int[] { 1 })) // UNSIGNEDINTEGER
					{
						AddWayNode(ends, 0); // UNSIGNEDINTEGER
						Expect(ends, 1); // UNSIGNEDINTEGER
						ends_Alt30_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt30);
					if (CheckLAToken(ends, new int[] { 2 }))
					{
						AddWayNode(ends, 1);
						Expect(ends, 2);
						ends_Alt30_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt30);
					if (CheckLAToken(ends, new int[] { 192 })) // NULL
					{
						AddWayNode(ends, 2); // NULL
						Expect(ends, 192); // NULL
						ends_Alt30_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt30);
					if (CheckLAToken(ends, new int[] { 6 })) // stringLiteral
					{
						AddWayNode(ends, 3); // stringLiteral
						stringLiteralWayCalc(ends);
						ends_Alt30_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt30);
					if (CheckLAToken(ends, new int[] { 5 }))
					{
						AddWayNode(ends, 4);
						Expect(ends, 5);
						ends_Alt30_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt30);
					if (CheckLAToken(ends, new int[] { 298 })) // YES
					{
						AddWayNode(ends, 5); // YES
						Expect(ends, 298); // YES
						ends_Alt30_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt30);
					if (CheckLAToken(ends, new int[] { 189 })) // NO
					{
						AddWayNode(ends, 6); // NO
						Expect(ends, 189); // NO
						ends_Alt30_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt30);
					if (CheckLAToken(ends, new int[] { 272 })) // TRUE
					{
						AddWayNode(ends, 7); // TRUE
						Expect(ends, 272); // TRUE
						ends_Alt30_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt30);
					if (CheckLAToken(ends, new int[] { 117 })) // FALSE
					{
						AddWayNode(ends, 8); // FALSE
						Expect(ends, 117); // FALSE
						ends_Alt30_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt30);
					if (CheckLAToken(ends, new int[] { 7 }))
					{
						AddWayNode(ends, 9);
						Expect(ends, 7);
						ends_Alt30_Case1.AddFrom(ends);
					}
					ends.MoveFrom(ends_Alt30_Case1);
				}
				finally { Helpers.WayPointListCache.Put(ends_Alt30_Case1); }
			}
			finally { Helpers.WayPointListCache.Put(ends_Alt30); }
		}

		// [ [ ... ] identifier ( PERIOD | '\' ) ]
		protected void Opt26(WayPointList ends)
		{
			// Start of dbColumn's optional prefix. Opt26 to Opt29 nest four deep, each adding
			// "identifier" plus PERIOD or '\', so a column reference has at most five names. Skip
			// is allowed only when an identifier follows, because dbColumn always ends with one.
			if (ends.Count == 0) { return; }
			WayPointList temp_ends = Helpers.WayPointListCache.Get();
			try
			{
				temp_ends.CopyFrom(ends);
				if (CheckLAToken(temp_ends, new int[] { 11, 4, 51, 13, 15, 229, 167, 187, 12, 9, 8, 16, 3, 14, 84, 10 }))
				{
					AddWayNode(temp_ends, 0);
				}
				if (CheckLAToken(ends, new int[] { 11, 4, 51, 13, 15, 229, 167, 187, 12, 9, 8, 16, 3, 14, 84, 10 }))
				{
					AddWayNode(ends, 1);
					// The deeper level is decided first, so the marks are nested the same way
					// dbColumn() tests them: outermost first.
					Opt27(ends);
					identifierWayCalc(ends);
					Alt34(ends);
				}
				ends.AddFrom(temp_ends);
			}
			finally { Helpers.WayPointListCache.Put(temp_ends); }
		}

		// [ [ ... ] identifier ( PERIOD | '\' ) ]
		protected void Opt27(WayPointList ends)
		{
			// Second level of the column prefix; its separator choice is recorded by Alt33.
			if (ends.Count == 0) { return; }
			WayPointList temp_ends = Helpers.WayPointListCache.Get();
			try
			{
				temp_ends.CopyFrom(ends);
				if (CheckLAToken(temp_ends, new int[] { 11, 4, 51, 13, 15, 229, 167, 187, 12, 9, 8, 16, 3, 14, 84, 10 }))
				{
					AddWayNode(temp_ends, 0);
				}
				if (CheckLAToken(ends, new int[] { 11, 4, 51, 13, 15, 229, 167, 187, 12, 9, 8, 16, 3, 14, 84, 10 }))
				{
					AddWayNode(ends, 1);
					Opt28(ends);
					identifierWayCalc(ends);
					Alt33(ends);
				}
				ends.AddFrom(temp_ends);
			}
			finally { Helpers.WayPointListCache.Put(temp_ends); }
		}

		// [ [ identifier ( PERIOD | '\' ) ] identifier ( PERIOD | '\' ) ]
		protected void Opt28(WayPointList ends)
		{
			// Third level of the column prefix; its separator choice is recorded by Alt32.
			if (ends.Count == 0) { return; }
			WayPointList temp_ends = Helpers.WayPointListCache.Get();
			try
			{
				temp_ends.CopyFrom(ends);
				if (CheckLAToken(temp_ends, new int[] { 11, 4, 51, 13, 15, 229, 167, 187, 12, 9, 8, 16, 3, 14, 84, 10 }))
				{
					AddWayNode(temp_ends, 0);
				}
				if (CheckLAToken(ends, new int[] { 11, 4, 51, 13, 15, 229, 167, 187, 12, 9, 8, 16, 3, 14, 84, 10 }))
				{
					AddWayNode(ends, 1);
					Opt29(ends);
					identifierWayCalc(ends);
					Alt32(ends);
				}
				ends.AddFrom(temp_ends);
			}
			finally { Helpers.WayPointListCache.Put(temp_ends); }
		}

		// [ identifier ( PERIOD | '\' ) ]
		protected void Opt29(WayPointList ends)
		{
			// Innermost level: one identifier and separator with no further nesting; its separator
			// choice is recorded by Alt31.
			if (ends.Count == 0) { return; }
			WayPointList temp_ends = Helpers.WayPointListCache.Get();
			try
			{
				temp_ends.CopyFrom(ends);
				if (CheckLAToken(temp_ends, new int[] { 11, 4, 51, 13, 15, 229, 167, 187, 12, 9, 8, 16, 3, 14, 84, 10 }))
				{
					AddWayNode(temp_ends, 0);
				}
				if (CheckLAToken(ends, new int[] { 11, 4, 51, 13, 15, 229, 167, 187, 12, 9, 8, 16, 3, 14, 84, 10 }))
				{
					AddWayNode(ends, 1);
					identifierWayCalc(ends);
					Alt31(ends);
				}
				ends.AddFrom(temp_ends);
			}
			finally { Helpers.WayPointListCache.Put(temp_ends); }
		}

		// PERIOD | '\'
		protected void Alt31(WayPointList ends)
		{
			// PERIOD is marked 0 and '\' 1; dbColumn() takes either with Get() and keeps no record
			// of which was used.
			if (ends.Count == 0) { return; }
			WayPointList ends_Alt31 = Helpers.WayPointListCache.Get();
			try
			{
				ends_Alt31.MoveFrom(ends);
				WayPointList ends_Alt31_Case1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_Alt31);
					if (CheckLAToken(ends, new int[] { 328 })) // PERIOD
					{
						AddWayNode(ends, 0); // PERIOD
						Expect(ends, 328); // PERIOD
						ends_Alt31_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt31);
					if (CheckLAToken(ends, new int[] { 329 })) // '\'
					{
						AddWayNode(ends, 1); // '\'
						Expect(ends, 329); // '\'
						ends_Alt31_Case1.AddFrom(ends);
					}
					ends.MoveFrom(ends_Alt31_Case1);
				}
				finally { Helpers.WayPointListCache.Put(ends_Alt31_Case1); }
			}
			finally { Helpers.WayPointListCache.Put(ends_Alt31); }
		}

		// PERIOD | '\'
		protected void Alt32(WayPointList ends)
		{
			// Same separator choice as Alt31, one nesting level further out.
			if (ends.Count == 0) { return; }
			WayPointList ends_Alt32 = Helpers.WayPointListCache.Get();
			try
			{
				ends_Alt32.MoveFrom(ends);
				WayPointList ends_Alt32_Case1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_Alt32);
					if (CheckLAToken(ends, new int[] { 328 })) // PERIOD
					{
						AddWayNode(ends, 0); // PERIOD
						Expect(ends, 328); // PERIOD
						ends_Alt32_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt32);
					if (CheckLAToken(ends, new int[] { 329 })) // '\'
					{
						AddWayNode(ends, 1); // '\'
						Expect(ends, 329); // '\'
						ends_Alt32_Case1.AddFrom(ends);
					}
					ends.MoveFrom(ends_Alt32_Case1);
				}
				finally { Helpers.WayPointListCache.Put(ends_Alt32_Case1); }
			}
			finally { Helpers.WayPointListCache.Put(ends_Alt32); }
		}

		// PERIOD | '\'
		protected void Alt33(WayPointList ends)
		{
			// Same separator choice as Alt31, two nesting levels further out.
			if (ends.Count == 0) { return; }
			WayPointList ends_Alt33 = Helpers.WayPointListCache.Get();
			try
			{
				ends_Alt33.MoveFrom(ends);
				WayPointList ends_Alt33_Case1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_Alt33);
					if (CheckLAToken(ends, new int[] { 328 })) // PERIOD
					{
						AddWayNode(ends, 0); // PERIOD
						Expect(ends, 328); // PERIOD
						ends_Alt33_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt33);
					if (CheckLAToken(ends, new int[] { 329 })) // '\'
					{
						AddWayNode(ends, 1); // '\'
						Expect(ends, 329); // '\'
						ends_Alt33_Case1.AddFrom(ends);
					}
					ends.MoveFrom(ends_Alt33_Case1);
				}
				finally { Helpers.WayPointListCache.Put(ends_Alt33_Case1); }
			}
			finally { Helpers.WayPointListCache.Put(ends_Alt33); }
		}

		// PERIOD | '\'
		protected void Alt34(WayPointList ends)
		{
			// Same separator choice as Alt31, for the outermost level that Opt26 opens.
			if (ends.Count == 0) { return; }
			WayPointList ends_Alt34 = Helpers.WayPointListCache.Get();
			try
			{
				ends_Alt34.MoveFrom(ends);
				WayPointList ends_Alt34_Case1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_Alt34);
					if (CheckLAToken(ends, new int[] { 328 })) // PERIOD
					{
						AddWayNode(ends, 0); // PERIOD
						Expect(ends, 328); // PERIOD
						ends_Alt34_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt34);
					if (CheckLAToken(ends, new int[] { 329 })) // '\'
					{
						AddWayNode(ends, 1); // '\'
						Expect(ends, 329); // '\'
						ends_Alt34_Case1.AddFrom(ends);
					}
					ends.MoveFrom(ends_Alt34_Case1);
				}
				finally { Helpers.WayPointListCache.Put(ends_Alt34_Case1); }
			}
			finally { Helpers.WayPointListCache.Put(ends_Alt34); }
		}

		// aggregateName '(' expression ')' | COUNT '(' ( '*' | expression ) ')'
		protected void Alt35(WayPointList ends)
		{
			// A named aggregate with one expression argument (0), or COUNT (token 12) with '*' or
			// an expression (1). SQLAggregateFunction() builds both as SQLExpressionAggregate with
			// FuncName taken from t.val.
			if (ends.Count == 0) { return; }
			WayPointList ends_Alt35 = Helpers.WayPointListCache.Get();
			try
			{
				ends_Alt35.MoveFrom(ends);
				WayPointList ends_Alt35_Case1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_Alt35);
					if (CheckLAToken(ends, new int[] { 11, 13, 15, 9, 14, 8, 16, 10 }))
					{
						AddWayNode(ends, 0);
						Alt36(ends);
						Expect(ends, 304); // '('
						expressionWayCalc(ends);
						Expect(ends, 305); // ')'
						ends_Alt35_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt35);
					if (CheckLAToken(ends, new int[] { 12 })) // COUNT
					{
						AddWayNode(ends, 1);
						Expect(ends, 12); // COUNT
						Expect(ends, 304); // '('
						Alt37(ends);
						Expect(ends, 305); // ')'
						ends_Alt35_Case1.AddFrom(ends);
					}
					ends.MoveFrom(ends_Alt35_Case1);
				}
				finally { Helpers.WayPointListCache.Put(ends_Alt35_Case1); }
			}
			finally { Helpers.WayPointListCache.Put(ends_Alt35); }
		}

		// aggregate function names
		protected void Alt36(WayPointList ends)
		{
			// Eight aggregate name tokens marked 0 to 7; SQLAggregateFunction() takes any of them
			// the same way, so the mark only has to land in that range.
			if (ends.Count == 0) { return; }
			WayPointList ends_Alt36 = Helpers.WayPointListCache.Get();
			try
			{
				ends_Alt36.MoveFrom(ends);
				WayPointList ends_Alt36_Case1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_Alt36);
					if (CheckLAToken(ends, new int[] { 8 }))
					{
						AddWayNode(ends, 0);
						Expect(ends, 8);
						ends_Alt36_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt36);
					if (CheckLAToken(ends, new int[] { 10 }))
					{
						AddWayNode(ends, 1);
						Expect(ends, 10);
						ends_Alt36_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt36);
					if (CheckLAToken(ends, new int[] { 9 }))
					{
						AddWayNode(ends, 2);
						Expect(ends, 9);
						ends_Alt36_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt36);
					if (CheckLAToken(ends, new int[] { 11 }))
					{
						AddWayNode(ends, 3);
						Expect(ends, 11);
						ends_Alt36_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt36);
					if (CheckLAToken(ends, new int[] { 13 }))
					{
						AddWayNode(ends, 4);
						Expect(ends, 13);
						ends_Alt36_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt36);
					if (CheckLAToken(ends, new int[] { 14 }))
					{
						AddWayNode(ends, 5);
						Expect(ends, 14);
						ends_Alt36_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt36);
					if (CheckLAToken(ends, new int[] { 15 }))
					{
						AddWayNode(ends, 6);
						Expect(ends, 15);
						ends_Alt36_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt36);
					if (CheckLAToken(ends, new int[] { 16 }))
					{
						AddWayNode(ends, 7);
						Expect(ends, 16);
						ends_Alt36_Case1.AddFrom(ends);
					}
					ends.MoveFrom(ends_Alt36_Case1);
				}
				finally { Helpers.WayPointListCache.Put(ends_Alt36_Case1); }
			}
			finally { Helpers.WayPointListCache.Put(ends_Alt36); }
		}

		// '*' | expression
		protected void Alt37(WayPointList ends)
		{
			// '*' (0) leaves the aggregate's Param unset; an expression (1) fills it.
			if (ends.Count == 0) { return; }
			WayPointList ends_Alt37 = Helpers.WayPointListCache.Get();
			try
			{
				ends_Alt37.MoveFrom(ends);
				WayPointList ends_Alt37_Case1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_Alt37);
					if (CheckLAToken(ends, new int[] { 307 })) // '*'
					{
						AddWayNode(ends, 0); // '*'
						Expect(ends, 307); // '*'
						ends_Alt37_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt37);
					if (CheckLAToken(ends, new int[] { 6, 10, 304, 40, 21, 114, 84, 325, 319, 86, 137, 271, 260, 1, 36, 317, 190, 297,
						327, 272, 4, 11, 119, 9, 117, 167, 252, 313, 234, 312, 8, 183, 318, 5, 152, 229, 298, 29, 187, 316, 7, 14, 12,
						101, 160, 16, 3, 315, 15, 326, 51, 165, 311, 192, 169, 247, 314, 180, 189, 13, 2 })) // expression
					{
						AddWayNode(ends, 1); // expression
						expressionWayCalc(ends);
						ends_Alt37_Case1.AddFrom(ends);
					}
					ends.MoveFrom(ends_Alt37_Case1);
				}
				finally { Helpers.WayPointListCache.Put(ends_Alt37_Case1); }
			}
			finally { Helpers.WayPointListCache.Put(ends_Alt37); }
		}

		// dbObject | builtInFunctionName
		protected void Alt38(WayPointList ends)
		{
			// The function name is a database object (0) or a built-in keyword name (1);
			// SQLfunction() fills FunctionName from either.
			if (ends.Count == 0) { return; }
			WayPointList ends_Alt38 = Helpers.WayPointListCache.Get();
			try
			{
				ends_Alt38.MoveFrom(ends);
				WayPointList ends_Alt38_Case1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_Alt38);
					if (CheckLAToken(ends, new int[] { 11, 4, 51, 13, 15, 229, 167, 187, 12, 9, 8, 16, 3, 14, 84, 10 })) // dbObject
					{
						AddWayNode(ends, 0); // dbObject
						dbObjectWayCalc(ends);
						ends_Alt38_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt38);
					// builtInFunctionName
					if (CheckLAToken(ends, new int[] { 252, 101, 86, 119, 260, 167, 183, 180, 84, 297, 165, 21, 234, 40, 271, 190, 247,
						229, 152, 137, 29 }))
					{
						AddWayNode(ends, 1); // builtInFunctionName
						builtInFunctionNameWayCalc(ends);
						ends_Alt38_Case1.AddFrom(ends);
					}
					ends.MoveFrom(ends_Alt38_Case1);
				}
				finally { Helpers.WayPointListCache.Put(ends_Alt38_Case1); }
			}
			finally { Helpers.WayPointListCache.Put(ends_Alt38); }
		}

		// ALL|ASC|BITNOT|DATE|DAY|DISTINCT|FIRST|HOUR|INT|LAST|LEFT|MINUTE|MONTH|NOT|RIGHT|SECOND|SPACE|STRING|TIME|TRIM|YEAR
		protected void Alt39(WayPointList ends)
		{
			// Twenty-one keywords marked 0 to 20 in the order builtInFunctionName() switches on;
			// BITNOT is stored as the keyword "BNot".
			if (ends.Count == 0) { return; }
			WayPointList ends_Alt39 = Helpers.WayPointListCache.Get();
			try
			{
				ends_Alt39.MoveFrom(ends);
				WayPointList ends_Alt39_Case1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_Alt39);
					if (CheckLAToken(ends, new int[] { 21 })) // ALL
					{
						AddWayNode(ends, 0); // ALL
						Expect(ends, 21); // ALL
						ends_Alt39_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt39);
					if (CheckLAToken(ends, new int[] { 29 })) // ASC
					{
						AddWayNode(ends, 1); // ASC
						Expect(ends, 29); // ASC
						ends_Alt39_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt39);
					if (CheckLAToken(ends, new int[] { 40 })) // BITNOT
					{
						AddWayNode(ends, 2); // BITNOT
						Expect(ends, 40); // BITNOT
						ends_Alt39_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt39);
					if (CheckLAToken(ends, new int[] { 84 })) // DATE
					{
						AddWayNode(ends, 3); // DATE
						Expect(ends, 84); // DATE
						ends_Alt39_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt39);
					if (CheckLAToken(ends, new int[] { 86 })) // DAY
					{
						AddWayNode(ends, 4); // DAY
						Expect(ends, 86); // DAY
						ends_Alt39_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt39);
					if (CheckLAToken(ends, new int[] { 101 })) // DISTINCT
					{
						AddWayNode(ends, 5); // DISTINCT
						Expect(ends, 101); // DISTINCT
						ends_Alt39_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt39);
					if (CheckLAToken(ends, new int[] { 119 })) // FIRST
					{
						AddWayNode(ends, 6); // FIRST
						Expect(ends, 119); // FIRST
						ends_Alt39_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt39);
					if (CheckLAToken(ends, new int[] { 137 })) // HOUR
					{
						AddWayNode(ends, 7); // HOUR
						Expect(ends, 137); // HOUR
						ends_Alt39_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt39);
					if (CheckLAToken(ends, new int[] { 152 })) // INT
					{
						AddWayNode(ends, 8); // INT
						Expect(ends, 152); // INT
						ends_Alt39_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt39);
					if (CheckLAToken(ends, new int[] { 165 })) // LAST
					{
						AddWayNode(ends, 9); // LAST
						Expect(ends, 165); // LAST
						ends_Alt39_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt39);
					if (CheckLAToken(ends, new int[] { 167 })) // LEFT
					{
						AddWayNode(ends, 10); // LEFT
						Expect(ends, 167); // LEFT
						ends_Alt39_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt39);
					if (CheckLAToken(ends, new int[] { 180 })) // MINUTE
					{
						AddWayNode(ends, 11); // MINUTE
						Expect(ends, 180); // MINUTE
						ends_Alt39_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt39);
					if (CheckLAToken(ends, new int[] { 183 })) // MONTH
					{
						AddWayNode(ends, 12); // MONTH
						Expect(ends, 183); // MONTH
						ends_Alt39_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt39);
					if (CheckLAToken(ends, new int[] { 190 })) // NOT
					{
						AddWayNode(ends, 13); // NOT
						Expect(ends, 190); // NOT
						ends_Alt39_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt39);
					if (CheckLAToken(ends, new int[] { 229 })) // RIGHT
					{
						AddWayNode(ends, 14); // RIGHT
						Expect(ends, 229); // RIGHT
						ends_Alt39_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt39);
					if (CheckLAToken(ends, new int[] { 234 })) // SECOND
					{
						AddWayNode(ends, 15); // SECOND
						Expect(ends, 234); // SECOND
						ends_Alt39_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt39);
					if (CheckLAToken(ends, new int[] { 247 })) // SPACE
					{
						AddWayNode(ends, 16); // SPACE
						Expect(ends, 247); // SPACE
						ends_Alt39_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt39);
					if (CheckLAToken(ends, new int[] { 252 })) // STRING
					{
						AddWayNode(ends, 17); // STRING
						Expect(ends, 252); // STRING
						ends_Alt39_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt39);
					if (CheckLAToken(ends, new int[] { 260 })) // TIME
					{
						AddWayNode(ends, 18); // TIME
						Expect(ends, 260); // TIME
						ends_Alt39_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt39);
					if (CheckLAToken(ends, new int[] { 271 })) // TRIM
					{
						AddWayNode(ends, 19); // TRIM
						Expect(ends, 271); // TRIM
						ends_Alt39_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt39);
					if (CheckLAToken(ends, new int[] { 297 })) // YEAR
					{
						AddWayNode(ends, 20); // YEAR
						Expect(ends, 297); // YEAR
						ends_Alt39_Case1.AddFrom(ends);
					}
					ends.MoveFrom(ends_Alt39_Case1);
				}
				finally { Helpers.WayPointListCache.Put(ends_Alt39_Case1); }
			}
			finally { Helpers.WayPointListCache.Put(ends_Alt39); }
		}

		// keywords usable as identifiers
		protected void Alt40(WayPointList ends)
		{
			// Fourteen keyword tokens marked 0 to 13; keywordAsIdentifier() only takes the token,
			// and identifier() then builds the name from t.val.
			if (ends.Count == 0) { return; }
			WayPointList ends_Alt40 = Helpers.WayPointListCache.Get();
			try
			{
				ends_Alt40.MoveFrom(ends);
				WayPointList ends_Alt40_Case1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_Alt40);
					if (CheckLAToken(ends, new int[] { 8 }))
					{
						AddWayNode(ends, 0);
						Expect(ends, 8);
						ends_Alt40_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt40);
					if (CheckLAToken(ends, new int[] { 10 }))
					{
						AddWayNode(ends, 1);
						Expect(ends, 10);
						ends_Alt40_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt40);
					if (CheckLAToken(ends, new int[] { 9 }))
					{
						AddWayNode(ends, 2);
						Expect(ends, 9);
						ends_Alt40_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt40);
					if (CheckLAToken(ends, new int[] { 11 }))
					{
						AddWayNode(ends, 3);
						Expect(ends, 11);
						ends_Alt40_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt40);
					if (CheckLAToken(ends, new int[] { 12 }))
					{
						AddWayNode(ends, 4);
						Expect(ends, 12);
						ends_Alt40_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt40);
					if (CheckLAToken(ends, new int[] { 13 }))
					{
						AddWayNode(ends, 5);
						Expect(ends, 13);
						ends_Alt40_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt40);
					if (CheckLAToken(ends, new int[] { 14 }))
					{
						AddWayNode(ends, 6);
						Expect(ends, 14);
						ends_Alt40_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt40);
					if (CheckLAToken(ends, new int[] { 15 }))
					{
						AddWayNode(ends, 7);
						Expect(ends, 15);
						ends_Alt40_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt40);
					if (CheckLAToken(ends, new int[] { 16 }))
					{
						AddWayNode(ends, 8);
						Expect(ends, 16);
						ends_Alt40_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt40);
					if (CheckLAToken(ends, new int[] { 84 })) // DATE
					{
						AddWayNode(ends, 9); // DATE
						Expect(ends, 84); // DATE
						ends_Alt40_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt40);
					if (CheckLAToken(ends, new int[] { 167 })) // LEFT
					{
						AddWayNode(ends, 10); // LEFT
						Expect(ends, 167); // LEFT
						ends_Alt40_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt40);
					if (CheckLAToken(ends, new int[] { 229 })) // RIGHT
					{
						AddWayNode(ends, 11); // RIGHT
						Expect(ends, 229); // RIGHT
						ends_Alt40_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt40);
					if (CheckLAToken(ends, new int[] { 51 }))
					{
						AddWayNode(ends, 12);
						Expect(ends, 51);
						ends_Alt40_Case1.AddFrom(ends);
					}
					ends.CopyFrom(ends_Alt40);
					if (CheckLAToken(ends, new int[] { 187 }))
					{
						AddWayNode(ends, 13);
						Expect(ends, 187);
						ends_Alt40_Case1.AddFrom(ends);
					}
					ends.MoveFrom(ends_Alt40_Case1);
				}
				finally { Helpers.WayPointListCache.Put(ends_Alt40_Case1); }
			}
			finally { Helpers.WayPointListCache.Put(ends_Alt40); }
		}

		/// <summary>
		/// Path-recording entry for the Access rule: a SELECT statement or a qualified name.
		/// </summary>
		public void AccessWayCalc(WayPointList ends)
		{
			Alt1(ends);
		}

		/// <summary>
		/// Records a query expression and then the optional ORDER BY, in the same order as
		/// selectStatement() reads them.
		/// </summary>
		public void selectStatementWayCalc(WayPointList ends)
		{
			queryExpressionWayCalc(ends);
			Opt2(ends);
		}

		/// <summary>
		/// Records the repeated "identifier separator" parts, then the final identifier, the same
		/// shape qualifiedName() replays.
		/// </summary>
		public void qualifiedNameWayCalc(WayPointList ends)
		{
			Iter1(ends);
			identifierWayCalc(ends);
		}

		/// <summary>
		/// Records the first subquery and then any number of UNION [ALL] subqueries.
		/// </summary>
		public void queryExpressionWayCalc(WayPointList ends)
		{
			subQueryExpressionWayCalc(ends);
			Iter2(ends);
		}

		public void orderByClauseWayCalc(WayPointList ends)
		{
			// ORDER and BY are expected together here; orderByClause() takes them with two bare
			// Get() calls.
			Expect(ends, 302); // ORDER
			Expect(ends, 44); // BY
			orderByItemWayCalc(ends);
			Iter3(ends);
		}

		/// <summary>
		/// Same shape as selectStatementWayCalc but reached from bracketed, IN and EXISTS
		/// subselects.
		/// </summary>
		public void subSelectStatementWayCalc(WayPointList ends)
		{
			queryExpressionWayCalc(ends);
			Opt4(ends);
		}

		public void orderByItemWayCalc(WayPointList ends)
		{
			expressionWayCalc(ends);
			Opt5(ends);
		}

		/// <summary>
		/// An expression is an AND chain followed by any OR parts; expression() replays this as one
		/// flat SQLExpressionOr.
		/// </summary>
		public void expressionWayCalc(WayPointList ends)
		{
			expressionAndWayCalc(ends);
			Iter4(ends);
		}

		public void subQueryExpressionWayCalc(WayPointList ends)
		{
			Alt4(ends);
		}

		//querySpecification = selectClause [ fromClause ] [ WHERE expressionLogical ] [ groupByList ] [ HAVING expressionLogical ] .

		public void querySpecificationWayCalc(WayPointList ends)
		{
			// The select clause comes first, then FROM, WHERE, GROUP BY and HAVING, each optional,
			// in the fixed order querySpecification() reads them.
			selectClauseWayCalc(ends);
			Opt6(ends);
			Opt7(ends);
			Opt8(ends);
			Opt9(ends);
		}

		//selectClause = SELECT [ ALL | DISTINCT | DISTINCTROW ] [ TOP expression [ PERCENT ] ] selectList .

		public void selectClauseWayCalc(WayPointList ends)
		{
			// SELECT is taken first, then the mode, TOP and list; selectClause() starts with a
			// bare Get() for this token.
			Expect(ends, 236); // SELECT
			Alt5(ends);
			Opt10(ends);
			selectListWayCalc(ends);
		}

		public void fromClauseWayCalc(WayPointList ends)
		{
			// FROM is taken and then an optional table source.
			Expect(ends, 126); // FROM
			Opt11(ends);
		}

		public void expressionLogicalWayCalc(WayPointList ends)
		{
			expressionWayCalc(ends);
		}

		public void groupByListWayCalc(WayPointList ends)
		{
			// GROUP and BY are both expected before the first grouping expression.
			Expect(ends, 134); // GROUP
			Expect(ends, 44); // BY
			expressionWayCalc(ends);
			Iter5(ends);
		}

		//selectList = [ selectItem { ',' selectItem } ] .

		public void selectListWayCalc(WayPointList ends)
		{
			Opt12(ends);
		}

		public void selectItemWayCalc(WayPointList ends)
		{
			Alt7(ends);
		}

		public void dbObjectWayCalc(WayPointList ends)
		{
			// Optional prefix first, final identifier last, matching the layout dbObject()
			// replays.
			Opt14(ends);
			identifierWayCalc(ends);
		}

		//aliasExpression = identifier | stringLiteral .

		public void aliasExpressionWayCalc(WayPointList ends)
		{
			Alt8(ends);
		}

		//tableSource = subTableSource { joinedTable } .

		public void tableSourceWayCalc(WayPointList ends)
		{
			subTableSourceWayCalc(ends);
			Iter7(ends);
		}

		public void subTableSourceWayCalc(WayPointList ends)
		{
			Alt9(ends);
		}

		public void joinedTableWayCalc(WayPointList ends)
		{
			Alt11(ends);
		}

		public void aliasObjectWayCalc(WayPointList ends)
		{
			// The alias form is recorded first and the alias identifier is always parsed after it,
			// even on the AS path.
			Alt16(ends);
			identifierWayCalc(ends);
		}

		//functionParametersList = [ expression { ',' expression } ] .

		public void functionParametersListWayCalc(WayPointList ends)
		{
			Opt19(ends);
		}

		//tableSourceInner = subTableSource joinedTable { joinedTable } .

		public void tableSourceInnerWayCalc(WayPointList ends)
		{
			// A source followed by at least one joined table and then any number more.
			subTableSourceWayCalc(ends);
			joinedTableWayCalc(ends);
			Iter9(ends);
		}

		public void identifierWayCalc(WayPointList ends)
		{
			Alt17(ends);
		}

		//stringLiteral = stringLiteralToken .

		public void stringLiteralWayCalc(WayPointList ends)
		{
			// Token 6 is the string literal; stringLiteral() takes it with one Get().
			Expect(ends, 6); // stringLiteralToken
		}

		//expressionsList = expression { ',' expression } .

		public void expressionsListWayCalc(WayPointList ends)
		{
			expressionWayCalc(ends);
			Iter10(ends);
		}

		//expressionAnd = expressionNot { AND expressionNot } .

		public void expressionAndWayCalc(WayPointList ends)
		{
			expressionNotWayCalc(ends);
			Iter11(ends);
		}

		//expressionNot = NOT expressionNot | expressionCompare .

		public void expressionNotWayCalc(WayPointList ends)
		{
			Alt18(ends);
		}

		//expressionCompare = ( expressionAdd ) { expressionCompareRightPart }
		//                  | { expressionCompareRightPart } .

		public void expressionCompareWayCalc(WayPointList ends)
		{
			// Both forms of a comparison are handled in Alt19, including the one with no left
			// operand.
			Alt19(ends);
		}

		public void expressionCompareRightPartWayCalc(WayPointList ends)
		{
			Alt20(ends);
		}

		public void comparisonOperatorWayCalc(WayPointList ends)
		{
			Alt22(ends);
		}

		public void expressionAddWayCalc(WayPointList ends)
		{
			expressionFactorWayCalc(ends);
			Iter14(ends);
		}

		public void expressionFactorWayCalc(WayPointList ends)
		{
			expressionUnaryWayCalc(ends);
			Iter15(ends);
		}

		public void expressionUnaryWayCalc(WayPointList ends)
		{
			Alt25(ends);
		}

		public void expressionTermWayCalc(WayPointList ends)
		{
			Alt27(ends);
		}

		public void constantWayCalc(WayPointList ends)
		{
			Alt30(ends);
		}

		public void dbColumnWayCalc(WayPointList ends)
		{
			// Optional prefix of up to four parts, then the final identifier.
			Opt26(ends);
			identifierWayCalc(ends);
		}

		public void SQLAggregateFunctionWayCalc(WayPointList ends)
		{
			Alt35(ends);
		}

		//SQLfunction = ( dbObject | builtInFunctionName ) '(' functionParametersList ')' .

		public void SQLfunctionWayCalc(WayPointList ends)
		{
			Alt38(ends);
			// The function name comes from Alt38; the '(' and ')' around the parameters are
			// expected here and taken by SQLfunction() with bare Get() calls.
			Expect(ends, 304); // '('
			functionParametersListWayCalc(ends);
			Expect(ends, 305); // ')'
		}

		public void builtInFunctionNameWayCalc(WayPointList ends)
		{
			Alt39(ends);
		}

		public void keywordAsIdentifierWayCalc(WayPointList ends)
		{
			Alt40(ends);
		}

		/// <summary>
		/// Building entry for the Access rule. It reads the mark that Alt1 recorded: 0 builds a
		/// SELECT statement and 1 a qualified name. Any other value means the passes are out of
		/// step and raises an exception.
		/// </summary>
		public void Access()
		{
			int n;
			n = GetWayNode().Data;
			switch (n)
			{
				case 0:
					{
						SQLSelectStatement stmt;
						selectStatement(out stmt);
						// This mark comes from Opt1; 1 means a ';' follows and is taken with
						// Get().
						if (GetWayNode().Data == 1)
						{
							Get();
						}
					}
					break;
				case 1:
					{
						SQLQualifiedName qn;
						qualifiedName(out qn);
					}
					break;
				default:
					throw new Exception("Inadmissible value.");
			}
		}

		public void selectStatement(out SQLSelectStatement stmt)
		{
			// The statement node itself collects the subqueries, because queryExpression() fills
			// it as an SQLSubQueryExpressions.
			stmt = new SQLSelectStatement(SQLContext); // Create expression tree node
			queryExpression(stmt);
			// Mark from Opt2; 1 means an ORDER BY clause follows and is stored in stmt.OrderBy.
			if (GetWayNode().Data == 1)
			{
				orderByClause(out stmt.OrderBy);
			}
		}

		public void qualifiedName(out SQLQualifiedName qn)
		{
			qn = new SQLQualifiedName(SQLContext); // Create expression tree node
			AstTokenIdentifier identifier;

			// Each mark 1 from Iter1 stands for one "identifier separator" part; mark 0 ends the
			// loop.
			while (GetWayNode().Data == 1)
			{
				this.identifier(out identifier);
				// The separator choice from Alt2: either token is taken and not kept.
				switch (GetWayNode().Data)
				{
					case 0:
						Get();
						break;
					case 1:
						Get();
						break;
					default:
						throw new Exception("Inadmissible value.");
				}
				// Insert at position 0 stores the parts last-first: "a.b.c" ends as [c, b, a]
				// after the final identifier is inserted.
				qn.Insert(0, identifier);
			}
			this.identifier(out identifier);
			qn.Insert(0, identifier);
		}

		public void queryExpression(SQLSubQueryExpressions QueryExpressions)
		{
			SQLSubQueryExpression subQueryExpression;

			// The first subquery has no union operator; only the subqueries read in the loop below
			// get one.
			this.subQueryExpression(out subQueryExpression);

			if (subQueryExpression != null)
			{
				QueryExpressions.Add(subQueryExpression);
			}

			// One mark 1 per UNION recorded by Iter2.
			while (GetWayNode().Data == 1)
			{
				Get();
				// The UNION token text is read right after Get() and kept for the subquery that
				// follows.
				string unionOperator = t.val;
				bool all = false;

				// Mark from Opt3: 1 means ALL follows and is taken.
				if (GetWayNode().Data == 1)
				{
					Get();
					all = true;
				}
				this.subQueryExpression(out subQueryExpression);

				if (subQueryExpression != null)
				{
					QueryExpressions.Add(subQueryExpression);
					// UnionOperator and All go on the subquery to the right of the UNION, so "A
					// UNION ALL B" stores both on B.
					subQueryExpression.UnionOperator = unionOperator;
					subQueryExpression.All = all;
				}
			}
		}

		public void orderByClause(out SQLOrderByClause ob)
		{
			// The two Get() calls take ORDER and BY before the first item.
			ob = new SQLOrderByClause(SQLContext); // Create expression tree node
			Get();
			Get();
			SQLOrderByItem orderByItem;
			this.orderByItem(out orderByItem);
			ob.Add(orderByItem);

			// One mark 1 per extra item from Iter3, each after a ',' that the Get() below takes.
			while (GetWayNode().Data == 1)
			{
				Get();
				this.orderByItem(out orderByItem);
				ob.Add(orderByItem);
			}
		}

		public void subSelectStatement(out SQLSubSelectStatement stmt)
		{
			// Same building steps as selectStatement(), producing an SQLSubSelectStatement for
			// nested use.
			stmt = new SQLSubSelectStatement(SQLContext); // Create expression tree node
			queryExpression(stmt);
			if (GetWayNode().Data == 1)
			{
				orderByClause(out stmt.OrderBy);
			}
		}

		public void orderByItem(out SQLOrderByItem obi)
		{
			obi = new SQLOrderByItem(SQLContext); // Create expression tree node
			expression(out obi.Expression);
			// Opt5's mark: 1 means a direction word follows, and the next mark, from Alt3, says
			// which one.
			if (GetWayNode().Data == 1)
			{
				int n;
				n = GetWayNode().Data;

				switch (n)
				{
					case 0:
						// ASC is taken and leaves Sort at its default value.
						Get();
						break;
					case 1:
						Get();
						obi.Sort = SQLOrderByOrders.Desc; // descending order
						break;
					default:
						throw new Exception("Inadmissible value.");
				}
			}
		}

		/// <summary>
		/// A single AND chain is returned as it is; only when an OR follows is a new
		/// SQLExpressionOr made holding every operand.
		/// </summary>
		public void expression(out SQLExpressionItem ei)
		{
			// Local declaration:
			SQLExpressionOr expressionOr = null;

			// Functionality:
			expressionAnd(out ei);

			if (GetWayNode().Data == 1)
			{
				Get();

				// Example: "a OR b OR c" builds one SQLExpressionOr with the three items a, b and
				// c rather than nested pairs.
				expressionOr = new SQLExpressionOr(SQLContext);
				expressionOr.Add(ei);
				expressionAnd(out ei);
				expressionOr.Add(ei);

				while (GetWayNode().Data == 1)
				{
					Get();
					expressionAnd(out ei);
					expressionOr.Add(ei);
				}
			}
			// expressionOr stays null without any OR, so ei keeps the AND-chain result.
			if (expressionOr != null)
			{
				ei = expressionOr;
			}
		}

		public void subQueryExpression(out SQLSubQueryExpression subExpr)
		{
			// Every case below either sets subExpr or throws, so the null start value is never
			// returned by a valid pass.
			subExpr = null;

			switch (GetWayNode().Data)
			{
				case 0:
					querySpecification(out subExpr);
					break;
				case 1:
					// Case 1 takes '(' here and ')' after the nested queryExpression, which fills
					// a new SQLSubQueryExpressions.
					Get();
					subExpr = new SQLSubQueryExpressions(SQLContext);
					queryExpression(subExpr as SQLSubQueryExpressions);
					Get();
					break;

				default:
					throw new Exception("Inadmissible value.");
			}
		}

		/// <summary>
		/// Builds one SELECT block as SQLSubQuerySelectExpression. The four optional clauses are
		/// read from the Opt6 to Opt9 marks in the same order they were recorded.
		/// </summary>
		public void querySpecification(out SQLSubQueryExpression subExpr)
		{
			subExpr = new SQLSubQuerySelectExpression(SQLContext);
			selectClause(subExpr as SQLSubQuerySelectExpression);

			if (GetWayNode().Data == 1)
			{
				fromClause(out (subExpr as SQLSubQuerySelectExpression).From);
			}
			if (GetWayNode().Data == 1)
			{
				// WHERE is taken here; the condition goes into the Where field.
				Get();
				expressionLogical(out (subExpr as SQLSubQuerySelectExpression).Where);
			}

			if (GetWayNode().Data == 1)
			{
				groupByList(out (subExpr as SQLSubQuerySelectExpression).GroupBy);
			}

			if (GetWayNode().Data == 1)
			{
				// HAVING is taken here; the condition goes into the Having field.
				Get();
				expressionLogical(out (subExpr as SQLSubQuerySelectExpression).Having);
			}
		}

		public void selectClause(SQLSubQuerySelectExpression subExpr)
		{
			// Takes SELECT; the marks that follow come from Alt5, Opt10 and Alt6 in that order.
			Get();
			AccessSubQuerySelectExpressionExtender selectClause;
			SQLExpressionItem eiTop;

			int n = GetWayNode().Data;

			switch (n)
			{
				// Mark 0 is the empty branch of Alt5: no mode keyword, so SelectMode stays null.
				case 0: subExpr.SelectMode = null;
					break;

				case 1:
					Get();
					subExpr.SelectMode = new SQLSubQuerySelectModeAll(SQLContext);
					break;

				case 2:
					Get();
					subExpr.SelectMode = new SQLSubQuerySelectModeDistinct(SQLContext);
					break;

				case 3:
					Get();
					subExpr.SelectMode = new SQLSubQuerySelectModeDistinctRow(SQLContext);
					break;
				default:
					throw new Exception("Inadmissible value.");
			}

			// Mark from Opt10: 1 means TOP follows, with a count expression and an optional
			// PERCENT.
			if (GetWayNode().Data == 1)
			{
				Get();
				// The TOP node is stored on the subquery's Extender, cast to
				// AccessSubQuerySelectExpressionExtender.
				selectClause = subExpr.Extender as AccessSubQuerySelectExpressionExtender;
				expression(out eiTop);

				// Mark from Alt6: 0 builds a row-count TOP and 1 takes PERCENT and builds a
				// percentage TOP, both holding eiTop as Count.
				switch (GetWayNode().Data)
				{
					case 0:
						selectClause.Top = new SQLSubQueryTopRows(SQLContext);
						(selectClause.Top as SQLSubQueryTopRows).Count = eiTop;
						break;

					case 1:
						Get();
						selectClause.Top = new SQLSubQueryTopPercent(SQLContext);
						(selectClause.Top as SQLSubQueryTopPercent).Count = eiTop;
						break;

					default:
						throw new Exception("Inadmissible value.");
				}
			}
			// The select list is always built, even when empty.
			selectList(out subExpr.SelectItems);
		}

		public void fromClause(out SQLFromClause fc)
		{
			fc = new SQLFromClause(SQLContext);
			// Takes FROM; the mark after it, from Opt11, says whether a table source follows.
			Get();

			if (GetWayNode().Data == 1)
			{
				tableSource(fc);
			}
		}

		public void expressionLogical(out SQLExpressionItem ei)
		{
			expression(out ei);
		}

		public void groupByList(out SQLGroupByList gbc)
		{
			gbc = new SQLGroupByList(SQLContext);
			// The two Get() calls take GROUP and BY before the first grouping expression.
			Get();
			Get();
			SQLExpressionItem ei;
			expression(out ei);
			gbc.Add(ei);

			// One mark 1 per extra grouping expression, each after a ',' taken by Get().
			while (GetWayNode().Data == 1)
			{
				Get();
				expression(out ei);
				gbc.Add(ei);
			}
		}

		public void selectList(out SQLSelectItems selectList)
		{
			selectList = new SQLSelectItems(SQLContext);

			// Mark from Opt12: 0 leaves the list empty, 1 means at least one item.
			if (GetWayNode().Data == 1)
			{
				SQLSelectItem ei;
				selectItem(out ei);
				selectList.Add(ei);

				// Marks from Iter6, one per ',' item.
				while (GetWayNode().Data == 1)
				{
					Get();
					selectItem(out ei);
					selectList.Add(ei);
				}
			}
		}

		public void selectItem(out SQLSelectItem si)
		{
			si = null;

			// Reads the mark recorded by Alt7: 0 is '*', 1 is an object followed by token 308, 2
			// is an expression with an optional alias.
			switch (GetWayNode().Data)
			{
				case 0:
					Get();
					si = new SQLSelectItemAllColumns(SQLContext);
					break;

				case 1:
					si = new SQLSelectItemAllTableColumns(SQLContext);
					dbObject(out (si as SQLSelectItemAllTableColumns).DatabaseObject);
					// Takes token 308 after the object name.
					Get();
					break;

				case 2:
					si = new SQLSelectItemExpression(SQLContext);
					expression(out (si as SQLSelectItemExpression).Expression);
					// Mark from Opt13: 1 means AS and an alias follow; the Get() takes AS.
					if (GetWayNode().Data == 1)
					{
						Get();
						SQLAliasExpression aliExpr = new SQLAliasExpressionAsAlias(SQLContext);
						aliasExpression(aliExpr);
						(si as SQLSelectItemExpression).Alias = aliExpr;
					}
					break;
				default:
					throw new Exception("Inadmissible value.");
			}
		}

		/// <summary>
		/// The three nested tests replay the Opt14, Opt15 and Opt16 marks, outer first, so up to
		/// three prefix parts are read before the final identifier. Every part is inserted at
		/// position 0, which stores "a.b.c.d" as [d, c, b, a].
		/// </summary>
		public void dbObject(out SQLDatabaseObject o)
		{
			o = new SQLDatabaseObject(SQLContext);
			AstTokenIdentifier identifier;

			if (GetWayNode().Data == 1)
			{
				if (GetWayNode().Data == 1)
				{
					if (GetWayNode().Data == 1)
					{
						this.identifier(out identifier);
						o.Insert(0, identifier);
						// Takes the '.' after each prefix identifier.
						Get();
					}
					this.identifier(out identifier);
					o.Insert(0, identifier);
					Get();
				}
				this.identifier(out identifier);
				o.Insert(0, identifier);
				Get();
			}
			this.identifier(out identifier);
			o.Insert(0, identifier);
		}

		/// <summary>
		/// Reads Alt8's mark: 0 stores an identifier and 1 a string literal node as the alias.
		/// </summary>
		public void aliasExpression(SQLAliasExpression a)
		{
			int n;
			n = GetWayNode().Data;

			switch (n)
			{
				case 0:
					AstTokenIdentifier alias;
					identifier(out alias);
					a.Alias = alias;
					break;
				case 1:
					AstTokenString st;
					stringLiteral(out st);
					a.Alias = st;
					break;
				default:
					throw new Exception("Inadmissible value.");
			}
		}

		/// <summary>
		/// Adds the first source to the group, then one joined source per mark 1 from Iter7, each
		/// carrying its own JoinKind and JoinOn.
		/// </summary>
		public void tableSource(SQLFromGroup fi)
		{
			// Local declaration:
			SQLFromSource from;

			// Functionality:
			subTableSource(out from);
			fi.Add(from);
			while (GetWayNode().Data == 1)
			{
				joinedTable(out from);
				fi.Add(from);
			}
		}

		/// <summary>
		/// Reads Alt9's mark. Case 0 takes '(' and then reads Alt10's mark: a nested group closed
		/// by ')', or a subselect closed by ')' and followed by an alias. Case 1 builds a function
		/// source, case 2 an object source.
		/// </summary>
		public void subTableSource(out SQLFromSource fs)
		{
			int n;
			n = GetWayNode().Data;

			switch (n)
			{
				case 0:
					Get();

					switch (GetWayNode().Data)
					{
						case 0:
							fs = new SQLFromGroup(SQLContext);
							tableSource(fs as SQLFromGroup);
							Get();
							break;
						case 1:
							fs = new SQLFromQuery(SQLContext);
							// The subselect form only appears in the recorded marks when
							// ServerVersion was 4 or more in the first pass.
							subSelectStatement(out (fs as SQLFromQuery).SubQuery);
							Get();
							aliasObject(out fs.Alias);
							break;
						default:
							throw new Exception("Inadmissible value.");
					}
					break;
				case 1:
					fs = new SQLFromFunction(SQLContext);
					dbObject(out (fs as SQLFromFunction).FromFunction);
					// The two Get() calls around the parameters take '(' and ')'.
					Get();
					functionParametersList(out (fs as SQLFromFunction).FunctionParameters);
					Get();
					break;
				case 2:
					fs = new SQLFromObject(SQLContext);
					dbObject(out (fs as SQLFromObject).FromObj);
					// Mark from Opt17: 1 means an alias follows the object.
					if (GetWayNode().Data == 1)
					{
						aliasObject(out fs.Alias);
					}
					break;
				default:
					throw new Exception("Inadmissible value.");
			}
		}

		/// <summary>
		/// Reads Alt11's mark. Case 0 takes ',' and leaves JoinKind null, case 1 takes CROSS and
		/// JOIN, and case 2 reads the join kind, JOIN, a source, ON and a condition.
		/// </summary>
		public void joinedTable(out SQLFromSource js)
		{
			// Local declaration
			SQLJoinKind joinKind;

			// Functionality:
			int n = GetWayNode().Data;
			switch (n)
			{
				case 0:
					Get();
					subTableSource(out js);
					js.JoinKind = null;
					break;
				case 1:
					Get();
					Get();
					subTableSource(out js);
					js.JoinKind = new SQLJoinKindCross(SQLContext);
					break;
				case 2:
					joinKind = null;
					// Alt12's mark: 0 means a kind word follows, 1 means JOIN came alone and is
					// built as SQLJoinKindInner.
					int n3 = GetWayNode().Data;
					switch (n3)
					{
						case 0: {
							// Alt13's mark: 0 is INNER, 1 is LEFT, RIGHT or FULL with optional
							// OUTER.
							int n1 = GetWayNode().Data;
							switch (n1)
							{
								case 0:
									Get();
									joinKind = new SQLJoinKindInner(SQLContext);
									break;
								case 1: {
									int n2 = GetWayNode().Data;
									switch (n2)
									{
										case 0:
											Get();
											joinKind = new SQLJoinKindLeft(SQLContext);
											break;
										case 1:
											Get();
											joinKind = new SQLJoinKindRight(SQLContext);
											break;
										case 2:
											Get();
											joinKind = new SQLJoinKindFull(SQLContext);
											break;
										default:
											throw new Exception("Inadmissible value.");
									}
									// Opt18's mark: 1 takes OUTER and sets Outer on the kind node
									// through SQLJoinKindOuter.
									if (GetWayNode().Data == 1)
									{
										Get();
										(joinKind as SQLJoinKindOuter).Outer = true;
									}
									break;
								}
								default:
									throw new Exception("Inadmissible value.");
							}
							break;
						}
						case 1:
							joinKind = new SQLJoinKindInner(SQLContext);
							break;
						default:
							throw new Exception("Inadmissible value.");
					}
					// Takes JOIN; the next mark, from Alt15, picks a plain source or an inner
					// group with its own joins.
					Get();
					switch (GetWayNode().Data)
					{
						case 0:
							subTableSource(out js);
							break;
						case 1:
							js = new SQLFromGroup(SQLContext);
							tableSourceInner(js as SQLFromGroup);
							break;
						default:
							throw new Exception("Inadmissible value.");
					}
					// The join kind is set only after the source is built, because both branches
					// create js.
					js.JoinKind = joinKind;
					// Takes ON before the join condition.
					Get();
					expressionLogical(out js.JoinOn);
					break;
				default:
					throw new Exception("Inadmissible value.");
			}
		}

		/// <summary>
		/// Reads Alt16's mark: 0 takes AS and builds SQLAliasObjectAsAlias, 1 builds
		/// SQLAliasObjectAlias without taking a token. The identifier follows in both cases.
		/// </summary>
		public void aliasObject(out SQLAliasObjectAlias a)
		{
			switch (GetWayNode().Data)
			{
				case 0:
					Get();
					a = new SQLAliasObjectAsAlias(SQLContext);
					break;
				case 1:
					a = new SQLAliasObjectAlias(SQLContext);
					break;
				default:
					throw new Exception("Inadmissible value.");
			}
			identifier(out a.Alias);
		}

		/// <summary>
		/// Mark 0 from Opt19 leaves the list empty; 1 reads the first parameter and then one more
		/// per Iter8 mark.
		/// </summary>
		public void functionParametersList(out AstNodeWithList parameters)
		{
			// Local declaration:
			parameters = new AstNodeWithList(SQLContext);

			// Functionality:
			if (GetWayNode().Data == 1)
			{
				SQLExpressionItem eExp;
				expression(out eExp);
				parameters.Add(eExp);
				while (GetWayNode().Data == 1)
				{
					Get();
					expression(out eExp);
					parameters.Add(eExp);
				}
			}
		}

		// tableSourceInner = subTableSource joinedTable { joinedTable } .
		public void tableSourceInner(SQLFromGroup fi)
		{
			// Local declaration
			SQLFromSource from;

			// The first source and one joined table are read without any mark, since the rule
			// requires them; further joins follow Iter9's marks.
			subTableSource(out from);
			fi.Add(from);
			joinedTable(out from);
			fi.Add(from);
			while (GetWayNode().Data == 1)
			{
				joinedTable(out from);
				fi.Add(from);
			}
		}

		/// <summary>
		/// Reads Alt17's mark. 0 keeps t.val as it is, 1 marks the name as quoted, 2 first takes
		/// the keyword through keywordAsIdentifier() and then uses t.val.
		/// </summary>
		public void identifier(out AstTokenIdentifier id)
		{
			switch (GetWayNode().Data)
			{
				case 0:
					Get();
					id = new AstTokenIdentifier(SQLContext, t.val, false);
					break;
				case 1:
					Get();
					// Drops the first and last character of the token text: a token of 8
					// characters yields its middle 6.
					id = new AstTokenIdentifier(SQLContext, t.val.Substring(1, t.val.Length - 2), true);
					break;
				case 2:
					keywordAsIdentifier();
					id = new AstTokenIdentifier(SQLContext, t.val, false);
					break;
				default:
					throw new Exception("Inadmissible value.");
			}
		}

		// stringLiteral = stringLiteralToken .
		public void stringLiteral(out AstTokenString sl)
		{
			// Takes token 6 and keeps its text unchanged as an AstTokenString.
			Get();
			sl = new AstTokenString(SQLContext, t.val);
		}

		// expressionsList = expression { ',' expression } .

		public void expressionsList(out SQLExpressionList el)
		{
			// Builds the value list of an IN: one expression, then one more per Iter10 mark.
			el = new SQLExpressionList(SQLContext);
			SQLExpressionItem expr;
			expression(out expr);
			el.Add(expr);
			while (GetWayNode().Data == 1)
			{
				Get();
				expression(out expr);
				el.Add(expr);
			}
		}

		/// <summary>
		/// The SQLExpressionAnd is created only at the first AND, so a lone operand is returned as
		/// it is; "a AND b AND c" becomes one node with three items.
		/// </summary>
		public void expressionAnd(out SQLExpressionItem ei)
		{
			// Local declaration
			SQLExpressionAnd expressionAnd = null;

			// Functionality:
			expressionNot(out ei);

			while (GetWayNode().Data == 1)
			{
				Get();
				if (expressionAnd == null)
				{
					expressionAnd = new SQLExpressionAnd(SQLContext);
					expressionAnd.Add(ei);
				}
				expressionNot(out ei);
				expressionAnd.Add(ei);
			}
			if (expressionAnd != null)
			{
				ei = expressionAnd;
			}
		}

		// expressionNot = NOT expressionNot | expressionCompare .
		public void expressionNot(out SQLExpressionItem ei)
		{
			// Case 0 takes NOT, builds the inner expression recursively and wraps it in
			// SQLExpressionNot; "NOT NOT x" gives two nested wrappers.
			switch (GetWayNode().Data)
			{
				case 0:
					Get();
					expressionNot(out ei);
					ei = new SQLExpressionNot(SQLContext, ei);
					break;
				case 1:
					expressionCompare(out ei);
					break;
				default:
					throw new Exception("Inadmissible value.");
			}
		}

		// expressionCompare = ( expressionAdd ) { expressionCompareRightPart }
		//                  | { expressionCompareRightPart } .
		public void expressionCompare(out SQLExpressionItem ei)
		{
			// Case 0 is the form with no left operand: ei starts null, so the first right part
			// builds its node with a null left side. Case 1 starts from an additive expression.
			switch (GetWayNode().Data)
			{
				case 0:
					ei = null;
					expressionCompareRightPart(ref ei);
					// Each further right part wraps the whole result so far, so "a = b IS NULL"
					// puts the comparison inside the IS NULL node.
					while (GetWayNode().Data == 1)
					{
						expressionCompareRightPart(ref ei);
					}
					break;

				case 1:
					expressionAdd(out ei);

					while (GetWayNode().Data == 1)
					{
						expressionCompareRightPart(ref ei);
					}
					break;
				default:
					throw new Exception("Inadmissible value.");
			}
		}

		// expressionCompareRightPart =
		//        ( comparisonOperator expressionAdd )
		//        | ( IS [ NOT ] NULL )
		//        | ( [ NOT ] LIKE expressionAdd [ ESCAPE expressionAdd ] )
		//        | ( [ NOT ] BETWEEN expressionAdd AND expressionAdd )
		//        | ( [ NOT ] IN ( SetOfValues ) ) .
		public void expressionCompareRightPart(ref SQLExpressionItem ei)
		{
			// < INPUT SECTION: Local declaration
			SQLOperator oper;
			SQLExpressionItem subExpr;

			// Special operators
			SQLExpressionLikeTemplate likeTemplate;
			SQLExpressionBetween between;
			SQLExpressionIn inExpression;
			bool HaveNot = false;

			// < PROCESSING SECTION:
			int n = GetWayNode().Data;
			// Reads Alt20's mark and replaces ei with a node that holds the previous ei as its
			// left side.
			switch (n)
			{

				case 0:
					comparisonOperator(out oper);
					expressionAdd(out subExpr);
					// A comparison builds a binary node from the current ei, the operator and the
					// right operand.
					ei = new SQLExpressionOperatorBinary(SQLContext, ei, oper, subExpr);
					break;

				case 1:
					Get();
					// Case 1 takes IS, wraps ei, and then reads Opt20's mark for NOT; the last
					// Get() takes NULL.
					ei = new SQLExpressionIsNull(SQLContext, ei);
					if (GetWayNode().Data == 1)
					{
						Get();
						(ei as SQLExpressionIs).HaveNot = true;
					}
					Get();
					break;

				case 2:
					likeTemplate = new SQLExpressionLikeTemplate(SQLContext);
					likeTemplate.LExpression = ei;
					ei = likeTemplate;
					// Opt21's mark: 1 takes NOT and sets HaveNot on the LIKE node.
					if (GetWayNode().Data == 1)
					{
						Get();
						likeTemplate.HaveNot = true;
					}
					// Takes LIKE; the operator text is set to the fixed "Like" rather than the
					// token text.
					Get();
					likeTemplate.LikeOperator = "Like";
					expressionAdd(out likeTemplate.Like);
					// Opt22's mark: 1 takes ESCAPE and parses the escape expression.
					if (GetWayNode().Data == 1)
					{
						Get();
						expressionAdd(out likeTemplate.Escape);
					}
					break;

				case 3:
					between = new SQLExpressionBetween(SQLContext);
					between.LExpression = ei;
					ei = between;
					// Opt23's mark: 1 takes NOT. The Get() calls below take BETWEEN and then the
					// AND between Min and Max.
					if (GetWayNode().Data == 1)
					{
						Get();
						between.HaveNot = true;
					}
					Get();
					expressionAdd(out between.Min);
					Get();
					expressionAdd(out between.Max);
					break;

				case 4:
					// Opt24's mark: NOT is remembered in HaveNot because the IN node is not
					// created until the list kind is known.
					if (GetWayNode().Data == 1)
					{
						Get();
						HaveNot = true;
					}
					// The two Get() calls take IN and '('.
					Get();
					Get();
					inExpression = null;

					// Alt21's mark: 0 builds SQLExpressionInSubQuery, 1 builds SQLExpressionInSet,
					// both with the previous ei as the left side.
					switch (GetWayNode().Data)
					{
						case 0:
							inExpression = new SQLExpressionInSubQuery(SQLContext, ei);
							ei = inExpression;
							subSelectStatement(out (inExpression as SQLExpressionInSubQuery).SubQuery);
							break;

						case 1:
							inExpression = new SQLExpressionInSet(SQLContext, ei);
							ei = inExpression;
							expressionsList(out (inExpression as SQLExpressionInSet).SetItems);
							break;

						default:
							throw new Exception("Inadmissible value.");
					}
					inExpression.HaveNot = HaveNot;
					// Takes the closing ')' of the IN list.
					Get();
					break;

				default:
					throw new Exception("Inadmissible value.");
			}
		}

		/// <summary>
		/// All six cases only take the token; the operator node is built afterwards from t.val, so
		/// the mark only has to be in range.
		/// </summary>
		public void comparisonOperator(out SQLOperator o)
		{
			switch (GetWayNode().Data)
			{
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
				default:
					throw new Exception("Inadmissible value.");
			}
			o = new SQLOperator(SQLContext, t.val);
		}

		/// <summary>
		/// Builds a left-leaning chain: "a - b + c" becomes ((a - b) + c), one binary node per
		/// operator mark from Iter14.
		/// </summary>
		public void expressionAdd(out SQLExpressionItem ei)
		{
			// Local declaration
			SQLOperator oper;
			SQLExpressionItem subExpr;

			expressionFactor(out ei);

			while (GetWayNode().Data == 1)
			{
				int n1;
				n1 = GetWayNode().Data;
				// Alt23's mark; every case just takes the token, and the text becomes the
				// operator.
				switch (n1)
				{
					case 0:
						Get();
						break;
					case 1:
						Get();
						break;
					case 2:
						Get();
						break;
					default:
						throw new Exception("Inadmissible value.");
				}
				oper = new SQLOperator(SQLContext, t.val);
				expressionFactor(out subExpr);
				// The new binary node holds the previous result as its left side, which makes the
				// chain left-leaning.
				ei = new SQLExpressionOperatorBinary(SQLContext, ei, oper, subExpr);
			}
		}

		/// <summary>
		/// Same left-leaning chain as expressionAdd() over unary operands: "a * b / c" becomes ((a
		/// * b) / c).
		/// </summary>
		public void expressionFactor(out SQLExpressionItem ei)
		{
			// Local declaration
			SQLOperator oper;
			SQLExpressionItem subExpr;

			expressionUnary(out ei);

			while (GetWayNode().Data == 1)
			{
				int n1;
				n1 = GetWayNode().Data;

				// Alt24's mark; all five cases take the token alike.
				switch (n1)
				{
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

					default:
						throw new Exception("Inadmissible value.");
				} // switch

				oper = new SQLOperator(SQLContext, t.val);
				expressionUnary(out subExpr);
				ei = new SQLExpressionOperatorBinary(SQLContext, ei, oper, subExpr);
			}
		}

		// expressionUnary = ( PLUS | MINUS ) expressionUnary | expressionTerm .
		public void expressionUnary(out SQLExpressionItem ei)
		{
			// Alt25's mark: 0 is a sign and 1 is a term. A sign builds a prefix node whose
			// LExpression is parsed recursively, so "-+x" nests two prefix nodes.
			int n;
			n = GetWayNode().Data;
			switch (n)
			{
				case 0:
					int n1;
					n1 = GetWayNode().Data;
					// Alt26's mark; both signs are taken the same way and t.val supplies the
					// operator.
					switch (n1)
					{
						case 0:
							Get();
							break;
						case 1:
							Get();
							break;
						default:
							throw new Exception("Inadmissible value.");
					}
					ei = new SQLExpressionOperatorPrefix(SQLContext, t.val);
					expressionUnary(out (ei as SQLExpressionExpressionItem).LExpression);
					break;

				case 1:
					expressionTerm(out ei);
					break;

				default:
					throw new Exception("Inadmissible value.");
			} // switch
		}

		/// <summary>
		/// Reads Alt27's mark and builds the matching term node; the numbers 0 to 9 follow the
		/// order of Alt27's branches.
		/// </summary>
		public void expressionTerm(out SQLExpressionItem ei)
		{
			AstTokenIdentifier identifier;

			int n;
			n = GetWayNode().Data;
			switch (n)
			{
				case 0:
					// Case 0 takes '(' and ')' around the expression and wraps it in
					// SQLExpressionBrackets.
					Get();
					expression(out ei);
					Get();
					ei = new SQLExpressionBrackets(SQLContext, ei);
					break;
				case 1:
					constant(out ei);
					break;
				case 2:
					ei = new SQLExpressionColumn(SQLContext);
					dbColumn(out (ei as SQLExpressionColumn).Column);
					break;
				case 3:
					SQLAggregateFunction(out ei);
					break;
				case 4:
					ei = new SQLExpressionFunction(SQLContext);
					SQLfunction(out (ei as SQLExpressionFunction).SQLFunction);
					break;
				case 5:
					ei = new SQLExpressionSelect(SQLContext);
					// Case 5 takes '(' and ')' around a subselect and stores it in
					// SQLExpressionSelect.SubQuery.
					Get();
					subSelectStatement(out (ei as SQLExpressionSelect).SubQuery);
					Get();
					break;
				case 6:
					// Case 6 takes EXISTS and '(' before the subselect and ')' after it.
					Get();
					Get();
					ei = new SQLExpressionExists(SQLContext);
					subSelectStatement(out (ei as SQLExpressionExists).SubQuery);
					Get();
					break;
				case 7:
					// Case 7 takes the marker token and always uses "?" as the Symbol; the Opt25
					// mark decides whether a number Name follows.
					Get();
					ei = new SQLExpressionParameter(SQLContext);
					(ei as SQLExpressionParameter).Symbol = new AstTokenSymbol(SQLContext, "?");
					if (GetWayNode().Data == 1)
					{
						Get();
						(ei as SQLExpressionParameter).Name = new AstTokenNumber(SQLContext, t.val);
					}
					break;
				case 8:
					// Case 8 takes token 326 and uses ":" as the Symbol; the Alt28 mark picks an
					// identifier or a number as the Name.
					Get();
					ei = new SQLExpressionParameter(SQLContext);
					(ei as SQLExpressionParameter).Symbol = new AstTokenSymbol(SQLContext, ":");
					int n2;
					n2 = GetWayNode().Data;
					switch (n2)
					{
						case 0:
							this.identifier(out identifier);
							(ei as SQLExpressionParameter).Name = identifier;
							break;
						case 1:
							Get();
							(ei as SQLExpressionParameter).Name = new AstTokenNumber(SQLContext, t.val);
							break;
						default:
							throw new Exception("Inadmissible value.");
					}
					break;
				case 9:
					// Case 9 takes token 327 and uses "@" as the Symbol; the Alt29 mark picks an
					// identifier or a number as the Name.
					Get();
					ei = new SQLExpressionParameter(SQLContext);
					(ei as SQLExpressionParameter).Symbol = new AstTokenSymbol(SQLContext, "@");
					int n3;
					n3 = GetWayNode().Data;
					switch (n3)
					{
						case 0:
							this.identifier(out identifier);
							(ei as SQLExpressionParameter).Name = identifier;
							break;
						case 1:
							Get();
							(ei as SQLExpressionParameter).Name = new AstTokenNumber(SQLContext, t.val);
							break;
						default:
							throw new Exception("Inadmissible value.");
					}
					break;
				default:
					throw new Exception("Inadmissible value.");
			} // switch
		}

		/// <summary>
		/// Reads Alt30's mark; every case takes one token except case 3, which goes through
		/// stringLiteral(). Cases 0, 1 and 4 keep t.val as a number, case 9 as a string, and cases
		/// 2 and 5 to 8 store fixed keyword text.
		/// </summary>
		public void constant(out SQLExpressionItem ei)
		{
			ei = new SQLExpressionConstant(SQLContext);
			int n;
			n = GetWayNode().Data;
			switch (n)
			{
				case 0:
					Get();
					(ei as SQLExpressionConstant).AddNumber(t.val, false, 2);
					break;
				case 1:
					Get();
					(ei as SQLExpressionConstant).AddNumber(t.val, false, 2);
					break;
				case 2:
					Get();
					(ei as SQLExpressionConstant).AddKeyword("Null", false, 2);
					break;
				case 3:
					AstTokenString st;
					stringLiteral(out st);
					(ei as SQLExpressionConstant).Add(st);
					break;
				case 4:
					Get();
					(ei as SQLExpressionConstant).AddNumber(t.val, false, 2);
					break;
				case 5:
					Get();
					(ei as SQLExpressionConstant).AddKeyword("Yes", false, 2);
					break;
				case 6:
					Get();
					(ei as SQLExpressionConstant).AddKeyword("No", false, 2);
					break;
				case 7:
					Get();
					(ei as SQLExpressionConstant).AddKeyword("True", false, 2);
					break;
				case 8:
					Get();
					(ei as SQLExpressionConstant).AddKeyword("False", false, 2);
					break;
				case 9:
					Get();
					(ei as SQLExpressionConstant).AddString(t.val, false, 2);
					break;
				default:
					throw new Exception("Inadmissible value.");
			}
		}

		/// <summary>
		/// The four nested tests replay the Opt26 to Opt29 marks, outer first, so up to four prefix
		/// parts are read before the final identifier. Each is inserted at position 0, so "a.b.c"
		/// is stored as [c, b, a].
		/// </summary>
		public void dbColumn(out SQLObjectColumn c)
		{
			c = new SQLObjectColumn(SQLContext);
			AstTokenIdentifier alias;

			if (GetWayNode().Data == 1)
			{
				if (GetWayNode().Data == 1)
				{
					if (GetWayNode().Data == 1)
					{
						if (GetWayNode().Data == 1)
						{
							identifier(out alias);
							c.Insert(0, alias);
							int n2;
							n2 = GetWayNode().Data;
							// Separator from Alt31 to Alt34: PERIOD or '\' is taken and not kept.
							switch (n2)
							{
								case 0:
									Get();
									break;
								case 1:
									Get();
									break;
								default:
									throw new Exception("Inadmissible value.");
							}
						}
						identifier(out alias);
						c.Insert(0, alias);
						int n3;
						n3 = GetWayNode().Data;
						switch (n3)
						{
							case 0:
								Get();
								break;
							case 1:
								Get();
								break;
							default:
								throw new Exception("Inadmissible value.");
						}
					}
					identifier(out alias);
					c.Insert(0, alias);
					int n4;
					n4 = GetWayNode().Data;
					switch (n4)
					{
						case 0:
							Get();
							break;
						case 1:
							Get();
							break;
						default:
							throw new Exception("Inadmissible value.");
					}
				}
				identifier(out alias);
				c.Insert(0, alias);
				switch (GetWayNode().Data)
				{
					case 0:
						Get();
						break;
					case 1:
						Get();
						break;
					default:
						throw new Exception("Inadmissible value.");
				}
			}
			identifier(out alias);
			c.Insert(0, alias);
		}

		/// <summary>
		/// Reads Alt35's mark. Case 0 takes one of the eight names from Alt36, then '(' expression
		/// ')'. Case 1 takes COUNT and '(' and then reads Alt37's mark.
		/// </summary>
		public void SQLAggregateFunction(out SQLExpressionItem ei)
		{
			SQLExpressionAggregate ea;
			SQLQualifiedName qn;

			int n;
			n = GetWayNode().Data;

			switch (n)
			{
				case 0:
					int n1;
					n1 = GetWayNode().Data;

					switch (n1)
					{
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
						default:
							throw new Exception("Inadmissible value.");
					} // switch

					// The function name is a one-part SQLQualifiedName built from t.val while the
					// name token is still the one just taken.
					qn = new SQLQualifiedName(SQLContext);
					qn.Add(new AstTokenIdentifier(SQLContext, t.val, false));
					ea = new SQLExpressionAggregate(SQLContext);
					ei = ea;
					ea.FuncName = qn;
					// Takes '(' before the argument; the Get() after the expression takes ')'.
					Get();
					expression(out ea.Param);
					Get();
					break;

				case 1:
					Get();
					qn = new SQLQualifiedName(SQLContext);
					qn.Add(new AstTokenIdentifier(SQLContext, t.val, false));
					// Takes '(' after COUNT.
					Get();

					switch (GetWayNode().Data)
					{
						case 0:
							// COUNT(*) takes '*' and leaves Param unset.
							Get();
							ea = new SQLExpressionAggregate(SQLContext);
							ei = ea;
							ea.FuncName = qn;
							break;

						case 1:
							ea = new SQLExpressionAggregate(SQLContext);
							ei = ea;
							ea.FuncName = qn;
							expression(out ea.Param);
							break;
						default:
							throw new Exception("Inadmissible value.");
					}
					// Takes the ')' that closes COUNT in either case.
					Get();
					break;
				default:
					throw new Exception("Inadmissible value.");
			}
		}

		/// <summary>
		/// Reads Alt38's mark to fill FunctionName from an object name or a built-in keyword, then
		/// takes '(' and ')' around the parameter list.
		/// </summary>
		public void SQLfunction(out SQLFunction func)
		{
			func = new SQLFunction(SQLContext);

			switch (GetWayNode().Data)
			{
				case 0:
					dbObject(out func.FunctionName);
					break;
				case 1:
					builtInFunctionName(out func.FunctionName);
					break;
				default:
					throw new Exception("Inadmissible value.");
			}

			Get();
			functionParametersList(out func.FunctionParameters);
			Get();
		}

		//builtInFunctionName = ALL | ASC | BITNOT | DATE | DAY | DISTINCT | FIRST | HOUR | INT
		//       | LAST | LEFT | MINUTE | MONTH | NOT | RIGHT | SECOND | SPACE | STRING | TIME | TRIM | YEAR .
		public void builtInFunctionName(out SQLDatabaseObject qn)
		{
			// Reads Alt39's mark; each case takes the keyword token and stores a fixed spelling
			// rather than the token text.
			qn = new SQLDatabaseObject(SQLContext);

			switch (GetWayNode().Data)
			{
				case 0:
					Get();
					qn.AddKeyword("All", false, 2);
					break;
				case 1:
					Get();
					qn.AddKeyword("Asc", false, 2);
					break;
				case 2:
					Get();
					qn.AddKeyword("BNot", false, 2);
					break;
				case 3:
					Get();
					qn.AddKeyword("Date", false, 2);
					break;
				case 4:
					Get();
					qn.AddKeyword("Day", false, 2);
					break;
				case 5:
					Get();
					qn.AddKeyword("Distinct", false, 2);
					break;
				case 6:
					Get();
					qn.AddKeyword("First", false, 2);
					break;
				case 7:
					Get();
					qn.AddKeyword("Hour", false, 2);
					break;
				case 8:
					Get();
					qn.AddKeyword("Int", false, 2);
					break;
				case 9:
					Get();
					qn.AddKeyword("Last", false, 2);
					break;
				case 10:
					Get();
					qn.AddKeyword("Left", false, 2);
					break;
				case 11:
					Get();
					qn.AddKeyword("Minute", false, 2);
					break;
				case 12:
					Get();
					qn.AddKeyword("Month", false, 2);
					break;
				case 13:
					Get();
					qn.AddKeyword("Not", false, 2);
					break;
				case 14:
					Get();
					qn.AddKeyword("Right", false, 2);
					break;
				case 15:
					Get();
					qn.AddKeyword("Second", false, 2);
					break;
				case 16:
					Get();
					qn.AddKeyword("Space", false, 2);
					break;
				case 17:
					Get();
					qn.AddKeyword("String", false, 2);
					break;
				case 18:
					Get();
					qn.AddKeyword("Time", false, 2);
					break;
				case 19:
					Get();
					qn.AddKeyword("Trim", false, 2);
					break;
				case 20:
					Get();
					qn.AddKeyword("Year", false, 2);
					break;
				default:
					throw new Exception("Inadmissible value.");
			}
		}

		/// <summary>
		/// Only takes the token. identifier() reads t.val afterwards, so each of the 14 cases can
		/// be the same Get().
		/// </summary>
		public void keywordAsIdentifier()
		{
			switch (GetWayNode().Data)
			{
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
				default:
					throw new Exception("Inadmissible value.");
			}
		}

		/// <summary>
		/// Each override pair runs the path-recording method and the tree-building method of the
		/// same rule, so the marks the first records are the ones the second reads.
		/// </summary>
		public override void ParseSelectWayCalc(WayPointList ways)
		{
			selectStatementWayCalc(ways);
		}

		/// <summary>
		/// Builds a whole SELECT statement, including an optional ORDER BY.
		/// </summary>
		public override SQLSelectStatement ParseSelect()
		{
			SQLSelectStatement stmt;
			selectStatement(out stmt);
			return stmt;
		}

		public override void ParseObjectNameWayCalc(WayPointList ways)
		{
			// Records the marks for a database object name of up to four parts.
			dbObjectWayCalc(ways);
		}

		/// <summary>
		/// Builds the object name from the marks recorded by ParseObjectNameWayCalc.
		/// </summary>
		public override SQLDatabaseObject ParseObjectName()
		{
			SQLDatabaseObject o;
			dbObject(out o);
			return o;
		}

		/// <summary>
		/// Records the marks for a full expression including OR and AND chains.
		/// </summary>
		public override void ParseExpressionWayCalc(WayPointList ways)
		{
			expressionWayCalc(ways);
		}
		public override SQLExpressionItem ParseExpression()
		{
			SQLExpressionItem ei;
			expression(out ei);
			return ei;
		}

		/// <summary>
		/// Records the marks for one select list item.
		/// </summary>
		public override void ParseSelectItemWayCalc(WayPointList ways)
		{
			selectItemWayCalc(ways);
		}

		public override SQLSelectItem ParseSelectItem()
		{
			SQLSelectItem si;
			selectItem(out si);
			return si;
		}

		/// <summary>
		/// Logical expressions use the same grammar as expressions.
		/// </summary>
		public override void ParseLogicalExpressionWayCalc(WayPointList ways)
		{
			expressionLogicalWayCalc(ways);
		}

		public override SQLExpressionItem ParseLogicalExpression()
		{
			SQLExpressionItem ei;
			expressionLogical(out ei);
			return ei;
		}

		/// <summary>
		/// A from-source entry covers one source with no following joins.
		/// </summary>
		public override void ParseFromSourceWayCalc(WayPointList ways)
		{
			subTableSourceWayCalc(ways);
		}

		/// <summary>
		/// Builds the single source from the marks recorded by ParseFromSourceWayCalc.
		/// </summary>
		public override SQLFromSource ParseFromSource()
		{
			SQLFromSource fs;
			subTableSource(out fs);
			return fs;
		}

		/// <summary>
		/// Records the marks for a single identifier: plain, quoted or a keyword used as a name.
		/// </summary>
		public override void ParseIdentifierWayCalc(WayPointList ways)
		{
			identifierWayCalc(ways);
		}

		public override AstTokenIdentifier ParseIdentifier()
		{
			AstTokenIdentifier ti;
			identifier(out ti);
			return ti;
		}
	}
}
