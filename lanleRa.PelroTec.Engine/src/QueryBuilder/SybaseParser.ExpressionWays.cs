
/*
 * Walks the expression part of the Sybase grammar over a set of parse positions instead of a
 * single one. Every method takes a WayPointList of live paths, narrows it by lookahead with
 * CheckLAToken or CheckLANotToken, marks the chosen branch with AddWayNode, consumes tokens with
 * Expect and hands the surviving paths back in the same list. Alt methods run each alternative
 * from a saved copy of the entry paths and return the union of what every matching alternative
 * left, so overlapping lookahead sets are followed side by side rather than resolved. Opt methods
 * join a skip path marked with branch 0 to a path through the optional part, and Iter methods
 * repeat an operator-and-operand pair while any path survives. Scratch lists come from
 * WayPointListCache and go back in finally blocks, and an empty ends list means no path is left,
 * so every method returns at once on it.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	internal partial class SybaseParser : BaseParser
	{
		/// <summary>
		/// Chooses between token 64 followed by expressionNotWayCalc (branch 0) and
		/// expressionLogicalTermWayCalc (branch 1). Token 64 is also in branch 1's set, so on a
		/// leading 64 both branches run and both results are kept.
		/// </summary>
		protected void Alt12( WayPointList ends )
		{
			// An empty list means no path reached this point, so nothing is borrowed from the
			// cache and the caller still gets an empty result.
			if (ends.Count == 0) return;
			// first keeps the entry paths so every alternative can restart from them.
			WayPointList first = WayPointListCache.Get();
			try
			{
				first.MoveFrom(ends);
				// second collects the union of the paths that each matching alternative leaves
				// behind.
				WayPointList second = WayPointListCache.Get();
				try
				{
					// Restoring ends from first before each alternative keeps the alternatives
					// independent; without it the next check would see paths already advanced or
					// dropped by the previous branch.
					ends.CopyFrom(first);
					if (CheckLAToken(ends, new int[] {64}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 64);
						expressionNotWayCalc(ends);
						// AddFrom appends, so paths from later branches join these instead of
						// replacing them.
						second.AddFrom(ends);
					};
					ends.CopyFrom(first);

			        if (CheckLAToken(ends,
				#region Terminal1
			        new[]
				        {
					        197, 126, 3, 46, 2, 127, 170, 150, 73, 185, 11, 191, 143, 68, 172, 208, 91, 151,
					        203, 176, 44, 1, 57, 41, 148, 198, 201, 200, 183, 61, 188, 64, 179, 171, 6, 133,
					        54, 75, 182, 163, 195, 209, 45, 146, 10, 40, 199, 18, 204, 168, 180, 156, 4, 56,
					        187, 43, 177, 88, 59, 132, 186, 207, 12, 137, 184, 147, 174, 79, 164, 60, 167,
					        119, 78, 162, 178, 9, 69, 49, 65, 165, 8, 181, 58, 38, 145, 159, 87, 194, 196,
					        193, 166, 205, 116, 160, 89, 192, 144, 141, 149, 169, 50, 66, 74, 51, 140, 90, 42,
					        48, 161, 152, 67, 13, 7, 138, 55, 142, 173, 5, 175, 189, 202, 206, 71, 190			        }))
				#endregion
			        {
				        AddWayNode(ends, 1);
				        expressionLogicalTermWayCalc( ends );
				        second.AddFrom(ends);
			        }
					// The gathered union becomes the method's result in ends.
					ends.MoveFrom(second);
				}
				finally
				{
					WayPointListCache.Put(second);
				}
			}
			finally
			{
				// Returned in finally so the pooled list goes back whether the alternatives finish
				// or a called rule throws.
				WayPointListCache.Put(first);
			}
		}

		/// <summary>
		/// Three branches: a parenthesized expressionLogicalWayCalc between tokens 18 and 19
		/// (branch 0), an operand from Alt14 followed by a predicate from Alt15 (branch 1), and
		/// token 75 followed by a sub-select between 18 and 19 (branch 2). Token 18 is in both
		/// branch 0's and branch 1's sets, so a leading 18 is followed both ways. Branch 1's set
		/// leaves out 75, so branch 2 never overlaps it.
		/// </summary>
		protected void Alt13( WayPointList ends )
		{
			if (ends.Count == 0) return;
			WayPointList first = WayPointListCache.Get();
			try
			{
				first.MoveFrom(ends);
				WayPointList second = WayPointListCache.Get();
				try
				{
					ends.CopyFrom(first);
					if (CheckLAToken(ends, new int[] {18}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 18);
						expressionLogicalWayCalc( ends );
						Expect(ends, 19);
						second.AddFrom(ends);
					};
					ends.CopyFrom(first);

			        if (CheckLAToken(ends,
				#region Terminal0
			        new[]
				        {
					        197, 126, 3, 46, 2, 127, 170, 150, 73, 185, 11, 191, 143, 68, 172, 208, 91, 151,
					        203, 176, 44, 1, 57, 41, 148, 198, 201, 200, 183, 61, 188, 64, 179, 171, 6, 133,
					        54, 182, 163, 195, 209, 45, 146, 10, 40, 199, 18, 204, 168, 180, 156, 4, 56, 187,
					        43, 177, 88, 59, 132, 186, 207, 12, 137, 184, 147, 174, 79, 164, 60, 167, 119, 78,
					        162, 178, 9, 69, 49, 65, 165, 8, 181, 58, 38, 145, 159, 87, 194, 196, 193, 166,
					        205, 116, 160, 89, 192, 144, 141, 149, 169, 50, 66, 74, 51, 140, 90, 42, 48, 161,
					        152, 67, 13, 7, 138, 55, 142, 173, 5, 175, 189, 202, 206, 71, 190			        }))
				#endregion
			        {
				        AddWayNode(ends, 1);
				        // When fStrictLogicalExpressions is off, Alt14 can finish without
				        // consuming a token, and Alt15 then starts at that same token.
				        Alt14( ends );
				        Alt15( ends );
				        second.AddFrom(ends);
			        }
					// Branch 2 starts again from the entry paths, not from where branch 1 ended.
					ends.CopyFrom(first);
					if (CheckLAToken(ends, new int[] {75}))
					{
						AddWayNode(ends, 2);
						Expect(ends, 75);
						Expect(ends, 18);
						subSelectStatementWayCalc( ends );
						Expect(ends, 19);
						second.AddFrom(ends);
					};

					ends.MoveFrom(second);
				}
				finally
				{
					WayPointListCache.Put(second);
				}
			}
			finally
			{
				WayPointListCache.Put(first);
			}
		}

		/// <summary>
		/// Supplies the left operand for Alt15: either an empty branch 0 or expressionWayCalc as
		/// branch 1.
		/// </summary>
		protected void Alt14( WayPointList ends )
		{
			if (ends.Count == 0) return;
			WayPointList first = WayPointListCache.Get();
			try
			{
				first.MoveFrom(ends);
				WayPointList second = WayPointListCache.Get();
				try
				{
					ends.CopyFrom(first);
			        // Branch 0 consumes nothing and is allowed only when fStrictLogicalExpressions
			        // is false. Its set is exactly the tokens that open an Alt15 branch (65, 202
			        // to 209, 68, 71, 73, 74 and 64), so the operand can be left out only right
			        // before a predicate.
			        if (!fStrictLogicalExpressions && CheckLAToken(ends,
				#region Terminal0
			        new[]
				        {
					        71, 73, 74, 205, 203, 208, 65, 204, 209, 202, 68, 64, 207, 206			        }))
				#endregion
			        {
				        AddWayNode(ends, 0);
				        // The entry paths pass through unchanged apart from the branch mark.
				        second.AddFrom(ends);
			        }
					ends.CopyFrom(first);

			        if (CheckLAToken(ends,
				#region Terminal1
			        new[]
				        {
					        127, 126, 3, 46, 2, 170, 150, 185, 11, 171, 143, 160, 172, 161, 151, 91, 176, 44,
					        1, 57, 41, 148, 198, 201, 200, 183, 61, 188, 179, 137, 6, 133, 54, 182, 142, 18,
					        166, 146, 40, 199, 163, 168, 180, 156, 4, 10, 187, 56, 177, 88, 59, 132, 186, 193,
					        12, 195, 66, 184, 147, 45, 79, 174, 164, 60, 167, 119, 78, 162, 48, 9, 69, 43, 165,
					        8, 181, 58, 38, 145, 159, 87, 194, 140, 116, 89, 192, 144, 141, 149, 169, 50, 178,
					        51, 90, 42, 49, 191, 152, 67, 13, 7, 138, 55, 173, 5, 175, 189, 197, 196, 190			        }))
				#endregion
			        {
				        AddWayNode(ends, 1);
				        expressionWayCalc( ends );
				        second.AddFrom(ends);
			        }
					ends.MoveFrom(second);
				}
				finally
				{
					WayPointListCache.Put(second);
				}
			}
			finally
			{
				WayPointListCache.Put(first);
			}
		}

		/// <summary>
		/// Reads the predicate that follows an operand; branches 0 to 5 each start from the saved
		/// entry paths, and all matching ones are kept.
		/// </summary>
		protected void Alt15( WayPointList ends )
		{
			if (ends.Count == 0) return;
			WayPointList first = WayPointListCache.Get();
			try
			{
				first.MoveFrom(ends);
				WayPointList second = WayPointListCache.Get();
				try
				{
					ends.CopyFrom(first);
					// Branch 0 (token 65 then Alt16) exists only when fStrictLogicalExpressions is
					// false. Token 65 is also in branch 1's set, so in that mode a 65 is tried
					// both ways.
					if (!fStrictLogicalExpressions)
					{
						if (CheckLAToken(ends, new int[] {65}))
						{
							AddWayNode(ends, 0);
							Expect(ends, 65);
							Alt16( ends );
							second.AddFrom(ends);
						};
					};
					ends.CopyFrom(first);

			        if (CheckLAToken(ends,
				#region Terminal1
			        new[]
				        {
					        205, 203, 208, 65, 204, 209, 202, 207, 206			        }))
				#endregion
			        {
				        AddWayNode(ends, 1);
				        comparisonOperatorWayCalc( ends );
				        // Alt17 reads either another expression or expressionCompWithSetWayCalc
				        // after the comparison operator.
				        Alt17( ends );
				        second.AddFrom(ends);
			        }
					ends.CopyFrom(first);
					if (CheckLAToken(ends, new int[] {68}))
					{
						AddWayNode(ends, 2);
						Expect(ends, 68);
						// Opt21 may consume a token 64 before Alt18 reads the closing token.
						Opt21( ends );
						Alt18( ends );
						second.AddFrom(ends);
					};
					ends.CopyFrom(first);
					// The set holds 64 as well as 71 because Opt22 can consume a leading 64 before
					// the required 71. The same pattern repeats for 73 with Opt24 and for 74 with
					// Opt25.
					if (CheckLAToken(ends, new int[] {71, 64}))
					{
						AddWayNode(ends, 3);
						Opt22( ends );
						Expect(ends, 71);
						expressionWayCalc( ends );
						// Opt23 adds an optional tail made of token 72 and one more expression.
						Opt23( ends );
						second.AddFrom(ends);
					};
					ends.CopyFrom(first);
					if (CheckLAToken(ends, new int[] {73, 64}))
					{
						AddWayNode(ends, 4);
						Opt24( ends );
						Expect(ends, 73);
						expressionWayCalc( ends );
						// Token 73 is followed by two expressions separated by token 63.
						Expect(ends, 63);
						expressionWayCalc( ends );
						second.AddFrom(ends);
					};
					ends.CopyFrom(first);
					if (CheckLAToken(ends, new int[] {74, 64}))
					{
						AddWayNode(ends, 5);
						Opt25( ends );
						Expect(ends, 74);
						Expect(ends, 18);
						// Between tokens 18 and 19, Alt19 accepts a sub-select or an expression
						// list.
						Alt19( ends );
						Expect(ends, 19);
						second.AddFrom(ends);
					};

					ends.MoveFrom(second);
				}
				finally
				{
					WayPointListCache.Put(second);
				}
			}
			finally
			{
				WayPointListCache.Put(first);
			}
		}

		/// <summary>
		/// Accepts token 66 (branch 0) or 67 (branch 1); any other lookahead leaves second empty,
		/// so no path survives.
		/// </summary>
		protected void Alt16( WayPointList ends )
		{
			if (ends.Count == 0) return;
			WayPointList first = WayPointListCache.Get();
			try
			{
				first.MoveFrom(ends);
				WayPointList second = WayPointListCache.Get();
				try
				{
					ends.CopyFrom(first);
					if (CheckLAToken(ends, new int[] {66}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 66);
						second.AddFrom(ends);
					};
					ends.CopyFrom(first);
					if (CheckLAToken(ends, new int[] {67}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 67);
						second.AddFrom(ends);
					};

					ends.MoveFrom(second);
				}
				finally
				{
					WayPointListCache.Put(second);
				}
			}
			finally
			{
				WayPointListCache.Put(first);
			}
		}

		/// <summary>
		/// Branch 0 parses expressionWayCalc; branch 1 runs expressionCompWithSetWayCalc when the
		/// lookahead is 77, 25 or 76. Branch 0's set contains none of those three, so the branches
		/// do not overlap.
		/// </summary>
		protected void Alt17( WayPointList ends )
		{
			if (ends.Count == 0) return;
			WayPointList first = WayPointListCache.Get();
			try
			{
				first.MoveFrom(ends);
				WayPointList second = WayPointListCache.Get();
				try
				{
					ends.CopyFrom(first);

			        if (CheckLAToken(ends,
				#region Terminal0
			        new[]
				        {
					        127, 126, 3, 46, 2, 170, 150, 185, 11, 171, 143, 160, 172, 161, 151, 91, 176, 44,
					        1, 57, 41, 148, 198, 201, 200, 183, 61, 188, 179, 137, 6, 133, 54, 182, 142, 18,
					        166, 146, 40, 199, 163, 168, 180, 156, 4, 10, 187, 56, 177, 88, 59, 132, 186, 193,
					        12, 195, 66, 184, 147, 45, 79, 174, 164, 60, 167, 119, 78, 162, 48, 9, 69, 43, 165,
					        8, 181, 58, 38, 145, 159, 87, 194, 140, 116, 89, 192, 144, 141, 149, 169, 50, 178,
					        51, 90, 42, 49, 191, 152, 67, 13, 7, 138, 55, 173, 5, 175, 189, 197, 196, 190			        }))
				#endregion
			        {
				        AddWayNode(ends, 0);
				        expressionWayCalc( ends );
				        second.AddFrom(ends);
			        }
					ends.CopyFrom(first);
					if (CheckLAToken(ends, new int[] {77, 25, 76}))
					{
						AddWayNode(ends, 1);
						expressionCompWithSetWayCalc( ends );
						second.AddFrom(ends);
					};

					ends.MoveFrom(second);
				}
				finally
				{
					WayPointListCache.Put(second);
				}
			}
			finally
			{
				WayPointListCache.Put(first);
			}
		}

		/// <summary>
		/// Makes token 64 optional ahead of Alt18. There is no restart from a saved copy here: the
		/// skip path is copied into second, the take path advances ends, and both are merged at the
		/// end.
		/// </summary>
		protected void Opt21( WayPointList ends )
		{
			if (ends.Count == 0) return;
			WayPointList second = WayPointListCache.Get();
			try
			{
				// second is a copy, so marking it does not touch the take path held in ends.
				second.CopyFrom(ends);

			    // The skip branch is marked only when the next token is one Alt18 can start with
			    // (66, 69, 67, 70), which is what lets 64 be absent. Alt18 itself accepts 67, 66
			    // and 70 only when ServerVersion is at least 9.
			    if (CheckLAToken(second,
				#region Terminal0
			    new[]
				    {
					    66, 69, 67, 70			    }))
				#endregion
			    {
				    AddWayNode(second, 0);
			    }

			    // Branch 1 consumes the 64 on the ends list itself.
			    if (CheckLAToken(ends, new int[] {64}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 64);
				};

				// The skipped and taken paths are combined, so the caller receives both.
				ends.AddFrom(second);
			}
			finally
			{
				WayPointListCache.Put(second);
			}
		}

		/// <summary>
		/// Reads the closing token of the token-68 predicate: 69 in every version, and 67, 66 and
		/// 70 only when ServerVersion is 9 or more, so on older versions those three tokens leave
		/// no path.
		/// </summary>
		protected void Alt18( WayPointList ends )
		{
			if (ends.Count == 0) return;
			WayPointList first = WayPointListCache.Get();
			try
			{
				first.MoveFrom(ends);
				WayPointList second = WayPointListCache.Get();
				try
				{
					ends.CopyFrom(first);
					if (CheckLAToken(ends, new int[] {69}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 69);
						second.AddFrom(ends);
					};
					ends.CopyFrom(first);
					if (ServerVersion >= 9)
					{
						if (CheckLAToken(ends, new int[] {67}))
						{
							AddWayNode(ends, 1);
							Expect(ends, 67);
							second.AddFrom(ends);
						};
					};
					ends.CopyFrom(first);
					if (ServerVersion >= 9)
					{
						if (CheckLAToken(ends, new int[] {66}))
						{
							AddWayNode(ends, 2);
							Expect(ends, 66);
							second.AddFrom(ends);
						};
					};
					ends.CopyFrom(first);
					if (ServerVersion >= 9)
					{
						if (CheckLAToken(ends, new int[] {70}))
						{
							AddWayNode(ends, 3);
							Expect(ends, 70);
							second.AddFrom(ends);
						};
					};

					ends.MoveFrom(second);
				}
				finally
				{
					WayPointListCache.Put(second);
				}
			}
			finally
			{
				WayPointListCache.Put(first);
			}
		}

		/// <summary>
		/// Same shape as Opt21: skip branch 0 when the next token is already 71, take branch 1 by
		/// consuming token 64.
		/// </summary>
		protected void Opt22( WayPointList ends )
		{
			if (ends.Count == 0) return;
			WayPointList second = WayPointListCache.Get();
			try
			{
				second.CopyFrom(ends);

			    if (CheckLAToken(second,
				#region Terminal0
			    new[]
				    {
					    71			    }))
				#endregion
			    {
				    AddWayNode(second, 0);
			    }

			    if (CheckLAToken(ends, new int[] {64}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 64);
				};

				ends.AddFrom(second);
			}
			finally
			{
				WayPointListCache.Put(second);
			}
		}

		/// <summary>
		/// Optional tail after branch 3 of Alt15. The skip branch 0 is marked with no lookahead
		/// test, so paths that end right after the expression always survive; branch 1 adds token
		/// 72 and another expressionWayCalc.
		/// </summary>
		protected void Opt23( WayPointList ends )
		{
			if (ends.Count == 0) return;
			WayPointList second = WayPointListCache.Get();
			try
			{
				second.CopyFrom(ends);
				AddWayNode(second, 0);
				if (CheckLAToken(ends, new int[] {72}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 72);
					expressionWayCalc( ends );
				};

				ends.AddFrom(second);
			}
			finally
			{
				WayPointListCache.Put(second);
			}
		}

		/// <summary>
		/// Optional token 64 before token 73, skipped when 73 is already next.
		/// </summary>
		protected void Opt24( WayPointList ends )
		{
			if (ends.Count == 0) return;
			WayPointList second = WayPointListCache.Get();
			try
			{
				second.CopyFrom(ends);

			    if (CheckLAToken(second,
				#region Terminal0
			    new[]
				    {
					    73			    }))
				#endregion
			    {
				    AddWayNode(second, 0);
			    }

			    if (CheckLAToken(ends, new int[] {64}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 64);
				};

				ends.AddFrom(second);
			}
			finally
			{
				WayPointListCache.Put(second);
			}
		}

		/// <summary>
		/// Optional token 64 before token 74, skipped when 74 is already next.
		/// </summary>
		protected void Opt25( WayPointList ends )
		{
			if (ends.Count == 0) return;
			WayPointList second = WayPointListCache.Get();
			try
			{
				second.CopyFrom(ends);

			    if (CheckLAToken(second,
				#region Terminal0
			    new[]
				    {
					    74			    }))
				#endregion
			    {
				    AddWayNode(second, 0);
			    }

			    if (CheckLAToken(ends, new int[] {64}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 64);
				};

				ends.AddFrom(second);
			}
			finally
			{
				WayPointListCache.Put(second);
			}
		}

		/// <summary>
		/// Reads the contents of the parenthesized list in Alt15 branch 5: a sub-select (branch 0,
		/// lookahead 18 or 30) or expressionsListWayCalc (branch 1). Token 18 is in both sets, so a
		/// leading 18 is followed both ways.
		/// </summary>
		protected void Alt19( WayPointList ends )
		{
			if (ends.Count == 0) return;
			WayPointList first = WayPointListCache.Get();
			try
			{
				first.MoveFrom(ends);
				WayPointList second = WayPointListCache.Get();
				try
				{
					ends.CopyFrom(first);
					if (CheckLAToken(ends, new int[] {18, 30}))
					{
						AddWayNode(ends, 0);
						subSelectStatementWayCalc( ends );
						second.AddFrom(ends);
					};
					ends.CopyFrom(first);

			        if (CheckLAToken(ends,
				#region Terminal1
			        new[]
				        {
					        127, 126, 3, 46, 2, 170, 150, 185, 11, 171, 143, 160, 172, 161, 151, 91, 176, 44,
					        1, 57, 41, 148, 198, 201, 200, 183, 61, 188, 179, 137, 6, 133, 54, 182, 142, 18,
					        166, 146, 40, 199, 163, 168, 180, 156, 4, 10, 187, 56, 177, 88, 59, 132, 186, 193,
					        12, 195, 66, 184, 147, 45, 79, 174, 164, 60, 167, 119, 78, 162, 48, 9, 69, 43, 165,
					        8, 181, 58, 38, 145, 159, 87, 194, 140, 116, 89, 192, 144, 141, 149, 169, 50, 178,
					        51, 90, 42, 49, 191, 152, 67, 13, 7, 138, 55, 173, 5, 175, 189, 197, 196, 190			        }))
				#endregion
			        {
				        AddWayNode(ends, 1);
				        expressionsListWayCalc( ends );
				        second.AddFrom(ends);
			        }
					ends.MoveFrom(second);
				}
				finally
				{
					WayPointListCache.Put(second);
				}
			}
			finally
			{
				WayPointListCache.Put(first);
			}
		}

		/// <summary>
		/// Accepts exactly one of nine single tokens, 65 and 202 to 209, as branches 0 to 8; these
		/// are the same tokens that open branch 1 of Alt15.
		/// </summary>
		protected void Alt20( WayPointList ends )
		{
			if (ends.Count == 0) return;
			WayPointList first = WayPointListCache.Get();
			try
			{
				first.MoveFrom(ends);
				WayPointList second = WayPointListCache.Get();
				try
				{
					ends.CopyFrom(first);
					if (CheckLAToken(ends, new int[] {65}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 65);
						second.AddFrom(ends);
					};
					ends.CopyFrom(first);
					if (CheckLAToken(ends, new int[] {202}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 202);
						second.AddFrom(ends);
					};
					ends.CopyFrom(first);
					if (CheckLAToken(ends, new int[] {203}))
					{
						AddWayNode(ends, 2);
						Expect(ends, 203);
						second.AddFrom(ends);
					};
					ends.CopyFrom(first);
					if (CheckLAToken(ends, new int[] {204}))
					{
						AddWayNode(ends, 3);
						Expect(ends, 204);
						second.AddFrom(ends);
					};
					ends.CopyFrom(first);
					if (CheckLAToken(ends, new int[] {205}))
					{
						AddWayNode(ends, 4);
						Expect(ends, 205);
						second.AddFrom(ends);
					};
					ends.CopyFrom(first);
					if (CheckLAToken(ends, new int[] {206}))
					{
						AddWayNode(ends, 5);
						Expect(ends, 206);
						second.AddFrom(ends);
					};
					ends.CopyFrom(first);
					if (CheckLAToken(ends, new int[] {207}))
					{
						AddWayNode(ends, 6);
						Expect(ends, 207);
						second.AddFrom(ends);
					};
					ends.CopyFrom(first);
					if (CheckLAToken(ends, new int[] {208}))
					{
						AddWayNode(ends, 7);
						Expect(ends, 208);
						second.AddFrom(ends);
					};
					ends.CopyFrom(first);
					if (CheckLAToken(ends, new int[] {209}))
					{
						AddWayNode(ends, 8);
						Expect(ends, 209);
						second.AddFrom(ends);
					};

					ends.MoveFrom(second);
				}
				finally
				{
					WayPointListCache.Put(second);
				}
			}
			finally
			{
				WayPointListCache.Put(first);
			}
		}

		/// <summary>
		/// Accepts token 25, 76 or 77 as branch 0, 1 or 2; the same three tokens form the lookahead
		/// for expressionCompWithSetWayCalc in Alt17.
		/// </summary>
		protected void Alt21( WayPointList ends )
		{
			if (ends.Count == 0) return;
			WayPointList first = WayPointListCache.Get();
			try
			{
				first.MoveFrom(ends);
				WayPointList second = WayPointListCache.Get();
				try
				{
					ends.CopyFrom(first);
					if (CheckLAToken(ends, new int[] {25}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 25);
						second.AddFrom(ends);
					};
					ends.CopyFrom(first);
					if (CheckLAToken(ends, new int[] {76}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 76);
						second.AddFrom(ends);
					};
					ends.CopyFrom(first);
					if (CheckLAToken(ends, new int[] {77}))
					{
						AddWayNode(ends, 2);
						Expect(ends, 77);
						second.AddFrom(ends);
					};

					ends.MoveFrom(second);
				}
				finally
				{
					WayPointListCache.Put(second);
				}
			}
			finally
			{
				WayPointListCache.Put(first);
			}
		}

		/// <summary>
		/// Repeats an operator from Alt22 and an expressionFactorWayCalc operand zero or more
		/// times. first collects the exit paths: a copy of the entry marked with branch 0 for zero
		/// rounds, plus the paths left after each round.
		/// </summary>
		protected void Iter10( WayPointList ends )
		{
			if (ends.Count == 0) return;
			WayPointList first = WayPointListCache.Get();
			try
			{
				// This is a copy, not a move, because ends is still the starting point of the
				// first round.
				first.CopyFrom(ends);
				AddWayNode(first, 0);

				// The loop stops only when ends is empty, so it relies on the check or the called
				// rules dropping paths that cannot go on. Example: entry at position a, and one
				// round reads operator 78 and an operand; first then holds a (zero rounds) and the
				// end after the operand, and the next round starts from that end.
				do
				{
					if (CheckLAToken(ends, new int[] {79, 78, 82, 83, 80, 81}))
					{
						AddWayNode(ends, 1);
						Alt22( ends );
						expressionFactorWayCalc( ends );
						// Every path that finishes a round is also a valid exit, so it joins first
						// with branch 0 while ends goes on into the next round.
						ListAddWithWayNode( first, ends, 0 );
					}
				}
				while (ends.Count != 0);
				// After the loop ends is empty, and the collected exits become the result.
				ends.MoveFrom(first);
			}
			finally
			{
				WayPointListCache.Put(first);
			}
		}

		/// <summary>
		/// Maps operator tokens 78 to 83 to branches 0 to 5, one token per branch.
		/// </summary>
		protected void Alt22( WayPointList ends )
		{
			if (ends.Count == 0) return;
			WayPointList first = WayPointListCache.Get();
			try
			{
				first.MoveFrom(ends);
				WayPointList second = WayPointListCache.Get();
				try
				{
					ends.CopyFrom(first);
					if (CheckLAToken(ends, new int[] {78}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 78);
						second.AddFrom(ends);
					};
					ends.CopyFrom(first);
					if (CheckLAToken(ends, new int[] {79}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 79);
						second.AddFrom(ends);
					};
					ends.CopyFrom(first);
					if (CheckLAToken(ends, new int[] {80}))
					{
						AddWayNode(ends, 2);
						Expect(ends, 80);
						second.AddFrom(ends);
					};
					ends.CopyFrom(first);
					if (CheckLAToken(ends, new int[] {81}))
					{
						AddWayNode(ends, 3);
						Expect(ends, 81);
						second.AddFrom(ends);
					};
					ends.CopyFrom(first);
					if (CheckLAToken(ends, new int[] {82}))
					{
						AddWayNode(ends, 4);
						Expect(ends, 82);
						second.AddFrom(ends);
					};
					ends.CopyFrom(first);
					if (CheckLAToken(ends, new int[] {83}))
					{
						AddWayNode(ends, 5);
						Expect(ends, 83);
						second.AddFrom(ends);
					};

					ends.MoveFrom(second);
				}
				finally
				{
					WayPointListCache.Put(second);
				}
			}
			finally
			{
				WayPointListCache.Put(first);
			}
		}

		/// <summary>
		/// Same loop as Iter10, with operators 84, 85 and 86 from Alt23 and expressionUnaryWayCalc
		/// as the operand.
		/// </summary>
		protected void Iter11( WayPointList ends )
		{
			if (ends.Count == 0) return;
			WayPointList first = WayPointListCache.Get();
			try
			{
				first.CopyFrom(ends);
				AddWayNode(first, 0);

				do
				{
					if (CheckLAToken(ends, new int[] {85, 86, 84}))
					{
						AddWayNode(ends, 1);
						Alt23( ends );
						expressionUnaryWayCalc( ends );
						ListAddWithWayNode( first, ends, 0 );
					}
				}
				while (ends.Count != 0);
				ends.MoveFrom(first);
			}
			finally
			{
				WayPointListCache.Put(first);
			}
		}

		/// <summary>
		/// Token 84, 85 or 86 as branch 0, 1 or 2.
		/// </summary>
		protected void Alt23( WayPointList ends )
		{
			if (ends.Count == 0) return;
			WayPointList first = WayPointListCache.Get();
			try
			{
				first.MoveFrom(ends);
				WayPointList second = WayPointListCache.Get();
				try
				{
					ends.CopyFrom(first);
					if (CheckLAToken(ends, new int[] {84}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 84);
						second.AddFrom(ends);
					};
					ends.CopyFrom(first);
					if (CheckLAToken(ends, new int[] {85}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 85);
						second.AddFrom(ends);
					};
					ends.CopyFrom(first);
					if (CheckLAToken(ends, new int[] {86}))
					{
						AddWayNode(ends, 2);
						Expect(ends, 86);
						second.AddFrom(ends);
					};

					ends.MoveFrom(second);
				}
				finally
				{
					WayPointListCache.Put(second);
				}
			}
			finally
			{
				WayPointListCache.Put(first);
			}
		}

		/// <summary>
		/// Either a prefix token from Alt25 followed by a recursive expressionUnaryWayCalc (branch
		/// 0), or expressionTermWayCalc (branch 1). Branch 1's set lacks 79, 78 and 87, so a prefix
		/// token is read only by branch 0.
		/// </summary>
		protected void Alt24( WayPointList ends )
		{
			if (ends.Count == 0) return;
			WayPointList first = WayPointListCache.Get();
			try
			{
				first.MoveFrom(ends);
				WayPointList second = WayPointListCache.Get();
				try
				{
					ends.CopyFrom(first);
					if (CheckLAToken(ends, new int[] {79, 78, 87}))
					{
						AddWayNode(ends, 0);
						Alt25( ends );
						expressionUnaryWayCalc( ends );
						second.AddFrom(ends);
					};
					ends.CopyFrom(first);

			        if (CheckLAToken(ends,
				#region Terminal1
			        new[]
				        {
					        127, 126, 3, 46, 2, 150, 170, 176, 185, 11, 171, 143, 160, 172, 161, 151, 91, 146,
					        44, 1, 57, 41, 148, 198, 201, 200, 183, 61, 188, 179, 137, 6, 133, 54, 182, 142,
					        18, 166, 40, 199, 163, 168, 180, 156, 4, 10, 187, 56, 177, 88, 59, 132, 186, 193,
					        12, 195, 66, 184, 45, 174, 147, 60, 167, 119, 162, 48, 9, 69, 43, 165, 164, 8,
					        181, 58, 38, 145, 159, 194, 140, 116, 89, 192, 144, 141, 149, 169, 50, 178, 51, 90,
					        42, 49, 191, 152, 67, 13, 7, 138, 55, 173, 5, 175, 189, 197, 196, 190			        }))
				#endregion
			        {
				        AddWayNode(ends, 1);
				        expressionTermWayCalc( ends );
				        second.AddFrom(ends);
			        }
					ends.MoveFrom(second);
				}
				finally
				{
					WayPointListCache.Put(second);
				}
			}
			finally
			{
				WayPointListCache.Put(first);
			}
		}

		/// <summary>
		/// Token 79, 78 or 87 as branch 0, 1 or 2.
		/// </summary>
		protected void Alt25( WayPointList ends )
		{
			if (ends.Count == 0) return;
			WayPointList first = WayPointListCache.Get();
			try
			{
				first.MoveFrom(ends);
				WayPointList second = WayPointListCache.Get();
				try
				{
					ends.CopyFrom(first);
					if (CheckLAToken(ends, new int[] {79}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 79);
						second.AddFrom(ends);
					};
					ends.CopyFrom(first);
					if (CheckLAToken(ends, new int[] {78}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 78);
						second.AddFrom(ends);
					};
					ends.CopyFrom(first);
					if (CheckLAToken(ends, new int[] {87}))
					{
						AddWayNode(ends, 2);
						Expect(ends, 87);
						second.AddFrom(ends);
					};

					ends.MoveFrom(second);
				}
				finally
				{
					WayPointListCache.Put(second);
				}
			}
			finally
			{
				WayPointListCache.Put(first);
			}
		}

		/// <summary>
		/// Chooses among fourteen primary forms, branches 0 to 13, each started from the entry
		/// paths. Several sets overlap and every match is followed; for example, token 18 starts
		/// both the parenthesized expression (branch 0) and the parenthesized sub-select (branch
		/// 6).
		/// </summary>
		protected void Alt26( WayPointList ends )
		{
			if (ends.Count == 0) return;
			WayPointList first = WayPointListCache.Get();
			try
			{
				first.MoveFrom(ends);
				WayPointList second = WayPointListCache.Get();
				try
				{
					ends.CopyFrom(first);
					if (CheckLAToken(ends, new int[] {18}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 18);
						expressionWayCalc( ends );
						Expect(ends, 19);
						second.AddFrom(ends);
					};
					ends.CopyFrom(first);

			        // Branch 1 hands constants to constantWayCalc.
			        if (CheckLAToken(ends,
				#region Terminal1
			        new[]
				        {
					        177, 178, 164, 172, 163, 169, 192, 69, 167, 188, 166, 193, 190, 162, 200, 201,
					        168, 7, 3, 181, 170, 184, 2, 176, 186, 189, 173, 187, 174, 171, 182, 180, 185, 191,
					        183, 1, 165, 179, 6, 199, 194, 175, 198			        }))
				#endregion
			        {
				        AddWayNode(ends, 1);
				        constantWayCalc( ends );
				        second.AddFrom(ends);
			        }
					ends.CopyFrom(first);
					// Token 88 must be followed by an identifier.
					if (CheckLAToken(ends, new int[] {88}))
					{
						AddWayNode(ends, 2);
						Expect(ends, 88);
						identifierWayCalc( ends );
						second.AddFrom(ends);
					};
					ends.CopyFrom(first);

					// Every token in branch 5's set is also in this set; branch 3 adds 160 and
					// 161, so those two reach only dbColumnWayCalc.
					if (CheckLAToken(ends,
				#region Terminal6
					new[]
					{
						196, 138, 67, 54, 51, 195, 143, 58, 10, 137, 161, 55, 41, 44, 149, 59, 5, 9, 4, 160,
						197, 150, 116, 48, 133, 38, 43, 132, 144, 146, 11, 50, 147, 151, 45, 61, 60, 56, 8,
						140, 40, 66, 42, 126, 57, 12, 142, 46, 141, 159, 119, 49, 13, 148, 145
					}))
				#endregion
			        {
				        AddWayNode(ends, 3);
				        dbColumnWayCalc( ends );
				        second.AddFrom(ends);
			        }
					ends.CopyFrom(first);

			        // The six tokens 8 to 13 open SQLAggregateFunctionWayCalc as branch 4.
			        if (CheckLAToken(ends,
				#region Terminal2
			        new[]
				        {
					        10, 9, 12, 11, 8, 13			        }))
				#endregion
			        {
				        AddWayNode(ends, 4);
				        SQLAggregateFunctionWayCalc( ends );
				        second.AddFrom(ends);
			        }
					ends.CopyFrom(first);

			        // Tokens 8 to 13 are also listed in branch 5's set, so the check against them
			        // comes first and sends those tokens only to the aggregate branch, never to
			        // SQLfunctionWayCalc.
			        if (CheckLANotToken(ends,
				#region Terminal3
			        new[]
				        {
					        8, 9, 10, 11, 12, 13			        })
			        &&
				#endregion
			        CheckLAToken(ends,
				#region Terminal4
			        new[]
				        {
					        196, 138, 67, 54, 51, 195, 143, 58, 10, 137, 55, 41, 44, 149, 59, 5, 9, 4, 197,
					        150, 116, 48, 133, 38, 43, 132, 144, 146, 11, 50, 147, 151, 45, 61, 60, 56, 8, 140,
					        40, 66, 42, 126, 57, 12, 142, 46, 141, 159, 119, 49, 13, 148, 145			        }))
				#endregion
			        {
				        AddWayNode(ends, 5);
				        SQLfunctionWayCalc( ends );
				        second.AddFrom(ends);
			        }
					ends.CopyFrom(first);
					// This is the second branch opened by token 18, here for a sub-select between
					// 18 and 19.
					if (CheckLAToken(ends, new int[] {18}))
					{
						AddWayNode(ends, 6);
						Expect(ends, 18);
						subSelectStatementWayCalc( ends );
						Expect(ends, 19);
						second.AddFrom(ends);
					};
					ends.CopyFrom(first);
					// Branches 7 to 10 each pass a single opening token (156, 152, 126, 127) to a
					// dedicated rule, with no Expect here.
					if (CheckLAToken(ends, new int[] {156}))
					{
						AddWayNode(ends, 7);
						caseFunctionWayCalc( ends );
						second.AddFrom(ends);
					};
					ends.CopyFrom(first);
					if (CheckLAToken(ends, new int[] {152}))
					{
						AddWayNode(ends, 8);
						ifExpressionWayCalc( ends );
						second.AddFrom(ends);
					};
					ends.CopyFrom(first);
					if (CheckLAToken(ends, new int[] {126}))
					{
						AddWayNode(ends, 9);
						castFunctionWayCalc( ends );
						second.AddFrom(ends);
					};
					ends.CopyFrom(first);
					if (CheckLAToken(ends, new int[] {127}))
					{
						AddWayNode(ends, 10);
						convertFunctionWayCalc( ends );
						second.AddFrom(ends);
					};
					ends.CopyFrom(first);
					// Branches 11 to 13 consume their opening token (89, 90, 91) and continue with
					// Opt26, Alt27 or Alt28.
					if (CheckLAToken(ends, new int[] {89}))
					{
						AddWayNode(ends, 11);
						Expect(ends, 89);
						Opt26( ends );
						second.AddFrom(ends);
					};
					ends.CopyFrom(first);
					if (CheckLAToken(ends, new int[] {90}))
					{
						AddWayNode(ends, 12);
						Expect(ends, 90);
						Alt27( ends );
						second.AddFrom(ends);
					};
					ends.CopyFrom(first);
					if (CheckLAToken(ends, new int[] {91}))
					{
						AddWayNode(ends, 13);
						Expect(ends, 91);
						Alt28( ends );
						second.AddFrom(ends);
					};

					// The result is the union of every branch that matched; if none matched,
					// second is empty.
					ends.MoveFrom(second);
				}
				finally
				{
					WayPointListCache.Put(second);
				}
			}
			finally
			{
				WayPointListCache.Put(first);
			}
		}
	}
}
