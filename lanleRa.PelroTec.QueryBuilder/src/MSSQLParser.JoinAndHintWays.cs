/*
 * Computes how a set of parse positions (WayPointList) moves through grammar pieces for table
 * sources, joins, join and table hints, aliases and expression lists. Each method takes the live
 * positions in ends and runs a branch only when CheckLAToken accepts one of that branch's token
 * ids. It records the branch taken with AddWayNode, runs the branch's Expect calls and sub-rules,
 * and leaves the union of surviving positions in ends. Alt methods choose among branches, Opt
 * methods merge a skip path with the taken path, and Iter methods repeat a piece until no
 * positions remain. Scratch lists come from Helpers.WayPointListCache and are returned with Put in
 * finally blocks.
 */
using lanleRa.PelroTec.QueryBuilder.Elements;


namespace lanleRa.PelroTec.QueryBuilder
{
    internal partial class MSSQLParser : BaseParser
	{

		#region BNF Followers Calulation Methods

		/// <summary>
		/// Chooses between two branches. Each branch starts from a fresh copy of the saved
		/// positions, so one branch's Expect calls cannot change what the other branch sees; res
		/// collects the exits of every branch that ran.
		/// </summary>
		protected void Alt66(WayPointList ends)
		{
			// An empty list means no live positions, so there is nothing to advance and ends stays
			// empty; every method here begins with this guard.
			if(ends.Count == 0) return;
			WayPointList source = Helpers.WayPointListCache.Get();
			try
			{
				// MoveFrom empties ends into source. If no branch check passes, res stays empty
				// and ends is left empty at the end, which means the caller's positions cannot
				// continue through this construct.
				source.MoveFrom(ends);
				WayPointList res = Helpers.WayPointListCache.Get();
				try
				{
					// Token 198 is in the sets of both branches, so both checks can pass for the
					// same positions; res then holds the exits of both the table-source branch and
					// the subselect branch.
					ends.CopyFrom(source);
					if(CheckLAToken(ends, new int[]{278,221,198,214,200,20,204,21,216,56,9,262,18,276,273,206,207,19,270,280,201,4,172,219,284,281,282,78,218,16,208,14,272,259,213,13,319,210,10,220,105,202,283,212,217,222,5,215,209,268,17,211,285,124,186,11,274,271,205,15,203,12,279,320}))
					{
						// The number given to AddWayNode is the branch index within this
						// construct, 0 for the first branch and 1 for the second, in source order.
						AddWayNode(ends, 0);
						tableSourceWayCalc(ends);
						Expect(ends, 199);
						res.AddFrom(ends);
					}
					// Reset from the saved copy so branch 1 starts from the original positions,
					// not from branch 0's results.
					ends.CopyFrom(source);
					if(CheckLAToken(ends, new int[]{98,198}))
					{
						// Branch 1 is a subselect, token 199, an alias object and then the
						// optional part handled by Opt49.
						AddWayNode(ends, 1);
						subSelectStatementWayCalc(ends);
						Expect(ends, 199);
						aliasObjectWayCalc(ends);
						Opt49(ends);
						res.AddFrom(ends);
					}
					// ends now holds only the positions produced by the branches that ran, and res
					// is left empty before it goes back to the pool.
					ends.MoveFrom(res);
				}
				finally
				{
					// Put sits in finally, so the pooled list is returned even if a sub-rule
					// throws; source is released by the outer finally.
					Helpers.WayPointListCache.Put(res);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(source);
			}
		}

		/// <summary>
		/// An optional part made of token 198, an alias expression list and token 199. source is
		/// the skip path tagged with node 0, ends is the taken path tagged with node 1, and the two
		/// are merged at the end.
		/// </summary>
		protected void Opt49(WayPointList ends)
		{
			if(ends.Count == 0) return;
			WayPointList source = Helpers.WayPointListCache.Get();
			try
			{
				// CopyFrom rather than MoveFrom, because ends must keep its positions for the
				// taken path while source holds the skip path.
				source.CopyFrom(ends);
				// Here node 0 is recorded on the skip copy whatever the lookahead is; Opt53,
				// Opt57, Opt58 and Opt60 record it only for specific following tokens.
				AddWayNode(source, 0);
				if(CheckLAToken(ends, new int[]{198}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 198);
					aliasExpressionListWayCalc(ends);
					Expect(ends, 199);
				}
				// ends ends up with the positions that went through the optional part plus the
				// skip positions from source.
				ends.AddFrom(source);
			}
			finally
			{
				Helpers.WayPointListCache.Put(source);
			}
		}

		/// <summary>
		/// An optional aliasObjectWayCalc, with node 0 for skip and node 1 for taken. Opt51, Opt54,
		/// Opt55 and Opt56 have the same body and the same token set.
		/// </summary>
		protected void Opt50(WayPointList ends)
		{
			if(ends.Count == 0) return;
			WayPointList source = Helpers.WayPointListCache.Get();
			try
			{
				source.CopyFrom(ends);
				AddWayNode(source, 0);
				if(CheckLAToken(ends, new int[]{278,221,18,214,200,20,204,21,216,9,262,276,273,206,207,19,280,201,4,219,284,281,282,78,218,16,208,14,272,259,213,13,319,210,10,220,202,283,212,217,222,5,215,209,268,17,211,37,124,186,11,274,271,205,15,203,12,279,320}))
				{
					AddWayNode(ends, 1);
					aliasObjectWayCalc(ends);
				}
				ends.AddFrom(source);
			}
			finally
			{
				Helpers.WayPointListCache.Put(source);
			}
		}

		/// <summary>
		/// Same body and token set as Opt50.
		/// </summary>
		protected void Opt51(WayPointList ends)
		{
			if(ends.Count == 0) return;
			WayPointList source = Helpers.WayPointListCache.Get();
			try
			{
				source.CopyFrom(ends);
				AddWayNode(source, 0);
				if(CheckLAToken(ends, new int[]{278,221,18,214,200,20,204,21,216,9,262,276,273,206,207,19,280,201,4,219,284,281,282,78,218,16,208,14,272,259,213,13,319,210,10,220,202,283,212,217,222,5,215,209,268,17,211,37,124,186,11,274,271,205,15,203,12,279,320}))
				{
					AddWayNode(ends, 1);
					aliasObjectWayCalc(ends);
				}
				ends.AddFrom(source);
			}
			finally
			{
				Helpers.WayPointListCache.Put(source);
			}
		}

		/// <summary>
		/// The optional part is a join object hint and is tried only when the lookahead set
		/// contains token 191.
		/// </summary>
		protected void Opt52(WayPointList ends)
		{
			if(ends.Count == 0) return;
			WayPointList source = Helpers.WayPointListCache.Get();
			try
			{
				source.CopyFrom(ends);
				AddWayNode(source, 0);
				if(CheckLAToken(ends, new int[]{191}))
				{
					AddWayNode(ends, 1);
					joinObjectHintWayCalc(ends);
				}
				ends.AddFrom(source);
			}
			finally
			{
				Helpers.WayPointListCache.Put(source);
			}
		}

		/// <summary>
		/// Two branches of one token each: 105 as node 0 and 56 as node 1.
		/// </summary>
		protected void Alt67(WayPointList ends)
		{
			if(ends.Count == 0) return;
			WayPointList source = Helpers.WayPointListCache.Get();
			try
			{
				source.MoveFrom(ends);
				WayPointList res = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(source);
					if(CheckLAToken(ends, new int[]{105}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 105);
						res.AddFrom(ends);
					}
					ends.CopyFrom(source);
					if(CheckLAToken(ends, new int[]{56}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 56);
						res.AddFrom(ends);
					}
					ends.MoveFrom(res);
				}
				finally
				{
					Helpers.WayPointListCache.Put(res);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(source);
			}
		}

		/// <summary>
		/// Either a database column (node 0) or token 227 alone (node 1).
		/// </summary>
		protected void Alt68(WayPointList ends)
		{
			if(ends.Count == 0) return;
			WayPointList source = Helpers.WayPointListCache.Get();
			try
			{
				source.MoveFrom(ends);
				WayPointList res = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(source);
					if(CheckLAToken(ends, new int[]{278,221,18,214,200,20,204,21,216,9,262,276,273,206,207,19,280,201,4,219,284,281,282,78,218,86,16,208,14,272,259,213,13,319,210,10,220,202,283,212,217,222,5,215,209,268,17,211,285,88,124,186,11,274,271,205,15,203,12,279,320}))
					{
						AddWayNode(ends, 0);
						dbColumnWayCalc(ends);
						res.AddFrom(ends);
					}
					ends.CopyFrom(source);
					if(CheckLAToken(ends, new int[]{227}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 227);
						res.AddFrom(ends);
					}
					ends.MoveFrom(res);
				}
				finally
				{
					Helpers.WayPointListCache.Put(res);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(source);
			}
		}

		/// <summary>
		/// The optional part is token 197 followed by token 1. The skip path gets node 0 only when
		/// the check on token 199 passes, and that check runs on the copy in source rather than on
		/// ends.
		/// </summary>
		protected void Opt53(WayPointList ends)
		{
			if(ends.Count == 0) return;
			WayPointList source = Helpers.WayPointListCache.Get();
			try
			{
				source.CopyFrom(ends);
				if(CheckLAToken(source, new int[]{199}))
					AddWayNode(source, 0);
				if(CheckLAToken(ends, new int[]{197}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 197);
					// Token 1 must come directly after 197; there is no sub-rule between them.
					Expect(ends, 1);
				}
				ends.AddFrom(source);
			}
			finally
			{
				Helpers.WayPointListCache.Put(source);
			}
		}

		/// <summary>
		/// Same body and token set as Opt50.
		/// </summary>
		protected void Opt54(WayPointList ends)
		{
			if(ends.Count == 0) return;
			WayPointList source = Helpers.WayPointListCache.Get();
			try
			{
				source.CopyFrom(ends);
				AddWayNode(source, 0);
				if(CheckLAToken(ends, new int[]{278,221,18,214,200,20,204,21,216,9,262,276,273,206,207,19,280,201,4,219,284,281,282,78,218,16,208,14,272,259,213,13,319,210,10,220,202,283,212,217,222,5,215,209,268,17,211,37,124,186,11,274,271,205,15,203,12,279,320}))
				{
					AddWayNode(ends, 1);
					aliasObjectWayCalc(ends);
				}
				ends.AddFrom(source);
			}
			finally
			{
				Helpers.WayPointListCache.Put(source);
			}
		}

		/// <summary>
		/// Same body and token set as Opt50.
		/// </summary>
		protected void Opt55(WayPointList ends)
		{
			if(ends.Count == 0) return;
			WayPointList source = Helpers.WayPointListCache.Get();
			try
			{
				source.CopyFrom(ends);
				AddWayNode(source, 0);
				if(CheckLAToken(ends, new int[]{278,221,18,214,200,20,204,21,216,9,262,276,273,206,207,19,280,201,4,219,284,281,282,78,218,16,208,14,272,259,213,13,319,210,10,220,202,283,212,217,222,5,215,209,268,17,211,37,124,186,11,274,271,205,15,203,12,279,320}))
				{
					AddWayNode(ends, 1);
					aliasObjectWayCalc(ends);
				}
				ends.AddFrom(source);
			}
			finally
			{
				Helpers.WayPointListCache.Put(source);
			}
		}

		/// <summary>
		/// Same body and token set as Opt50.
		/// </summary>
		protected void Opt56(WayPointList ends)
		{
			if(ends.Count == 0) return;
			WayPointList source = Helpers.WayPointListCache.Get();
			try
			{
				source.CopyFrom(ends);
				AddWayNode(source, 0);
				if(CheckLAToken(ends, new int[]{278,221,18,214,200,20,204,21,216,9,262,276,273,206,207,19,280,201,4,219,284,281,282,78,218,16,208,14,272,259,213,13,319,210,10,220,202,283,212,217,222,5,215,209,268,17,211,37,124,186,11,274,271,205,15,203,12,279,320}))
				{
					AddWayNode(ends, 1);
					aliasObjectWayCalc(ends);
				}
				ends.AddFrom(source);
			}
			finally
			{
				Helpers.WayPointListCache.Put(source);
			}
		}

		/// <summary>
		/// Three branches of a joined table: token 197 and a sub-table source (node 0); tokens 117
		/// then 115 and a sub-table source (node 1); or a prefix from Alt70, token 115, a table
		/// from Alt73, token 163 and a logical expression (node 2).
		/// </summary>
		protected void Alt69(WayPointList ends)
		{
			if(ends.Count == 0) return;
			WayPointList source = Helpers.WayPointListCache.Get();
			try
			{
				source.MoveFrom(ends);
				WayPointList res = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(source);
					if(CheckLAToken(ends, new int[]{197}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 197);
						subTableSourceWayCalc(ends);
						res.AddFrom(ends);
					}
					ends.CopyFrom(source);
					if(CheckLAToken(ends, new int[]{117}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 117);
						Expect(ends, 115);
						subTableSourceWayCalc(ends);
						res.AddFrom(ends);
					}
					ends.CopyFrom(source);
					// 115 is in this set because Alt70 can take an empty prefix. With lookahead
					// 115, Alt70's branch 1 consumes nothing, and the Expect on the next line
					// takes the 115.
					if(CheckLAToken(ends, new int[]{124,115,62,78,100}))
					{
						AddWayNode(ends, 2);
						Alt70(ends);
						Expect(ends, 115);
						Alt73(ends);
						Expect(ends, 163);
						expressionLogicalWayCalc(ends);
						res.AddFrom(ends);
					}
					ends.MoveFrom(res);
				}
				finally
				{
					Helpers.WayPointListCache.Put(res);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(source);
			}
		}

		/// <summary>
		/// Either a join-type prefix (Alt71 followed by the optional hint in Opt58) as node 0, or
		/// an empty prefix as node 1 when the lookahead is 115.
		/// </summary>
		protected void Alt70(WayPointList ends)
		{
			if(ends.Count == 0) return;
			WayPointList source = Helpers.WayPointListCache.Get();
			try
			{
				source.MoveFrom(ends);
				WayPointList res = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(source);
					if(CheckLAToken(ends, new int[]{124,62,78,100}))
					{
						AddWayNode(ends, 0);
						Alt71(ends);
						Opt58(ends);
						res.AddFrom(ends);
					}
					ends.CopyFrom(source);
					if(CheckLAToken(ends, new int[]{115}))
					{
						// Branch 1 consumes no token. It only records that the empty prefix was
						// taken and leaves 115 for the Expect in Alt69.
						AddWayNode(ends, 1);
						res.AddFrom(ends);
					}
					ends.MoveFrom(res);
				}
				finally
				{
					Helpers.WayPointListCache.Put(res);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(source);
			}
		}

		/// <summary>
		/// Either token 100 alone (node 0), or one of 124, 78 or 62 through Alt72 followed by the
		/// optional token 190 in Opt57 (node 1).
		/// </summary>
		protected void Alt71(WayPointList ends)
		{
			if(ends.Count == 0) return;
			WayPointList source = Helpers.WayPointListCache.Get();
			try
			{
				source.MoveFrom(ends);
				WayPointList res = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(source);
					if(CheckLAToken(ends, new int[]{100}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 100);
						res.AddFrom(ends);
					}
					ends.CopyFrom(source);
					if(CheckLAToken(ends, new int[]{124,62,78}))
					{
						AddWayNode(ends, 1);
						Alt72(ends);
						Opt57(ends);
						res.AddFrom(ends);
					}
					ends.MoveFrom(res);
				}
				finally
				{
					Helpers.WayPointListCache.Put(res);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(source);
			}
		}

		/// <summary>
		/// Three single-token branches. Node numbers follow the listing order (124 is 0, 78 is 1,
		/// 62 is 2), not numeric order, so reordering the blocks changes the recorded nodes.
		/// </summary>
		protected void Alt72(WayPointList ends)
		{
			if(ends.Count == 0) return;
			WayPointList source = Helpers.WayPointListCache.Get();
			try
			{
				source.MoveFrom(ends);
				WayPointList res = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(source);
					if(CheckLAToken(ends, new int[]{124}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 124);
						res.AddFrom(ends);
					}
					ends.CopyFrom(source);
					if(CheckLAToken(ends, new int[]{78}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 78);
						res.AddFrom(ends);
					}
					ends.CopyFrom(source);
					if(CheckLAToken(ends, new int[]{62}))
					{
						AddWayNode(ends, 2);
						Expect(ends, 62);
						res.AddFrom(ends);
					}
					ends.MoveFrom(res);
				}
				finally
				{
					Helpers.WayPointListCache.Put(res);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(source);
			}
		}

		/// <summary>
		/// The skip path is tagged only for 205, 271, 203, 206 or 115. These are the tokens that
		/// can follow here: Opt58's hint set, and 115, which Alt69 expects when Opt58 is skipped.
		/// </summary>
		protected void Opt57(WayPointList ends)
		{
			if(ends.Count == 0) return;
			WayPointList source = Helpers.WayPointListCache.Get();
			try
			{
				source.CopyFrom(ends);
				if(CheckLAToken(source, new int[]{205,271,203,206,115}))
					AddWayNode(source, 0);
				if(CheckLAToken(ends, new int[]{190}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 190);
				}
				ends.AddFrom(source);
			}
			finally
			{
				Helpers.WayPointListCache.Put(source);
			}
		}

		/// <summary>
		/// The skip path is tagged only for 115, the token Alt69 expects next. The taken path is a
		/// join type hint, entered on 205, 271, 203 or 206.
		/// </summary>
		protected void Opt58(WayPointList ends)
		{
			if(ends.Count == 0) return;
			WayPointList source = Helpers.WayPointListCache.Get();
			try
			{
				source.CopyFrom(ends);
				if(CheckLAToken(source, new int[]{115}))
					AddWayNode(source, 0);
				if(CheckLAToken(ends, new int[]{205,271,203,206}))
				{
					AddWayNode(ends, 1);
					joinTypeHintWayCalc(ends);
				}
				ends.AddFrom(source);
			}
			finally
			{
				Helpers.WayPointListCache.Put(source);
			}
		}

		/// <summary>
		/// Both branches use the identical token set, so the checks cannot tell them apart. Both
		/// run, and res unions the exits of subTableSourceWayCalc and tableSourceInnerWayCalc.
		/// </summary>
		protected void Alt73(WayPointList ends)
		{
			if(ends.Count == 0) return;
			WayPointList source = Helpers.WayPointListCache.Get();
			try
			{
				source.MoveFrom(ends);
				WayPointList res = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(source);
					if(CheckLAToken(ends, new int[]{278,221,198,214,200,20,204,21,216,56,9,262,18,276,273,206,207,19,270,280,201,4,172,219,284,281,282,78,218,16,208,14,272,259,213,13,319,210,10,220,105,202,283,212,217,222,5,215,209,268,17,211,285,124,186,11,274,271,205,15,203,12,279,320}))
					{
						AddWayNode(ends, 0);
						subTableSourceWayCalc(ends);
						res.AddFrom(ends);
					}
					ends.CopyFrom(source);
					if(CheckLAToken(ends, new int[]{278,221,198,214,200,20,204,21,216,56,9,262,18,276,273,206,207,19,270,280,201,4,172,219,284,281,282,78,218,16,208,14,272,259,213,13,319,210,10,220,105,202,283,212,217,222,5,215,209,268,17,211,285,124,186,11,274,271,205,15,203,12,279,320}))
					{
						AddWayNode(ends, 1);
						tableSourceInnerWayCalc(ends);
						res.AddFrom(ends);
					}
					ends.MoveFrom(res);
				}
				finally
				{
					Helpers.WayPointListCache.Put(res);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(source);
			}
		}

		/// <summary>
		/// Either token 37 (node 0), or an empty branch (node 1) taken when the second token set
		/// passes.
		/// </summary>
		protected void Alt74(WayPointList ends)
		{
			if(ends.Count == 0) return;
			WayPointList source = Helpers.WayPointListCache.Get();
			try
			{
				source.MoveFrom(ends);
				WayPointList res = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(source);
					if(CheckLAToken(ends, new int[]{37}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 37);
						res.AddFrom(ends);
					}
					ends.CopyFrom(source);
					if(CheckLAToken(ends, new int[]{278,221,18,214,200,20,204,21,216,9,262,276,273,206,207,19,280,201,4,219,284,281,282,78,218,16,208,14,272,259,213,13,319,210,10,220,202,283,212,217,222,5,215,209,268,17,211,124,186,11,274,271,205,15,203,12,279,320}))
					{
						// Nothing is consumed here; the branch only records node 1 and passes the
						// positions on unchanged.
						AddWayNode(ends, 1);
						res.AddFrom(ends);
					}
					ends.MoveFrom(res);
				}
				finally
				{
					Helpers.WayPointListCache.Put(res);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(source);
			}
		}

		/// <summary>
		/// An optional list: one expression followed by any number of further items through Iter24.
		/// Node 0 marks the skip path and node 1 the taken path.
		/// </summary>
		protected void Opt59(WayPointList ends)
		{
			if(ends.Count == 0) return;
			WayPointList source = Helpers.WayPointListCache.Get();
			try
			{
				source.CopyFrom(ends);
				AddWayNode(source, 0);
				if(CheckLAToken(ends, new int[]{221,7,271,78,282,301,10,307,124,317,288,283,262,167,292,207,222,186,206,279,311,299,217,304,285,86,295,287,8,14,214,298,274,198,165,210,9,268,286,230,111,6,296,129,313,5,303,213,293,315,201,13,302,309,237,202,204,276,300,272,212,19,290,314,208,148,15,20,231,278,238,219,215,312,25,1,235,297,284,216,320,316,21,310,2,236,16,119,308,319,11,205,280,3,220,17,294,200,209,88,211,203,318,132,18,12,259,70,218,273,289,4,291,305,281,101,306}))
				{
					AddWayNode(ends, 1);
					expressionWayCalc(ends);
					Iter24(ends);
				}
				ends.AddFrom(source);
			}
			finally
			{
				Helpers.WayPointListCache.Put(source);
			}
		}

		/// <summary>
		/// Zero or more repetitions of token 197 followed by an expression. source starts as the
		/// exit with no repetitions (tagged node 0), and each pass adds the positions after one
		/// more item through ListAddWithWayNode. With two repetitions, source collects the start
		/// positions, the positions after the first item and the positions after the second.
		/// </summary>
		protected void Iter24(WayPointList ends)
		{
			if(ends.Count == 0) return;
			WayPointList source = Helpers.WayPointListCache.Get();
			try
			{
				source.CopyFrom(ends);
				AddWayNode(source, 0);
				do
				{
					// No code inside the loop sets ends to empty directly, so the loop stops only
					// when CheckLAToken, Expect or expressionWayCalc leave ends with no positions.
					if(CheckLAToken(ends, new int[]{197}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 197);
						expressionWayCalc(ends);
						ListAddWithWayNode(source, ends, 0);
					}
				}
				while(ends.Count > 0);
				// ends is replaced by every exit gathered in source, one for each number of
				// repetitions reached.
				ends.MoveFrom(source);
			}
			finally
			{
				Helpers.WayPointListCache.Put(source);
			}
		}

		/// <summary>
		/// Same loop as Iter24, but each item is a table hint, and the exit with no repetitions is
		/// tagged node 0 only when the lookahead on the copy is 199.
		/// </summary>
		protected void Iter25(WayPointList ends)
		{
			if(ends.Count == 0) return;
			WayPointList source = Helpers.WayPointListCache.Get();
			try
			{
				source.CopyFrom(ends);
				if(CheckLAToken(source, new int[]{199}))
					AddWayNode(source, 0);
				do
				{
					if(CheckLAToken(ends, new int[]{197}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 197);
						tableHintWayCalc(ends);
						ListAddWithWayNode(source, ends, 0);
					}
				}
				while(ends.Count > 0);
				ends.MoveFrom(source);
			}
			finally
			{
				Helpers.WayPointListCache.Put(source);
			}
		}

		/// <summary>
		/// Repeats joined tables. The token set is exactly the union of Alt69's three branch sets:
		/// 197, 117, and 124, 115, 62, 78, 100.
		/// </summary>
		protected void Iter26(WayPointList ends)
		{
			if(ends.Count == 0) return;
			WayPointList source = Helpers.WayPointListCache.Get();
			try
			{
				source.CopyFrom(ends);
				AddWayNode(source, 0);
				do
				{
					if(CheckLAToken(ends, new int[]{197,117,62,78,124,115,100}))
					{
						AddWayNode(ends, 1);
						joinedTableWayCalc(ends);
						ListAddWithWayNode(source, ends, 0);
					}
				}
				while(ends.Count > 0);
				ends.MoveFrom(source);
			}
			finally
			{
				Helpers.WayPointListCache.Put(source);
			}
		}

		/// <summary>
		/// Four single-token branches, 206, 203, 205 and 271, numbered 0 to 3 in that order. This
		/// is the same set that Opt58 checks before calling joinTypeHintWayCalc.
		/// </summary>
		protected void Alt75(WayPointList ends)
		{
			if(ends.Count == 0) return;
			WayPointList source = Helpers.WayPointListCache.Get();
			try
			{
				source.MoveFrom(ends);
				WayPointList res = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(source);
					if(CheckLAToken(ends, new int[]{206}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 206);
						res.AddFrom(ends);
					}
					ends.CopyFrom(source);
					if(CheckLAToken(ends, new int[]{203}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 203);
						res.AddFrom(ends);
					}
					ends.CopyFrom(source);
					if(CheckLAToken(ends, new int[]{205}))
					{
						AddWayNode(ends, 2);
						Expect(ends, 205);
						res.AddFrom(ends);
					}
					ends.CopyFrom(source);
					if(CheckLAToken(ends, new int[]{271}))
					{
						AddWayNode(ends, 3);
						Expect(ends, 271);
						res.AddFrom(ends);
					}
					ends.MoveFrom(res);
				}
				finally
				{
					Helpers.WayPointListCache.Put(res);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(source);
			}
		}

		/// <summary>
		/// Fifteen branches, numbered 0 to 14 in listing order. Branch 0 is token 97 followed by
		/// Alt77; every other branch is a single token.
		/// </summary>
		protected void Alt76(WayPointList ends)
		{
			if(ends.Count == 0) return;
			WayPointList source = Helpers.WayPointListCache.Get();
			try
			{
				source.MoveFrom(ends);
				WayPointList res = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(source);
					if(CheckLAToken(ends, new int[]{97}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 97);
						Alt77(ends);
						res.AddFrom(ends);
					}
					ends.CopyFrom(source);
					if(CheckLAToken(ends, new int[]{272}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 272);
						res.AddFrom(ends);
					}
					ends.CopyFrom(source);
					if(CheckLAToken(ends, new int[]{80}))
					{
						AddWayNode(ends, 2);
						Expect(ends, 80);
						res.AddFrom(ends);
					}
					ends.CopyFrom(source);
					if(CheckLAToken(ends, new int[]{273}))
					{
						AddWayNode(ends, 3);
						Expect(ends, 273);
						res.AddFrom(ends);
					}
					ends.CopyFrom(source);
					if(CheckLAToken(ends, new int[]{274}))
					{
						AddWayNode(ends, 4);
						Expect(ends, 274);
						res.AddFrom(ends);
					}
					ends.CopyFrom(source);
					if(CheckLAToken(ends, new int[]{275}))
					{
						AddWayNode(ends, 5);
						Expect(ends, 275);
						res.AddFrom(ends);
					}
					ends.CopyFrom(source);
					if(CheckLAToken(ends, new int[]{276}))
					{
						AddWayNode(ends, 6);
						Expect(ends, 276);
						res.AddFrom(ends);
					}
					ends.CopyFrom(source);
					if(CheckLAToken(ends, new int[]{277}))
					{
						AddWayNode(ends, 7);
						Expect(ends, 277);
						res.AddFrom(ends);
					}
					ends.CopyFrom(source);
					if(CheckLAToken(ends, new int[]{278}))
					{
						AddWayNode(ends, 8);
						Expect(ends, 278);
						res.AddFrom(ends);
					}
					ends.CopyFrom(source);
					if(CheckLAToken(ends, new int[]{279}))
					{
						AddWayNode(ends, 9);
						Expect(ends, 279);
						res.AddFrom(ends);
					}
					ends.CopyFrom(source);
					if(CheckLAToken(ends, new int[]{280}))
					{
						AddWayNode(ends, 10);
						Expect(ends, 280);
						res.AddFrom(ends);
					}
					ends.CopyFrom(source);
					if(CheckLAToken(ends, new int[]{281}))
					{
						AddWayNode(ends, 11);
						Expect(ends, 281);
						res.AddFrom(ends);
					}
					ends.CopyFrom(source);
					if(CheckLAToken(ends, new int[]{282}))
					{
						AddWayNode(ends, 12);
						Expect(ends, 282);
						res.AddFrom(ends);
					}
					ends.CopyFrom(source);
					if(CheckLAToken(ends, new int[]{283}))
					{
						AddWayNode(ends, 13);
						Expect(ends, 283);
						res.AddFrom(ends);
					}
					ends.CopyFrom(source);
					if(CheckLAToken(ends, new int[]{284}))
					{
						AddWayNode(ends, 14);
						Expect(ends, 284);
						res.AddFrom(ends);
					}
					ends.MoveFrom(res);
				}
				finally
				{
					Helpers.WayPointListCache.Put(res);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(source);
			}
		}

		/// <summary>
		/// Either token 198, an item from Alt78, an optional further item from Opt60 and token 199
		/// (node 0), or token 223 followed by an identifier (node 1).
		/// </summary>
		protected void Alt77(WayPointList ends)
		{
			if(ends.Count == 0) return;
			WayPointList source = Helpers.WayPointListCache.Get();
			try
			{
				source.MoveFrom(ends);
				WayPointList res = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(source);
					if(CheckLAToken(ends, new int[]{198}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 198);
						Alt78(ends);
						// Opt60 runs before the closing Expect, so a position that skips the
						// optional item must still be able to take token 199 next.
						Opt60(ends);
						Expect(ends, 199);
						res.AddFrom(ends);
					}
					ends.CopyFrom(source);
					if(CheckLAToken(ends, new int[]{223}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 223);
						identifierWayCalc(ends);
						res.AddFrom(ends);
					}
					ends.MoveFrom(res);
				}
				finally
				{
					Helpers.WayPointListCache.Put(res);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(source);
			}
		}

		/// <summary>
		/// Either an identifier (node 0) or token 1 (node 1). Alt79 has the same body and the same
		/// sets.
		/// </summary>
		protected void Alt78(WayPointList ends)
		{
			if(ends.Count == 0) return;
			WayPointList source = Helpers.WayPointListCache.Get();
			try
			{
				source.MoveFrom(ends);
				WayPointList res = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(source);
					if(CheckLAToken(ends, new int[]{278,221,18,214,200,20,204,21,216,9,262,276,273,206,207,19,280,201,4,219,284,281,282,78,218,16,208,14,272,259,213,13,319,210,10,220,202,283,212,217,222,5,215,209,268,17,211,124,186,11,274,271,205,15,203,12,279,320}))
					{
						AddWayNode(ends, 0);
						identifierWayCalc(ends);
						res.AddFrom(ends);
					}
					ends.CopyFrom(source);
					if(CheckLAToken(ends, new int[]{1}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 1);
						res.AddFrom(ends);
					}
					ends.MoveFrom(res);
				}
				finally
				{
					Helpers.WayPointListCache.Put(res);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(source);
			}
		}

		/// <summary>
		/// The optional part is token 197 followed by an Alt79 item. The skip path is tagged only
		/// when the lookahead is 199, which is the token Alt77 expects right after this call.
		/// </summary>
		protected void Opt60(WayPointList ends)
		{
			if(ends.Count == 0) return;
			WayPointList source = Helpers.WayPointListCache.Get();
			try
			{
				source.CopyFrom(ends);
				if(CheckLAToken(source, new int[]{199}))
					AddWayNode(source, 0);
				if(CheckLAToken(ends, new int[]{197}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 197);
					Alt79(ends);
				}
				ends.AddFrom(source);
			}
			finally
			{
				Helpers.WayPointListCache.Put(source);
			}
		}

		/// <summary>
		/// Same body and token sets as Alt78, used for the item after token 197 in Opt60.
		/// </summary>
		protected void Alt79(WayPointList ends)
		{
			if(ends.Count == 0) return;
			WayPointList source = Helpers.WayPointListCache.Get();
			try
			{
				source.MoveFrom(ends);
				WayPointList res = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(source);
					if(CheckLAToken(ends, new int[]{278,221,18,214,200,20,204,21,216,9,262,276,273,206,207,19,280,201,4,219,284,281,282,78,218,16,208,14,272,259,213,13,319,210,10,220,202,283,212,217,222,5,215,209,268,17,211,124,186,11,274,271,205,15,203,12,279,320}))
					{
						AddWayNode(ends, 0);
						identifierWayCalc(ends);
						res.AddFrom(ends);
					}
					ends.CopyFrom(source);
					if(CheckLAToken(ends, new int[]{1}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 1);
						res.AddFrom(ends);
					}
					ends.MoveFrom(res);
				}
				finally
				{
					Helpers.WayPointListCache.Put(res);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(source);
			}
		}

		/// <summary>
		/// Two single-token branches: 25 as node 0 and 165 as node 1.
		/// </summary>
		protected void Alt80(WayPointList ends)
		{
			if(ends.Count == 0) return;
			WayPointList source = Helpers.WayPointListCache.Get();
			try
			{
				source.MoveFrom(ends);
				WayPointList res = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(source);
					if(CheckLAToken(ends, new int[]{25}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 25);
						res.AddFrom(ends);
					}
					ends.CopyFrom(source);
					if(CheckLAToken(ends, new int[]{165}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 165);
						res.AddFrom(ends);
					}
					ends.MoveFrom(res);
				}
				finally
				{
					Helpers.WayPointListCache.Put(res);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(source);
			}
		}
		#endregion
	}
}
