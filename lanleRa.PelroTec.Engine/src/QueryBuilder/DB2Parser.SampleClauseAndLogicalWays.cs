/*
 * Advances a set of candidate parse positions through small grammar fragments: optional parts,
 * repeated lists and choices between alternatives. Each method receives the positions reachable so
 * far in ends and leaves in it the positions reachable after its fragment. Nested rules are handed
 * to expressionWayCalc, subSelectStatementWayCalc and similar methods. Optional parts keep a copy
 * of the incoming positions as the skipped path and merge it back afterwards, lists collect the
 * positions after every repetition, and choices restart each alternative from the saved input and
 * union the results. Scratch lists come from Helpers.WayPointListCache and are returned in finally
 * blocks, so every Get is paired with a Put.
 */
#pragma warning disable 1591, 0414

namespace lanleRa.PelroTec.Engine.QueryBuilder 
{
internal partial class DB2Parser:BaseParser
{
	/// <summary>
	/// Optional single token 45. Unlike Opt41, the skipped path is tagged 0 only when the lookahead
	/// is in the long set of tokens that may follow this option; the taken path is tagged 1.
	/// </summary>
	protected void Opt40(WayPointList ends)
	{
		// With no positions there is nothing to extend, and returning here also avoids drawing
		// pooled lists.
		if ( ends.Count == 0 ) return ; 
		WayPointList branch = Helpers.WayPointListCache.Get();
		try {
			// branch keeps the incoming positions as the path where the token is absent, while
			// ends goes on to try the token itself.
			branch.CopyFrom(ends);
			// The check runs on branch rather than ends, so it judges the skipped path against
			// what may follow the option.
			if (CheckLAToken(branch,new int[]{164,394,155,244,283,443,166,342,124,395,474,267,77,488,110,469,325,38,147,88,231,203,447,26,430,94,312,348,191,145,72,134,377,229,163,196,427,169,497,15,371,97,67,338,143,464,330,315,35,396,32,190,115,480,299,171,428,288,383,218,365,434,201,144,414,389,390,482,109,358,319,369,47,431,367,181,354,263,14,225,91,467,172,498,100,426,252,505,479,381,501,170,70,194,380,227,485,83,111,168,300,75,282,161,251,318,281,442,175,120,13,154,458,45,460,114,279,346,397,123,415,118,258,105,347,98,148,193,265,152,339,187,463,28,425,249,56,206,468,204,303,215,328,290,103,99,239,63,399,459,221,189,507,149,37,409,296,268,406,226,233,470,139,353,350,280,386,370,301,142,401,364,48,492,247,205,238,363,323,174,277,177,439,49,264,82,131,173,382,456,313,87,402,321,289,351,475,232,121,441,210,62,33,486,104,355,248,51,93,450,216,240,324,132,387,329,153,159,375,165,101,79,311,31,309,257,192,245,420,422,27,16,327,69,266,112,102,326,36,344,90,310,213,85,243,230,361,211,136,334,141,199,158,333,260,341,108,391,95,89,61,19,461,496,78,374,451,200,366,167,64,421,503,46,504,478,472,491,256,385,392,130,41,403,117,157,73,5,499,57,12,278,180,140,53,270,378,179,393,413,128,502,337,373,410,146,295,332,293,4,438,388,202,418,52,357,500,411,286,287,304,11,432,444,25,18,362,437,320,250,262,224,269,96,65,294,292,449,113,261,453,125,84,22,195,133,481,24,407,271,43,39,466,457,340,356,76,494,445,74,162,178,368,429,384,156,246,345,182,127,440,71,129,197,44,424,151,50,17,372,80,122,455,359,209,253,42,273,476,495,66,317,220,446,219,417,92,116,222,119,81,40,198,305,137,471,291,477,254,436,489,30,55,126,308,183,298,259,58,150,360,322,408,316,176,214,207,188,352,314,54,285,272,21,484,400,306,297,412,331,490,284,223,276,465,473,20,398,10,208,138,462,34,23,343,493,379,349,60,228,506,416,302,217,454,376,433,212,160,483,68,435,307,186,29,423,255,86,135,275,448,59,419,452,487,274}) )
			{
				AddWayNode(branch, 0);
			}
			if (CheckLAToken(ends,new int[]{45}) )
			{
				AddWayNode(ends, 1);
				Expect(ends,45);
			}
			// Union of the taken and skipped paths. Token 45 is also in the long set above, so
			// with lookahead 45 both paths survive.
			ends.AddFrom(branch);
		} finally {
			// Returned to the pool even if a nested call throws; branch must not be used after
			// this point.
			Helpers.WayPointListCache.Put(branch);
		}		
		
	}
	
