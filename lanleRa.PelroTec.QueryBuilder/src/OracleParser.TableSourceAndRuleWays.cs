namespace lanleRa.PelroTec.QueryBuilder
{
    using lanleRa.PelroTec.QueryBuilder.Helpers;
    partial class OracleParser : BaseParser
    {
    	//----------------------------------------
    	//
    	// Alternative handling methods
    	//
    	protected void Alt72(WayPointList ends)
    	{
    	    // if no ends the skip everything
    	    if (ends.Count == 0) return;
    	
    	    // The starting set is parked here so every branch below can begin again from the same
    	    // positions; the branches may change ends as they walk.
    	    WayPointList initialEnds = Helpers.WayPointListCache.Get();
    	    try
    	    {
    	        // From here on initialEnds holds the starting positions, and ends is only a
    	        // working set that each branch refills before it runs.
    	        initialEnds.MoveFrom(ends);
    	        // Collects the positions reached by every branch that matched, so the alternative
    	        // yields their union rather than only the last branch's result.
    	        WayPointList result = Helpers.WayPointListCache.Get();
    	        try
    	        {
    	            // Each branch starts again from the saved positions; without this reset a
    	            // branch would continue from wherever the previous branch stopped.
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {248, 233, 252, 257, 255, 228, 243, 9, 12, 245, 241, 239, 234, 4, 229, 223, 11, 5, 253, 254, 153, 235, 17, 149, 232, 16, 244, 249, 13, 230, 250, 256, 238, 225, 201, 224, 10, 240, 227, 237, 226, 231, 14, 242, 247, 92, 152, 236, 15, 251, 246}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 0);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                dbObjectWayCalc(ends);
    	                // Calling non-terminal
    	                Expect(ends, 127); // LPAR
    	                // Branch 0 is the call form: an object name, then a parenthesised
    	                // parameter list.
    	                functionParametersListWayCalc(ends);
    	                Expect(ends, 128); // RPAR
    	                // Branch 0 shares its lookahead set with branch 2, so both run on the same
    	                // input and their end positions are merged here.
    	                result.AddFrom(ends);
    	            }
    	            // Reset again so branch 1 does not inherit what branch 0 consumed.
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {203}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 1);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 203);
    	                // Branch 1 reads token 203, then an object name in parentheses, and then
    	                // two optional tails in a fixed order.
    	                Expect(ends, 127); // LPAR
    	                dbObjectWayCalc(ends);
    	                // Calling non-terminal
    	                Expect(ends, 128); // RPAR
    	                // Opt70 must run before Opt71: the partition part (206 or 144) comes
    	                // before the sample part (207), and swapping them would accept the wrong
    	                // order.
    	                Opt70(ends);
    	                // The sample tail is tried from every position Opt70 left, both with and
    	                // without a partition part.
    	                Opt71(ends);
    	                result.AddFrom(ends);
    	            }
    	            // Branch 2 is an object name without parentheses; it is tried even when branch
    	            // 0 also matched, so every reading stays in the result.
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {248, 233, 252, 257, 255, 228, 243, 9, 12, 245, 241, 239, 234, 4, 229, 223, 11, 5, 253, 254, 153, 235, 17, 149, 232, 16, 244, 249, 13, 230, 250, 256, 238, 225, 201, 224, 10, 240, 227, 237, 226, 231, 14, 242, 247, 92, 152, 236, 15, 251, 246}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 2);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                dbObjectWayCalc(ends);
    	                // Calling non-terminal
    	                Opt72(ends);
    	                // Same order as branch 1: Opt72 covers the partition part and Opt73 the
    	                // sample part.
    	                Opt73(ends);
    	                // Branch 2 adds its ends to those from branches 0 and 1; duplicates
    	                // between branches are left for WayPointList to handle.
    	                result.AddFrom(ends);
    	            }
    	            // Branch 3 is keyword 108 followed by one expression in parentheses.
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {108}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 3);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 108);
    	                // The parentheses are required here; the branch yields no positions if
    	                // LPAR cannot follow.
    	                Expect(ends, 127); // LPAR
    	                expressionWayCalc(ends);
    	                // Calling non-terminal
    	                Expect(ends, 128); // RPAR
    	                // Adds branch 3's positions, if any, to the collected result.
    	                result.AddFrom(ends);
    	            }
    	            // Branch 4 is a parenthesised sub-select, picked only when LPAR is next.
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {127}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 4);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 127); // LPAR
    	                // The sub-select comes straight after LPAR, with no prefix keyword inside
    	                // this branch.
    	                subSelectStatementWayCalc(ends);
    	                // Calling non-terminal
    	                Opt74(ends);
    	                // Opt74 may add a WITH restriction before the closing RPAR; it must run
    	                // before RPAR is expected, not after.
    	                Expect(ends, 128); // RPAR
    	                // Last branch; after this result holds the union of every branch that
    	                // matched.
    	                result.AddFrom(ends);
    	            }
    	            // The union becomes the output; if no branch matched, ends ends up with no
    	            // positions and later steps skip themselves.
    	            ends.MoveFrom(result);
    	        }
    	        finally
    	        {
    	            // Lists come from a shared cache and go back in finally, so an exception
    	            // inside a branch still returns them.
    	            Helpers.WayPointListCache.Put(result);
    	        }
    	    }
    	    finally
    	    {
    	        // Returned after result, in reverse order of taking; both go back whether or not
    	        // any branch matched.
    	        Helpers.WayPointListCache.Put(initialEnds);
    	    }
    	}
    	//----------------------------------------
    	//
    	// Optional handling methods
    	//
    	protected void Opt70(WayPointList ends)
    	{
    	    // An empty set means no position reached this point, so there is nothing to extend.
    	    if (ends.Count == 0) return;
    	
    	    // endsOfOpt keeps the skip path: the positions where the optional part is left out.
    	    WayPointList endsOfOpt = Helpers.WayPointListCache.Get();
    	    // The try ensures the cached list goes back even if the call below throws.
    	    try
    	    {
    	        // The copy is taken before ends is advanced, so the skip path starts from the same
    	        // positions.
    	        endsOfOpt.CopyFrom(ends);
    	        // Added way node
    	        AddWayNode(endsOfOpt, 0);
    	        // Lookahead 206 or 144 decides whether the partition clause is walked; without a
    	        // match ends stays as it was, and the skip path is still merged below.
    	        if (CheckLAToken(ends, new int[] {206, 144}))
    	        {
    	            // Add way node
    	            AddWayNode(ends, 1);
    	            // Walks the partition clause from the positions where it may start.
    	            partitionClauseWayCalc(ends);
    	        }
    	        // The result is the union of taking and skipping the option; skipping adds nothing
    	        // for positions where the clause was not walked.
    	        ends.AddFrom(endsOfOpt);
    	    }
    	    finally
    	    {
    	        // Cached list returned in every case.
    	        Helpers.WayPointListCache.Put(endsOfOpt);
    	    }
    	}
    	/// <summary>
    	/// Optional sample clause: same shape as Opt70, keyed on token 207.
    	/// </summary>
    	protected void Opt71(WayPointList ends)
    	{
    	    // Nothing to extend when no positions reach here.
    	    if (ends.Count == 0) return;
    	
    	    // Holds the path that leaves the sample clause out.
    	    WayPointList endsOfOpt = Helpers.WayPointListCache.Get();
    	    try
    	    {
    	        // Copied before ends moves, so skipping starts at the same place.
    	        endsOfOpt.CopyFrom(ends);
    	        // Added way node
    	        AddWayNode(endsOfOpt, 0);
    	        // Only a 207 lookahead enters the sample clause.
    	        if (CheckLAToken(ends, new int[] {207}))
    	        {
    	            // Add way node
    	            AddWayNode(ends, 1);
    	            // Walks the sample clause from the matching positions.
    	            sampleClauseWayCalc(ends);
    	        }
    	        // Union of with and without the sample clause.
    	        ends.AddFrom(endsOfOpt);
    	    }
    	    finally
    	    {
    	        // Returned even on exception.
    	        Helpers.WayPointListCache.Put(endsOfOpt);
    	    }
    	}
    	/// <summary>
    	/// Same body as Opt70, used by branch 2 of Alt72; the way node numbers are local to this
    	/// method, so the two must stay separate methods.
    	/// </summary>
    	protected void Opt72(WayPointList ends)
    	{
    	    // Empty input leaves ends untouched.
    	    if (ends.Count == 0) return;
    	
    	    // Skip path for the partition clause.
    	    WayPointList endsOfOpt = Helpers.WayPointListCache.Get();
    	    try
    	    {
    	        // Taken before ends is advanced.
    	        endsOfOpt.CopyFrom(ends);
    	        // Added way node
    	        AddWayNode(endsOfOpt, 0);
    	        // Same lookahead set as Opt70: 206 or 144.
    	        if (CheckLAToken(ends, new int[] {206, 144}))
    	        {
    	            // Add way node
    	            AddWayNode(ends, 1);
    	            // Walks the partition clause.
    	            partitionClauseWayCalc(ends);
    	        }
    	        // Merges the skip path back in.
    	        ends.AddFrom(endsOfOpt);
    	    }
    	    finally
    	    {
    	        // Cached list returned.
    	        Helpers.WayPointListCache.Put(endsOfOpt);
    	    }
    	}
    	/// <summary>
    	/// Same body as Opt71, for branch 2 of Alt72.
    	/// </summary>
    	protected void Opt73(WayPointList ends)
    	{
    	    // Empty input leaves ends untouched.
    	    if (ends.Count == 0) return;
    	
    	    // Skip path for the sample clause.
    	    WayPointList endsOfOpt = Helpers.WayPointListCache.Get();
    	    try
    	    {
    	        // Taken before ends is advanced.
    	        endsOfOpt.CopyFrom(ends);
    	        // Added way node
    	        AddWayNode(endsOfOpt, 0);
    	        // Only 207 enters the clause.
    	        if (CheckLAToken(ends, new int[] {207}))
    	        {
    	            // Add way node
    	            AddWayNode(ends, 1);
    	            // Walks the sample clause.
    	            sampleClauseWayCalc(ends);
    	        }
    	        // Merges with the skip path.
    	        ends.AddFrom(endsOfOpt);
    	    }
    	    finally
    	    {
    	        // Cached list returned.
    	        Helpers.WayPointListCache.Put(endsOfOpt);
    	    }
    	}
    	/// <summary>
    	/// Optional WITH restriction inside a parenthesised sub-select.
    	/// </summary>
    	protected void Opt74(WayPointList ends)
    	{
    	    // Empty input leaves ends untouched.
    	    if (ends.Count == 0) return;
    	
    	    // Skip path for the restriction.
    	    WayPointList endsOfOpt = Helpers.WayPointListCache.Get();
    	    try
    	    {
    	        // Copied before ends is advanced.
    	        endsOfOpt.CopyFrom(ends);
    	        // Added way node
    	        if (CheckLAToken(endsOfOpt, new int[] {128}))
    	        {
    	            // Unlike the other options, the skip node is recorded only when RPAR (128) can
    	            // follow, because the restriction sits right before the closing parenthesis.
    	            AddWayNode(endsOfOpt, 0);
    	        }
    	        // The restriction starts with WITH (124).
    	        if (CheckLAToken(ends, new int[] {124}))
    	        {
    	            // Add way node
    	            AddWayNode(ends, 1);
    	            // Walks the restriction clause.
    	            subQueryRestrictionWayCalc(ends);
    	        }
    	        // Merges the skip path, which carries the way node only for positions where RPAR
    	        // can follow.
    	        ends.AddFrom(endsOfOpt);
    	    }
    	    finally
    	    {
    	        // Cached list returned.
    	        Helpers.WayPointListCache.Put(endsOfOpt);
    	    }
    	}
    	//----------------------------------------
    	//
    	// Alternative handling methods
    	//
    	protected void Alt73(WayPointList ends)
    	{
    	    // if no ends the skip everything
    	    if (ends.Count == 0) return;
    	
    	    // Saved start for the two alias branches.
    	    WayPointList initialEnds = Helpers.WayPointListCache.Get();
    	    try
    	    {
    	        // ends is a working set from here on.
    	        initialEnds.MoveFrom(ends);
    	        // Union of branches that matched.
    	        WayPointList result = Helpers.WayPointListCache.Get();
    	        try
    	        {
    	            // Branch 0 starts from the saved positions.
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {24}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 0);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 24); // AS
    	                // Branch 0 consumes AS.
    	                result.AddFrom(ends);
    	            }
    	            // Branch 1 starts from the same positions as branch 0.
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {248, 233, 252, 257, 255, 228, 243, 9, 12, 245, 241, 239, 234, 4, 229, 223, 11, 5, 253, 254, 153, 235, 17, 149, 232, 16, 244, 249, 13, 230, 250, 256, 238, 225, 201, 224, 10, 240, 227, 237, 226, 231, 14, 242, 247, 92, 152, 236, 15, 251, 246}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 1);
    	                // Branch 1 checks that a name-like token follows but consumes nothing, so
    	                // a position gets this branch's node without moving; the alias name itself
    	                // is read by the caller.
    	                result.AddFrom(ends);
    	            }
    	            // Union of both branches; empty if neither lookahead matched.
    	            ends.MoveFrom(result);
    	        }
    	        finally
    	        {
    	            // Cached list returned.
    	            Helpers.WayPointListCache.Put(result);
    	        }
    	    }
    	    finally
    	    {
    	        // Cached list returned.
    	        Helpers.WayPointListCache.Put(initialEnds);
    	    }
    	}
    	/// <summary>
    	/// Optional expression list: one expression, then any number of comma-separated ones.
    	/// </summary>
    	protected void Opt75(WayPointList ends)
    	{
    	    // Empty input leaves ends untouched.
    	    if (ends.Count == 0) return;
    	
    	    // Skip path for the list being absent.
    	    WayPointList endsOfOpt = Helpers.WayPointListCache.Get();
    	    try
    	    {
    	        // Taken before ends is advanced.
    	        endsOfOpt.CopyFrom(ends);
    	        // Added way node
    	        AddWayNode(endsOfOpt, 0);
    	        // This set is wider than the name set used elsewhere because it also covers tokens
    	        // that can start an expression, such as LPAR (127).
    	        if (CheckLAToken(ends, new int[] {248, 233, 127, 257, 240, 228, 79, 239, 114, 66, 217, 20, 12, 3, 245, 43, 241, 9, 234, 1, 173, 4, 229, 223, 11, 116, 5, 89, 218, 253, 244, 6, 222, 153, 235, 17, 149, 107, 232, 14, 2, 249, 13, 230, 250, 256, 238, 254, 157, 201, 224, 161, 10, 156, 252, 227, 243, 237, 236, 7, 231, 255, 242, 247, 112, 100, 92, 162, 152, 226, 15, 251, 16, 225, 246}))
    	        {
    	            // Add way node
    	            AddWayNode(ends, 1);
    	            // The first expression has no leading comma.
    	            expressionWayCalc(ends);
    	            // Iter23 reads the remaining ", expression" items.
    	            Iter23(ends);
    	        }
    	        // Merges the skip path, so an empty list is also accepted.
    	        ends.AddFrom(endsOfOpt);
    	    }
    	    finally
    	    {
    	        // Cached list returned.
    	        Helpers.WayPointListCache.Put(endsOfOpt);
    	    }
    	}
    	//----------------------------------------
    	//
    	// Seq/iteration handling methods
    	//
    	protected void Iter23(WayPointList ends)
    	{
    	    // Empty input leaves ends untouched.
    	    if (ends.Count == 0) return;
    	
    	    // endsIter gathers every point where the loop may stop: after zero, one, two or more
    	    // repeats.
    	    WayPointList endsIter = Helpers.WayPointListCache.Get();
    	    try
    	    {
    	        // Zero repeats: the starting positions are themselves valid exits.
    	        endsIter.CopyFrom(ends);
    	        // Added way node
    	        AddWayNode(endsIter, 0);
    	        // Each pass extends the current positions by one ", expression" item; the loop
    	        // runs until ends is empty, so the check or the body must eventually leave it
    	        // empty.
    	        do
    	        {
    	            // A further item needs COMMA (126) as lookahead.
    	            if (CheckLAToken(ends, new int[] {126}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 1);
    	                // Consumes the comma that separates items.
    	                Expect(ends, 126); // COMMA
    	                // Reads the expression after the comma.
    	                expressionWayCalc(ends);
    	                // Calling non-terminal
    	                // Optimized repeat of sequence
    	                ListAddWithWayNode(endsIter, ends, 0);
    	            }
    	        }
    	        while (ends.Count != 0);
    	        // The exits gathered over all passes become the output, not the positions of the
    	        // last pass.
    	        ends.MoveFrom(endsIter);
    	    }
    	    finally
    	    {
    	        // Cached list returned.
    	        Helpers.WayPointListCache.Put(endsIter);
    	    }
    	}
    	//----------------------------------------
    	//
    	// Alternative handling methods
    	//
    	protected void Alt74(WayPointList ends)
    	{
    	    // if no ends the skip everything
    	    if (ends.Count == 0) return;
    	
    	    // Saved start for the two keyword branches.
    	    WayPointList initialEnds = Helpers.WayPointListCache.Get();
    	    try
    	    {
    	        // ends is a working set from here on.
    	        initialEnds.MoveFrom(ends);
    	        // Union of both branches.
    	        WayPointList result = Helpers.WayPointListCache.Get();
    	        try
    	        {
    	            // Branch 0: PARTITION.
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {144}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 0);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 144); // PARTITION
    	                // Adds the positions after PARTITION.
    	                result.AddFrom(ends);
    	            }
    	            // Branch 1 starts from the same positions.
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {206}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 1);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 206);
    	                // Adds the positions after token 206.
    	                result.AddFrom(ends);
    	            }
    	            // Union of both; empty if neither keyword can follow.
    	            ends.MoveFrom(result);
    	        }
    	        finally
    	        {
    	            // Cached list returned.
    	            Helpers.WayPointListCache.Put(result);
    	        }
    	    }
    	    finally
    	    {
    	        // Cached list returned.
    	        Helpers.WayPointListCache.Put(initialEnds);
    	    }
    	}
    	/// <summary>
    	/// Optional single keyword 208.
    	/// </summary>
    	protected void Opt76(WayPointList ends)
    	{
    	    // Empty input leaves ends untouched.
    	    if (ends.Count == 0) return;
    	
    	    // Skip path for the keyword.
    	    WayPointList endsOfOpt = Helpers.WayPointListCache.Get();
    	    try
    	    {
    	        // Taken before ends is advanced.
    	        endsOfOpt.CopyFrom(ends);
    	        // Added way node
    	        if (CheckLAToken(endsOfOpt, new int[] {127}))
    	        {
    	            // The skip node is recorded only when LPAR (127) can follow, because what
    	            // comes after this option opens with a parenthesis.
    	            AddWayNode(endsOfOpt, 0);
    	        }
    	        // The keyword is taken only when 208 is next.
    	        if (CheckLAToken(ends, new int[] {208}))
    	        {
    	            // Add way node
    	            AddWayNode(ends, 1);
    	            // Consumes keyword 208.
    	            Expect(ends, 208);
    	        }
    	        // Merges both paths.
    	        ends.AddFrom(endsOfOpt);
    	    }
    	    finally
    	    {
    	        // Cached list returned.
    	        Helpers.WayPointListCache.Put(endsOfOpt);
    	    }
    	}
    	//----------------------------------------
    	//
    	// Alternative handling methods
    	//
    	protected void Alt75(WayPointList ends)
    	{
    	    // if no ends the skip everything
    	    if (ends.Count == 0) return;
    	
    	    // Saved start for the two literal branches.
    	    WayPointList initialEnds = Helpers.WayPointListCache.Get();
    	    try
    	    {
    	        // ends is a working set from here on.
    	        initialEnds.MoveFrom(ends);
    	        // Union of both branches.
    	        WayPointList result = Helpers.WayPointListCache.Get();
    	        try
    	        {
    	            // Branch 0: token 2.
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {2}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 0);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 2);
    	                // Adds the positions after token 2.
    	                result.AddFrom(ends);
    	            }
    	            // Branch 1 starts from the same positions.
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {1}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 1);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 1);
    	                // Adds the positions after token 1.
    	                result.AddFrom(ends);
    	            }
    	            // Union; empty if neither token can follow.
    	            ends.MoveFrom(result);
    	        }
    	        finally
    	        {
    	            // Cached list returned.
    	            Helpers.WayPointListCache.Put(result);
    	        }
    	    }
    	    finally
    	    {
    	        // Cached list returned.
    	        Helpers.WayPointListCache.Put(initialEnds);
    	    }
    	}
    	protected void Alt76(WayPointList ends)
    	{
    	    // if no ends the skip everything
    	    if (ends.Count == 0) return;
    	
    	    // Saved start; the second branch below needs it even when the gated branch is skipped.
    	    WayPointList initialEnds = Helpers.WayPointListCache.Get();
    	    try
    	    {
    	        // ends is a working set from here on.
    	        initialEnds.MoveFrom(ends);
    	        // Union of both branches.
    	        WayPointList result = Helpers.WayPointListCache.Get();
    	        try
    	        {
    	            // Starts the gated branch from the saved positions.
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (ServerVersion >= 10)
    	            {
    	                // Branch 0 is offered only when ServerVersion is 10 or more; below that
    	                // this alternative can only take the empty branch.
    	                if (CheckLAToken(ends, new int[] {209}))
    	                {
    	                    // Added way description
    	                    AddWayNode(ends, 0);
    	                    // Because it is part of the alternative
    	                    // we recall alternative
    	                    Expect(ends, 209);
    	                    // Token 209 must be followed by a parenthesised choice from Alt77.
    	                    Expect(ends, 127); // LPAR
    	                    // Alt77 must sit between LPAR and RPAR.
    	                    Alt77(ends);
    	                    // Closes the parenthesised choice.
    	                    Expect(ends, 128); // RPAR
    	                    // Adds the positions reached through 209.
    	                    result.AddFrom(ends);
    	                }
    	            }
    	            // Branch 1 has no lookahead check and consumes nothing, so this alternative
    	            // always also yields the unchanged starting positions and works as an optional
    	            // part.
    	            ends.CopyFrom(initialEnds);
    	            // Marks the empty branch so the chosen way stays distinguishable.
    	            AddWayNode(ends, 1);
    	            // Adds the unchanged start to the result.
    	            result.AddFrom(ends);
    	            // Output is the start plus, when allowed, the 209 path.
    	            ends.MoveFrom(result);
    	        }
    	        finally
    	        {
    	            // Cached list returned.
    	            Helpers.WayPointListCache.Put(result);
    	        }
    	    }
    	    finally
    	    {
    	        // Cached list returned.
    	        Helpers.WayPointListCache.Put(initialEnds);
    	    }
    	}
    	protected void Alt77(WayPointList ends)
    	{
    	    // if no ends the skip everything
    	    if (ends.Count == 0) return;
    	
    	    // Saved start; same choice as Alt75 but with its own way node numbering.
    	    WayPointList initialEnds = Helpers.WayPointListCache.Get();
    	    try
    	    {
    	        // ends is a working set from here on.
    	        initialEnds.MoveFrom(ends);
    	        // Union of both branches.
    	        WayPointList result = Helpers.WayPointListCache.Get();
    	        try
    	        {
    	            // Branch 0: token 2.
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {2}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 0);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 2);
    	                // Adds the positions after token 2.
    	                result.AddFrom(ends);
    	            }
    	            // Branch 1 starts from the same positions.
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {1}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 1);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 1);
    	                // Adds the positions after token 1.
    	                result.AddFrom(ends);
    	            }
    	            // Union; empty if neither token can follow.
    	            ends.MoveFrom(result);
    	        }
    	        finally
    	        {
    	            // Cached list returned.
    	            Helpers.WayPointListCache.Put(result);
    	        }
    	    }
    	    finally
    	    {
    	        // Cached list returned.
    	        Helpers.WayPointListCache.Put(initialEnds);
    	    }
    	}
    	//----------------------------------------
    	//
    	// Seq/iteration handling methods
    	//
    	// Repeat alternative
    	// Alternative of iteration
    	protected void Iter24(WayPointList ends)
    	{
    	    // Empty input leaves ends untouched.
    	    if (ends.Count == 0) return;
    	
    	    // Exits after zero or more joined tables.
    	    WayPointList endsIter = Helpers.WayPointListCache.Get();
    	    try
    	    {
    	        // Zero repeats are a valid exit.
    	        endsIter.CopyFrom(ends);
    	        // Added way node
    	        AddWayNode(endsIter, 0);
    	        // Each pass adds one joined table; the loop stops only when ends is empty.
    	        do
    	        {
    	            // Tokens that can open a join, including COMMA (126), start another repeat.
    	            if (CheckLAToken(ends, new int[] {213, 211, 210, 214, 212, 126, 215}))
    	            {
    	                // Seq/iteration for Alternative
    	                // Added way description
    	                AddWayNode(ends, 1);
    	                // Reads one joined table.
    	                joinedTableWayCalc(ends);
    	                // Calling non-terminal
    	                // Optimized repeat of sequence
    	                ListAddWithWayNode(endsIter, ends, 0);
    	            }
    	        }
    	        while (ends.Count != 0);
    	        // All gathered exits become the output.
    	        ends.MoveFrom(endsIter);
    	    }
    	    finally
    	    {
    	        // Cached list returned.
    	        Helpers.WayPointListCache.Put(endsIter);
    	    }
    	}
    	//----------------------------------------
    	//
    	// Alternative handling methods
    	//
    	protected void Alt78(WayPointList ends)
    	{
    	    // if no ends the skip everything
    	    if (ends.Count == 0) return;
    	
    	    // Saved start for the four single-token branches.
    	    WayPointList initialEnds = Helpers.WayPointListCache.Get();
    	    try
    	    {
    	        // ends is a working set from here on.
    	        initialEnds.MoveFrom(ends);
    	        // Union of the branches that matched.
    	        WayPointList result = Helpers.WayPointListCache.Get();
    	        try
    	        {
    	            // Each branch below resets ends and reads exactly one token.
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {20}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 0);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 20);
    	                // Adds the positions after token 20.
    	                result.AddFrom(ends);
    	            }
    	            // Starts the next branch from the saved positions.
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {43}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 1);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 43);
    	                // Adds the positions after token 43.
    	                result.AddFrom(ends);
    	            }
    	            // Starts the next branch from the saved positions.
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {100}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 2);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 100);
    	                // Adds the positions after token 100.
    	                result.AddFrom(ends);
    	            }
    	            // Starts the next branch from the saved positions.
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {114}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 3);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 114);
    	                // Adds the positions after token 114.
    	                result.AddFrom(ends);
    	            }
    	            // Union; empty if none of the four tokens can follow.
    	            ends.MoveFrom(result);
    	        }
    	        finally
    	        {
    	            // Cached list returned.
    	            Helpers.WayPointListCache.Put(result);
    	        }
    	    }
    	    finally
    	    {
    	        // Cached list returned.
    	        Helpers.WayPointListCache.Put(initialEnds);
    	    }
    	}
    	//----------------------------------------
    	//
    	// Alternative handling methods
    	//
    	protected void Alt79(WayPointList ends)
    	{
    	    // if no ends the skip everything
    	    if (ends.Count == 0) return;
    	
    	    // Saved start for the 49 single-keyword branches; the way node numbers 0 to 48 follow
    	    // branch order, so inserting a branch shifts every later number.
    	    WayPointList initialEnds = Helpers.WayPointListCache.Get();
    	    try
    	    {
    	        // ends is a working set from here on.
    	        initialEnds.MoveFrom(ends);
    	        // Union of matching branches.
    	        WayPointList result = Helpers.WayPointListCache.Get();
    	        try
    	        {
    	            // Every branch resets ends from the saved start and reads one token.
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {223}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 0);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 223);
    	                result.AddFrom(ends);
    	            }
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {224}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 1);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 224);
    	                result.AddFrom(ends);
    	            }
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {225}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 2);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 225);
    	                result.AddFrom(ends);
    	            }
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {201}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 3);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 201);
    	                result.AddFrom(ends);
    	            }
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {226}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 4);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 226);
    	                result.AddFrom(ends);
    	            }
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {227}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 5);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 227);
    	                result.AddFrom(ends);
    	            }
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {228}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 6);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 228);
    	                result.AddFrom(ends);
    	            }
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {229}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 7);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 229);
    	                result.AddFrom(ends);
    	            }
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {230}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 8);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 230);
    	                result.AddFrom(ends);
    	            }
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {231}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 9);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 231);
    	                result.AddFrom(ends);
    	            }
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {232}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 10);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 232);
    	                result.AddFrom(ends);
    	            }
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {233}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 11);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 233);
    	                result.AddFrom(ends);
    	            }
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {234}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 12);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 234);
    	                result.AddFrom(ends);
    	            }
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {149}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 13);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 149);
    	                result.AddFrom(ends);
    	            }
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {235}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 14);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 235);
    	                result.AddFrom(ends);
    	            }
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {236}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 15);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 236);
    	                result.AddFrom(ends);
    	            }
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {237}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 16);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 237);
    	                result.AddFrom(ends);
    	            }
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {238}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 17);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 238);
    	                result.AddFrom(ends);
    	            }
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {239}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 18);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 239);
    	                result.AddFrom(ends);
    	            }
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {240}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 19);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 240);
    	                result.AddFrom(ends);
    	            }
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {92}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 20);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 92);
    	                result.AddFrom(ends);
    	            }
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {241}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 21);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 241);
    	                result.AddFrom(ends);
    	            }
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {242}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 22);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 242);
    	                result.AddFrom(ends);
    	            }
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {243}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 23);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 243);
    	                result.AddFrom(ends);
    	            }
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {244}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 24);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 244);
    	                result.AddFrom(ends);
    	            }
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {245}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 25);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 245);
    	                result.AddFrom(ends);
    	            }
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {246}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 26);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 246);
    	                result.AddFrom(ends);
    	            }
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {247}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 27);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 247);
    	                result.AddFrom(ends);
    	            }
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {248}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 28);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 248);
    	                result.AddFrom(ends);
    	            }
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {249}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 29);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 249);
    	                result.AddFrom(ends);
    	            }
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {250}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 30);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 250);
    	                result.AddFrom(ends);
    	            }
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {251}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 31);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 251);
    	                result.AddFrom(ends);
    	            }
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {252}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 32);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 252);
    	                result.AddFrom(ends);
    	            }
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {253}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 33);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 253);
    	                result.AddFrom(ends);
    	            }
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {254}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 34);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 254);
    	                result.AddFrom(ends);
    	            }
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {255}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 35);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 255);
    	                result.AddFrom(ends);
    	            }
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {256}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 36);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 256);
    	                result.AddFrom(ends);
    	            }
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {257}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 37);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 257);
    	                result.AddFrom(ends);
    	            }
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {9}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 38);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 9);
    	                result.AddFrom(ends);
    	            }
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {10}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 39);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 10);
    	                result.AddFrom(ends);
    	            }
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {11}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 40);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 11);
    	                result.AddFrom(ends);
    	            }
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {12}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 41);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 12);
    	                result.AddFrom(ends);
    	            }
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {13}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 42);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 13);
    	                result.AddFrom(ends);
    	            }
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {14}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 43);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 14);
    	                result.AddFrom(ends);
    	            }
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {15}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 44);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 15);
    	                result.AddFrom(ends);
    	            }
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {16}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 45);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 16);
    	                result.AddFrom(ends);
    	            }
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {17}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 46);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 17);
    	                result.AddFrom(ends);
    	            }
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {152}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 47);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 152);
    	                result.AddFrom(ends);
    	            }
    	            ends.CopyFrom(initialEnds);
    	            // Error query reporting
    	            if (CheckLAToken(ends, new int[] {153}))
    	            {
    	                // Added way description
    	                AddWayNode(ends, 48);
    	                // Because it is part of the alternative
    	                // we recall alternative
    	                Expect(ends, 153);
    	                result.AddFrom(ends);
    	            }
    	            // Union of all matching keywords; empty if none can follow.
    	            ends.MoveFrom(result);
    	        }
    	        finally
    	        {
    	            // Cached list returned.
    	            Helpers.WayPointListCache.Put(result);
    	        }
    	    }
    	    finally
    	    {
    	        // Cached list returned.
    	        Helpers.WayPointListCache.Put(initialEnds);
    	    }
    	}
    	//----------------------------------------
    	//
    	// Production wrappers
    	//
    	public void OracleWayCalc(WayPointList ends)
    	{
    		// A full statement followed by an optional trailing part from Opt1.
    		selectStatementWayCalc(ends);
    		Opt1(ends);
    	}
    	public void selectStatementWayCalc(WayPointList ends)
    	{
    		// Alt1 before the query body; order matters because each step only extends the
    		// positions the previous one reached.
    		Alt1(ends);
    		// The main query body comes before the optional tails.
    		queryExpressionWayCalc(ends);
    		// Opt2 to Opt5 are tried in this order, so their clauses are accepted only in this
    		// order.
    		Opt2(ends);
    		Opt3(ends);
    		Opt4(ends);
    		Opt5(ends);
    	}
    	public void withClauseWayCalc(WayPointList ends)
    	{
    		// WITH is followed by at least one item; Iter1 adds any further ones.
    		Expect(ends, 124); // WITH
    		withClauseItemWayCalc(ends);
    		// Further items after the first.
    		Iter1(ends);
    	}
    	public void queryExpressionWayCalc(WayPointList ends)
    	{
    		subQueryExpressionWayCalc(ends);
    		// Iter2 repeats combinations after the first sub-query expression.
    		Iter2(ends);
    	}
    	public void orderByClauseWayCalc(WayPointList ends)
    	{
    		// ORDER and BY must appear together in this order.
    		Expect(ends, 87); // ORDER
    		Expect(ends, 28); // BY
    		orderByItemWayCalc(ends);
    		// Further order items after the first.
    		Iter3(ends);
    	}
    	public void forUpdateClauseWayCalc(WayPointList ends)
    	{
    		// FOR UPDATE, then two optional parts in a fixed order.
    		Expect(ends, 50); // FOR
    		Expect(ends, 115); // UPDATE
    		Opt7(ends);
    		Opt8(ends);
    	}
    	public void subQueryRestrictionWayCalc(WayPointList ends)
    	{
    		// WITH followed by one of the choices in Alt4.
    		Expect(ends, 124); // WITH
    		Alt4(ends);
    	}
    	public void subSelectStatementWayCalc(WayPointList ends)
    	{
    		// Alt5 before the body, then Opt10 after it.
    		Alt5(ends);
    		queryExpressionWayCalc(ends);
    		Opt10(ends);
    	}
    	public void withClauseItemWayCalc(WayPointList ends)
    	{
    		identifierWayCalc(ends);
    		// The name, AS and a parenthesised sub-select are all required.
    		Expect(ends, 24); // AS
    		Expect(ends, 127); // LPAR
    		subSelectStatementWayCalc(ends);
    		Expect(ends, 128); // RPAR
    	}
    	public void identifierWayCalc(WayPointList ends)
    	{
    		// Identifier rules are all held in Alt6.
    		Alt6(ends);
    	}
    	public void orderByItemWayCalc(WayPointList ends)
    	{
    		expressionWayCalc(ends);
    		// An expression with an optional suffix from Opt11.
    		Opt11(ends);
    	}
    	public void expressionWayCalc(WayPointList ends)
    	{
    		// The expression rule starts at the additive level.
    		expressionAddWayCalc(ends);
    	}
    	public void subQueryExpressionWayCalc(WayPointList ends)
    	{
    		Alt8(ends);
    	}
    	public void querySpecificationWayCalc(WayPointList ends)
    	{
    		// The select clause comes first, then the optional and alternative parts in the order
    		// listed.
    		selectClauseWayCalc(ends);
    		Opt12(ends);
    		Opt13(ends);
    		Alt9(ends);
    		Opt14(ends);
    		Opt15(ends);
    		Opt16(ends);
    	}
    	public void selectClauseWayCalc(WayPointList ends)
    	{
    		// SELECT, then Alt10, then the select list.
    		Expect(ends, 98); // SELECT
    		Alt10(ends);
    		selectListWayCalc(ends);
    	}
    	public void fromClauseWayCalc(WayPointList ends)
    	{
    		// FROM with an optional body in Opt17.
    		Expect(ends, 51); // FROM
    		Opt17(ends);
    	}
    	public void expressionLogicalWayCalc(WayPointList ends)
    	{
    		expressionAndWayCalc(ends);
    		// AND-level terms joined by the repeats in Iter5.
    		Iter5(ends);
    	}
    	public void hierarchicalQueryClauseWayCalc(WayPointList ends)
    	{
    		// Opt18 may come before CONNECT BY.
    		Opt18(ends);
    		Expect(ends, 35); // CONNECT
    		Expect(ends, 28); // BY
    		Alt11(ends);
    		expressionLogicalWayCalc(ends);
    	}
    	public void groupByListWayCalc(WayPointList ends)
    	{
    		// GROUP BY needs at least one expression.
    		Expect(ends, 53); // GROUP
    		Expect(ends, 28); // BY
    		expressionWayCalc(ends);
    		Iter6(ends);
    	}
    	public void modelClauseWayCalc(WayPointList ends)
    	{
    		// MODEL, two options, repeated references, then the main part.
    		Expect(ends, 130); // MODEL
    		Opt19(ends);
    		Opt20(ends);
    		Iter7(ends);
    		modelMainWayCalc(ends);
    	}
    	public void modelCellReferenceOptionsWayCalc(WayPointList ends)
    	{
    		Alt12(ends);
    		Alt13(ends);
    	}
    	public void modelReturnRowsClauseWayCalc(WayPointList ends)
    	{
    		// RETURN, a choice, then ROWS.
    		Expect(ends, 145); // RETURN
    		Alt14(ends);
    		Expect(ends, 97); // ROWS
    	}
    	public void modelReferenceWayCalc(WayPointList ends)
    	{
    		// REFERENCE name ON (sub-select), then column clauses.
    		Expect(ends, 141); // REFERENCE
    		identifierWayCalc(ends);
    		Expect(ends, 83); // ON
    		Expect(ends, 127); // LPAR
    		subSelectStatementWayCalc(ends);
    		Expect(ends, 128); // RPAR
    		modelColumnClausesWayCalc(ends);
    		Opt21(ends);
    	}
    	public void modelMainWayCalc(WayPointList ends)
    	{
    		// Opt22 comes before the column clauses, Opt23 after them.
    		Opt22(ends);
    		modelColumnClausesWayCalc(ends);
    		Opt23(ends);
    		modelRulesClauseWayCalc(ends);
    	}
    	public void modelColumnClausesWayCalc(WayPointList ends)
    	{
    		Opt24(ends);
    		// DIMENSION BY and MEASURES each take a parenthesised column list.
    		Expect(ends, 142); // DIMENSION
    		Expect(ends, 28); // BY
    		Expect(ends, 127); // LPAR
    		modelColumnsListWayCalc(ends);
    		Expect(ends, 128); // RPAR
    		Expect(ends, 143); // MEASURES
    		Expect(ends, 127); // LPAR
    		modelColumnsListWayCalc(ends);
    		Expect(ends, 128); // RPAR
    	}
    	public void modelRulesClauseWayCalc(WayPointList ends)
    	{
    		// RULES, options, then one or more items in parentheses.
    		Expect(ends, 132); // RULES
    		Alt15(ends);
    		Alt16(ends);
    		Opt27(ends);
    		Expect(ends, 127); // LPAR
    		modelRuleItemWayCalc(ends);
    		Iter8(ends);
    		Expect(ends, 128); // RPAR
    	}
    	public void modelRuleItemWayCalc(WayPointList ends)
    	{
    		// Alt18 before the cell assignment, then EQUAL and an expression.
    		Alt18(ends);
    		modelCellAssignmentWayCalc(ends);
    		Opt30(ends);
    		Expect(ends, 138); // EQUAL
    		expressionWayCalc(ends);
    	}
    	public void modelCellAssignmentWayCalc(WayPointList ends)
    	{
    		// A column followed by one or more items in square brackets.
    		dbColumnWayCalc(ends);
    		Expect(ends, 139); // LSBRACK
    		modelCellAssignmentItemWayCalc(ends);
    		Iter9(ends);
    		Expect(ends, 140); // RSBRACK
    	}
    	public void dbColumnWayCalc(WayPointList ends)
    	{
    		// Iter10, then Alt19, then Opt31, in this order.
    		Iter10(ends);
    		Alt19(ends);
    		Opt31(ends);
    	}
    	public void modelCellAssignmentItemWayCalc(WayPointList ends)
    	{
    		Alt20(ends);
    	}
    	public void queryPartitionClauseWayCalc(WayPointList ends)
    	{
    		// PARTITION BY needs at least one expression.
    		Expect(ends, 144); // PARTITION
    		Expect(ends, 28); // BY
    		expressionWayCalc(ends);
    		Iter11(ends);
    	}
    	public void modelColumnsListWayCalc(WayPointList ends)
    	{
    		// One column, then Iter12 for the rest.
    		modelColumnWayCalc(ends);
    		Iter12(ends);
    	}
    	public void modelColumnWayCalc(WayPointList ends)
    	{
    		// An expression with an optional suffix from Opt32.
    		expressionWayCalc(ends);
    		Opt32(ends);
    	}
    	public void aliasExpressionWayCalc(WayPointList ends)
    	{
    		Alt22(ends);
    	}
    	public void selectListWayCalc(WayPointList ends)
    	{
    		// The select list is wholly optional at this level.
    		Opt33(ends);
    	}
    	public void expressionsListWayCalc(WayPointList ends)
    	{
    		// One expression, then Iter14 for the rest.
    		expressionWayCalc(ends);
    		Iter14(ends);
    	}
    	public void expressionAndWayCalc(WayPointList ends)
    	{
    		// NOT-level terms joined by Iter15.
    		expressionNotWayCalc(ends);
    		Iter15(ends);
    	}
    	public void expressionNotWayCalc(WayPointList ends)
    	{
    		Alt23(ends);
    	}
    	public void expressionLogicalTermWayCalc(WayPointList ends)
    	{
    		Alt24(ends);
    	}
    	public void comparisonOperatorWayCalc(WayPointList ends)
    	{
    		Alt30(ends);
    	}
    	public void expressionCompWithSetWayCalc(WayPointList ends)
    	{
    		// Alt31, then a parenthesised sub-select.
    		Alt31(ends);
    		Expect(ends, 127); // LPAR
    		subSelectStatementWayCalc(ends);
    		Expect(ends, 128); // RPAR
    	}
    	public void expressionAddWayCalc(WayPointList ends)
    	{
    		// A factor, then Iter16 for the rest.
    		expressionFactorWayCalc(ends);
    		Iter16(ends);
    	}
    }
}
