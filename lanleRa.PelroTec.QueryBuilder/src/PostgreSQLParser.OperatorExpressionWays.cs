/*
 * Computes where parsing can go from a set of current positions through a group of expression
 * rules: each method takes the WayPointList ends, follows one grammar construct from every
 * position in it, and leaves in ends the positions where that construct can finish. Alt methods
 * restore the incoming positions before each branch, run every branch whose lookahead test passes,
 * and merge all their results, so overlapping lookahead sets leave ends holding several paths at
 * once. Iter methods collect the exit positions after zero, one or more repetitions, and Opt
 * methods merge a skip path with the taken path. Every method returns at once on an empty list and
 * borrows scratch lists from Helpers.WayPointListCache, putting them back in finally blocks so
 * they reach the cache even when a nested call throws. The number passed to AddWayNode is the
 * path's place within its method: source order of branches for Alt, 0 to leave and 1 to repeat for
 * Iter, 0 to skip and 1 to take for Opt.
 */
using System.Windows.Forms;

namespace lanleRa.PelroTec.QueryBuilder
{
	internal partial class PostgreSQLParser : BaseParser
	{
		
		/// <summary>
		/// Chooses between a sub-select (lookahead 36 or 32) and an expression list. Token 32 is in
		/// both lookahead sets, so with 32 next both branches run and ends comes back holding the
		/// positions reached by each of them.
		/// </summary>
		protected void Alt32(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList tmpl_2 = Helpers.WayPointListCache.Get();
			try
			{
				// tmpl_2 keeps the incoming positions, because each branch below changes ends and
				// the next branch must start again from the same input.
				tmpl_2.MoveFrom(ends);
				WayPointList tmpl1_3 = Helpers.WayPointListCache.Get();
				try
				{
					// Refilling ends before each test keeps the branches independent; the tests
					// are separate ifs, not else-ifs, so more than one branch can contribute.
					ends.CopyFrom(tmpl_2);
				if(CheckLAToken(ends,new int[]{36 , 32}))
				{
					AddWayNode(ends,0);
					subSelectStatementWayCalc (ends);
					// Only branches that ran add to tmpl1_3, which therefore holds the union of
					// their end positions.
					tmpl1_3.AddFrom(ends);
				}
				ends.CopyFrom(tmpl_2);
				if(CheckLAToken(ends,new int[]{8 , 184 , 2 , 180 , 199 , 33 , 159 , 167 , 147 , 174 , 181 , 154 , 67 , 179 , 66 , 161 , 156 , 76 , 52 , 56 , 18 , 59 , 80 ,
					 202 , 77 , 195 , 171 , 162 , 169 , 84 , 6 , 32 , 189 , 146 , 193 , 186 , 191 , 15 , 81 , 9 , 166 , 4 , 11 , 200 , 51 , 13 , 170 , 152
					 , 79 , 168 , 183 , 19 , 3 , 176 , 197 , 155 , 60 , 190 , 172 , 62 , 185 , 69 , 165 , 164 , 55 , 65 , 188 , 187 , 177 , 17 , 163 , 68
					 , 1 , 178 , 73 , 192 , 63 , 173 , 25 , 78 , 7 , 61 , 157 , 53 , 14 , 201 , 16 , 160 , 75 , 39 , 83 , 175 , 54 , 182 , 194 , 158 , 196 , 10
					 , 198 , 5 , 12 , 153 , 82}))
				{
					AddWayNode(ends,1);
					expressionsListWayCalc (ends);
					tmpl1_3.AddFrom(ends);
				}
				// ends now carries the merged results of all branches that passed their lookahead
				// test.
				ends.MoveFrom(tmpl1_3);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpl1_3);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpl_2);
			}
		}	

		
		/// <summary>
		/// Repeats token 25 followed by an expression any number of times. With two such pairs in
		/// the input, tmpl1_2 gathers three exits: before the first pair, after the first and after
		/// the second.
		/// </summary>
		protected void Iter14(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList tmpl1_2 = Helpers.WayPointListCache.Get();
			try
			{
				// The copy taken before the loop, tagged with way 0, is the zero-repetition exit;
				// it must be saved first because the loop body consumes ends.
				tmpl1_2.CopyFrom(ends);
				AddWayNode(tmpl1_2,0);
				do
				{
				// The loop stops only when ends is empty, so the calls in its body are what end
				// it.
				if(CheckLAToken(ends,new int[]{25}))
				{
					AddWayNode(ends,1);
					Expect(ends,25);
					expressionWayCalc (ends);
					// Each completed repetition adds its positions to tmpl1_2 as another exit,
					// tagged with way 0 like the first.
					ListAddWithWayNode(tmpl1_2,ends,0);
				}
				}while(ends.Count!=0);
				// The caller receives every exit gathered, not just the positions after the last
				// repetition.
				ends.MoveFrom(tmpl1_2);
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpl1_2);
			}
		}	

		
		/// <summary>
		/// Branch 0 consumes nothing and is open only while fStrictLogicalExpressions is false;
		/// branch 1 runs when the negated test for token 12 passes and continues into
		/// expressionIsNullWayCalc. With the flag false both branches can run, so ends holds both
		/// outcomes.
		/// </summary>
		protected void Alt33(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList tmpl_2 = Helpers.WayPointListCache.Get();
			try
			{
				tmpl_2.MoveFrom(ends);
				WayPointList tmpl1_3 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(tmpl_2);
				// With the flag set this branch adds nothing, leaving branch 1 as the only source
				// of positions.
				if(!fStrictLogicalExpressions)
				{
					AddWayNode(ends,0);
					tmpl1_3.AddFrom(ends);
				}
				ends.CopyFrom(tmpl_2);
				// CheckLANotToken is the negated lookahead test, so this branch is refused when 12
				// is next.
				if(CheckLANotToken(ends,new int[]{12}))
				{
					AddWayNode(ends,1);
					expressionIsNullWayCalc (ends);
					tmpl1_3.AddFrom(ends);
				}
				ends.MoveFrom(tmpl1_3);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpl1_3);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpl_2);
			}
		}	

		
		/// <summary>
		/// Repeats the single token 12; the exits after zero, one or more occurrences are all kept.
		/// </summary>
		protected void Iter15(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList tmpl1_2 = Helpers.WayPointListCache.Get();
			try
			{
				tmpl1_2.CopyFrom(ends);
				AddWayNode(tmpl1_2,0);
				do
				{
				if(CheckLAToken(ends,new int[]{12}))
				{
					AddWayNode(ends,1);
					Expect(ends,12);
					ListAddWithWayNode(tmpl1_2,ends,0);
				}
				}while(ends.Count!=0);
				ends.MoveFrom(tmpl1_2);
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpl1_2);
			}
		}	

		
		/// <summary>
		/// Accepts token 8 alone, or the sequence 146, 32, an optional part, 8, 33. The two
		/// lookahead sets share no token, so at most one branch runs for a given next token.
		/// </summary>
		protected void Alt34(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList tmpl_2 = Helpers.WayPointListCache.Get();
			try
			{
				tmpl_2.MoveFrom(ends);
				WayPointList tmpl1_3 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(tmpl_2);
				if(CheckLAToken(ends,new int[]{8}))
				{
					AddWayNode(ends,0);
					Expect(ends,8);
					tmpl1_3.AddFrom(ends);
				}
				ends.CopyFrom(tmpl_2);
				if(CheckLAToken(ends,new int[]{146}))
				{
					AddWayNode(ends,1);
					Expect(ends,146);
					Expect(ends,32);
					// Opt31 comes right before the expected 8, which is why Opt31 tags its skip
					// path on lookahead 8.
					Opt31(ends);
					Expect(ends,8);
					Expect(ends,33);
					tmpl1_3.AddFrom(ends);
				}
				ends.MoveFrom(tmpl1_3);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpl1_3);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpl_2);
			}
		}	

		
		/// <summary>
		/// Optional identifier followed by 76. The skip path is tagged only when 8 is next, the
		/// token Alt34 expects after this part; the take path needs an identifier start token.
		/// </summary>
		protected void Opt31(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList tmpl_2 = Helpers.WayPointListCache.Get();
			try
			{
				// tmpl_2 holds the skip path; it is built from a copy so the take path below can
				// still consume ends.
				tmpl_2.CopyFrom(ends);
				// When 8 is not next, the untagged copy is still merged at the end; only its way
				// number is left out.
				if(CheckLAToken(tmpl_2,new int[]{8}))
				{
					AddWayNode(tmpl_2,0);
				}
				if(CheckLAToken(ends,new int[]{153 , 201 , 160 , 178 , 195 , 186 , 192 , 166 , 181 , 2 , 189 , 176 , 185 , 157 , 202 , 191
					 , 165 , 184 , 196 , 193 , 158 , 180 , 199 , 173 , 161 , 171 , 163 , 182 , 170 , 177 , 154 , 197 , 175 , 155 , 16 , 15
					 , 17 , 159 , 18 , 167 , 194 , 164 , 187 , 174 , 200 , 179 , 188 , 168 , 198 , 183 , 190 , 19 , 172 , 162 , 169 , 156 , 1}))
				{
					AddWayNode(ends,1);
					identifierWayCalc (ends);
					Expect(ends,76);
				}
				// Merging the skip path after the take path leaves ends with positions both with
				// and without the identifier.
				ends.AddFrom(tmpl_2);
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpl_2);
			}
		}	

		
		/// <summary>
		/// Same shape as Alt33, with token 13 refused by branch 1 and expressionIsCheckWayCalc as
		/// its continuation; branch 0 again depends on fStrictLogicalExpressions being false.
		/// </summary>
		protected void Alt35(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList tmpl_2 = Helpers.WayPointListCache.Get();
			try
			{
				tmpl_2.MoveFrom(ends);
				WayPointList tmpl1_3 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(tmpl_2);
				if(!fStrictLogicalExpressions)
				{
					AddWayNode(ends,0);
					tmpl1_3.AddFrom(ends);
				}
				ends.CopyFrom(tmpl_2);
				if(CheckLANotToken(ends,new int[]{13}))
				{
					AddWayNode(ends,1);
					expressionIsCheckWayCalc (ends);
					tmpl1_3.AddFrom(ends);
				}
				ends.MoveFrom(tmpl1_3);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpl1_3);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpl_2);
			}
		}	

		
		/// <summary>
		/// Repeats the single token 13, keeping the exit after every count of occurrences.
		/// </summary>
		protected void Iter16(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList tmpl1_2 = Helpers.WayPointListCache.Get();
			try
			{
				tmpl1_2.CopyFrom(ends);
				AddWayNode(tmpl1_2,0);
				do
				{
				if(CheckLAToken(ends,new int[]{13}))
				{
					AddWayNode(ends,1);
					Expect(ends,13);
					ListAddWithWayNode(tmpl1_2,ends,0);
				}
				}while(ends.Count!=0);
				ends.MoveFrom(tmpl1_2);
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpl1_2);
			}
		}	

		
		/// <summary>
		/// Branch 1 needs both tests: the next token must not be 14 and must be in the start set,
		/// which is the same set used by Alt39, Alt41 and Alt42. Branch 0, consuming nothing, is
		/// open only when fStrictLogicalExpressions is false.
		/// </summary>
		protected void Alt36(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList tmpl_2 = Helpers.WayPointListCache.Get();
			try
			{
				tmpl_2.MoveFrom(ends);
				WayPointList tmpl1_3 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(tmpl_2);
				if(!fStrictLogicalExpressions)
				{
					AddWayNode(ends,0);
					tmpl1_3.AddFrom(ends);
				}
				ends.CopyFrom(tmpl_2);
				if(CheckLANotToken(ends,new int[]{14}) && CheckLAToken(ends,new int[]{8 , 184 , 2 , 180 , 199 , 159 , 167 , 147 , 174 , 181 , 154 , 67 , 179 , 66 , 161 , 156 , 76 , 18
					 , 80 , 202 , 77 , 195 , 171 , 162 , 169 , 84 , 6 , 32 , 189 , 146 , 193 , 186 , 191 , 15 , 81 , 9 , 166 , 4 , 11 , 200 , 170
					 , 152 , 79 , 168 , 183 , 19 , 3 , 176 , 197 , 155 , 69 , 190 , 172 , 62 , 185 , 165 , 164 , 65 , 188 , 187 , 177 , 17 , 163
					 , 68 , 1 , 178 , 73 , 63 , 173 , 78 , 7 , 61 , 157 , 192 , 201 , 16 , 160 , 75 , 39 , 83 , 182 , 194 , 158 , 196 , 175 , 10
					 , 198 , 5 , 153 , 82}))
				{
					AddWayNode(ends,1);
					expressionAddWayCalc (ends);
					tmpl1_3.AddFrom(ends);
				}
				ends.MoveFrom(tmpl1_3);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpl1_3);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpl_2);
			}
		}	

		
		/// <summary>
		/// Each repetition is token 14, an optional 53, and then exactly one of 61, 62, 63 or 64.
		/// </summary>
		protected void Iter17(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList tmpl1_2 = Helpers.WayPointListCache.Get();
			try
			{
				tmpl1_2.CopyFrom(ends);
				AddWayNode(tmpl1_2,0);
				do
				{
				if(CheckLAToken(ends,new int[]{14}))
				{
					AddWayNode(ends,1);
					Expect(ends,14);
					// Opt32 runs before Alt37 so that 53, when present, is consumed before the
					// choice among 61 to 64.
					Opt32(ends);
					Alt37(ends);
					ListAddWithWayNode(tmpl1_2,ends,0);
				}
				}while(ends.Count!=0);
				ends.MoveFrom(tmpl1_2);
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpl1_2);
			}
		}	

		
		/// <summary>
		/// Optional token 53. The skip path is tagged when one of 61, 62, 63 or 64 is next, the
		/// tokens Alt37 expects right after.
		/// </summary>
		protected void Opt32(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList tmpl_2 = Helpers.WayPointListCache.Get();
			try
			{
				tmpl_2.CopyFrom(ends);
				if(CheckLAToken(tmpl_2,new int[]{61 , 64 , 63 , 62}))
				{
					AddWayNode(tmpl_2,0);
				}
				if(CheckLAToken(ends,new int[]{53}))
				{
					AddWayNode(ends,1);
					Expect(ends,53);
				}
				ends.AddFrom(tmpl_2);
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpl_2);
			}
		}	

		
		/// <summary>
		/// Four single-token branches with no token in common, numbered in source order: 61 gives
		/// way 0, 62 way 1, 63 way 2 and 64 way 3.
		/// </summary>
		protected void Alt37(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList tmpl_2 = Helpers.WayPointListCache.Get();
			try
			{
				tmpl_2.MoveFrom(ends);
				WayPointList tmpl1_3 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(tmpl_2);
				if(CheckLAToken(ends,new int[]{61}))
				{
					AddWayNode(ends,0);
					Expect(ends,61);
					tmpl1_3.AddFrom(ends);
				}
				ends.CopyFrom(tmpl_2);
				if(CheckLAToken(ends,new int[]{62}))
				{
					AddWayNode(ends,1);
					Expect(ends,62);
					tmpl1_3.AddFrom(ends);
				}
				ends.CopyFrom(tmpl_2);
				if(CheckLAToken(ends,new int[]{63}))
				{
					AddWayNode(ends,2);
					Expect(ends,63);
					tmpl1_3.AddFrom(ends);
				}
				ends.CopyFrom(tmpl_2);
				if(CheckLAToken(ends,new int[]{64}))
				{
					AddWayNode(ends,3);
					Expect(ends,64);
					tmpl1_3.AddFrom(ends);
				}
				ends.MoveFrom(tmpl1_3);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpl1_3);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpl_2);
			}
		}	

		
		/// <summary>
		/// Each repetition is one of 65 or 66 followed by an operand from Alt39; the lookahead set
		/// matches exactly the two tokens Alt38 takes.
		/// </summary>
		protected void Iter18(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList tmpl1_2 = Helpers.WayPointListCache.Get();
			try
			{
				tmpl1_2.CopyFrom(ends);
				AddWayNode(tmpl1_2,0);
				do
				{
				if(CheckLAToken(ends,new int[]{66 , 65}))
				{
					AddWayNode(ends,1);
					Alt38(ends);
					Alt39(ends);
					ListAddWithWayNode(tmpl1_2,ends,0);
				}
				}while(ends.Count!=0);
				ends.MoveFrom(tmpl1_2);
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpl1_2);
			}
		}	

		
		/// <summary>
		/// 65 is way 0 and 66 is way 1 here; Alt44 numbers the same two tokens the other way round,
		/// because way numbers follow source order, not token value.
		/// </summary>
		protected void Alt38(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList tmpl_2 = Helpers.WayPointListCache.Get();
			try
			{
				tmpl_2.MoveFrom(ends);
				WayPointList tmpl1_3 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(tmpl_2);
				if(CheckLAToken(ends,new int[]{65}))
				{
					AddWayNode(ends,0);
					Expect(ends,65);
					tmpl1_3.AddFrom(ends);
				}
				ends.CopyFrom(tmpl_2);
				if(CheckLAToken(ends,new int[]{66}))
				{
					AddWayNode(ends,1);
					Expect(ends,66);
					tmpl1_3.AddFrom(ends);
				}
				ends.MoveFrom(tmpl1_3);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpl1_3);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpl_2);
			}
		}	

		
		/// <summary>
		/// Branch 0 goes to expressionFactorWayCalc on the shared start set; branch 1 goes to
		/// expressionCompWithSetWayCalc on 31, 71 or 70. None of these three is in the start set,
		/// so the branches never both run on one token.
		/// </summary>
		protected void Alt39(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList tmpl_2 = Helpers.WayPointListCache.Get();
			try
			{
				tmpl_2.MoveFrom(ends);
				WayPointList tmpl1_3 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(tmpl_2);
				if(CheckLAToken(ends,new int[]{8 , 184 , 2 , 180 , 199 , 159 , 167 , 147 , 174 , 181 , 154 , 67 , 179 , 66 , 161 , 156 , 76 , 18
					 , 80 , 202 , 77 , 195 , 171 , 162 , 169 , 84 , 6 , 32 , 189 , 146 , 193 , 186 , 191 , 15 , 81 , 9 , 166 , 4 , 11 , 200 , 170
					 , 152 , 79 , 168 , 183 , 19 , 3 , 176 , 197 , 155 , 69 , 190 , 172 , 62 , 185 , 165 , 164 , 65 , 188 , 187 , 177 , 17 , 163
					 , 68 , 1 , 178 , 73 , 63 , 173 , 78 , 7 , 61 , 157 , 192 , 201 , 16 , 160 , 75 , 39 , 83 , 182 , 194 , 158 , 196 , 175 , 10
					 , 198 , 5 , 153 , 82}))
				{
					AddWayNode(ends,0);
					expressionFactorWayCalc (ends);
					tmpl1_3.AddFrom(ends);
				}
				ends.CopyFrom(tmpl_2);
				if(CheckLAToken(ends,new int[]{31 , 71 , 70}))
				{
					AddWayNode(ends,1);
					expressionCompWithSetWayCalc (ends);
					tmpl1_3.AddFrom(ends);
				}
				ends.MoveFrom(tmpl1_3);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpl1_3);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpl_2);
			}
		}	

		
		/// <summary>
		/// Each repetition is one of 68, 39 or 67 followed by an operand from Alt41; the lookahead
		/// set is exactly the three tokens Alt40 takes.
		/// </summary>
		protected void Iter19(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList tmpl1_2 = Helpers.WayPointListCache.Get();
			try
			{
				tmpl1_2.CopyFrom(ends);
				AddWayNode(tmpl1_2,0);
				do
				{
				if(CheckLAToken(ends,new int[]{68 , 39 , 67}))
				{
					AddWayNode(ends,1);
					Alt40(ends);
					Alt41(ends);
					ListAddWithWayNode(tmpl1_2,ends,0);
				}
				}while(ends.Count!=0);
				ends.MoveFrom(tmpl1_2);
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpl1_2);
			}
		}	

		
		/// <summary>
		/// Single-token branches in source order: 39 gives way 0, 67 way 1 and 68 way 2.
		/// </summary>
		protected void Alt40(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList tmpl_2 = Helpers.WayPointListCache.Get();
			try
			{
				tmpl_2.MoveFrom(ends);
				WayPointList tmpl1_3 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(tmpl_2);
				if(CheckLAToken(ends,new int[]{39}))
				{
					AddWayNode(ends,0);
					Expect(ends,39);
					tmpl1_3.AddFrom(ends);
				}
				ends.CopyFrom(tmpl_2);
				if(CheckLAToken(ends,new int[]{67}))
				{
					AddWayNode(ends,1);
					Expect(ends,67);
					tmpl1_3.AddFrom(ends);
				}
				ends.CopyFrom(tmpl_2);
				if(CheckLAToken(ends,new int[]{68}))
				{
					AddWayNode(ends,2);
					Expect(ends,68);
					tmpl1_3.AddFrom(ends);
				}
				ends.MoveFrom(tmpl1_3);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpl1_3);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpl_2);
			}
		}	

		
		/// <summary>
		/// Same split as Alt39, with expressionExpWayCalc as the operand rule in branch 0.
		/// </summary>
		protected void Alt41(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList tmpl_2 = Helpers.WayPointListCache.Get();
			try
			{
				tmpl_2.MoveFrom(ends);
				WayPointList tmpl1_3 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(tmpl_2);
				if(CheckLAToken(ends,new int[]{8 , 184 , 2 , 180 , 199 , 159 , 167 , 147 , 174 , 181 , 154 , 67 , 179 , 66 , 161 , 156 , 76 , 18
					 , 80 , 202 , 77 , 195 , 171 , 162 , 169 , 84 , 6 , 32 , 189 , 146 , 193 , 186 , 191 , 15 , 81 , 9 , 166 , 4 , 11 , 200 , 170
					 , 152 , 79 , 168 , 183 , 19 , 3 , 176 , 197 , 155 , 69 , 190 , 172 , 62 , 185 , 165 , 164 , 65 , 188 , 187 , 177 , 17 , 163
					 , 68 , 1 , 178 , 73 , 63 , 173 , 78 , 7 , 61 , 157 , 192 , 201 , 16 , 160 , 75 , 39 , 83 , 182 , 194 , 158 , 196 , 175 , 10
					 , 198 , 5 , 153 , 82}))
				{
					AddWayNode(ends,0);
					expressionExpWayCalc (ends);
					tmpl1_3.AddFrom(ends);
				}
				ends.CopyFrom(tmpl_2);
				if(CheckLAToken(ends,new int[]{31 , 71 , 70}))
				{
					AddWayNode(ends,1);
					expressionCompWithSetWayCalc (ends);
					tmpl1_3.AddFrom(ends);
				}
				ends.MoveFrom(tmpl1_3);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpl1_3);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpl_2);
			}
		}	

		
		/// <summary>
		/// Each repetition is token 69 followed by an operand from Alt42.
		/// </summary>
		protected void Iter20(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList tmpl1_2 = Helpers.WayPointListCache.Get();
			try
			{
				tmpl1_2.CopyFrom(ends);
				AddWayNode(tmpl1_2,0);
				do
				{
				if(CheckLAToken(ends,new int[]{69}))
				{
					AddWayNode(ends,1);
					Expect(ends,69);
					Alt42(ends);
					ListAddWithWayNode(tmpl1_2,ends,0);
				}
				}while(ends.Count!=0);
				ends.MoveFrom(tmpl1_2);
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpl1_2);
			}
		}	

		
		/// <summary>
		/// Same split as Alt39, with expressionUnaryWayCalc as the operand rule in branch 0.
		/// </summary>
		protected void Alt42(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList tmpl_2 = Helpers.WayPointListCache.Get();
			try
			{
				tmpl_2.MoveFrom(ends);
				WayPointList tmpl1_3 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(tmpl_2);
				if(CheckLAToken(ends,new int[]{8 , 184 , 2 , 180 , 199 , 159 , 167 , 147 , 174 , 181 , 154 , 67 , 179 , 66 , 161 , 156 , 76 , 18
					 , 80 , 202 , 77 , 195 , 171 , 162 , 169 , 84 , 6 , 32 , 189 , 146 , 193 , 186 , 191 , 15 , 81 , 9 , 166 , 4 , 11 , 200 , 170
					 , 152 , 79 , 168 , 183 , 19 , 3 , 176 , 197 , 155 , 69 , 190 , 172 , 62 , 185 , 165 , 164 , 65 , 188 , 187 , 177 , 17 , 163
					 , 68 , 1 , 178 , 73 , 63 , 173 , 78 , 7 , 61 , 157 , 192 , 201 , 16 , 160 , 75 , 39 , 83 , 182 , 194 , 158 , 196 , 175 , 10
					 , 198 , 5 , 153 , 82}))
				{
					AddWayNode(ends,0);
					expressionUnaryWayCalc (ends);
					tmpl1_3.AddFrom(ends);
				}
				ends.CopyFrom(tmpl_2);
				if(CheckLAToken(ends,new int[]{31 , 71 , 70}))
				{
					AddWayNode(ends,1);
					expressionCompWithSetWayCalc (ends);
					tmpl1_3.AddFrom(ends);
				}
				ends.MoveFrom(tmpl1_3);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpl1_3);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpl_2);
			}
		}	

		
		/// <summary>
		/// Branch 0 takes a sign from Alt44 and then an operand from expressionUnaryWayCalc; branch
		/// 1 goes to expressionArrayElementWayCalc. The second set has neither 65 nor 66, so a
		/// leading 65 or 66 reaches only branch 0.
		/// </summary>
		protected void Alt43(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList tmpl_2 = Helpers.WayPointListCache.Get();
			try
			{
				tmpl_2.MoveFrom(ends);
				WayPointList tmpl1_3 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(tmpl_2);
				if(CheckLAToken(ends,new int[]{66 , 65}))
				{
					AddWayNode(ends,0);
					Alt44(ends);
					expressionUnaryWayCalc (ends);
					tmpl1_3.AddFrom(ends);
				}
				ends.CopyFrom(tmpl_2);
				if(CheckLAToken(ends,new int[]{8 , 184 , 2 , 180 , 199 , 159 , 167 , 83 , 174 , 181 , 154 , 67 , 179 , 32 , 161 , 156 , 76
					 , 18 , 80 , 202 , 77 , 195 , 171 , 162 , 169 , 84 , 6 , 189 , 146 , 193 , 186 , 191 , 15 , 81 , 9 , 166 , 4 , 11 , 200 , 170
					 , 152 , 79 , 168 , 183 , 19 , 68 , 3 , 176 , 197 , 155 , 69 , 190 , 172 , 62 , 185 , 165 , 164 , 147 , 188 , 187 , 177 , 17
					 , 163 , 16 , 1 , 178 , 73 , 63 , 173 , 78 , 7 , 61 , 157 , 192 , 201 , 160 , 75 , 39 , 175 , 182 , 194 , 158 , 196 , 10 , 198
					 , 5 , 153 , 82}))
				{
					AddWayNode(ends,1);
					expressionArrayElementWayCalc (ends);
					tmpl1_3.AddFrom(ends);
				}
				ends.MoveFrom(tmpl1_3);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpl1_3);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpl_2);
			}
		}	

		
		/// <summary>
		/// 66 gives way 0 and 65 way 1.
		/// </summary>
		protected void Alt44(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList tmpl_2 = Helpers.WayPointListCache.Get();
			try
			{
				tmpl_2.MoveFrom(ends);
				WayPointList tmpl1_3 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(tmpl_2);
				if(CheckLAToken(ends,new int[]{66}))
				{
					AddWayNode(ends,0);
					Expect(ends,66);
					tmpl1_3.AddFrom(ends);
				}
				ends.CopyFrom(tmpl_2);
				if(CheckLAToken(ends,new int[]{65}))
				{
					AddWayNode(ends,1);
					Expect(ends,65);
					tmpl1_3.AddFrom(ends);
				}
				ends.MoveFrom(tmpl1_3);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpl1_3);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpl_2);
			}
		}	

		
		/// <summary>
		/// Each repetition is 72, an expression, an optional 73 with a second expression, and a
		/// closing 74.
		/// </summary>
		protected void Iter21(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList tmpl1_2 = Helpers.WayPointListCache.Get();
			try
			{
				tmpl1_2.CopyFrom(ends);
				AddWayNode(tmpl1_2,0);
				do
				{
				if(CheckLAToken(ends,new int[]{72}))
				{
					AddWayNode(ends,1);
					Expect(ends,72);
					expressionWayCalc (ends);
					Opt33(ends);
					Expect(ends,74);
					ListAddWithWayNode(tmpl1_2,ends,0);
				}
				}while(ends.Count!=0);
				ends.MoveFrom(tmpl1_2);
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpl1_2);
			}
		}	

		
		/// <summary>
		/// Optional 73 followed by an expression. The skip path is tagged when 74 is next, the
		/// token Iter21 expects after this part.
		/// </summary>
		protected void Opt33(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList tmpl_2 = Helpers.WayPointListCache.Get();
			try
			{
				tmpl_2.CopyFrom(ends);
				if(CheckLAToken(tmpl_2,new int[]{74}))
				{
					AddWayNode(tmpl_2,0);
				}
				if(CheckLAToken(ends,new int[]{73}))
				{
					AddWayNode(ends,1);
					Expect(ends,73);
					expressionWayCalc (ends);
				}
				ends.AddFrom(tmpl_2);
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpl_2);
			}
		}	

		
		/// <summary>
		/// Each repetition is token 75 followed by a type from SQLTypeWayCalc.
		/// </summary>
		protected void Iter22(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList tmpl1_2 = Helpers.WayPointListCache.Get();
			try
			{
				tmpl1_2.CopyFrom(ends);
				AddWayNode(tmpl1_2,0);
				do
				{
				if(CheckLAToken(ends,new int[]{75}))
				{
					AddWayNode(ends,1);
					Expect(ends,75);
					SQLTypeWayCalc (ends);
					ListAddWithWayNode(tmpl1_2,ends,0);
				}
				}while(ends.Count!=0);
				ends.MoveFrom(tmpl1_2);
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpl1_2);
			}
		}	

		
		/// <summary>
		/// Fourteen branches, numbered 0 to 13 in source order. Several lookahead sets overlap, so
		/// one token can send the input down several branches and ends then holds all their
		/// results; for example 32 runs both branch 1 and branch 7.
		/// </summary>
		protected void Alt45(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList tmpl_2 = Helpers.WayPointListCache.Get();
			try
			{
				tmpl_2.MoveFrom(ends);
				WayPointList tmpl1_3 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(tmpl_2);
				// This set is the union of Alt46's two sets, {146, 8} and the remaining nine
				// tokens.
				if(CheckLAToken(ends,new int[]{10 , 68 , 146 , 8 , 67 , 69 , 9 , 75 , 76 , 11 , 39}))
				{
					AddWayNode(ends,0);
					Alt46(ends);
					expressionWayCalc (ends);
					tmpl1_3.AddFrom(ends);
				}
				ends.CopyFrom(tmpl_2);
				// Branch 1 and branch 7 both start on 32: one parses an expression in 32 … 33
				// followed by Iter23, the other a sub-select in 32 … 33.
				if(CheckLAToken(ends,new int[]{32}))
				{
					AddWayNode(ends,1);
					Expect(ends,32);
					expressionWayCalc (ends);
					Expect(ends,33);
					Iter23(ends);
					tmpl1_3.AddFrom(ends);
				}
				ends.CopyFrom(tmpl_2);
				if(CheckLAToken(ends,new int[]{63 , 61 , 3 , 7 , 6 , 62 , 4 , 5}))
				{
					AddWayNode(ends,2);
					constantWayCalc (ends);
					tmpl1_3.AddFrom(ends);
				}
				ends.CopyFrom(tmpl_2);
				// Needs 77 and then 3 before Iter24.
				if(CheckLAToken(ends,new int[]{77}))
				{
					AddWayNode(ends,3);
					Expect(ends,77);
					Expect(ends,3);
					Iter24(ends);
					tmpl1_3.AddFrom(ends);
				}
				ends.CopyFrom(tmpl_2);
				// Branch 4 takes the whole identifier start set, which includes 15 to 19, so those
				// tokens reach both this branch and branch 5.
				if(CheckLAToken(ends,new int[]{153 , 201 , 160 , 178 , 195 , 186 , 192 , 166 , 181 , 2 , 189 , 176 , 185 , 157 , 202 , 191
					 , 165 , 184 , 196 , 193 , 158 , 180 , 199 , 173 , 161 , 171 , 163 , 182 , 170 , 177 , 154 , 197 , 175 , 155 , 16 , 15
					 , 17 , 159 , 18 , 167 , 194 , 164 , 187 , 174 , 76 , 200 , 179 , 188 , 168 , 198 , 183 , 190 , 19 , 172 , 162 , 169 , 156 , 1}))
				{
					AddWayNode(ends,4);
					dbColumnWayCalc (ends);
					tmpl1_3.AddFrom(ends);
				}
				ends.CopyFrom(tmpl_2);
				if(CheckLAToken(ends,new int[]{16 , 17 , 18 , 15 , 19}))
				{
					AddWayNode(ends,5);
					SQLAggregateFunctionWayCalc (ends);
					tmpl1_3.AddFrom(ends);
				}
				ends.CopyFrom(tmpl_2);
				// The negated test keeps 15 to 19 out of branch 6. Token 16 runs branches 4 and 5;
				// token 153 runs branches 4 and 6.
				if(CheckLANotToken(ends,new int[]{15 , 16 , 17 , 18 , 19}) && CheckLAToken(ends,new int[]{153 , 201 , 160 , 178 , 195 , 186 , 192 , 166 , 181 , 2 , 189 , 176 , 185 , 157 , 202 , 191
					 , 165 , 184 , 196 , 193 , 158 , 180 , 199 , 173 , 161 , 171 , 163 , 182 , 170 , 177 , 154 , 197 , 175 , 155 , 16 , 15
					 , 17 , 159 , 18 , 167 , 194 , 164 , 187 , 174 , 76 , 200 , 179 , 188 , 168 , 198 , 183 , 190 , 19 , 172 , 162 , 169 , 156 , 1}))
				{
					AddWayNode(ends,6);
					SQLfunctionWayCalc (ends);
					tmpl1_3.AddFrom(ends);
				}
				ends.CopyFrom(tmpl_2);
				if(CheckLAToken(ends,new int[]{32}))
				{
					AddWayNode(ends,7);
					Expect(ends,32);
					subSelectStatementWayCalc (ends);
					Expect(ends,33);
					tmpl1_3.AddFrom(ends);
				}
				ends.CopyFrom(tmpl_2);
				if(CheckLAToken(ends,new int[]{147}))
				{
					AddWayNode(ends,8);
					caseFunctionWayCalc (ends);
					tmpl1_3.AddFrom(ends);
				}
				ends.CopyFrom(tmpl_2);
				if(CheckLAToken(ends,new int[]{152}))
				{
					AddWayNode(ends,9);
					castFunctionWayCalc (ends);
					tmpl1_3.AddFrom(ends);
				}
				ends.CopyFrom(tmpl_2);
				if(CheckLAToken(ends,new int[]{81 , 84 , 82 , 80 , 83}))
				{
					AddWayNode(ends,10);
					numericValueFunctionWayCalc (ends);
					tmpl1_3.AddFrom(ends);
				}
				ends.CopyFrom(tmpl_2);
				// Token 78 must be followed by a sub-select enclosed in 32 … 33.
				if(CheckLAToken(ends,new int[]{78}))
				{
					AddWayNode(ends,11);
					Expect(ends,78);
					Expect(ends,32);
					subSelectStatementWayCalc (ends);
					Expect(ends,33);
					tmpl1_3.AddFrom(ends);
				}
				ends.CopyFrom(tmpl_2);
				if(CheckLAToken(ends,new int[]{79}))
				{
					AddWayNode(ends,12);
					Expect(ends,79);
					Opt34(ends);
					tmpl1_3.AddFrom(ends);
				}
				ends.CopyFrom(tmpl_2);
				// Token 73 is followed by the choice made in Alt48.
				if(CheckLAToken(ends,new int[]{73}))
				{
					AddWayNode(ends,13);
					Expect(ends,73);
					Alt48(ends);
					tmpl1_3.AddFrom(ends);
				}
				ends.MoveFrom(tmpl1_3);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpl1_3);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpl_2);
			}
		}	

		
		/// <summary>
		/// Splits Alt45's branch 0 set: 146 or 8 go to SQLOperatorWayCalc as way 0, and the other
		/// nine tokens go to Alt47 as way 1. The two sets share no token.
		/// </summary>
		protected void Alt46(WayPointList ends)
		{
			if (ends.Count == 0) return;
			WayPointList tmpl_2 = Helpers.WayPointListCache.Get();
			try
			{
				tmpl_2.MoveFrom(ends);
				WayPointList tmpl1_3 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(tmpl_2);
				if(CheckLAToken(ends,new int[]{146 , 8}))
				{
					AddWayNode(ends,0);
					SQLOperatorWayCalc (ends);
					tmpl1_3.AddFrom(ends);
				}
				ends.CopyFrom(tmpl_2);
				if(CheckLAToken(ends,new int[]{10 , 68 , 67 , 69 , 9 , 75 , 76 , 11 , 39}))
				{
					AddWayNode(ends,1);
					Alt47(ends);
					tmpl1_3.AddFrom(ends);
				}
				ends.MoveFrom(tmpl1_3);
				}
				finally
				{
					Helpers.WayPointListCache.Put(tmpl1_3);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(tmpl_2);
			}
		}
		
	}
}
