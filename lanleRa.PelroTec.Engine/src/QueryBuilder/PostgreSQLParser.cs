/*
 * Works out, for a PostgreSQL query grammar, every way a parse can go on through optional,
 * alternative and repeated parts. The paths still alive travel in a WayPointList named ends, which
 * each method takes, extends and hands back in place. Optional parts keep a copy of the incoming
 * paths as the skip branch and merge it back in after the taken branch. Alternatives run each
 * branch from the same saved paths and gather the results, and repetitions loop until no path is
 * left, saving each finished pass. Every method marks its chosen branch with AddWayNode by index
 * and borrows its scratch lists from Helpers.WayPointListCache.
 */
using System.Collections.Generic;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	internal partial class PostgreSQLParser : BaseParser
	{
		/// <summary>
		/// Backing list for ComparisonOperators, created empty by the constructor so the getter
		/// returns a list even before any assignment.
		/// </summary>
		private List<string> _comparisonOperators;
		/// <summary>
		/// Reads return the backing list itself; assignment is passed to SetComparisonOperators
		/// rather than written to _comparisonOperators here.
		/// </summary>
		public List<string> ComparisonOperators
		{
			get => _comparisonOperators;
			set => SetComparisonOperators(value);
		}

		/// <summary>
		/// Hands scanner and context to BaseParser and gives ComparisonOperators an empty list to
		/// start from.
		/// </summary>
		public PostgreSQLParser(BaseScanner scanner, BaseSQLContext sqlContext) : base(scanner, sqlContext)
		{
			_comparisonOperators = new List<string>();
		}



		/// <summary>
		/// Optional single token 25. Skipping paths get way node 0. When CheckLAToken accepts 25
		/// for ends, the taking paths get way node 1 and consume it through Expect, and both sets
		/// end up in ends.
		/// </summary>
		protected  void Opt1(WayPointList ends)
		{
			// With no live path there is nothing to extend, so the method returns before borrowing
			// a pooled list; every method below opens with the same guard.
			if (ends.Count == 0) { return; }
			{ 
			// Borrowed scratch list; the finally block gives it back to Helpers.WayPointListCache
			// even if a nested call throws, so every Get is matched by a Put.
			WayPointList holdEnds7 = Helpers.WayPointListCache.Get(); 
			try 
			{ 
			// The skip branch is copied before ends is advanced, so it still holds the paths as
			// they were on entry.
			holdEnds7.CopyFrom(ends); 
			AddWayNode(holdEnds7, 0); 
			if (CheckLAToken(ends, new int[] { 25 }))  
			{ 
				AddWayNode(ends, 1); 
				Expect(ends, 25); 
			} 
			// The skip paths are added back whether or not 25 was taken, so the result covers both
			// outcomes.
			ends.AddFrom(holdEnds7);
			} 
			finally 
			{ 
			Helpers.WayPointListCache.Put(holdEnds7);
			} 
			} 
		}



		/// <summary>
		/// Optional part entered on token 28: way node 0 marks skipping it, and way node 1 marks
		/// handing the same ends list to orderByClauseWayCalc, which advances it in place.
		/// </summary>
		protected  void Opt2(WayPointList ends)
		{
			// [ SortClause ] 
			if (ends.Count == 0) { return; }
			{ 
			WayPointList holdEnds11 = Helpers.WayPointListCache.Get(); 
			try 
			{ 
			holdEnds11.CopyFrom(ends); 
			AddWayNode(holdEnds11, 0); 
			if (CheckLAToken(ends, new int[] { 28 }))  
			{ 
				AddWayNode(ends, 1); 
				orderByClauseWayCalc(ends); 
			} 
			ends.AddFrom(holdEnds11);
			} 
			finally 
			{ 
			Helpers.WayPointListCache.Put(holdEnds11);
			} 
			} 
		}



		/// <summary>
		/// Optional part entered on token 26 and parsed by limitClauseWayCalc, with the same skip
		/// and take marking as Opt2.
		/// </summary>
		protected  void Opt3(WayPointList ends)
		{
			// [ LimitClause] 
			if (ends.Count == 0) { return; }
			{ 
			WayPointList holdEnds16 = Helpers.WayPointListCache.Get(); 
			try 
			{ 
			holdEnds16.CopyFrom(ends); 
			AddWayNode(holdEnds16, 0); 
			if (CheckLAToken(ends, new int[] { 26 }))  
			{ 
				AddWayNode(ends, 1); 
				limitClauseWayCalc(ends); 
			} 
			ends.AddFrom(holdEnds16);
			} 
			finally 
			{ 
			Helpers.WayPointListCache.Put(holdEnds16);
			} 
			} 
		}



		/// <summary>
		/// Optional part entered on token 27 and parsed by offsetClauseWayCalc, with skip marked 0
		/// and take marked 1.
		/// </summary>
		protected  void Opt4(WayPointList ends)
		{
			// [ OffsetClause] 
			if (ends.Count == 0) { return; }
			{ 
			WayPointList holdEnds19 = Helpers.WayPointListCache.Get(); 
			try 
			{ 
			holdEnds19.CopyFrom(ends); 
			AddWayNode(holdEnds19, 0); 
			if (CheckLAToken(ends, new int[] { 27 }))  
			{ 
				AddWayNode(ends, 1); 
				offsetClauseWayCalc(ends); 
			} 
			ends.AddFrom(holdEnds19);
			} 
			finally 
			{ 
			Helpers.WayPointListCache.Put(holdEnds19);
			} 
			} 
		}



		/// <summary>
		/// Optional single token 25, same shape as Opt1: skip with way node 0, or take and consume
		/// 25 with way node 1.
		/// </summary>
		protected  void Opt5(WayPointList ends)
		{
			if (ends.Count == 0) { return; }
			{ 
			WayPointList holdEnds39 = Helpers.WayPointListCache.Get(); 
			try 
			{ 
			holdEnds39.CopyFrom(ends); 
			AddWayNode(holdEnds39, 0); 
			if (CheckLAToken(ends, new int[] { 25 }))  
			{ 
				AddWayNode(ends, 1); 
				Expect(ends, 25); 
			} 
			ends.AddFrom(holdEnds39);
			} 
			finally 
			{ 
			Helpers.WayPointListCache.Put(holdEnds39);
			} 
			} 
		}



		/// <summary>
		/// Zero or more passes, each entered on token 38, 36 or 37. A pass records way node 1,
		/// picks the token through Alt1, runs Opt6 and then subQueryExpressionWayCalc.
		/// </summary>
		protected  void Iter1(WayPointList ends)
		{
			//  { JoinOperator JoinTableSource  } 
			if (ends.Count == 0) { return; }
			{ 
			WayPointList holdEnds35 = Helpers.WayPointListCache.Get(); 
			try 
			{ 
			// holdEnds35 gathers every path that may stop repeating, starting with the zero-pass
			// paths marked by way node 0.
			holdEnds35.CopyFrom(ends); 
			AddWayNode(holdEnds35, 0); 
			// The do-while goes on as long as any path is left in ends, so it stops only once the
			// lookahead check and the nested calls have narrowed ends down to nothing.
			do 
			{ 
				if (CheckLAToken(ends, new int[] { 38, 36, 37 }))  
				{ 
					AddWayNode(ends, 1); 
					 
					Alt1(ends); 
					Opt6(ends); 
					subQueryExpressionWayCalc(ends); 
					// After a full pass the surviving paths are saved in holdEnds35 with way node
					// 0 as a possible stopping point, while ends is tried for another pass.
					ListAddWithWayNode(holdEnds35, ends, 0); 
				} 
			} while (ends.Count != 0);
			// The result is every saved stopping point; for input that fits two passes, ends
			// returns with the versions stopped after zero, one and two passes.
			ends.MoveFrom(holdEnds35);
			} 
			finally 
			{ 
			Helpers.WayPointListCache.Put(holdEnds35);
			} 
			} 
		}



		/// <summary>
		/// Exactly one of tokens 36, 37 or 38, with way node 0, 1 or 2 naming which. Each branch
		/// starts again from the incoming paths saved in holdEnds26, and matching branches gather
		/// in holdEnds36, which becomes the result.
		/// </summary>
		protected  void Alt1(WayPointList ends)
		{
			// JoinLeftToken | JoinRightToken | JoinInnerToken 
			if (ends.Count == 0) { return; }
			{ 
			WayPointList holdEnds26 = Helpers.WayPointListCache.Get(); 
			try 
			{ 
			// MoveFrom empties ends into holdEnds26 so ends can be refilled from the same start
			// before each branch.
			holdEnds26.MoveFrom(ends); 
			{ 
			WayPointList holdEnds36 = Helpers.WayPointListCache.Get(); 
			try 
			{ 
			// Reset before each branch so an earlier branch that consumed a token does not change
			// what the next one sees.
			ends.CopyFrom(holdEnds26); 
			if (CheckLAToken(ends, new int[] { 36 }))  
			{ 
				AddWayNode(ends, 0); 
				Expect(ends, 36); 
				holdEnds36.AddFrom(ends); 
			} 
			ends.CopyFrom(holdEnds26); 
			if (CheckLAToken(ends, new int[] { 37 }))  
			{ 
				AddWayNode(ends, 1); 
				Expect(ends, 37); 
				holdEnds36.AddFrom(ends); 
			} 
			ends.CopyFrom(holdEnds26); 
			if (CheckLAToken(ends, new int[] { 38 }))  
			{ 
				AddWayNode(ends, 2); 
				Expect(ends, 38); 
				holdEnds36.AddFrom(ends); 
			} 
			// Only branches whose token matched were added to holdEnds36, so ends comes back with
			// just those paths.
			ends.MoveFrom(holdEnds36);
			return;
			} 
			finally 
			{ 
			Helpers.WayPointListCache.Put(holdEnds36);
			} 
			} 
			} 
			finally 
			{ 
			Helpers.WayPointListCache.Put(holdEnds26);
			} 
			} 
		}



		/// <summary>
		/// Optional token 39: the taking paths get way node 1 and consume it, and the skip copy is
		/// merged back into ends afterwards.
		/// </summary>
		protected  void Opt6(WayPointList ends)
		{
			if (ends.Count == 0) { return; }
			{ 
			WayPointList holdEnds27 = Helpers.WayPointListCache.Get(); 
			try 
			{ 
			holdEnds27.CopyFrom(ends); 
			// The skip copy is marked with way node 0 only when CheckLAToken on holdEnds27 accepts
			// 48 or 40; it is merged back into ends either way.
			if (CheckLAToken(holdEnds27, new int[] { 48, 40 }))  
			{ 
				AddWayNode(holdEnds27, 0); 
			} 
			if (CheckLAToken(ends, new int[] { 39 }))  
			{ 
				AddWayNode(ends, 1); 
				Expect(ends, 39); 
			} 
			ends.AddFrom(holdEnds27);
			} 
			finally 
			{ 
			Helpers.WayPointListCache.Put(holdEnds27);
			} 
			} 
		}



		/// <summary>
		/// Repeats token 30 followed by orderByItemWayCalc zero or more times, using the same
		/// saving scheme as Iter1: way node 0 for stopping, way node 1 for each further pass.
		/// </summary>
		protected  void Iter2(WayPointList ends)
		{
			//  { OrderByItem  }  
			if (ends.Count == 0) { return; }
			{ 
			WayPointList holdEnds14 = Helpers.WayPointListCache.Get(); 
			try 
			{ 
			holdEnds14.CopyFrom(ends); 
			AddWayNode(holdEnds14, 0); 
			do 
			{ 
				if (CheckLAToken(ends, new int[] { 30 }))  
				{ 
					AddWayNode(ends, 1); 
					Expect(ends, 30); 
					orderByItemWayCalc(ends); 
					ListAddWithWayNode(holdEnds14, ends, 0); 
				} 
			} while (ends.Count != 0);
			ends.MoveFrom(holdEnds14);
			} 
			finally 
			{ 
			Helpers.WayPointListCache.Put(holdEnds14);
			} 
			} 
		}



		/// <summary>
		/// Optional part entered on token 28 and handed to orderByClauseWayCalc, same shape as
		/// Opt2.
		/// </summary>
		protected  void Opt7(WayPointList ends)
		{
			// [ SortClause ] 
			if (ends.Count == 0) { return; }
			{ 
			WayPointList holdEnds1 = Helpers.WayPointListCache.Get(); 
			try 
			{ 
			holdEnds1.CopyFrom(ends); 
			AddWayNode(holdEnds1, 0); 
			if (CheckLAToken(ends, new int[] { 28 }))  
			{ 
				AddWayNode(ends, 1); 
				orderByClauseWayCalc(ends); 
			} 
			ends.AddFrom(holdEnds1);
			} 
			finally 
			{ 
			Helpers.WayPointListCache.Put(holdEnds1);
			} 
			} 
		}



		/// <summary>
		/// Optional part entered on token 26 and handed to limitClauseWayCalc.
		/// </summary>
		protected  void Opt8(WayPointList ends)
		{
			// [ LimitClause] 
			if (ends.Count == 0) { return; }
			{ 
			WayPointList holdEnds6 = Helpers.WayPointListCache.Get(); 
			try 
			{ 
			holdEnds6.CopyFrom(ends); 
			AddWayNode(holdEnds6, 0); 
			if (CheckLAToken(ends, new int[] { 26 }))  
			{ 
				AddWayNode(ends, 1); 
				limitClauseWayCalc(ends); 
			} 
			ends.AddFrom(holdEnds6);
			} 
			finally 
			{ 
			Helpers.WayPointListCache.Put(holdEnds6);
			} 
			} 
		}



		/// <summary>
		/// Optional part entered on token 27 and handed to offsetClauseWayCalc.
		/// </summary>
		protected  void Opt9(WayPointList ends)
		{
			// [ OffsetClause] 
			if (ends.Count == 0) { return; }
			{ 
			WayPointList holdEnds9 = Helpers.WayPointListCache.Get(); 
			try 
			{ 
			holdEnds9.CopyFrom(ends); 
			AddWayNode(holdEnds9, 0); 
			if (CheckLAToken(ends, new int[] { 27 }))  
			{ 
				AddWayNode(ends, 1); 
				offsetClauseWayCalc(ends); 
			} 
			ends.AddFrom(holdEnds9);
			} 
			finally 
			{ 
			Helpers.WayPointListCache.Put(holdEnds9);
			} 
			} 
		}



		/// <summary>
		/// Optional choice entered when the lookahead is 31 or 32. Taking paths go through Alt2,
		/// which consumes whichever one is present, and the skip paths keep way node 0.
		/// </summary>
		protected  void Opt10(WayPointList ends)
		{
			// [ Sorting ] 
			if (ends.Count == 0) { return; }
			{ 
			WayPointList holdEnds13 = Helpers.WayPointListCache.Get(); 
			try 
			{ 
			holdEnds13.CopyFrom(ends); 
			AddWayNode(holdEnds13, 0); 
			if (CheckLAToken(ends, new int[] { 31, 32 }))  
			{ 
				AddWayNode(ends, 1); 
				 
				Alt2(ends); 
			} 
			ends.AddFrom(holdEnds13);
			} 
			finally 
			{ 
			Helpers.WayPointListCache.Put(holdEnds13);
			} 
			} 
		}



		/// <summary>
		/// Picks token 31 (way node 0) or 32 (way node 1) from the same saved start. With lookahead
		/// 32, the first check fails and the second passes, so ends returns with node 1 and 32
		/// consumed.
		/// </summary>
		protected  void Alt2(WayPointList ends)
		{
			// DescToken | AscToken 
			if (ends.Count == 0) { return; }
			{ 
			WayPointList holdEnds21 = Helpers.WayPointListCache.Get(); 
			try 
			{ 
			holdEnds21.MoveFrom(ends); 
			{ 
			WayPointList holdEnds32 = Helpers.WayPointListCache.Get(); 
			try 
			{ 
			ends.CopyFrom(holdEnds21); 
			if (CheckLAToken(ends, new int[] { 31 }))  
			{ 
				AddWayNode(ends, 0); 
				Expect(ends, 31); 
				holdEnds32.AddFrom(ends); 
			} 
			ends.CopyFrom(holdEnds21); 
			if (CheckLAToken(ends, new int[] { 32 }))  
			{ 
				AddWayNode(ends, 1); 
				Expect(ends, 32); 
				holdEnds32.AddFrom(ends); 
			} 
			ends.MoveFrom(holdEnds32);
			return;
			} 
			finally 
			{ 
			Helpers.WayPointListCache.Put(holdEnds32);
			} 
			} 
			} 
			finally 
			{ 
			Helpers.WayPointListCache.Put(holdEnds21);
			} 
			} 
		}



		/// <summary>
		/// Optional pair: token 33, then Alt3's choice of 34 or 35. The lookahead test covers only
		/// 33, so once 33 is consumed a path goes on only if 34 or 35 follows.
		/// </summary>
		protected  void Opt11(WayPointList ends)
		{
			// [ NullsSorting ] 
			if (ends.Count == 0) { return; }
			{ 
			WayPointList holdEnds30 = Helpers.WayPointListCache.Get(); 
			try 
			{ 
			holdEnds30.CopyFrom(ends); 
			AddWayNode(holdEnds30, 0); 
			if (CheckLAToken(ends, new int[] { 33 }))  
			{ 
				AddWayNode(ends, 1); 
				Expect(ends, 33); 
				 
				Alt3(ends); 
			} 
			ends.AddFrom(holdEnds30);
			} 
			finally 
			{ 
			Helpers.WayPointListCache.Put(holdEnds30);
			} 
			} 
		}



		/// <summary>
		/// Chooses token 34 (way node 0) or 35 (way node 1), resetting ends from holdEnds22 before
		/// each branch as Alt1 does.
		/// </summary>
		protected  void Alt3(WayPointList ends)
		{
			// FirstToken | LastToken 
			if (ends.Count == 0) { return; }
			{ 
			WayPointList holdEnds22 = Helpers.WayPointListCache.Get(); 
			try 
			{ 
			holdEnds22.MoveFrom(ends); 
			{ 
			WayPointList holdEnds29 = Helpers.WayPointListCache.Get(); 
			try 
			{ 
			ends.CopyFrom(holdEnds22); 
			if (CheckLAToken(ends, new int[] { 34 }))  
			{ 
				AddWayNode(ends, 0); 
				Expect(ends, 34); 
				holdEnds29.AddFrom(ends); 
			} 
			ends.CopyFrom(holdEnds22); 
			if (CheckLAToken(ends, new int[] { 35 }))  
			{ 
				AddWayNode(ends, 1); 
				Expect(ends, 35); 
				holdEnds29.AddFrom(ends); 
			} 
			ends.MoveFrom(holdEnds29);
			return;
			} 
			finally 
			{ 
			Helpers.WayPointListCache.Put(holdEnds29);
			} 
			} 
			} 
			finally 
			{ 
			Helpers.WayPointListCache.Put(holdEnds22);
			} 
			} 
		}



		/// <summary>
		/// Repeats token 63 followed by expressionAndWayCalc; zero passes, or any completed pass,
		/// is a valid stopping point saved with way node 0.
		/// </summary>
		protected  void Iter3(WayPointList ends)
		{
			//  { OrToken condTerm  }  
			if (ends.Count == 0) { return; }
			{ 
			WayPointList holdEnds12 = Helpers.WayPointListCache.Get(); 
			try 
			{ 
			holdEnds12.CopyFrom(ends); 
			AddWayNode(holdEnds12, 0); 
			do 
			{ 
				if (CheckLAToken(ends, new int[] { 63 }))  
				{ 
					AddWayNode(ends, 1); 
					Expect(ends, 63); 
					expressionAndWayCalc(ends); 
					ListAddWithWayNode(holdEnds12, ends, 0); 
				} 
			} while (ends.Count != 0);
			ends.MoveFrom(holdEnds12);
			} 
			finally 
			{ 
			Helpers.WayPointListCache.Put(holdEnds12);
			} 
			} 
		}



		/// <summary>
		/// Two ways in. Lookahead 48 goes to querySpecificationWayCalc (way node 0). Lookahead 40
		/// consumes 40, runs queryExpressionWayCalc and then needs 41 (way node 1).
		/// </summary>
		protected  void Alt4(WayPointList ends)
		{
			// querySpecification | OPAR queryExpression CPAR 
			if (ends.Count == 0) { return; }
			{ 
			WayPointList holdEnds20 = Helpers.WayPointListCache.Get(); 
			try 
			{ 
			holdEnds20.MoveFrom(ends); 
			{ 
			WayPointList holdEnds3 = Helpers.WayPointListCache.Get(); 
			try 
			{ 
			ends.CopyFrom(holdEnds20); 
			if (CheckLAToken(ends, new int[] { 48 }))  
			{ 
				AddWayNode(ends, 0); 
				querySpecificationWayCalc(ends); 
				holdEnds3.AddFrom(ends); 
			} 
			ends.CopyFrom(holdEnds20); 
			if (CheckLAToken(ends, new int[] { 40 }))  
			{ 
				AddWayNode(ends, 1); 
				Expect(ends, 40); 
				queryExpressionWayCalc(ends); 
				// Token 41 is required only after queryExpressionWayCalc returns, so paths that do
				// not reach it are cut here.
				Expect(ends, 41); 
				holdEnds3.AddFrom(ends); 
			} 
			ends.MoveFrom(holdEnds3);
			return;
			} 
			finally 
			{ 
			Helpers.WayPointListCache.Put(holdEnds3);
			} 
			} 
			} 
			finally 
			{ 
			Helpers.WayPointListCache.Put(holdEnds20);
			} 
			} 
		}



		/// <summary>
		/// Either intoClauseWayCalc (way node 0), or an empty branch (way node 1) that lets the
		/// incoming paths through unchanged.
		/// </summary>
		protected  void Alt5(WayPointList ends)
		{
			if (ends.Count == 0) { return; }
			{ 
			WayPointList holdEnds10 = Helpers.WayPointListCache.Get(); 
			try 
			{ 
			holdEnds10.MoveFrom(ends); 
			{ 
			WayPointList holdEnds17 = Helpers.WayPointListCache.Get(); 
			try 
			{ 
			ends.CopyFrom(holdEnds10); 
			// DenyIntoClause is tested first, so when it is true the lookahead is never checked
			// and branch 0 is never taken.
			if (!( SQLContext.SyntaxProvider.DenyIntoClause ) && CheckLAToken(ends, new int[] { 44 }))  
			{ 
				AddWayNode(ends, 0); 
				intoClauseWayCalc(ends); 
				holdEnds17.AddFrom(ends); 
			} 
			ends.CopyFrom(holdEnds10); 
			// The empty alternative needs no token, so every incoming path survives through it;
			// with DenyIntoClause true, ends returns as the input marked with way node 1.
			AddWayNode(ends, 1); 
			holdEnds17.AddFrom(ends); 
			ends.MoveFrom(holdEnds17);
			return;
			} 
			finally 
			{ 
			Helpers.WayPointListCache.Put(holdEnds17);
			} 
			} 
			} 
			finally 
			{ 
			Helpers.WayPointListCache.Put(holdEnds10);
			} 
			} 
		}



		/// <summary>
		/// Optional part entered on token 54 and handed to fromClauseWayCalc, with skip marked 0
		/// and take marked 1.
		/// </summary>
		protected  void Opt12(WayPointList ends)
		{
			// [ FromClause ] 
			if (ends.Count == 0) { return; }
			{ 
			WayPointList holdEnds0 = Helpers.WayPointListCache.Get(); 
			try 
			{ 
			holdEnds0.CopyFrom(ends); 
			AddWayNode(holdEnds0, 0); 
			if (CheckLAToken(ends, new int[] { 54 }))  
			{ 
				AddWayNode(ends, 1); 
				fromClauseWayCalc(ends); 
			} 
			ends.AddFrom(holdEnds0);
			} 
			finally 
			{ 
			Helpers.WayPointListCache.Put(holdEnds0);
			} 
			} 
		}



		/// <summary>
		/// Optional part: token 42 consumed by Expect, then expressionWayCalc; skipping paths keep
		/// way node 0.
		/// </summary>
		protected  void Opt13(WayPointList ends)
		{
			// [ WhereClause  ] 
			if (ends.Count == 0) { return; }
			{ 
			WayPointList holdEnds5 = Helpers.WayPointListCache.Get(); 
			try 
			{ 
			holdEnds5.CopyFrom(ends); 
			AddWayNode(holdEnds5, 0); 
			if (CheckLAToken(ends, new int[] { 42 }))  
			{ 
				AddWayNode(ends, 1); 
				Expect(ends, 42); 
				expressionWayCalc(ends); 
			} 
			ends.AddFrom(holdEnds5);
			} 
			finally 
			{ 
			Helpers.WayPointListCache.Put(holdEnds5);
			} 
			} 
		}



		/// <summary>
		/// Optional part entered on token 50. No Expect is made here, and the taking paths go
		/// straight into groupByListWayCalc.
		/// </summary>
		protected  void Opt14(WayPointList ends)
		{
			// [ GroupByClause  ] 
			if (ends.Count == 0) { return; }
			{ 
			WayPointList holdEnds28 = Helpers.WayPointListCache.Get(); 
			try 
			{ 
			holdEnds28.CopyFrom(ends); 
			AddWayNode(holdEnds28, 0); 
			if (CheckLAToken(ends, new int[] { 50 }))  
			{ 
				AddWayNode(ends, 1); 
				groupByListWayCalc(ends); 
			} 
			ends.AddFrom(holdEnds28);
			} 
			finally 
			{ 
			Helpers.WayPointListCache.Put(holdEnds28);
			} 
			} 
		}



		/// <summary>
		/// Optional part: token 43 consumed by Expect, then expressionWayCalc, same shape as Opt13.
		/// </summary>
		protected  void Opt15(WayPointList ends)
		{
			// [ HavingClause  ] 
			if (ends.Count == 0) { return; }
			{ 
			WayPointList holdEnds31 = Helpers.WayPointListCache.Get(); 
			try 
			{ 
			holdEnds31.CopyFrom(ends); 
			AddWayNode(holdEnds31, 0); 
			if (CheckLAToken(ends, new int[] { 43 }))  
			{ 
				AddWayNode(ends, 1); 
				Expect(ends, 43); 
				expressionWayCalc(ends); 
			} 
			ends.AddFrom(holdEnds31);
			} 
			finally 
			{ 
			Helpers.WayPointListCache.Put(holdEnds31);
			} 
			} 
		}



		/// <summary>
		/// Three branches from the same start: an empty one (way node 0), token 39 (way node 1) or
		/// token 49 (way node 2). Branch 0 needs no token, so the incoming paths survive even when
		/// neither token follows.
		/// </summary>
		protected  void Alt6(WayPointList ends)
		{
			if (ends.Count == 0) { return; }
			{ 
			WayPointList holdEnds16 = Helpers.WayPointListCache.Get(); 
			try 
			{ 
			holdEnds16.MoveFrom(ends); 
			{ 
			WayPointList holdEnds37 = Helpers.WayPointListCache.Get(); 
			try 
			{ 
			ends.CopyFrom(holdEnds16); 
			AddWayNode(ends, 0); 
			holdEnds37.AddFrom(ends); 
			ends.CopyFrom(holdEnds16); 
			if (CheckLAToken(ends, new int[] { 39 }))  
			{ 
				AddWayNode(ends, 1); 
				Expect(ends, 39); 
				holdEnds37.AddFrom(ends); 
			} 
			ends.CopyFrom(holdEnds16); 
			if (CheckLAToken(ends, new int[] { 49 }))  
			{ 
				AddWayNode(ends, 2); 
				Expect(ends, 49); 
				holdEnds37.AddFrom(ends); 
			} 
			ends.MoveFrom(holdEnds37);
			return;
			} 
			finally 
			{ 
			Helpers.WayPointListCache.Put(holdEnds37);
			} 
			} 
			} 
			finally 
			{ 
			Helpers.WayPointListCache.Put(holdEnds16);
			} 
			} 
		}



		/// <summary>
		/// Optional choice entered on 45 or 46 and settled by Alt7; the skip copy is merged back
		/// into ends afterwards.
		/// </summary>
		protected  void Opt16(WayPointList ends)
		{
			if (ends.Count == 0) { return; }
			{ 
			WayPointList holdEnds18 = Helpers.WayPointListCache.Get(); 
			try 
			{ 
			holdEnds18.CopyFrom(ends); 
			if (CheckLAToken(holdEnds18, new int[] { 201, 208, 167, 18, 185, 202, 193, 199, 173, 188, 197, 196, 183, 47, 164, 209, 198, 172, 191, 211, 200, 165, 187, 206, 180, 20, 168, 203, 170, 189, 177, 184, 1, 174, 182, 2, 212, 204, 192, 210, 166, 17, 178, 171, 21, 194, 181, 207, 186, 195, 175, 205, 190, 19, 179, 169, 176, 163 }))  
			{ 
				AddWayNode(holdEnds18, 0); 
			} 
			// Checked on ends, not on the skip copy; the taking paths get way node 1 before Alt7
			// picks the token.
			if (CheckLAToken(ends, new int[] { 45, 46 }))  
			{ 
				AddWayNode(ends, 1); 
				 
				Alt7(ends); 
			} 
			ends.AddFrom(holdEnds18);
			} 
			finally 
			{ 
			Helpers.WayPointListCache.Put(holdEnds18);
			} 
			} 
		}



		/// <summary>
		/// Chooses token 45 (way node 0) or 46 (way node 1), each branch starting from the paths
		/// saved in holdEnds25.
		/// </summary>
		protected  void Alt7(WayPointList ends)
		{
			// ConstNULL | NotNULL 
			if (ends.Count == 0) { return; }
			{ 
			WayPointList holdEnds25 = Helpers.WayPointListCache.Get(); 
			try 
			{ 
			holdEnds25.MoveFrom(ends); 
			{ 
			WayPointList holdEnds33 = Helpers.WayPointListCache.Get(); 
			try 
			{ 
			ends.CopyFrom(holdEnds25); 
			if (CheckLAToken(ends, new int[] { 45 }))  
			{ 
				AddWayNode(ends, 0); 
				Expect(ends, 45); 
				holdEnds33.AddFrom(ends); 
			} 
			ends.CopyFrom(holdEnds25); 
			if (CheckLAToken(ends, new int[] { 46 }))  
			{ 
				AddWayNode(ends, 1); 
				Expect(ends, 46); 
				holdEnds33.AddFrom(ends); 
			} 
			ends.MoveFrom(holdEnds33);
			return;
			} 
			finally 
			{ 
			Helpers.WayPointListCache.Put(holdEnds33);
			} 
			} 
			} 
			finally 
			{ 
			Helpers.WayPointListCache.Put(holdEnds25);
			} 
			} 
		}



		/// <summary>
		/// Optional token 47. The skip copy is marked with way node 0 only when CheckLAToken
		/// accepts its listed codes, and the taking paths consume 47 with way node 1.
		/// </summary>
		protected  void Opt17(WayPointList ends)
		{
			if (ends.Count == 0) { return; }
			{ 
			WayPointList holdEnds34 = Helpers.WayPointListCache.Get(); 
			try 
			{ 
			holdEnds34.CopyFrom(ends); 
			if (CheckLAToken(holdEnds34, new int[] { 201, 208, 167, 18, 185, 202, 193, 199, 173, 188, 197, 196, 183, 192, 164, 209, 198, 172, 191, 203, 200, 165, 187, 206, 180, 20, 168, 178, 170, 189, 177, 184, 1, 204, 182, 2, 212, 210, 211, 166, 17, 174, 171, 21, 194, 181, 207, 186, 195, 175, 205, 190, 19, 179, 169, 176, 163 }))  
			{ 
				AddWayNode(holdEnds34, 0); 
			} 
			if (CheckLAToken(ends, new int[] { 47 }))  
			{ 
				AddWayNode(ends, 1); 
				Expect(ends, 47); 
			} 
			ends.AddFrom(holdEnds34);
			} 
			finally 
			{ 
			Helpers.WayPointListCache.Put(holdEnds34);
			} 
			} 
		}



		/// <summary>
		/// Optional part handed to tableSourceWayCalc when the lookahead is in the listed set,
		/// which holds 40 and 86 besides the codes the identifier checks use. The skip branch
		/// always gets way node 0.
		/// </summary>
		protected  void Opt18(WayPointList ends)
		{
			// [TableSourceToken] 
			if (ends.Count == 0) { return; }
			{ 
			WayPointList holdEnds15 = Helpers.WayPointListCache.Get(); 
			try 
			{ 
			holdEnds15.CopyFrom(ends); 
			AddWayNode(holdEnds15, 0); 
			if (CheckLAToken(ends, new int[] { 201, 40, 167, 18, 185, 202, 193, 199, 173, 188, 197, 208, 196, 183, 192, 164, 209, 198, 172, 191, 203, 200, 165, 166, 187, 206, 180, 20, 168, 178, 170, 189, 177, 184, 1, 204, 182, 2, 212, 210, 211, 181, 17, 174, 171, 21, 194, 86, 207, 186, 195, 175, 205, 190, 19, 179, 169, 176, 163 }))  
			{ 
				AddWayNode(ends, 1); 
				tableSourceWayCalc(ends); 
			} 
			ends.AddFrom(holdEnds15);
			} 
			finally 
			{ 
			Helpers.WayPointListCache.Put(holdEnds15);
			} 
			} 
		}



		/// <summary>
		/// Repeats token 30 followed by expressionWayCalc zero or more times, saving each stopping
		/// point with way node 0.
		/// </summary>
		protected  void Iter4(WayPointList ends)
		{
			//  { CommaToken expression  } 
			if (ends.Count == 0) { return; }
			{ 
			WayPointList holdEnds29 = Helpers.WayPointListCache.Get(); 
			try 
			{ 
			holdEnds29.CopyFrom(ends); 
			AddWayNode(holdEnds29, 0); 
			do 
			{ 
				if (CheckLAToken(ends, new int[] { 30 }))  
				{ 
					AddWayNode(ends, 1); 
					Expect(ends, 30); 
					expressionWayCalc(ends); 
					ListAddWithWayNode(holdEnds29, ends, 0); 
				} 
			} while (ends.Count != 0);
			ends.MoveFrom(holdEnds29);
			} 
			finally 
			{ 
			Helpers.WayPointListCache.Put(holdEnds29);
			} 
			} 
		}



		/// <summary>
		/// Zero or more identifierWayCalc parts, each closed by token 86, with passes saved through
		/// ListAddWithWayNode as in Iter1.
		/// </summary>
		protected  void Iter5(WayPointList ends)
		{
			//  { IdentifierToken DotToken  } 
			if (ends.Count == 0) { return; }
			{ 
			WayPointList holdEnds23 = Helpers.WayPointListCache.Get(); 
			try 
			{ 
			holdEnds23.CopyFrom(ends); 
			// The zero-pass paths are marked with way node 0 only when their lookahead is in the
			// same code list the loop uses.
			if (CheckLAToken(holdEnds23, new int[] { 201, 208, 167, 18, 185, 202, 193, 199, 173, 188, 197, 196, 183, 192, 164, 209, 198, 172, 191, 203, 200, 165, 187, 206, 180, 20, 168, 178, 170, 189, 177, 184, 1, 204, 182, 2, 212, 210, 211, 166, 17, 174, 171, 21, 194, 181, 207, 186, 195, 175, 205, 190, 19, 179, 169, 176, 163 }))  
			{ 
				AddWayNode(holdEnds23, 0); 
			} 
			do 
			{ 
				if (CheckLAToken(ends, new int[] { 201, 208, 167, 18, 185, 202, 193, 199, 173, 188, 197, 196, 183, 192, 164, 209, 198, 172, 191, 203, 200, 165, 187, 206, 180, 20, 168, 178, 170, 189, 177, 184, 1, 204, 182, 2, 212, 210, 211, 166, 17, 174, 171, 21, 194, 181, 207, 186, 195, 175, 205, 190, 19, 179, 169, 176, 163 }))  
				{ 
					AddWayNode(ends, 1); 
					 
					identifierWayCalc(ends); 
					// Each pass must end with token 86, so a path whose identifier is not followed
					// by it is cut before being saved.
					Expect(ends, 86); 
					ListAddWithWayNode(holdEnds23, ends, 0); 
				} 
			} while (ends.Count != 0);
			ends.MoveFrom(holdEnds23);
			} 
			finally 
			{ 
			Helpers.WayPointListCache.Put(holdEnds23);
			} 
			} 
		}



		/// <summary>
		/// Makes no lookahead test: the skip copy gets way node 0, and ends always goes through
		/// selectItemWayCalc and Iter6 with way node 1, so both outcomes are kept.
		/// </summary>
		protected  void Opt19(WayPointList ends)
		{
			// SelectItem { CommaToken SelectItem } 
			if (ends.Count == 0) { return; }
			{ 
			WayPointList holdEnds38 = Helpers.WayPointListCache.Get(); 
			try 
			{ 
			holdEnds38.CopyFrom(ends); 
			AddWayNode(holdEnds38, 0); 
			AddWayNode(ends, 1); 
			 
			selectItemWayCalc(ends); 
			// Iter6 adds further token-30-separated items after the first, so Opt19 and Iter6
			// together cover a list of one or more items.
			Iter6(ends); 
			ends.AddFrom(holdEnds38);
			} 
			finally 
			{ 
			Helpers.WayPointListCache.Put(holdEnds38);
			} 
			} 
		}



		/// <summary>
		/// Repeats token 30 followed by selectItemWayCalc, saving each stopping point with way node
		/// 0.
		/// </summary>
		protected  void Iter6(WayPointList ends)
		{
			//  { CommaToken SelectItem  } 
			if (ends.Count == 0) { return; }
			{ 
			WayPointList holdEnds7 = Helpers.WayPointListCache.Get(); 
			try 
			{ 
			holdEnds7.CopyFrom(ends); 
			AddWayNode(holdEnds7, 0); 
			do 
			{ 
				if (CheckLAToken(ends, new int[] { 30 }))  
				{ 
					AddWayNode(ends, 1); 
					Expect(ends, 30); 
					selectItemWayCalc(ends); 
					ListAddWithWayNode(holdEnds7, ends, 0); 
				} 
			} while (ends.Count != 0);
			ends.MoveFrom(holdEnds7);
			} 
			finally 
			{ 
			Helpers.WayPointListCache.Put(holdEnds7);
			} 
			} 
		}



		/// <summary>
		/// Three branches from the same start. Token 51 alone is way node 0. When the lookahead is
		/// in the listed set, dbObjectWayCalc followed by token 52 is way node 1. Otherwise,
		/// expressionWayCalc with Opt20 is way node 2.
		/// </summary>
		protected  void Alt8(WayPointList ends)
		{
			// AllToken | (IdentifierToken DotToken)? expression AliasExpression? 
			if (ends.Count == 0) { return; }
			{ 
			WayPointList holdEnds8 = Helpers.WayPointListCache.Get(); 
			try 
			{ 
			holdEnds8.MoveFrom(ends); 
			{ 
			WayPointList holdEnds24 = Helpers.WayPointListCache.Get(); 
			try 
			{ 
			ends.CopyFrom(holdEnds8); 
			if (CheckLAToken(ends, new int[] { 51 }))  
			{ 
				AddWayNode(ends, 0); 
				Expect(ends, 51); 
				holdEnds24.AddFrom(ends); 
			} 
			ends.CopyFrom(holdEnds8); 
			if (CheckLAToken(ends, new int[] { 201, 208, 167, 18, 185, 202, 193, 199, 173, 188, 197, 196, 183, 192, 164, 209, 198, 172, 191, 203, 200, 165, 187, 206, 180, 20, 168, 178, 170, 189, 177, 184, 1, 204, 182, 2, 212, 210, 211, 166, 17, 174, 171, 21, 194, 181, 86, 207, 186, 195, 175, 205, 190, 19, 179, 169, 176, 163 }))  
			{ 
				AddWayNode(ends, 1); 
				 
				dbObjectWayCalc(ends); 
				Expect(ends, 52); 
				holdEnds24.AddFrom(ends); 
			} 
			ends.CopyFrom(holdEnds8); 
			// Branch 2 has no lookahead test and runs for every incoming path. A lookahead that
			// fits branches 1 and 2 keeps both, so ends can return paths from each.
			AddWayNode(ends, 2); 
			 
			expressionWayCalc(ends); 
			Opt20(ends); 
			holdEnds24.AddFrom(ends); 
			ends.MoveFrom(holdEnds24);
			return;
			} 
			finally 
			{ 
			Helpers.WayPointListCache.Put(holdEnds24);
			} 
			} 
			} 
			finally 
			{ 
			Helpers.WayPointListCache.Put(holdEnds8);
			} 
			} 
		}



		/// <summary>
		/// Optional part: token 53 consumed by Expect, then aliasExpressionWayCalc; skipping paths
		/// keep way node 0.
		/// </summary>
		protected  void Opt20(WayPointList ends)
		{
			// [ AliasExpression ] 
			if (ends.Count == 0) { return; }
			{ 
			WayPointList holdEnds2 = Helpers.WayPointListCache.Get(); 
			try 
			{ 
			holdEnds2.CopyFrom(ends); 
			AddWayNode(holdEnds2, 0); 
			if (CheckLAToken(ends, new int[] { 53 }))  
			{ 
				AddWayNode(ends, 1); 
				Expect(ends, 53); 
				aliasExpressionWayCalc(ends); 
			} 
			ends.AddFrom(holdEnds2);
			} 
			finally 
			{ 
			Helpers.WayPointListCache.Put(holdEnds2);
			} 
			} 
		}



		/// <summary>
		/// Optional prefix which, when taken (way node 1), runs Opt22, then Alt11, and then needs
		/// token 86.
		/// </summary>
		protected  void Opt21(WayPointList ends)
		{
			if (ends.Count == 0) { return; }
			{ 
			WayPointList holdEnds4 = Helpers.WayPointListCache.Get(); 
			try 
			{ 
			holdEnds4.CopyFrom(ends); 
			// The skip copy gets way node 0 only if its lookahead is in this list, which lacks 86,
			// while the taking check below has 86.
			if (CheckLAToken(holdEnds4, new int[] { 201, 208, 167, 18, 185, 202, 193, 199, 173, 188, 197, 196, 183, 192, 164, 209, 198, 172, 191, 203, 200, 165, 187, 206, 180, 20, 168, 178, 170, 189, 177, 184, 1, 204, 182, 2, 212, 210, 211, 166, 17, 174, 171, 21, 194, 181, 207, 186, 195, 175, 205, 190, 19, 179, 169, 176, 163 }))  
			{ 
				AddWayNode(holdEnds4, 0); 
			} 
			if (CheckLAToken(ends, new int[] { 201, 208, 167, 18, 185, 202, 193, 199, 173, 188, 197, 196, 183, 192, 164, 209, 198, 172, 191, 203, 200, 165, 187, 206, 180, 20, 168, 178, 170, 189, 177, 184, 1, 204, 182, 2, 212, 210, 211, 166, 17, 174, 171, 21, 194, 181, 86, 207, 186, 195, 175, 205, 190, 19, 179, 169, 176, 163 }))  
			{ 
				AddWayNode(ends, 1); 
				 
				Opt22(ends); 
				Alt11(ends); 
				Expect(ends, 86); 
			} 
			ends.AddFrom(holdEnds4);
			} 
			finally 
			{ 
			Helpers.WayPointListCache.Put(holdEnds4);
			} 
			} 
		}



		/// <summary>
		/// Same shape one level down: Opt23, then Alt10, then token 86. Nested inside Opt21 and
		/// holding Opt23, it allows up to three segments, each closed by 86, before the part
		/// Opt21's caller parses next.
		/// </summary>
		protected  void Opt22(WayPointList ends)
		{
			if (ends.Count == 0) { return; }
			{ 
			WayPointList holdEnds1 = Helpers.WayPointListCache.Get(); 
			try 
			{ 
			holdEnds1.CopyFrom(ends); 
			if (CheckLAToken(holdEnds1, new int[] { 201, 208, 167, 18, 185, 202, 193, 199, 173, 188, 197, 196, 183, 192, 164, 209, 198, 172, 191, 203, 200, 165, 187, 206, 180, 20, 168, 178, 170, 189, 177, 184, 1, 204, 182, 2, 212, 210, 211, 166, 17, 174, 171, 21, 194, 181, 86, 207, 186, 195, 175, 205, 190, 19, 179, 169, 176, 163 }))  
			{ 
				AddWayNode(holdEnds1, 0); 
			} 
			if (CheckLAToken(ends, new int[] { 201, 208, 167, 18, 185, 202, 193, 199, 173, 188, 197, 196, 183, 192, 164, 209, 198, 172, 191, 203, 200, 165, 187, 206, 180, 20, 168, 178, 170, 189, 177, 184, 1, 204, 182, 2, 212, 210, 211, 166, 17, 174, 171, 21, 194, 181, 86, 207, 186, 195, 175, 205, 190, 19, 179, 169, 176, 163 }))  
			{ 
				AddWayNode(ends, 1); 
				 
				Opt23(ends); 
				Alt10(ends); 
				Expect(ends, 86); 
			} 
			ends.AddFrom(holdEnds1);
			} 
			finally 
			{ 
			Helpers.WayPointListCache.Put(holdEnds1);
			} 
			} 
		}



		/// <summary>
		/// Innermost level: Alt9, then token 86, taken only when the lookahead is in the listed
		/// set, which holds 86.
		/// </summary>
		protected  void Opt23(WayPointList ends)
		{
			if (ends.Count == 0) { return; }
			{ 
			WayPointList holdEnds6 = Helpers.WayPointListCache.Get(); 
			try 
			{ 
			holdEnds6.CopyFrom(ends); 
			if (CheckLAToken(holdEnds6, new int[] { 201, 208, 167, 18, 185, 202, 193, 199, 173, 188, 197, 196, 183, 192, 164, 209, 198, 172, 191, 203, 200, 165, 187, 206, 180, 20, 168, 178, 170, 189, 177, 184, 1, 204, 182, 2, 212, 210, 211, 166, 17, 174, 171, 21, 194, 181, 86, 207, 186, 195, 175, 205, 190, 19, 179, 169, 176, 163 }))  
			{ 
				AddWayNode(holdEnds6, 0); 
			} 
			if (CheckLAToken(ends, new int[] { 201, 208, 167, 18, 185, 202, 193, 199, 173, 188, 197, 196, 183, 192, 164, 209, 198, 172, 191, 203, 200, 165, 187, 206, 180, 20, 168, 178, 170, 189, 177, 184, 1, 204, 182, 2, 212, 210, 211, 166, 17, 174, 171, 21, 194, 181, 86, 207, 186, 195, 175, 205, 190, 19, 179, 169, 176, 163 }))  
			{ 
				AddWayNode(ends, 1); 
				 
				Alt9(ends); 
				Expect(ends, 86); 
			} 
			ends.AddFrom(holdEnds6);
			} 
			finally 
			{ 
			Helpers.WayPointListCache.Put(holdEnds6);
			} 
			} 
		}



		/// <summary>
		/// Branch 0 takes identifierWayCalc when the lookahead is in the identifier list. Branch 1
		/// only checks for 86 and adds way node 1 without consuming anything. With lookahead 86,
		/// Opt23 passes through branch 1, and Opt23's own Expect(86) then consumes the token,
		/// giving an empty segment.
		/// </summary>
		protected  void Alt9(WayPointList ends)
		{
			// IdentifierToken | DotToken 
			if (ends.Count == 0) { return; }
			{ 
			WayPointList holdEnds17 = Helpers.WayPointListCache.Get(); 
			try 
			{ 
			holdEnds17.MoveFrom(ends); 
			{ 
			WayPointList holdEnds27 = Helpers.WayPointListCache.Get(); 
			try 
			{ 
			ends.CopyFrom(holdEnds17); 
			if (CheckLAToken(ends, new int[] { 201, 208, 167, 18, 185, 202, 193, 199, 173, 188, 197, 196, 183, 192, 164, 209, 198, 172, 191, 203, 200, 165, 187, 206, 180, 20, 168, 178, 170, 189, 177, 184, 1, 204, 182, 2, 212, 210, 211, 166, 17, 174, 171, 21, 194, 181, 207, 186, 195, 175, 205, 190, 19, 179, 169, 176, 163 }))  
			{ 
				AddWayNode(ends, 0); 
				 
				identifierWayCalc(ends); 
				holdEnds27.AddFrom(ends); 
			} 
			ends.CopyFrom(holdEnds17); 
			if (CheckLAToken(ends, new int[] { 86 }))  
			{ 
				AddWayNode(ends, 1); 
				holdEnds27.AddFrom(ends); 
			} 
			ends.MoveFrom(holdEnds27);
			return;
			} 
			finally 
			{ 
			Helpers.WayPointListCache.Put(holdEnds27);
			} 
			} 
			} 
			finally 
			{ 
			Helpers.WayPointListCache.Put(holdEnds17);
			} 
			} 
		}



		/// <summary>
		/// Same two branches as Alt9, used by Opt22. Lookahead 86 passes branch 1 without being
		/// consumed here, and Opt22's Expect(86) takes it afterwards.
		/// </summary>
		protected  void Alt10(WayPointList ends)
		{
			// IdentifierToken | DotToken 
			if (ends.Count == 0) { return; }
			{ 
			WayPointList holdEnds13 = Helpers.WayPointListCache.Get(); 
			try 
			{ 
			holdEnds13.MoveFrom(ends); 
			{ 
			WayPointList holdEnds15 = Helpers.WayPointListCache.Get(); 
			try 
			{ 
			ends.CopyFrom(holdEnds13); 
			if (CheckLAToken(ends, new int[] { 201, 208, 167, 18, 185, 202, 193, 199, 173, 188, 197, 196, 183, 192, 164, 209, 198, 172, 191, 203, 200, 165, 187, 206, 180, 20, 168, 178, 170, 189, 177, 184, 1, 204, 182, 2, 212, 210, 211, 166, 17, 174, 171, 21, 194, 181, 207, 186, 195, 175, 205, 190, 19, 179, 169, 176, 163 }))  
			{ 
				AddWayNode(ends, 0); 
				 
				identifierWayCalc(ends); 
				holdEnds15.AddFrom(ends); 
			} 
			ends.CopyFrom(holdEnds13); 
			if (CheckLAToken(ends, new int[] { 86 }))  
			{ 
				AddWayNode(ends, 1); 
				holdEnds15.AddFrom(ends); 
			} 
			ends.MoveFrom(holdEnds15);
			return;
			} 
			finally 
			{ 
			Helpers.WayPointListCache.Put(holdEnds15);
			} 
			} 
			} 
			finally 
			{ 
			Helpers.WayPointListCache.Put(holdEnds13);
			} 
			} 
		}
	}
}
