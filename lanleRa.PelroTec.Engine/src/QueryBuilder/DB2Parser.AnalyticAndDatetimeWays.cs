namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	internal partial class DB2Parser : BaseParser
	{
		/// <summary>
		/// Optional group. Way node 0 marks the skipped path and way node 1 the taken path. Both
		/// sets of end points are kept, because the lookahead alone does not rule out the skip.
		/// </summary>
		protected void Opt54( WayPointList ends )  
		{
			// Nothing can continue from an empty list, so no way nodes are recorded and no pooled
			// lists are taken.
			if ( ends.Count == 0 )	return; 
			// The copy is made before the taken path changes ends. It holds the skip continuation,
			// so it must be taken first.
			WayPointList endsClone1 = Helpers.WayPointListCache.Get();
			try
			{
				endsClone1.CopyFrom( ends );
				AddWayNode( endsClone1, 0 );
				if ( CheckLAToken( ends, 517 ) )
				{
					AddWayNode( ends, 1 );
					Expect( ends, 517 ); 
					Expect( ends, 1 ); 
					Expect( ends, 518 ); 
				}
				// The skip ends are merged after the taken path, so ends may hold points from both
				// ways.
				ends.AddFrom( endsClone1 );
			}
			finally
			{
				// The list goes back to the pool in finally, so an exception during Expect cannot
				// leak a pooled list.
				Helpers.WayPointListCache.Put( endsClone1 );
			}
		}

#if OLDER_COPY_REPEAT // repeat of a method the Engine copy holds
		/// <summary>
		/// Alternative group. MoveFrom empties ends into endsClone1, and each branch restarts from
		/// a fresh copy of it. The branches that match collect their ends in endsClone2. When no
		/// branch matches, endsClone2 stays empty, and ends ends up with whatever endsClone2 holds.
		/// </summary>
		protected void Alt56( WayPointList ends )  
		{
			if ( ends.Count == 0 )	return; 
			WayPointList endsClone1 = Helpers.WayPointListCache.Get();
			try
			{
				endsClone1.MoveFrom( ends );
				WayPointList endsClone2 = Helpers.WayPointListCache.Get();
				try
				{
					// The copy must be refreshed before every branch, because the previous branch
					// advanced ends.
					ends.CopyFrom( endsClone1 );
					if ( CheckLAToken( ends, 433 ) )
					{
						AddWayNode( ends, 0 );
						Expect( ends, 433 ); 

						endsClone2.AddFrom( ends );
					}

					ends.CopyFrom( endsClone1 );
					if ( CheckLAToken( ends, 432 ) )
					{
						AddWayNode( ends, 1 );
						Expect( ends, 432 ); 

						endsClone2.AddFrom( ends );
					}

					ends.CopyFrom( endsClone1 );
					if ( CheckLAToken( ends, 464 ) )
					{
						AddWayNode( ends, 2 );
						Expect( ends, 464 ); 

						endsClone2.AddFrom( ends );
					}

					// This replaces ends with the union of the matched branches only. Points that
					// matched no branch are dropped.
					ends.MoveFrom( endsClone2 );
				}
				finally
				{
					// The inner try releases endsClone2 before the outer finally releases
					// endsClone1, so both lists return to the pool on every exit.
					Helpers.WayPointListCache.Put( endsClone2 );
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put( endsClone1 );
			}
		}
#endif

#if OLDER_GRAMMAR_NUMBERING // the older grammar numbered this step differently; DB2Parser.SelectAndFunctionWays.cs holds the one the Engine copy calls
		protected void Opt55( WayPointList ends )  
		{
			if ( ends.Count == 0 )	return; 
			WayPointList endsClone1 = Helpers.WayPointListCache.Get();
			try
			{
				endsClone1.CopyFrom( ends );
				AddWayNode( endsClone1, 0 );
				if ( CheckLAToken( ends, 517 ) )
				{
					AddWayNode( ends, 1 );
					Expect( ends, 517 ); 
					Expect( ends, 1 ); 
					// The nested optional runs inside the brackets, between 1 and 518. The closing
					// 518 is expected only after it, because Opt56 may itself consume 9 and 1.
					Opt56( ends ); 
					Expect( ends, 518 ); 
				}
				ends.AddFrom( endsClone1 );
			}
			finally
			{
				Helpers.WayPointListCache.Put( endsClone1 );
			}
		}
#endif

		/// <summary>
		/// This differs from the other Opt methods. The skip node 0 is recorded only when the
		/// lookahead on the copy is 518, but the copy is merged back into ends whatever the
		/// lookahead was.
		/// </summary>
		protected void Opt56( WayPointList ends )  
		{
			if ( ends.Count == 0 )	return; 
			WayPointList endsClone1 = Helpers.WayPointListCache.Get();
			try
			{
				endsClone1.CopyFrom( ends );
				if ( CheckLAToken( endsClone1, 518 ) )
				{
					AddWayNode( endsClone1, 0 );
				}
				if ( CheckLAToken( ends, 9 ) )
				{
					AddWayNode( ends, 1 );
					Expect( ends, 9 ); 
					Expect( ends, 1 ); 
				}
				ends.AddFrom( endsClone1 );
			}
			finally
			{
				Helpers.WayPointListCache.Put( endsClone1 );
			}
		}

#if OLDER_COPY_REPEAT // repeat of a method the Engine copy holds
		protected void Alt57( WayPointList ends )  
		{
			if ( ends.Count == 0 )	return; 
			WayPointList endsClone1 = Helpers.WayPointListCache.Get();
			try
			{
				endsClone1.MoveFrom( ends );
				WayPointList endsClone2 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom( endsClone1 );
					if ( CheckLAToken( ends, 370 ) )
					{
						AddWayNode( ends, 0 );
						Expect( ends, 370 ); 

						endsClone2.AddFrom( ends );
					}

					ends.CopyFrom( endsClone1 );
					if ( CheckLAToken( ends, 371 ) )
					{
						AddWayNode( ends, 1 );
						Expect( ends, 371 ); 

						endsClone2.AddFrom( ends );
					}

					ends.MoveFrom( endsClone2 );
				}
				finally
				{
					Helpers.WayPointListCache.Put( endsClone2 );
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put( endsClone1 );
			}
		}
#endif

#if OLDER_COPY_REPEAT // repeat of a method the Engine copy holds
		protected void Opt57( WayPointList ends )  
		{
			if ( ends.Count == 0 )	return; 
			WayPointList endsClone1 = Helpers.WayPointListCache.Get();
			try
			{
				endsClone1.CopyFrom( ends );
				AddWayNode( endsClone1, 0 );
				if ( CheckLAToken( ends, 517 ) )
				{
					AddWayNode( ends, 1 );
					Expect( ends, 517 ); 
					Expect( ends, 1 ); 
					Expect( ends, 518 ); 
				}
				ends.AddFrom( endsClone1 );
			}
			finally
			{
				Helpers.WayPointListCache.Put( endsClone1 );
			}
		}
#endif

#if OLDER_COPY_REPEAT // repeat of a method the Engine copy holds
		protected void Opt58( WayPointList ends )  
		{
			if ( ends.Count == 0 )	return; 
			WayPointList endsClone1 = Helpers.WayPointListCache.Get();
			try
			{
				endsClone1.CopyFrom( ends );
				AddWayNode( endsClone1, 0 );
				if ( CheckLAToken( ends, 399 ) )
				{
					AddWayNode( ends, 1 );
					Expect( ends, 399 ); 
					Expect( ends, 370 ); 
					Expect( ends, 538 ); 
				}
				ends.AddFrom( endsClone1 );
			}
			finally
			{
				Helpers.WayPointListCache.Put( endsClone1 );
			}
		}
#endif

#if OLDER_COPY_REPEAT // repeat of a method the Engine copy holds
		/// <summary>
		/// Both branches accept the same lookahead tokens (404, 184, 236, 106, 241), so one input
		/// can follow both ways. The ends from each are merged rather than the first match being
		/// chosen, and branch 1 also accepts 335.
		/// </summary>
		protected void Alt58( WayPointList ends )  
		{
			if ( ends.Count == 0 )	return; 
			WayPointList endsClone1 = Helpers.WayPointListCache.Get();
			try
			{
				endsClone1.MoveFrom( ends );
				WayPointList endsClone2 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom( endsClone1 );
					if ( CheckLAToken( ends, 404, 184, 236, 106, 241 ) )
					{
						AddWayNode( ends, 0 );
						// Token 372 is expected between startFieldWayCalc and endFieldWayCalc.
						// Moving it outside this pair changes the recorded path.
						startFieldWayCalc(ends);
						Expect( ends, 372 ); 
						endFieldWayCalc(ends);

						endsClone2.AddFrom( ends );
					}

					ends.CopyFrom( endsClone1 );
					if ( CheckLAToken( ends, 404, 184, 236, 106, 335, 241 ) )
					{
						AddWayNode( ends, 1 );

						singleDatetimeFieldWayCalc(ends);

						endsClone2.AddFrom( ends );
					}

					ends.MoveFrom( endsClone2 );
				}
				finally
				{
					Helpers.WayPointListCache.Put( endsClone2 );
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put( endsClone1 );
			}
		}
#endif

#if OLDER_COPY_REPEAT // repeat of a method the Engine copy holds
		protected void Opt59( WayPointList ends )  
		{
			if ( ends.Count == 0 )	return; 
			WayPointList endsClone1 = Helpers.WayPointListCache.Get();
			try
			{
				endsClone1.CopyFrom( ends );
				AddWayNode( endsClone1, 0 );
				if ( CheckLAToken( ends, 517 ) )
				{
					AddWayNode( ends, 1 );
					Expect( ends, 517 ); 
					Expect( ends, 1 ); 
					Expect( ends, 518 ); 
				}
				ends.AddFrom( endsClone1 );
			}
			finally
			{
				Helpers.WayPointListCache.Put( endsClone1 );
			}
		}
#endif

		protected void Alt59( WayPointList ends )  
		{
			if ( ends.Count == 0 )	return; 
			WayPointList endsClone1 = Helpers.WayPointListCache.Get();
			try
			{
				endsClone1.MoveFrom( ends );
				WayPointList endsClone2 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom( endsClone1 );
					if ( CheckLAToken( ends, 404, 184, 236, 106, 241 ) )
					{
						AddWayNode( ends, 0 );

						nonSecondDatetimeFieldWayCalc(ends);

						endsClone2.AddFrom( ends );
					}

					ends.CopyFrom( endsClone1 );
					if ( CheckLAToken( ends, 335 ) )
					{
						AddWayNode( ends, 1 );
						Expect( ends, 335 ); 
						Opt60( ends ); 

						endsClone2.AddFrom( ends );
					}

					ends.MoveFrom( endsClone2 );
				}
				finally
				{
					Helpers.WayPointListCache.Put( endsClone2 );
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put( endsClone1 );
			}
		}

#if OLDER_COPY_REPEAT // repeat of a method the Engine copy holds
		protected void Opt60( WayPointList ends )  
		{
			if ( ends.Count == 0 )	return; 
			WayPointList endsClone1 = Helpers.WayPointListCache.Get();
			try
			{
				endsClone1.CopyFrom( ends );
				AddWayNode( endsClone1, 0 );
				if ( CheckLAToken( ends, 517 ) )
				{
					AddWayNode( ends, 1 );
					Expect( ends, 517 ); 
					Expect( ends, 1 ); 
					Expect( ends, 518 ); 
				}
				ends.AddFrom( endsClone1 );
			}
			finally
			{
				Helpers.WayPointListCache.Put( endsClone1 );
			}
		}
#endif

		protected void Alt60( WayPointList ends )  
		{
			if ( ends.Count == 0 )	return; 
			WayPointList endsClone1 = Helpers.WayPointListCache.Get();
			try
			{
				endsClone1.MoveFrom( ends );
				WayPointList endsClone2 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom( endsClone1 );
					if ( CheckLAToken( ends, 404, 184, 236, 106, 241 ) )
					{
						AddWayNode( ends, 0 );

						nonSecondDatetimeFieldWayCalc(ends);
						// Opt61 runs only on the branch-0 ends, after
						// nonSecondDatetimeFieldWayCalc. Branch 1 uses Opt62 instead.
						Opt61( ends ); 

						endsClone2.AddFrom( ends );
					}

					ends.CopyFrom( endsClone1 );
					if ( CheckLAToken( ends, 335 ) )
					{
						AddWayNode( ends, 1 );
						Expect( ends, 335 ); 
						Opt62( ends ); 

						endsClone2.AddFrom( ends );
					}

					ends.MoveFrom( endsClone2 );
				}
				finally
				{
					Helpers.WayPointListCache.Put( endsClone2 );
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put( endsClone1 );
			}
		}

#if OLDER_COPY_REPEAT // repeat of a method the Engine copy holds
		protected void Opt61( WayPointList ends )  
		{
			if ( ends.Count == 0 )	return; 
			WayPointList endsClone1 = Helpers.WayPointListCache.Get();
			try
			{
				endsClone1.CopyFrom( ends );
				AddWayNode( endsClone1, 0 );
				if ( CheckLAToken( ends, 517 ) )
				{
					AddWayNode( ends, 1 );
					Expect( ends, 517 ); 
					Expect( ends, 1 ); 
					Expect( ends, 518 ); 
				}
				ends.AddFrom( endsClone1 );
			}
			finally
			{
				Helpers.WayPointListCache.Put( endsClone1 );
			}
		}
#endif

#if OLDER_COPY_REPEAT // repeat of a method the Engine copy holds
		protected void Opt62( WayPointList ends )  
		{
			if ( ends.Count == 0 )	return; 
			WayPointList endsClone1 = Helpers.WayPointListCache.Get();
			try
			{
				endsClone1.CopyFrom( ends );
				AddWayNode( endsClone1, 0 );
				if ( CheckLAToken( ends, 517 ) )
				{
					AddWayNode( ends, 1 );
					Expect( ends, 517 ); 
					Expect( ends, 1 ); 
					// Opt63 must run before the closing 518, since 518 is the lookahead it tests
					// for its skip path.
					Opt63( ends ); 
					Expect( ends, 518 ); 
				}
				ends.AddFrom( endsClone1 );
			}
			finally
			{
				Helpers.WayPointListCache.Put( endsClone1 );
			}
		}
#endif

#if OLDER_COPY_REPEAT // repeat of a method the Engine copy holds
		/// <summary>
		/// This follows the same rule as Opt56. Node 0 depends on lookahead 518 checked on the
		/// copy, and the copy is always merged.
		/// </summary>
		protected void Opt63( WayPointList ends )  
		{
			if ( ends.Count == 0 )	return; 
			WayPointList endsClone1 = Helpers.WayPointListCache.Get();
			try
			{
				endsClone1.CopyFrom( ends );
				if ( CheckLAToken( endsClone1, 518 ) )
				{
					AddWayNode( endsClone1, 0 );
				}
				if ( CheckLAToken( ends, 9 ) )
				{
					AddWayNode( ends, 1 );
					Expect( ends, 9 ); 
					Expect( ends, 1 ); 
				}
				ends.AddFrom( endsClone1 );
			}
			finally
			{
				Helpers.WayPointListCache.Put( endsClone1 );
			}
		}
#endif

		/// <summary>
		/// Each of the five single-token branches gets its own way-node index, 0 to 4, in the order
		/// shown. Reordering them changes the recorded indices.
		/// </summary>
		protected void Alt61( WayPointList ends )  
		{
			if ( ends.Count == 0 )	return; 
			WayPointList endsClone1 = Helpers.WayPointListCache.Get();
			try
			{
				endsClone1.MoveFrom( ends );
				WayPointList endsClone2 = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom( endsClone1 );
					if ( CheckLAToken( ends, 404 ) )
					{
						AddWayNode( ends, 0 );
						Expect( ends, 404 ); 

						endsClone2.AddFrom( ends );
					}

					ends.CopyFrom( endsClone1 );
					if ( CheckLAToken( ends, 241 ) )
					{
						AddWayNode( ends, 1 );
						Expect( ends, 241 ); 

						endsClone2.AddFrom( ends );
					}

					ends.CopyFrom( endsClone1 );
					if ( CheckLAToken( ends, 106 ) )
					{
						AddWayNode( ends, 2 );
						Expect( ends, 106 ); 

						endsClone2.AddFrom( ends );
					}

					ends.CopyFrom( endsClone1 );
					if ( CheckLAToken( ends, 184 ) )
					{
						AddWayNode( ends, 3 );
						Expect( ends, 184 ); 

						endsClone2.AddFrom( ends );
					}

					ends.CopyFrom( endsClone1 );
					if ( CheckLAToken( ends, 236 ) )
					{
						AddWayNode( ends, 4 );
						Expect( ends, 236 ); 

						endsClone2.AddFrom( ends );
					}

					ends.MoveFrom( endsClone2 );
				}
				finally
				{
					Helpers.WayPointListCache.Put( endsClone2 );
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put( endsClone1 );
			}
		}
	}

}
