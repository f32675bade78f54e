/*
 * Works out which parse ways survive through a set of SQL grammar pieces. Each protected helper
 * receives the live way points in ends and leaves in that same list the points reachable after one
 * construct. Opt methods merge a path that takes an optional element with a path that skips it.
 * Iter methods collect an exit after zero, one or more repetitions, and Alt methods run every
 * alternative from the same start points and union what comes out. AddWayNode tags the branch
 * index a path chose, CheckLAToken gates each branch on the next token, and Expect consumes a
 * required token. Scratch lists are borrowed from Helpers.WayPointListCache and handed back in
 * finally blocks.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
	internal partial class MSSQLParser : BaseParser
	{
		/// <summary>
		/// Both arguments go to BaseParser unchanged; nothing else is set up here.
		/// </summary>
		public MSSQLParser(BaseScanner AScanner, BaseSQLContext ASQLContext) : base(AScanner, ASQLContext)
		{
		}
		/// <summary>
		/// Optional token 195. The points that consumed it are tagged branch 1 and the points that
		/// skipped it are tagged branch 0.
		/// </summary>
		protected void Opt1(WayPointList ends)
		{
			// An empty list means no way is still alive, so nothing is tagged or consumed and the
			// caller gets the empty list back; every helper below starts with this same guard.
			if (ends.Count == 0)
			{
				return;

			}
			// The scratch list is borrowed from the cache, and the finally block puts it back even
			// if a called method throws, so the cache never loses it.
			WayPointList LStarts = Helpers.WayPointListCache.Get();
			try
			{
				// The incoming points are snapshotted before any token is consumed; this copy
				// becomes the skip path.
				LStarts.CopyFrom(ends);
				AddWayNode(LStarts, 0);
				// Branch 1 is recorded and 195 consumed only when the lookahead check on ends
				// passes.
				if (CheckLAToken(ends, new int[]{195}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 195);
				}
				// Merging the skip copy back means the result holds every incoming point tagged as
				// skipped, plus whichever points consumed 195.
				ends.AddFrom(LStarts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(LStarts);
			}
		}
		/// <summary>
		/// Zero or more occurrences of token 196, returned as the set of exit points after every
		/// possible repetition count.
		/// </summary>
		protected void Iter1(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;

			}
			WayPointList LStarts = Helpers.WayPointListCache.Get();
			try
			{
				LStarts.CopyFrom(ends);
				// The zero-repetition exit is recorded first, tagged branch 0.
				AddWayNode(LStarts, 0);
				do
				{
					// Each pass consumes one more 196, tagged branch 1, and then files the
					// resulting points into LStarts as another exit; the loop stops only once ends
					// is empty.
					if (CheckLAToken(ends, new int[]{196}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 196);
						ListAddWithWayNode(LStarts, ends, 0);
					}
				}
				while (ends.Count != 0);
				// LStarts now holds every exit and replaces ends. For example, input 196 196
				// leaves exits after zero, one and two repetitions.
				ends.MoveFrom(LStarts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(LStarts);
			}
		}
		/// <summary>
		/// Two alternatives are tried from the same start points. Branch 0 applies on lookahead 98
		/// or 198, and branch 1 applies on 191 followed by withClauseWayCalc.
		/// </summary>
		protected void Alt1(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;

			}
			WayPointList LStarts = Helpers.WayPointListCache.Get();
			try
			{
				// The incoming points are moved into LStarts so ends can be reset from them for
				// each alternative; LEnds gathers what each branch produced.
				LStarts.MoveFrom(ends);
				WayPointList LEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(LStarts);
					if (CheckLAToken(ends, new int[]{98, 198}))
					{
						// Branch 0 consumes no token in this method; it only records the choice
						// and leaves the token for the caller.
						AddWayNode(ends, 0);
						LEnds.AddFrom(ends);
					}

					ends.CopyFrom(LStarts);
					// The second alternative is offered only when ServerVersion is at least 9;
					// below that, only branch 0 can contribute.
					if (ServerVersion >= 9)
					{
						if (CheckLAToken(ends, new int[]{191}))
						{
							AddWayNode(ends, 1);
							withClauseWayCalc(ends);
							LEnds.AddFrom(ends);
						}

					}

					// The union of all branches becomes ends. If no branch matched, LEnds is empty
					// and so is ends.
					ends.MoveFrom(LEnds);
				}
				finally
				{
					Helpers.WayPointListCache.Put(LEnds);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(LStarts);
			}
		}
		/// <summary>
		/// Optional part entered on lookahead 187 and handed to orderByClauseWayCalc; 187 is not
		/// consumed in this method.
		/// </summary>
		protected void Opt2(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;

			}
			WayPointList LStarts = Helpers.WayPointListCache.Get();
			try
			{
				LStarts.CopyFrom(ends);
				AddWayNode(LStarts, 0);
				if (CheckLAToken(ends, new int[]{187}))
				{
					AddWayNode(ends, 1);
					orderByClauseWayCalc(ends);
				}
				ends.AddFrom(LStarts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(LStarts);
			}
		}
		/// <summary>
		/// Optional part entered on lookahead 96 and handed to computeClauseWayCalc, with skip
		/// tagged 0 and take tagged 1.
		/// </summary>
		protected void Opt3(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;

			}
			WayPointList LStarts = Helpers.WayPointListCache.Get();
			try
			{
				LStarts.CopyFrom(ends);
				AddWayNode(LStarts, 0);
				if (CheckLAToken(ends, new int[]{96}))
				{
					AddWayNode(ends, 1);
					computeClauseWayCalc(ends);
				}
				ends.AddFrom(LStarts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(LStarts);
			}
		}
		/// <summary>
		/// Optional part entered on lookahead 47 and handed to forClauseWayCalc.
		/// </summary>
		protected void Opt4(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;

			}
			WayPointList LStarts = Helpers.WayPointListCache.Get();
			try
			{
				LStarts.CopyFrom(ends);
				AddWayNode(LStarts, 0);
				if (CheckLAToken(ends, new int[]{47}))
				{
					AddWayNode(ends, 1);
					forClauseWayCalc(ends);
				}
				ends.AddFrom(LStarts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(LStarts);
			}
		}
		/// <summary>
		/// Optional part entered on lookahead 181 and handed to optionClauseWayCalc.
		/// </summary>
		protected void Opt5(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;

			}
			WayPointList LStarts = Helpers.WayPointListCache.Get();
			try
			{
				LStarts.CopyFrom(ends);
				AddWayNode(LStarts, 0);
				if (CheckLAToken(ends, new int[]{181}))
				{
					AddWayNode(ends, 1);
					optionClauseWayCalc(ends);
				}
				ends.AddFrom(LStarts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(LStarts);
			}
		}
		/// <summary>
		/// Same shape as Opt1: optional token 195, with skip tagged 0 and take tagged 1.
		/// </summary>
		protected void Opt6(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;

			}
			WayPointList LStarts = Helpers.WayPointListCache.Get();
			try
			{
				LStarts.CopyFrom(ends);
				AddWayNode(LStarts, 0);
				if (CheckLAToken(ends, new int[]{195}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 195);
				}
				ends.AddFrom(LStarts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(LStarts);
			}
		}
		/// <summary>
		/// Same shape as Iter1: any number of 196 tokens, with an exit collected after each one.
		/// </summary>
		protected void Iter2(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;

			}
			WayPointList LStarts = Helpers.WayPointListCache.Get();
			try
			{
				LStarts.CopyFrom(ends);
				AddWayNode(LStarts, 0);
				do
				{
					if (CheckLAToken(ends, new int[]{196}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 196);
						ListAddWithWayNode(LStarts, ends, 0);
					}
				}
				while (ends.Count != 0);
				ends.MoveFrom(LStarts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(LStarts);
			}
		}
		/// <summary>
		/// Repeats 197 followed by withClauseItemWayCalc any number of times, collecting an exit
		/// after each repetition.
		/// </summary>
		protected void Iter3(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;

			}
			WayPointList LStarts = Helpers.WayPointListCache.Get();
			try
			{
				LStarts.CopyFrom(ends);
				AddWayNode(LStarts, 0);
				do
				{
					if (CheckLAToken(ends, new int[]{197}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 197);
						withClauseItemWayCalc(ends);
						ListAddWithWayNode(LStarts, ends, 0);
					}
				}
				while (ends.Count != 0);
				ends.MoveFrom(LStarts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(LStarts);
			}
		}
		/// <summary>
		/// Repeats a unit that starts with 152, 23 or 106. Alt2 consumes that connecting part and
		/// subQueryExpressionWayCalc handles what follows.
		/// </summary>
		protected void Iter4(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;

			}
			WayPointList LStarts = Helpers.WayPointListCache.Get();
			try
			{
				LStarts.CopyFrom(ends);
				AddWayNode(LStarts, 0);
				do
				{
					// This lookahead set is exactly the first tokens of Alt2's branches. With
					// ServerVersion below 9, a 23 or 106 still passes here, but Alt2 then yields
					// no way, which empties ends and ends the loop.
					if (CheckLAToken(ends, new int[]{152, 23, 106}))
					{
						AddWayNode(ends, 1);
						Alt2(ends);
						subQueryExpressionWayCalc(ends);
						ListAddWithWayNode(LStarts, ends, 0);
					}
				}
				while (ends.Count != 0);
				ends.MoveFrom(LStarts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(LStarts);
			}
		}
		/// <summary>
		/// Three alternatives: 152 with an optional 25 through Opt7, or, from ServerVersion 9 on, a
		/// lone 23 or a lone 106. They are tagged 0, 1 and 2.
		/// </summary>
		protected void Alt2(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;

			}
			WayPointList LStarts = Helpers.WayPointListCache.Get();
			try
			{
				LStarts.MoveFrom(ends);
				WayPointList LEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(LStarts);
					if (CheckLAToken(ends, new int[]{152}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 152);
						// Opt7 works on the points left after 152 was consumed.
						Opt7(ends);
						LEnds.AddFrom(ends);
					}

					ends.CopyFrom(LStarts);
					if (ServerVersion >= 9)
					{
						if (CheckLAToken(ends, new int[]{23}))
						{
							AddWayNode(ends, 1);
							Expect(ends, 23);
							LEnds.AddFrom(ends);
						}

					}

					ends.CopyFrom(LStarts);
					if (ServerVersion >= 9)
					{
						if (CheckLAToken(ends, new int[]{106}))
						{
							AddWayNode(ends, 2);
							Expect(ends, 106);
							LEnds.AddFrom(ends);
						}

					}

					ends.MoveFrom(LEnds);
				}
				finally
				{
					Helpers.WayPointListCache.Put(LEnds);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(LStarts);
			}
		}
		/// <summary>
		/// Optional token 25 whose skip tag is added only when the next token is 98 or 198.
		/// </summary>
		protected void Opt7(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;

			}
			WayPointList LStarts = Helpers.WayPointListCache.Get();
			try
			{
				LStarts.CopyFrom(ends);
				// Unlike Opt1, branch 0 is tagged conditionally. LStarts is still merged back at
				// the end either way.
				if (CheckLAToken(LStarts, new int[]{98, 198}))
				{
					AddWayNode(LStarts, 0);
				}

				if (CheckLAToken(ends, new int[]{25}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 25);
				}
				ends.AddFrom(LStarts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(LStarts);
			}
		}
		/// <summary>
		/// Repeats 197 followed by orderByItemWayCalc, collecting an exit after each repetition.
		/// </summary>
		protected void Iter5(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;

			}
			WayPointList LStarts = Helpers.WayPointListCache.Get();
			try
			{
				LStarts.CopyFrom(ends);
				AddWayNode(LStarts, 0);
				do
				{
					if (CheckLAToken(ends, new int[]{197}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 197);
						orderByItemWayCalc(ends);
						ListAddWithWayNode(LStarts, ends, 0);
					}
				}
				while (ends.Count != 0);
				ends.MoveFrom(LStarts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(LStarts);
			}
		}
		/// <summary>
		/// Each repetition is 197 and computeFunctionWayCalc, then expressionWayCalc enclosed by
		/// the required tokens 198 before and 199 after.
		/// </summary>
		protected void Iter6(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;

			}
			WayPointList LStarts = Helpers.WayPointListCache.Get();
			try
			{
				LStarts.CopyFrom(ends);
				AddWayNode(LStarts, 0);
				do
				{
					if (CheckLAToken(ends, new int[]{197}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 197);
						computeFunctionWayCalc(ends);
						Expect(ends, 198);
						expressionWayCalc(ends);
						Expect(ends, 199);
						ListAddWithWayNode(LStarts, ends, 0);
					}
				}
				while (ends.Count != 0);
				ends.MoveFrom(LStarts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(LStarts);
			}
		}
		/// <summary>
		/// Optional 64 followed by one expressionWayCalc, then any further expressions, each
		/// introduced by 197 through Iter7.
		/// </summary>
		protected void Opt8(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;

			}
			WayPointList LStarts = Helpers.WayPointListCache.Get();
			try
			{
				LStarts.CopyFrom(ends);
				AddWayNode(LStarts, 0);
				if (CheckLAToken(ends, new int[]{64}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 64);
					expressionWayCalc(ends);
					Iter7(ends);
				}
				ends.AddFrom(LStarts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(LStarts);
			}
		}
		/// <summary>
		/// Repeats 197 followed by expressionWayCalc; used by Opt8 after its first expression.
		/// </summary>
		protected void Iter7(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;

			}
			WayPointList LStarts = Helpers.WayPointListCache.Get();
			try
			{
				LStarts.CopyFrom(ends);
				AddWayNode(LStarts, 0);
				do
				{
					if (CheckLAToken(ends, new int[]{197}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 197);
						expressionWayCalc(ends);
						ListAddWithWayNode(LStarts, ends, 0);
					}
				}
				while (ends.Count != 0);
				ends.MoveFrom(LStarts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(LStarts);
			}
		}
		/// <summary>
		/// Either a single 58 (branch 0), or 215 followed by Alt4's choice and three optional
		/// suffixes (branch 1).
		/// </summary>
		protected void Alt3(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;

			}
			WayPointList LStarts = Helpers.WayPointListCache.Get();
			try
			{
				LStarts.MoveFrom(ends);
				WayPointList LEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(LStarts);
					if (CheckLAToken(ends, new int[]{58}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 58);
						LEnds.AddFrom(ends);
					}

					ends.CopyFrom(LStarts);
					if (CheckLAToken(ends, new int[]{215}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 215);
						// After Alt4, Opt9, Opt10 and Opt11 each work on the points the previous
						// one left, so the suffixes can only appear in that fixed order.
						Alt4(ends);
						Opt9(ends);
						Opt10(ends);
						Opt11(ends);
						LEnds.AddFrom(ends);
					}

					ends.MoveFrom(LEnds);
				}
				finally
				{
					Helpers.WayPointListCache.Put(LEnds);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(LStarts);
			}
		}
		/// <summary>
		/// Exactly one of 216, 217 or 218, tagged 0, 1 and 2; any other lookahead leaves ends
		/// empty.
		/// </summary>
		protected void Alt4(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;

			}
			WayPointList LStarts = Helpers.WayPointListCache.Get();
			try
			{
				LStarts.MoveFrom(ends);
				WayPointList LEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(LStarts);
					if (CheckLAToken(ends, new int[]{216}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 216);
						LEnds.AddFrom(ends);
					}

					ends.CopyFrom(LStarts);
					if (CheckLAToken(ends, new int[]{217}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 217);
						LEnds.AddFrom(ends);
					}

					ends.CopyFrom(LStarts);
					if (CheckLAToken(ends, new int[]{218}))
					{
						AddWayNode(ends, 2);
						Expect(ends, 218);
						LEnds.AddFrom(ends);
					}

					ends.MoveFrom(LEnds);
				}
				finally
				{
					Helpers.WayPointListCache.Put(LEnds);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(LStarts);
			}
		}
		/// <summary>
		/// Optional pair 197 then 219. Opt9, Opt10 and Opt11 all test only 197, so the lookahead
		/// cannot tell them apart; only the second Expect differs.
		/// </summary>
		protected void Opt9(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;

			}
			WayPointList LStarts = Helpers.WayPointListCache.Get();
			try
			{
				LStarts.CopyFrom(ends);
				AddWayNode(LStarts, 0);
				if (CheckLAToken(ends, new int[]{197}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 197);
					Expect(ends, 219);
				}
				ends.AddFrom(LStarts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(LStarts);
			}
		}
		/// <summary>
		/// Optional pair 197 then 220, tried after Opt9.
		/// </summary>
		protected void Opt10(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;

			}
			WayPointList LStarts = Helpers.WayPointListCache.Get();
			try
			{
				LStarts.CopyFrom(ends);
				AddWayNode(LStarts, 0);
				if (CheckLAToken(ends, new int[]{197}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 197);
					Expect(ends, 220);
				}
				ends.AddFrom(LStarts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(LStarts);
			}
		}
		/// <summary>
		/// Optional run 197, 221, 222, tried last of the three suffixes.
		/// </summary>
		protected void Opt11(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;

			}
			WayPointList LStarts = Helpers.WayPointListCache.Get();
			try
			{
				LStarts.CopyFrom(ends);
				AddWayNode(LStarts, 0);
				if (CheckLAToken(ends, new int[]{197}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 197);
					Expect(ends, 221);
					Expect(ends, 222);
				}
				ends.AddFrom(LStarts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(LStarts);
			}
		}
		/// <summary>
		/// Repeats 197 followed by queryHintWayCalc, collecting an exit after each repetition.
		/// </summary>
		protected void Iter8(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;

			}
			WayPointList LStarts = Helpers.WayPointListCache.Get();
			try
			{
				LStarts.CopyFrom(ends);
				// The zero-repetition exit is tagged only when the lookahead is 199. Later exits
				// go through ListAddWithWayNode without that test.
				if (CheckLAToken(LStarts, new int[]{199}))
				{
					AddWayNode(LStarts, 0);
				}

				do
				{
					if (CheckLAToken(ends, new int[]{197}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 197);
						queryHintWayCalc(ends);
						ListAddWithWayNode(LStarts, ends, 0);
					}
				}
				while (ends.Count != 0);
				ends.MoveFrom(LStarts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(LStarts);
			}
		}
		/// <summary>
		/// Same shape as Opt2: lookahead 187 leads into orderByClauseWayCalc.
		/// </summary>
		protected void Opt12(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;

			}
			WayPointList LStarts = Helpers.WayPointListCache.Get();
			try
			{
				LStarts.CopyFrom(ends);
				AddWayNode(LStarts, 0);
				if (CheckLAToken(ends, new int[]{187}))
				{
					AddWayNode(ends, 1);
					orderByClauseWayCalc(ends);
				}
				ends.AddFrom(LStarts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(LStarts);
			}
		}
		/// <summary>
		/// Repeats 197 followed by aliasExpressionWayCalc, collecting an exit after each
		/// repetition.
		/// </summary>
		protected void Iter9(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;

			}
			WayPointList LStarts = Helpers.WayPointListCache.Get();
			try
			{
				LStarts.CopyFrom(ends);
				AddWayNode(LStarts, 0);
				do
				{
					if (CheckLAToken(ends, new int[]{197}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 197);
						aliasExpressionWayCalc(ends);
						ListAddWithWayNode(LStarts, ends, 0);
					}
				}
				while (ends.Count != 0);
				ends.MoveFrom(LStarts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(LStarts);
			}
		}
		/// <summary>
		/// Either identifierWayCalc on the large lookahead set (branch 0) or stringLiteralWayCalc
		/// on 8 or 7 (branch 1).
		/// </summary>
		protected void Alt5(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;

			}
			WayPointList LStarts = Helpers.WayPointListCache.Get();
			try
			{
				LStarts.MoveFrom(ends);
				WayPointList LEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(LStarts);
					// This set contains neither 7 nor 8, so a single token enters at most one of
					// the two branches.
					if (CheckLAToken(ends, new int[]{278, 221, 18, 214, 200, 20, 204, 21, 216, 9, 262, 276, 273, 206, 207, 19, 280, 201, 4, 219, 284, 281, 282, 78, 218, 16, 208, 14, 272, 259, 213, 13, 319, 210, 10, 220, 202, 283, 212, 217, 222, 5, 215, 209, 268, 17, 211, 124, 186, 11, 274, 271, 205, 15, 203, 12, 279, 320}))
					{
						AddWayNode(ends, 0);
						identifierWayCalc(ends);
						LEnds.AddFrom(ends);
					}

					ends.CopyFrom(LStarts);
					if (CheckLAToken(ends, new int[]{8, 7}))
					{
						AddWayNode(ends, 1);
						stringLiteralWayCalc(ends);
						LEnds.AddFrom(ends);
					}

					ends.MoveFrom(LEnds);
				}
				finally
				{
					Helpers.WayPointListCache.Put(LEnds);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(LStarts);
			}
		}
		/// <summary>
		/// Optional bracketed list: 198, then aliasExpressionListWayCalc, then 199. The skip tag is
		/// added only when the lookahead is 37.
		/// </summary>
		protected void Opt13(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;

			}
			WayPointList LStarts = Helpers.WayPointListCache.Get();
			try
			{
				LStarts.CopyFrom(ends);
				if (CheckLAToken(LStarts, new int[]{37}))
				{
					AddWayNode(LStarts, 0);
				}

				if (CheckLAToken(ends, new int[]{198}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 198);
					aliasExpressionListWayCalc(ends);
					Expect(ends, 199);
				}
				ends.AddFrom(LStarts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(LStarts);
			}
		}
		/// <summary>
		/// Three alternatives: token 4, token 5, or keywordAsIdentifierWayCalc, tagged 0, 1 and 2.
		/// </summary>
		protected void Alt6(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;

			}
			WayPointList LStarts = Helpers.WayPointListCache.Get();
			try
			{
				LStarts.MoveFrom(ends);
				WayPointList LEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(LStarts);
					if (CheckLAToken(ends, new int[]{4}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 4);
						LEnds.AddFrom(ends);
					}

					ends.CopyFrom(LStarts);
					if (CheckLAToken(ends, new int[]{5}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 5);
						LEnds.AddFrom(ends);
					}

					ends.CopyFrom(LStarts);
					// This set is Alt5's identifier set without 4 and 5, so the three branches
					// here together cover exactly the tokens Alt5 sends to identifierWayCalc.
					if (CheckLAToken(ends, new int[]{278, 221, 201, 214, 200, 20, 204, 21, 216, 9, 262, 18, 276, 273, 206, 207, 19, 280, 217, 219, 284, 281, 78, 218, 16, 208, 14, 272, 259, 213, 13, 319, 210, 220, 202, 283, 212, 282, 222, 10, 215, 209, 268, 17, 211, 124, 186, 11, 274, 271, 205, 15, 203, 12, 279, 320}))
					{
						AddWayNode(ends, 2);
						keywordAsIdentifierWayCalc(ends);
						LEnds.AddFrom(ends);
					}

					ends.MoveFrom(LEnds);
				}
				finally
				{
					Helpers.WayPointListCache.Put(LEnds);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(LStarts);
			}
		}
		/// <summary>
		/// Optional 159 or 40; Alt7 decides which one is consumed.
		/// </summary>
		protected void Opt14(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;

			}
			WayPointList LStarts = Helpers.WayPointListCache.Get();
			try
			{
				LStarts.CopyFrom(ends);
				AddWayNode(LStarts, 0);
				if (CheckLAToken(ends, new int[]{159, 40}))
				{
					AddWayNode(ends, 1);
					Alt7(ends);
				}
				ends.AddFrom(LStarts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(LStarts);
			}
		}
		/// <summary>
		/// 40 is tagged branch 0 and 159 is tagged branch 1. Branch numbers follow code order, not
		/// the order of Opt14's lookahead list.
		/// </summary>
		protected void Alt7(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;

			}
			WayPointList LStarts = Helpers.WayPointListCache.Get();
			try
			{
				LStarts.MoveFrom(ends);
				WayPointList LEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(LStarts);
					if (CheckLAToken(ends, new int[]{40}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 40);
						LEnds.AddFrom(ends);
					}

					ends.CopyFrom(LStarts);
					if (CheckLAToken(ends, new int[]{159}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 159);
						LEnds.AddFrom(ends);
					}

					ends.MoveFrom(LEnds);
				}
				finally
				{
					Helpers.WayPointListCache.Put(LEnds);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(LStarts);
			}
		}
		/// <summary>
		/// Either querySpecificationWayCalc on 98, which is not consumed here, or a bracketed
		/// queryExpressionWayCalc between 198 and 199.
		/// </summary>
		protected void Alt8(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;

			}
			WayPointList LStarts = Helpers.WayPointListCache.Get();
			try
			{
				LStarts.MoveFrom(ends);
				WayPointList LEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(LStarts);
					if (CheckLAToken(ends, new int[]{98}))
					{
						AddWayNode(ends, 0);
						querySpecificationWayCalc(ends);
						LEnds.AddFrom(ends);
					}

					ends.CopyFrom(LStarts);
					if (CheckLAToken(ends, new int[]{198}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 198);
						queryExpressionWayCalc(ends);
						Expect(ends, 199);
						LEnds.AddFrom(ends);
					}

					ends.MoveFrom(LEnds);
				}
				finally
				{
					Helpers.WayPointListCache.Put(LEnds);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(LStarts);
			}
		}
		/// <summary>
		/// Optional part entered on lookahead 59 and handed to fromClauseWayCalc; 59 is not
		/// consumed here.
		/// </summary>
		protected void Opt15(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;

			}
			WayPointList LStarts = Helpers.WayPointListCache.Get();
			try
			{
				LStarts.CopyFrom(ends);
				AddWayNode(LStarts, 0);
				if (CheckLAToken(ends, new int[]{59}))
				{
					AddWayNode(ends, 1);
					fromClauseWayCalc(ends);
				}
				ends.AddFrom(LStarts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(LStarts);
			}
		}
		/// <summary>
		/// Optional 185 followed by expressionLogicalWayCalc; unlike Opt15, the entry token is
		/// consumed in this method.
		/// </summary>
		protected void Opt16(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;

			}
			WayPointList LStarts = Helpers.WayPointListCache.Get();
			try
			{
				LStarts.CopyFrom(ends);
				AddWayNode(LStarts, 0);
				if (CheckLAToken(ends, new int[]{185}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 185);
					expressionLogicalWayCalc(ends);
				}
				ends.AddFrom(LStarts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(LStarts);
			}
		}
		/// <summary>
		/// Optional part entered on lookahead 74 and handed to groupByListWayCalc.
		/// </summary>
		protected void Opt17(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;

			}
			WayPointList LStarts = Helpers.WayPointListCache.Get();
			try
			{
				LStarts.CopyFrom(ends);
				AddWayNode(LStarts, 0);
				if (CheckLAToken(ends, new int[]{74}))
				{
					AddWayNode(ends, 1);
					groupByListWayCalc(ends);
				}
				ends.AddFrom(LStarts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(LStarts);
			}
		}
		/// <summary>
		/// Optional 77 followed by expressionLogicalWayCalc.
		/// </summary>
		protected void Opt18(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;

			}
			WayPointList LStarts = Helpers.WayPointListCache.Get();
			try
			{
				LStarts.CopyFrom(ends);
				AddWayNode(LStarts, 0);
				if (CheckLAToken(ends, new int[]{77}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 77);
					expressionLogicalWayCalc(ends);
				}
				ends.AddFrom(LStarts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(LStarts);
			}
		}
		/// <summary>
		/// Three alternatives whose branch 0 is empty. With lookahead 25, for example, the result
		/// holds both the untouched points (tag 0) and the points after 25 (tag 1).
		/// </summary>
		protected void Alt9(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;

			}
			WayPointList LStarts = Helpers.WayPointListCache.Get();
			try
			{
				LStarts.MoveFrom(ends);
				WayPointList LEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(LStarts);
					// Branch 0 is recorded with no lookahead test, so it is offered for every
					// start point.
					AddWayNode(ends, 0);
					LEnds.AddFrom(ends);
					ends.CopyFrom(LStarts);
					if (CheckLAToken(ends, new int[]{25}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 25);
						LEnds.AddFrom(ends);
					}

					ends.CopyFrom(LStarts);
					if (CheckLAToken(ends, new int[]{165}))
					{
						AddWayNode(ends, 2);
						Expect(ends, 165);
						LEnds.AddFrom(ends);
					}

					ends.MoveFrom(LEnds);
				}
				finally
				{
					Helpers.WayPointListCache.Put(LEnds);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(LStarts);
			}
		}
		/// <summary>
		/// Optional 134, then expressionWayCalc, then Alt10's optional 24, then Opt20's optional
		/// 191 200, in that order.
		/// </summary>
		protected void Opt19(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;

			}
			WayPointList LStarts = Helpers.WayPointListCache.Get();
			try
			{
				LStarts.CopyFrom(ends);
				AddWayNode(LStarts, 0);
				if (CheckLAToken(ends, new int[]{134}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 134);
					expressionWayCalc(ends);
					Alt10(ends);
					Opt20(ends);
				}
				ends.AddFrom(LStarts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(LStarts);
			}
		}
		/// <summary>
		/// Either nothing (branch 0, always offered) or token 24 (branch 1).
		/// </summary>
		protected void Alt10(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;

			}
			WayPointList LStarts = Helpers.WayPointListCache.Get();
			try
			{
				LStarts.MoveFrom(ends);
				WayPointList LEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(LStarts);
					AddWayNode(ends, 0);
					LEnds.AddFrom(ends);
					ends.CopyFrom(LStarts);
					if (CheckLAToken(ends, new int[]{24}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 24);
						LEnds.AddFrom(ends);
					}

					ends.MoveFrom(LEnds);
				}
				finally
				{
					Helpers.WayPointListCache.Put(LEnds);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(LStarts);
			}
		}
		/// <summary>
		/// Optional pair 191 then 200, taken as a unit.
		/// </summary>
		protected void Opt20(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;

			}
			WayPointList LStarts = Helpers.WayPointListCache.Get();
			try
			{
				LStarts.CopyFrom(ends);
				AddWayNode(LStarts, 0);
				if (CheckLAToken(ends, new int[]{191}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 191);
					Expect(ends, 200);
				}
				ends.AddFrom(LStarts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(LStarts);
			}
		}
		/// <summary>
		/// Optional part handed to tableSourceWayCalc when the lookahead is in the listed set; the
		/// entry token is left to that method.
		/// </summary>
		protected void Opt21(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;

			}
			WayPointList LStarts = Helpers.WayPointListCache.Get();
			try
			{
				LStarts.CopyFrom(ends);
				AddWayNode(LStarts, 0);
				if (CheckLAToken(ends, new int[]{278, 221, 198, 214, 200, 20, 204, 21, 216, 56, 9, 262, 18, 276, 273, 206, 207, 19, 270, 280, 201, 4, 172, 219, 284, 281, 282, 78, 218, 16, 208, 14, 272, 259, 213, 13, 319, 210, 10, 220, 105, 202, 283, 212, 217, 222, 5, 215, 209, 268, 17, 211, 285, 124, 186, 11, 274, 271, 205, 15, 203, 12, 279, 320}))
				{
					AddWayNode(ends, 1);
					tableSourceWayCalc(ends);
				}
				ends.AddFrom(LStarts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(LStarts);
			}
		}
		/// <summary>
		/// Repeats 184 followed by expressionAndWayCalc, collecting an exit after each repetition.
		/// </summary>
		protected void Iter10(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;

			}
			WayPointList LStarts = Helpers.WayPointListCache.Get();
			try
			{
				LStarts.CopyFrom(ends);
				AddWayNode(LStarts, 0);
				do
				{
					if (CheckLAToken(ends, new int[]{184}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 184);
						expressionAndWayCalc(ends);
						ListAddWithWayNode(LStarts, ends, 0);
					}
				}
				while (ends.Count != 0);
				ends.MoveFrom(LStarts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(LStarts);
			}
		}
		/// <summary>
		/// Optional token 25 whose skip tag is added only when the lookahead is in the large set;
		/// LStarts is merged back regardless.
		/// </summary>
		protected void Opt22(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;

			}
			WayPointList LStarts = Helpers.WayPointListCache.Get();
			try
			{
				LStarts.CopyFrom(ends);
				if (CheckLAToken(LStarts, new int[]{221, 7, 271, 78, 282, 301, 10, 307, 124, 317, 288, 283, 262, 167, 292, 207, 222, 186, 206, 279, 311, 299, 217, 304, 285, 86, 295, 287, 8, 14, 214, 298, 274, 198, 165, 210, 9, 268, 286, 230, 111, 6, 296, 129, 313, 5, 303, 213, 293, 315, 201, 13, 302, 309, 237, 202, 204, 276, 300, 272, 212, 19, 290, 314, 208, 148, 15, 20, 231, 278, 238, 219, 215, 312, 25, 1, 235, 297, 284, 216, 320, 316, 21, 310, 2, 236, 16, 119, 308, 319, 11, 205, 280, 3, 220, 17, 294, 200, 209, 88, 211, 203, 318, 132, 18, 12, 259, 70, 218, 273, 289, 4, 291, 305, 281, 101, 306}))
				{
					AddWayNode(LStarts, 0);
				}

				if (CheckLAToken(ends, new int[]{25}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 25);
				}
				ends.AddFrom(LStarts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(LStarts);
			}
		}
		/// <summary>
		/// Repeats 197 followed by expressionWayCalc, in the same shape as Iter7.
		/// </summary>
		protected void Iter11(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;

			}
			WayPointList LStarts = Helpers.WayPointListCache.Get();
			try
			{
				LStarts.CopyFrom(ends);
				AddWayNode(LStarts, 0);
				do
				{
					if (CheckLAToken(ends, new int[]{197}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 197);
						expressionWayCalc(ends);
						ListAddWithWayNode(LStarts, ends, 0);
					}
				}
				while (ends.Count != 0);
				ends.MoveFrom(LStarts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(LStarts);
			}
		}
		/// <summary>
		/// Optional 191 followed by Alt11's choice of 201 or 202.
		/// </summary>
		protected void Opt23(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;

			}
			WayPointList LStarts = Helpers.WayPointListCache.Get();
			try
			{
				LStarts.CopyFrom(ends);
				AddWayNode(LStarts, 0);
				if (CheckLAToken(ends, new int[]{191}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 191);
					Alt11(ends);
				}
				ends.AddFrom(LStarts);
			}
			finally
			{
				Helpers.WayPointListCache.Put(LStarts);
			}
		}
		/// <summary>
		/// Exactly one of 201 (branch 0) or 202 (branch 1); any other lookahead leaves ends empty.
		/// </summary>
		protected void Alt11(WayPointList ends)
		{
			if (ends.Count == 0)
			{
				return;

			}
			WayPointList LStarts = Helpers.WayPointListCache.Get();
			try
			{
				LStarts.MoveFrom(ends);
				WayPointList LEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(LStarts);
					if (CheckLAToken(ends, new int[]{201}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 201);
						LEnds.AddFrom(ends);
					}

					ends.CopyFrom(LStarts);
					if (CheckLAToken(ends, new int[]{202}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 202);
						LEnds.AddFrom(ends);
					}

					ends.MoveFrom(LEnds);
				}
				finally
				{
					Helpers.WayPointListCache.Put(LEnds);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(LStarts);
			}
		}
	}
}