	/// <summary>
	/// Optional list of one or more expressions separated by token 9. The skipped path is tagged 0
	/// with no lookahead test, and the list path is tagged 1.
	/// </summary>
	protected void Opt41(WayPointList ends)
	{
		if ( ends.Count == 0 ) return ; 
		WayPointList branch = Helpers.WayPointListCache.Get();
		try {
			branch.CopyFrom(ends);
			AddWayNode(branch, 0);
			// The list is entered only when the lookahead is in this set, before expressionWayCalc
			// is called.
			if (CheckLAToken(ends,new int[]{164,372,155,244,283,443,166,342,124,395,555,474,267,77,488,110,325,38,394,147,88,231,203,501,447,26,430,94,312,348,191,145,72,134,377,229,163,196,427,169,497,386,15,371,97,67,338,143,464,330,315,35,396,32,190,115,480,299,171,428,288,383,218,365,434,201,234,144,414,389,390,482,358,319,369,47,431,367,109,354,263,14,225,91,467,233,498,184,100,426,252,505,479,381,181,170,70,194,380,227,485,83,111,168,300,75,282,161,251,318,281,442,175,120,13,154,458,45,460,114,279,346,397,123,415,118,258,105,347,3,98,148,193,265,280,152,418,335,339,187,28,406,425,249,56,206,468,204,303,215,328,290,375,103,99,239,63,399,459,221,189,507,149,37,409,296,268,7,226,463,470,139,353,350,379,89,370,301,142,401,364,530,48,492,247,205,238,106,363,323,174,277,177,439,49,264,82,131,173,382,456,313,87,535,402,321,289,351,475,232,121,441,107,210,62,33,486,104,355,248,51,93,450,216,240,324,132,387,329,153,159,127,165,101,79,311,31,309,257,192,245,420,422,419,16,327,69,266,112,102,326,404,36,344,90,217,310,213,85,243,230,361,211,136,334,141,199,158,333,236,260,341,108,391,95,241,61,19,461,496,78,374,451,200,366,167,64,421,503,46,504,478,472,256,385,392,130,41,403,117,157,73,5,499,57,12,278,180,140,53,270,378,179,393,413,128,502,337,373,410,146,531,295,332,293,4,438,388,202,1,52,357,500,411,286,287,304,11,432,444,25,18,517,362,437,320,250,262,224,269,96,65,294,292,449,113,261,453,125,84,22,195,133,481,24,407,271,43,39,466,457,340,356,76,494,445,74,162,178,368,429,384,156,246,345,182,440,71,129,197,44,424,151,50,17,80,122,455,359,209,352,536,253,42,273,476,495,537,66,317,220,446,219,6,417,92,116,222,119,81,40,198,305,137,471,291,477,254,436,489,30,55,126,308,183,298,259,58,150,360,322,408,316,176,214,207,188,27,314,54,285,272,21,484,400,306,297,412,331,490,284,223,276,465,473,20,398,10,208,138,462,34,23,343,493,491,349,60,228,2,506,416,302,172,454,376,433,212,160,483,68,435,307,186,29,423,255,86,135,275,448,59,469,452,487,274}) )
			{
				AddWayNode(ends, 1);
				// The first item is parsed directly, and Iter14 then handles each further
				// separator and expression pair.
				expressionWayCalc(ends);
				Iter14(ends);
			}
			ends.AddFrom(branch);
		} finally {
			Helpers.WayPointListCache.Put(branch);
		}		
		
	}
	
