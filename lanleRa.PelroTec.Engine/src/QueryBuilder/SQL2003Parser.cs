/*
 * Works out which parse positions, called way points, a SQL grammar can reach as tokens are
 * matched, keeping every live path as a set instead of committing to one. Each helper takes the
 * current positions in ends and leaves in it the positions reachable after its construct. Opt
 * helpers merge a skip path with a taken path, Alt helpers run every branch from a copy of the
 * same start and merge what each reaches, and Iter helpers repeat a construct until no position
 * remains and collect the exits. AddWayNode tags a set with the branch index it took, and
 * CheckLAToken gates each branch on a set of lookahead token numbers. Scratch lists come from
 * Helpers.WayPointListCache and go back in finally blocks, and an empty ends returns at once.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	internal partial class SQL2003Parser : BaseParser
	{
		/// <summary>
		/// All scanning and context state lives in the base parser; this constructor adds nothing
		/// of its own.
		/// </summary>
		public SQL2003Parser(BaseScanner AScanner, BaseSQLContext ASQLContext) : base(AScanner, ASQLContext)
		{
		}
		
		#region Non-Terminals
		/// <summary>
		/// Optional token 299: the skip path is tagged 0 on a copy, the taken path is tagged 1 on
		/// ends, and both sets are merged.
		/// </summary>
		protected void Opt1(WayPointList ends)
		{
			// An empty set means no path is alive, so nothing is borrowed from the cache and ends
			// is left as it is.
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList starts = Helpers.WayPointListCache.Get();
			try
			{
				// The copy is taken before ends is advanced, so the skip path keeps the entry
				// positions.
				starts.CopyFrom(ends);
				AddWayNode(starts, 0);
				if (CheckLAToken(ends, new int[] { 299 }))
				{
					AddWayNode(ends, 1);
					Expect(ends, 299);
				}
				// Worked case: entry positions P with 299 next leave ends holding P tagged 0 plus
				// the positions after 299 tagged 1; with 299 absent only the copied P comes back.
				ends.AddFrom(starts);
			}
			finally
			{
				// Returned in finally so that a throw from Expect or a nested call still gives the
				// list back to the cache.
				Helpers.WayPointListCache.Put(starts);
			}
		}
	
		/// <summary>
		/// Optional with-clause: the skip path is tagged 0 only when the lookahead is 300 or 236,
		/// and the taken path starts at token 295.
		/// </summary>
		protected void Opt2(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList starts = Helpers.WayPointListCache.Get();
			try
			{
				starts.CopyFrom(ends);
				// When neither 300 nor 236 is next, the copied positions are still merged back
				// below, only without the 0 tag.
				if (CheckLAToken(starts, new int[] { 300, 236 }))
				{
					AddWayNode(starts, 0);
				}
				if (CheckLAToken(ends, new int[] { 295 }))
				{
					AddWayNode(ends, 1);
					// No Expect is made for 295 here, so that token reaches withClauseWayCalc as
					// its lookahead.
					withClauseWayCalc(ends);
				}
				ends.AddFrom(starts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(starts);
			}
		}
	
		/// <summary>
		/// Optional order-by part on token 186, shaped like Opt7; 186 is not consumed here but is
		/// passed on as lookahead to orderByClauseWayCalc.
		/// </summary>
		protected void Opt3(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList starts = Helpers.WayPointListCache.Get();
			try
			{
				starts.CopyFrom(ends);
				AddWayNode(starts, 0);
				if (CheckLAToken(ends, new int[] { 186 }))
				{
					AddWayNode(ends, 1);
					orderByClauseWayCalc(ends);
				}
				ends.AddFrom(starts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(starts);
			}
		}
	
		/// <summary>
		/// Same shape and token as Opt1: an unconditional skip tag 0, or token 299 tagged 1.
		/// </summary>
		protected void Opt4(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList starts = Helpers.WayPointListCache.Get();
			try
			{
				starts.CopyFrom(ends);
				AddWayNode(starts, 0);
				if (CheckLAToken(ends, new int[] { 299 }))
				{
					AddWayNode(ends, 1);
					Expect(ends, 299);
				}
				ends.AddFrom(starts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(starts);
			}
		}
		/// <summary>
		/// Zero or more repetitions of token 10 followed by a with-clause item.
		/// </summary>
		protected void Iter1(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList starts = Helpers.WayPointListCache.Get();
			try
			{
				starts.CopyFrom(ends);
				// The exit tag goes on the copy first, so leaving after zero repetitions is always
				// one outcome.
				AddWayNode(starts, 0);
				// The loop stops only once ends is empty, so the calls inside it are what end the
				// repetition.
				do
				{
					if (CheckLAToken(ends, new int[] { 10 }))
					{
						AddWayNode(ends, 1);
						Expect(ends, 10);
						withClauseItemWayCalc(ends);
						// After each repetition the reached positions are added to starts with tag
						// 0, so every repetition count becomes a possible exit.
						ListAddWithWayNode(starts, ends, 0);
					}
				} while (ends.Count > 0);
				// ends is empty at this point, and the exits gathered over all repetition counts
				// become the result.
				ends.MoveFrom(starts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(starts);
			}
		}
	
		/// <summary>
		/// Repeats a block that opens with one of tokens 276, 102 or 138 (picked by Alt1), has an
		/// optional token 12 (Opt5) and ends with a sub-query expression.
		/// </summary>
		protected void Iter2(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList starts = Helpers.WayPointListCache.Get();
			try
			{
				starts.CopyFrom(ends);
				AddWayNode(starts, 0);
				do
				{
					if (CheckLAToken(ends, new int[] { 138, 276, 102 }))
					{
						AddWayNode(ends, 1);
						Alt1(ends);
						Opt5(ends);
						subQueryExpressionWayCalc(ends);
						ListAddWithWayNode(starts, ends, 0);
					}
				} while (ends.Count > 0);
				ends.MoveFrom(starts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(starts);
			}
		}
	
		/// <summary>
		/// Picks exactly one of tokens 276, 102 or 138, tagged 0, 1 and 2 in that order.
		/// </summary>
		protected void Alt1(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList starts = Helpers.WayPointListCache.Get();
			try
			{
				// Moving the positions out lets each branch restart from its own copy of starts
				// without seeing another branch's progress.
				starts.MoveFrom(ends);
				WayPointList ret = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(starts);
					if (CheckLAToken(ends, new int[] { 276 }))
					{
						AddWayNode(ends, 0);
						Expect(ends, 276);
						// Only branches whose lookahead check passed add anything to ret.
						ret.AddFrom(ends);
					}
					ends.CopyFrom(starts);
					if (CheckLAToken(ends, new int[] { 102 }))
					{
						AddWayNode(ends, 1);
						Expect(ends, 102);
						ret.AddFrom(ends);
					}
					ends.CopyFrom(starts);
					if (CheckLAToken(ends, new int[] { 138 }))
					{
						AddWayNode(ends, 2);
						Expect(ends, 138);
						ret.AddFrom(ends);
					}
					// The merged reach of every branch replaces ends.
					ends.MoveFrom(ret);
				}
				finally
				{
					// The inner list is returned before the outer one, whatever any branch throws.
					Helpers.WayPointListCache.Put(ret);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(starts);
			}
		}
	
		/// <summary>
		/// Optional token 12; as in Opt2, the skip path is tagged 0 only when 300 or 236 is next.
		/// </summary>
		protected void Opt5(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList starts = Helpers.WayPointListCache.Get();
			try
			{
				starts.CopyFrom(ends);
				if (CheckLAToken(starts, new int[] { 300, 236 }))
				{
					AddWayNode(starts, 0);
				}
				if (CheckLAToken(ends, new int[] { 12 }))
				{
					AddWayNode(ends, 1);
					Expect(ends, 12);
				}
				ends.AddFrom(starts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(starts);
			}
		}
	
		/// <summary>
		/// Zero or more repetitions of token 10 followed by an order-by item, gathered like Iter1.
		/// </summary>
		protected void Iter3(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList starts = Helpers.WayPointListCache.Get();
			try
			{
				starts.CopyFrom(ends);
				AddWayNode(starts, 0);
				do
				{
					if (CheckLAToken(ends, new int[] { 10 }))
					{
						AddWayNode(ends, 1);
						Expect(ends, 10);
						orderByItemWayCalc(ends);
						ListAddWithWayNode(starts, ends, 0);
					}
				} while (ends.Count > 0);
				ends.MoveFrom(starts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(starts);
			}
		}
	
		/// <summary>
		/// The skip path is tagged 0 only when token 19 is next; the taken path is an alias list
		/// enclosed by tokens 300 and 301.
		/// </summary>
		protected void Opt6(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList starts = Helpers.WayPointListCache.Get();
			try
			{
				starts.CopyFrom(ends);
				if (CheckLAToken(starts, new int[] { 19 }))
				{
					AddWayNode(starts, 0);
				}
				if (CheckLAToken(ends, new int[] { 300 }))
				{
					AddWayNode(ends, 1);
					Expect(ends, 300);
					aliasExpressionListWayCalc(ends);
					Expect(ends, 301);
				}
				ends.AddFrom(starts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(starts);
			}
		}
	
		/// <summary>
		/// Zero or more repetitions of token 10 followed by an alias expression.
		/// </summary>
		protected void Iter4(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList starts = Helpers.WayPointListCache.Get();
			try
			{
				starts.CopyFrom(ends);
				AddWayNode(starts, 0);
				do
				{
					if (CheckLAToken(ends, new int[] { 10 }))
					{
						AddWayNode(ends, 1);
						Expect(ends, 10);
						aliasExpressionWayCalc(ends);
						ListAddWithWayNode(starts, ends, 0);
					}
				} while (ends.Count > 0);
				ends.MoveFrom(starts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(starts);
			}
		}
	
		/// <summary>
		/// Identifier (tag 0) or string literal (tag 1); the two lookahead sets do not overlap, so
		/// at most one branch runs for a given token.
		/// </summary>
		protected void Alt2(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList starts = Helpers.WayPointListCache.Get();
			try
			{
				starts.MoveFrom(ends);
				WayPointList ret = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(starts);
					if (CheckLAToken(ends, new int[] { 156, 256, 274, 318, 317, 25, 60, 3, 109, 160, 316, 4 }))
					{
						AddWayNode(ends, 0);
						identifierWayCalc(ends);
						ret.AddFrom(ends);
					}
					ends.CopyFrom(starts);
					if (CheckLAToken(ends, new int[] { 5, 6, 7, 8 }))
					{
						AddWayNode(ends, 1);
						stringLiteralWayCalc(ends);
						ret.AddFrom(ends);
					}
					ends.MoveFrom(ret);
				}
				finally
				{
					Helpers.WayPointListCache.Put(ret);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(starts);
			}
		}
	
		/// <summary>
		/// Token 3, token 4 or a keyword used as an identifier; the keyword set is Alt2's
		/// identifier set without 3 and 4, so those two tokens are only ever matched directly here.
		/// </summary>
		protected void Alt3(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList starts = Helpers.WayPointListCache.Get();
			try
			{
				starts.MoveFrom(ends);
				WayPointList ret = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(starts);
					if (CheckLAToken(ends, new int[] { 3 }))
					{
						AddWayNode(ends, 0);
						Expect(ends, 3);
						ret.AddFrom(ends);
					}
					ends.CopyFrom(starts);
					if (CheckLAToken(ends, new int[] { 4 }))
					{
						AddWayNode(ends, 1);
						Expect(ends, 4);
						ret.AddFrom(ends);
					}
					ends.CopyFrom(starts);
					if (CheckLAToken(ends, new int[] { 156, 256, 274, 318, 317, 25, 60, 109, 160, 316 }))
					{
						AddWayNode(ends, 2);
						keywordAsIdentifierWayCalc(ends);
						ret.AddFrom(ends);
					}
					ends.MoveFrom(ret);
				}
				finally
				{
					Helpers.WayPointListCache.Put(ret);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(starts);
			}
		}
	
		/// <summary>
		/// Same as Opt3: optional order-by part on token 186, with an unconditional skip tag.
		/// </summary>
		protected void Opt7(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList starts = Helpers.WayPointListCache.Get();
			try
			{
				starts.CopyFrom(ends);
				AddWayNode(starts, 0);
				if (CheckLAToken(ends, new int[] { 186 }))
				{
					AddWayNode(ends, 1);
					orderByClauseWayCalc(ends);
				}
				ends.AddFrom(starts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(starts);
			}
		}
	
		/// <summary>
		/// Optional choice between tokens 302 and 303; the guard set is exactly the union of Alt4's
		/// two branches.
		/// </summary>
		protected void Opt8(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList starts = Helpers.WayPointListCache.Get();
			try
			{
				starts.CopyFrom(ends);
				AddWayNode(starts, 0);
				if (CheckLAToken(ends, new int[] { 303, 302 }))
				{
					AddWayNode(ends, 1);
					Alt4(ends);
				}
				ends.AddFrom(starts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(starts);
			}
		}
	
		/// <summary>
		/// Exactly one of token 302 (tag 0) or token 303 (tag 1).
		/// </summary>
		protected void Alt4(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList starts = Helpers.WayPointListCache.Get();
			try
			{
				starts.MoveFrom(ends);
				WayPointList ret = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(starts);
					if (CheckLAToken(ends, new int[] { 302 }))
					{
						AddWayNode(ends, 0);
						Expect(ends, 302);
						ret.AddFrom(ends);
					}
					ends.CopyFrom(starts);
					if (CheckLAToken(ends, new int[] { 303 }))
					{
						AddWayNode(ends, 1);
						Expect(ends, 303);
						ret.AddFrom(ends);
					}
					ends.MoveFrom(ret);
				}
				finally
				{
					Helpers.WayPointListCache.Put(ret);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(starts);
			}
		}
	
		/// <summary>
		/// Either a query specification starting at 236, or a query expression enclosed by tokens
		/// 300 and 301.
		/// </summary>
		protected void Alt5(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList starts = Helpers.WayPointListCache.Get();
			try
			{
				starts.MoveFrom(ends);
				WayPointList ret = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(starts);
					if (CheckLAToken(ends, new int[] { 236 }))
					{
						AddWayNode(ends, 0);
						querySpecificationWayCalc(ends);
						ret.AddFrom(ends);
					}
					ends.CopyFrom(starts);
					if (CheckLAToken(ends, new int[] { 300 }))
					{
						AddWayNode(ends, 1);
						Expect(ends, 300);
						queryExpressionWayCalc(ends);
						Expect(ends, 301);
						ret.AddFrom(ends);
					}
					ends.MoveFrom(ret);
				}
				finally
				{
					Helpers.WayPointListCache.Put(ret);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(starts);
			}
		}
	
		/// <summary>
		/// Optional from-clause gated on token 117, which is left for fromClauseWayCalc as its
		/// lookahead.
		/// </summary>
		protected void Opt9(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList starts = Helpers.WayPointListCache.Get();
			try
			{
				starts.CopyFrom(ends);
				AddWayNode(starts, 0);
				if (CheckLAToken(ends, new int[] { 117 }))
				{
					AddWayNode(ends, 1);
					fromClauseWayCalc(ends);
				}
				ends.AddFrom(starts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(starts);
			}
		}
	
		/// <summary>
		/// Optional token 292 followed by a logical expression.
		/// </summary>
		protected void Opt10(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList starts = Helpers.WayPointListCache.Get();
			try
			{
				starts.CopyFrom(ends);
				AddWayNode(starts, 0);
				if (CheckLAToken(ends, new int[] { 292 }))
				{
					AddWayNode(ends, 1);
					Expect(ends, 292);
					expressionLogicalWayCalc(ends);
				}
				ends.AddFrom(starts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(starts);
			}
		}
	
		/// <summary>
		/// Optional group-by list gated on token 124; no Expect is made, so 124 reaches
		/// groupByListWayCalc as its lookahead.
		/// </summary>
		protected void Opt11(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList starts = Helpers.WayPointListCache.Get();
			try
			{
				starts.CopyFrom(ends);
				AddWayNode(starts, 0);
				if (CheckLAToken(ends, new int[] { 124 }))
				{
					AddWayNode(ends, 1);
					groupByListWayCalc(ends);
				}
				ends.AddFrom(starts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(starts);
			}
		}
	
		/// <summary>
		/// Optional token 126 followed by a logical expression.
		/// </summary>
		protected void Opt12(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList starts = Helpers.WayPointListCache.Get();
			try
			{
				starts.CopyFrom(ends);
				AddWayNode(starts, 0);
				if (CheckLAToken(ends, new int[] { 126 }))
				{
					AddWayNode(ends, 1);
					Expect(ends, 126);
					expressionLogicalWayCalc(ends);
				}
				ends.AddFrom(starts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(starts);
			}
		}
	
		/// <summary>
		/// Three-way choice whose branch 0 is empty: nothing is consumed, and token 12 or token 91
		/// are the other options.
		/// </summary>
		protected void Alt6(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList starts = Helpers.WayPointListCache.Get();
			try
			{
				starts.MoveFrom(ends);
				WayPointList ret = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(starts);
					// Branch 0 has no lookahead check, so the entry positions always join the
					// result tagged 0, even when 12 or 91 is next.
					AddWayNode(ends, 0);
					ret.AddFrom(ends);
					ends.CopyFrom(starts);
					if (CheckLAToken(ends, new int[] { 12 }))
					{
						AddWayNode(ends, 1);
						Expect(ends, 12);
						ret.AddFrom(ends);
					}
					ends.CopyFrom(starts);
					if (CheckLAToken(ends, new int[] { 91 }))
					{
						AddWayNode(ends, 2);
						Expect(ends, 91);
						ret.AddFrom(ends);
					}
					ends.MoveFrom(ret);
				}
				finally
				{
					Helpers.WayPointListCache.Put(ret);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(starts);
			}
		}
	
		/// <summary>
		/// Optional table source; the guard is the identifier set plus token 300.
		/// </summary>
		protected void Opt13(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList starts = Helpers.WayPointListCache.Get();
			try
			{
				starts.CopyFrom(ends);
				AddWayNode(starts, 0);
				if (CheckLAToken(ends, new int[] { 156, 256, 274, 318, 317, 160, 25, 3, 109, 300, 60, 316, 4 }))
				{
					AddWayNode(ends, 1);
					tableSourceWayCalc(ends);
				}
				ends.AddFrom(starts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(starts);
			}
		}
	
		/// <summary>
		/// Zero or more repetitions of token 185 followed by an and-expression.
		/// </summary>
		protected void Iter5(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList starts = Helpers.WayPointListCache.Get();
			try
			{
				starts.CopyFrom(ends);
				AddWayNode(starts, 0);
				do
				{
					if (CheckLAToken(ends, new int[] { 185 }))
					{
						AddWayNode(ends, 1);
						Expect(ends, 185);
						expressionAndWayCalc(ends);
						ListAddWithWayNode(starts, ends, 0);
					}
				} while (ends.Count > 0);
				ends.MoveFrom(starts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(starts);
			}
		}
	
		/// <summary>
		/// Zero or more repetitions of token 10 followed by an expression.
		/// </summary>
		protected void Iter6(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList starts = Helpers.WayPointListCache.Get();
			try
			{
				starts.CopyFrom(ends);
				AddWayNode(starts, 0);
				do
				{
					if (CheckLAToken(ends, new int[] { 10 }))
					{
						AddWayNode(ends, 1);
						Expect(ends, 10);
						expressionWayCalc(ends);
						ListAddWithWayNode(starts, ends, 0);
					}
				} while (ends.Count > 0);
				ends.MoveFrom(starts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(starts);
			}
		}
	
		/// <summary>
		/// Optional select list: a first select item, then more items through Iter7, all gated on
		/// one large lookahead set.
		/// </summary>
		protected void Opt14(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList starts = Helpers.WayPointListCache.Get();
			try
			{
				starts.CopyFrom(ends);
				AddWayNode(starts, 0);
				if (CheckLAToken(ends, new int[] { 75, 7, 284, 179, 43, 154, 316, 57, 278, 313, 177, 314, 108, 162, 191, 255, 70, 38, 264, 176, 8, 281, 153, 4, 317, 156, 11, 312, 25, 73, 197, 273, 152, 49, 41, 307, 113, 308, 174, 3, 249, 69, 238, 150, 318, 239, 259, 2, 45, 6, 304, 256, 60, 160, 36, 78, 109, 300, 1, 269, 5, 106, 140, 74, 72, 39, 263, 40, 274, 198, 282, 293, 71 }))
				{
					AddWayNode(ends, 1);
					selectItemWayCalc(ends);
					Iter7(ends);
				}
				ends.AddFrom(starts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(starts);
			}
		}
	
		/// <summary>
		/// Zero or more further select items, each one introduced by token 10.
		/// </summary>
		protected void Iter7(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList starts = Helpers.WayPointListCache.Get();
			try
			{
				starts.CopyFrom(ends);
				AddWayNode(starts, 0);
				do
				{
					if (CheckLAToken(ends, new int[] { 10 }))
					{
						AddWayNode(ends, 1);
						Expect(ends, 10);
						selectItemWayCalc(ends);
						ListAddWithWayNode(starts, ends, 0);
					}
				} while (ends.Count > 0);
				ends.MoveFrom(starts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(starts);
			}
		}
	
		/// <summary>
		/// Four branches with overlapping lookahead sets; for example, token 156 is in the sets of
		/// branches 1, 2 and 3, so all three run from the same start and all their results are
		/// kept.
		/// </summary>
		protected void Alt7(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList starts = Helpers.WayPointListCache.Get();
			try
			{
				starts.MoveFrom(ends);
				WayPointList ret = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(starts);
					if (CheckLAToken(ends, new int[] { 304 }))
					{
						AddWayNode(ends, 0);
						Expect(ends, 304);
						ret.AddFrom(ends);
					}
					ends.CopyFrom(starts);
					if (CheckLAToken(ends, new int[] { 156, 5, 256, 274, 7, 318, 6, 317, 25, 60, 3, 109, 160, 8, 316, 4 }))
					{
						AddWayNode(ends, 1);
						aliasExpressionWayCalc(ends);
						// Branch 1 is an alias expression, token 305 and then an expression.
						Expect(ends, 305);
						expressionWayCalc(ends);
						ret.AddFrom(ends);
					}
					ends.CopyFrom(starts);
					if (CheckLAToken(ends, new int[] { 156, 256, 274, 318, 317, 25, 60, 3, 109, 160, 316, 4 }))
					{
						AddWayNode(ends, 2);
						// Branch 2 is a database object followed by token 306.
						dbObjectWayCalc(ends);
						Expect(ends, 306);
						ret.AddFrom(ends);
					}
					ends.CopyFrom(starts);
					if (CheckLAToken(ends, new int[] { 75, 274, 255, 179, 43, 60, 316, 57, 278, 38, 177, 314, 239, 162, 191, 70, 4, 264, 108, 8, 281, 153, 284, 317, 156, 11, 152, 25, 73, 197, 273, 7, 49, 41, 313, 307, 113, 308, 174, 3, 249, 69, 238, 150, 318, 154, 259, 45, 6, 2, 256, 176, 160, 36, 78, 109, 300, 1, 269, 5, 106, 140, 74, 72, 39, 263, 40, 312, 198, 282, 293, 71 }))
					{
						AddWayNode(ends, 3);
						expressionWayCalc(ends);
						// Branch 3 is an expression with an optional trailing alias added by
						// Opt15.
						Opt15(ends);
						ret.AddFrom(ends);
					}
					ends.MoveFrom(ret);
				}
				finally
				{
					Helpers.WayPointListCache.Put(ret);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(starts);
			}
		}
	
		/// <summary>
		/// Optional alias: the guard is the union of Alt8's two branch sets, and Alt8 is followed
		/// by an alias expression.
		/// </summary>
		protected void Opt15(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList starts = Helpers.WayPointListCache.Get();
			try
			{
				starts.CopyFrom(ends);
				AddWayNode(starts, 0);
				if (CheckLAToken(ends, new int[] { 19, 274, 4, 256, 109, 6, 60, 317, 316, 3, 5, 7, 8, 160, 318, 25, 156 }))
				{
					AddWayNode(ends, 1);
					Alt8(ends);
					aliasExpressionWayCalc(ends);
				}
				ends.AddFrom(starts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(starts);
			}
		}
	
		/// <summary>
		/// Either token 19 (tag 0), or nothing consumed when an identifier or string literal token
		/// is next (tag 1).
		/// </summary>
		protected void Alt8(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList starts = Helpers.WayPointListCache.Get();
			try
			{
				starts.MoveFrom(ends);
				WayPointList ret = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(starts);
					if (CheckLAToken(ends, new int[] { 19 }))
					{
						AddWayNode(ends, 0);
						Expect(ends, 19);
						ret.AddFrom(ends);
					}
					ends.CopyFrom(starts);
					if (CheckLAToken(ends, new int[] { 156, 5, 256, 274, 7, 318, 6, 317, 25, 60, 3, 109, 160, 8, 316, 4 }))
					{
						// This branch only checks the lookahead; the token is left in place for
						// the aliasExpressionWayCalc call that Opt15 makes next.
						AddWayNode(ends, 1);
						ret.AddFrom(ends);
					}
					ends.MoveFrom(ret);
				}
				finally
				{
					Helpers.WayPointListCache.Put(ret);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(starts);
			}
		}
	
		/// <summary>
		/// Up to three qualifier prefixes nested through Opt17 and Opt18, each one an identifier
		/// followed by token 9; the skip tag 0 is set only when an identifier token is next.
		/// </summary>
		protected void Opt16(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList starts = Helpers.WayPointListCache.Get();
			try
			{
				starts.CopyFrom(ends);
				if (CheckLAToken(starts, new int[] { 156, 256, 274, 318, 317, 25, 60, 3, 109, 160, 316, 4 }))
				{
					AddWayNode(starts, 0);
				}
				if (CheckLAToken(ends, new int[] { 156, 256, 274, 318, 317, 25, 60, 3, 109, 160, 316, 4 }))
				{
					AddWayNode(ends, 1);
					// Opt17 comes before this level's own identifier, so a deeper optional prefix
					// can start first.
					Opt17(ends);
					identifierWayCalc(ends);
					Expect(ends, 9);
				}
				ends.AddFrom(starts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(starts);
			}
		}
	
		/// <summary>
		/// Middle level of the three nested identifier-plus-9 prefixes, built the same way as
		/// Opt16.
		/// </summary>
		protected void Opt17(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList starts = Helpers.WayPointListCache.Get();
			try
			{
				starts.CopyFrom(ends);
				if (CheckLAToken(starts, new int[] { 156, 256, 274, 318, 317, 25, 60, 3, 109, 160, 316, 4 }))
				{
					AddWayNode(starts, 0);
				}
				if (CheckLAToken(ends, new int[] { 156, 256, 274, 318, 317, 25, 60, 3, 109, 160, 316, 4 }))
				{
					AddWayNode(ends, 1);
					Opt18(ends);
					identifierWayCalc(ends);
					Expect(ends, 9);
				}
				ends.AddFrom(starts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(starts);
			}
		}
	
		/// <summary>
		/// Innermost level: a single optional identifier followed by token 9, with no further
		/// nesting.
		/// </summary>
		protected void Opt18(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList starts = Helpers.WayPointListCache.Get();
			try
			{
				starts.CopyFrom(ends);
				if (CheckLAToken(starts, new int[] { 156, 256, 274, 318, 317, 25, 60, 3, 109, 160, 316, 4 }))
				{
					AddWayNode(starts, 0);
				}
				if (CheckLAToken(ends, new int[] { 156, 256, 274, 318, 317, 25, 60, 3, 109, 160, 316, 4 }))
				{
					AddWayNode(ends, 1);
					identifierWayCalc(ends);
					Expect(ends, 9);
				}
				ends.AddFrom(starts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(starts);
			}
		}
	
		/// <summary>
		/// Repeats joined tables; the guard set {10, 64, 132, 143, 148, 225, 118} equals the union
		/// of Alt11's three branch sets.
		/// </summary>
		protected void Iter8(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList starts = Helpers.WayPointListCache.Get();
			try
			{
				starts.CopyFrom(ends);
				AddWayNode(starts, 0);
				do
				{
					if (CheckLAToken(ends, new int[] { 132, 143, 10, 148, 64, 225, 118 }))
					{
						AddWayNode(ends, 1);
						joinedTableWayCalc(ends);
						ListAddWithWayNode(starts, ends, 0);
					}
				} while (ends.Count > 0);
				ends.MoveFrom(starts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(starts);
			}
		}
	
		/// <summary>
		/// Branches 1 and 2 share one lookahead set, so an identifier token next follows both the
		/// function-call form and the plain object form, and both reaches are kept.
		/// </summary>
		protected void Alt9(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList starts = Helpers.WayPointListCache.Get();
			try
			{
				starts.MoveFrom(ends);
				WayPointList ret = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(starts);
					if (CheckLAToken(ends, new int[] { 300 }))
					{
						AddWayNode(ends, 0);
						Expect(ends, 300);
						// Branch 0 consumes token 300 and then chooses its contents through Alt10.
						Alt10(ends);
						ret.AddFrom(ends);
					}
					ends.CopyFrom(starts);
					if (CheckLAToken(ends, new int[] { 156, 256, 274, 318, 317, 25, 60, 3, 109, 160, 316, 4 }))
					{
						AddWayNode(ends, 1);
						dbObjectWayCalc(ends);
						Expect(ends, 300);
						functionParametersListWayCalc(ends);
						Expect(ends, 301);
						Opt20(ends);
						ret.AddFrom(ends);
					}
					ends.CopyFrom(starts);
					if (CheckLAToken(ends, new int[] { 156, 256, 274, 318, 317, 25, 60, 3, 109, 160, 316, 4 }))
					{
						AddWayNode(ends, 2);
						dbObjectWayCalc(ends);
						Opt21(ends);
						ret.AddFrom(ends);
					}
					ends.MoveFrom(ret);
				}
				finally
				{
					Helpers.WayPointListCache.Put(ret);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(starts);
			}
		}
	
		/// <summary>
		/// Token 300 is in both branch sets, so it follows both the nested table source and the
		/// sub-select with its alias.
		/// </summary>
		protected void Alt10(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList starts = Helpers.WayPointListCache.Get();
			try
			{
				starts.MoveFrom(ends);
				WayPointList ret = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(starts);
					if (CheckLAToken(ends, new int[] { 156, 256, 274, 318, 317, 160, 25, 3, 109, 300, 60, 316, 4 }))
					{
						AddWayNode(ends, 0);
						tableSourceWayCalc(ends);
						Expect(ends, 301);
						ret.AddFrom(ends);
					}
					ends.CopyFrom(starts);
					if (CheckLAToken(ends, new int[] { 300, 236 }))
					{
						AddWayNode(ends, 1);
						subSelectStatementWayCalc(ends);
						Expect(ends, 301);
						aliasObjectWayCalc(ends);
						Opt19(ends);
						ret.AddFrom(ends);
					}
					ends.MoveFrom(ret);
				}
				finally
				{
					Helpers.WayPointListCache.Put(ret);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(starts);
			}
		}
	
		/// <summary>
		/// Optional alias list enclosed by tokens 300 and 301, with an unconditional skip tag.
		/// </summary>
		protected void Opt19(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList starts = Helpers.WayPointListCache.Get();
			try
			{
				starts.CopyFrom(ends);
				AddWayNode(starts, 0);
				if (CheckLAToken(ends, new int[] { 300 }))
				{
					AddWayNode(ends, 1);
					Expect(ends, 300);
					aliasExpressionListWayCalc(ends);
					Expect(ends, 301);
				}
				ends.AddFrom(starts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(starts);
			}
		}
	
		/// <summary>
		/// Optional alias object; the guard is the identifier set plus token 19, and Opt21 has the
		/// same shape.
		/// </summary>
		protected void Opt20(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList starts = Helpers.WayPointListCache.Get();
			try
			{
				starts.CopyFrom(ends);
				AddWayNode(starts, 0);
				if (CheckLAToken(ends, new int[] { 156, 256, 274, 318, 317, 25, 3, 19, 109, 160, 60, 316, 4 }))
				{
					AddWayNode(ends, 1);
					aliasObjectWayCalc(ends);
				}
				ends.AddFrom(starts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(starts);
			}
		}
	
		/// <summary>
		/// Same shape and guard set as Opt20.
		/// </summary>
		protected void Opt21(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList starts = Helpers.WayPointListCache.Get();
			try
			{
				starts.CopyFrom(ends);
				AddWayNode(starts, 0);
				if (CheckLAToken(ends, new int[] { 156, 256, 274, 318, 317, 25, 3, 19, 109, 160, 60, 316, 4 }))
				{
					AddWayNode(ends, 1);
					aliasObjectWayCalc(ends);
				}
				ends.AddFrom(starts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(starts);
			}
		}
	
		/// <summary>
		/// Join step: token 10 then a sub table source; tokens 64 and 143 then a sub table source;
		/// or a join type, token 143, Alt15, token 182 and a logical condition.
		/// </summary>
		protected void Alt11(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList starts = Helpers.WayPointListCache.Get();
			try
			{
				starts.MoveFrom(ends);
				WayPointList ret = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(starts);
					if (CheckLAToken(ends, new int[] { 10 }))
					{
						AddWayNode(ends, 0);
						Expect(ends, 10);
						subTableSourceWayCalc(ends);
						ret.AddFrom(ends);
					}
					ends.CopyFrom(starts);
					if (CheckLAToken(ends, new int[] { 64 }))
					{
						AddWayNode(ends, 1);
						Expect(ends, 64);
						Expect(ends, 143);
						subTableSourceWayCalc(ends);
						ret.AddFrom(ends);
					}
					ends.CopyFrom(starts);
					if (CheckLAToken(ends, new int[] { 132, 143, 148, 225, 118 }))
					{
						AddWayNode(ends, 2);
						// If 143 is next, Alt12 passes through without consuming it, and the
						// Expect below then consumes it.
						Alt12(ends);
						Expect(ends, 143);
						Alt15(ends);
						Expect(ends, 182);
						expressionLogicalWayCalc(ends);
						ret.AddFrom(ends);
					}
					ends.MoveFrom(ret);
				}
				finally
				{
					Helpers.WayPointListCache.Put(ret);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(starts);
			}
		}
	
		/// <summary>
		/// Either a join modifier through Alt13 (tag 0), or nothing consumed when token 143 is next
		/// (tag 1).
		/// </summary>
		protected void Alt12(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;
			}
			WayPointList starts = Helpers.WayPointListCache.Get();
			try
			{
				starts.MoveFrom(ends);
				WayPointList ret = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(starts);
					if (CheckLAToken(ends, new int[] { 132, 148, 225, 118 }))
					{
						AddWayNode(ends, 0);
						Alt13(ends);
						ret.AddFrom(ends);
					}
					ends.CopyFrom(starts);
					// Only checks the lookahead; token 143 is left for the caller Alt11 to Expect.
					if (CheckLAToken(ends, new int[] { 143 }))
					{
						AddWayNode(ends, 1);
						ret.AddFrom(ends);
					}
					ends.MoveFrom(ret);
				}
				finally
				{
					Helpers.WayPointListCache.Put(ret);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(starts);
			}
		}
		#endregion
	}
}
