/*
 * Moves a set of pending parse positions (a WayPointList) through one grammar fragment per method,
 * for an MSSQL parser. Each method returns at once if the list is empty; otherwise it rewrites the
 * list in place to the positions reachable after its fragment. Opt methods keep a skip path beside
 * the taken path. Alt methods run every branch from the same saved start and merge the branches
 * that matched. Iter methods keep looping while their repeat token follows, and after each pass
 * they add the positions reached to an exit list. Lookahead is tested with CheckLAToken, each
 * choice is recorded through AddWayNode with its branch index, and scratch lists are borrowed from
 * and returned to Helpers.WayPointListCache.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
	#region Parser
	
	internal partial class MSSQLParser : BaseParser
	{
		
		/// <summary>
		/// Optional part: token 87 followed by collateWayCalc. The skip path is kept whatever the
		/// lookahead is.
		/// </summary>
		protected void Opt35(WayPointList ends)
		{
			// An empty list means no position is still alive, so there is nothing to extend. Every
			// method here starts with this guard.
			if (ends.Count == 0)
				return;
			
			//Option
			WayPointList ends_0 = Helpers.WayPointListCache.Get();
			// The borrowed list goes back to the cache in finally, so it is returned even when a
			// called rule throws. It must not be used after Put.
			try
			{
				
				// ends_0 keeps a copy of the positions from before the option, so the skip path
				// can be merged back after ends has been advanced.
				ends_0.CopyFrom(ends);
				// Unlike the later options, the skip marker (node 0) is added without a follow-set
				// check, so skipping stays a candidate for any lookahead.
				AddWayNode(ends_0, 0);
				
				// The taken path is node 1 and continues through collateWayCalc on ends itself.
				if (CheckLAToken(ends, new int[] { 87 }))
				{
					AddWayNode(ends, 1); /*call.*/collateWayCalc(ends);
				}
				
				
				// The result is the union of the taken positions and the skip positions saved in
				// ends_0.
				ends.AddFrom(ends_0);
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_0);
			}
		}
		
		/// <summary>
		/// Thirteen-way choice: single tokens, a string literal, a system variable, and more single
		/// tokens. Every branch starts from the same saved positions.
		/// </summary>
		protected void Alt41(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			
			//Alternative
			WayPointList ends_0 = Helpers.WayPointListCache.Get();
			try
			{
				// ends_0 takes over the incoming positions as the shared start of every branch.
				// ends is then reused as the working list for one branch at a time.
				ends_0.MoveFrom(ends);
				
				// ends_1 collects what each matching branch produces.
				WayPointList ends_1 = Helpers.WayPointListCache.Get();
				try
				{
					// Each branch starts from a fresh copy of the start, so tokens consumed by one
					// branch never carry into the next.
					ends.CopyFrom(ends_0);
					
					if (CheckLAToken(ends, new int[] { 1 }))
					{
						// The second argument of AddWayNode is the branch's index within this
						// alternative (0 here, 12 for the last one). It records which choice a
						// path went through.
						AddWayNode(ends, 0);/*token.*/Expect(ends, 1);
						// Branch output is appended, not assigned, so every branch whose lookahead
						// matched contributes positions.
						ends_1.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_0);
					
					if (CheckLAToken(ends, new int[] { 2 }))
					{
						AddWayNode(ends, 1);/*token.*/Expect(ends, 2);
						ends_1.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_0);
					
					if (CheckLAToken(ends, new int[] { 148 }))
					{
						AddWayNode(ends, 2);/*token.*/Expect(ends, 148);
						ends_1.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_0);
					
					// A string literal can begin with either 8 or 7, so both select
					// stringLiteralWayCalc.
					if (CheckLAToken(ends, new int[] { 8, 7 }))
					{
						AddWayNode(ends, 3);/*call.*/stringLiteralWayCalc(ends);
						ends_1.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_0);
					
					if (CheckLAToken(ends, new int[] { 6 }))
					{
						AddWayNode(ends, 4);/*token.*/Expect(ends, 6);
						ends_1.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_0);
					
					if (CheckLAToken(ends, new int[] { 3 }))
					{
						AddWayNode(ends, 5);/*token.*/Expect(ends, 3);
						ends_1.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_0);
					
					// This set covers every token number from 286 to 318, 33 values in all.
					if (CheckLAToken(ends, new int[] { 297, 292, 313, 310, 287, 286, 298, 315, 299, 300, 295, 316, 289, 303, 304, 291, 308, 294, 314, 309, 296, 305, 293, 288, 306, 290, 317, 307, 301, 311, 318, 302, 312 }))
					{
						AddWayNode(ends, 6);/*call.*/systemVariableWayCalc(ends);
						ends_1.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_0);
					
					if (CheckLAToken(ends, new int[] { 129 }))
					{
						AddWayNode(ends, 7);/*token.*/Expect(ends, 129);
						ends_1.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_0);
					
					if (CheckLAToken(ends, new int[] { 132 }))
					{
						AddWayNode(ends, 8);/*token.*/Expect(ends, 132);
						ends_1.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_0);
					
					if (CheckLAToken(ends, new int[] { 101 }))
					{
						AddWayNode(ends, 9);/*token.*/Expect(ends, 101);
						ends_1.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_0);
					
					if (CheckLAToken(ends, new int[] { 119 }))
					{
						AddWayNode(ends, 10);/*token.*/Expect(ends, 119);
						ends_1.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_0);
					
					if (CheckLAToken(ends, new int[] { 88 }))
					{
						AddWayNode(ends, 11);/*token.*/Expect(ends, 88);
						ends_1.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_0);
					
					if (CheckLAToken(ends, new int[] { 167 }))
					{
						AddWayNode(ends, 12);/*token.*/Expect(ends, 167);
						ends_1.AddFrom(ends);
					}
					
					// ends is rebuilt from the collected outputs. If no branch matched, nothing
					// was collected.
					ends.MoveFrom(ends_1);
				}
				finally
				{
					Helpers.WayPointListCache.Put(ends_1);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_0);
			}
		}

		/// <summary>
		/// Three call shapes. Each has a head chosen by a sub-alternative, then token 198, an
		/// argument part, and token 199. The three lookahead sets are exactly the head tokens of
		/// Alt43, Alt45 and Alt48.
		/// </summary>
		protected void Alt42(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			
			//Alternative
			WayPointList ends_0 = Helpers.WayPointListCache.Get();
			try
			{
				ends_0.MoveFrom(ends);
				
				WayPointList ends_1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_0);
					
					if (CheckLAToken(ends, new int[] { 19, 9, 16, 10, 14, 18, 13, 15, 17 }))
					{
						// In the first shape, Alt44 allows nothing, 25 or 165 before a single
						// expression, and then 199 is expected.
						AddWayNode(ends, 0);/*call.*/Alt43(ends);/*token.*/Expect(ends, 198);/*call.*/Alt44(ends);/*call.*/expressionWayCalc(ends);/*token.*/Expect(ends, 199);
						ends_1.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_0);
					
					if (CheckLAToken(ends, new int[] { 11, 12 }))
					{
						// In the second shape, Alt46 accepts either 227 alone or an optional
						// prefix followed by an expression.
						AddWayNode(ends, 1);/*call.*/Alt45(ends);/*token.*/Expect(ends, 198);/*call.*/Alt46(ends);/*token.*/Expect(ends, 199);
						ends_1.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_0);
					
					if (CheckLAToken(ends, new int[] { 20, 21 }))
					{
						// In the third shape, Alt49 accepts 227 or a list of expressions joined by
						// 197.
						AddWayNode(ends, 2);/*call.*/Alt48(ends);/*token.*/Expect(ends, 198);/*call.*/Alt49(ends);/*token.*/Expect(ends, 199);
						ends_1.AddFrom(ends);
					}
					
					ends.MoveFrom(ends_1);
				}
				finally
				{
					Helpers.WayPointListCache.Put(ends_1);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_0);
			}
		}

		/// <summary>
		/// One head token out of nine (9, 10, 13 to 19), each consumed by its own branch. These are
		/// the tokens Alt42 tests for its first shape.
		/// </summary>
		protected void Alt43(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			
			//Alternative
			WayPointList ends_0 = Helpers.WayPointListCache.Get();
			try
			{
				ends_0.MoveFrom(ends);
				
				WayPointList ends_1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_0);
					
					if (CheckLAToken(ends, new int[] { 9 }))
					{
						AddWayNode(ends, 0);/*token.*/Expect(ends, 9);
						ends_1.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_0);
					
					if (CheckLAToken(ends, new int[] { 13 }))
					{
						AddWayNode(ends, 1);/*token.*/Expect(ends, 13);
						ends_1.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_0);
					
					if (CheckLAToken(ends, new int[] { 14 }))
					{
						AddWayNode(ends, 2);/*token.*/Expect(ends, 14);
						ends_1.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_0);
					
					if (CheckLAToken(ends, new int[] { 15 }))
					{
						AddWayNode(ends, 3);/*token.*/Expect(ends, 15);
						ends_1.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_0);
					
					if (CheckLAToken(ends, new int[] { 16 }))
					{
						AddWayNode(ends, 4);/*token.*/Expect(ends, 16);
						ends_1.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_0);
					
					if (CheckLAToken(ends, new int[] { 17 }))
					{
						AddWayNode(ends, 5);/*token.*/Expect(ends, 17);
						ends_1.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_0);
					
					if (CheckLAToken(ends, new int[] { 10 }))
					{
						AddWayNode(ends, 6);/*token.*/Expect(ends, 10);
						ends_1.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_0);
					
					if (CheckLAToken(ends, new int[] { 18 }))
					{
						AddWayNode(ends, 7);/*token.*/Expect(ends, 18);
						ends_1.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_0);
					
					if (CheckLAToken(ends, new int[] { 19 }))
					{
						AddWayNode(ends, 8);/*token.*/Expect(ends, 19);
						ends_1.AddFrom(ends);
					}
					
					// If the lookahead was none of the nine, no branch added anything.
					ends.MoveFrom(ends_1);
				}
				finally
				{
					Helpers.WayPointListCache.Put(ends_1);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_0);
			}
		}

		/// <summary>
		/// Three-way prefix: branch 0 consumes nothing, branch 1 takes 25, branch 2 takes 165.
		/// </summary>
		protected void Alt44(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			
			//Alternative
			WayPointList ends_0 = Helpers.WayPointListCache.Get();
			try
			{
				ends_0.MoveFrom(ends);
				
				WayPointList ends_1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_0);
					
					// Branch 0 is an empty choice guarded only by lookahead. Tokens 25 and 165 are
					// also in this set, so a lookahead of 25 keeps both the empty path and the
					// path that consumed 25. Both go into ends_1, so branches here do not exclude
					// one another.
					if (CheckLAToken(ends, new int[] { 221, 7, 271, 78, 282, 301, 10, 307, 124, 317, 288, 283, 262, 167, 292, 207, 222, 186, 206, 279, 311, 299, 217, 304, 285, 86, 295, 287, 8, 14, 214, 298, 274, 198, 165, 210, 9, 268, 286, 230, 111, 6, 296, 129, 313, 5, 303, 213, 293, 315, 201, 13, 302, 309, 237, 202, 204, 276, 300, 272, 212, 19, 290, 314, 208, 148, 15, 20, 231, 278, 238, 219, 215, 312, 25, 1, 235, 297, 284, 216, 320, 316, 21, 310, 2, 236, 16, 119, 308, 319, 11, 205, 280, 3, 220, 17, 294, 200, 209, 88, 211, 203, 318, 132, 18, 12, 259, 70, 218, 273, 289, 4, 291, 305, 281, 101, 306 }))
					{
						AddWayNode(ends, 0);
						ends_1.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_0);
					
					if (CheckLAToken(ends, new int[] { 25 }))
					{
						AddWayNode(ends, 1);/*token.*/Expect(ends, 25);
						ends_1.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_0);
					
					if (CheckLAToken(ends, new int[] { 165 }))
					{
						AddWayNode(ends, 2);/*token.*/Expect(ends, 165);
						ends_1.AddFrom(ends);
					}
					
					ends.MoveFrom(ends_1);
				}
				finally
				{
					Helpers.WayPointListCache.Put(ends_1);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_0);
			}
		}

		/// <summary>
		/// Picks token 11 or 12 as the head of Alt42's second shape.
		/// </summary>
		protected void Alt45(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			
			//Alternative
			WayPointList ends_0 = Helpers.WayPointListCache.Get();
			try
			{
				ends_0.MoveFrom(ends);
				
				WayPointList ends_1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_0);
					
					if (CheckLAToken(ends, new int[] { 11 }))
					{
						AddWayNode(ends, 0);/*token.*/Expect(ends, 11);
						ends_1.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_0);
					
					if (CheckLAToken(ends, new int[] { 12 }))
					{
						AddWayNode(ends, 1);/*token.*/Expect(ends, 12);
						ends_1.AddFrom(ends);
					}
					
					ends.MoveFrom(ends_1);
				}
				finally
				{
					Helpers.WayPointListCache.Put(ends_1);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_0);
			}
		}

		/// <summary>
		/// Argument part of the second shape: token 227 alone, or the Alt47 prefix followed by one
		/// expression.
		/// </summary>
		protected void Alt46(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			
			//Alternative
			WayPointList ends_0 = Helpers.WayPointListCache.Get();
			try
			{
				ends_0.MoveFrom(ends);
				
				WayPointList ends_1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_0);
					
					if (CheckLAToken(ends, new int[] { 227 }))
					{
						AddWayNode(ends, 0);/*token.*/Expect(ends, 227);
						ends_1.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_0);
					
					// Token 227 is not in this expression set, so the two lookahead sets of this
					// alternative do not overlap.
					if (CheckLAToken(ends, new int[] { 221, 7, 271, 78, 282, 301, 10, 307, 124, 317, 288, 283, 262, 167, 292, 207, 222, 186, 206, 279, 311, 299, 217, 304, 285, 86, 295, 287, 8, 14, 214, 298, 274, 198, 165, 210, 9, 268, 286, 230, 111, 6, 296, 129, 313, 5, 303, 213, 293, 315, 201, 13, 302, 309, 237, 202, 204, 276, 300, 272, 212, 19, 290, 314, 208, 148, 15, 20, 231, 278, 238, 219, 215, 312, 25, 1, 235, 297, 284, 216, 320, 316, 21, 310, 2, 236, 16, 119, 308, 319, 11, 205, 280, 3, 220, 17, 294, 200, 209, 88, 211, 203, 318, 132, 18, 12, 259, 70, 218, 273, 289, 4, 291, 305, 281, 101, 306 }))
					{
						// Alt47 offers the same nothing, 25 or 165 choice as Alt44, placed before
						// the expression.
						AddWayNode(ends, 1);/*call.*/Alt47(ends);/*call.*/expressionWayCalc(ends);
						ends_1.AddFrom(ends);
					}
					
					ends.MoveFrom(ends_1);
				}
				finally
				{
					Helpers.WayPointListCache.Put(ends_1);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_0);
			}
		}

		/// <summary>
		/// Same shape as Alt44: an empty branch guarded by the expression lookahead set, or token
		/// 25, or token 165. The overlap noted there applies here too.
		/// </summary>
		protected void Alt47(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			
			//Alternative
			WayPointList ends_0 = Helpers.WayPointListCache.Get();
			try
			{
				ends_0.MoveFrom(ends);
				
				WayPointList ends_1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_0);
					
					if (CheckLAToken(ends, new int[] { 221, 7, 271, 78, 282, 301, 10, 307, 124, 317, 288, 283, 262, 167, 292, 207, 222, 186, 206, 279, 311, 299, 217, 304, 285, 86, 295, 287, 8, 14, 214, 298, 274, 198, 165, 210, 9, 268, 286, 230, 111, 6, 296, 129, 313, 5, 303, 213, 293, 315, 201, 13, 302, 309, 237, 202, 204, 276, 300, 272, 212, 19, 290, 314, 208, 148, 15, 20, 231, 278, 238, 219, 215, 312, 25, 1, 235, 297, 284, 216, 320, 316, 21, 310, 2, 236, 16, 119, 308, 319, 11, 205, 280, 3, 220, 17, 294, 200, 209, 88, 211, 203, 318, 132, 18, 12, 259, 70, 218, 273, 289, 4, 291, 305, 281, 101, 306 }))
					{
						AddWayNode(ends, 0);
						ends_1.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_0);
					
					if (CheckLAToken(ends, new int[] { 25 }))
					{
						AddWayNode(ends, 1);/*token.*/Expect(ends, 25);
						ends_1.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_0);
					
					if (CheckLAToken(ends, new int[] { 165 }))
					{
						AddWayNode(ends, 2);/*token.*/Expect(ends, 165);
						ends_1.AddFrom(ends);
					}
					
					ends.MoveFrom(ends_1);
				}
				finally
				{
					Helpers.WayPointListCache.Put(ends_1);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_0);
			}
		}

		/// <summary>
		/// Picks token 20 or 21 as the head of Alt42's third shape.
		/// </summary>
		protected void Alt48(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			
			//Alternative
			WayPointList ends_0 = Helpers.WayPointListCache.Get();
			try
			{
				ends_0.MoveFrom(ends);
				
				WayPointList ends_1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_0);
					
					if (CheckLAToken(ends, new int[] { 20 }))
					{
						AddWayNode(ends, 0);/*token.*/Expect(ends, 20);
						ends_1.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_0);
					
					if (CheckLAToken(ends, new int[] { 21 }))
					{
						AddWayNode(ends, 1);/*token.*/Expect(ends, 21);
						ends_1.AddFrom(ends);
					}
					
					ends.MoveFrom(ends_1);
				}
				finally
				{
					Helpers.WayPointListCache.Put(ends_1);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_0);
			}
		}

		/// <summary>
		/// Argument part of the third shape: token 227, or an expression followed by zero or more
		/// repeats of 197 and an expression (Iter18).
		/// </summary>
		protected void Alt49(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			
			//Alternative
			WayPointList ends_0 = Helpers.WayPointListCache.Get();
			try
			{
				ends_0.MoveFrom(ends);
				
				WayPointList ends_1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_0);
					
					if (CheckLAToken(ends, new int[] { 227 }))
					{
						AddWayNode(ends, 0);/*token.*/Expect(ends, 227);
						ends_1.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_0);
					
					if (CheckLAToken(ends, new int[] { 221, 7, 271, 78, 282, 301, 10, 307, 124, 317, 288, 283, 262, 167, 292, 207, 222, 186, 206, 279, 311, 299, 217, 304, 285, 86, 295, 287, 8, 14, 214, 298, 274, 198, 165, 210, 9, 268, 286, 230, 111, 6, 296, 129, 313, 5, 303, 213, 293, 315, 201, 13, 302, 309, 237, 202, 204, 276, 300, 272, 212, 19, 290, 314, 208, 148, 15, 20, 231, 278, 238, 219, 215, 312, 25, 1, 235, 297, 284, 216, 320, 316, 21, 310, 2, 236, 16, 119, 308, 319, 11, 205, 280, 3, 220, 17, 294, 200, 209, 88, 211, 203, 318, 132, 18, 12, 259, 70, 218, 273, 289, 4, 291, 305, 281, 101, 306 }))
					{
						// Iter18 runs on the positions left after the first expression, so a
						// single expression with no 197 is allowed.
						AddWayNode(ends, 1);/*call.*/expressionWayCalc(ends);/*call.*/Iter18(ends);
						ends_1.AddFrom(ends);
					}
					
					ends.MoveFrom(ends_1);
				}
				finally
				{
					Helpers.WayPointListCache.Put(ends_1);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_0);
			}
		}
		
		/// <summary>
		/// Zero or more repeats of token 197 followed by an expression. Leaving the loop is marked
		/// only when the lookahead is 199.
		/// </summary>
		protected void Iter18(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			
			//Synthetic Iteration
			WayPointList ends_0 = Helpers.WayPointListCache.Get();
			try
			{
				
				// ends_0 starts as a copy of the entry positions and becomes the exit list.
				ends_0.CopyFrom(ends);
				// 199 is the token Alt42 expects after this list, so the exit marker (node 0) is
				// added only when 199 follows.
				if (CheckLAToken(ends_0, new int[] { 199 }))
				{
					AddWayNode(ends_0, 0);
				}
				
				// The loop ends only when ends is empty, so it ends only if the checks and calls
				// inside drop the positions that cannot go on.
				do
				{
					if (CheckLAToken(ends, new int[] { 197 }))
					{
						AddWayNode(ends, 1);/*token.*/Expect(ends, 197);/*call.*/expressionWayCalc(ends);
						// ListAddWithWayNode appends this pass's positions to the exit list under
						// node 0. That keeps stopping after one, two or more repeats as
						// candidates. For example, with "e 197 e 197 e", both passes add their end
						// positions.
						ListAddWithWayNode(ends_0, ends, 0);
					}
				} while (ends.Count != 0);
				
				
				// ends is replaced by the collected exit positions.
				ends.MoveFrom(ends_0);
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_0);
			}
		}
		
		/// <summary>
		/// Either a database object or a built-in function name. The second set is only 165 and 25,
		/// and neither appears in the first set.
		/// </summary>
		protected void Alt50(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			
			//Alternative
			WayPointList ends_0 = Helpers.WayPointListCache.Get();
			try
			{
				ends_0.MoveFrom(ends);
				
				WayPointList ends_1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_0);
					
					if (CheckLAToken(ends, new int[] { 278, 221, 18, 214, 200, 20, 204, 21, 216, 9, 262, 276, 273, 206, 207, 19, 280, 201, 4, 219, 284, 281, 282, 78, 218, 16, 208, 14, 272, 259, 213, 13, 319, 210, 10, 220, 202, 283, 212, 217, 222, 5, 215, 209, 268, 17, 211, 285, 124, 186, 11, 274, 271, 205, 15, 203, 12, 279, 320 }))
					{
						AddWayNode(ends, 0);/*call.*/dbObjectWayCalc(ends);
						ends_1.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_0);
					
					if (CheckLAToken(ends, new int[] { 165, 25 }))
					{
						AddWayNode(ends, 1);/*call.*/builtInFunctionNameWayCalc(ends);
						ends_1.AddFrom(ends);
					}
					
					ends.MoveFrom(ends_1);
				}
				finally
				{
					Helpers.WayPointListCache.Put(ends_1);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_0);
			}
		}

		/// <summary>
		/// Aggregate function or general function, split by lookahead.
		/// </summary>
		protected void Alt51(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			
			//Alternative
			WayPointList ends_0 = Helpers.WayPointListCache.Get();
			try
			{
				ends_0.MoveFrom(ends);
				
				WayPointList ends_1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_0);
					
					// This set is tokens 9 through 21, thirteen values.
					if (CheckLAToken(ends, new int[] { 19, 12, 9, 16, 10, 14, 18, 13, 21, 11, 20, 15, 17 }))
					{
						AddWayNode(ends, 0);/*call.*/SQLAggregateFunctionWayCalc(ends);
						ends_1.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_0);
					
					// CheckLANotToken is tested first and rejects 9 to 21, which the second set
					// also contains. A lookahead of 12 therefore goes only to the aggregate
					// branch, while 165 fails the first set and passes here. The second set is the
					// two Alt50 sets combined.
					if (CheckLANotToken(ends, new int[] { 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21 }) && CheckLAToken(ends, new int[] { 278, 221, 18, 214, 200, 20, 204, 21, 216, 9, 262, 165, 276, 273, 206, 207, 19, 280, 201, 4, 219, 284, 281, 282, 78, 218, 16, 208, 14, 272, 259, 213, 13, 319, 210, 10, 220, 25, 202, 283, 212, 217, 222, 5, 215, 209, 268, 17, 211, 285, 124, 186, 11, 274, 271, 205, 15, 203, 12, 279, 320 }))
					{
						AddWayNode(ends, 1);/*call.*/SQLfunctionWayCalc(ends);
						ends_1.AddFrom(ends);
					}
					
					ends.MoveFrom(ends_1);
				}
				finally
				{
					Helpers.WayPointListCache.Put(ends_1);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_0);
			}
		}
		
		/// <summary>
		/// Optional part: tokens 239 and 64, then an expression, then more expressions joined by
		/// 197 through Iter19. Skipping is marked only when 187 or 199 follows.
		/// </summary>
		protected void Opt36(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			
			//Option
			WayPointList ends_0 = Helpers.WayPointListCache.Get();
			try
			{
				
				ends_0.CopyFrom(ends);
				// 187 and 199 are also Iter19's exit set, so the option's skip path and the end of
				// its list accept the same following tokens.
				if (CheckLAToken(ends_0, new int[] { 187, 199 }))
				{
					AddWayNode(ends_0, 0);
				}
				
				if (CheckLAToken(ends, new int[] { 239 }))
				{
					AddWayNode(ends, 1);/*token.*/Expect(ends, 239);/*token.*/Expect(ends, 64);/*call.*/expressionWayCalc(ends);/*call.*/Iter19(ends);
				}
				
				
				ends.AddFrom(ends_0);
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_0);
			}
		}
		
		/// <summary>
		/// Same loop as Iter18, but the exit marker is added when the lookahead is 187 or 199
		/// instead of 199 alone.
		/// </summary>
		protected void Iter19(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			
			//Synthetic Iteration
			WayPointList ends_0 = Helpers.WayPointListCache.Get();
			try
			{
				
				ends_0.CopyFrom(ends);
				if (CheckLAToken(ends_0, new int[] { 187, 199 }))
				{
					AddWayNode(ends_0, 0);
				}
				
				do
				{
					if (CheckLAToken(ends, new int[] { 197 }))
					{
						AddWayNode(ends, 1);/*token.*/Expect(ends, 197);/*call.*/expressionWayCalc(ends);
						// Each pass's positions are added to the exit list under node 0, so every
						// list length remains a candidate.
						ListAddWithWayNode(ends_0, ends, 0);
					}
				} while (ends.Count != 0);
				
				
				ends.MoveFrom(ends_0);
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_0);
			}
		}
		
		/// <summary>
		/// Optional part: when 187 follows, node 1 is taken into orderByClauseWayCalc. Skipping is
		/// marked only when 199 follows.
		/// </summary>
		protected void Opt37(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			
			//Option
			WayPointList ends_0 = Helpers.WayPointListCache.Get();
			try
			{
				
				ends_0.CopyFrom(ends);
				if (CheckLAToken(ends_0, new int[] { 199 }))
				{
					AddWayNode(ends_0, 0);
				}
				
				if (CheckLAToken(ends, new int[] { 187 }))
				{
					AddWayNode(ends, 1);/*call.*/orderByClauseWayCalc(ends);
				}
				
				
				ends.AddFrom(ends_0);
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_0);
			}
		}
		
		/// <summary>
		/// Two case-like forms. Branch 0 starts with an expression and then takes pairs of 182
		/// expression 128 expression. Branch 1 starts with 182 directly and uses
		/// expressionLogicalWayCalc after each 182. Token 182 is not in branch 0's set, so the two
		/// forms do not overlap on lookahead.
		/// </summary>
		protected void Alt52(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			
			//Alternative
			WayPointList ends_0 = Helpers.WayPointListCache.Get();
			try
			{
				ends_0.MoveFrom(ends);
				
				WayPointList ends_1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_0);
					
					if (CheckLAToken(ends, new int[] { 221, 7, 271, 78, 282, 301, 10, 307, 124, 317, 288, 283, 262, 167, 292, 207, 222, 186, 206, 279, 311, 299, 217, 304, 285, 86, 295, 287, 8, 14, 214, 298, 274, 198, 165, 210, 9, 268, 286, 230, 111, 6, 296, 129, 313, 5, 303, 213, 293, 315, 201, 13, 302, 309, 237, 202, 204, 276, 300, 272, 212, 19, 290, 314, 208, 148, 15, 20, 231, 278, 238, 219, 215, 312, 25, 1, 235, 297, 284, 216, 320, 316, 21, 310, 2, 236, 16, 119, 308, 319, 11, 205, 280, 3, 220, 17, 294, 200, 209, 88, 211, 203, 318, 132, 18, 12, 259, 70, 218, 273, 289, 4, 291, 305, 281, 101, 306 }))
					{
						// The first 182…128 pair is written out inline, so at least one pair is
						// required. Iter20 adds any further pairs.
						AddWayNode(ends, 0);/*call.*/expressionWayCalc(ends);/*token.*/Expect(ends, 182);/*call.*/expressionWayCalc(ends);/*token.*/Expect(ends, 128);/*call.*/expressionWayCalc(ends);/*call.*/Iter20(ends);
						ends_1.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_0);
					
					if (CheckLAToken(ends, new int[] { 182 }))
					{
						// The logical-expression form repeats the same way through Iter21.
						AddWayNode(ends, 1);/*token.*/Expect(ends, 182);/*call.*/expressionLogicalWayCalc(ends);/*token.*/Expect(ends, 128);/*call.*/expressionWayCalc(ends);/*call.*/Iter21(ends);
						ends_1.AddFrom(ends);
					}
					
					ends.MoveFrom(ends_1);
				}
				finally
				{
					Helpers.WayPointListCache.Put(ends_1);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_0);
			}
		}
		
		/// <summary>
		/// Zero or more further 182 expression 128 expression pairs. Leaving is marked when 186 or
		/// 183 follows.
		/// </summary>
		protected void Iter20(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			
			//Synthetic Iteration
			WayPointList ends_0 = Helpers.WayPointListCache.Get();
			try
			{
				
				ends_0.CopyFrom(ends);
				// 183 and 186 match Opt38, which takes 183 and an expression and may be skipped
				// before 186.
				if (CheckLAToken(ends_0, new int[] { 186, 183 }))
				{
					AddWayNode(ends_0, 0);
				}
				
				do
				{
					if (CheckLAToken(ends, new int[] { 182 }))
					{
						// Each pass must consume 182, an expression, 128 and another expression
						// before its positions count as an exit.
						AddWayNode(ends, 1);/*token.*/Expect(ends, 182);/*call.*/expressionWayCalc(ends);/*token.*/Expect(ends, 128);/*call.*/expressionWayCalc(ends);
						ListAddWithWayNode(ends_0, ends, 0);
					}
				} while (ends.Count != 0);
				
				
				ends.MoveFrom(ends_0);
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_0);
			}
		}
		
		/// <summary>
		/// Same as Iter20, except the part after 182 goes through expressionLogicalWayCalc,
		/// matching branch 1 of Alt52.
		/// </summary>
		protected void Iter21(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			
			//Synthetic Iteration
			WayPointList ends_0 = Helpers.WayPointListCache.Get();
			try
			{
				
				ends_0.CopyFrom(ends);
				if (CheckLAToken(ends_0, new int[] { 186, 183 }))
				{
					AddWayNode(ends_0, 0);
				}
				
				do
				{
					if (CheckLAToken(ends, new int[] { 182 }))
					{
						// After each pass its positions join the exit list under node 0.
						AddWayNode(ends, 1);/*token.*/Expect(ends, 182);/*call.*/expressionLogicalWayCalc(ends);/*token.*/Expect(ends, 128);/*call.*/expressionWayCalc(ends);
						ListAddWithWayNode(ends_0, ends, 0);
					}
				} while (ends.Count != 0);
				
				
				ends.MoveFrom(ends_0);
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_0);
			}
		}
		
		/// <summary>
		/// Optional part: token 183 followed by an expression. Skipping is marked only when 186
		/// follows.
		/// </summary>
		protected void Opt38(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			
			//Option
			WayPointList ends_0 = Helpers.WayPointListCache.Get();
			try
			{
				
				ends_0.CopyFrom(ends);
				if (CheckLAToken(ends_0, new int[] { 186 }))
				{
					AddWayNode(ends_0, 0);
				}
				
				if (CheckLAToken(ends, new int[] { 183 }))
				{
					AddWayNode(ends, 1);/*token.*/Expect(ends, 183);/*call.*/expressionWayCalc(ends);
				}
				
				
				ends.AddFrom(ends_0);
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_0);
			}
		}
		
		/// <summary>
		/// Optional part: token 197 followed by token 1. Skipping is marked only when 199 follows.
		/// </summary>
		protected void Opt39(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			
			//Option
			WayPointList ends_0 = Helpers.WayPointListCache.Get();
			try
			{
				
				ends_0.CopyFrom(ends);
				if (CheckLAToken(ends_0, new int[] { 199 }))
				{
					AddWayNode(ends_0, 0);
				}
				
				if (CheckLAToken(ends, new int[] { 197 }))
				{
					AddWayNode(ends, 1);/*token.*/Expect(ends, 197);/*token.*/Expect(ends, 1);
				}
				
				
				ends.AddFrom(ends_0);
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_0);
			}
		}

		/// <summary>
		/// Zero or more repeats of an identifier followed by 285. The exit set and the repeat set
		/// are the same list, so at an identifier lookahead a position is both kept as an exit and
		/// sent into another pass. For "a 285 b", the position after "a 285" exits and also
		/// continues with b.
		/// </summary>
		protected void Iter22(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			
			//Synthetic Iteration
			WayPointList ends_0 = Helpers.WayPointListCache.Get();
			try
			{
				
				ends_0.CopyFrom(ends);
				if (CheckLAToken(ends_0, new int[] { 278, 221, 18, 214, 200, 20, 204, 21, 216, 9, 262, 276, 273, 206, 207, 19, 280, 201, 4, 219, 284, 281, 282, 78, 218, 16, 208, 14, 272, 259, 213, 13, 319, 210, 10, 220, 202, 283, 212, 217, 222, 5, 215, 209, 268, 17, 211, 124, 186, 11, 274, 271, 205, 15, 203, 12, 279, 320 }))
				{
					AddWayNode(ends_0, 0);
				}
				
				do
				{
					if (CheckLAToken(ends, new int[] { 278, 221, 18, 214, 200, 20, 204, 21, 216, 9, 262, 276, 273, 206, 207, 19, 280, 201, 4, 219, 284, 281, 282, 78, 218, 16, 208, 14, 272, 259, 213, 13, 319, 210, 10, 220, 202, 283, 212, 217, 222, 5, 215, 209, 268, 17, 211, 124, 186, 11, 274, 271, 205, 15, 203, 12, 279, 320 }))
					{
						// Token 285 must follow each identifier. 285 is not in the lookahead set,
						// so the same 285 cannot start another pass.
						AddWayNode(ends, 1);/*call.*/identifierWayCalc(ends);/*token.*/Expect(ends, 285);
						ListAddWithWayNode(ends_0, ends, 0);
					}
				} while (ends.Count != 0);
				
				
				ends.MoveFrom(ends_0);
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_0);
			}
		}

		/// <summary>
		/// A user type or a built-in type group (Alt54). The two lookahead sets share 221, 262, 259
		/// and 215, so such a lookahead follows both branches and both outputs are kept.
		/// </summary>
		protected void Alt53(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			
			//Alternative
			WayPointList ends_0 = Helpers.WayPointListCache.Get();
			try
			{
				ends_0.MoveFrom(ends);
				
				WayPointList ends_1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_0);
					
					if (CheckLAToken(ends, new int[] { 278, 221, 18, 214, 200, 20, 204, 21, 216, 9, 262, 276, 273, 206, 207, 19, 280, 201, 4, 219, 284, 281, 282, 78, 218, 16, 208, 14, 272, 259, 213, 13, 319, 210, 10, 220, 202, 283, 212, 217, 222, 5, 215, 209, 268, 17, 211, 124, 186, 11, 274, 271, 205, 15, 203, 12, 279, 320 }))
					{
						AddWayNode(ends, 0);/*call.*/SQLTypeUserWayCalc(ends);
						ends_1.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_0);
					
					if (CheckLAToken(ends, new int[] { 221, 240, 257, 267, 252, 249, 122, 262, 248, 242, 260, 255, 261, 251, 247, 245, 246, 136, 135, 259, 244, 250, 256, 243, 258, 215, 265, 171, 264, 254, 266, 241, 253, 263 }))
					{
						AddWayNode(ends, 1);/*call.*/Alt54(ends);
						ends_1.AddFrom(ends);
					}
					
					ends.MoveFrom(ends_1);
				}
				finally
				{
					Helpers.WayPointListCache.Put(ends_1);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_0);
			}
		}

		/// <summary>
		/// Three built-in type groups: Alt55 alone, Alt56 followed by optional Opt42, or Alt58
		/// followed by optional Opt43. Token 136 is in both the first and second sets, so with that
		/// lookahead both branches are kept.
		/// </summary>
		protected void Alt54(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			
			//Alternative
			WayPointList ends_0 = Helpers.WayPointListCache.Get();
			try
			{
				ends_0.MoveFrom(ends);
				
				WayPointList ends_1 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(ends_0);
					
					if (CheckLAToken(ends, new int[] { 250, 215, 122, 243, 255, 240, 254, 252, 246, 241, 242, 244, 249, 135, 136, 253, 248, 247, 171, 251, 245, 257, 256 }))
					{
						AddWayNode(ends, 0);/*call.*/Alt55(ends);
						ends_1.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_0);
					
					if (CheckLAToken(ends, new int[] { 263, 221, 259, 264, 262, 258, 136, 260, 261 }))
					{
						// Opt42 runs on the positions left by Alt56, so its optional tail applies
						// only to this group.
						AddWayNode(ends, 1);/*call.*/Alt56(ends);/*call.*/Opt42(ends);
						ends_1.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_0);
					
					if (CheckLAToken(ends, new int[] { 266, 267, 265 }))
					{
						// Opt43 runs only after the 265 to 267 group chosen by Alt58.
						AddWayNode(ends, 2);/*call.*/Alt58(ends);/*call.*/Opt43(ends);
						ends_1.AddFrom(ends);
					}
					
					ends.MoveFrom(ends_1);
				}
				finally
				{
					Helpers.WayPointListCache.Put(ends_1);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_0);
			}
		}
	}
	#endregion Parser
}