	/// <summary>
	/// Zero or more repetitions of token 9 followed by an expression. branch gathers every position
	/// reached after any number of repetitions, starting with the zero-repetition case tagged 0.
	/// </summary>
	protected void Iter14(WayPointList ends)
	{
		if ( ends.Count == 0 ) return ; 
		WayPointList branch = Helpers.WayPointListCache.Get();
		try {
			branch.CopyFrom(ends);
			AddWayNode(branch, 0);
			// The loop exits only when ends is empty, so each pass relies on the check and Expect
			// dropping positions that cannot take another 9. For a list x, y, z, positions are
			// added to branch after y and again after z.
			do {
			if (CheckLAToken(ends,new int[]{9}) )
			{
				AddWayNode(ends, 1);
				Expect(ends,9);
				expressionWayCalc(ends);
				// Records the positions after this repetition before the next pass tries another
				// separator.
				ListAddWithWayNode(branch, ends, 0);
			}} while (ends.Count != 0);
			// ends is empty at this point, so moving branch back yields the positions after any
			// count of repetitions.
			ends.MoveFrom(branch);
		} finally {
			Helpers.WayPointListCache.Put(branch);
		}		
		
	}
	
	/// <summary>
	/// Choice between token 528, tagged 0, and token 365, tagged 1.
	/// </summary>
	protected void Alt23(WayPointList ends)
	{
		if ( ends.Count == 0 ) return ; 
		WayPointList source = Helpers.WayPointListCache.Get();
		try {
			// The incoming positions are moved into source so that each alternative can restart
			// from the same state, with ends reused as the working list.
			source.MoveFrom(ends);
			WayPointList local = Helpers.WayPointListCache.Get();
			try {
				// Each alternative starts from a fresh copy, because the checks and Expect calls
				// change ends.
				ends.CopyFrom(source);
				if (CheckLAToken(ends,new int[]{528}))
				{
					AddWayNode(ends, 0);
					Expect(ends,528);
					// The results of every matching alternative are unioned into local; the
					// alternatives are not treated as exclusive.
					local.AddFrom(ends);
				}
				ends.CopyFrom(source);
				if (CheckLAToken(ends,new int[]{365}))
				{
					AddWayNode(ends, 1);
					Expect(ends,365);
					local.AddFrom(ends);
				}
				// The combined outcomes of the alternatives become the new positions.
				ends.MoveFrom(local);
				return ; 
			} finally {
				Helpers.WayPointListCache.Put(local);
			}
		} finally {
			Helpers.WayPointListCache.Put(source);
		}		
		
	}
	
	/// <summary>
	/// Optional group made of token 529 and then an expression between 517 and 518. The skipped
	/// path is tagged 0 and the taken path 1.
	/// </summary>
	protected void Opt42(WayPointList ends)
	{
		if ( ends.Count == 0 ) return ; 
		WayPointList branch = Helpers.WayPointListCache.Get();
		try {
			branch.CopyFrom(ends);
			AddWayNode(branch, 0);
			if (CheckLAToken(ends,new int[]{529}))
			{
				AddWayNode(ends, 1);
				Expect(ends,529);
				Expect(ends,517);
				expressionWayCalc(ends);
				Expect(ends,518);
			}
			ends.AddFrom(branch);
		} finally {
			Helpers.WayPointListCache.Put(branch);
		}		
		
	}
	
	/// <summary>
	/// Optional token 386, built like Opt40: the skipped path is tagged 0 only when the lookahead
	/// is 7, and is otherwise merged back without AddWayNode.
	/// </summary>
	protected void Opt43(WayPointList ends)
	{
		if ( ends.Count == 0 ) return ; 
		WayPointList branch = Helpers.WayPointListCache.Get();
		try {
			branch.CopyFrom(ends);
			if (CheckLAToken(branch,new int[]{7}) )
			{
				AddWayNode(branch, 0);
			}
			if (CheckLAToken(ends,new int[]{386}) )
			{
				AddWayNode(ends, 1);
				Expect(ends,386);
			}
			ends.AddFrom(branch);
		} finally {
			Helpers.WayPointListCache.Put(branch);
		}		
		
	}
	
