/*
 * Computes the way points of the SQL2003 grammar's data type rules. Each method takes the list
 * ends of positions reached so far, records with AddWayNode which branch or repetition it takes,
 * and leaves in ends the positions reached after its part. Alt methods try every branch from the
 * same saved start list and gather, in res, the ends of each branch whose lookahead check passes.
 * Opt methods keep a copy of the start marked 0 beside a path marked 1 that reads the optional
 * part, and Iter17 repeats its item while positions remain. Scratch lists come from
 * Helpers.WayPointListCache and go back in finally blocks, so they are returned even when a called
 * rule throws.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    partial class SQL2003Parser : BaseParser
    {
		/// <summary>
		/// Repeats identifierWayCalc followed by token 9; its lookahead set holds the same twelve
		/// numbers that open branch 0 of Alt46.
		/// </summary>
		protected void Iter17 ( WayPointList ends )
		{
			// An empty list means no position reaches this part, so nothing is recorded and no
			// list is taken from the cache; every method in this class starts with the same check.
			if( ends.Count == 0 ) return;
			WayPointList uends = Helpers.WayPointListCache.Get();
			try {
			uends.CopyFrom( ends );
			// uends starts as the entry positions marked 0, so the case with no item at all stays
			// among the results.
			AddWayNode( uends, 0 );
			do {
			  // The loop stops only when ends is empty, and nothing in its body but CheckLAToken,
			  // AddWayNode, identifierWayCalc, Expect and ListAddWithWayNode touches ends, so each
			  // pass relies on those calls to drain it.
			  if( CheckLAToken( ends, new int[]{ 156, 256, 274, 318, 317, 25, 60, 3, 109, 160, 316, 4 } ) ) {
			        AddWayNode( ends, 1);
				identifierWayCalc( ends );
				Expect( ends, 9 );
				// Each completed item is handed to uends with node 0, so uends gathers the
				// positions after zero, one, two or more items.
				ListAddWithWayNode( uends, ends, 0 );
			      }
			} while( ends.Count > 0 );
			// The collected positions of every repetition count become the result of the whole
			// iteration.
			ends.MoveFrom( uends );
			} finally {
				// Returned even if identifierWayCalc throws, so the cache gets back exactly the
				// list it handed out.
				Helpers.WayPointListCache.Put(uends);
			}
		}
		/// <summary>
		/// Chooses between branch 0, which goes to dataTypeUserWayCalc, and branch 1, which goes on
		/// to Alt47.
		/// </summary>
		protected void Alt46 ( WayPointList ends )
		{
			if( ends.Count == 0 ) return;
			WayPointList first = Helpers.WayPointListCache.Get();
			try {
			// first takes over the entry positions, and ends is refilled from it before each
			// branch, so every branch starts from the same positions and one branch's progress
			// never carries into the next.
			first.MoveFrom( ends );
			WayPointList res = Helpers.WayPointListCache.Get();
			try {
			// res is taken inside the outer try, so first is still returned if anything from here
			// on throws.
			ends.CopyFrom( first );
			if( CheckLAToken( ends, new int[]{ 156, 256, 274, 318, 317, 25, 60, 3, 109, 160, 316, 4 } ) ) {
				AddWayNode( ends, 0 );
				dataTypeUserWayCalc(ends);
			        res.AddFrom( ends );
			      }
			ends.CopyFrom( first );
			// This set is exactly the union of Alt47's three sets: its 24 numbers plus 228 and
			// 208. With lookahead 228 this branch passes, records node 1, and Alt47 then records
			// its own node 1 and runs rowTypeWayCalc.
			if( CheckLAToken( ends, new int[]{ 208, 288, 78, 112, 169, 29, 44, 30, 42, 241, 263, 178, 264, 28, 228, 92, 140, 170, 47, 136, 82, 137, 31, 206, 167, 81 } ) ) {
				AddWayNode( ends, 1 );
				Alt47( ends );
			        res.AddFrom( ends );
			      }
			// ends now holds the results of every branch that passed; if none passed, res is empty
			// and so is ends, and each later rule then returns at its own empty check.
			ends.MoveFrom( res );
			} finally {
				Helpers.WayPointListCache.Put(res);
			}
			} finally {
				Helpers.WayPointListCache.Put(first);
			}
		}
		/// <summary>
		/// Three branches: predefinedTypeWayCalc, rowTypeWayCalc on 228 and referenceTypeWayCalc on
		/// 208.
		/// </summary>
		protected void Alt47 ( WayPointList ends )
		{
			if( ends.Count == 0 ) return;
			WayPointList first = Helpers.WayPointListCache.Get();
			try {
			first.MoveFrom( ends );
			WayPointList res = Helpers.WayPointListCache.Get();
			try {
			ends.CopyFrom( first );
			// These 24 numbers are the same ones that Alt48's seven branch sets hold together.
			if( CheckLAToken( ends, new int[]{ 288, 78, 112, 169, 29, 44, 30, 42, 241, 263, 178, 264, 28, 92, 140, 170, 47, 136, 82, 137, 31, 206, 167, 81 } ) ) {
				AddWayNode( ends, 0 );
				predefinedTypeWayCalc(ends);
			        res.AddFrom( ends );
			      }
			ends.CopyFrom( first );
			if( CheckLAToken( ends, new int[]{ 228 } ) ) {
				AddWayNode( ends, 1 );
				rowTypeWayCalc(ends);
			        res.AddFrom( ends );
			      }
			ends.CopyFrom( first );
			if( CheckLAToken( ends, new int[]{ 208 } ) ) {
				AddWayNode( ends, 2 );
				referenceTypeWayCalc(ends);
			        res.AddFrom( ends );
			      }
			ends.MoveFrom( res );
			} finally {
				Helpers.WayPointListCache.Put(res);
			}
			} finally {
				Helpers.WayPointListCache.Put(first);
			}
		}
		/// <summary>
		/// Seven branches whose lookahead sets share no number, so a given lookahead token passes
		/// at most one of them.
		/// </summary>
		protected void Alt48 ( WayPointList ends )
		{
			if( ends.Count == 0 ) return;
			WayPointList first = Helpers.WayPointListCache.Get();
			try {
			first.MoveFrom( ends );
			WayPointList res = Helpers.WayPointListCache.Get();
			try {
			ends.CopyFrom( first );
			if( CheckLAToken( ends, new int[]{ 42, 47, 44, 288 } ) ) {
				AddWayNode( ends, 0 );
				characterStringTypeWayCalc(ends);
				// Branch 0 continues with two optional parts in fixed order, Opt36 then Opt37, and
				// each one receives the positions the one before it left.
				Opt36( ends );
				Opt37( ends );
			        res.AddFrom( ends );
			      }
			ends.CopyFrom( first );
			if( CheckLAToken( ends, new int[]{ 170, 169, 167 } ) ) {
				AddWayNode( ends, 1 );
				nationalCharacterStringTypeWayCalc(ends);
				Opt38( ends );
			        res.AddFrom( ends );
			      }
			ends.CopyFrom( first );
			if( CheckLAToken( ends, new int[]{ 29, 30 } ) ) {
				AddWayNode( ends, 2 );
				binaryLargeObjectStringTypeWayCalc(ends);
			        res.AddFrom( ends );
			      }
			ends.CopyFrom( first );
			// These ten numbers are the two sets of Alt52 put together.
			if( CheckLAToken( ends, new int[]{ 28, 112, 206, 178, 92, 82, 136, 137, 241, 81 } ) ) {
				AddWayNode( ends, 3 );
				numericTypeWayCalc(ends);
			        res.AddFrom( ends );
			      }
			ends.CopyFrom( first );
			if( CheckLAToken( ends, new int[]{ 31 } ) ) {
				AddWayNode( ends, 4 );
				booleanTypeWayCalc(ends);
			        res.AddFrom( ends );
			      }
			ends.CopyFrom( first );
			if( CheckLAToken( ends, new int[]{ 78, 263, 264 } ) ) {
				AddWayNode( ends, 5 );
				datetimeTypeWayCalc(ends);
			        res.AddFrom( ends );
			      }
			ends.CopyFrom( first );
			if( CheckLAToken( ends, new int[]{ 140 } ) ) {
				AddWayNode( ends, 6 );
				intervalTypeWayCalc(ends);
			        res.AddFrom( ends );
			      }
			ends.MoveFrom( res );
			} finally {
				Helpers.WayPointListCache.Put(res);
			}
			} finally {
				Helpers.WayPointListCache.Put(first);
			}
		}
		/// <summary>
		/// Optional part that reads 44 and 239 and then charactedSetSpecificationWayCalc.
		/// </summary>
		protected void Opt36 ( WayPointList ends )
		{
			if( ends.Count == 0 ) return;
			WayPointList uends = Helpers.WayPointListCache.Get();
			try {
			uends.CopyFrom( ends );
			AddWayNode( uends, 0 );
			// The lookahead check is made on ends, not on uends, so the copy marked 0 survives
			// whatever token comes next.
			if( CheckLAToken( ends, new int[]{ 44 } ) ) {
				AddWayNode( ends, 1 );
				Expect( ends, 44 );
				Expect( ends, 239 );
				charactedSetSpecificationWayCalc(ends);
			      }
			// After this step ends holds both the path that read the optional part and the path
			// that left it out.
			ends.AddFrom( uends );
			} finally {
				Helpers.WayPointListCache.Put(uends);
			}
		}
		/// <summary>
		/// Opt37 and Opt38 have identical bodies, an optional collateClauseWayCalc when the
		/// lookahead is 50, and differ only in the way node position they belong to.
		/// </summary>
		protected void Opt37 ( WayPointList ends )
		{
			if( ends.Count == 0 ) return;
			WayPointList uends = Helpers.WayPointListCache.Get();
			try {
			uends.CopyFrom( ends );
			AddWayNode( uends, 0 );
			if( CheckLAToken( ends, new int[]{ 50 } ) ) {
				AddWayNode( ends, 1 );
				collateClauseWayCalc(ends);
			      }
			ends.AddFrom( uends );
			} finally {
				Helpers.WayPointListCache.Put(uends);
			}
		}
		protected void Opt38 ( WayPointList ends )
		{
			if( ends.Count == 0 ) return;
			WayPointList uends = Helpers.WayPointListCache.Get();
			try {
			uends.CopyFrom( ends );
			AddWayNode( uends, 0 );
			if( CheckLAToken( ends, new int[]{ 50 } ) ) {
				AddWayNode( ends, 1 );
				collateClauseWayCalc(ends);
			      }
			ends.AddFrom( uends );
			} finally {
				Helpers.WayPointListCache.Put(uends);
			}
		}
		/// <summary>
		/// Optional scopeClauseWayCalc when the lookahead is 232.
		/// </summary>
		protected void Opt39 ( WayPointList ends )
		{
			if( ends.Count == 0 ) return;
			WayPointList uends = Helpers.WayPointListCache.Get();
			try {
			uends.CopyFrom( ends );
			AddWayNode( uends, 0 );
			if( CheckLAToken( ends, new int[]{ 232 } ) ) {
				AddWayNode( ends, 1 );
				scopeClauseWayCalc(ends);
			      }
			ends.AddFrom( uends );
			} finally {
				Helpers.WayPointListCache.Put(uends);
			}
		}
		/// <summary>
		/// Six branches whose sets overlap: 44 passes branches 0, 2 and 5, and 42 passes branches
		/// 1, 3 and 5. Every passing branch gets its own node number and its ends are all merged
		/// into res, so the Expect calls that follow in each branch are what set them apart.
		/// </summary>
		protected void Alt49 ( WayPointList ends )
		{
			if( ends.Count == 0 ) return;
			WayPointList first = Helpers.WayPointListCache.Get();
			try {
			first.MoveFrom( ends );
			WayPointList res = Helpers.WayPointListCache.Get();
			try {
			ends.CopyFrom( first );
			if( CheckLAToken( ends, new int[]{ 44 } ) ) {
				AddWayNode( ends, 0 );
				Expect( ends, 44 );
				Opt40( ends );
			        res.AddFrom( ends );
			      }
			ends.CopyFrom( first );
			if( CheckLAToken( ends, new int[]{ 42 } ) ) {
				AddWayNode( ends, 1 );
				Expect( ends, 42 );
				Opt41( ends );
			        res.AddFrom( ends );
			      }
			ends.CopyFrom( first );
			// Trace for lookahead 44: branch 0 reads 44 and the optional Opt40, branch 2 reads 44,
			// 289, 300, lengthWayCalc and 301, and branch 5 below also passes, all from the same
			// copy of first.
			if( CheckLAToken( ends, new int[]{ 44 } ) ) {
				AddWayNode( ends, 2 );
				Expect( ends, 44 );
				Expect( ends, 289 );
				Expect( ends, 300 );
				lengthWayCalc(ends);
				Expect( ends, 301 );
			        res.AddFrom( ends );
			      }
			ends.CopyFrom( first );
			if( CheckLAToken( ends, new int[]{ 42 } ) ) {
				AddWayNode( ends, 3 );
				Expect( ends, 42 );
				Expect( ends, 289 );
				Expect( ends, 300 );
				lengthWayCalc(ends);
				Expect( ends, 301 );
			        res.AddFrom( ends );
			      }
			ends.CopyFrom( first );
			if( CheckLAToken( ends, new int[]{ 288 } ) ) {
				AddWayNode( ends, 4 );
				Expect( ends, 288 );
				Expect( ends, 300 );
				lengthWayCalc(ends);
				Expect( ends, 301 );
			        res.AddFrom( ends );
			      }
			ends.CopyFrom( first );
			// This set of three matches the three branch sets of Alt54 together.
			if( CheckLAToken( ends, new int[]{ 42, 47, 44 } ) ) {
				AddWayNode( ends, 5 );
				characterLargeObjectTypeWayCalc(ends);
			        res.AddFrom( ends );
			      }
			// Positions of all passing branches, up to three for one lookahead token here, leave
			// the method together.
			ends.MoveFrom( res );
			} finally {
				Helpers.WayPointListCache.Put(res);
			}
			} finally {
				Helpers.WayPointListCache.Put(first);
			}
		}
		/// <summary>
		/// Optional lengthWayCalc between 300 and 301; Opt41 through Opt44 have the same body at
		/// their own places in the grammar.
		/// </summary>
		protected void Opt40 ( WayPointList ends )
		{
			if( ends.Count == 0 ) return;
			WayPointList uends = Helpers.WayPointListCache.Get();
			try {
			uends.CopyFrom( ends );
			AddWayNode( uends, 0 );
			if( CheckLAToken( ends, new int[]{ 300 } ) ) {
				AddWayNode( ends, 1 );
				Expect( ends, 300 );
				lengthWayCalc(ends);
				Expect( ends, 301 );
			      }
			ends.AddFrom( uends );
			} finally {
				Helpers.WayPointListCache.Put(uends);
			}
		}
		protected void Opt41 ( WayPointList ends )
		{
			if( ends.Count == 0 ) return;
			WayPointList uends = Helpers.WayPointListCache.Get();
			try {
			uends.CopyFrom( ends );
			AddWayNode( uends, 0 );
			if( CheckLAToken( ends, new int[]{ 300 } ) ) {
				AddWayNode( ends, 1 );
				Expect( ends, 300 );
				lengthWayCalc(ends);
				Expect( ends, 301 );
			      }
			ends.AddFrom( uends );
			} finally {
				Helpers.WayPointListCache.Put(uends);
			}
		}
		/// <summary>
		/// Same shape as Alt49 with 167 and 169 as the first token: 167 passes branches 0, 1, 3, 4
		/// and 6, while 169 passes branches 2, 5 and 6.
		/// </summary>
		protected void Alt50 ( WayPointList ends )
		{
			if( ends.Count == 0 ) return;
			WayPointList first = Helpers.WayPointListCache.Get();
			try {
			first.MoveFrom( ends );
			WayPointList res = Helpers.WayPointListCache.Get();
			try {
			ends.CopyFrom( first );
			// Branches 0 and 1 both read 167 first and differ in the second token they expect, 44
			// or 42.
			if( CheckLAToken( ends, new int[]{ 167 } ) ) {
				AddWayNode( ends, 0 );
				Expect( ends, 167 );
				Expect( ends, 44 );
				Opt42( ends );
			        res.AddFrom( ends );
			      }
			ends.CopyFrom( first );
			if( CheckLAToken( ends, new int[]{ 167 } ) ) {
				AddWayNode( ends, 1 );
				Expect( ends, 167 );
				Expect( ends, 42 );
				Opt43( ends );
			        res.AddFrom( ends );
			      }
			ends.CopyFrom( first );
			if( CheckLAToken( ends, new int[]{ 169 } ) ) {
				AddWayNode( ends, 2 );
				Expect( ends, 169 );
				Opt44( ends );
			        res.AddFrom( ends );
			      }
			ends.CopyFrom( first );
			if( CheckLAToken( ends, new int[]{ 167 } ) ) {
				AddWayNode( ends, 3 );
				Expect( ends, 167 );
				Expect( ends, 44 );
				Expect( ends, 289 );
				Expect( ends, 300 );
				lengthWayCalc(ends);
				Expect( ends, 301 );
			        res.AddFrom( ends );
			      }
			ends.CopyFrom( first );
			if( CheckLAToken( ends, new int[]{ 167 } ) ) {
				AddWayNode( ends, 4 );
				Expect( ends, 167 );
				Expect( ends, 42 );
				Expect( ends, 289 );
				Expect( ends, 300 );
				lengthWayCalc(ends);
				Expect( ends, 301 );
			        res.AddFrom( ends );
			      }
			ends.CopyFrom( first );
			if( CheckLAToken( ends, new int[]{ 169 } ) ) {
				AddWayNode( ends, 5 );
				Expect( ends, 169 );
				Expect( ends, 289 );
				Expect( ends, 300 );
				lengthWayCalc(ends);
				Expect( ends, 301 );
			        res.AddFrom( ends );
			      }
			ends.CopyFrom( first );
			// This set matches the three branch sets of Alt55 together.
			if( CheckLAToken( ends, new int[]{ 170, 169, 167 } ) ) {
				AddWayNode( ends, 6 );
				nationalCharacterLargeObjectTypeWayCalc(ends);
			        res.AddFrom( ends );
			      }
			ends.MoveFrom( res );
			} finally {
				Helpers.WayPointListCache.Put(res);
			}
			} finally {
				Helpers.WayPointListCache.Put(first);
			}
		}
		protected void Opt42 ( WayPointList ends )
		{
			if( ends.Count == 0 ) return;
			WayPointList uends = Helpers.WayPointListCache.Get();
			try {
			uends.CopyFrom( ends );
			AddWayNode( uends, 0 );
			if( CheckLAToken( ends, new int[]{ 300 } ) ) {
				AddWayNode( ends, 1 );
				Expect( ends, 300 );
				lengthWayCalc(ends);
				Expect( ends, 301 );
			      }
			ends.AddFrom( uends );
			} finally {
				Helpers.WayPointListCache.Put(uends);
			}
		}
		protected void Opt43 ( WayPointList ends )
		{
			if( ends.Count == 0 ) return;
			WayPointList uends = Helpers.WayPointListCache.Get();
			try {
			uends.CopyFrom( ends );
			AddWayNode( uends, 0 );
			if( CheckLAToken( ends, new int[]{ 300 } ) ) {
				AddWayNode( ends, 1 );
				Expect( ends, 300 );
				lengthWayCalc(ends);
				Expect( ends, 301 );
			      }
			ends.AddFrom( uends );
			} finally {
				Helpers.WayPointListCache.Put(uends);
			}
		}
		protected void Opt44 ( WayPointList ends )
		{
			if( ends.Count == 0 ) return;
			WayPointList uends = Helpers.WayPointListCache.Get();
			try {
			uends.CopyFrom( ends );
			AddWayNode( uends, 0 );
			if( CheckLAToken( ends, new int[]{ 300 } ) ) {
				AddWayNode( ends, 1 );
				Expect( ends, 300 );
				lengthWayCalc(ends);
				Expect( ends, 301 );
			      }
			ends.AddFrom( uends );
			} finally {
				Helpers.WayPointListCache.Put(uends);
			}
		}
		/// <summary>
		/// Branch 0 reads 29, 145 and 315 before its optional length, while branch 1 reads only 30
		/// before its own; together the sets equal Alt48's branch 2 set.
		/// </summary>
		protected void Alt51 ( WayPointList ends )
		{
			if( ends.Count == 0 ) return;
			WayPointList first = Helpers.WayPointListCache.Get();
			try {
			first.MoveFrom( ends );
			WayPointList res = Helpers.WayPointListCache.Get();
			try {
			ends.CopyFrom( first );
			if( CheckLAToken( ends, new int[]{ 29 } ) ) {
				AddWayNode( ends, 0 );
				Expect( ends, 29 );
				// Branch 0 expects three fixed tokens in this order, and an absent one leaves no
				// position for Opt45 to extend.
				Expect( ends, 145 );
				Expect( ends, 315 );
				Opt45( ends );
			        res.AddFrom( ends );
			      }
			ends.CopyFrom( first );
			if( CheckLAToken( ends, new int[]{ 30 } ) ) {
				AddWayNode( ends, 1 );
				Expect( ends, 30 );
				Opt46( ends );
			        res.AddFrom( ends );
			      }
			ends.MoveFrom( res );
			} finally {
				Helpers.WayPointListCache.Put(res);
			}
			} finally {
				Helpers.WayPointListCache.Put(first);
			}
		}
		/// <summary>
		/// Optional largeObjectLengthWayCalc between 300 and 301; Opt46, Opt52 to Opt54 and Opt57
		/// to Opt59 have the same body.
		/// </summary>
		protected void Opt45 ( WayPointList ends )
		{
			if( ends.Count == 0 ) return;
			WayPointList uends = Helpers.WayPointListCache.Get();
			try {
			uends.CopyFrom( ends );
			AddWayNode( uends, 0 );
			if( CheckLAToken( ends, new int[]{ 300 } ) ) {
				AddWayNode( ends, 1 );
				Expect( ends, 300 );
				largeObjectLengthWayCalc(ends);
				Expect( ends, 301 );
			      }
			ends.AddFrom( uends );
			} finally {
				Helpers.WayPointListCache.Put(uends);
			}
		}
		protected void Opt46 ( WayPointList ends )
		{
			if( ends.Count == 0 ) return;
			WayPointList uends = Helpers.WayPointListCache.Get();
			try {
			uends.CopyFrom( ends );
			AddWayNode( uends, 0 );
			if( CheckLAToken( ends, new int[]{ 300 } ) ) {
				AddWayNode( ends, 1 );
				Expect( ends, 300 );
				largeObjectLengthWayCalc(ends);
				Expect( ends, 301 );
			      }
			ends.AddFrom( uends );
			} finally {
				Helpers.WayPointListCache.Put(uends);
			}
		}
		/// <summary>
		/// Splits the ten numbers of Alt48's branch 3 into seven for exactNumericTypeWayCalc and
		/// three for approximateNumericTypeWayCalc; the seven are the same numbers Alt56 tests one
		/// by one.
		/// </summary>
		protected void Alt52 ( WayPointList ends )
		{
			if( ends.Count == 0 ) return;
			WayPointList first = Helpers.WayPointListCache.Get();
			try {
			first.MoveFrom( ends );
			WayPointList res = Helpers.WayPointListCache.Get();
			try {
			ends.CopyFrom( first );
			if( CheckLAToken( ends, new int[]{ 28, 82, 178, 136, 81, 241, 137 } ) ) {
				AddWayNode( ends, 0 );
				exactNumericTypeWayCalc(ends);
			        res.AddFrom( ends );
			      }
			ends.CopyFrom( first );
			if( CheckLAToken( ends, new int[]{ 112, 206, 92 } ) ) {
				AddWayNode( ends, 1 );
				approximateNumericTypeWayCalc(ends);
			        res.AddFrom( ends );
			      }
			ends.MoveFrom( res );
			} finally {
				Helpers.WayPointListCache.Put(res);
			}
			} finally {
				Helpers.WayPointListCache.Put(first);
			}
		}
		/// <summary>
		/// Three branches on 78, 263 and 264, the same set as Alt48's branch 5.
		/// </summary>
		protected void Alt53 ( WayPointList ends )
		{
			if( ends.Count == 0 ) return;
			WayPointList first = Helpers.WayPointListCache.Get();
			try {
			first.MoveFrom( ends );
			WayPointList res = Helpers.WayPointListCache.Get();
			try {
			ends.CopyFrom( first );
			// Branch 0 is a single token, while branches 1 and 2 each add two optional parts after
			// theirs.
			if( CheckLAToken( ends, new int[]{ 78 } ) ) {
				AddWayNode( ends, 0 );
				Expect( ends, 78 );
			        res.AddFrom( ends );
			      }
			ends.CopyFrom( first );
			if( CheckLAToken( ends, new int[]{ 263 } ) ) {
				AddWayNode( ends, 1 );
				Expect( ends, 263 );
				// Opt47 runs before Opt48, so the positions after the bracketed part, and the ones
				// that skipped it, both go on to the time zone part.
				Opt47( ends );
				Opt48( ends );
			        res.AddFrom( ends );
			      }
			ends.CopyFrom( first );
			if( CheckLAToken( ends, new int[]{ 264 } ) ) {
				AddWayNode( ends, 2 );
				Expect( ends, 264 );
				Opt49( ends );
				Opt50( ends );
			        res.AddFrom( ends );
			      }
			ends.MoveFrom( res );
			} finally {
				Helpers.WayPointListCache.Put(res);
			}
			} finally {
				Helpers.WayPointListCache.Put(first);
			}
		}
		/// <summary>
		/// Optional part that reads 300, token 1 and 301, with no nested rule between them; Opt49
		/// has the same body.
		/// </summary>
		protected void Opt47 ( WayPointList ends )
		{
			if( ends.Count == 0 ) return;
			WayPointList uends = Helpers.WayPointListCache.Get();
			try {
			uends.CopyFrom( ends );
			AddWayNode( uends, 0 );
			if( CheckLAToken( ends, new int[]{ 300 } ) ) {
				AddWayNode( ends, 1 );
				Expect( ends, 300 );
				// Exactly one token of kind 1 is accepted here, not a nested expression.
				Expect( ends, 1 );
				Expect( ends, 301 );
			      }
			ends.AddFrom( uends );
			} finally {
				Helpers.WayPointListCache.Put(uends);
			}
		}
		/// <summary>
		/// Optional withOrWithoutTimeZoneWayCalc when the lookahead is 295 or 322; Opt50 has the
		/// same body.
		/// </summary>
		protected void Opt48 ( WayPointList ends )
		{
			if( ends.Count == 0 ) return;
			WayPointList uends = Helpers.WayPointListCache.Get();
			try {
			uends.CopyFrom( ends );
			AddWayNode( uends, 0 );
			if( CheckLAToken( ends, new int[]{ 295, 322 } ) ) {
				AddWayNode( ends, 1 );
				withOrWithoutTimeZoneWayCalc(ends);
			      }
			ends.AddFrom( uends );
			} finally {
				Helpers.WayPointListCache.Put(uends);
			}
		}
		protected void Opt49 ( WayPointList ends )
		{
			if( ends.Count == 0 ) return;
			WayPointList uends = Helpers.WayPointListCache.Get();
			try {
			uends.CopyFrom( ends );
			AddWayNode( uends, 0 );
			if( CheckLAToken( ends, new int[]{ 300 } ) ) {
				AddWayNode( ends, 1 );
				Expect( ends, 300 );
				Expect( ends, 1 );
				Expect( ends, 301 );
			      }
			ends.AddFrom( uends );
			} finally {
				Helpers.WayPointListCache.Put(uends);
			}
		}
		protected void Opt50 ( WayPointList ends )
		{
			if( ends.Count == 0 ) return;
			WayPointList uends = Helpers.WayPointListCache.Get();
			try {
			uends.CopyFrom( ends );
			AddWayNode( uends, 0 );
			if( CheckLAToken( ends, new int[]{ 295, 322 } ) ) {
				AddWayNode( ends, 1 );
				withOrWithoutTimeZoneWayCalc(ends);
			      }
			ends.AddFrom( uends );
			} finally {
				Helpers.WayPointListCache.Put(uends);
			}
		}
		/// <summary>
		/// Optional charLengthUnitsWayCalc when the lookahead is 320 or 319; Opt56 has the same
		/// body.
		/// </summary>
		protected void Opt51 ( WayPointList ends )
		{
			if( ends.Count == 0 ) return;
			WayPointList uends = Helpers.WayPointListCache.Get();
			try {
			uends.CopyFrom( ends );
			AddWayNode( uends, 0 );
			if( CheckLAToken( ends, new int[]{ 320, 319 } ) ) {
				AddWayNode( ends, 1 );
				charLengthUnitsWayCalc(ends);
			      }
			ends.AddFrom( uends );
			} finally {
				Helpers.WayPointListCache.Put(uends);
			}
		}
		/// <summary>
		/// Branches on 44 and 42 expect 145 and 315 after their first token before their optional
		/// length, while the branch on 47 goes straight to Opt54.
		/// </summary>
		protected void Alt54 ( WayPointList ends )
		{
			if( ends.Count == 0 ) return;
			WayPointList first = Helpers.WayPointListCache.Get();
			try {
			first.MoveFrom( ends );
			WayPointList res = Helpers.WayPointListCache.Get();
			try {
			ends.CopyFrom( first );
			if( CheckLAToken( ends, new int[]{ 44 } ) ) {
				AddWayNode( ends, 0 );
				Expect( ends, 44 );
				Expect( ends, 145 );
				Expect( ends, 315 );
				Opt52( ends );
			        res.AddFrom( ends );
			      }
			ends.CopyFrom( first );
			if( CheckLAToken( ends, new int[]{ 42 } ) ) {
				AddWayNode( ends, 1 );
				Expect( ends, 42 );
				Expect( ends, 145 );
				Expect( ends, 315 );
				Opt53( ends );
			        res.AddFrom( ends );
			      }
			ends.CopyFrom( first );
			if( CheckLAToken( ends, new int[]{ 47 } ) ) {
				AddWayNode( ends, 2 );
				Expect( ends, 47 );
				Opt54( ends );
			        res.AddFrom( ends );
			      }
			ends.MoveFrom( res );
			} finally {
				Helpers.WayPointListCache.Put(res);
			}
			} finally {
				Helpers.WayPointListCache.Put(first);
			}
		}
		protected void Opt52 ( WayPointList ends )
		{
			if( ends.Count == 0 ) return;
			WayPointList uends = Helpers.WayPointListCache.Get();
			try {
			uends.CopyFrom( ends );
			AddWayNode( uends, 0 );
			if( CheckLAToken( ends, new int[]{ 300 } ) ) {
				AddWayNode( ends, 1 );
				Expect( ends, 300 );
				largeObjectLengthWayCalc(ends);
				Expect( ends, 301 );
			      }
			ends.AddFrom( uends );
			} finally {
				Helpers.WayPointListCache.Put(uends);
			}
		}
		protected void Opt53 ( WayPointList ends )
		{
			if( ends.Count == 0 ) return;
			WayPointList uends = Helpers.WayPointListCache.Get();
			try {
			uends.CopyFrom( ends );
			AddWayNode( uends, 0 );
			if( CheckLAToken( ends, new int[]{ 300 } ) ) {
				AddWayNode( ends, 1 );
				Expect( ends, 300 );
				largeObjectLengthWayCalc(ends);
				Expect( ends, 301 );
			      }
			ends.AddFrom( uends );
			} finally {
				Helpers.WayPointListCache.Put(uends);
			}
		}
		protected void Opt54 ( WayPointList ends )
		{
			if( ends.Count == 0 ) return;
			WayPointList uends = Helpers.WayPointListCache.Get();
			try {
			uends.CopyFrom( ends );
			AddWayNode( uends, 0 );
			if( CheckLAToken( ends, new int[]{ 300 } ) ) {
				AddWayNode( ends, 1 );
				Expect( ends, 300 );
				largeObjectLengthWayCalc(ends);
				Expect( ends, 301 );
			      }
			ends.AddFrom( uends );
			} finally {
				Helpers.WayPointListCache.Put(uends);
			}
		}
		/// <summary>
		/// Optional multiplierWayCalc when the lookahead is 316, 317 or 318.
		/// </summary>
		protected void Opt55 ( WayPointList ends )
		{
			if( ends.Count == 0 ) return;
			WayPointList uends = Helpers.WayPointListCache.Get();
			try {
			uends.CopyFrom( ends );
			AddWayNode( uends, 0 );
			if( CheckLAToken( ends, new int[]{ 316, 317, 318 } ) ) {
				AddWayNode( ends, 1 );
				multiplierWayCalc(ends);
			      }
			ends.AddFrom( uends );
			} finally {
				Helpers.WayPointListCache.Put(uends);
			}
		}
		protected void Opt56 ( WayPointList ends )
		{
			if( ends.Count == 0 ) return;
			WayPointList uends = Helpers.WayPointListCache.Get();
			try {
			uends.CopyFrom( ends );
			AddWayNode( uends, 0 );
			if( CheckLAToken( ends, new int[]{ 320, 319 } ) ) {
				AddWayNode( ends, 1 );
				charLengthUnitsWayCalc(ends);
			      }
			ends.AddFrom( uends );
			} finally {
				Helpers.WayPointListCache.Put(uends);
			}
		}
		/// <summary>
		/// Same shape as Alt54 with 167, 169 and 170; branch 0 reads 167 and 44 before 145 and 315,
		/// so its first two tokens are both fixed.
		/// </summary>
		protected void Alt55 ( WayPointList ends )
		{
			if( ends.Count == 0 ) return;
			WayPointList first = Helpers.WayPointListCache.Get();
			try {
			first.MoveFrom( ends );
			WayPointList res = Helpers.WayPointListCache.Get();
			try {
			ends.CopyFrom( first );
			if( CheckLAToken( ends, new int[]{ 167 } ) ) {
				AddWayNode( ends, 0 );
				Expect( ends, 167 );
				Expect( ends, 44 );
				Expect( ends, 145 );
				Expect( ends, 315 );
				Opt57( ends );
			        res.AddFrom( ends );
			      }
			ends.CopyFrom( first );
			if( CheckLAToken( ends, new int[]{ 169 } ) ) {
				AddWayNode( ends, 1 );
				Expect( ends, 169 );
				Expect( ends, 145 );
				Expect( ends, 315 );
				Opt58( ends );
			        res.AddFrom( ends );
			      }
			ends.CopyFrom( first );
			if( CheckLAToken( ends, new int[]{ 170 } ) ) {
				AddWayNode( ends, 2 );
				Expect( ends, 170 );
				Opt59( ends );
			        res.AddFrom( ends );
			      }
			ends.MoveFrom( res );
			} finally {
				Helpers.WayPointListCache.Put(res);
			}
			} finally {
				Helpers.WayPointListCache.Put(first);
			}
		}
		protected void Opt57 ( WayPointList ends )
		{
			if( ends.Count == 0 ) return;
			WayPointList uends = Helpers.WayPointListCache.Get();
			try {
			uends.CopyFrom( ends );
			AddWayNode( uends, 0 );
			if( CheckLAToken( ends, new int[]{ 300 } ) ) {
				AddWayNode( ends, 1 );
				Expect( ends, 300 );
				largeObjectLengthWayCalc(ends);
				Expect( ends, 301 );
			      }
			ends.AddFrom( uends );
			} finally {
				Helpers.WayPointListCache.Put(uends);
			}
		}
		protected void Opt58 ( WayPointList ends )
		{
			if( ends.Count == 0 ) return;
			WayPointList uends = Helpers.WayPointListCache.Get();
			try {
			uends.CopyFrom( ends );
			AddWayNode( uends, 0 );
			if( CheckLAToken( ends, new int[]{ 300 } ) ) {
				AddWayNode( ends, 1 );
				Expect( ends, 300 );
				largeObjectLengthWayCalc(ends);
				Expect( ends, 301 );
			      }
			ends.AddFrom( uends );
			} finally {
				Helpers.WayPointListCache.Put(uends);
			}
		}
		protected void Opt59 ( WayPointList ends )
		{
			if( ends.Count == 0 ) return;
			WayPointList uends = Helpers.WayPointListCache.Get();
			try {
			uends.CopyFrom( ends );
			AddWayNode( uends, 0 );
			if( CheckLAToken( ends, new int[]{ 300 } ) ) {
				AddWayNode( ends, 1 );
				Expect( ends, 300 );
				largeObjectLengthWayCalc(ends);
				Expect( ends, 301 );
			      }
			ends.AddFrom( uends );
			} finally {
				Helpers.WayPointListCache.Put(uends);
			}
		}
		/// <summary>
		/// Seven branches, each started by a distinct single number; the first three may add an
		/// optional part, and the last four end right after their token.
		/// </summary>
		protected void Alt56 ( WayPointList ends )
		{
			if( ends.Count == 0 ) return;
			WayPointList first = Helpers.WayPointListCache.Get();
			try {
			first.MoveFrom( ends );
			WayPointList res = Helpers.WayPointListCache.Get();
			try {
			ends.CopyFrom( first );
			// Branch 0 reads 178 and then the optional Opt60, whose positions can branch again
			// inside it.
			if( CheckLAToken( ends, new int[]{ 178 } ) ) {
				AddWayNode( ends, 0 );
				Expect( ends, 178 );
				Opt60( ends );
			        res.AddFrom( ends );
			      }
			ends.CopyFrom( first );
			if( CheckLAToken( ends, new int[]{ 82 } ) ) {
				AddWayNode( ends, 1 );
				Expect( ends, 82 );
				Opt62( ends );
			        res.AddFrom( ends );
			      }
			ends.CopyFrom( first );
			if( CheckLAToken( ends, new int[]{ 81 } ) ) {
				AddWayNode( ends, 2 );
				Expect( ends, 81 );
				Opt64( ends );
			        res.AddFrom( ends );
			      }
			ends.CopyFrom( first );
			if( CheckLAToken( ends, new int[]{ 241 } ) ) {
				AddWayNode( ends, 3 );
				Expect( ends, 241 );
			        res.AddFrom( ends );
			      }
			ends.CopyFrom( first );
			if( CheckLAToken( ends, new int[]{ 137 } ) ) {
				AddWayNode( ends, 4 );
				Expect( ends, 137 );
			        res.AddFrom( ends );
			      }
			ends.CopyFrom( first );
			if( CheckLAToken( ends, new int[]{ 136 } ) ) {
				AddWayNode( ends, 5 );
				Expect( ends, 136 );
			        res.AddFrom( ends );
			      }
			ends.CopyFrom( first );
			if( CheckLAToken( ends, new int[]{ 28 } ) ) {
				AddWayNode( ends, 6 );
				Expect( ends, 28 );
			        res.AddFrom( ends );
			      }
			ends.MoveFrom( res );
			} finally {
				Helpers.WayPointListCache.Put(res);
			}
			} finally {
				Helpers.WayPointListCache.Put(first);
			}
		}
		/// <summary>
		/// Optional part that reads 300 and token 1, then the nested optional Opt61, then 301, so
		/// 301 is expected both after Opt61's part and where it was left out.
		/// </summary>
		protected void Opt60 ( WayPointList ends )
		{
			if( ends.Count == 0 ) return;
			WayPointList uends = Helpers.WayPointListCache.Get();
			try {
			uends.CopyFrom( ends );
			AddWayNode( uends, 0 );
			if( CheckLAToken( ends, new int[]{ 300 } ) ) {
				AddWayNode( ends, 1 );
				Expect( ends, 300 );
				Expect( ends, 1 );
				// Opt61 receives the positions after token 1, and whatever it returns goes on to
				// the closing 301.
				Opt61( ends );
				Expect( ends, 301 );
			      }
			ends.AddFrom( uends );
			} finally {
				Helpers.WayPointListCache.Put(uends);
			}
		}
	}
}
