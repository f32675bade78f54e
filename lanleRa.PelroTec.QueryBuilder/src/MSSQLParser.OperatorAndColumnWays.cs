namespace lanleRa.PelroTec.QueryBuilder
{
    internal partial class MSSQLParser : BaseParser
    {
        /// This nonterminal is erased in the parse tree
		/// when only one of its possible subtree doesn't denote 
		/// the empty string. It may save you some space. However, the
		/// programmer is responsible for the management between a tree 
		/// leaf and a tree node. It is a meta node. For example, if the 
		/// rule node is :
		///    'Exp = Exp t1 Term | Term ;'
		/// a new Term will be: 
		///   'Term#3#Factor#1#9' ==> 
		/// |
		/// meta nodes
		/// |
		/// 'Term#1#Term#3#Factor#1#9'
		protected void Alt26(WayPointList ends)
		{WayPointList localEnds;
			// An empty path set means no grammar path is still alive, so there is nothing to
			// extend and the caller's empty list is left as it is.
			if (ends.Count == 0) {
				return;
			}
			// Lists come from a shared cache and go back in the finally blocks, so every Get here
			// has a matching Put even when Expect or a nested call throws.
			WayPointList initialEnds = Helpers.WayPointListCache.Get();
			
			try
			{
				// The incoming paths are moved aside, so each alternative below can start again
				// from the same set and their results can be merged afterwards.
				initialEnds.MoveFrom(ends);
				// Survivors of every alternative collect here. Several alternatives may match the
				// same lookahead, and all of their paths are kept rather than only the first.
				localEnds = Helpers.WayPointListCache.Get();
				try
				{
					// Reset before every branch, because the branch before it has already changed
					// ends through AddWayNode and Expect. Dropping one of these resets would make
					// the next branch start from the previous branch's paths.
					ends.CopyFrom(initialEnds);
					if (CheckLAToken(ends, new int[] { 223}))
					{
						// The number passed to AddWayNode is the index of the alternative in this
						// rule, from 0 to 8 here. Reordering the branches changes the recorded
						// path.
						AddWayNode(ends, 0);
						Expect(ends, 223);
						localEnds.AddFrom(ends);
					}
					
					ends.CopyFrom(initialEnds);
					if (CheckLAToken(ends, new int[] { 321}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 321);
						localEnds.AddFrom(ends);
					}
					
					ends.CopyFrom(initialEnds);
					if (CheckLAToken(ends, new int[] { 322}))
					{
						AddWayNode(ends, 2);
						Expect(ends, 322);
						localEnds.AddFrom(ends);
					}
					
					ends.CopyFrom(initialEnds);
					if (CheckLAToken(ends, new int[] { 323}))
					{
						AddWayNode(ends, 3);
						Expect(ends, 323);
						localEnds.AddFrom(ends);
					}
					
					ends.CopyFrom(initialEnds);
					if (CheckLAToken(ends, new int[] { 324}))
					{
						AddWayNode(ends, 4);
						Expect(ends, 324);
						localEnds.AddFrom(ends);
					}
					
					ends.CopyFrom(initialEnds);
					if (CheckLAToken(ends, new int[] { 325}))
					{
						AddWayNode(ends, 5);
						Expect(ends, 325);
						localEnds.AddFrom(ends);
					}
					
					ends.CopyFrom(initialEnds);
					if (CheckLAToken(ends, new int[] { 326}))
					{
						AddWayNode(ends, 6);
						Expect(ends, 326);
						localEnds.AddFrom(ends);
					}
					
					ends.CopyFrom(initialEnds);
					if (CheckLAToken(ends, new int[] { 327}))
					{
						AddWayNode(ends, 7);
						Expect(ends, 327);
						localEnds.AddFrom(ends);
					}
					
					ends.CopyFrom(initialEnds);
					if (CheckLAToken(ends, new int[] { 328}))
					{
						AddWayNode(ends, 8);
						Expect(ends, 328);
						localEnds.AddFrom(ends);
					}
					
				// The merged survivors become the result. If no token matched, ends comes back
				// empty and callers return at once on their own empty checks.
				ends.MoveFrom(localEnds);
				
				}
				finally
				{
						Helpers.WayPointListCache.Put(localEnds);
				}
			}
			finally
			{
					Helpers.WayPointListCache.Put(initialEnds);
			}
		}
		
		/// This nonterminal is erased in the parse tree
		/// when only one of its possible subtree doesn't denote 
		/// the empty string. It may save you some space. However, the
		/// programmer is responsible for the management between a tree 
		/// leaf and a tree node. It is a meta node. For example, if the 
		/// rule node is :
		///    'Exp = Exp t1 Term | Term ;'
		/// a new Term will be: 
		///   'Term#3#Factor#1#9' ==> 
		/// |
		/// meta nodes
		/// |
		/// 'Term#1#Term#3#Factor#1#9'
		protected void Alt27(WayPointList ends)
		{WayPointList localEnds;
			// No live paths means no work, and the empty list is passed back unchanged.
			if (ends.Count == 0) {
				return;
			}
			WayPointList initialEnds = Helpers.WayPointListCache.Get();
			
			try
			{
				// This follows the same branch-and-merge pattern as Alt26, with three single-token
				// alternatives.
				initialEnds.MoveFrom(ends);
				localEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(initialEnds);
					if (CheckLAToken(ends, new int[] { 25}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 25);
						localEnds.AddFrom(ends);
					}
					
					ends.CopyFrom(initialEnds);
					if (CheckLAToken(ends, new int[] { 113}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 113);
						localEnds.AddFrom(ends);
					}
					
					ends.CopyFrom(initialEnds);
					if (CheckLAToken(ends, new int[] { 34}))
					{
						AddWayNode(ends, 2);
						Expect(ends, 34);
						localEnds.AddFrom(ends);
					}
					
				// Only paths that consumed one of the three tokens remain.
				ends.MoveFrom(localEnds);
				
				}
				finally
				{
						Helpers.WayPointListCache.Put(localEnds);
				}
			}
			finally
			{
					Helpers.WayPointListCache.Put(initialEnds);
			}
		}
		
		/// This nonterminal is erased in the parse tree
		/// when only one of its possible subtree doesn't denote 
		/// the empty string. It may save you some space. However, the
		/// programmer is responsible for the management between a tree 
		/// leaf and a tree node. It is a meta node. For example, if the 
		/// rule node is :
		///    'Exp = Exp t1 Term | Term ;'
		/// a new Term will be: 
		///   'Term#3#Factor#1#9' ==> 
		/// |
		/// meta nodes
		/// |
		/// 'Term#1#Term#3#Factor#1#9'
		protected void Opt30(WayPointList ends)
		{if (ends.Count == 0) {
				// No live paths means nothing to extend, whether or not the part is present.
				return;
			}
			WayPointList initialEnds = Helpers.WayPointListCache.Get();
			
			try
			{
				// Copied, not moved: initialEnds keeps the paths that skip the optional part,
				// while ends goes on to try the present form. Both are joined at the end.
				initialEnds.CopyFrom(ends);
				// This lookahead is the set of tokens that may follow when the optional part is
				// absent. Where it matches, the skip path is marked as choice 0.
				if (CheckLAToken(initialEnds, new int[] { 278, 221, 18, 214, 200, 20, 204, 21, 216, 9, 262, 276, 273, 206, 207, 19, 280, 201, 4, 219, 284, 281, 282, 78, 218, 86, 16, 208, 14, 272, 259, 213, 13, 319, 210, 10, 220, 202, 283, 212, 217, 222, 5, 215, 209, 268, 17, 211, 88, 124, 186, 11, 274, 271, 205, 15, 203, 12, 279, 320}
				))
				{
					AddWayNode(initialEnds, 0);
				}
				
				// This set differs from the one above, for example by containing 285, which is the
				// token the present form must end with. The two sets are kept separately and are
				// not interchangeable.
				if (CheckLAToken(ends, new int[] { 278, 221, 18, 214, 200, 20, 204, 21, 216, 9, 262, 276, 273, 206, 207, 19, 280, 201, 4, 219, 284, 281, 282, 78, 218, 16, 208, 14, 272, 259, 213, 13, 319, 210, 10, 220, 202, 283, 212, 217, 222, 5, 215, 209, 268, 17, 211, 285, 124, 186, 11, 274, 271, 205, 15, 203, 12, 279, 320}
				))
				{
					AddWayNode(ends, 1);
					// The nested optional qualifier parts are parsed before the identifier. This
					// gives the chain of name parts that each end with token 285.
					Opt31(ends);
					identifierWayCalc(ends);
					// The present form always ends with token 285. Paths that do not reach it drop
					// out of ends.
					Expect(ends, 285);
				}
				
				// The result is the union of the skip paths and the present-form paths, so an
				// ambiguous prefix keeps both readings alive.
				ends.AddFrom(initialEnds);
			}
			finally
			{
					Helpers.WayPointListCache.Put(initialEnds);
			}
		}
		
		/// This nonterminal is erased in the parse tree
		/// when only one of its possible subtree doesn't denote 
		/// the empty string. It may save you some space. However, the
		/// programmer is responsible for the management between a tree 
		/// leaf and a tree node. It is a meta node. For example, if the 
		/// rule node is :
		///    'Exp = Exp t1 Term | Term ;'
		/// a new Term will be: 
		///   'Term#3#Factor#1#9' ==> 
		/// |
		/// meta nodes
		/// |
		/// 'Term#1#Term#3#Factor#1#9'
		protected void Opt31(WayPointList ends)
		{if (ends.Count == 0) {
				return;
			}
			WayPointList initialEnds = Helpers.WayPointListCache.Get();
			
			try
			{
				// This follows the same optional pattern as Opt30. Copying keeps the skip paths
				// apart from the paths that take the optional part.
				initialEnds.CopyFrom(ends);
				if (CheckLAToken(initialEnds, new int[] { 278, 221, 18, 214, 200, 20, 204, 21, 216, 9, 262, 276, 273, 206, 207, 19, 280, 201, 4, 219, 284, 281, 282, 78, 218, 16, 208, 14, 272, 259, 213, 13, 319, 210, 10, 220, 202, 283, 212, 217, 222, 5, 215, 209, 268, 17, 211, 124, 186, 11, 274, 271, 205, 15, 203, 12, 279, 320}
				))
				{
					AddWayNode(initialEnds, 0);
				}
				
				// The present form nests one level further through Opt32, and then expects an
				// Alt30 name part and token 285.
				if (CheckLAToken(ends, new int[] { 278, 221, 18, 214, 200, 20, 204, 21, 216, 9, 262, 276, 273, 206, 207, 19, 280, 201, 4, 219, 284, 281, 282, 78, 218, 16, 208, 14, 272, 259, 213, 13, 319, 210, 10, 220, 202, 283, 212, 217, 222, 5, 215, 209, 268, 17, 211, 285, 124, 186, 11, 274, 271, 205, 15, 203, 12, 279, 320}
				))
				{
					AddWayNode(ends, 1);
					Opt32(ends);
					Alt30(ends);
					// Each nesting level adds one more part that ends with 285. Opt30 to Opt33
					// together allow several levels of qualifier before the final identifier.
					Expect(ends, 285);
				}
				
				// Skip paths and taken paths are joined, so every qualifier level stays optional.
				ends.AddFrom(initialEnds);
			}
			finally
			{
					Helpers.WayPointListCache.Put(initialEnds);
			}
		}
		
		/// This nonterminal is erased in the parse tree
		/// when only one of its possible subtree doesn't denote 
		/// the empty string. It may save you some space. However, the
		/// programmer is responsible for the management between a tree 
		/// leaf and a tree node. It is a meta node. For example, if the 
		/// rule node is :
		///    'Exp = Exp t1 Term | Term ;'
		/// a new Term will be: 
		///   'Term#3#Factor#1#9' ==> 
		/// |
		/// meta nodes
		/// |
		/// 'Term#1#Term#3#Factor#1#9'
		protected void Opt32(WayPointList ends)
		{if (ends.Count == 0) {
				return;
			}
			WayPointList initialEnds = Helpers.WayPointListCache.Get();
			
			try
			{
				// This follows the same optional pattern, one level deeper than Opt31.
				initialEnds.CopyFrom(ends);
				if (CheckLAToken(initialEnds, new int[] { 278, 221, 18, 214, 200, 20, 204, 21, 216, 9, 262, 276, 273, 206, 207, 19, 280, 201, 4, 219, 284, 281, 282, 78, 218, 16, 208, 14, 272, 259, 213, 13, 319, 210, 10, 220, 202, 283, 212, 217, 222, 5, 215, 209, 268, 17, 211, 285, 124, 186, 11, 274, 271, 205, 15, 203, 12, 279, 320}
				))
				{
					AddWayNode(initialEnds, 0);
				}
				
				if (CheckLAToken(ends, new int[] { 278, 221, 18, 214, 200, 20, 204, 21, 216, 9, 262, 276, 273, 206, 207, 19, 280, 201, 4, 219, 284, 281, 282, 78, 218, 16, 208, 14, 272, 259, 213, 13, 319, 210, 10, 220, 202, 283, 212, 217, 222, 5, 215, 209, 268, 17, 211, 285, 124, 186, 11, 274, 271, 205, 15, 203, 12, 279, 320}
				))
				{
					AddWayNode(ends, 1);
					Opt33(ends);
					Alt29(ends);
					// This level also has to close with token 285.
					Expect(ends, 285);
				}
				
				ends.AddFrom(initialEnds);
			}
			finally
			{
					Helpers.WayPointListCache.Put(initialEnds);
			}
		}
		
		/// This nonterminal is erased in the parse tree
		/// when only one of its possible subtree doesn't denote 
		/// the empty string. It may save you some space. However, the
		/// programmer is responsible for the management between a tree 
		/// leaf and a tree node. It is a meta node. For example, if the 
		/// rule node is :
		///    'Exp = Exp t1 Term | Term ;'
		/// a new Term will be: 
		///   'Term#3#Factor#1#9' ==> 
		/// |
		/// meta nodes
		/// |
		/// 'Term#1#Term#3#Factor#1#9'
		protected void Opt33(WayPointList ends)
		{if (ends.Count == 0) {
				return;
			}
			WayPointList initialEnds = Helpers.WayPointListCache.Get();
			
			try
			{
				// This is the innermost optional level. Its present form has only an Alt28 part
				// and token 285, with no further nesting.
				initialEnds.CopyFrom(ends);
				if (CheckLAToken(initialEnds, new int[] { 278, 221, 18, 214, 200, 20, 204, 21, 216, 9, 262, 276, 273, 206, 207, 19, 280, 201, 4, 219, 284, 281, 282, 78, 218, 16, 208, 14, 272, 259, 213, 13, 319, 210, 10, 220, 202, 283, 212, 217, 222, 5, 215, 209, 268, 17, 211, 285, 124, 186, 11, 274, 271, 205, 15, 203, 12, 279, 320}
				))
				{
					AddWayNode(initialEnds, 0);
				}
				
				if (CheckLAToken(ends, new int[] { 278, 221, 18, 214, 200, 20, 204, 21, 216, 9, 262, 276, 273, 206, 207, 19, 280, 201, 4, 219, 284, 281, 282, 78, 218, 16, 208, 14, 272, 259, 213, 13, 319, 210, 10, 220, 202, 283, 212, 217, 222, 5, 215, 209, 268, 17, 211, 285, 124, 186, 11, 274, 271, 205, 15, 203, 12, 279, 320}
				))
				{
					AddWayNode(ends, 1);
					Alt28(ends);
					// After Alt28, token 285 is required, so this level is taken only when a 285
					// follows.
					Expect(ends, 285);
				}
				
				ends.AddFrom(initialEnds);
			}
			finally
			{
					Helpers.WayPointListCache.Put(initialEnds);
			}
		}
		
		/// This nonterminal is erased in the parse tree
		/// when only one of its possible subtree doesn't denote 
		/// the empty string. It may save you some space. However, the
		/// programmer is responsible for the management between a tree 
		/// leaf and a tree node. It is a meta node. For example, if the 
		/// rule node is :
		///    'Exp = Exp t1 Term | Term ;'
		/// a new Term will be: 
		///   'Term#3#Factor#1#9' ==> 
		/// |
		/// meta nodes
		/// |
		/// 'Term#1#Term#3#Factor#1#9'
		protected void Alt28(WayPointList ends)
		{WayPointList localEnds;
			if (ends.Count == 0) {
				return;
			}
			WayPointList initialEnds = Helpers.WayPointListCache.Get();
			
			try
			{
				// The name part is either an identifier or empty. The empty choice allows
				// consecutive 285 tokens with nothing between them.
				initialEnds.MoveFrom(ends);
				localEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(initialEnds);
					if (CheckLAToken(ends, new int[] { 278, 221, 18, 214, 200, 20, 204, 21, 216, 9, 262, 276, 273, 206, 207, 19, 280, 201, 4, 219, 284, 281, 282, 78, 218, 16, 208, 14, 272, 259, 213, 13, 319, 210, 10, 220, 202, 283, 212, 217, 222, 5, 215, 209, 268, 17, 211, 124, 186, 11, 274, 271, 205, 15, 203, 12, 279, 320}
					))
					{
						AddWayNode(ends, 0);
						identifierWayCalc(ends);
						localEnds.AddFrom(ends);
					}
					
					ends.CopyFrom(initialEnds);
					// On lookahead 285 nothing is consumed here. This only records choice 1, and
					// the 285 itself is expected by the caller.
					if (CheckLAToken(ends, new int[] { 285}))
					{
						AddWayNode(ends, 1);
						localEnds.AddFrom(ends);
					}
					
				// Both the identifier path and the empty path survive when they both apply.
				ends.MoveFrom(localEnds);
				
				}
				finally
				{
						Helpers.WayPointListCache.Put(localEnds);
				}
			}
			finally
			{
					Helpers.WayPointListCache.Put(initialEnds);
			}
		}
		
		/// This nonterminal is erased in the parse tree
		/// when only one of its possible subtree doesn't denote 
		/// the empty string. It may save you some space. However, the
		/// programmer is responsible for the management between a tree 
		/// leaf and a tree node. It is a meta node. For example, if the 
		/// rule node is :
		///    'Exp = Exp t1 Term | Term ;'
		/// a new Term will be: 
		///   'Term#3#Factor#1#9' ==> 
		/// |
		/// meta nodes
		/// |
		/// 'Term#1#Term#3#Factor#1#9'
		protected void Alt29(WayPointList ends)
		{WayPointList localEnds;
			if (ends.Count == 0) {
				return;
			}
			WayPointList initialEnds = Helpers.WayPointListCache.Get();
			
			try
			{
				// This has the same two choices as Alt28: an identifier, or an empty part when 285
				// comes next.
				initialEnds.MoveFrom(ends);
				localEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(initialEnds);
					if (CheckLAToken(ends, new int[] { 278, 221, 18, 214, 200, 20, 204, 21, 216, 9, 262, 276, 273, 206, 207, 19, 280, 201, 4, 219, 284, 281, 282, 78, 218, 16, 208, 14, 272, 259, 213, 13, 319, 210, 10, 220, 202, 283, 212, 217, 222, 5, 215, 209, 268, 17, 211, 124, 186, 11, 274, 271, 205, 15, 203, 12, 279, 320}
					))
					{
						AddWayNode(ends, 0);
						identifierWayCalc(ends);
						localEnds.AddFrom(ends);
					}
					
					ends.CopyFrom(initialEnds);
					// This consumes nothing, and the following 285 is left for the caller.
					if (CheckLAToken(ends, new int[] { 285}))
					{
						AddWayNode(ends, 1);
						localEnds.AddFrom(ends);
					}
					
				ends.MoveFrom(localEnds);
				
				}
				finally
				{
						Helpers.WayPointListCache.Put(localEnds);
				}
			}
			finally
			{
					Helpers.WayPointListCache.Put(initialEnds);
			}
		}
		
		/// This nonterminal is erased in the parse tree
		/// when only one of its possible subtree doesn't denote 
		/// the empty string. It may save you some space. However, the
		/// programmer is responsible for the management between a tree 
		/// leaf and a tree node. It is a meta node. For example, if the 
		/// rule node is :
		///    'Exp = Exp t1 Term | Term ;'
		/// a new Term will be: 
		///   'Term#3#Factor#1#9' ==> 
		/// |
		/// meta nodes
		/// |
		/// 'Term#1#Term#3#Factor#1#9'
		protected void Alt30(WayPointList ends)
		{WayPointList localEnds;
			if (ends.Count == 0) {
				return;
			}
			WayPointList initialEnds = Helpers.WayPointListCache.Get();
			
			try
			{
				// This has the same shape as Alt28 and Alt29: an identifier, or an empty part
				// before a 285.
				initialEnds.MoveFrom(ends);
				localEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(initialEnds);
					if (CheckLAToken(ends, new int[] { 278, 221, 18, 214, 200, 20, 204, 21, 216, 9, 262, 276, 273, 206, 207, 19, 280, 201, 4, 219, 284, 281, 282, 78, 218, 16, 208, 14, 272, 259, 213, 13, 319, 210, 10, 220, 202, 283, 212, 217, 222, 5, 215, 209, 268, 17, 211, 124, 186, 11, 274, 271, 205, 15, 203, 12, 279, 320}
					))
					{
						AddWayNode(ends, 0);
						identifierWayCalc(ends);
						localEnds.AddFrom(ends);
					}
					
					ends.CopyFrom(initialEnds);
					// The empty choice is recorded so that the caller's 285 can come straight
					// after the previous one.
					if (CheckLAToken(ends, new int[] { 285}))
					{
						AddWayNode(ends, 1);
						localEnds.AddFrom(ends);
					}
					
				ends.MoveFrom(localEnds);
				
				}
				finally
				{
						Helpers.WayPointListCache.Put(localEnds);
				}
			}
			finally
			{
					Helpers.WayPointListCache.Put(initialEnds);
			}
		}
		
		/// This nonterminal is erased in the parse tree
		/// when only one of its possible subtree doesn't denote 
		/// the empty string. It may save you some space. However, the
		/// programmer is responsible for the management between a tree 
		/// leaf and a tree node. It is a meta node. For example, if the 
		/// rule node is :
		///    'Exp = Exp t1 Term | Term ;'
		/// a new Term will be: 
		///   'Term#3#Factor#1#9' ==> 
		/// |
		/// meta nodes
		/// |
		/// 'Term#1#Term#3#Factor#1#9'
		protected void Alt31(WayPointList ends)
		{WayPointList localEnds;
			if (ends.Count == 0) {
				return;
			}
			WayPointList initialEnds = Helpers.WayPointListCache.Get();
			
			try
			{
				// The three alternatives are an identifier, token 88 and token 86. Each is tried
				// from the same saved paths.
				initialEnds.MoveFrom(ends);
				localEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(initialEnds);
					if (CheckLAToken(ends, new int[] { 278, 221, 18, 214, 200, 20, 204, 21, 216, 9, 262, 276, 273, 206, 207, 19, 280, 201, 4, 219, 284, 281, 282, 78, 218, 16, 208, 14, 272, 259, 213, 13, 319, 210, 10, 220, 202, 283, 212, 217, 222, 5, 215, 209, 268, 17, 211, 124, 186, 11, 274, 271, 205, 15, 203, 12, 279, 320}
					))
					{
						AddWayNode(ends, 0);
						identifierWayCalc(ends);
						localEnds.AddFrom(ends);
					}
					
					ends.CopyFrom(initialEnds);
					// Token 88 and token 86 also appear in the identifier-like lookahead sets
					// elsewhere in this file, so more than one branch can be alive at once here.
					if (CheckLAToken(ends, new int[] { 88}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 88);
						localEnds.AddFrom(ends);
					}
					
					ends.CopyFrom(initialEnds);
					if (CheckLAToken(ends, new int[] { 86}))
					{
						AddWayNode(ends, 2);
						Expect(ends, 86);
						localEnds.AddFrom(ends);
					}
					
				ends.MoveFrom(localEnds);
				
				}
				finally
				{
						Helpers.WayPointListCache.Put(localEnds);
				}
			}
			finally
			{
					Helpers.WayPointListCache.Put(initialEnds);
			}
		}
		
		/// This nonterminal is erased in the parse tree
		/// when only one of its possible subtree doesn't denote 
		/// the empty string. It may save you some space. However, the
		/// programmer is responsible for the management between a tree 
		/// leaf and a tree node. It is a meta node. For example, if the 
		/// rule node is :
		///    'Exp = Exp t1 Term | Term ;'
		/// a new Term will be: 
		///   'Term#3#Factor#1#9' ==> 
		/// |
		/// meta nodes
		/// |
		/// 'Term#1#Term#3#Factor#1#9'
		protected void Alt32(WayPointList ends)
		{WayPointList localEnds;
			if (ends.Count == 0) {
				return;
			}
			WayPointList initialEnds = Helpers.WayPointListCache.Get();
			
			try
			{
				// There are two single-token alternatives, 8 and 7, and each is tried on a fresh
				// copy of the incoming paths.
				initialEnds.MoveFrom(ends);
				localEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(initialEnds);
					if (CheckLAToken(ends, new int[] { 8}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 8);
						localEnds.AddFrom(ends);
					}
					
					ends.CopyFrom(initialEnds);
					if (CheckLAToken(ends, new int[] { 7}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 7);
						localEnds.AddFrom(ends);
					}
					
				ends.MoveFrom(localEnds);
				
				}
				finally
				{
						Helpers.WayPointListCache.Put(localEnds);
				}
			}
			finally
			{
					Helpers.WayPointListCache.Put(initialEnds);
			}
		}
		
		/// Iteration meta node
		/// 
		///  This production is used to build iteration
		///  node of the following scheme:
		///   A     
		///   |     
		///   --- B 
		///   |   
		///   C   
		/// 
		/// Thus, it generates trees of the form
		/// A#.#B#.#C where `.' denotes
		/// a tree node that cannot be empty.
		/// 
		protected void Iter15(WayPointList ends)
		{if (ends.Count == 0) {
				return;
			}
			// currentEnds collects every path that may stop after any number of repetitions,
			// including zero.
			WayPointList currentEnds = Helpers.WayPointListCache.Get();
			
			try
			{
				currentEnds.CopyFrom(ends);
				// Zero repetitions are always allowed. The incoming paths are marked as the exit
				// choice 0 before the loop.
				AddWayNode(currentEnds, 0);
				do
				{
					// The loop only continues on lookahead 228 or 229. Alt33 then consumes one of
					// them and one more operand is parsed.
					if (CheckLAToken(ends, new int[] { 228, 229}))
					{
						AddWayNode(ends, 1);
						Alt33(ends);
						expressionAddWayCalc(ends);
						// After each repetition, the paths that are still alive are added as
						// further exit points, marked with choice 0.
						ListAddWithWayNode(currentEnds, ends, 0 );
					}
				}
				while (ends.Count != 0);
                // The loop stops once no path can extend any further. The result is all exit
                // points gathered, not the final empty ends.
                ends.MoveFrom(currentEnds);
			}
			finally
			{
					Helpers.WayPointListCache.Put(currentEnds);
			}
		}
		
		/// This nonterminal is erased in the parse tree
		/// when only one of its possible subtree doesn't denote 
		/// the empty string. It may save you some space. However, the
		/// programmer is responsible for the management between a tree 
		/// leaf and a tree node. It is a meta node. For example, if the 
		/// rule node is :
		///    'Exp = Exp t1 Term | Term ;'
		/// a new Term will be: 
		///   'Term#3#Factor#1#9' ==> 
		/// |
		/// meta nodes
		/// |
		/// 'Term#1#Term#3#Factor#1#9'
		protected void Alt33(WayPointList ends)
		{WayPointList localEnds;
			if (ends.Count == 0) {
				return;
			}
			WayPointList initialEnds = Helpers.WayPointListCache.Get();
			
			try
			{
				// There are two single-token alternatives, 228 and 229. These are the tokens that
				// start each repetition in Iter15.
				initialEnds.MoveFrom(ends);
				localEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(initialEnds);
					if (CheckLAToken(ends, new int[] { 228}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 228);
						localEnds.AddFrom(ends);
					}
					
					ends.CopyFrom(initialEnds);
					if (CheckLAToken(ends, new int[] { 229}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 229);
						localEnds.AddFrom(ends);
					}
					
				ends.MoveFrom(localEnds);
				
				}
				finally
				{
						Helpers.WayPointListCache.Put(localEnds);
				}
			}
			finally
			{
					Helpers.WayPointListCache.Put(initialEnds);
			}
		}
		
		/// Iteration meta node
		/// 
		///  This production is used to build iteration
		///  node of the following scheme:
		///   A     
		///   |     
		///   --- B 
		///   |   
		///   C   
		/// 
		/// Thus, it generates trees of the form
		/// A#.#B#.#C where `.' denotes
		/// a tree node that cannot be empty.
		/// 
		protected void Iter16(WayPointList ends)
		{if (ends.Count == 0) {
				return;
			}
			WayPointList currentEnds = Helpers.WayPointListCache.Get();
			
			try
			{
				// This follows the same iteration pattern as Iter15. The incoming paths are kept
				// as the zero-repetition exit.
				currentEnds.CopyFrom(ends);
				AddWayNode(currentEnds, 0);
				do
				{
					// The lookahead tokens 230, 231 and 232 must match the tokens that Alt34
					// accepts. Otherwise a repetition could start and then lose every path.
					if (CheckLAToken(ends, new int[] { 231, 232, 230}))
					{
						AddWayNode(ends, 1);
						Alt34(ends);
						expressionFactorWayCalc(ends);
						ListAddWithWayNode(currentEnds, ends, 0 );
					}
				}
				while (ends.Count != 0);
				
				// Every exit point gathered during the loop is returned.
				ends.MoveFrom(currentEnds);
			}
			finally
			{
					Helpers.WayPointListCache.Put(currentEnds);
			}
		}
		
		/// This nonterminal is erased in the parse tree
		/// when only one of its possible subtree doesn't denote 
		/// the empty string. It may save you some space. However, the
		/// programmer is responsible for the management between a tree 
		/// leaf and a tree node. It is a meta node. For example, if the 
		/// rule node is :
		///    'Exp = Exp t1 Term | Term ;'
		/// a new Term will be: 
		///   'Term#3#Factor#1#9' ==> 
		/// |
		/// meta nodes
		/// |
		/// 'Term#1#Term#3#Factor#1#9'
		protected void Alt34(WayPointList ends)
		{WayPointList localEnds;
			if (ends.Count == 0) {
				return;
			}
			WayPointList initialEnds = Helpers.WayPointListCache.Get();
			
			try
			{
				// There are three single-token alternatives, and each is tried on a fresh copy of
				// the saved paths.
				initialEnds.MoveFrom(ends);
				localEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(initialEnds);
					if (CheckLAToken(ends, new int[] { 230}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 230);
						localEnds.AddFrom(ends);
					}
					
					ends.CopyFrom(initialEnds);
					if (CheckLAToken(ends, new int[] { 231}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 231);
						localEnds.AddFrom(ends);
					}
					
					ends.CopyFrom(initialEnds);
					if (CheckLAToken(ends, new int[] { 232}))
					{
						AddWayNode(ends, 2);
						Expect(ends, 232);
						localEnds.AddFrom(ends);
					}
					
				ends.MoveFrom(localEnds);
				
				}
				finally
				{
						Helpers.WayPointListCache.Put(localEnds);
				}
			}
			finally
			{
					Helpers.WayPointListCache.Put(initialEnds);
			}
		}
		
		/// Iteration meta node
		/// 
		///  This production is used to build iteration
		///  node of the following scheme:
		///   A     
		///   |     
		///   --- B 
		///   |   
		///   C   
		/// 
		/// Thus, it generates trees of the form
		/// A#.#B#.#C where `.' denotes
		/// a tree node that cannot be empty.
		/// 
		protected void Iter17(WayPointList ends)
		{if (ends.Count == 0) {
				return;
			}
			WayPointList currentEnds = Helpers.WayPointListCache.Get();
			
			try
			{
				// This follows the same iteration pattern, with 227, 233 and 234 as the separators
				// that Alt35 consumes.
				currentEnds.CopyFrom(ends);
				AddWayNode(currentEnds, 0);
				do
				{
					if (CheckLAToken(ends, new int[] { 233, 234, 227}))
					{
						AddWayNode(ends, 1);
						Alt35(ends);
						expressionUnaryWayCalc(ends);
						ListAddWithWayNode(currentEnds, ends, 0 );
					}
				}
				while (ends.Count != 0);
				
				// Every exit point gathered during the loop is returned.
				ends.MoveFrom(currentEnds);
			}
			finally
			{
					Helpers.WayPointListCache.Put(currentEnds);
			}
		}
		
		/// This nonterminal is erased in the parse tree
		/// when only one of its possible subtree doesn't denote 
		/// the empty string. It may save you some space. However, the
		/// programmer is responsible for the management between a tree 
		/// leaf and a tree node. It is a meta node. For example, if the 
		/// rule node is :
		///    'Exp = Exp t1 Term | Term ;'
		/// a new Term will be: 
		///   'Term#3#Factor#1#9' ==> 
		/// |
		/// meta nodes
		/// |
		/// 'Term#1#Term#3#Factor#1#9'
		protected void Alt35(WayPointList ends)
		{WayPointList localEnds;
			if (ends.Count == 0) {
				return;
			}
			WayPointList initialEnds = Helpers.WayPointListCache.Get();
			
			try
			{
				// There are three single-token alternatives that mirror the lookahead in Iter17.
				initialEnds.MoveFrom(ends);
				localEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(initialEnds);
					if (CheckLAToken(ends, new int[] { 227}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 227);
						localEnds.AddFrom(ends);
					}
					
					ends.CopyFrom(initialEnds);
					if (CheckLAToken(ends, new int[] { 233}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 233);
						localEnds.AddFrom(ends);
					}
					
					ends.CopyFrom(initialEnds);
					if (CheckLAToken(ends, new int[] { 234}))
					{
						AddWayNode(ends, 2);
						Expect(ends, 234);
						localEnds.AddFrom(ends);
					}

                    ends.MoveFrom(localEnds);

				}
				finally
				{
						Helpers.WayPointListCache.Put(localEnds);
				}
			}
			finally
			{
					Helpers.WayPointListCache.Put(initialEnds);
			}
		}
		
		/// This nonterminal is erased in the parse tree
		/// when only one of its possible subtree doesn't denote 
		/// the empty string. It may save you some space. However, the
		/// programmer is responsible for the management between a tree 
		/// leaf and a tree node. It is a meta node. For example, if the 
		/// rule node is :
		///    'Exp = Exp t1 Term | Term ;'
		/// a new Term will be: 
		///   'Term#3#Factor#1#9' ==> 
		/// |
		/// meta nodes
		/// |
		/// 'Term#1#Term#3#Factor#1#9'
		protected void Alt36(WayPointList ends)
		{WayPointList localEnds;
			if (ends.Count == 0) {
				return;
			}
			WayPointList initialEnds = Helpers.WayPointListCache.Get();
			
			try
			{
				// Choice 0 is a unary prefix followed by a recursive unary expression. Choice 1 is
				// a plain term.
				initialEnds.MoveFrom(ends);
				localEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(initialEnds);
					// Tokens 230 and 231 also start Iter16 repetitions. Here they appear in prefix
					// position, and token 235 is only a prefix.
					if (CheckLAToken(ends, new int[] { 231, 235, 230}))
					{
						AddWayNode(ends, 0);
						Alt37(ends);
						expressionUnaryWayCalc(ends);
						localEnds.AddFrom(ends);
					}
					
					ends.CopyFrom(initialEnds);
					// This large lookahead is every token that can start a term, and it includes
					// 230, 231 and 235 as well. Both choices can therefore survive together.
					if (CheckLAToken(ends, new int[] { 221, 7, 271, 78, 282, 292, 301, 10, 307, 124, 317, 288, 283, 262, 167, 210, 207, 222, 186, 206, 279, 311, 299, 217, 304, 285, 86, 295, 287, 8, 14, 214, 298, 274, 198, 165, 9, 268, 286, 111, 6, 296, 129, 313, 5, 303, 213, 293, 315, 201, 13, 302, 309, 237, 202, 204, 276, 300, 272, 212, 19, 290, 314, 208, 148, 15, 20, 278, 238, 219, 215, 312, 25, 1, 297, 284, 216, 320, 316, 21, 310, 2, 236, 16, 119, 308, 319, 11, 205, 280, 3, 220, 17, 294, 200, 209, 88, 211, 203, 318, 132, 18, 12, 259, 70, 218, 273, 289, 4, 291, 305, 281, 101, 306}
					))
					{
						AddWayNode(ends, 1);
						expressionTermWayCalc(ends);
						localEnds.AddFrom(ends);
					}
					
				ends.MoveFrom(localEnds);
				
				}
				finally
				{
						Helpers.WayPointListCache.Put(localEnds);
				}
			}
			finally
			{
					Helpers.WayPointListCache.Put(initialEnds);
			}
		}
		
		/// This nonterminal is erased in the parse tree
		/// when only one of its possible subtree doesn't denote 
		/// the empty string. It may save you some space. However, the
		/// programmer is responsible for the management between a tree 
		/// leaf and a tree node. It is a meta node. For example, if the 
		/// rule node is :
		///    'Exp = Exp t1 Term | Term ;'
		/// a new Term will be: 
		///   'Term#3#Factor#1#9' ==> 
		/// |
		/// meta nodes
		/// |
		/// 'Term#1#Term#3#Factor#1#9'
		protected void Alt37(WayPointList ends)
		{WayPointList localEnds;
			if (ends.Count == 0) {
				return;
			}
			WayPointList initialEnds = Helpers.WayPointListCache.Get();
			
			try
			{
				// There are three prefix tokens, and each is tried on a fresh copy of the saved
				// paths.
				initialEnds.MoveFrom(ends);
				localEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(initialEnds);
					if (CheckLAToken(ends, new int[] { 231}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 231);
						localEnds.AddFrom(ends);
					}
					
					ends.CopyFrom(initialEnds);
					if (CheckLAToken(ends, new int[] { 230}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 230);
						localEnds.AddFrom(ends);
					}
					
					ends.CopyFrom(initialEnds);
					if (CheckLAToken(ends, new int[] { 235}))
					{
						AddWayNode(ends, 2);
						Expect(ends, 235);
						localEnds.AddFrom(ends);
					}

                    ends.MoveFrom(localEnds);
				}
				finally
				{
						Helpers.WayPointListCache.Put(localEnds);
				}
			}
			finally
			{
					Helpers.WayPointListCache.Put(initialEnds);
			}
		}
		
		/// This nonterminal is erased in the parse tree
		/// when only one of its possible subtree doesn't denote 
		/// the empty string. It may save you some space. However, the
		/// programmer is responsible for the management between a tree 
		/// leaf and a tree node. It is a meta node. For example, if the 
		/// rule node is :
		///    'Exp = Exp t1 Term | Term ;'
		/// a new Term will be: 
		///   'Term#3#Factor#1#9' ==> 
		/// |
		/// meta nodes
		/// |
		/// 'Term#1#Term#3#Factor#1#9'
		protected void Alt38(WayPointList ends)
		{WayPointList localEnds;
			if (ends.Count == 0) {
				return;
			}
			WayPointList initialEnds = Helpers.WayPointListCache.Get();
			
			try
			{
				// This holds every form of a primary term. Several of them share starting tokens,
				// so all matching branches run and their survivors are merged.
				initialEnds.MoveFrom(ends);
				localEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(initialEnds);
					// Both a parenthesised expression and a sub-select start with 198. The two
					// branches are tried, and the tokens that follow decide which paths survive.
					if (CheckLAToken(ends, new int[] { 198}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 198);
						expressionWayCalc(ends);
						// Token 199 closes the parentheses. Paths without it are dropped.
						Expect(ends, 199);
						localEnds.AddFrom(ends);
					}
					
					ends.CopyFrom(initialEnds);
					if (CheckLAToken(ends, new int[] { 293, 132, 294, 312, 297, 3, 308, 6, 101, 311, 304, 2, 309, 306, 313, 314, 7, 316, 286, 300, 292, 302, 305, 289, 303, 290, 148, 318, 287, 298, 129, 296, 317, 119, 301, 307, 88, 299, 288, 295, 8, 310, 291, 315, 167, 1}
					))
					{
						AddWayNode(ends, 1);
						constantWayCalc(ends);
						localEnds.AddFrom(ends);
					}
					
					ends.CopyFrom(initialEnds);
					if (CheckLAToken(ends, new int[] { 278, 221, 18, 214, 200, 20, 204, 21, 216, 9, 262, 276, 273, 206, 207, 19, 280, 201, 4, 219, 284, 281, 282, 78, 218, 86, 16, 208, 14, 272, 259, 213, 13, 319, 210, 10, 220, 202, 283, 212, 217, 222, 5, 215, 209, 268, 17, 211, 285, 88, 124, 186, 11, 274, 271, 205, 15, 203, 12, 279, 320}
					))
					{
						AddWayNode(ends, 2);
						dbColumnWayCalc(ends);
						localEnds.AddFrom(ends);
					}
					
					ends.CopyFrom(initialEnds);
					// These are the tokens that start aggregate functions. The same tokens appear
					// in the column and function lookaheads as well.
					if (CheckLAToken(ends, new int[] { 19, 12, 9, 16, 10, 14, 18, 13, 21, 11, 20, 15, 17}
					))
					{
						AddWayNode(ends, 3);
						SQLAggregateFunctionWayCalc(ends);
						localEnds.AddFrom(ends);
					}

					ends.CopyFrom(initialEnds);
					// The negative check removes 9 to 21, 167 and 89 before the general function
					// branch. For example, a token 12 goes to the aggregate branch and not to this
					// one.
					if (CheckLANotToken(ends, new int[] {9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 167, 89}) && 
                        CheckLAToken(ends, new int[] { 278, 221, 18, 214, 200, 20, 204, 21, 216, 9, 262, 165, 276, 273, 206, 207, 19, 280, 201, 4, 219, 284, 281, 282, 78, 218, 16, 208, 14, 272, 259, 213, 13, 319, 210, 10, 220, 25, 202, 283, 212, 217, 222, 5, 215, 209, 268, 17, 211, 285, 124, 186, 11, 274, 271, 205, 15, 203, 12, 279, 320}
					))
					{
						AddWayNode(ends, 4);
						SQLfunctionWayCalc(ends);
						localEnds.AddFrom(ends);
					}
					
					ends.CopyFrom(initialEnds);
					// This shares token 198 with branch 0, so each branch is tried from the same
					// saved paths.
					if (CheckLAToken(ends, new int[] { 198}))
					{
						AddWayNode(ends, 5);
						Expect(ends, 198);
						subSelectStatementWayCalc(ends);
						Expect(ends, 199);

						localEnds.AddFrom(ends);
					}
					
					ends.CopyFrom(initialEnds);
					// Analytic expressions share most of their start tokens with columns and
					// functions, so several branches can stay alive until later tokens decide
					// between them.
					if (CheckLAToken(ends, new int[] { 278, 221, 201, 214, 200, 204, 21, 216, 9, 282, 165, 276, 273, 207, 19, 78, 280, 5, 4, 219, 284, 281, 319, 274, 218, 16, 208, 262, 14, 272, 259, 206, 13, 20, 210, 220, 25, 202, 283, 213, 212, 17, 222, 10, 215, 209, 268, 211, 285, 124, 186, 11, 18, 271, 205, 15, 203, 12, 279, 217, 320}
					))
					{
						AddWayNode(ends, 6);
						analyticExpressionWayCalc(ends);
						localEnds.AddFrom(ends);
					}
					
					ends.CopyFrom(initialEnds);
					if (CheckLAToken(ends, new int[] { 70}))
					{
						AddWayNode(ends, 7);
						caseFunctionWayCalc(ends);
						localEnds.AddFrom(ends);
					}
					
					ends.CopyFrom(initialEnds);
					if (CheckLAToken(ends, new int[] { 268}))
					{
						AddWayNode(ends, 8);
						castFunctionWayCalc(ends);
						localEnds.AddFrom(ends);
					}
					
					ends.CopyFrom(initialEnds);
					if (CheckLAToken(ends, new int[] { 111}))
					{
						AddWayNode(ends, 9);
						convertFunctionWayCalc(ends);
						localEnds.AddFrom(ends);
					}
					
					ends.CopyFrom(initialEnds);
					// After token 236, the trailing token 1 is optional, which is handled in
					// Opt34.
					if (CheckLAToken(ends, new int[] { 236}))
					{
						AddWayNode(ends, 10);
						Expect(ends, 236);
						Opt34(ends);
						localEnds.AddFrom(ends);
					}
					
					ends.CopyFrom(initialEnds);
					// After token 237, either an identifier or token 1 is required, which is
					// handled in Alt39.
					if (CheckLAToken(ends, new int[] { 237}))
					{
						AddWayNode(ends, 11);
						Expect(ends, 237);
						Alt39(ends);
						localEnds.AddFrom(ends);
					}
					
					ends.CopyFrom(initialEnds);
					// After token 238, either an identifier or token 1 is required, which is
					// handled in Alt40.
					if (CheckLAToken(ends, new int[] { 238}))
					{
						AddWayNode(ends, 12);
						Expect(ends, 238);
						Alt40(ends);
						localEnds.AddFrom(ends);
					}
					
				// Every branch that matched contributes its surviving paths.
				ends.MoveFrom(localEnds);
				
				}
				finally
				{
						Helpers.WayPointListCache.Put(localEnds);
				}
			}
			finally
			{
					Helpers.WayPointListCache.Put(initialEnds);
			}
		}
		
		/// This nonterminal is erased in the parse tree
		/// when only one of its possible subtree doesn't denote 
		/// the empty string. It may save you some space. However, the
		/// programmer is responsible for the management between a tree 
		/// leaf and a tree node. It is a meta node. For example, if the 
		/// rule node is :
		///    'Exp = Exp t1 Term | Term ;'
		/// a new Term will be: 
		///   'Term#3#Factor#1#9' ==> 
		/// |
		/// meta nodes
		/// |
		/// 'Term#1#Term#3#Factor#1#9'
		protected void Opt34(WayPointList ends)
		{if (ends.Count == 0) {
				return;
			}
			WayPointList initialEnds = Helpers.WayPointListCache.Get();
			
			try
			{
				// Unlike the optional rules above, the skip path is marked without a lookahead
				// check. This means absence is always allowed.
				initialEnds.CopyFrom(ends);
				AddWayNode(initialEnds, 0);
				// Only token 1 can take the present form.
				if (CheckLAToken(ends, new int[] { 1}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 1);
				}
				
				// The skip paths and the paths that consumed token 1 are merged.
				ends.AddFrom(initialEnds);
			}
			finally
			{
					Helpers.WayPointListCache.Put(initialEnds);
			}
		}
		
		/// This nonterminal is erased in the parse tree
		/// when only one of its possible subtree doesn't denote 
		/// the empty string. It may save you some space. However, the
		/// programmer is responsible for the management between a tree 
		/// leaf and a tree node. It is a meta node. For example, if the 
		/// rule node is :
		///    'Exp = Exp t1 Term | Term ;'
		/// a new Term will be: 
		///   'Term#3#Factor#1#9' ==> 
		/// |
		/// meta nodes
		/// |
		/// 'Term#1#Term#3#Factor#1#9'
		protected void Alt39(WayPointList ends)
		{WayPointList localEnds;
			if (ends.Count == 0) {
				return;
			}
			WayPointList initialEnds = Helpers.WayPointListCache.Get();
			
			try
			{
				// The two choices are an identifier or token 1, each tried on a fresh copy.
				initialEnds.MoveFrom(ends);
				localEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(initialEnds);
					if (CheckLAToken(ends, new int[] { 278, 221, 18, 214, 200, 20, 204, 21, 216, 9, 262, 276, 273, 206, 207, 19, 280, 201, 4, 219, 284, 281, 282, 78, 218, 16, 208, 14, 272, 259, 213, 13, 319, 210, 10, 220, 202, 283, 212, 217, 222, 5, 215, 209, 268, 17, 211, 124, 186, 11, 274, 271, 205, 15, 203, 12, 279, 320}
					))
					{
						AddWayNode(ends, 0);
						identifierWayCalc(ends);
						localEnds.AddFrom(ends);
					}
					
					ends.CopyFrom(initialEnds);
					if (CheckLAToken(ends, new int[] { 1}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 1);
						localEnds.AddFrom(ends);
					}
					
				ends.MoveFrom(localEnds);
				
				}
				finally
				{
						Helpers.WayPointListCache.Put(localEnds);
				}
			}
			finally
			{
					Helpers.WayPointListCache.Put(initialEnds);
			}
		}
		
		/// This nonterminal is erased in the parse tree
		/// when only one of its possible subtree doesn't denote 
		/// the empty string. It may save you some space. However, the
		/// programmer is responsible for the management between a tree 
		/// leaf and a tree node. It is a meta node. For example, if the 
		/// rule node is :
		///    'Exp = Exp t1 Term | Term ;'
		/// a new Term will be: 
		///   'Term#3#Factor#1#9' ==> 
		/// |
		/// meta nodes
		/// |
		/// 'Term#1#Term#3#Factor#1#9'
		protected void Alt40(WayPointList ends)
		{WayPointList localEnds;
			if (ends.Count == 0) {
				return;
			}
			WayPointList initialEnds = Helpers.WayPointListCache.Get();
			
			try
			{
				// This has the same two choices as Alt39: an identifier or token 1.
				initialEnds.MoveFrom(ends);
				localEnds = Helpers.WayPointListCache.Get();
				try
				{
					ends.CopyFrom(initialEnds);
					if (CheckLAToken(ends, new int[] { 278, 221, 18, 214, 200, 20, 204, 21, 216, 9, 262, 276, 273, 206, 207, 19, 280, 201, 4, 219, 284, 281, 282, 78, 218, 16, 208, 14, 272, 259, 213, 13, 319, 210, 10, 220, 202, 283, 212, 217, 222, 5, 215, 209, 268, 17, 211, 124, 186, 11, 274, 271, 205, 15, 203, 12, 279, 320}
					))
					{
						AddWayNode(ends, 0);
						identifierWayCalc(ends);
						localEnds.AddFrom(ends);
					}
					
					ends.CopyFrom(initialEnds);
					if (CheckLAToken(ends, new int[] { 1}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 1);
						localEnds.AddFrom(ends);
					}

                    ends.MoveFrom(localEnds);

				}
				finally
				{
						Helpers.WayPointListCache.Put(localEnds);
				}
			}
			finally
			{
					Helpers.WayPointListCache.Put(initialEnds);
			}
		}
	}
	
}