	/// <summary>
	/// Optional clause of token 527 and a token 1, followed by any further 1 tokens handled by
	/// Iter15.
	/// </summary>
	protected void Opt44(WayPointList ends)
	{
		if ( ends.Count == 0 ) return ; 
		WayPointList branch = Helpers.WayPointListCache.Get();
		try {
			branch.CopyFrom(ends);
			AddWayNode(branch, 0);
			if (CheckLAToken(ends,new int[]{527}))
			{
				AddWayNode(ends, 1);
				Expect(ends,527);
				Expect(ends,1);
				// Iter15 continues from the positions after the first 1, so the clause holds one
				// or more of them.
				Iter15(ends);
			}
			ends.AddFrom(branch);
		} finally {
			Helpers.WayPointListCache.Put(branch);
		}		
		
	}
	
	/// <summary>
	/// Same loop as Iter14, but each repetition is token 9 followed by a single token 1 instead of
	/// an expression.
	/// </summary>
	protected void Iter15(WayPointList ends)
	{
		if ( ends.Count == 0 ) return ; 
		WayPointList branch = Helpers.WayPointListCache.Get();
		try {
			branch.CopyFrom(ends);
			AddWayNode(branch, 0);
			do {
			if (CheckLAToken(ends,new int[]{9}) )
			{
				AddWayNode(ends, 1);
				Expect(ends,9);
				Expect(ends,1);
				ListAddWithWayNode(branch, ends, 0);
			}} while (ends.Count != 0);
			ends.MoveFrom(branch);
		} finally {
			Helpers.WayPointListCache.Put(branch);
		}		
		
	}
	
	/// <summary>
	/// Same loop as Iter14: each repetition is token 9 followed by an expression, and branch
	/// collects the positions after every pass.
	/// </summary>
	protected void Iter16(WayPointList ends)
	{
		if ( ends.Count == 0 ) return ; 
		WayPointList branch = Helpers.WayPointListCache.Get();
		try {
			branch.CopyFrom(ends);
			AddWayNode(branch, 0);
			do {
			if (CheckLAToken(ends,new int[]{9}) )
			{
				AddWayNode(ends, 1);
				Expect(ends,9);
				expressionWayCalc(ends);
				ListAddWithWayNode(branch, ends, 0);
			}} while (ends.Count != 0);
			ends.MoveFrom(branch);
		} finally {
			Helpers.WayPointListCache.Put(branch);
		}		
		
	}
	
	/// <summary>
	/// Repeats token 43 followed by expressionNotWayCalc, so terms are chained by 43. The
	/// zero-repetition case stays in branch, tagged 0.
	/// </summary>
	protected void Iter17(WayPointList ends)
	{
		if ( ends.Count == 0 ) return ; 
		WayPointList branch = Helpers.WayPointListCache.Get();
		try {
			branch.CopyFrom(ends);
			AddWayNode(branch, 0);
			do {
			if (CheckLAToken(ends,new int[]{43}) )
			{
				AddWayNode(ends, 1);
				Expect(ends,43);
				expressionNotWayCalc(ends);
				ListAddWithWayNode(branch, ends, 0);
			}} while (ends.Count != 0);
			ends.MoveFrom(branch);
		} finally {
			Helpers.WayPointListCache.Put(branch);
		}		
		
	}
	
