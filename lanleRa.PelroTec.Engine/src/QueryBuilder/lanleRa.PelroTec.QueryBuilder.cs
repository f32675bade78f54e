/*
 * Extends the Informix parser with rule helpers that advance a set of parse positions instead of a
 * single one, so every alternative whose lookahead matches is followed. Each Alt method restarts
 * every matching branch from the same saved positions and joins the branches' outcomes. Each Opt
 * method joins a skip path with the path through its optional part, and each Iter method repeats
 * its body and gathers the positions reached after every repetition. Branches are tagged with
 * their index through AddWayNode, tokens are consumed with Expect, and named rules such as
 * expressionWayCalc handle nested parts. Working lists come from Helpers.WayPointListCache and are
 * returned in finally blocks.
 */
using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	partial class InformixParser  : BaseParser
	{
        #region Derived LL1 parser (Informix)
		/// <summary>
		/// Chooses among three forms: token 23 then subTableSourceWayCalc; tokens 47 and 48 then
		/// subTableSourceWayCalc; or Alt15, token 48, Alt18, token 54 and expressionLogicalWayCalc.
		/// The third lookahead set {50, 48, 51, 49, 52} holds what Alt15 can start with, including
		/// 48 for its empty branch. For example, a position before token 49 enters branch 2, then
		/// Alt15 branch 0 and Alt16 branch 0, consumes 49, and must then meet 48.
		/// </summary>
		protected void Alt14( WayPointList ends )
		{
			// With no live positions every earlier path has already failed, and returning here
			// also avoids taking lists from the pool.
			if ( ends.Count == 0 ) return;

			// Pooled list that keeps the incoming positions, so each alternative below starts from
			// the same set.
			WayPointList save = Helpers.WayPointListCache.Get();
			try // TRY/FINALLY BLOCK
			{
				// From here on ends is refilled from save before every alternative; without that
				// restore, a branch would start where the previous branch stopped.
				save.MoveFrom( ends );

				// Collects the positions reached by every branch that matched; if no branch
				// matches it stays empty, and so does ends on return.
				WayPointList resultsList = Helpers.WayPointListCache.Get();
				try // TRY/FINALLY BLOCK
				{
					ends.CopyFrom( save );
					// The branches are not exclusive: each branch whose lookahead set holds the
					// next token is followed, and its end positions join resultsList.
					if ( CheckLAToken( ends, new int[] { 23 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        // Tags this path with branch index 0 before anything is consumed, so the
                        // branch taken can be told apart later.
                        AddWayNode( ends, 0 ); 
						Expect( ends, 23 );
						subTableSourceWayCalc( ends );
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.CopyFrom( save );
					if ( CheckLAToken( ends, new int[] { 47 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 1 ); 
						Expect( ends, 47 );
						Expect( ends, 48 );
						subTableSourceWayCalc( ends );
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.CopyFrom( save );
					if ( CheckLAToken( ends, new int[] { 50, 48, 51, 49, 52 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 2 ); 
						// Alt15 may consume nothing, which is why token 48 is in this branch's
						// lookahead set.
						Alt15( ends );
						Expect( ends, 48 );
						Alt18( ends );
						Expect( ends, 54 );
						expressionLogicalWayCalc( ends );
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					// ends now holds only what the matching branches produced, not the raw
					// incoming positions.
					ends.MoveFrom( resultsList );
				} // END TRY/FINALLY
				finally 
				{
					// Returns resultsList to the pool even when a nested rule throws; this runs
					// before the outer finally returns save.
					Helpers.WayPointListCache.Put( resultsList );
				}
			} // END TRY/FINALLY
			finally 
			{ 
				// save goes back to the pool last, after every use of it in this method.
				Helpers.WayPointListCache.Put( save );
			}
		}

		/// <summary>
		/// Either Alt16, when the next token is one of 50, 51, 49 or 52, or an empty branch taken
		/// when the next token is 48, which is the token Alt14 expects right after this rule.
		/// </summary>
		protected void Alt15( WayPointList ends )
		{
			if ( ends.Count == 0 ) return;

			WayPointList save = Helpers.WayPointListCache.Get();
			try // TRY/FINALLY BLOCK
			{
				save.MoveFrom( ends );

				WayPointList resultsList = Helpers.WayPointListCache.Get();
				try // TRY/FINALLY BLOCK
				{
					ends.CopyFrom( save );
					if ( CheckLAToken( ends, new int[] { 50, 51, 49, 52 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 0 ); 
						Alt16( ends );
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.CopyFrom( save );
					if ( CheckLAToken( ends, new int[] { 48 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 1 ); 
						// Empty branch: the saved positions join the results unconsumed, tagged
						// only with index 1.
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.MoveFrom( resultsList );
				} // END TRY/FINALLY
				finally 
				{
					Helpers.WayPointListCache.Put( resultsList );
				}
			} // END TRY/FINALLY
			finally 
			{ 
				Helpers.WayPointListCache.Put( save );
			}
		}

		/// <summary>
		/// Either token 49 alone, or one of 50, 51 and 52 through Alt17 followed by the optional
		/// token 53 in Opt22. The two lookahead sets share no token, so a position whose next token
		/// is 49 follows only branch 0.
		/// </summary>
		protected void Alt16( WayPointList ends )
		{
			if ( ends.Count == 0 ) return;

			WayPointList save = Helpers.WayPointListCache.Get();
			try // TRY/FINALLY BLOCK
			{
				save.MoveFrom( ends );

				WayPointList resultsList = Helpers.WayPointListCache.Get();
				try // TRY/FINALLY BLOCK
				{
					ends.CopyFrom( save );
					if ( CheckLAToken( ends, new int[] { 49 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 0 ); 
						Expect( ends, 49 );
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.CopyFrom( save );
					if ( CheckLAToken( ends, new int[] { 50, 51, 52 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 1 ); 
						Alt17( ends );
						Opt22( ends );
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.MoveFrom( resultsList );
				} // END TRY/FINALLY
				finally 
				{
					Helpers.WayPointListCache.Put( resultsList );
				}
			} // END TRY/FINALLY
			finally 
			{ 
				Helpers.WayPointListCache.Put( save );
			}
		}

		/// <summary>
		/// Consumes one of tokens 50, 51 or 52, and the branch index 0, 1 or 2 follows that order.
		/// </summary>
		protected void Alt17( WayPointList ends )
		{
			if ( ends.Count == 0 ) return;

			WayPointList save = Helpers.WayPointListCache.Get();
			try // TRY/FINALLY BLOCK
			{
				save.MoveFrom( ends );

				WayPointList resultsList = Helpers.WayPointListCache.Get();
				try // TRY/FINALLY BLOCK
				{
					ends.CopyFrom( save );
					if ( CheckLAToken( ends, new int[] { 50 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 0 ); 
						Expect( ends, 50 );
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.CopyFrom( save );
					if ( CheckLAToken( ends, new int[] { 51 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 1 ); 
						Expect( ends, 51 );
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.CopyFrom( save );
					if ( CheckLAToken( ends, new int[] { 52 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 2 ); 
						Expect( ends, 52 );
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.MoveFrom( resultsList );
				} // END TRY/FINALLY
				finally 
				{
					Helpers.WayPointListCache.Put( resultsList );
				}
			} // END TRY/FINALLY
			finally 
			{ 
				Helpers.WayPointListCache.Put( save );
			}
		}

		/// <summary>
		/// Optional token 53. The skip path is a copy of the incoming positions, tagged only when
		/// the next token is 48, the token Alt14 needs after Alt15. The taken path consumes 53, and
		/// both paths are joined into ends at the end.
		/// </summary>
		protected void Opt22( WayPointList ends )
		{
			if ( ends.Count == 0 ) return;

			WayPointList save = Helpers.WayPointListCache.Get();
			try // TRY/FINALLY BLOCK
			{
				// CopyFrom rather than MoveFrom, because ends still has to hold the incoming
				// positions for the test on token 53 below.
				save.CopyFrom( ends );

				// The skip path is checked against its own copy, so the follow token 48 decides
				// only the skip path and leaves ends alone.
				if ( CheckLAToken( save, new int[] { 48 } ) ) { // WAYPOINT INSERTED
                    AddWayNode( save, 0 ); }

				// Taken path: consumes 53 from the incoming positions, tagged 1.
				if ( CheckLAToken( ends, new int[] { 53 } ) ) { // WAYPOINT INSERTED
                    AddWayNode( ends, 1 ); 
					Expect( ends, 53 );}
	
				// Joins both paths; a position followed by 53 leaves through the taken path.
				ends.AddFrom( save );
			} // END TRY/FINALLY
			finally 
			{ 
				Helpers.WayPointListCache.Put( save );
			}
		}

		/// <summary>
		/// Both branches use the same lookahead set, so a position whose next token is in it is
		/// followed through subTableSourceWayCalc and through tableSourceInnerWayCalc, and both
		/// outcomes are joined, tagged 0 and 1.
		/// </summary>
		protected void Alt18( WayPointList ends )
		{
			if ( ends.Count == 0 ) return;

			WayPointList save = Helpers.WayPointListCache.Get();
			try // TRY/FINALLY BLOCK
			{
				save.MoveFrom( ends );

				WayPointList resultsList = Helpers.WayPointListCache.Get();
				try // TRY/FINALLY BLOCK
				{
					ends.CopyFrom( save );
					if ( CheckLAToken( ends, new int[] { 11, 59, 12, 129, 58, 74, 30, 16, 9, 4, 14, 10, 13, 15, 5 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 0 ); 
						subTableSourceWayCalc( ends );
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.CopyFrom( save );
					if ( CheckLAToken( ends, new int[] { 11, 59, 12, 129, 58, 74, 30, 16, 9, 4, 14, 10, 13, 15, 5 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 1 ); 
						tableSourceInnerWayCalc( ends );
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.MoveFrom( resultsList );
				} // END TRY/FINALLY
				finally 
				{
					Helpers.WayPointListCache.Put( resultsList );
				}
			} // END TRY/FINALLY
			finally 
			{ 
				Helpers.WayPointListCache.Put( save );
			}
		}

		/// <summary>
		/// Optional list made of Alt19 followed by Iter8, tried when the next token is in the set
		/// below. Unlike Opt22, the skip path is tagged without any lookahead test, so it is always
		/// added next to the taken path.
		/// </summary>
		protected void Opt23( WayPointList ends )
		{
			if ( ends.Count == 0 ) return;

			WayPointList save = Helpers.WayPointListCache.Get();
			try // TRY/FINALLY BLOCK
			{
				save.CopyFrom( ends );

                // No follow-set test here, so the skipped form is offered whatever token comes
                // next.
                AddWayNode( save, 0 );
				if ( CheckLAToken( ends, new int[] { 2, 69, 74, 15, 135, 78, 137, 133, 83, 128, 5, 16, 11, 9, 30, 79, 84, 75, 4, 136, 126, 58, 125, 70, 82, 12, 13, 10, 131, 14, 81, 129, 59, 134, 1, 132, 80, 61, 7 } ) ) { // WAYPOINT INSERTED
					AddWayNode( ends, 1 ); 
					Alt19( ends );
					Iter8( ends );
				}
	
				ends.AddFrom( save );
			} // END TRY/FINALLY
			finally 
			{ 
				Helpers.WayPointListCache.Put( save );
			}
		}

		/// <summary>
		/// One list element: an expression through expressionWayCalc, or
		/// statementLocalVariableWayCalc. Every token in the second set is also in the first (token
		/// 11, for example), so a position before such a token tries both branches and keeps both
		/// outcomes.
		/// </summary>
		protected void Alt19( WayPointList ends )
		{
			if ( ends.Count == 0 ) return;

			WayPointList save = Helpers.WayPointListCache.Get();
			try // TRY/FINALLY BLOCK
			{
				save.MoveFrom( ends );

				WayPointList resultsList = Helpers.WayPointListCache.Get();
				try // TRY/FINALLY BLOCK
				{
					ends.CopyFrom( save );
					if ( CheckLAToken( ends, new int[] { 2, 69, 74, 15, 135, 78, 137, 133, 83, 128, 5, 16, 11, 9, 30, 79, 84, 75, 4, 136, 126, 58, 125, 70, 82, 12, 13, 10, 131, 14, 81, 129, 59, 134, 1, 132, 80, 61, 7 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 0 ); 
						expressionWayCalc( ends );
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.CopyFrom( save );
					if ( CheckLAToken( ends, new int[] { 11, 59, 12, 129, 58, 16, 9, 13, 4, 14, 10, 15, 5 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 1 ); 
						statementLocalVariableWayCalc( ends );
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.MoveFrom( resultsList );
				} // END TRY/FINALLY
				finally 
				{
					Helpers.WayPointListCache.Put( resultsList );
				}
			} // END TRY/FINALLY
			finally 
			{ 
				Helpers.WayPointListCache.Put( save );
			}
		}

		/// <summary>
		/// Zero or more repetitions of token 23 followed by an element parsed by Alt20. save starts
		/// as a copy of the incoming positions tagged 0, which is the exit after zero repetitions.
		/// </summary>
		protected void Iter8( WayPointList ends )
		{
			if ( ends.Count == 0 ) return;

			WayPointList save = Helpers.WayPointListCache.Get();
			try // TRY/FINALLY BLOCK
			{
				save.CopyFrom( ends );

                AddWayNode( save, 0 );
				// The loop stops only when ends is empty. A pass that cannot match token 23
				// therefore has to leave ends empty for the loop to end, while positions that keep
				// matching go round again.
				do {
					if ( CheckLAToken( ends, new int[] { 23 } ) ) // WAYPOINT INSERTED
					{ // LOOP BODY
                        AddWayNode( ends, 1 ); 
						Expect( ends, 23 );
						Alt20( ends );
						// Passes the positions reached by this pass into save, tagged 0, as one
						// more exit; ends carries on as the start of the next pass.
						ListAddWithWayNode( save, ends, 0 );
					} // LOOP BODY
				} while ( ends.Count != 0 );  // LOOP EXPR
	
				// ends receives every exit gathered in save: after zero, one, two or more
				// repetitions.
				ends.MoveFrom( save );
			} // END TRY/FINALLY
			finally 
			{ 
				Helpers.WayPointListCache.Put( save );
			}
		}

		/// <summary>
		/// Same two branches and lookahead sets as Alt19; Iter8 uses it for each element after
		/// token 23.
		/// </summary>
		protected void Alt20( WayPointList ends )
		{
			if ( ends.Count == 0 ) return;

			WayPointList save = Helpers.WayPointListCache.Get();
			try // TRY/FINALLY BLOCK
			{
				save.MoveFrom( ends );

				WayPointList resultsList = Helpers.WayPointListCache.Get();
				try // TRY/FINALLY BLOCK
				{
					ends.CopyFrom( save );
					if ( CheckLAToken( ends, new int[] { 2, 69, 74, 15, 135, 78, 137, 133, 83, 128, 5, 16, 11, 9, 30, 79, 84, 75, 4, 136, 126, 58, 125, 70, 82, 12, 13, 10, 131, 14, 81, 129, 59, 134, 1, 132, 80, 61, 7 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 0 ); 
						expressionWayCalc( ends );
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.CopyFrom( save );
					if ( CheckLAToken( ends, new int[] { 11, 59, 12, 129, 58, 16, 9, 13, 4, 14, 10, 15, 5 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 1 ); 
						statementLocalVariableWayCalc( ends );
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.MoveFrom( resultsList );
				} // END TRY/FINALLY
				finally 
				{
					Helpers.WayPointListCache.Put( resultsList );
				}
			} // END TRY/FINALLY
			finally 
			{ 
				Helpers.WayPointListCache.Put( save );
			}
		}

		/// <summary>
		/// Either consumes token 45, or takes an empty branch tagged 1 when the next token is in
		/// the second set, which lets token 45 be absent.
		/// </summary>
		protected void Alt21( WayPointList ends )
		{
			if ( ends.Count == 0 ) return;

			WayPointList save = Helpers.WayPointListCache.Get();
			try // TRY/FINALLY BLOCK
			{
				save.MoveFrom( ends );

				WayPointList resultsList = Helpers.WayPointListCache.Get();
				try // TRY/FINALLY BLOCK
				{
					ends.CopyFrom( save );
					if ( CheckLAToken( ends, new int[] { 45 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 0 ); 
						Expect( ends, 45 );
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.CopyFrom( save );
					if ( CheckLAToken( ends, new int[] { 11, 59, 12, 129, 58, 16, 9, 13, 4, 14, 10, 15, 5 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 1 ); 
						// Nothing is consumed, so the saved positions pass through as this
						// branch's outcome.
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.MoveFrom( resultsList );
				} // END TRY/FINALLY
				finally 
				{
					Helpers.WayPointListCache.Put( resultsList );
				}
			} // END TRY/FINALLY
			finally 
			{ 
				Helpers.WayPointListCache.Put( save );
			}
		}

		/// <summary>
		/// Repeats joinedTableWayCalc while the next token is one of 23, 52, 48, 51, 49, 47 or 50,
		/// gathering an exit in save after zero repetitions and after each pass. These seven tokens
		/// are exactly the union of Alt14's three lookahead sets.
		/// </summary>
		protected void Iter9( WayPointList ends )
		{
			if ( ends.Count == 0 ) return;

			WayPointList save = Helpers.WayPointListCache.Get();
			try // TRY/FINALLY BLOCK
			{
				save.CopyFrom( ends );

                AddWayNode( save, 0 );
				do {
					if ( CheckLAToken( ends, new int[] { 23, 52, 48, 51, 49, 47, 50 } ) ) // WAYPOINT INSERTED
					{ // LOOP BODY
                        AddWayNode( ends, 1 ); 
						joinedTableWayCalc( ends );
						ListAddWithWayNode( save, ends, 0 );
					} // LOOP BODY
				} while ( ends.Count != 0 );  // LOOP EXPR
	
				ends.MoveFrom( save );
			} // END TRY/FINALLY
			finally 
			{ 
				Helpers.WayPointListCache.Put( save );
			}
		}

		/// <summary>
		/// Zero or more further expressions, each led by token 23; the exit after zero repetitions
		/// is the tagged copy in save.
		/// </summary>
		protected void Iter10( WayPointList ends )
		{
			if ( ends.Count == 0 ) return;

			WayPointList save = Helpers.WayPointListCache.Get();
			try // TRY/FINALLY BLOCK
			{
				save.CopyFrom( ends );

                AddWayNode( save, 0 );
				do {
					if ( CheckLAToken( ends, new int[] { 23 } ) ) // WAYPOINT INSERTED
					{ // LOOP BODY
                        AddWayNode( ends, 1 ); 
						Expect( ends, 23 );
						expressionWayCalc( ends );
						ListAddWithWayNode( save, ends, 0 );
					} // LOOP BODY
				} while ( ends.Count != 0 );  // LOOP EXPR
	
				ends.MoveFrom( save );
			} // END TRY/FINALLY
			finally 
			{ 
				Helpers.WayPointListCache.Put( save );
			}
		}

		/// <summary>
		/// Zero or more repetitions of token 56 followed by expressionNotWayCalc, with the same
		/// exit gathering as Iter8.
		/// </summary>
		protected void Iter11( WayPointList ends )
		{
			if ( ends.Count == 0 ) return;

			WayPointList save = Helpers.WayPointListCache.Get();
			try // TRY/FINALLY BLOCK
			{
				save.CopyFrom( ends );

                AddWayNode( save, 0 );
				do {
					if ( CheckLAToken( ends, new int[] { 56 } ) ) // WAYPOINT INSERTED
					{ // LOOP BODY
                        AddWayNode( ends, 1 ); 
						Expect( ends, 56 );
						expressionNotWayCalc( ends );
						ListAddWithWayNode( save, ends, 0 );
					} // LOOP BODY
				} while ( ends.Count != 0 );  // LOOP EXPR
	
				ends.MoveFrom( save );
			} // END TRY/FINALLY
			finally 
			{ 
				Helpers.WayPointListCache.Put( save );
			}
		}

		/// <summary>
		/// Either token 57 followed by expressionNotWayCalc, or expressionLogicalTermWayCalc. Token
		/// 57 is also in the second set, so a position before 57 follows both branches and keeps
		/// both outcomes.
		/// </summary>
		protected void Alt22( WayPointList ends )
		{
			if ( ends.Count == 0 ) return;

			WayPointList save = Helpers.WayPointListCache.Get();
			try // TRY/FINALLY BLOCK
			{
				save.MoveFrom( ends );

				WayPointList resultsList = Helpers.WayPointListCache.Get();
				try // TRY/FINALLY BLOCK
				{
					ends.CopyFrom( save );
					if ( CheckLAToken( ends, new int[] { 57 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 0 ); 
						Expect( ends, 57 );
						expressionNotWayCalc( ends );
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.CopyFrom( save );
					if ( CheckLAToken( ends, new int[] { 2, 69, 30, 131, 15, 83, 144, 66, 137, 133, 141, 128, 5, 10, 11, 143, 80, 9, 78, 79, 134, 64, 57, 60, 75, 4, 148, 136, 126, 58, 125, 81, 70, 82, 65, 13, 145, 142, 16, 74, 14, 135, 84, 59, 146, 129, 1, 132, 62, 43, 147, 61, 12, 7 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 1 ); 
						expressionLogicalTermWayCalc( ends );
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.MoveFrom( resultsList );
				} // END TRY/FINALLY
				finally 
				{
					Helpers.WayPointListCache.Put( resultsList );
				}
			} // END TRY/FINALLY
			finally 
			{ 
				Helpers.WayPointListCache.Put( save );
			}
		}

		/// <summary>
		/// Three forms: token 30, expressionLogicalWayCalc and token 31; Alt24 then Alt25; or
		/// tokens 66 and 30, subSelectStatementWayCalc and token 31. Token 30 is in the first two
		/// sets, so a position before 30 follows both the bracketed logical form and the Alt24
		/// form, and the result joins both.
		/// </summary>
		protected void Alt23( WayPointList ends )
		{
			if ( ends.Count == 0 ) return;

			WayPointList save = Helpers.WayPointListCache.Get();
			try // TRY/FINALLY BLOCK
			{
				save.MoveFrom( ends );

				WayPointList resultsList = Helpers.WayPointListCache.Get();
				try // TRY/FINALLY BLOCK
				{
					ends.CopyFrom( save );
					if ( CheckLAToken( ends, new int[] { 30 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 0 ); 
						Expect( ends, 30 );
						expressionLogicalWayCalc( ends );
						Expect( ends, 31 );
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.CopyFrom( save );
					if ( CheckLAToken( ends, new int[] { 2, 69, 16, 43, 15, 83, 144, 78, 137, 133, 141, 128, 5, 10, 11, 143, 9, 30, 79, 134, 64, 57, 60, 75, 4, 148, 136, 126, 58, 125, 81, 70, 82, 65, 13, 145, 142, 131, 74, 14, 135, 84, 59, 146, 129, 1, 132, 62, 80, 147, 61, 12, 7 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 1 ); 
						Alt24( ends );
						Alt25( ends );
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.CopyFrom( save );
					// Token 66 is in neither of the other sets, so a position before 66 follows
					// only this branch.
					if ( CheckLAToken( ends, new int[] { 66 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 2 ); 
						Expect( ends, 66 );
						Expect( ends, 30 );
						subSelectStatementWayCalc( ends );
						Expect( ends, 31 );
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.MoveFrom( resultsList );
				} // END TRY/FINALLY
				finally 
				{
					Helpers.WayPointListCache.Put( resultsList );
				}
			} // END TRY/FINALLY
			finally 
			{ 
				Helpers.WayPointListCache.Put( save );
			}
		}

		/// <summary>
		/// Left operand of the Alt23 form. Branch 0 is empty and applies only when
		/// fStrictLogicalExpressions is false and the next token is in the first set, which is
		/// exactly the set of tokens Alt25's branches start with. Branch 1 parses an expression.
		/// </summary>
		protected void Alt24( WayPointList ends )
		{
			if ( ends.Count == 0 ) return;

			WayPointList save = Helpers.WayPointListCache.Get();
			try // TRY/FINALLY BLOCK
			{
				save.MoveFrom( ends );

				WayPointList resultsList = Helpers.WayPointListCache.Get();
				try // TRY/FINALLY BLOCK
				{
					ends.CopyFrom( save );
					// The flag is tested first, so in strict mode the lookahead check is skipped
					// and the empty branch never applies.
					if ( (!fStrictLogicalExpressions) && CheckLAToken( ends, new int[] { 43, 64, 57, 147, 144, 143, 145, 148, 142, 60, 62, 65, 146, 141 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 0 ); 
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.CopyFrom( save );
					if ( CheckLAToken( ends, new int[] { 2, 69, 74, 15, 135, 78, 137, 133, 83, 128, 5, 16, 11, 9, 30, 79, 84, 75, 4, 136, 126, 58, 125, 70, 82, 12, 13, 10, 131, 14, 81, 129, 59, 134, 1, 132, 80, 61, 7 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 1 ); 
						expressionWayCalc( ends );
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.MoveFrom( resultsList );
				} // END TRY/FINALLY
				finally 
				{
					Helpers.WayPointListCache.Put( resultsList );
				}
			} // END TRY/FINALLY
			finally 
			{ 
				Helpers.WayPointListCache.Put( save );
			}
		}

		/// <summary>
		/// The part after the left operand, with six branches: 43 then Alt26 (non-strict only); a
		/// comparison operator then Alt27; 60, optional 57, 61; optional 57, 62, an expression and
		/// the Opt26 tail; optional 57, 64, then two expressions split by 56; or optional 57, 65
		/// and a bracketed Alt28. Token 57 leads branches 3, 4 and 5, so a position before 57 tries
		/// all three.
		/// </summary>
		protected void Alt25( WayPointList ends )
		{
			if ( ends.Count == 0 ) return;

			WayPointList save = Helpers.WayPointListCache.Get();
			try // TRY/FINALLY BLOCK
			{
				save.MoveFrom( ends );

				WayPointList resultsList = Helpers.WayPointListCache.Get();
				try // TRY/FINALLY BLOCK
				{
					ends.CopyFrom( save );
					// Unlike Alt24, the strict-mode test wraps the whole branch, so in strict mode
					// a position before 43 can take only branch 1 through
					// comparisonOperatorWayCalc.
					if ( !fStrictLogicalExpressions ) {
						if ( CheckLAToken( ends, new int[] { 43 } ) ) // WAYPOINT INSERTED
						{ // ALT START
                            AddWayNode( ends, 0 ); 
							Expect( ends, 43 );
							Alt26( ends );
							resultsList.AddFrom( ends );
						} // ALT _END_
					}
	
					ends.CopyFrom( save );
					// Token 43 is in this set and in branch 0's, so in non-strict mode a position
					// before 43 follows both branches.
					if ( CheckLAToken( ends, new int[] { 43, 147, 144, 143, 145, 148, 142, 146, 141 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 1 ); 
						comparisonOperatorWayCalc( ends );
						Alt27( ends );
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.CopyFrom( save );
					if ( CheckLAToken( ends, new int[] { 60 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 2 ); 
						Expect( ends, 60 );
						// Opt24 may consume 57 before the closing 61.
						Opt24( ends );
						Expect( ends, 61 );
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.CopyFrom( save );
					if ( CheckLAToken( ends, new int[] { 57, 62 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 3 ); 
						Opt25( ends );
						Expect( ends, 62 );
						expressionWayCalc( ends );
						Opt26( ends );
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.CopyFrom( save );
					if ( CheckLAToken( ends, new int[] { 57, 64 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 4 ); 
						Opt27( ends );
						Expect( ends, 64 );
						expressionWayCalc( ends );
						// Token 56 separates the two expressions of this form.
						Expect( ends, 56 );
						expressionWayCalc( ends );
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.CopyFrom( save );
					if ( CheckLAToken( ends, new int[] { 65, 57 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 5 ); 
						Opt28( ends );
						Expect( ends, 65 );
						Expect( ends, 30 );
						Alt28( ends );
						Expect( ends, 31 );
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.MoveFrom( resultsList );
				} // END TRY/FINALLY
				finally 
				{
					Helpers.WayPointListCache.Put( resultsList );
				}
			} // END TRY/FINALLY
			finally 
			{ 
				Helpers.WayPointListCache.Put( save );
			}
		}

		/// <summary>
		/// Consumes token 58 or token 59, tagged 0 or 1.
		/// </summary>
		protected void Alt26( WayPointList ends )
		{
			if ( ends.Count == 0 ) return;

			WayPointList save = Helpers.WayPointListCache.Get();
			try // TRY/FINALLY BLOCK
			{
				save.MoveFrom( ends );

				WayPointList resultsList = Helpers.WayPointListCache.Get();
				try // TRY/FINALLY BLOCK
				{
					ends.CopyFrom( save );
					if ( CheckLAToken( ends, new int[] { 58 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 0 ); 
						Expect( ends, 58 );
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.CopyFrom( save );
					if ( CheckLAToken( ends, new int[] { 59 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 1 ); 
						Expect( ends, 59 );
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.MoveFrom( resultsList );
				} // END TRY/FINALLY
				finally 
				{
					Helpers.WayPointListCache.Put( resultsList );
				}
			} // END TRY/FINALLY
			finally 
			{ 
				Helpers.WayPointListCache.Put( save );
			}
		}

		/// <summary>
		/// Right operand of a comparison: an expression, or expressionCompWithSetWayCalc when the
		/// next token is 29, 68 or 67. None of those three is in the expression set, so a position
		/// before 67, for example, follows only branch 1.
		/// </summary>
		protected void Alt27( WayPointList ends )
		{
			if ( ends.Count == 0 ) return;

			WayPointList save = Helpers.WayPointListCache.Get();
			try // TRY/FINALLY BLOCK
			{
				save.MoveFrom( ends );

				WayPointList resultsList = Helpers.WayPointListCache.Get();
				try // TRY/FINALLY BLOCK
				{
					ends.CopyFrom( save );
					if ( CheckLAToken( ends, new int[] { 2, 69, 74, 15, 135, 78, 137, 133, 83, 128, 5, 16, 11, 9, 30, 79, 84, 75, 4, 136, 126, 58, 125, 70, 82, 12, 13, 10, 131, 14, 81, 129, 59, 134, 1, 132, 80, 61, 7 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 0 ); 
						expressionWayCalc( ends );
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.CopyFrom( save );
					if ( CheckLAToken( ends, new int[] { 29, 68, 67 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 1 ); 
						expressionCompWithSetWayCalc( ends );
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.MoveFrom( resultsList );
				} // END TRY/FINALLY
				finally 
				{
					Helpers.WayPointListCache.Put( resultsList );
				}
			} // END TRY/FINALLY
			finally 
			{ 
				Helpers.WayPointListCache.Put( save );
			}
		}

		/// <summary>
		/// Optional 57 inside Alt25's branch 2; the skip path is tagged only when the next token is
		/// 61, the token Expect needs right after.
		/// </summary>
		protected void Opt24( WayPointList ends )
		{
			if ( ends.Count == 0 ) return;

			WayPointList save = Helpers.WayPointListCache.Get();
			try // TRY/FINALLY BLOCK
			{
				save.CopyFrom( ends );

				if ( CheckLAToken( save, new int[] { 61 } ) ) { // WAYPOINT INSERTED
                    AddWayNode( save, 0 ); }

				if ( CheckLAToken( ends, new int[] { 57 } ) ) { // WAYPOINT INSERTED
                    AddWayNode( ends, 1 ); 
					Expect( ends, 57 );}
	
				ends.AddFrom( save );
			} // END TRY/FINALLY
			finally 
			{ 
				Helpers.WayPointListCache.Put( save );
			}
		}

		/// <summary>
		/// Optional 57 before token 62; the skip path is tagged only when 62 comes next.
		/// </summary>
		protected void Opt25( WayPointList ends )
		{
			if ( ends.Count == 0 ) return;

			WayPointList save = Helpers.WayPointListCache.Get();
			try // TRY/FINALLY BLOCK
			{
				save.CopyFrom( ends );

				if ( CheckLAToken( save, new int[] { 62 } ) ) { // WAYPOINT INSERTED
                    AddWayNode( save, 0 ); }

				if ( CheckLAToken( ends, new int[] { 57 } ) ) { // WAYPOINT INSERTED
                    AddWayNode( ends, 1 ); 
					Expect( ends, 57 );}
	
				ends.AddFrom( save );
			} // END TRY/FINALLY
			finally 
			{ 
				Helpers.WayPointListCache.Put( save );
			}
		}

		/// <summary>
		/// Optional tail of token 63 and an expression; like Opt23, the skip path is tagged without
		/// any lookahead test.
		/// </summary>
		protected void Opt26( WayPointList ends )
		{
			if ( ends.Count == 0 ) return;

			WayPointList save = Helpers.WayPointListCache.Get();
			try // TRY/FINALLY BLOCK
			{
				save.CopyFrom( ends );

                AddWayNode( save, 0 );
				if ( CheckLAToken( ends, new int[] { 63 } ) ) { // WAYPOINT INSERTED
                    AddWayNode( ends, 1 ); 
					Expect( ends, 63 );
					expressionWayCalc( ends );}
	
				ends.AddFrom( save );
			} // END TRY/FINALLY
			finally 
			{ 
				Helpers.WayPointListCache.Put( save );
			}
		}

		/// <summary>
		/// Optional 57 before token 64; the skip path is tagged only when 64 comes next.
		/// </summary>
		protected void Opt27( WayPointList ends )
		{
			if ( ends.Count == 0 ) return;

			WayPointList save = Helpers.WayPointListCache.Get();
			try // TRY/FINALLY BLOCK
			{
				save.CopyFrom( ends );

				if ( CheckLAToken( save, new int[] { 64 } ) ) { // WAYPOINT INSERTED
                    AddWayNode( save, 0 ); }

				if ( CheckLAToken( ends, new int[] { 57 } ) ) { // WAYPOINT INSERTED
                    AddWayNode( ends, 1 ); 
					Expect( ends, 57 );}
	
				ends.AddFrom( save );
			} // END TRY/FINALLY
			finally 
			{ 
				Helpers.WayPointListCache.Put( save );
			}
		}

		/// <summary>
		/// Optional 57 before token 65, built like Opt25 and Opt27 but with its own follow token.
		/// </summary>
		protected void Opt28( WayPointList ends )
		{
			if ( ends.Count == 0 ) return;

			WayPointList save = Helpers.WayPointListCache.Get();
			try // TRY/FINALLY BLOCK
			{
				save.CopyFrom( ends );

				if ( CheckLAToken( save, new int[] { 65 } ) ) { // WAYPOINT INSERTED
                    AddWayNode( save, 0 ); }

				if ( CheckLAToken( ends, new int[] { 57 } ) ) { // WAYPOINT INSERTED
                    AddWayNode( ends, 1 ); 
					Expect( ends, 57 );}
	
				ends.AddFrom( save );
			} // END TRY/FINALLY
			finally 
			{ 
				Helpers.WayPointListCache.Put( save );
			}
		}

		/// <summary>
		/// Contents of the brackets after token 65: a subselect when the next token is 34 or 30, or
		/// an expression list. Token 30 is in both sets, so a position before 30 is tried both as a
		/// subselect and as an expression list.
		/// </summary>
		protected void Alt28( WayPointList ends )
		{
			if ( ends.Count == 0 ) return;

			WayPointList save = Helpers.WayPointListCache.Get();
			try // TRY/FINALLY BLOCK
			{
				save.MoveFrom( ends );

				WayPointList resultsList = Helpers.WayPointListCache.Get();
				try // TRY/FINALLY BLOCK
				{
					ends.CopyFrom( save );
					if ( CheckLAToken( ends, new int[] { 34, 30 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 0 ); 
						subSelectStatementWayCalc( ends );
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.CopyFrom( save );
					if ( CheckLAToken( ends, new int[] { 2, 69, 74, 15, 135, 78, 137, 133, 83, 128, 5, 16, 11, 9, 30, 79, 84, 75, 4, 136, 126, 58, 125, 70, 82, 12, 13, 10, 131, 14, 81, 129, 59, 134, 1, 132, 80, 61, 7 } ) ) // WAYPOINT INSERTED
					{ // ALT START
						AddWayNode( ends, 1 ); // WAYPOINT INSERTED
                        expressionListWayCalc( ends );
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.MoveFrom( resultsList );
				} // END TRY/FINALLY
				finally 
				{
					Helpers.WayPointListCache.Put( resultsList );
				}
			} // END TRY/FINALLY
			finally 
			{ 
				Helpers.WayPointListCache.Put( save );
			}
		}

		/// <summary>
		/// Consumes one of the tokens 43 and 141 to 148, and the branch index is that token's place
		/// in this order, 0 to 8; token 145, for example, gives index 5.
		/// </summary>
		protected void Alt29( WayPointList ends )
		{
			if ( ends.Count == 0 ) return;

			WayPointList save = Helpers.WayPointListCache.Get();
			try // TRY/FINALLY BLOCK
			{
				save.MoveFrom( ends );

				WayPointList resultsList = Helpers.WayPointListCache.Get();
				try // TRY/FINALLY BLOCK
				{
					ends.CopyFrom( save );
					if ( CheckLAToken( ends, new int[] { 43 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 0 ); 
						Expect( ends, 43 );
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.CopyFrom( save );
					if ( CheckLAToken( ends, new int[] { 141 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 1 ); 
						Expect( ends, 141 );
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.CopyFrom( save );
					if ( CheckLAToken( ends, new int[] { 142 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 2 ); 
						Expect( ends, 142 );
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.CopyFrom( save );
					if ( CheckLAToken( ends, new int[] { 143 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 3 ); 
						Expect( ends, 143 );
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.CopyFrom( save );
					if ( CheckLAToken( ends, new int[] { 144 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 4 ); 
						Expect( ends, 144 );
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.CopyFrom( save );
					if ( CheckLAToken( ends, new int[] { 145 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 5 ); 
						Expect( ends, 145 );
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.CopyFrom( save );
					if ( CheckLAToken( ends, new int[] { 146 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 6 ); 
						Expect( ends, 146 );
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.CopyFrom( save );
					if ( CheckLAToken( ends, new int[] { 147 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 7 ); 
						Expect( ends, 147 );
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.CopyFrom( save );
					if ( CheckLAToken( ends, new int[] { 148 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 8 ); 
						Expect( ends, 148 );
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.MoveFrom( resultsList );
				} // END TRY/FINALLY
				finally 
				{
					Helpers.WayPointListCache.Put( resultsList );
				}
			} // END TRY/FINALLY
			finally 
			{ 
				Helpers.WayPointListCache.Put( save );
			}
		}

		/// <summary>
		/// Consumes one of tokens 29, 67 and 68, tagged 0, 1 and 2; these are the same tokens that
		/// send Alt27 to its set-comparison branch.
		/// </summary>
		protected void Alt30( WayPointList ends )
		{
			if ( ends.Count == 0 ) return;

			WayPointList save = Helpers.WayPointListCache.Get();
			try // TRY/FINALLY BLOCK
			{
				save.MoveFrom( ends );

				WayPointList resultsList = Helpers.WayPointListCache.Get();
				try // TRY/FINALLY BLOCK
				{
					ends.CopyFrom( save );
					if ( CheckLAToken( ends, new int[] { 29 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 0 ); 
						Expect( ends, 29 );
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.CopyFrom( save );
					if ( CheckLAToken( ends, new int[] { 67 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 1 ); 
						Expect( ends, 67 );
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.CopyFrom( save );
					if ( CheckLAToken( ends, new int[] { 68 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 2 ); 
						Expect( ends, 68 );
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.MoveFrom( resultsList );
				} // END TRY/FINALLY
				finally 
				{
					Helpers.WayPointListCache.Put( resultsList );
				}
			} // END TRY/FINALLY
			finally 
			{ 
				Helpers.WayPointListCache.Put( save );
			}
		}

		/// <summary>
		/// Zero or more repetitions of an operator chosen by Alt31 followed by
		/// expressionUnaryWayCalc, gathering exits in save as Iter8 does. The loop set {42, 69, 70,
		/// 71, 72} is exactly the set of tokens Alt31 accepts.
		/// </summary>
		protected void Iter12( WayPointList ends )
		{
			if ( ends.Count == 0 ) return;

			WayPointList save = Helpers.WayPointListCache.Get();
			try // TRY/FINALLY BLOCK
			{
				save.CopyFrom( ends );

                AddWayNode( save, 0 );
				do {
					if ( CheckLAToken( ends, new int[] { 42, 69, 70, 71, 72 } ) ) // WAYPOINT INSERTED
					{ // LOOP BODY
                        AddWayNode( ends, 1 ); 
						Alt31( ends );
						expressionUnaryWayCalc( ends );
						// Adds the positions after this operator and operand as another exit,
						// while ends goes on to test for a further operator.
						ListAddWithWayNode( save, ends, 0 );
					} // LOOP BODY
				} while ( ends.Count != 0 );  // LOOP EXPR
	
				ends.MoveFrom( save );
			} // END TRY/FINALLY
			finally 
			{ 
				Helpers.WayPointListCache.Put( save );
			}
		}

		/// <summary>
		/// Consumes one of five single-token operators. The branch order is 69, 70, 42, 71, 72, so
		/// token 42 is tagged 2, not 0.
		/// </summary>
		protected void Alt31( WayPointList ends )
		{
			if ( ends.Count == 0 ) return;

			WayPointList save = Helpers.WayPointListCache.Get();
			try // TRY/FINALLY BLOCK
			{
				save.MoveFrom( ends );

				WayPointList resultsList = Helpers.WayPointListCache.Get();
				try // TRY/FINALLY BLOCK
				{
					ends.CopyFrom( save );
					if ( CheckLAToken( ends, new int[] { 69 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 0 ); 
						Expect( ends, 69 );
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.CopyFrom( save );
					if ( CheckLAToken( ends, new int[] { 70 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 1 ); 
						Expect( ends, 70 );
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.CopyFrom( save );
					if ( CheckLAToken( ends, new int[] { 42 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 2 ); 
						Expect( ends, 42 );
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.CopyFrom( save );
					if ( CheckLAToken( ends, new int[] { 71 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 3 ); 
						Expect( ends, 71 );
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.CopyFrom( save );
					if ( CheckLAToken( ends, new int[] { 72 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 4 ); 
						Expect( ends, 72 );
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.MoveFrom( resultsList );
				} // END TRY/FINALLY
				finally 
				{
					Helpers.WayPointListCache.Put( resultsList );
				}
			} // END TRY/FINALLY
			finally 
			{ 
				Helpers.WayPointListCache.Put( save );
			}
		}

		/// <summary>
		/// A unary form: a prefix chosen by Alt33 on token 70 or 69 followed by
		/// expressionUnaryWayCalc, or expressionPostfixOperatorWayCalc. The second set is the usual
		/// expression set without 69 and 70, so a position before 69 follows only branch 0.
		/// </summary>
		protected void Alt32( WayPointList ends )
		{
			if ( ends.Count == 0 ) return;

			WayPointList save = Helpers.WayPointListCache.Get();
			try // TRY/FINALLY BLOCK
			{
				save.MoveFrom( ends );

				WayPointList resultsList = Helpers.WayPointListCache.Get();
				try // TRY/FINALLY BLOCK
				{
					ends.CopyFrom( save );
					if ( CheckLAToken( ends, new int[] { 70, 69 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 0 ); 
						Alt33( ends );
						expressionUnaryWayCalc( ends );
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.CopyFrom( save );
					if ( CheckLAToken( ends, new int[] { 2, 129, 74, 15, 135, 78, 137, 133, 83, 128, 5, 16, 11, 9, 30, 79, 84, 75, 4, 136, 126, 58, 125, 82, 12, 13, 10, 131, 14, 81, 59, 134, 1, 132, 80, 61, 7 } ) ) // WAYPOINT INSERTED
					{ // ALT START
                        AddWayNode( ends, 1 ); 
						expressionPostfixOperatorWayCalc( ends );
						resultsList.AddFrom( ends );
					} // ALT _END_
	
					ends.MoveFrom( resultsList );
				} // END TRY/FINALLY
				finally 
				{
					Helpers.WayPointListCache.Put( resultsList );
				}
			} // END TRY/FINALLY
			finally 
			{ 
				Helpers.WayPointListCache.Put( save );
			}
		}
      #endregion
	} // END class InformixParser
}
