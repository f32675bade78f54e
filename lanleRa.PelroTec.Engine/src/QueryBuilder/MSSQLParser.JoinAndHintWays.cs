/*
 * Computes every parse position reachable after one grammar fragment, given a WayPointList of
 * partial positions, covering optional alias objects, nested join sources followed by a logical
 * expression, optional comma-separated expression and hint lists, and keyword choices. Three
 * shapes repeat. OptN methods keep the incoming positions as a skip branch and add the positions
 * reached by the optional body. AltN methods restart each alternative from a saved snapshot and
 * merge the ones that succeed. IterN methods loop the body while positions remain and collect
 * every exit. Each branch is entered only when CheckLAToken accepts the lookahead against the
 * listed token numbers, and AddWayNode records the branch index taken; all methods change the
 * caller's list in place, so the result is read from the same ends passed in.
 */
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.QueryBuilder;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	internal partial class MSSQLParser : BaseParser
	{
		/// <summary>
		/// Optional alias object: the skip path gets index 0 on a snapshot taken before ends
		/// changes, the taken path gets index 1, and the two are merged, so ends holds both
		/// afterwards. For example, two incoming positions that pass the lookahead check yield up
		/// to four: two tagged as skipped and two past the alias object.
		/// </summary>
		protected void Opt55(WayPointList ends)
		{
			// No live positions means nothing to extend, and returning here also avoids borrowing
			// a pooled list.
			if (ends.Count == 0) return;

			// The snapshot must be taken before the body runs, because aliasObjectWayCalc rewrites
			// ends in place.
			WayPointList copy = Helpers.WayPointListCache.Get();
			try
			{
				copy.CopyFrom(ends);

				// The skip branch is tagged unconditionally here, unlike later Opt methods that
				// first check a follow set on the snapshot.
				AddWayNode(copy, 0);
				if (CheckLAToken(ends, new[] { 227, 305, 258, 230, 262, 15, 322, 22, 302, 317, 212, 229, 191, 205, 207, 216, 321, 6, 259, 319, 256, 140, 19, 264, 17, 324, 255, 310, 42, 249, 313, 307, 312, 247, 223, 14, 211, 5, 318, 206, 18, 323, 16, 304, 226, 217, 24, 127, 215, 222, 311, 20, 254, 306, 213, 224, 265, 325, 218, 309, 308, 25, 266, 219, 253, 257, 26, 214, 21, 221, 210, 260, 246, 225, 220, 320, 263, 208, 23, 303, 314, 261, 315, 4, 316, 35, 209, 252 }))
				{
					AddWayNode(ends, 1);
					aliasObjectWayCalc(ends);
				}

				// Merging the snapshot back is what makes the part optional; without it only
				// positions that consumed an alias object would survive.
				ends.AddFrom(copy);
			}
			finally
			{
				// Returned in finally so the pool gets the list back even if a nested rule throws;
				// copy must not be used after this.
				Helpers.WayPointListCache.Put(copy);
			}
		}
		/// <summary>
		/// Has the same lookahead set, branch indexes and body as Opt55, so an edit meant for both
		/// must be made in both.
		/// </summary>
		protected void Opt56(WayPointList ends)
		{
			if (ends.Count == 0) return;

			WayPointList copy = Helpers.WayPointListCache.Get();
			try
			{
				copy.CopyFrom(ends);

				AddWayNode(copy, 0);
				if (CheckLAToken(ends, new[] { 227, 305, 258, 230, 262, 15, 322, 22, 302, 317, 212, 229, 191, 205, 207, 216, 321, 6, 259, 319, 256, 140, 19, 264, 17, 324, 255, 310, 42, 249, 313, 307, 312, 247, 223, 14, 211, 5, 318, 206, 18, 323, 16, 304, 226, 217, 24, 127, 215, 222, 311, 20, 254, 306, 213, 224, 265, 325, 218, 309, 308, 25, 266, 219, 253, 257, 26, 214, 21, 221, 210, 260, 246, 225, 220, 320, 263, 208, 23, 303, 314, 261, 315, 4, 316, 35, 209, 252 }))
				{
					AddWayNode(ends, 1);
					aliasObjectWayCalc(ends);
				}

				ends.AddFrom(copy);
			}
			finally
			{
				Helpers.WayPointListCache.Put(copy);
			}
		}
		/// <summary>
		/// Chooses among three continuations: token 202 then a sub table source; tokens 122 and 120
		/// then a sub table source; or a prefix from Alt59, token 120, a sub table source, optional
		/// nested joins from Opt59, token 168 and a logical expression. Every alternative starts
		/// from the same snapshot and all that succeed are merged, so overlapping lookahead sets
		/// give several paths rather than a single choice.
		/// </summary>
		protected void Alt58(WayPointList ends)
		{
			if (ends.Count == 0) return;

			WayPointList begins = Helpers.WayPointListCache.Get();
			try
			{
				// begins takes over the incoming positions, and each alternative below first
				// restores ends from it, because the previous alternative left ends advanced.
				begins.MoveFrom(ends);

				WayPointList listOfAlt = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(begins);
					if (CheckLAToken(ends, new[] { 202 }))
					{
						AddWayNode(ends, 0);
						Expect(ends, 202);
						subTableSourceWayCalc(ends);
						// listOfAlt accumulates rather than replaces, so the results of every
						// passing alternative are kept.
						listOfAlt.AddFrom(ends);
					}

					ends.CopyFrom(begins);
					if (CheckLAToken(ends, new[] { 122 }))
					{
						AddWayNode(ends, 1);
						Expect(ends, 122);
						Expect(ends, 120);
						subTableSourceWayCalc(ends);
						listOfAlt.AddFrom(ends);
					}

					ends.CopyFrom(begins);
					// Token 120 is in this set because Alt59 may consume nothing, which leaves 120
					// as the next token.
					if (CheckLAToken(ends, new[] { 129, 120, 83, 105, 67 }))
					{
						AddWayNode(ends, 2);
						Alt59(ends);
						Expect(ends, 120);
						subTableSourceWayCalc(ends);
						Opt59(ends);
						Expect(ends, 168);
						expressionLogicalWayCalc(ends);
						listOfAlt.AddFrom(ends);
					}

					// ends now receives the union of the alternatives; if no check passed,
					// listOfAlt is empty at this point.
					ends.MoveFrom(listOfAlt);
				}
				finally
				{
					Helpers.WayPointListCache.Put(listOfAlt);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(begins);
			}
		}
		/// <summary>
		/// Prefix before token 120 inside Alt58: either a keyword prefix (Alt60, then an optional
		/// hint from Opt58) or nothing at all when 120 already comes next. The second branch only
		/// tags index 1 and consumes no token, since Alt58 expects the 120 itself.
		/// </summary>
		protected void Alt59(WayPointList ends)
		{
			if (ends.Count == 0) return;

			WayPointList begins = Helpers.WayPointListCache.Get();
			try
			{
				begins.MoveFrom(ends);

				WayPointList listOfAlt = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(begins);
					if (CheckLAToken(ends, new[] { 129, 83, 105, 67 }))
					{
						AddWayNode(ends, 0);
						Alt60(ends);
						Opt58(ends);
						listOfAlt.AddFrom(ends);
					}

					ends.CopyFrom(begins);
					if (CheckLAToken(ends, new[] { 120 }))
					{
						AddWayNode(ends, 1);
						listOfAlt.AddFrom(ends);
					}

					ends.MoveFrom(listOfAlt);
				}
				finally
				{
					Helpers.WayPointListCache.Put(listOfAlt);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(begins);
			}
		}
		/// <summary>
		/// Either token 105 alone, or one of 129, 83 or 67 (Alt61) optionally followed by token 195
		/// (Opt57). With lookahead 83 only branch 1 passes here, and Alt61 then takes its own
		/// branch 1.
		/// </summary>
		protected void Alt60(WayPointList ends)
		{
			if (ends.Count == 0) return;

			WayPointList begins = Helpers.WayPointListCache.Get();
			try
			{
				begins.MoveFrom(ends);

				WayPointList listOfAlt = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(begins);
					if (CheckLAToken(ends, new[] { 105 }))
					{
						AddWayNode(ends, 0);
						Expect(ends, 105);
						listOfAlt.AddFrom(ends);
					}

					ends.CopyFrom(begins);
					if (CheckLAToken(ends, new[] { 129, 83, 67 }))
					{
						AddWayNode(ends, 1);
						Alt61(ends);
						Opt57(ends);
						listOfAlt.AddFrom(ends);
					}

					ends.MoveFrom(listOfAlt);
				}
				finally
				{
					Helpers.WayPointListCache.Put(listOfAlt);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(begins);
			}
		}
		/// <summary>
		/// Consumes exactly one of tokens 129, 83 or 67, tagging branch 0, 1 or 2. The indexes
		/// follow source order, so reordering the branches changes the recorded indexes.
		/// </summary>
		protected void Alt61(WayPointList ends)
		{
			if (ends.Count == 0) return;

			WayPointList begins = Helpers.WayPointListCache.Get();
			try
			{
				begins.MoveFrom(ends);

				WayPointList listOfAlt = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(begins);
					if (CheckLAToken(ends, new[] { 129 }))
					{
						AddWayNode(ends, 0);
						Expect(ends, 129);
						listOfAlt.AddFrom(ends);
					}

					ends.CopyFrom(begins);
					if (CheckLAToken(ends, new[] { 83 }))
					{
						AddWayNode(ends, 1);
						Expect(ends, 83);
						listOfAlt.AddFrom(ends);
					}

					ends.CopyFrom(begins);
					if (CheckLAToken(ends, new[] { 67 }))
					{
						AddWayNode(ends, 2);
						Expect(ends, 67);
						listOfAlt.AddFrom(ends);
					}

					ends.MoveFrom(listOfAlt);
				}
				finally
				{
					Helpers.WayPointListCache.Put(listOfAlt);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(begins);
			}
		}
		/// <summary>
		/// Optional token 195. The skip branch is tagged only when the snapshot's lookahead is one
		/// of 210, 120, 208, 211 or 252, which are exactly the tokens Opt58 or the 120 in Alt58 can
		/// start with. The snapshot is merged back either way.
		/// </summary>
		protected void Opt57(WayPointList ends)
		{
			if (ends.Count == 0) return;

			WayPointList copy = Helpers.WayPointListCache.Get();
			try
			{
				copy.CopyFrom(ends);
				if (CheckLAToken(copy, new[] { 210, 120, 208, 211, 252 }))
				{
					AddWayNode(copy, 0);
				}
				// The taken branch is checked on ends, not on the snapshot, so the two branches
				// are decided independently.
				if (CheckLAToken(ends, new[] { 195 }))
				{
					AddWayNode(ends, 1);
					Expect(ends, 195);
				}

				ends.AddFrom(copy);
			}
			finally
			{
				Helpers.WayPointListCache.Put(copy);
			}
		}
		/// <summary>
		/// Optional join type hint, entered on 210, 208, 211 or 252. The skip branch is tagged only
		/// when 120 comes next, which is the token Alt58 expects after Alt59. Alt62 chooses among
		/// the same four tokens.
		/// </summary>
		protected void Opt58(WayPointList ends)
		{
			if (ends.Count == 0) return;

			WayPointList copy = Helpers.WayPointListCache.Get();
			try
			{
				copy.CopyFrom(ends);
				if (CheckLAToken(copy, new[] { 120 }))
				{
					AddWayNode(copy, 0);
				}
				if (CheckLAToken(ends, new[] { 210, 208, 211, 252 }))
				{
					AddWayNode(ends, 1);
					joinTypeHintWayCalc(ends);
				}

				ends.AddFrom(copy);
			}
			finally
			{
				Helpers.WayPointListCache.Put(copy);
			}
		}
		/// <summary>
		/// Optional run of nested joined tables between the sub table source and token 168. When
		/// the lookahead is 168 the skip path gets index 0; when it is a table-source start token,
		/// one joined table is read and Iter24 adds any further ones.
		/// </summary>
		protected void Opt59(WayPointList ends)
		{
			if (ends.Count == 0) return;

			WayPointList copy = Helpers.WayPointListCache.Get();
			try
			{
				copy.CopyFrom(ends);
				if (CheckLAToken(copy, new[] { 168 }))
				{
					AddWayNode(copy, 0);
				}
				// This set equals the union of the first tokens of the three Alt58 branches.
				if (CheckLAToken(ends, new[] { 129, 120, 83, 105, 202, 67, 122 }))
				{
					AddWayNode(ends, 1);
					joinedTableWayCalc(ends);
					Iter24(ends);
				}

				ends.AddFrom(copy);
			}
			finally
			{
				Helpers.WayPointListCache.Put(copy);
			}
		}
		/// <summary>
		/// Zero or more further joined tables. copy collects every exit: the entry positions,
		/// tagged 0 when 168 follows, plus the positions after each pass. For example, with two
		/// more joined tables ahead, copy ends up with positions after zero, one and two extra
		/// tables.
		/// </summary>
		protected void Iter24(WayPointList ends)
		{
			if (ends.Count == 0) return;

			WayPointList copy = Helpers.WayPointListCache.Get();
			try
			{
				copy.CopyFrom(ends);
				if (CheckLAToken(copy, new[] { 168 }))
				{
					AddWayNode(copy, 0);
				}
				// The loop runs until ends holds no positions, and each pass extends the surviving
				// positions by one joined table.
				do
				{
					if (CheckLAToken(ends, new[] { 129, 120, 83, 105, 202, 67, 122 }))
					{
						AddWayNode(ends, 1);
						joinedTableWayCalc(ends);
						// Adds this pass's result to copy tagged 0, so stopping after this
						// repetition is a valid exit while ends continues to the next pass.
						ListAddWithWayNode(copy, ends, 0);
					}
				} while (ends.Count != 0);

				// The collected exits replace ends, so the caller sees the gathered exits rather
				// than the list the loop emptied.
				ends.MoveFrom(copy);
			}
			finally
			{
				Helpers.WayPointListCache.Put(copy);
			}
		}
		/// <summary>
		/// Optional token 42. The follow set that tags the skip branch is Opt55's lookahead set
		/// without 42, so a lookahead of 42 never tags the skip branch.
		/// </summary>
		protected void Opt60(WayPointList ends)
		{
			if (ends.Count == 0) return;

			WayPointList copy = Helpers.WayPointListCache.Get();
			try
			{
				copy.CopyFrom(ends);
				if (CheckLAToken(copy, new[] { 227, 305, 258, 230, 262, 15, 322, 22, 302, 317, 212, 229, 191, 205, 207, 216, 321, 6, 259, 319, 256, 140, 19, 264, 17, 324, 255, 310, 249, 313, 307, 312, 247, 223, 14, 211, 5, 318, 206, 18, 323, 16, 304, 226, 217, 24, 127, 215, 222, 311, 20, 254, 306, 213, 224, 265, 325, 218, 309, 308, 25, 266, 219, 253, 257, 26, 214, 21, 221, 210, 260, 246, 225, 220, 320, 263, 208, 23, 303, 314, 261, 315, 4, 316, 35, 209, 252 }))
				{
					AddWayNode(copy, 0);
				}
				if (CheckLAToken(ends, new[] { 42 }))
				{
					AddWayNode(ends, 1);
					Expect(ends, 42);
				}

				ends.AddFrom(copy);
			}
			finally
			{
				Helpers.WayPointListCache.Put(copy);
			}
		}
		/// <summary>
		/// Optional expression list: the skip branch is tagged unconditionally, and when the
		/// lookahead can start an expression, one expression is read and Iter25 reads further ones,
		/// each after token 202.
		/// </summary>
		protected void Opt61(WayPointList ends)
		{
			if (ends.Count == 0) return;

			WayPointList copy = Helpers.WayPointListCache.Get();
			try
			{
				copy.CopyFrom(ends);

				AddWayNode(copy, 0);
				if (CheckLAToken(ends, new[] { 274, 227, 305, 243, 258, 261, 230, 304, 24, 298, 313, 262, 291, 296, 15, 170, 236, 229, 270, 140, 287, 205, 12, 299, 302, 277, 259, 212, 222, 241, 191, 207, 2, 289, 30, 278, 134, 301, 6, 325, 93, 279, 319, 256, 276, 297, 264, 293, 17, 324, 255, 288, 8, 310, 11, 267, 106, 249, 153, 307, 283, 116, 312, 247, 272, 7, 14, 211, 5, 318, 13, 206, 18, 323, 240, 294, 314, 16, 209, 22, 226, 215, 217, 124, 127, 3, 213, 311, 20, 25, 306, 172, 10, 252, 286, 224, 300, 75, 265, 280, 218, 244, 309, 322, 308, 266, 219, 156, 253, 257, 269, 26, 1, 246, 214, 295, 284, 21, 19, 275, 235, 221, 91, 83, 210, 129, 260, 137, 35, 225, 292, 320, 263, 268, 216, 208, 271, 203, 303, 220, 242, 282, 321, 223, 254, 315, 23, 4, 316, 9, 281, 285, 317, 290, 273 }))
				{
					AddWayNode(ends, 1);
					expressionWayCalc(ends);
					Iter25(ends);
				}

				ends.AddFrom(copy);
			}
			finally
			{
				Helpers.WayPointListCache.Put(copy);
			}
		}
		/// <summary>
		/// Repeats token 202 plus an expression. The entry positions are tagged 0 unconditionally
		/// as the zero-repeat exit, and each pass adds its result to copy. For a, b, c read through
		/// Opt61, copy holds the positions after one, two and three expressions.
		/// </summary>
		protected void Iter25(WayPointList ends)
		{
			if (ends.Count == 0) return;

			WayPointList copy = Helpers.WayPointListCache.Get();
			try
			{
				copy.CopyFrom(ends);

				AddWayNode(copy, 0);
				do
				{
					if (CheckLAToken(ends, new[] { 202 }))
					{
						AddWayNode(ends, 1);
						Expect(ends, 202);
						expressionWayCalc(ends);
						ListAddWithWayNode(copy, ends, 0);
					}
				} while (ends.Count != 0);

				ends.MoveFrom(copy);
			}
			finally
			{
				Helpers.WayPointListCache.Put(copy);
			}
		}
		/// <summary>
		/// Same loop as Iter25, but over token 202 and a table hint. The zero-repeat exit is tagged
		/// only when token 204 follows.
		/// </summary>
		protected void Iter26(WayPointList ends)
		{
			if (ends.Count == 0) return;

			WayPointList copy = Helpers.WayPointListCache.Get();
			try
			{
				copy.CopyFrom(ends);
				if (CheckLAToken(copy, new[] { 204 }))
				{
					AddWayNode(copy, 0);
				}
				do
				{
					if (CheckLAToken(ends, new[] { 202 }))
					{
						AddWayNode(ends, 1);
						Expect(ends, 202);
						tableHintWayCalc(ends);
						ListAddWithWayNode(copy, ends, 0);
					}
				} while (ends.Count != 0);

				ends.MoveFrom(copy);
			}
			finally
			{
				Helpers.WayPointListCache.Put(copy);
			}
		}
		/// <summary>
		/// Consumes one of tokens 211, 208, 210 or 252, with indexes 0 to 3 in that order. The set
		/// matches the lookahead Opt58 checks before joinTypeHintWayCalc.
		/// </summary>
		protected void Alt62(WayPointList ends)
		{
			if (ends.Count == 0) return;

			WayPointList begins = Helpers.WayPointListCache.Get();
			try
			{
				begins.MoveFrom(ends);

				WayPointList listOfAlt = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(begins);
					if (CheckLAToken(ends, new[] { 211 }))
					{
						AddWayNode(ends, 0);
						Expect(ends, 211);
						listOfAlt.AddFrom(ends);
					}

					ends.CopyFrom(begins);
					if (CheckLAToken(ends, new[] { 208 }))
					{
						AddWayNode(ends, 1);
						Expect(ends, 208);
						listOfAlt.AddFrom(ends);
					}

					ends.CopyFrom(begins);
					if (CheckLAToken(ends, new[] { 210 }))
					{
						AddWayNode(ends, 2);
						Expect(ends, 210);
						listOfAlt.AddFrom(ends);
					}

					ends.CopyFrom(begins);
					if (CheckLAToken(ends, new[] { 252 }))
					{
						AddWayNode(ends, 3);
						Expect(ends, 252);
						listOfAlt.AddFrom(ends);
					}

					ends.MoveFrom(listOfAlt);
				}
				finally
				{
					Helpers.WayPointListCache.Put(listOfAlt);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(begins);
			}
		}
		/// <summary>
		/// Fifteen alternatives: token 102 followed by Alt64, or a single token from 253 to 265, or
		/// 85. Each single-token branch has its own index, so with lookahead 257 only branch 6
		/// passes and ends becomes the positions after 257 tagged 6. Index 2 belongs to 85, which
		/// sits between 253 and 254 in branch order.
		/// </summary>
		protected void Alt63(WayPointList ends)
		{
			if (ends.Count == 0) return;

			WayPointList begins = Helpers.WayPointListCache.Get();
			try
			{
				begins.MoveFrom(ends);

				WayPointList listOfAlt = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(begins);
					if (CheckLAToken(ends, new[] { 102 }))
					{
						AddWayNode(ends, 0);
						Expect(ends, 102);
						Alt64(ends);
						listOfAlt.AddFrom(ends);
					}

					ends.CopyFrom(begins);
					if (CheckLAToken(ends, new[] { 253 }))
					{
						AddWayNode(ends, 1);
						Expect(ends, 253);
						listOfAlt.AddFrom(ends);
					}

					ends.CopyFrom(begins);
					if (CheckLAToken(ends, new[] { 85 }))
					{
						AddWayNode(ends, 2);
						Expect(ends, 85);
						listOfAlt.AddFrom(ends);
					}

					ends.CopyFrom(begins);
					if (CheckLAToken(ends, new[] { 254 }))
					{
						AddWayNode(ends, 3);
						Expect(ends, 254);
						listOfAlt.AddFrom(ends);
					}

					ends.CopyFrom(begins);
					if (CheckLAToken(ends, new[] { 255 }))
					{
						AddWayNode(ends, 4);
						Expect(ends, 255);
						listOfAlt.AddFrom(ends);
					}

					ends.CopyFrom(begins);
					if (CheckLAToken(ends, new[] { 256 }))
					{
						AddWayNode(ends, 5);
						Expect(ends, 256);
						listOfAlt.AddFrom(ends);
					}

					ends.CopyFrom(begins);
					if (CheckLAToken(ends, new[] { 257 }))
					{
						AddWayNode(ends, 6);
						Expect(ends, 257);
						listOfAlt.AddFrom(ends);
					}

					ends.CopyFrom(begins);
					if (CheckLAToken(ends, new[] { 258 }))
					{
						AddWayNode(ends, 7);
						Expect(ends, 258);
						listOfAlt.AddFrom(ends);
					}

					ends.CopyFrom(begins);
					if (CheckLAToken(ends, new[] { 259 }))
					{
						AddWayNode(ends, 8);
						Expect(ends, 259);
						listOfAlt.AddFrom(ends);
					}

					ends.CopyFrom(begins);
					if (CheckLAToken(ends, new[] { 260 }))
					{
						AddWayNode(ends, 9);
						Expect(ends, 260);
						listOfAlt.AddFrom(ends);
					}

					ends.CopyFrom(begins);
					if (CheckLAToken(ends, new[] { 261 }))
					{
						AddWayNode(ends, 10);
						Expect(ends, 261);
						listOfAlt.AddFrom(ends);
					}

					ends.CopyFrom(begins);
					if (CheckLAToken(ends, new[] { 262 }))
					{
						AddWayNode(ends, 11);
						Expect(ends, 262);
						listOfAlt.AddFrom(ends);
					}

					ends.CopyFrom(begins);
					if (CheckLAToken(ends, new[] { 263 }))
					{
						AddWayNode(ends, 12);
						Expect(ends, 263);
						listOfAlt.AddFrom(ends);
					}

					ends.CopyFrom(begins);
					if (CheckLAToken(ends, new[] { 264 }))
					{
						AddWayNode(ends, 13);
						Expect(ends, 264);
						listOfAlt.AddFrom(ends);
					}

					ends.CopyFrom(begins);
					if (CheckLAToken(ends, new[] { 265 }))
					{
						AddWayNode(ends, 14);
						Expect(ends, 265);
						listOfAlt.AddFrom(ends);
					}

					ends.MoveFrom(listOfAlt);
				}
				finally
				{
					Helpers.WayPointListCache.Put(listOfAlt);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(begins);
			}
		}
		/// <summary>
		/// After token 102: either 203, an item from Alt65, an optional second item from Opt62 and
		/// a closing 204, or token 228 followed by an identifier.
		/// </summary>
		protected void Alt64(WayPointList ends)
		{
			if (ends.Count == 0) return;

			WayPointList begins = Helpers.WayPointListCache.Get();
			try
			{
				begins.MoveFrom(ends);

				WayPointList listOfAlt = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(begins);
					if (CheckLAToken(ends, new[] { 203 }))
					{
						AddWayNode(ends, 0);
						Expect(ends, 203);
						Alt65(ends);
						Opt62(ends);
						// Expects 204 after Opt62, whose skip branch is tagged on that same token.
						Expect(ends, 204);
						listOfAlt.AddFrom(ends);
					}

					ends.CopyFrom(begins);
					if (CheckLAToken(ends, new[] { 228 }))
					{
						AddWayNode(ends, 1);
						Expect(ends, 228);
						identifierWayCalc(ends);
						listOfAlt.AddFrom(ends);
					}

					ends.MoveFrom(listOfAlt);
				}
				finally
				{
					Helpers.WayPointListCache.Put(listOfAlt);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(begins);
			}
		}
		/// <summary>
		/// Reads an identifier when the lookahead is in the identifier set, or token 1 on its own.
		/// This set lacks 42, which the alias-object set in Opt55 includes.
		/// </summary>
		protected void Alt65(WayPointList ends)
		{
			if (ends.Count == 0) return;

			WayPointList begins = Helpers.WayPointListCache.Get();
			try
			{
				begins.MoveFrom(ends);

				WayPointList listOfAlt = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(begins);
					if (CheckLAToken(ends, new[] { 227, 305, 258, 230, 262, 15, 322, 22, 302, 317, 212, 229, 191, 205, 207, 216, 321, 6, 259, 319, 256, 140, 19, 264, 17, 324, 255, 310, 249, 313, 307, 312, 247, 223, 14, 211, 5, 318, 206, 18, 323, 16, 304, 226, 217, 24, 127, 215, 222, 311, 20, 254, 306, 213, 224, 265, 325, 218, 309, 308, 25, 266, 219, 253, 257, 26, 214, 21, 221, 210, 260, 246, 225, 220, 320, 263, 208, 23, 303, 314, 261, 315, 4, 316, 35, 209, 252 }))
					{
						AddWayNode(ends, 0);
						identifierWayCalc(ends);
						listOfAlt.AddFrom(ends);
					}

					ends.CopyFrom(begins);
					if (CheckLAToken(ends, new[] { 1 }))
					{
						AddWayNode(ends, 1);
						Expect(ends, 1);
						listOfAlt.AddFrom(ends);
					}

					ends.MoveFrom(listOfAlt);
				}
				finally
				{
					Helpers.WayPointListCache.Put(listOfAlt);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(begins);
			}
		}
		/// <summary>
		/// Optional second item introduced by 202. The skip branch is tagged only when 204 follows,
		/// matching the Expect(ends, 204) that Alt64 runs next.
		/// </summary>
		protected void Opt62(WayPointList ends)
		{
			if (ends.Count == 0) return;

			WayPointList copy = Helpers.WayPointListCache.Get();
			try
			{
				copy.CopyFrom(ends);
				if (CheckLAToken(copy, new[] { 204 }))
				{
					AddWayNode(copy, 0);
				}
				if (CheckLAToken(ends, new[] { 202 }))
				{
					AddWayNode(ends, 1);
					Expect(ends, 202);
					Alt66(ends);
				}

				ends.AddFrom(copy);
			}
			finally
			{
				Helpers.WayPointListCache.Put(copy);
			}
		}
		/// <summary>
		/// Same two branches and token sets as Alt65, so an edit meant for both must be made in
		/// both.
		/// </summary>
		protected void Alt66(WayPointList ends)
		{
			if (ends.Count == 0) return;

			WayPointList begins = Helpers.WayPointListCache.Get();
			try
			{
				begins.MoveFrom(ends);

				WayPointList listOfAlt = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(begins);
					if (CheckLAToken(ends, new[] { 227, 305, 258, 230, 262, 15, 322, 22, 302, 317, 212, 229, 191, 205, 207, 216, 321, 6, 259, 319, 256, 140, 19, 264, 17, 324, 255, 310, 249, 313, 307, 312, 247, 223, 14, 211, 5, 318, 206, 18, 323, 16, 304, 226, 217, 24, 127, 215, 222, 311, 20, 254, 306, 213, 224, 265, 325, 218, 309, 308, 25, 266, 219, 253, 257, 26, 214, 21, 221, 210, 260, 246, 225, 220, 320, 263, 208, 23, 303, 314, 261, 315, 4, 316, 35, 209, 252 }))
					{
						AddWayNode(ends, 0);
						identifierWayCalc(ends);
						listOfAlt.AddFrom(ends);
					}

					ends.CopyFrom(begins);
					if (CheckLAToken(ends, new[] { 1 }))
					{
						AddWayNode(ends, 1);
						Expect(ends, 1);
						listOfAlt.AddFrom(ends);
					}

					ends.MoveFrom(listOfAlt);
				}
				finally
				{
					Helpers.WayPointListCache.Put(listOfAlt);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(begins);
			}
		}
		/// <summary>
		/// Consumes exactly one of eight tokens, with indexes 0 to 7 in source order. Each branch
		/// checks and consumes a single distinct token, so the recorded index tells which token was
		/// read.
		/// </summary>
		protected void Alt67(WayPointList ends)
		{
			if (ends.Count == 0) return;

			WayPointList begins = Helpers.WayPointListCache.Get();
			try
			{
				begins.MoveFrom(ends);

				WayPointList listOfAlt = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(begins);
					if (CheckLAToken(ends, new[] { 30 }))
					{
						AddWayNode(ends, 0);
						Expect(ends, 30);
						listOfAlt.AddFrom(ends);
					}

					ends.CopyFrom(begins);
					if (CheckLAToken(ends, new[] { 170 }))
					{
						AddWayNode(ends, 1);
						Expect(ends, 170);
						listOfAlt.AddFrom(ends);
					}

					ends.CopyFrom(begins);
					if (CheckLAToken(ends, new[] { 129 }))
					{
						AddWayNode(ends, 2);
						Expect(ends, 129);
						listOfAlt.AddFrom(ends);
					}

					ends.CopyFrom(begins);
					if (CheckLAToken(ends, new[] { 83 }))
					{
						AddWayNode(ends, 3);
						Expect(ends, 83);
						listOfAlt.AddFrom(ends);
					}

					ends.CopyFrom(begins);
					if (CheckLAToken(ends, new[] { 247 }))
					{
						AddWayNode(ends, 4);
						Expect(ends, 247);
						listOfAlt.AddFrom(ends);
					}

					ends.CopyFrom(begins);
					if (CheckLAToken(ends, new[] { 266 }))
					{
						AddWayNode(ends, 5);
						Expect(ends, 266);
						listOfAlt.AddFrom(ends);
					}

					ends.CopyFrom(begins);
					if (CheckLAToken(ends, new[] { 267 }))
					{
						AddWayNode(ends, 6);
						Expect(ends, 267);
						listOfAlt.AddFrom(ends);
					}

					ends.CopyFrom(begins);
					if (CheckLAToken(ends, new[] { 156 }))
					{
						AddWayNode(ends, 7);
						Expect(ends, 156);
						listOfAlt.AddFrom(ends);
					}

					// The merged positions replace ends. Positions whose lookahead matched none of
					// the eight tokens are not in listOfAlt.
					ends.MoveFrom(listOfAlt);
				}
				finally
				{
					Helpers.WayPointListCache.Put(listOfAlt);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(begins);
			}
		}
	}
}