	/// <summary>
	/// Choice between 256 followed by expressionNotWayCalc, tagged 0, and
	/// expressionLogicalTermWayCalc, tagged 1.
	/// </summary>
	protected void Alt24(WayPointList ends)
	{
		if ( ends.Count == 0 ) return ; 
		WayPointList source = Helpers.WayPointListCache.Get();
		try {
			source.MoveFrom(ends);
			WayPointList local = Helpers.WayPointListCache.Get();
			try {
				ends.CopyFrom(source);
				// The second-token test keeps 256 out of this branch when it is followed by 217,
				// 57 or 189. For example, 256 then 57 fails here, but 256 is in the next set, so
				// only branch 1 proceeds.
				if (CheckLA2NotToken(ends,new int[]{217,57,189}) && CheckLAToken(ends,new int[]{256}) )
				{
					AddWayNode(ends, 0);
					Expect(ends,256);
					expressionNotWayCalc(ends);
					local.AddFrom(ends);
				}
				ends.CopyFrom(source);
				if (CheckLAToken(ends,new int[]{164,372,155,244,283,443,166,342,124,395,555,474,267,77,488,110,325,38,394,147,88,231,203,501,447,26,430,94,312,348,191,72,134,377,229,163,196,427,497,386,15,371,97,67,338,143,464,330,315,35,396,32,190,115,480,299,171,428,288,383,218,365,382,201,234,144,414,389,390,482,358,319,369,47,431,367,109,354,263,14,225,91,467,233,498,184,100,426,252,505,479,381,181,170,70,194,380,227,485,83,111,168,300,75,282,161,251,318,281,442,175,120,13,154,458,45,460,114,279,346,397,123,415,118,258,105,347,3,98,148,193,265,563,152,418,335,567,339,187,28,406,425,249,56,206,468,204,303,215,328,290,561,375,103,99,239,63,399,459,221,189,507,149,37,135,409,296,268,7,226,463,470,139,353,350,280,89,370,301,142,401,364,530,48,492,247,205,238,106,363,323,174,277,177,439,49,264,82,384,260,119,173,517,456,313,87,535,402,321,289,351,475,232,121,441,131,210,62,33,486,104,355,248,51,93,450,216,240,324,132,566,329,153,159,127,165,101,524,79,311,31,309,257,192,245,420,422,419,16,327,69,266,112,102,326,404,36,344,90,217,310,213,85,562,243,230,361,211,136,334,141,199,158,333,236,169,341,108,391,95,241,61,19,461,496,78,374,451,200,366,167,64,421,503,46,504,478,472,491,256,385,392,130,41,403,117,157,73,5,499,57,12,278,180,140,53,270,378,179,393,413,128,502,337,373,410,146,531,295,332,293,4,438,388,202,1,52,357,500,411,286,287,304,11,432,444,25,18,434,362,437,320,250,262,224,269,96,65,294,292,449,113,261,560,453,125,84,22,195,133,481,24,407,271,43,39,466,457,340,356,76,494,445,74,162,178,368,429,30,156,246,345,182,440,71,129,197,44,424,151,50,17,107,80,122,455,359,209,352,536,253,42,273,476,495,537,66,317,387,220,446,219,6,417,92,116,222,564,81,40,198,305,565,137,471,291,477,254,436,489,55,126,308,183,298,259,58,150,360,322,408,316,176,214,207,188,27,314,54,285,272,21,484,400,306,297,412,331,490,284,223,276,465,473,20,398,10,208,138,462,34,23,343,493,379,349,60,228,2,506,416,302,172,454,376,433,212,160,483,68,435,307,186,29,423,255,86,145,275,448,59,469,452,487,274}) )
				{
					AddWayNode(ends, 1);
					expressionLogicalTermWayCalc(ends);
					local.AddFrom(ends);
				}
				ends.MoveFrom(local);
				return ; 
			} finally {
				Helpers.WayPointListCache.Put(local);
			}
		} finally {
			Helpers.WayPointListCache.Put(source);
		}		
		
	}
	
