/*
 * Advances a WayPointList of current path ends through the optional, repeated and choice parts of
 * a SQL grammar, writing the result back into the same list each time. Optional steps keep a copy
 * of the entry ends as the path that skips the part, try the part when CheckLAToken accepts the
 * lookahead, and merge both. Repeated steps loop on a leading token, collecting every point where
 * the repetition could stop. Choice steps restart each branch from the saved entry ends, tag it
 * with its branch index, and union the exits. Scratch lists are borrowed from
 * Helpers.WayPointListCache and handed back in finally blocks, and the steps call each other and
 * the WayCalc methods recursively.
 */
using System.Diagnostics.CodeAnalysis;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	internal partial class InformixParser : BaseParser
	{
		/// <summary>
		/// Passes the scanner and SQL context unchanged to BaseParser; no state of its own is set
		/// up here.
		/// </summary>
		public InformixParser(BaseScanner AScanner, BaseSQLContext ASQLContext) :
			base(AScanner, ASQLContext)
		{	}

		/// <summary>
		/// Optional single token 17: the ends either skip it under way node 0 or consume it under
		/// way node 1.
		/// </summary>
		protected void Opt1(WayPointList ends)
		{	
			// An empty set of ends means no path reaches this point, so there is nothing to extend
			// and no pooled list is borrowed.
			if (ends.Count == 0) return;
			
			// temp is borrowed from a shared cache and must go back through the finally block
			// below, even when Expect or a nested call throws.
			WayPointList temp = Helpers.WayPointListCache.Get();
			try
			{			
				// temp keeps the entry ends, tagged with way node 0, as the path that skips the
				// optional part.
				temp.CopyFrom(ends);
				this.AddWayNode(temp, 0);

				// The optional part is tried only when CheckLAToken accepts token 17 for the
				// current ends; ends itself is then extended under way node 1.
				if (this.CheckLAToken(ends, new int[] { 17 }))
				{
					this.AddWayNode(ends, 1);
					this.Expect(ends, 17);
				}		
				
				// Both ways are merged. For entry ends {A}, the result holds A tagged as skipped
				// plus whatever A reaches after consuming token 17.
				ends.AddFrom(temp);
			}
			finally 
			{
				Helpers.WayPointListCache.Put(temp);
			}
		}
		
		/// <summary>
		/// Optional ORDER-style part: token 24 is only the lookahead here, and orderByClauseWayCalc
		/// is called on the ends as they stand. The skip-or-take merge is the same as in Opt1.
		/// </summary>
		protected void Opt2(WayPointList ends)
		{	
			if (ends.Count == 0) return;
			
			WayPointList temp = Helpers.WayPointListCache.Get();
			try
			{			
				temp.CopyFrom(ends);
				this.AddWayNode(temp, 0);

				if (this.CheckLAToken(ends, new int[] { 24 }))
				{
					this.AddWayNode(ends, 1);
					this.orderByClauseWayCalc(ends); 
				}		
				
				ends.AddFrom(temp);
			}
			finally 
			{
				Helpers.WayPointListCache.Put(temp);
			}
		}
		
		/// <summary>
		/// Optional part with token 18 as lookahead, handed to forClauseWayCalc, which receives the
		/// token unconsumed.
		/// </summary>
		protected void Opt3(WayPointList ends)
		{	
			if (ends.Count == 0) return;
			
			WayPointList temp = Helpers.WayPointListCache.Get();
			try
			{			
				temp.CopyFrom(ends);
				this.AddWayNode(temp, 0);

				if (this.CheckLAToken(ends, new int[] { 18 }))
				{
					this.AddWayNode(ends, 1);
					this.forClauseWayCalc(ends); 
				}		
				
				ends.AddFrom(temp);
			}
			finally 
			{
				Helpers.WayPointListCache.Put(temp);
			}
		}
		
		/// <summary>
		/// Optional token 17, built exactly like Opt1.
		/// </summary>
		protected void Opt4(WayPointList ends)
		{	
			if (ends.Count == 0) return;
			
			WayPointList temp = Helpers.WayPointListCache.Get();
			try
			{			
				temp.CopyFrom(ends);
				this.AddWayNode(temp, 0);

				if (this.CheckLAToken(ends, new int[] { 17 }))
				{
					this.AddWayNode(ends, 1);
					this.Expect(ends, 17);
				}		
				
				ends.AddFrom(temp);
			}
			finally 
			{
				Helpers.WayPointListCache.Put(temp);
			}
		}
		
		/// <summary>
		/// Zero or more repetitions of token 28, an optional Opt5 part and a subquery expression.
		/// </summary>
		protected void Iter1(WayPointList ends)
		{	
			if (ends.Count == 0) return;
			
			WayPointList temp = Helpers.WayPointListCache.Get();
			try
			{			
				// The entry ends tagged with way node 0 stand for zero repetitions.
				temp.CopyFrom(ends);
				this.AddWayNode(temp, 0);

				// Each pass extends ends by one more repetition when the lookahead is token 28.
				while (true)
				{
					if (this.CheckLAToken(ends, new int[] {28}))
					{
						this.AddWayNode(ends, 1);
						this.Expect(ends, 28);
						this.Opt5(ends);
						this.subQueryExpressionWayCalc(ends);
						// After each repetition the ends are added to temp under way node 0, so
						// stopping after any count of repetitions stays a valid exit.
						this.ListAddWithWayNode(temp, ends, 0); 	
					}

					// This is the only way out of the loop, so it runs until no path remains in
					// ends to repeat from.
					if (ends.Count == 0) break;
				}
				
				// ends is empty here, so moving temp into it makes the collected exits the result.
				ends.MoveFrom(temp);
			}
			finally 
			{
				Helpers.WayPointListCache.Put(temp);
			}
		}
		
		/// <summary>
		/// Optional token 29. Unlike most optional steps, the skip path in temp is tagged with way
		/// node 0 only when the lookahead is token 34 or 30; otherwise temp is merged back
		/// untagged.
		/// </summary>
		protected void Opt5(WayPointList ends)
		{	
			if (ends.Count == 0) return;
			
			WayPointList temp = Helpers.WayPointListCache.Get();
			try
			{			
				temp.CopyFrom(ends);
				if (this.CheckLAToken(temp, new int[] { 34, 30 }))
				{
					this.AddWayNode(temp, 0); 
				}
				
				if (this.CheckLAToken(ends, new int[] { 29 }))
				{
					this.AddWayNode(ends, 1);
					this.Expect(ends, 29);
				}		
				
				ends.AddFrom(temp);
			}
			finally 
			{
				Helpers.WayPointListCache.Put(temp);
			}
		}
		
		/// <summary>
		/// Zero or more repetitions of token 23 followed by an order-by item, in the same loop
		/// shape as Iter1.
		/// </summary>
		protected void Iter2(WayPointList ends)
		{	
			if (ends.Count == 0) return;
			
			WayPointList temp = Helpers.WayPointListCache.Get();
			try
			{			
				temp.CopyFrom(ends);
				this.AddWayNode(temp, 0);

				while (true)
				{
					if (this.CheckLAToken(ends, new int[] {23}))
					{
						this.AddWayNode(ends, 1);
						this.Expect(ends, 23);
						this.orderByItemWayCalc(ends);
						this.ListAddWithWayNode(temp, ends, 0); 	
					}

					if (ends.Count == 0) break;
				}
				
				ends.MoveFrom(temp);
			}
			finally 
			{
				Helpers.WayPointListCache.Put(temp);
			}
		}

		/// <summary>
		/// Choice between token 19 followed by 20 (branch 0) and token 21, token 22, an identifier
		/// and an Iter3 list (branch 1).
		/// </summary>
		protected void Alt1(WayPointList ends)
		{	
			if (ends.Count == 0) return;

			
			// tempends holds the entry ends for the whole choice, and temp collects the branch
			// exits. Both are pooled and returned by the nested finally blocks.
			WayPointList tempends = Helpers.WayPointListCache.Get();
			try 
			{	
				// The entry ends are moved aside so each branch below can start from them afresh.
				tempends.MoveFrom(ends);
				
				WayPointList temp = Helpers.WayPointListCache.Get();
				try
				{		
					// ends is reset before each branch; without this, the second branch would
					// start where the first one ended.
					ends.CopyFrom(tempends);	
					if (this.CheckLAToken(ends, new int[] { 19 }))
					{
						this.AddWayNode(ends, 0);
						this.Expect(ends, 19);
						this.Expect(ends, 20);
						// Each branch that runs adds its exits to temp.
						temp.AddFrom(ends);
					}

					// The reset gives branch 1 the same starting points that branch 0 had.
					ends.CopyFrom(tempends);	
					if (this.CheckLAToken(ends, new int[] { 21 }))
					{
						this.AddWayNode(ends, 1);
						this.Expect(ends, 21);
						this.Expect(ends, 22);
						this.identifierWayCalc(ends);
						this.Iter3(ends);
						temp.AddFrom(ends);
					}

					// ends takes the exits gathered from the branches that ran.
					ends.MoveFrom(temp);
				}
				finally
				{
					Helpers.WayPointListCache.Put(temp);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(tempends);
			}
		}
		
		/// <summary>
		/// Zero or more repetitions of token 23 followed by an identifier, used for the tail of
		/// branch 1 in Alt1.
		/// </summary>
		protected void Iter3(WayPointList ends)
		{	
			if (ends.Count == 0) return;
			
			WayPointList temp = Helpers.WayPointListCache.Get();
			try
			{			
				temp.CopyFrom(ends);
				this.AddWayNode(temp, 0);

				while (true)
				{
					if (this.CheckLAToken(ends, new int[] {23}))
					{
						this.AddWayNode(ends, 1);
						this.Expect(ends, 23);
						this.identifierWayCalc(ends);
						this.ListAddWithWayNode(temp, ends, 0); 	
					}

					if (ends.Count == 0) break;
				}
				
				ends.MoveFrom(temp);
			}
			finally 
			{
				Helpers.WayPointListCache.Put(temp);
			}
		}
		
		/// <summary>
		/// Three-way choice: token 4, token 5, or a keyword used as an identifier. The lookahead
		/// sets of the three branches share no token.
		/// </summary>
		protected void Alt2(WayPointList ends)
		{	
			if (ends.Count == 0) return;

			
			WayPointList tempends = Helpers.WayPointListCache.Get();
			try 
			{	
				tempends.MoveFrom(ends);
				
				WayPointList temp = Helpers.WayPointListCache.Get();
				try
				{		
					ends.CopyFrom(tempends);	
					if (this.CheckLAToken(ends, new int[] { 4 }))
					{
						this.AddWayNode(ends, 0);
						this.Expect(ends, 4);
						temp.AddFrom(ends);
					}

					ends.CopyFrom(tempends);	
					if (this.CheckLAToken(ends, new int[] { 5 }))
					{
						this.AddWayNode(ends, 1);
						this.Expect(ends, 5);
						temp.AddFrom(ends);
					}

					ends.CopyFrom(tempends);	
					// This set lists the tokens keywordAsIdentifierWayCalc starts with; the branch
					// consumes nothing itself before that call.
					if (this.CheckLAToken(ends, new int[] { 
						11, 59, 12, 129,
						58, 16, 9, 13, 14,
						10, 15}))
					{
						this.AddWayNode(ends, 2);
						this.keywordAsIdentifierWayCalc(ends);
						temp.AddFrom(ends);
					}

					ends.MoveFrom(temp);
				}
				finally
				{
					Helpers.WayPointListCache.Put(temp);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(tempends);
			}
		}
		
		/// <summary>
		/// Optional part with token 24 as lookahead and orderByClauseWayCalc doing the work, built
		/// exactly like Opt2.
		/// </summary>
		protected void Opt6(WayPointList ends)
		{	
			if (ends.Count == 0) return;
			
			WayPointList temp = Helpers.WayPointListCache.Get();
			try
			{			
				temp.CopyFrom(ends);
				this.AddWayNode(temp, 0);

				if (this.CheckLAToken(ends, new int[] { 24 }))
				{
					this.AddWayNode(ends, 1);
					this.orderByClauseWayCalc(ends); 
				}		
				
				ends.AddFrom(temp);
			}
			finally 
			{
				Helpers.WayPointListCache.Put(temp);
			}
		}
		
		/// <summary>
		/// Optional part started by token 26 or 27, with the actual pick between them left to Alt3.
		/// </summary>
		protected void Opt7(WayPointList ends)
		{	
			if (ends.Count == 0) return;
			
			WayPointList temp = Helpers.WayPointListCache.Get();
			try
			{			
				temp.CopyFrom(ends);
				this.AddWayNode(temp, 0);

				// The lookahead set here is the union of Alt3's two branch tokens, so Alt3 runs
				// only when one of its branches can match.
				if (this.CheckLAToken(ends, new int[] { 26, 27 }))
				{
					this.AddWayNode(ends, 1);
					this.Alt3(ends); 
				}		
				
				ends.AddFrom(temp);
			}
			finally 
			{
				Helpers.WayPointListCache.Put(temp);
			}
		}

		/// <summary>
		/// Choice between the single token 26 (branch 0) and the single token 27 (branch 1).
		/// </summary>
		protected void Alt3(WayPointList ends)
		{	
			if (ends.Count == 0) return;

			
			WayPointList tempends = Helpers.WayPointListCache.Get();
			try 
			{	
				tempends.MoveFrom(ends);
				
				WayPointList temp = Helpers.WayPointListCache.Get();
				try
				{		
					ends.CopyFrom(tempends);	
					if (this.CheckLAToken(ends, new int[] { 26 }))
					{
						this.AddWayNode(ends, 0);
						this.Expect(ends, 26);
						temp.AddFrom(ends);
					}

					ends.CopyFrom(tempends);	
					if (this.CheckLAToken(ends, new int[] { 27 }))
					{
						this.AddWayNode(ends, 1);
						this.Expect(ends, 27);
						temp.AddFrom(ends);
					}

					ends.MoveFrom(temp);
				}
				finally
				{
					Helpers.WayPointListCache.Put(temp);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(tempends);
			}
		}
		
		/// <summary>
		/// Choice between a query specification starting at token 34 (branch 0) and a query
		/// expression enclosed by tokens 30 and 31 (branch 1). Branch 1 recurses through
		/// queryExpressionWayCalc.
		/// </summary>
		protected void Alt4(WayPointList ends)
		{	
			if (ends.Count == 0) return;

			
			WayPointList tempends = Helpers.WayPointListCache.Get();
			try 
			{	
				tempends.MoveFrom(ends);
				
				WayPointList temp = Helpers.WayPointListCache.Get();
				try
				{		
					ends.CopyFrom(tempends);	
					if (this.CheckLAToken(ends, new int[] { 34 }))
					{
						this.AddWayNode(ends, 0);
						this.querySpecificationWayCalc(ends);
						temp.AddFrom(ends);
					}

					ends.CopyFrom(tempends);	
					if (this.CheckLAToken(ends, new int[] { 30 }))
					{
						this.AddWayNode(ends, 1);
						this.Expect(ends, 30);
						this.queryExpressionWayCalc(ends);
						this.Expect(ends, 31);
						temp.AddFrom(ends);
					}

					ends.MoveFrom(temp);
				}
				finally
				{
					Helpers.WayPointListCache.Put(temp);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(tempends);
			}
		}
		
		/// <summary>
		/// Optional from-part, looked ahead by token 46, which fromClauseWayCalc receives
		/// unconsumed.
		/// </summary>
		protected void Opt8(WayPointList ends)
		{	
			if (ends.Count == 0) return;
			
			WayPointList temp = Helpers.WayPointListCache.Get();
			try
			{			
				temp.CopyFrom(ends);
				this.AddWayNode(temp, 0);

				if (this.CheckLAToken(ends, new int[] { 46 }))
				{
					this.AddWayNode(ends, 1);
					this.fromClauseWayCalc(ends); 
				}		
				
				ends.AddFrom(temp);
			}
			finally 
			{
				Helpers.WayPointListCache.Put(temp);
			}
		}
		
		/// <summary>
		/// Optional token 32 followed by a logical expression.
		/// </summary>
		protected void Opt9(WayPointList ends)
		{	
			if (ends.Count == 0) return;
			
			WayPointList temp = Helpers.WayPointListCache.Get();
			try
			{			
				temp.CopyFrom(ends);
				this.AddWayNode(temp, 0);

				if (this.CheckLAToken(ends, new int[] { 32 }))
				{
					this.AddWayNode(ends, 1);
					this.Expect(ends, 32);
					this.expressionLogicalWayCalc(ends); 
				}		
				
				ends.AddFrom(temp);
			}
			finally 
			{
				Helpers.WayPointListCache.Put(temp);
			}
		}
		
		/// <summary>
		/// Optional group-by list. Token 41 is only the lookahead here and is left for
		/// groupByListWayCalc to consume.
		/// </summary>
		protected void Opt10(WayPointList ends)
		{	
			if (ends.Count == 0) return;
			
			WayPointList temp = Helpers.WayPointListCache.Get();
			try
			{			
				temp.CopyFrom(ends);
				this.AddWayNode(temp, 0);

				if (this.CheckLAToken(ends, new int[] { 41 }))
				{
					this.AddWayNode(ends, 1);
					this.groupByListWayCalc(ends); 
				}		
				
				ends.AddFrom(temp);
			}
			finally 
			{
				Helpers.WayPointListCache.Put(temp);
			}
		}
		
		/// <summary>
		/// Optional token 33 followed by a logical expression.
		/// </summary>
		protected void Opt11(WayPointList ends)
		{	
			if (ends.Count == 0) return;
			
			WayPointList temp = Helpers.WayPointListCache.Get();
			try
			{			
				temp.CopyFrom(ends);
				this.AddWayNode(temp, 0);

				if (this.CheckLAToken(ends, new int[] { 33 }))
				{
					this.AddWayNode(ends, 1);
					this.Expect(ends, 33);
					this.expressionLogicalWayCalc(ends); 
				}		
				
				ends.AddFrom(temp);
			}
			finally 
			{
				Helpers.WayPointListCache.Put(temp);
			}
		}
		
		/// <summary>
		/// Optional pair: token 35 followed by token 1.
		/// </summary>
		protected void Opt12(WayPointList ends)
		{	
			if (ends.Count == 0) return;
			
			WayPointList temp = Helpers.WayPointListCache.Get();
			try
			{			
				temp.CopyFrom(ends);
				this.AddWayNode(temp, 0);

				if (this.CheckLAToken(ends, new int[] { 35 }))
				{
					this.AddWayNode(ends, 1);
					this.Expect(ends, 35);
					this.Expect(ends, 1);
				}		
				
				ends.AddFrom(temp);
			}
			finally 
			{
				Helpers.WayPointListCache.Put(temp);
			}
		}
		
		/// <summary>
		/// Optional part made of one of tokens 36, 37 or 38, chosen in Alt5, then token 1.
		/// </summary>
		protected void Opt13(WayPointList ends)
		{	
			if (ends.Count == 0) return;
			
			WayPointList temp = Helpers.WayPointListCache.Get();
			try
			{			
				temp.CopyFrom(ends);
				this.AddWayNode(temp, 0);

				// The lookahead set matches Alt5's three branch tokens exactly.
				if (this.CheckLAToken(ends, new int[] { 36, 37, 38 }))
				{
					this.AddWayNode(ends, 1);
					this.Alt5(ends);
					this.Expect(ends, 1);
				}		
				
				ends.AddFrom(temp);
			}
			finally 
			{
				Helpers.WayPointListCache.Put(temp);
			}
		}
		
		/// <summary>
		/// Choice among three single tokens, 36, 37 and 38, tagged as branches 0, 1 and 2.
		/// </summary>
		protected void Alt5(WayPointList ends)
		{	
			if (ends.Count == 0) return;

			
			WayPointList tempends = Helpers.WayPointListCache.Get();
			try 
			{	
				tempends.MoveFrom(ends);
				
				WayPointList temp = Helpers.WayPointListCache.Get();
				try
				{		
					ends.CopyFrom(tempends);	
					if (this.CheckLAToken(ends, new int[] { 36 }))
					{
						this.AddWayNode(ends, 0);
						this.Expect(ends, 36);
						temp.AddFrom(ends);
					}

					ends.CopyFrom(tempends);	
					if (this.CheckLAToken(ends, new int[] { 37 }))
					{
						this.AddWayNode(ends, 1);
						this.Expect(ends, 37);
						temp.AddFrom(ends);
					}

					ends.CopyFrom(tempends);	
					if (this.CheckLAToken(ends, new int[] { 38 }))
					{
						this.AddWayNode(ends, 2);
						this.Expect(ends, 38);
						temp.AddFrom(ends);
					}

					ends.MoveFrom(temp);
				}
				finally
				{
					Helpers.WayPointListCache.Put(temp);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(tempends);
			}
		}
		
		/// <summary>
		/// Choice whose branch 0 consumes nothing and runs without a lookahead check. The entry
		/// ends therefore always reach the exit tagged 0, beside any branches for tokens 29, 39 or
		/// 40.
		/// </summary>
		protected void Alt6(WayPointList ends)
		{	
			if (ends.Count == 0) return;

			
			WayPointList tempends = Helpers.WayPointListCache.Get();
			try 
			{	
				tempends.MoveFrom(ends);
				
				WayPointList temp = Helpers.WayPointListCache.Get();
				try
				{		
					ends.CopyFrom(tempends);	
					// There is no CheckLAToken guard here, so this empty branch is taken for every
					// entry end.
					this.AddWayNode(ends, 0);
					temp.AddFrom(ends);

					ends.CopyFrom(tempends);	
					if (this.CheckLAToken(ends, new int[] { 29 }))
					{
						this.AddWayNode(ends, 1);
						this.Expect(ends, 29);
						temp.AddFrom(ends);
					}

					ends.CopyFrom(tempends);	
					if (this.CheckLAToken(ends, new int[] { 39 }))
					{
						this.AddWayNode(ends, 2);
						this.Expect(ends, 39);
						temp.AddFrom(ends);
					}

					ends.CopyFrom(tempends);	
					if (this.CheckLAToken(ends, new int[] { 40 }))
					{
						this.AddWayNode(ends, 3);
						this.Expect(ends, 40);
						temp.AddFrom(ends);
					}

					ends.MoveFrom(temp);
				}
				finally
				{
					Helpers.WayPointListCache.Put(temp);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(tempends);
			}
		}
		
		/// <summary>
		/// Optional table source, tried when the lookahead is one of the listed tokens and handed
		/// whole to tableSourceWayCalc.
		/// </summary>
		protected void Opt14(WayPointList ends)
		{	
			if (ends.Count == 0) return;
			
			WayPointList temp = Helpers.WayPointListCache.Get();
			try
			{			
				temp.CopyFrom(ends);
				this.AddWayNode(temp, 0);

				if (this.CheckLAToken(ends, new int[] { 
					11, 59, 12, 129, 58, 74, 30, 16, 9, 4, 14, 10, 13, 15, 5 }))
				{
					this.AddWayNode(ends, 1);
					this.tableSourceWayCalc(ends); 
				}		
				
				ends.AddFrom(temp);
			}
			finally 
			{
				Helpers.WayPointListCache.Put(temp);
			}
		}
		
		/// <summary>
		/// Zero or more repetitions of token 55 followed by an AND-level expression.
		/// </summary>
		protected void Iter4(WayPointList ends)
		{	
			if (ends.Count == 0) return;
			
			WayPointList temp = Helpers.WayPointListCache.Get();
			try
			{			
				temp.CopyFrom(ends);
				this.AddWayNode(temp, 0);

				while (true)
				{
					if (this.CheckLAToken(ends, new int[] {55}))
					{
						this.AddWayNode(ends, 1);
						this.Expect(ends, 55);
						this.expressionAndWayCalc(ends);
						this.ListAddWithWayNode(temp, ends, 0); 	
					}

					if (ends.Count == 0) break;
				}
				
				ends.MoveFrom(temp);
			}
			finally 
			{
				Helpers.WayPointListCache.Put(temp);
			}
		}
		
		/// <summary>
		/// Zero or more repetitions of token 23 followed by an expression.
		/// </summary>
		protected void Iter5(WayPointList ends)
		{	
			if (ends.Count == 0) return;
			
			WayPointList temp = Helpers.WayPointListCache.Get();
			try
			{			
				temp.CopyFrom(ends);
				this.AddWayNode(temp, 0);

				while (true)
				{
					if (this.CheckLAToken(ends, new int[] {23}))
					{
						this.AddWayNode(ends, 1);
						this.Expect(ends, 23);
						this.expressionWayCalc(ends);
						this.ListAddWithWayNode(temp, ends, 0); 	
					}

					if (ends.Count == 0) break;
				}
				
				ends.MoveFrom(temp);
			}
			finally 
			{
				Helpers.WayPointListCache.Put(temp);
			}
		}
		
		/// <summary>
		/// Optional list of select items: one selectItemWayCalc, then Iter6 for any further items.
		/// The long set lists every lookahead that can open a select item.
		/// </summary>
		protected void Opt15(WayPointList ends)
		{	
			if (ends.Count == 0) return;
			
			WayPointList temp = Helpers.WayPointListCache.Get();
			try
			{			
				temp.CopyFrom(ends);
				this.AddWayNode(temp, 0);

				if (this.CheckLAToken(ends, new int[] { 
					2, 69, 30, 15, 135, 79, 137, 133, 83, 128, 74, 16, 11, 9, 78, 136, 84, 75, 4, 42, 126, 58, 125, 70, 82, 12, 13, 10, 131, 14, 5, 81, 129, 59, 134, 1, 132, 80, 61, 7 }))
				{
					this.AddWayNode(ends, 1);
					this.selectItemWayCalc(ends);
					this.Iter6(ends); 
				}		
				
				ends.AddFrom(temp);
			}
			finally 
			{
				Helpers.WayPointListCache.Put(temp);
			}
		}
		
		/// <summary>
		/// Zero or more repetitions of token 23 followed by another select item.
		/// </summary>
		protected void Iter6(WayPointList ends)
		{	
			if (ends.Count == 0) return;
			
			WayPointList temp = Helpers.WayPointListCache.Get();
			try
			{			
				temp.CopyFrom(ends);
				this.AddWayNode(temp, 0);

				while (true)
				{
					if (this.CheckLAToken(ends, new int[] {23}))
					{
						this.AddWayNode(ends, 1);
						this.Expect(ends, 23);
						this.selectItemWayCalc(ends);
						this.ListAddWithWayNode(temp, ends, 0); 	
					}

					if (ends.Count == 0) break;
				}
				
				ends.MoveFrom(temp);
			}
			finally 
			{
				Helpers.WayPointListCache.Put(temp);
			}
		}
		
		/// <summary>
		/// Four-way choice for a select item: token 42 alone, an alias, token 43 and an expression,
		/// a database object followed by token 44, or an expression with an optional alias.
		/// </summary>
		protected void Alt7(WayPointList ends)
		{	
			if (ends.Count == 0) return;

			
			WayPointList tempends = Helpers.WayPointListCache.Get();
			try 
			{	
				tempends.MoveFrom(ends);
				
				WayPointList temp = Helpers.WayPointListCache.Get();
				try
				{		
					ends.CopyFrom(tempends);	
					if (this.CheckLAToken(ends, new int[] { 42 }))
					{
						this.AddWayNode(ends, 0);
						this.Expect(ends, 42);
						temp.AddFrom(ends);
					}

					ends.CopyFrom(tempends);	
					// The lookahead sets of branches 1, 2 and 3 overlap (token 11 is in all
					// three), so several branches can run from the same entry ends, and temp
					// gathers the exits of each.
					if (this.CheckLAToken(ends, new int[] { 
						11, 59, 12, 129, 7, 58, 16, 9, 13, 4, 14, 10, 15, 5 }))
					{
						this.AddWayNode(ends, 1);
						this.aliasExpressionWayCalc(ends);
						this.Expect(ends, 43);
						this.expressionWayCalc(ends);
						temp.AddFrom(ends);
					}

					ends.CopyFrom(tempends);	
					if (this.CheckLAToken(ends, new int[] { 
						11, 59, 12, 129, 58, 74, 16, 9, 13, 4, 14, 10, 15, 5 }))
					{
						this.AddWayNode(ends, 2);
						this.dbObjectWayCalc(ends);
						this.Expect(ends, 44);
						temp.AddFrom(ends);
					}

					ends.CopyFrom(tempends);	
					if (this.CheckLAToken(ends, new int[] { 
						2, 69, 74, 15, 135, 78, 137, 133, 83, 128, 5, 16, 11, 9, 30, 79, 84, 75, 4, 136, 126, 58, 125, 70, 82, 12, 13, 10, 131, 14, 81, 129, 59, 134, 1, 132, 80, 61, 7 }))
					{
						this.AddWayNode(ends, 3);
						this.expressionWayCalc(ends);
						// Opt16 lets the expression be followed by an alias.
						this.Opt16(ends);
						temp.AddFrom(ends);
					}

					ends.MoveFrom(temp);
				}
				finally
				{
					Helpers.WayPointListCache.Put(temp);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(tempends);
			}
		}
		
		/// <summary>
		/// Optional alias after an expression: Alt8 decides whether token 45 comes first, then
		/// aliasExpressionWayCalc parses the alias itself.
		/// </summary>
		protected void Opt16(WayPointList ends)
		{	
			if (ends.Count == 0) return;
			
			WayPointList temp = Helpers.WayPointListCache.Get();
			try
			{			
				temp.CopyFrom(ends);
				this.AddWayNode(temp, 0);

				// This set is Alt8's branch-1 set plus token 45, so it covers both ways Alt8 can
				// begin.
				if (this.CheckLAToken(ends, new int[] { 11, 59, 12, 129, 7, 58, 5, 16, 9, 4, 14, 10, 13, 15, 45 }))
				{
					this.AddWayNode(ends, 1);
					this.Alt8(ends);
					this.aliasExpressionWayCalc(ends); 
				}		
				
				ends.AddFrom(temp);
			}
			finally 
			{
				Helpers.WayPointListCache.Put(temp);
			}
		}
		
		/// <summary>
		/// Choice between consuming token 45 (branch 0) and consuming nothing (branch 1).
		/// </summary>
		protected void Alt8(WayPointList ends)
		{	
			if (ends.Count == 0) return;

			
			WayPointList tempends = Helpers.WayPointListCache.Get();
			try 
			{	
				tempends.MoveFrom(ends);
				
				WayPointList temp = Helpers.WayPointListCache.Get();
				try
				{		
					ends.CopyFrom(tempends);	
					if (this.CheckLAToken(ends, new int[] { 45 }))
					{
						this.AddWayNode(ends, 0);
						this.Expect(ends, 45);
						temp.AddFrom(ends);
					}

					ends.CopyFrom(tempends);	
					// Branch 1 consumes nothing but is tagged only when the lookahead can start
					// the alias that follows; token 45 is absent from this set.
					if (this.CheckLAToken(ends, new int[] { 
						11, 59, 12, 129, 7, 58, 16, 9, 13, 4, 14, 10, 15, 5 }))
					{
						this.AddWayNode(ends, 1);
						temp.AddFrom(ends);
					}

					ends.MoveFrom(temp);
				}
				finally
				{
					Helpers.WayPointListCache.Put(temp);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(tempends);
			}
		}
		
		/// <summary>
		/// Choice between an identifier (branch 0) and a string literal looked ahead by token 7
		/// (branch 1). Token 7 is not in branch 0's set, so the two never overlap.
		/// </summary>
		protected void Alt9(WayPointList ends)
		{	
			if (ends.Count == 0) return;

			
			WayPointList tempends = Helpers.WayPointListCache.Get();
			try 
			{	
				tempends.MoveFrom(ends);
				
				WayPointList temp = Helpers.WayPointListCache.Get();
				try
				{		
					ends.CopyFrom(tempends);	
					if (this.CheckLAToken(ends, new int[] { 
						11, 59, 12, 129, 58, 16, 9, 13, 4, 14, 10, 15, 5 }))
					{
						this.AddWayNode(ends, 0);
						this.identifierWayCalc(ends);
						temp.AddFrom(ends);
					}

					ends.CopyFrom(tempends);	
					if (this.CheckLAToken(ends, new int[] { 7 }))
					{
						this.AddWayNode(ends, 1);
						this.stringLiteralWayCalc(ends);
						temp.AddFrom(ends);
					}

					ends.MoveFrom(temp);
				}
				finally
				{
					Helpers.WayPointListCache.Put(temp);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(tempends);
			}
		}
		
		/// <summary>
		/// Optional prefix of up to three segments, each an optional identifier followed by token
		/// 74, built from nested Opt18 and Opt19 with Alt10, Alt11 and Alt12. Each of these
		/// segments ends with Expect(74).
		/// </summary>
		protected void Opt17(WayPointList ends)
		{	
			if (ends.Count == 0) return;
			
			WayPointList temp = Helpers.WayPointListCache.Get();
			try
			{			
				temp.CopyFrom(ends);
				// The skip path is tagged with way node 0 only when the lookahead is in this set,
				// which lacks token 74, unlike the set checked for the taken path below.
				if (this.CheckLAToken(temp, new int[] { 
					11, 59, 12, 129, 58, 16, 9, 13, 4, 14, 10, 15, 5 }))
				{
					this.AddWayNode(temp, 0); 
				}
				
				if (this.CheckLAToken(ends, new int[] { 
					11, 59, 12, 129, 58, 74, 16, 9, 13, 4, 14, 10, 15, 5 }))
				{
					// For example, a lookahead of token 74 takes this path, Alt12 picks its empty
					// branch, and Expect then consumes that token 74.
					this.AddWayNode(ends, 1);
					this.Opt18(ends);
					this.Alt12(ends);
					this.Expect(ends, 74);
				}		
				
				ends.AddFrom(temp);
			}
			finally 
			{
				Helpers.WayPointListCache.Put(temp);
			}
		}
		
		/// <summary>
		/// Optional middle segment of the Opt17 prefix: an optional Opt19 segment, then Alt11 and
		/// token 74. Both checks use the same token set.
		/// </summary>
		protected void Opt18(WayPointList ends)
		{	
			if (ends.Count == 0) return;
			
			WayPointList temp = Helpers.WayPointListCache.Get();
			try
			{			
				temp.CopyFrom(ends);
				if (this.CheckLAToken(temp, new int[] { 
					11, 59, 12, 129, 58, 74, 16, 9, 13, 4, 14, 10, 15, 5 }))
				{
					this.AddWayNode(temp, 0); 
				}
				
				if (this.CheckLAToken(ends, new int[] { 
					11, 59, 12, 129, 58, 74, 16, 9, 13, 4, 14, 10, 15, 5 }))
				{
					this.AddWayNode(ends, 1);
					this.Opt19(ends);
					this.Alt11(ends);
					this.Expect(ends, 74);
				}		
				
				ends.AddFrom(temp);
			}
			finally 
			{
				Helpers.WayPointListCache.Put(temp);
			}
		}
		
		/// <summary>
		/// Innermost optional segment of the Opt17 prefix: Alt10 followed by token 74.
		/// </summary>
		protected void Opt19(WayPointList ends)
		{	
			if (ends.Count == 0) return;
			
			WayPointList temp = Helpers.WayPointListCache.Get();
			try
			{			
				temp.CopyFrom(ends);
				if (this.CheckLAToken(temp, new int[] { 
					11, 59, 12, 129, 58, 74, 16, 9, 13, 4, 14, 10, 15, 5 }))
				{
					this.AddWayNode(temp, 0); 
				}
				
				if (this.CheckLAToken(ends, new int[] { 
					11, 59, 12, 129, 58, 74, 16, 9, 13, 4, 14, 10, 15, 5 }))
				{
					this.AddWayNode(ends, 1);
					this.Alt10(ends);
					this.Expect(ends, 74);
				}		
				
				ends.AddFrom(temp);
			}
			finally 
			{
				Helpers.WayPointListCache.Put(temp);
			}
		}
		
		/// <summary>
		/// Choice between an identifier (branch 0) and an empty branch (branch 1) tagged when the
		/// lookahead is token 74, so the token 74 that follows can appear without an identifier
		/// before it.
		/// </summary>
		protected void Alt10(WayPointList ends)
		{	
			if (ends.Count == 0) return;

			
			WayPointList tempends = Helpers.WayPointListCache.Get();
			try 
			{	
				tempends.MoveFrom(ends);
				
				WayPointList temp = Helpers.WayPointListCache.Get();
				try
				{		
					ends.CopyFrom(tempends);	
					if (this.CheckLAToken(ends, new int[] { 
						11, 59, 12, 129, 58, 16, 9, 13, 4, 14, 10, 15, 5 }))
					{
						this.AddWayNode(ends, 0);
						this.identifierWayCalc(ends);
						temp.AddFrom(ends);
					}

					ends.CopyFrom(tempends);	
					if (this.CheckLAToken(ends, new int[] { 74 }))
					{
						this.AddWayNode(ends, 1);
						temp.AddFrom(ends);
					}

					ends.MoveFrom(temp);
				}
				finally
				{
					Helpers.WayPointListCache.Put(temp);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(tempends);
			}
		}
		
		/// <summary>
		/// Same choice as Alt10: an identifier, or nothing when the lookahead is token 74. It is
		/// used in Opt18.
		/// </summary>
		protected void Alt11(WayPointList ends)
		{	
			if (ends.Count == 0) return;

			
			WayPointList tempends = Helpers.WayPointListCache.Get();
			try 
			{	
				tempends.MoveFrom(ends);
				
				WayPointList temp = Helpers.WayPointListCache.Get();
				try
				{		
					ends.CopyFrom(tempends);	
					if (this.CheckLAToken(ends, new int[] { 
						11, 59, 12, 129, 58, 16, 9, 13, 4, 14, 10, 15, 5 }))
					{
						this.AddWayNode(ends, 0);
						this.identifierWayCalc(ends);
						temp.AddFrom(ends);
					}

					ends.CopyFrom(tempends);	
					if (this.CheckLAToken(ends, new int[] { 74 }))
					{
						this.AddWayNode(ends, 1);
						temp.AddFrom(ends);
					}

					ends.MoveFrom(temp);
				}
				finally
				{
					Helpers.WayPointListCache.Put(temp);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(tempends);
			}
		}
		
		/// <summary>
		/// Same choice as Alt10: an identifier, or nothing when the lookahead is token 74. It is
		/// used in Opt17.
		/// </summary>
		protected void Alt12(WayPointList ends)
		{	
			if (ends.Count == 0) return;

			
			WayPointList tempends = Helpers.WayPointListCache.Get();
			try 
			{	
				tempends.MoveFrom(ends);
				
				WayPointList temp = Helpers.WayPointListCache.Get();
				try
				{		
					ends.CopyFrom(tempends);	
					if (this.CheckLAToken(ends, new int[] { 
						11, 59, 12, 129, 58, 16, 9, 13, 4, 14, 10, 15, 5 }))
					{
						this.AddWayNode(ends, 0);
						this.identifierWayCalc(ends);
						temp.AddFrom(ends);
					}

					ends.CopyFrom(tempends);	
					if (this.CheckLAToken(ends, new int[] { 74 }))
					{
						this.AddWayNode(ends, 1);
						temp.AddFrom(ends);
					}

					ends.MoveFrom(temp);
				}
				finally
				{
					Helpers.WayPointListCache.Put(temp);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(tempends);
			}
		}
		
		/// <summary>
		/// Zero or more joined tables. The listed tokens are only the lookahead; joinedTableWayCalc
		/// consumes the leading token itself.
		/// </summary>
		protected void Iter7(WayPointList ends)
		{	
			if (ends.Count == 0) return;
			
			WayPointList temp = Helpers.WayPointListCache.Get();
			try
			{			
				temp.CopyFrom(ends);
				this.AddWayNode(temp, 0);

				while (true)
				{
					if (this.CheckLAToken(ends, new int[] {
						23, 52, 48, 51, 49, 47, 50 }))
					{
						this.AddWayNode(ends, 1);
						this.joinedTableWayCalc(ends);
						this.ListAddWithWayNode(temp, ends, 0); 	
					}

					if (ends.Count == 0) break;
				}
				
				ends.MoveFrom(temp);
			}
			finally 
			{
				Helpers.WayPointListCache.Put(temp);
			}
		}
		
		/// <summary>
		/// Three-way choice for a table source: another table source enclosed by tokens 30 and 31,
		/// a database object called with a parameter list and an optional alias, or a database
		/// object with an optional alias.
		/// </summary>
		protected void Alt13(WayPointList ends)
		{	
			if (ends.Count == 0) return;

			
			WayPointList tempends = Helpers.WayPointListCache.Get();
			try 
			{	
				tempends.MoveFrom(ends);
				
				WayPointList temp = Helpers.WayPointListCache.Get();
				try
				{		
					ends.CopyFrom(tempends);	
					if (this.CheckLAToken(ends, new int[] { 30 }))
					{
						this.AddWayNode(ends, 0);
						this.Expect(ends, 30);
						this.tableSourceWayCalc(ends);
						this.Expect(ends, 31);
						temp.AddFrom(ends);
					}

					ends.CopyFrom(tempends);	
					// Branches 1 and 2 share this lookahead set, so both are followed from the
					// same entry ends. Branch 1 continues only through token 30, while branch 2
					// goes straight on to Opt21, and temp keeps the exits of each.
					if (this.CheckLAToken(ends, new int[] { 
						11, 59, 12, 129, 58, 74, 16, 9, 13, 4, 14, 10, 15, 5 }))
					{
						this.AddWayNode(ends, 1);
						this.dbObjectWayCalc(ends);
						this.Expect(ends, 30);
						this.functionParametersListWayCalc(ends);
						this.Expect(ends, 31);
						this.Opt20(ends);
						temp.AddFrom(ends);
					}

					ends.CopyFrom(tempends);	
					if (this.CheckLAToken(ends, new int[] { 
						11, 59, 12, 129, 58, 74, 16, 9, 13, 4, 14, 10, 15, 5 }))
					{
						this.AddWayNode(ends, 2);
						this.dbObjectWayCalc(ends);
						this.Opt21(ends);
						temp.AddFrom(ends);
					}

					ends.MoveFrom(temp);
				}
				finally
				{
					Helpers.WayPointListCache.Put(temp);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(tempends);
			}
		}
		
		/// <summary>
		/// Optional alias after a function-style table source, tried when the lookahead can start
		/// an object alias, token 45 included.
		/// </summary>
		protected void Opt20(WayPointList ends)
		{	
			if (ends.Count == 0) return;
			
			WayPointList temp = Helpers.WayPointListCache.Get();
			try
			{			
				temp.CopyFrom(ends);
				this.AddWayNode(temp, 0);

				if (this.CheckLAToken(ends, new int[] { 
					11, 59, 12, 129, 58, 5, 16, 9, 4, 14, 10, 13, 15, 45 }))
				{
					this.AddWayNode(ends, 1);
					this.aliasObjectWayCalc(ends); 
				}		
				
				ends.AddFrom(temp);
			}
			finally 
			{
				Helpers.WayPointListCache.Put(temp);
			}
		}
		
		/// <summary>
		/// Optional alias after a plain database object, with the same lookahead set and shape as
		/// Opt20.
		/// </summary>
		protected void Opt21(WayPointList ends)
		{	
			if (ends.Count == 0) return;
			
			WayPointList temp = Helpers.WayPointListCache.Get();
			try
			{			
				temp.CopyFrom(ends);
				this.AddWayNode(temp, 0);

				if (this.CheckLAToken(ends, new int[] { 
					11, 59, 12, 129, 58, 5, 16, 9, 4, 14, 10, 13, 15, 45 }))
				{
					this.AddWayNode(ends, 1);
					this.aliasObjectWayCalc(ends); 
				}		
				
				ends.AddFrom(temp);
			}
			finally 
			{
				Helpers.WayPointListCache.Put(temp);
			}
		}
	}
}
