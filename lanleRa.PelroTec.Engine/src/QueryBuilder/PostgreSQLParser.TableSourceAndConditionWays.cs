/*
 * Extends a set of partial parse paths through one grammar fragment per method, so the caller
 * learns every way the token stream can continue through table sources, joins, aliases, function
 * calls and comparison, range, set and logical expressions. Each method receives the live paths in
 * ends, returns early when there are none, and leaves in ends the points where its fragment can
 * finish. Alt methods run every branch from the same saved start and pool the results. Opt methods
 * keep a skip path beside the taken one, and Iter methods add one repetition at a time, collecting
 * an exit after each. Scratch lists come from Helpers.WayPointListCache and are returned in
 * finally blocks, so none may be kept after a method returns.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	internal partial class PostgreSQLParser : BaseParser 
	{

		/// <summary>
		/// Chooses between an identifier, walked by identifierWayCalc after checking a large token
		/// set, and the single token 86, which is not in that set, so one lookahead never matches
		/// both branches. The 86 branch only tags the paths and consumes no token here.
		/// </summary>
		protected void Alt11(WayPointList ends) {
			// Empty ends means no path reached this point, so there is nothing to extend and no
			// pooled list is taken.
			if (ends.Count==0)return;
			WayPointList wayPointListSaved= Helpers.WayPointListCache.Get();
			try {
				// saved holds the incoming paths so each branch below can restart from them.
				wayPointListSaved.MoveFrom(ends);
				WayPointList wayPointListAlt= Helpers.WayPointListCache.Get();
				try {
					// Restoring ends before each branch makes it start from the incoming paths
					// rather than from where the previous branch stopped.
					ends.CopyFrom(wayPointListSaved);
					if ( base.CheckLAToken( ends, 201, 208, 167, 18, 185, 202, 193, 199, 173, 188, 197, 196, 183, 192, 164, 209, 198, 172, 191, 203, 200, 165, 187, 206, 180, 20, 168, 178, 170, 189, 177, 184, 1, 204, 182, 2, 212, 210, 211, 166, 17, 174, 171, 21, 194, 181, 207, 186, 195, 175, 205, 190, 19, 179, 169, 176, 163 ) ){
						// The number passed to AddWayNode is the branch's position among the
						// alternatives, 0 for the first, recorded on every path that enters it.
						AddWayNode(ends, 0);
						identifierWayCalc(ends);
						// Each matching branch's end points are added to the pool, so a lookahead
						// accepted by two branches keeps both outcomes.
						wayPointListAlt.AddFrom(ends);
					}
					ends.CopyFrom(wayPointListSaved);
					if ( base.CheckLAToken( ends, 86 ) ){
						AddWayNode(ends, 1);
						wayPointListAlt.AddFrom(ends);
					}
					// The result is the union of all branch ends; if no check passed, ends comes
					// back empty and the methods called after it return at once.
					ends.MoveFrom(wayPointListAlt);
					return;
				}	finally {
					// Runs even when a branch throws, so the pooled list always goes back; the
					// inner list is returned before the outer one.
					Helpers.WayPointListCache.Put(wayPointListAlt);
				}
			}	finally {
				Helpers.WayPointListCache.Put(wayPointListSaved);
			}
		}

		/// <summary>
		/// Adds zero or more joinedTableWayCalc steps. Its check set is the union of the three
		/// branch checks in Alt14. saved starts as the exit with no further join, tagged 0, and
		/// after each pass the new ends are added to it as another exit. With two joins the result
		/// holds exits after zero, one and two joins.
		/// </summary>
		protected void Iter7(WayPointList ends) {
			if (ends.Count==0)return;
			WayPointList wayPointListSaved= Helpers.WayPointListCache.Get();
			try {
				wayPointListSaved.CopyFrom(ends);
				AddWayNode(wayPointListSaved, 0);
				// The body runs at least once and repeats only while some path survives a further
				// repetition.
				do {
					if ( base.CheckLAToken( ends, 57, 60, 59, 58, 55, 30, 56 ) ){
						AddWayNode(ends, 1);
						joinedTableWayCalc(ends);
						ListAddWithWayNode(wayPointListSaved, ends, 0);
					}
				}	while (ends.Count!=0);
				// Only the collected exits leave the loop; the last ends list has no paths left at
				// this point.
				ends.MoveFrom(wayPointListSaved);
			}	finally {
				Helpers.WayPointListCache.Put(wayPointListSaved);
			}
		}

		/// <summary>
		/// Three forms. The first is token 40 followed by Alt13. The second is an object, then 40,
		/// the parameter list, 41 and an optional alias (Opt24). The third is an object with an
		/// optional alias (Opt25). The last two share the same lookahead set, so both are followed,
		/// and the later tokens decide which paths survive.
		/// </summary>
		protected void Alt12(WayPointList ends) {
			if (ends.Count==0)return;
			WayPointList wayPointListSaved= Helpers.WayPointListCache.Get();
			try {
				wayPointListSaved.MoveFrom(ends);
				WayPointList wayPointListAlt= Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(wayPointListSaved);
					if ( base.CheckLAToken( ends, 40 ) ){
						AddWayNode(ends, 0);
						base.Expect( ends, 40 );
						Alt13(ends);
						wayPointListAlt.AddFrom(ends);
					}
					ends.CopyFrom(wayPointListSaved);
					// Unlike Alt11's identifier set, this set also holds 86.
					if ( base.CheckLAToken( ends, 201, 208, 167, 18, 185, 202, 193, 199, 173, 188, 197, 196, 183, 192, 164, 209, 198, 172, 191, 203, 200, 165, 187, 206, 180, 20, 168, 178, 170, 189, 177, 184, 1, 204, 182, 2, 212, 210, 211, 166, 17, 174, 171, 21, 194, 181, 86, 207, 186, 195, 175, 205, 190, 19, 179, 169, 176, 163 ) ){
						AddWayNode(ends, 1);
						dbObjectWayCalc(ends);
						base.Expect( ends, 40 );
						functionParametersListWayCalc(ends);
						base.Expect( ends, 41 );
						Opt24(ends);
						wayPointListAlt.AddFrom(ends);
					}
					ends.CopyFrom(wayPointListSaved);
					if ( base.CheckLAToken( ends, 201, 208, 167, 18, 185, 202, 193, 199, 173, 188, 197, 196, 183, 192, 164, 209, 198, 172, 191, 203, 200, 165, 187, 206, 180, 20, 168, 178, 170, 189, 177, 184, 1, 204, 182, 2, 212, 210, 211, 166, 17, 174, 171, 21, 194, 181, 86, 207, 186, 195, 175, 205, 190, 19, 179, 169, 176, 163 ) ){
						AddWayNode(ends, 2);
						dbObjectWayCalc(ends);
						Opt25(ends);
						wayPointListAlt.AddFrom(ends);
					}
					ends.MoveFrom(wayPointListAlt);
					return;
				}	finally {
					Helpers.WayPointListCache.Put(wayPointListAlt);
				}
			}	finally {
				Helpers.WayPointListCache.Put(wayPointListSaved);
			}
		}

		/// <summary>
		/// Continues after the 40 consumed in Alt12. It either walks a table source closed by 41,
		/// or a subselect closed by 41 and then a required alias. 40 is in both check sets, so a
		/// second 40 keeps both branches alive.
		/// </summary>
		protected void Alt13(WayPointList ends) {
			if (ends.Count==0)return;
			WayPointList wayPointListSaved= Helpers.WayPointListCache.Get();
			try {
				wayPointListSaved.MoveFrom(ends);
				WayPointList wayPointListAlt= Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(wayPointListSaved);
					if ( base.CheckLAToken( ends, 201, 40, 167, 18, 185, 202, 193, 199, 173, 188, 197, 208, 196, 183, 192, 164, 209, 198, 172, 191, 203, 200, 165, 166, 187, 206, 180, 20, 168, 178, 170, 189, 177, 184, 1, 204, 182, 2, 212, 210, 211, 181, 17, 174, 171, 21, 194, 86, 207, 186, 195, 175, 205, 190, 19, 179, 169, 176, 163 ) ){
						AddWayNode(ends, 0);
						tableSourceWayCalc(ends);
						base.Expect( ends, 41 );
						wayPointListAlt.AddFrom(ends);
					}
					ends.CopyFrom(wayPointListSaved);
					if ( base.CheckLAToken( ends, 48, 40 ) ){
						AddWayNode(ends, 1);
						subSelectStatementWayCalc(ends);
						base.Expect( ends, 41 );
						// The alias is walked without an Opt wrapper here, so this branch has no
						// path that skips it.
						aliasObjectWayCalc(ends);
						wayPointListAlt.AddFrom(ends);
					}
					ends.MoveFrom(wayPointListAlt);
					return;
				}	finally {
					Helpers.WayPointListCache.Put(wayPointListAlt);
				}
			}	finally {
				Helpers.WayPointListCache.Put(wayPointListSaved);
			}
		}

		/// <summary>
		/// Optional alias after a function call. The skip path, tagged 0, is always kept. The alias
		/// path is taken only when the lookahead is one of Alt11's identifier tokens or 53.
		/// </summary>
		protected void Opt24(WayPointList ends) {
			if (ends.Count==0)return;
			WayPointList wayPointListSaved= Helpers.WayPointListCache.Get();
			try {
				wayPointListSaved.CopyFrom(ends);
				AddWayNode(wayPointListSaved, 0);
				if ( base.CheckLAToken( ends, 201, 208, 167, 18, 185, 202, 193, 199, 173, 188, 197, 196, 183, 192, 164, 209, 198, 172, 191, 211, 200, 165, 187, 206, 53, 180, 20, 168, 203, 170, 189, 177, 184, 1, 204, 182, 2, 212, 174, 210, 166, 17, 178, 171, 21, 194, 181, 207, 186, 195, 175, 205, 190, 19, 179, 169, 176, 163 ) ){
					AddWayNode(ends, 1);
					aliasObjectWayCalc(ends);
				}
				// Both the skip and the alias paths are returned, so the caller continues from
				// either.
				ends.AddFrom(wayPointListSaved);
			}	finally {
				Helpers.WayPointListCache.Put(wayPointListSaved);
			}
		}

		/// <summary>
		/// Same body as Opt24 but used after a plain object in Alt12, so a change to one alias rule
		/// has to be made in both.
		/// </summary>
		protected void Opt25(WayPointList ends) {
			if (ends.Count==0)return;
			WayPointList wayPointListSaved= Helpers.WayPointListCache.Get();
			try {
				wayPointListSaved.CopyFrom(ends);
				AddWayNode(wayPointListSaved, 0);
				if ( base.CheckLAToken( ends, 201, 208, 167, 18, 185, 202, 193, 199, 173, 188, 197, 196, 183, 192, 164, 209, 198, 172, 191, 211, 200, 165, 187, 206, 53, 180, 20, 168, 203, 170, 189, 177, 184, 1, 204, 182, 2, 212, 174, 210, 166, 17, 178, 171, 21, 194, 181, 207, 186, 195, 175, 205, 190, 19, 179, 169, 176, 163 ) ){
					AddWayNode(ends, 1);
					aliasObjectWayCalc(ends);
				}
				ends.AddFrom(wayPointListSaved);
			}	finally {
				Helpers.WayPointListCache.Put(wayPointListSaved);
			}
		}

		/// <summary>
		/// One join step. It is either 30 and a sub table source, or 55 then 56 and a sub table
		/// source. The third form is an optional prefix (Alt15), then 56, a sub table source,
		/// optional nested joins (Opt27), then 62 and expressionWayCalc. The third check includes
		/// 56 because Alt15 may consume nothing.
		/// </summary>
		protected void Alt14(WayPointList ends) {
			if (ends.Count==0)return;
			WayPointList wayPointListSaved= Helpers.WayPointListCache.Get();
			try {
				wayPointListSaved.MoveFrom(ends);
				WayPointList wayPointListAlt= Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(wayPointListSaved);
					if ( base.CheckLAToken( ends, 30 ) ){
						AddWayNode(ends, 0);
						base.Expect( ends, 30 );
						subTableSourceWayCalc(ends);
						wayPointListAlt.AddFrom(ends);
					}
					ends.CopyFrom(wayPointListSaved);
					if ( base.CheckLAToken( ends, 55 ) ){
						AddWayNode(ends, 1);
						base.Expect( ends, 55 );
						// 55 must be followed directly by 56 on this branch; no prefix is allowed
						// between them.
						base.Expect( ends, 56 );
						subTableSourceWayCalc(ends);
						wayPointListAlt.AddFrom(ends);
					}
					ends.CopyFrom(wayPointListSaved);
					if ( base.CheckLAToken( ends, 57, 60, 59, 58, 56 ) ){
						AddWayNode(ends, 2);
						Alt15(ends);
						// Consumes the 56 that Alt15's second branch deliberately left in place.
						base.Expect( ends, 56 );
						subTableSourceWayCalc(ends);
						Opt27(ends);
						// Reached from both the skip and the taken paths of Opt27, so 62 is
						// required whether or not nested joins were present.
						base.Expect( ends, 62 );
						expressionWayCalc(ends);
						wayPointListAlt.AddFrom(ends);
					}
					ends.MoveFrom(wayPointListAlt);
					return;
				}	finally {
					Helpers.WayPointListCache.Put(wayPointListAlt);
				}
			}	finally {
				Helpers.WayPointListCache.Put(wayPointListSaved);
			}
		}

		/// <summary>
		/// Either an Alt16 prefix starting with 57, 58, 59 or 60, or an empty branch on 56 that
		/// leaves that token for Alt14 to consume.
		/// </summary>
		protected void Alt15(WayPointList ends) {
			if (ends.Count==0)return;
			WayPointList wayPointListSaved= Helpers.WayPointListCache.Get();
			try {
				wayPointListSaved.MoveFrom(ends);
				WayPointList wayPointListAlt= Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(wayPointListSaved);
					if ( base.CheckLAToken( ends, 57, 60, 59, 58 ) ){
						AddWayNode(ends, 0);
						Alt16(ends);
						wayPointListAlt.AddFrom(ends);
					}
					ends.CopyFrom(wayPointListSaved);
					if ( base.CheckLAToken( ends, 56 ) ){
						AddWayNode(ends, 1);
						wayPointListAlt.AddFrom(ends);
					}
					ends.MoveFrom(wayPointListAlt);
					return;
				}	finally {
					Helpers.WayPointListCache.Put(wayPointListAlt);
				}
			}	finally {
				Helpers.WayPointListCache.Put(wayPointListSaved);
			}
		}

		/// <summary>
		/// Either 57 alone, or one of 58, 59 or 60 (Alt17) optionally followed by 61 (Opt26). 57
		/// never takes the 61 suffix.
		/// </summary>
		protected void Alt16(WayPointList ends) {
			if (ends.Count==0)return;
			WayPointList wayPointListSaved= Helpers.WayPointListCache.Get();
			try {
				wayPointListSaved.MoveFrom(ends);
				WayPointList wayPointListAlt= Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(wayPointListSaved);
					if ( base.CheckLAToken( ends, 57 ) ){
						AddWayNode(ends, 0);
						base.Expect( ends, 57 );
						wayPointListAlt.AddFrom(ends);
					}
					ends.CopyFrom(wayPointListSaved);
					if ( base.CheckLAToken( ends, 58, 60, 59 ) ){
						AddWayNode(ends, 1);
						Alt17(ends);
						Opt26(ends);
						wayPointListAlt.AddFrom(ends);
					}
					ends.MoveFrom(wayPointListAlt);
					return;
				}	finally {
					Helpers.WayPointListCache.Put(wayPointListAlt);
				}
			}	finally {
				Helpers.WayPointListCache.Put(wayPointListSaved);
			}
		}

		/// <summary>
		/// Exactly one of 58, 59 or 60. The checks are disjoint, so at most one branch adds paths.
		/// </summary>
		protected void Alt17(WayPointList ends) {
			if (ends.Count==0)return;
			WayPointList wayPointListSaved= Helpers.WayPointListCache.Get();
			try {
				wayPointListSaved.MoveFrom(ends);
				WayPointList wayPointListAlt= Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(wayPointListSaved);
					if ( base.CheckLAToken( ends, 58 ) ){
						AddWayNode(ends, 0);
						base.Expect( ends, 58 );
						wayPointListAlt.AddFrom(ends);
					}
					ends.CopyFrom(wayPointListSaved);
					if ( base.CheckLAToken( ends, 59 ) ){
						AddWayNode(ends, 1);
						base.Expect( ends, 59 );
						wayPointListAlt.AddFrom(ends);
					}
					ends.CopyFrom(wayPointListSaved);
					if ( base.CheckLAToken( ends, 60 ) ){
						AddWayNode(ends, 2);
						base.Expect( ends, 60 );
						wayPointListAlt.AddFrom(ends);
					}
					ends.MoveFrom(wayPointListAlt);
					return;
				}	finally {
					Helpers.WayPointListCache.Put(wayPointListAlt);
				}
			}	finally {
				Helpers.WayPointListCache.Put(wayPointListSaved);
			}
		}

		/// <summary>
		/// Optional 61 after Alt17. The skip path is appended either way. It is tagged 0 only when
		/// its next token is 56, the token Alt14 expects right after Alt15. For 58 then 56 the skip
		/// path carries the tag, and for 58, 61, 56 the taken path consumes 61.
		/// </summary>
		protected void Opt26(WayPointList ends) {
			if (ends.Count==0)return;
			WayPointList wayPointListSaved= Helpers.WayPointListCache.Get();
			try {
				wayPointListSaved.CopyFrom(ends);
				// This lookahead check is made on the skip copy, not on ends, so it does not
				// affect the taken path.
				if ( base.CheckLAToken( wayPointListSaved, 56 ) ){
					AddWayNode(wayPointListSaved, 0);
				}
				if ( base.CheckLAToken( ends, 61 ) ){
					AddWayNode(ends, 1);
					base.Expect( ends, 61 );
				}
				ends.AddFrom(wayPointListSaved);
			}	finally {
				Helpers.WayPointListCache.Put(wayPointListSaved);
			}
		}

		/// <summary>
		/// Optional nested join chain inside Alt14's third branch. The skip path is tagged only
		/// when the next token is 62, which Alt14 expects after this call. The taken path walks one
		/// joined table and then Iter8 for more, so a taken chain has at least one join.
		/// </summary>
		protected void Opt27(WayPointList ends) {
			if (ends.Count==0)return;
			WayPointList wayPointListSaved= Helpers.WayPointListCache.Get();
			try {
				wayPointListSaved.CopyFrom(ends);
				if ( base.CheckLAToken( wayPointListSaved, 62 ) ){
					AddWayNode(wayPointListSaved, 0);
				}
				if ( base.CheckLAToken( ends, 57, 60, 59, 58, 55, 30, 56 ) ){
					AddWayNode(ends, 1);
					joinedTableWayCalc(ends);
					Iter8(ends);
				}
				ends.AddFrom(wayPointListSaved);
			}	finally {
				Helpers.WayPointListCache.Put(wayPointListSaved);
			}
		}

		/// <summary>
		/// Like Iter7, except that the exit with no further join is tagged only when 62 follows.
		/// That keeps the tag in line with the 62 Alt14 expects next.
		/// </summary>
		protected void Iter8(WayPointList ends) {
			if (ends.Count==0)return;
			WayPointList wayPointListSaved= Helpers.WayPointListCache.Get();
			try {
				wayPointListSaved.CopyFrom(ends);
				// Tags the exit before the loop; later exits are added untagged by the check and
				// tagged 0 by ListAddWithWayNode.
				if ( base.CheckLAToken( wayPointListSaved, 62 ) ){
					AddWayNode(wayPointListSaved, 0);
				}
				do {
					if ( base.CheckLAToken( ends, 57, 60, 59, 58, 55, 30, 56 ) ){
						AddWayNode(ends, 1);
						joinedTableWayCalc(ends);
						ListAddWithWayNode(wayPointListSaved, ends, 0);
					}
				}	while (ends.Count!=0);
				ends.MoveFrom(wayPointListSaved);
			}	finally {
				Helpers.WayPointListCache.Put(wayPointListSaved);
			}
		}

		/// <summary>
		/// Optional 53. The skip path is tagged only when the next token is one of Alt11's
		/// identifier tokens, and it is appended either way.
		/// </summary>
		protected void Opt28(WayPointList ends) {
			if (ends.Count==0)return;
			WayPointList wayPointListSaved= Helpers.WayPointListCache.Get();
			try {
				wayPointListSaved.CopyFrom(ends);
				if ( base.CheckLAToken( wayPointListSaved, 201, 208, 167, 18, 185, 202, 193, 199, 173, 188, 197, 196, 183, 192, 164, 209, 198, 172, 191, 203, 200, 165, 187, 206, 180, 20, 168, 178, 170, 189, 177, 184, 1, 204, 182, 2, 212, 210, 211, 166, 17, 174, 171, 21, 194, 181, 207, 186, 195, 175, 205, 190, 19, 179, 169, 176, 163 ) ){
					AddWayNode(wayPointListSaved, 0);
				}
				if ( base.CheckLAToken( ends, 53 ) ){
					AddWayNode(ends, 1);
					base.Expect( ends, 53 );
				}
				ends.AddFrom(wayPointListSaved);
			}	finally {
				Helpers.WayPointListCache.Put(wayPointListSaved);
			}
		}

		/// <summary>
		/// Both paths start unconditionally: the skip path is tagged 0, and the taken path, tagged
		/// 1, walks an expression list with no lookahead check. The result therefore holds paths
		/// with and without a list.
		/// </summary>
		protected void Opt29(WayPointList ends) {
			if (ends.Count==0)return;
			WayPointList wayPointListSaved= Helpers.WayPointListCache.Get();
			try {
				wayPointListSaved.CopyFrom(ends);
				AddWayNode(wayPointListSaved, 0);
				AddWayNode(ends, 1);
				// An expression list is one expressionWayCalc followed by Iter9. For a, 30, b, 30,
				// c the taken path has exits after a, b and c.
				expressionWayCalc(ends);
				Iter9(ends);
				ends.AddFrom(wayPointListSaved);
			}	finally {
				Helpers.WayPointListCache.Put(wayPointListSaved);
			}
		}

		/// <summary>
		/// Repeats token 30 followed by an expression. Every point before a further 30 is kept as
		/// an exit tagged 0.
		/// </summary>
		protected void Iter9(WayPointList ends) {
			if (ends.Count==0)return;
			WayPointList wayPointListSaved= Helpers.WayPointListCache.Get();
			try {
				wayPointListSaved.CopyFrom(ends);
				AddWayNode(wayPointListSaved, 0);
				do {
					if ( base.CheckLAToken( ends, 30 ) ){
						AddWayNode(ends, 1);
						base.Expect( ends, 30 );
						expressionWayCalc(ends);
						ListAddWithWayNode(wayPointListSaved, ends, 0);
					}
				}	while (ends.Count!=0);
				ends.MoveFrom(wayPointListSaved);
			}	finally {
				Helpers.WayPointListCache.Put(wayPointListSaved);
			}
		}

		/// <summary>
		/// Repeats 64 followed by expressionNotWayCalc, keeping an exit after each operand. Three
		/// operands joined by two 64 tokens give exits after the first, second and third.
		/// </summary>
		protected void Iter10(WayPointList ends) {
			if (ends.Count==0)return;
			WayPointList wayPointListSaved= Helpers.WayPointListCache.Get();
			try {
				wayPointListSaved.CopyFrom(ends);
				AddWayNode(wayPointListSaved, 0);
				do {
					if ( base.CheckLAToken( ends, 64 ) ){
						AddWayNode(ends, 1);
						base.Expect( ends, 64 );
						expressionNotWayCalc(ends);
						ListAddWithWayNode(wayPointListSaved, ends, 0);
					}
				}	while (ends.Count!=0);
				ends.MoveFrom(wayPointListSaved);
			}	finally {
				Helpers.WayPointListCache.Put(wayPointListSaved);
			}
		}

		/// <summary>
		/// Either 65 followed by a recursive expressionNotWayCalc, or a comparison expression. The
		/// comparison branch has no check and is always followed.
		/// </summary>
		protected void Alt18(WayPointList ends) {
			if (ends.Count==0)return;
			WayPointList wayPointListSaved= Helpers.WayPointListCache.Get();
			try {
				wayPointListSaved.MoveFrom(ends);
				WayPointList wayPointListAlt= Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(wayPointListSaved);
					// CheckLA2NotToken looks at the token after 65. When it is 22, 23 or 24, the
					// first branch is skipped and 65 is left to the comparison branch.
					if ( base.CheckLA2NotToken( ends, 22, 23, 24 ) && base.CheckLAToken( ends, 65 ) ){
						AddWayNode(ends, 0);
						base.Expect( ends, 65 );
						expressionNotWayCalc(ends);
						wayPointListAlt.AddFrom(ends);
					}
					ends.CopyFrom(wayPointListSaved);
					// Always taken, so this method returns at least the comparison paths whenever
					// ends was non-empty.
					AddWayNode(ends, 1);
					expressionCompareWayCalc(ends);
					wayPointListAlt.AddFrom(ends);
					ends.MoveFrom(wayPointListAlt);
					return;
				}	finally {
					Helpers.WayPointListCache.Put(wayPointListAlt);
				}
			}	finally {
				Helpers.WayPointListCache.Put(wayPointListSaved);
			}
		}

		/// <summary>
		/// The empty branch is allowed only when fStrictLogicalExpressions is false. The comparison
		/// branch runs only when the next token is not 11, the token that Opt30 consumes. In strict
		/// mode with 11 next, both fail and ends comes back empty.
		/// </summary>
		protected void Alt19(WayPointList ends) {
			if (ends.Count==0)return;
			WayPointList wayPointListSaved= Helpers.WayPointListCache.Get();
			try {
				wayPointListSaved.MoveFrom(ends);
				WayPointList wayPointListAlt= Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(wayPointListSaved);
					// A flag test replaces the lookahead check here, so the empty path is kept
					// whatever the next token is.
					if ( !fStrictLogicalExpressions ){
						AddWayNode(ends, 0);
						wayPointListAlt.AddFrom(ends);
					}
					ends.CopyFrom(wayPointListSaved);
					if ( base.CheckLANotToken( ends, 11 ) ){
						AddWayNode(ends, 1);
						expressionGreatLessWayCalc(ends);
						wayPointListAlt.AddFrom(ends);
					}
					ends.MoveFrom(wayPointListAlt);
					return;
				}	finally {
					Helpers.WayPointListCache.Put(wayPointListAlt);
				}
			}	finally {
				Helpers.WayPointListCache.Put(wayPointListSaved);
			}
		}

		/// <summary>
		/// Optional 11 followed by Alt20. The skip path is always kept, so 11 never has to appear.
		/// </summary>
		protected void Opt30(WayPointList ends) {
			if (ends.Count==0)return;
			WayPointList wayPointListSaved= Helpers.WayPointListCache.Get();
			try {
				wayPointListSaved.CopyFrom(ends);
				AddWayNode(wayPointListSaved, 0);
				if ( base.CheckLAToken( ends, 11 ) ){
					AddWayNode(ends, 1);
					base.Expect( ends, 11 );
					Alt20(ends);
				}
				ends.AddFrom(wayPointListSaved);
			}	finally {
				Helpers.WayPointListCache.Put(wayPointListSaved);
			}
		}

		/// <summary>
		/// A comparison expression is always followed. When the next token is 81, 39 or 80, the
		/// same three that Alt24 accepts, a set comparison is also followed.
		/// </summary>
		protected void Alt20(WayPointList ends) {
			if (ends.Count==0)return;
			WayPointList wayPointListSaved= Helpers.WayPointListCache.Get();
			try {
				wayPointListSaved.MoveFrom(ends);
				WayPointList wayPointListAlt= Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(wayPointListSaved);
					AddWayNode(ends, 0);
					expressionCompareWayCalc(ends);
					wayPointListAlt.AddFrom(ends);
					ends.CopyFrom(wayPointListSaved);
					if ( base.CheckLAToken( ends, 81, 39, 80 ) ){
						AddWayNode(ends, 1);
						expressionCompWithSetWayCalc(ends);
						wayPointListAlt.AddFrom(ends);
					}
					ends.MoveFrom(wayPointListAlt);
					return;
				}	finally {
					Helpers.WayPointListCache.Put(wayPointListAlt);
				}
			}	finally {
				Helpers.WayPointListCache.Put(wayPointListSaved);
			}
		}

		/// <summary>
		/// Same shape as Alt19 for tokens 12 and 13. The empty branch is allowed only in non-strict
		/// mode, and expressionLogicalWayCalc is walked only when neither 12 nor 13 is next.
		/// </summary>
		protected void Alt21(WayPointList ends) {
			if (ends.Count==0)return;
			WayPointList wayPointListSaved= Helpers.WayPointListCache.Get();
			try {
				wayPointListSaved.MoveFrom(ends);
				WayPointList wayPointListAlt= Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(wayPointListSaved);
					if ( !fStrictLogicalExpressions ){
						AddWayNode(ends, 0);
						wayPointListAlt.AddFrom(ends);
					}
					ends.CopyFrom(wayPointListSaved);
					if ( base.CheckLANotToken( ends, 12, 13 ) ){
						AddWayNode(ends, 1);
						expressionLogicalWayCalc(ends);
						wayPointListAlt.AddFrom(ends);
					}
					ends.MoveFrom(wayPointListAlt);
					return;
				}	finally {
					Helpers.WayPointListCache.Put(wayPointListAlt);
				}
			}	finally {
				Helpers.WayPointListCache.Put(wayPointListSaved);
			}
		}

		/// <summary>
		/// Optional 12 or 13 (Alt22) followed by Alt23. Without either token only the skip path
		/// continues.
		/// </summary>
		protected void Opt31(WayPointList ends) {
			if (ends.Count==0)return;
			WayPointList wayPointListSaved= Helpers.WayPointListCache.Get();
			try {
				wayPointListSaved.CopyFrom(ends);
				AddWayNode(wayPointListSaved, 0);
				if ( base.CheckLAToken( ends, 13, 12 ) ){
					AddWayNode(ends, 1);
					Alt22(ends);
					Alt23(ends);
				}
				ends.AddFrom(wayPointListSaved);
			}	finally {
				Helpers.WayPointListCache.Put(wayPointListSaved);
			}
		}

		/// <summary>
		/// Exactly one of 12 or 13, consumed here. The two checks are disjoint.
		/// </summary>
		protected void Alt22(WayPointList ends) {
			if (ends.Count==0)return;
			WayPointList wayPointListSaved= Helpers.WayPointListCache.Get();
			try {
				wayPointListSaved.MoveFrom(ends);
				WayPointList wayPointListAlt= Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(wayPointListSaved);
					if ( base.CheckLAToken( ends, 12 ) ){
						AddWayNode(ends, 0);
						base.Expect( ends, 12 );
						wayPointListAlt.AddFrom(ends);
					}
					ends.CopyFrom(wayPointListSaved);
					if ( base.CheckLAToken( ends, 13 ) ){
						AddWayNode(ends, 1);
						base.Expect( ends, 13 );
						wayPointListAlt.AddFrom(ends);
					}
					ends.MoveFrom(wayPointListAlt);
					return;
				}	finally {
					Helpers.WayPointListCache.Put(wayPointListAlt);
				}
			}	finally {
				Helpers.WayPointListCache.Put(wayPointListSaved);
			}
		}

		/// <summary>
		/// Like Alt20 but with expressionLogicalWayCalc as the always-taken branch. The set
		/// comparison is also followed when 81, 39 or 80 is next.
		/// </summary>
		protected void Alt23(WayPointList ends) {
			if (ends.Count==0)return;
			WayPointList wayPointListSaved= Helpers.WayPointListCache.Get();
			try {
				wayPointListSaved.MoveFrom(ends);
				WayPointList wayPointListAlt= Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(wayPointListSaved);
					AddWayNode(ends, 0);
					expressionLogicalWayCalc(ends);
					wayPointListAlt.AddFrom(ends);
					ends.CopyFrom(wayPointListSaved);
					if ( base.CheckLAToken( ends, 81, 39, 80 ) ){
						AddWayNode(ends, 1);
						expressionCompWithSetWayCalc(ends);
						wayPointListAlt.AddFrom(ends);
					}
					ends.MoveFrom(wayPointListAlt);
					return;
				}	finally {
					Helpers.WayPointListCache.Put(wayPointListAlt);
				}
			}	finally {
				Helpers.WayPointListCache.Put(wayPointListSaved);
			}
		}

		/// <summary>
		/// Exactly one of 39, 80 or 81, each consumed by its own branch.
		/// </summary>
		protected void Alt24(WayPointList ends) {
			if (ends.Count==0)return;
			WayPointList wayPointListSaved= Helpers.WayPointListCache.Get();
			try {
				wayPointListSaved.MoveFrom(ends);
				WayPointList wayPointListAlt= Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(wayPointListSaved);
					if ( base.CheckLAToken( ends, 39 ) ){
						AddWayNode(ends, 0);
						base.Expect( ends, 39 );
						wayPointListAlt.AddFrom(ends);
					}
					ends.CopyFrom(wayPointListSaved);
					if ( base.CheckLAToken( ends, 80 ) ){
						AddWayNode(ends, 1);
						base.Expect( ends, 80 );
						wayPointListAlt.AddFrom(ends);
					}
					ends.CopyFrom(wayPointListSaved);
					if ( base.CheckLAToken( ends, 81 ) ){
						AddWayNode(ends, 2);
						base.Expect( ends, 81 );
						wayPointListAlt.AddFrom(ends);
					}
					ends.MoveFrom(wayPointListAlt);
					return;
				}	finally {
					Helpers.WayPointListCache.Put(wayPointListAlt);
				}
			}	finally {
				Helpers.WayPointListCache.Put(wayPointListSaved);
			}
		}

		/// <summary>
		/// Either an expression or a subselect. 40 is in both check sets, so on 40 both branches
		/// are followed until later tokens separate them.
		/// </summary>
		protected void Alt25(WayPointList ends) {
			if (ends.Count==0)return;
			WayPointList wayPointListSaved= Helpers.WayPointListCache.Get();
			try {
				wayPointListSaved.MoveFrom(ends);
				WayPointList wayPointListAlt= Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(wayPointListSaved);
					if ( base.CheckLAToken( ends, 10, 191, 144, 187, 206, 166, 174, 18, 64, 63, 181, 188, 1, 77, 186, 76, 168, 163, 86, 22, 83, 17, 23, 157, 209, 8, 202, 178, 169, 176, 21, 6, 40, 196, 156, 200, 193, 198, 210, 162, 11, 173, 4, 13, 207, 66, 15, 177, 20, 92, 175, 190, 19, 3, 183, 204, 2, 24, 197, 179, 72, 192, 79, 172, 171, 89, 75, 41, 195, 194, 184, 211, 170, 78, 7, 67, 185, 93, 199, 73, 180, 91, 9, 71, 164, 65, 16, 208, 212, 167, 85, 51, 90, 182, 88, 189, 201, 165, 203, 12, 205, 5, 14, 87, 94 ) ){
						AddWayNode(ends, 0);
						expressionWayCalc(ends);
						wayPointListAlt.AddFrom(ends);
					}
					ends.CopyFrom(wayPointListSaved);
					if ( base.CheckLAToken( ends, 48, 40 ) ){
						AddWayNode(ends, 1);
						subSelectStatementWayCalc(ends);
						wayPointListAlt.AddFrom(ends);
					}
					ends.MoveFrom(wayPointListAlt);
					return;
				}	finally {
					Helpers.WayPointListCache.Put(wayPointListAlt);
				}
			}	finally {
				Helpers.WayPointListCache.Put(wayPointListSaved);
			}
		}

		/// <summary>
		/// The between branch is always followed. On 40 the overlaps branch is also taken, and 40
		/// is in the like branch's set too. A leading 40 therefore keeps all three outcomes.
		/// </summary>
		protected void Alt26(WayPointList ends) {
			if (ends.Count==0)return;
			WayPointList wayPointListSaved= Helpers.WayPointListCache.Get();
			try {
				wayPointListSaved.MoveFrom(ends);
				WayPointList wayPointListAlt= Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(wayPointListSaved);
					AddWayNode(ends, 0);
					expressionBetweenWayCalc(ends);
					wayPointListAlt.AddFrom(ends);
					ends.CopyFrom(wayPointListSaved);
					if ( base.CheckLAToken( ends, 40 ) ){
						AddWayNode(ends, 1);
						expressionOvelapsWayCalc(ends);
						wayPointListAlt.AddFrom(ends);
					}
					ends.CopyFrom(wayPointListSaved);
					if ( base.CheckLAToken( ends, 10, 191, 144, 187, 206, 166, 174, 18, 65, 207, 196, 181, 188, 1, 77, 186, 76, 168, 163, 86, 22, 83, 17, 157, 209, 8, 202, 178, 169, 176, 21, 6, 40, 3, 156, 200, 193, 198, 210, 162, 51, 173, 4, 13, 11, 66, 15, 177, 20, 92, 175, 190, 19, 204, 183, 2, 79, 197, 179, 72, 192, 172, 171, 89, 75, 195, 194, 184, 211, 170, 78, 7, 67, 185, 93, 73, 180, 91, 9, 71, 164, 199, 16, 208, 212, 167, 85, 90, 182, 88, 189, 201, 165, 203, 12, 205, 5, 14, 87, 94 ) ){
						AddWayNode(ends, 2);
						expressionLikeWayCalc(ends);
						wayPointListAlt.AddFrom(ends);
					}
					ends.MoveFrom(wayPointListAlt);
					return;
				}	finally {
					Helpers.WayPointListCache.Put(wayPointListAlt);
				}
			}	finally {
				Helpers.WayPointListCache.Put(wayPointListSaved);
			}
		}

		/// <summary>
		/// In non-strict mode an empty branch is kept. The expressionInWayCalc branch has no check
		/// and is always followed.
		/// </summary>
		protected void Alt27(WayPointList ends) {
			if (ends.Count==0)return;
			WayPointList wayPointListSaved= Helpers.WayPointListCache.Get();
			try {
				wayPointListSaved.MoveFrom(ends);
				WayPointList wayPointListAlt= Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(wayPointListSaved);
					if ( !fStrictLogicalExpressions ){
						AddWayNode(ends, 0);
						wayPointListAlt.AddFrom(ends);
					}
					ends.CopyFrom(wayPointListSaved);
					AddWayNode(ends, 1);
					expressionInWayCalc(ends);
					wayPointListAlt.AddFrom(ends);
					ends.MoveFrom(wayPointListAlt);
					return;
				}	finally {
					Helpers.WayPointListCache.Put(wayPointListAlt);
				}
			}	finally {
				Helpers.WayPointListCache.Put(wayPointListSaved);
			}
		}

		/// <summary>
		/// Repeats optional 65, then 23, an operand, 64 and a second operand, keeping an exit after
		/// each complete group. The check accepts 65 or 23 because Opt32 may consume nothing.
		/// </summary>
		protected void Iter11(WayPointList ends) {
			if (ends.Count==0)return;
			WayPointList wayPointListSaved= Helpers.WayPointListCache.Get();
			try {
				wayPointListSaved.CopyFrom(ends);
				AddWayNode(wayPointListSaved, 0);
				do {
					if ( base.CheckLAToken( ends, 65, 23 ) ){
						AddWayNode(ends, 1);
						Opt32(ends);
						// Reached from both Opt32 paths, so 23 is required whether 65 appeared or
						// not.
						base.Expect( ends, 23 );
						expressionOperWayCalc(ends);
						base.Expect( ends, 64 );
						expressionOperWayCalc(ends);
						ListAddWithWayNode(wayPointListSaved, ends, 0);
					}
				}	while (ends.Count!=0);
				ends.MoveFrom(wayPointListSaved);
			}	finally {
				Helpers.WayPointListCache.Put(wayPointListSaved);
			}
		}

		/// <summary>
		/// Optional 65. The skip path is tagged only when 23 follows, the token Iter11 expects
		/// next.
		/// </summary>
		protected void Opt32(WayPointList ends) {
			if (ends.Count==0)return;
			WayPointList wayPointListSaved= Helpers.WayPointListCache.Get();
			try {
				wayPointListSaved.CopyFrom(ends);
				if ( base.CheckLAToken( wayPointListSaved, 23 ) ){
					AddWayNode(wayPointListSaved, 0);
				}
				if ( base.CheckLAToken( ends, 65 ) ){
					AddWayNode(ends, 1);
					base.Expect( ends, 65 );
				}
				ends.AddFrom(wayPointListSaved);
			}	finally {
				Helpers.WayPointListCache.Put(wayPointListSaved);
			}
		}

		/// <summary>
		/// The empty branch needs both non-strict mode and a next token of 66, 65, 22 or 67. All
		/// four are also in the operand branch's set, so such a token keeps both paths.
		/// </summary>
		protected void Alt28(WayPointList ends) {
			if (ends.Count==0)return;
			WayPointList wayPointListSaved= Helpers.WayPointListCache.Get();
			try {
				wayPointListSaved.MoveFrom(ends);
				WayPointList wayPointListAlt= Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(wayPointListSaved);
					if ( !fStrictLogicalExpressions && base.CheckLAToken( ends, 66, 65, 22, 67 ) ){
						AddWayNode(ends, 0);
						wayPointListAlt.AddFrom(ends);
					}
					ends.CopyFrom(wayPointListSaved);
					if ( base.CheckLAToken( ends, 10, 191, 144, 187, 206, 166, 174, 18, 65, 181, 188, 1, 77, 186, 76, 168, 163, 86, 22, 83, 17, 157, 209, 8, 202, 178, 169, 176, 21, 6, 40, 196, 156, 200, 193, 198, 210, 162, 11, 173, 4, 13, 207, 66, 15, 177, 20, 92, 175, 190, 19, 3, 183, 204, 2, 79, 197, 179, 72, 192, 172, 171, 89, 75, 195, 194, 184, 211, 170, 78, 7, 67, 185, 93, 73, 180, 91, 9, 71, 164, 199, 16, 208, 212, 167, 85, 51, 90, 182, 88, 189, 201, 165, 203, 12, 205, 5, 14, 87, 94 ) ){
						AddWayNode(ends, 1);
						expressionOperWayCalc(ends);
						wayPointListAlt.AddFrom(ends);
					}
					ends.MoveFrom(wayPointListAlt);
					return;
				}	finally {
					Helpers.WayPointListCache.Put(wayPointListAlt);
				}
			}	finally {
				Helpers.WayPointListCache.Put(wayPointListSaved);
			}
		}

		/// <summary>
		/// Optional 65. The skip path is tagged only when the next token is 66, 22 or 67, and it is
		/// appended to ends either way.
		/// </summary>
		protected void Opt33(WayPointList ends) {
			if (ends.Count==0)return;
			WayPointList wayPointListSaved= Helpers.WayPointListCache.Get();
			try {
				wayPointListSaved.CopyFrom(ends);
				if ( base.CheckLAToken( wayPointListSaved, 66, 22, 67 ) ){
					AddWayNode(wayPointListSaved, 0);
				}
				if ( base.CheckLAToken( ends, 65 ) ){
					AddWayNode(ends, 1);
					base.Expect( ends, 65 );
				}
				ends.AddFrom(wayPointListSaved);
			}	finally {
				Helpers.WayPointListCache.Put(wayPointListSaved);
			}
		}
	}
}