	/// <summary>
	/// Three-way choice: a logical expression between 517 and 518; an operand followed by a
	/// condition through Alt26 and Alt27; or 153 with a sub-select between 517 and 518.
	/// </summary>
	protected void Alt25(WayPointList ends)
	{
		if ( ends.Count == 0 ) return ; 
		WayPointList source = Helpers.WayPointListCache.Get();
		try {
			source.MoveFrom(ends);
			WayPointList local = Helpers.WayPointListCache.Get();
			try {
				ends.CopyFrom(source);
				if (CheckLAToken(ends,new int[]{517}))
				{
					AddWayNode(ends, 0);
					Expect(ends,517);
					expressionLogicalWayCalc(ends);
					Expect(ends,518);
					local.AddFrom(ends);
				}
				ends.CopyFrom(source);
				// 517 is also in this set, so a 517 lookahead runs both the first and second
				// alternatives, and both results reach local.
				if (CheckLAToken(ends,new int[]{164,372,155,244,283,443,166,342,124,395,555,474,267,77,488,110,325,38,394,147,88,231,203,501,447,26,430,94,312,348,191,72,134,377,229,163,196,427,497,386,15,371,97,67,338,143,464,330,315,35,396,32,190,115,480,299,171,428,288,383,218,365,382,201,234,144,414,389,390,482,358,319,369,47,431,367,109,354,263,14,225,91,467,233,498,184,100,426,252,505,479,381,181,170,70,194,380,227,485,83,111,168,300,75,282,161,251,318,281,442,175,120,13,154,458,45,460,114,279,346,397,123,415,118,258,105,347,3,98,148,193,265,563,152,418,335,567,339,187,28,406,425,249,56,206,468,204,303,215,328,290,561,375,103,99,239,63,399,459,221,189,507,149,37,135,409,296,268,7,226,463,470,139,353,350,280,89,370,301,142,401,364,530,48,492,247,205,238,106,363,323,174,277,177,439,49,264,82,384,260,119,173,517,456,313,87,535,402,321,289,351,475,232,121,441,131,210,62,33,486,104,355,248,51,93,450,216,240,324,132,566,329,153,159,127,165,101,524,79,311,31,309,257,192,245,420,422,419,16,327,69,266,112,102,326,404,36,344,90,217,310,213,85,562,243,230,361,211,136,334,141,199,158,333,236,169,341,108,391,95,241,61,19,461,496,78,374,451,200,366,167,64,421,503,46,504,478,472,491,256,385,392,130,41,403,117,157,73,5,499,57,12,278,180,140,53,270,378,179,393,413,128,502,337,373,410,146,531,295,332,293,4,438,388,202,1,52,357,500,411,286,287,304,11,432,444,25,18,434,362,437,320,250,262,224,269,96,65,294,292,449,113,261,560,453,125,84,22,195,133,481,24,407,271,43,39,466,457,340,356,76,494,445,74,162,178,368,429,30,156,246,345,182,440,71,129,197,44,424,151,50,17,107,80,122,455,359,209,352,536,253,42,273,476,495,537,66,317,387,220,446,219,6,417,92,116,222,564,81,40,198,305,565,137,471,291,477,254,436,489,55,126,308,183,298,259,58,150,360,322,408,316,176,214,207,188,27,314,54,285,272,21,484,400,306,297,412,331,490,284,223,276,465,473,20,398,10,208,138,462,34,23,343,493,379,349,60,228,2,506,416,302,172,454,376,433,212,160,483,68,435,307,186,29,423,255,86,145,275,448,59,469,452,487,274}) )
				{
					AddWayNode(ends, 1);
					// Alt26 supplies the left operand, and Alt27 then continues from the positions
					// it leaves.
					Alt26(ends);
					Alt27(ends);
					local.AddFrom(ends);
				}
				ends.CopyFrom(source);
				if (CheckLAToken(ends,new int[]{153}))
				{
					AddWayNode(ends, 2);
					Expect(ends,153);
					Expect(ends,517);
					subSelectStatementWayCalc(ends);
					Expect(ends,518);
					local.AddFrom(ends);
				}
				ends.MoveFrom(local);
				return ; 
			} finally {
				Helpers.WayPointListCache.Put(local);
			}
		} finally {
			Helpers.WayPointListCache.Put(source);
		}		
		
	}
	
	/// <summary>
	/// Chooses the left operand. It is either an expression, tagged 1, or, when
	/// fStrictLogicalExpressions is false, nothing at all, tagged 0.
	/// </summary>
	protected void Alt26(WayPointList ends)
	{
		if ( ends.Count == 0 ) return ; 
		WayPointList source = Helpers.WayPointListCache.Get();
		try {
			source.MoveFrom(ends);
			WayPointList local = Helpers.WayPointListCache.Get();
			try {
				ends.CopyFrom(source);
				// This branch consumes no token. When the lookahead is one that opens a branch of
				// Alt27, the positions pass on unchanged, so with strict mode off a condition may
				// start at its operator.
				if (!fStrictLogicalExpressions && CheckLAToken(ends,new int[]{563,565,256,567,560,561,189,203,566,562,217,524,564,57}) )
				{
					AddWayNode(ends, 0);
					local.AddFrom(ends);
				}
				ends.CopyFrom(source);
				// 256, 189, 203, 217 and 57 appear in both sets, so in non-strict mode both the
				// empty reading and the expression reading can be kept.
				if (CheckLAToken(ends,new int[]{164,372,155,244,283,443,166,342,124,395,555,474,267,77,488,110,325,38,394,147,88,231,203,501,447,26,430,94,312,348,191,145,72,134,377,229,163,196,427,169,497,386,15,371,97,67,338,143,464,330,315,35,396,32,190,115,480,299,171,428,288,383,218,365,434,201,234,144,414,389,390,482,358,319,369,47,431,367,109,354,263,14,225,91,467,233,498,184,100,426,252,505,479,381,181,170,70,194,380,227,485,83,111,168,300,75,282,161,251,318,281,442,175,120,13,154,458,45,460,114,279,346,397,123,415,118,258,105,347,3,98,148,193,265,280,152,418,335,339,187,28,406,425,249,56,206,468,204,303,215,328,290,375,103,99,239,63,399,459,221,189,507,149,37,409,296,268,7,226,463,470,139,353,350,379,89,370,301,142,401,364,530,48,492,247,205,238,106,363,323,174,277,177,439,49,264,82,131,173,382,456,313,87,535,402,321,289,351,475,232,121,441,107,210,62,33,486,104,355,248,51,93,450,216,240,324,132,387,329,153,159,127,165,101,79,311,31,309,257,192,245,420,422,419,16,327,69,266,112,102,326,404,36,344,90,217,310,213,85,243,230,361,211,136,334,141,199,158,333,236,260,341,108,391,95,241,61,19,461,496,78,374,451,200,366,167,64,421,503,46,504,478,472,256,385,392,130,41,403,117,157,73,5,499,57,12,278,180,140,53,270,378,179,393,413,128,502,337,373,410,146,531,295,332,293,4,438,388,202,1,52,357,500,411,286,287,304,11,432,444,25,18,517,362,437,320,250,262,224,269,96,65,294,292,449,113,261,453,125,84,22,195,133,481,24,407,271,43,39,466,457,340,356,76,494,445,74,162,178,368,429,384,156,246,345,182,440,71,129,197,44,424,151,50,17,80,122,455,359,209,352,536,253,42,273,476,495,537,66,317,220,446,219,6,417,92,116,222,119,81,40,198,305,137,471,291,477,254,436,489,30,55,126,308,183,298,259,58,150,360,322,408,316,176,214,207,188,27,314,54,285,272,21,484,400,306,297,412,331,490,284,223,276,465,473,20,398,10,208,138,462,34,23,343,493,491,349,60,228,2,506,416,302,172,454,376,433,212,160,483,68,435,307,186,29,423,255,86,135,275,448,59,469,452,487,274}) )
				{
					AddWayNode(ends, 1);
					expressionWayCalc(ends);
					local.AddFrom(ends);
				}
				ends.MoveFrom(local);
				return ; 
			} finally {
				Helpers.WayPointListCache.Put(local);
			}
		} finally {
			Helpers.WayPointListCache.Put(source);
		}		
		
	}
	
	/// <summary>
	/// Chooses what follows the left operand. There are six branches, tagged 0 to 5 in order, and
	/// every branch whose check passes is explored.
	/// </summary>
	protected void Alt27(WayPointList ends)
	{
		if ( ends.Count == 0 ) return ; 
		WayPointList source = Helpers.WayPointListCache.Get();
		try {
			source.MoveFrom(ends);
			WayPointList local = Helpers.WayPointListCache.Get();
			try {
				ends.CopyFrom(source);
				// With strict mode off, 524 may be followed directly by 496 or 438 through Alt28.
				// Lookahead 524 also passes the next check, so both this branch and the comparison
				// branch run.
				if (!fStrictLogicalExpressions && CheckLAToken(ends,new int[]{524}) )
				{
					AddWayNode(ends, 0);
					Expect(ends,524);
					Alt28(ends);
					local.AddFrom(ends);
				}
				ends.CopyFrom(source);
				if (CheckLAToken(ends,new int[]{563,565,567,560,561,566,562,524,564}))
				{
					AddWayNode(ends, 1);
					// comparisonOperatorWayCalc consumes the operator before Alt29 handles the
					// right side.
					comparisonOperatorWayCalc(ends);
					Alt29(ends);
					local.AddFrom(ends);
				}
				ends.CopyFrom(source);
				if (CheckLAToken(ends,new int[]{203}))
				{
					AddWayNode(ends, 2);
					Expect(ends,203);
					// Opt45 may add tokens between 203 and the required 257.
					Opt45(ends);
					Expect(ends,257);
					local.AddFrom(ends);
				}
				ends.CopyFrom(source);
				// Entry is allowed on 256 as well as 217 because Opt46 runs before 217 is
				// required. Branches 4 and 5 follow the same pattern with Opt48 and Opt49.
				if (CheckLAToken(ends,new int[]{256,217}))
				{
					AddWayNode(ends, 3);
					Opt46(ends);
					Expect(ends,217);
					expressionWayCalc(ends);
					Opt47(ends);
					local.AddFrom(ends);
				}
				ends.CopyFrom(source);
				if (CheckLAToken(ends,new int[]{57,256}))
				{
					AddWayNode(ends, 4);
					Opt48(ends);
					// Two expressions are required here, joined by token 43.
					Expect(ends,57);
					expressionWayCalc(ends);
					Expect(ends,43);
					expressionWayCalc(ends);
					local.AddFrom(ends);
				}
				ends.CopyFrom(source);
				if (CheckLAToken(ends,new int[]{189,256}))
				{
					AddWayNode(ends, 5);
					Opt49(ends);
					Expect(ends,189);
					// Alt30 decides what is placed between 517 and 518.
					Expect(ends,517);
					Alt30(ends);
					Expect(ends,518);
					local.AddFrom(ends);
				}
				// All surviving branch results replace the incoming positions.
				ends.MoveFrom(local);
				return ; 
			} finally {
				Helpers.WayPointListCache.Put(local);
			}
		} finally {
			Helpers.WayPointListCache.Put(source);
		}		
		
	}
	
	/// <summary>
	/// Choice between token 496, tagged 0, and token 438, tagged 1, reached only after 524 in the
	/// non-strict branch of Alt27.
	/// </summary>
	protected void Alt28(WayPointList ends)
	{
		if ( ends.Count == 0 ) return ; 
		WayPointList source = Helpers.WayPointListCache.Get();
		try {
			source.MoveFrom(ends);
			WayPointList local = Helpers.WayPointListCache.Get();
			try {
				ends.CopyFrom(source);
				if (CheckLAToken(ends,new int[]{496}))
				{
					AddWayNode(ends, 0);
					Expect(ends,496);
					local.AddFrom(ends);
				}
				ends.CopyFrom(source);
				if (CheckLAToken(ends,new int[]{438}))
				{
					AddWayNode(ends, 1);
					Expect(ends,438);
					local.AddFrom(ends);
				}
				ends.MoveFrom(local);
				return ; 
			} finally {
				Helpers.WayPointListCache.Put(local);
			}
		} finally {
			Helpers.WayPointListCache.Put(source);
		}		
		
	}
}
}
