namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	internal partial class DB2Parser : BaseParser {
		/// <summary>
		/// Optional prefix of the form (identifier, token 8)? identifier, token 8. With Opt14 this
		/// allows up to two such segments. With no live paths there is nothing to extend, so the
		/// method returns and leaves the list empty.
		/// </summary>
		protected void Opt13(WayPointList ends){
			if (ends.Count == 0)
			{ 
				return;
			} // if
			// The list comes from a shared pool and goes back in the finally block. Nothing may
			// keep a reference to it after this method returns, because the next Get can hand it
			// out again.
			WayPointList symbolSrcWayPoints=Helpers.WayPointListCache.Get();
			try	{
				// This snapshot of the entry paths is the "prefix absent" branch. It must be taken
				// before the paths below consume any tokens.
				symbolSrcWayPoints.CopyFrom(ends);
				// The skip branch is marked as way node 0 only when the lookahead is in this set.
				// Its paths are merged back at the end whether or not the mark was added.
				if (CheckLAToken(symbolSrcWayPoints,new int[]{164,394,155,244,283,443,166,342,124,395,474,267,77,488,110,469,325,38,147,88,231,203,447,26,430,94,312,348,191,145,72,134,377,229,163,196,427,169,497,15,371,97,67,338,143,464,330,315,35,396,32,190,115,480,299,171,428,288,383,218,365,434,201,144,414,389,390,482,109,358,319,369,47,431,367,181,354,263,14,225,91,467,172,498,100,426,252,505,479,381,501,170,70,194,380,227,485,83,111,168,300,75,282,161,251,318,281,442,175,120,13,154,458,45,460,114,279,346,397,123,415,118,258,105,347,98,148,193,265,152,339,187,463,28,425,249,56,206,468,204,303,215,328,290,103,99,239,63,399,459,221,189,507,149,37,409,296,268,406,226,233,470,139,353,350,280,386,370,301,142,401,364,48,492,247,205,238,363,323,174,277,177,439,49,264,82,131,173,382,456,313,87,402,321,289,351,475,232,121,441,210,62,33,486,104,355,248,51,93,450,216,240,324,132,387,329,153,159,375,165,101,79,311,31,309,257,192,245,420,422,27,16,327,69,266,112,102,326,36,344,90,310,213,85,243,230,361,211,136,334,141,199,158,333,260,341,108,391,95,89,61,19,461,496,78,374,451,200,366,167,64,421,503,46,504,478,472,491,256,385,392,130,41,403,117,157,73,5,499,57,12,278,180,140,53,270,378,179,393,413,128,502,337,373,410,146,295,332,293,4,438,388,202,418,52,357,500,411,286,287,304,11,432,444,25,18,362,437,320,250,262,224,269,96,65,294,292,449,113,261,453,125,84,22,195,133,481,24,407,271,43,39,466,457,340,356,76,494,445,74,162,178,368,429,384,156,246,345,182,127,440,71,129,197,44,424,151,50,17,372,80,122,455,359,209,253,42,273,476,495,66,317,220,446,219,417,92,116,222,119,81,40,198,305,137,471,291,477,254,436,489,30,55,126,308,183,298,259,58,150,360,322,408,316,176,214,207,188,352,314,54,285,272,21,484,400,306,297,412,331,490,284,223,276,465,473,20,398,10,208,138,462,34,23,343,493,379,349,60,228,506,416,302,217,454,376,433,212,160,483,68,435,307,186,29,423,255,86,135,275,448,59,419,452,487,274})){
					AddWayNode(symbolSrcWayPoints,0);
				} // if
				// Same lookahead set as the skip check. An identifier start is ambiguous here, so
				// both branches stay alive and are resolved by later tokens.
				if ( CheckLAToken(ends,new int[]{164,394,155,244,283,443,166,342,124,395,474,267,77,488,110,469,325,38,147,88,231,203,447,26,430,94,312,348,191,145,72,134,377,229,163,196,427,169,497,15,371,97,67,338,143,464,330,315,35,396,32,190,115,480,299,171,428,288,383,218,365,434,201,144,414,389,390,482,109,358,319,369,47,431,367,181,354,263,14,225,91,467,172,498,100,426,252,505,479,381,501,170,70,194,380,227,485,83,111,168,300,75,282,161,251,318,281,442,175,120,13,154,458,45,460,114,279,346,397,123,415,118,258,105,347,98,148,193,265,152,339,187,463,28,425,249,56,206,468,204,303,215,328,290,103,99,239,63,399,459,221,189,507,149,37,409,296,268,406,226,233,470,139,353,350,280,386,370,301,142,401,364,48,492,247,205,238,363,323,174,277,177,439,49,264,82,131,173,382,456,313,87,402,321,289,351,475,232,121,441,210,62,33,486,104,355,248,51,93,450,216,240,324,132,387,329,153,159,375,165,101,79,311,31,309,257,192,245,420,422,27,16,327,69,266,112,102,326,36,344,90,310,213,85,243,230,361,211,136,334,141,199,158,333,260,341,108,391,95,89,61,19,461,496,78,374,451,200,366,167,64,421,503,46,504,478,472,491,256,385,392,130,41,403,117,157,73,5,499,57,12,278,180,140,53,270,378,179,393,413,128,502,337,373,410,146,295,332,293,4,438,388,202,418,52,357,500,411,286,287,304,11,432,444,25,18,362,437,320,250,262,224,269,96,65,294,292,449,113,261,453,125,84,22,195,133,481,24,407,271,43,39,466,457,340,356,76,494,445,74,162,178,368,429,384,156,246,345,182,127,440,71,129,197,44,424,151,50,17,372,80,122,455,359,209,253,42,273,476,495,66,317,220,446,219,417,92,116,222,119,81,40,198,305,137,471,291,477,254,436,489,30,55,126,308,183,298,259,58,150,360,322,408,316,176,214,207,188,352,314,54,285,272,21,484,400,306,297,412,331,490,284,223,276,465,473,20,398,10,208,138,462,34,23,343,493,379,349,60,228,506,416,302,217,454,376,433,212,160,483,68,435,307,186,29,423,255,86,135,275,448,59,419,452,487,274})){
					AddWayNode(ends,1);
					// The inner optional segment comes before this segment's own identifier, so a
					// two-part prefix is matched left to right.
					Opt14(ends);
					identifierWayCalc(ends);
					Expect(ends,8);
				} // if
				// Union of the taken and skipped branches. Duplicate paths from overlapping
				// lookahead are not removed here.
				ends.AddFrom(symbolSrcWayPoints);
			} finally{
				Helpers.WayPointListCache.Put(symbolSrcWayPoints);
			}
		}
		/// <summary>
		/// One optional (identifier, token 8) segment nested inside Opt13. It follows the same
		/// snapshot, mark and merge pattern with no further nesting.
		/// </summary>
		protected void Opt14(WayPointList ends){
			if (ends.Count == 0)
			{ 
				return;
			} // if
			WayPointList symbolSrcWayPoints=Helpers.WayPointListCache.Get();
			try	{
				symbolSrcWayPoints.CopyFrom(ends);
				if (CheckLAToken(symbolSrcWayPoints,new int[]{164,394,155,244,283,443,166,342,124,395,474,267,77,488,110,469,325,38,147,88,231,203,447,26,430,94,312,348,191,145,72,134,377,229,163,196,427,169,497,15,371,97,67,338,143,464,330,315,35,396,32,190,115,480,299,171,428,288,383,218,365,434,201,144,414,389,390,482,109,358,319,369,47,431,367,181,354,263,14,225,91,467,172,498,100,426,252,505,479,381,501,170,70,194,380,227,485,83,111,168,300,75,282,161,251,318,281,442,175,120,13,154,458,45,460,114,279,346,397,123,415,118,258,105,347,98,148,193,265,152,339,187,463,28,425,249,56,206,468,204,303,215,328,290,103,99,239,63,399,459,221,189,507,149,37,409,296,268,406,226,233,470,139,353,350,280,386,370,301,142,401,364,48,492,247,205,238,363,323,174,277,177,439,49,264,82,131,173,382,456,313,87,402,321,289,351,475,232,121,441,210,62,33,486,104,355,248,51,93,450,216,240,324,132,387,329,153,159,375,165,101,79,311,31,309,257,192,245,420,422,27,16,327,69,266,112,102,326,36,344,90,310,213,85,243,230,361,211,136,334,141,199,158,333,260,341,108,391,95,89,61,19,461,496,78,374,451,200,366,167,64,421,503,46,504,478,472,491,256,385,392,130,41,403,117,157,73,5,499,57,12,278,180,140,53,270,378,179,393,413,128,502,337,373,410,146,295,332,293,4,438,388,202,418,52,357,500,411,286,287,304,11,432,444,25,18,362,437,320,250,262,224,269,96,65,294,292,449,113,261,453,125,84,22,195,133,481,24,407,271,43,39,466,457,340,356,76,494,445,74,162,178,368,429,384,156,246,345,182,127,440,71,129,197,44,424,151,50,17,372,80,122,455,359,209,253,42,273,476,495,66,317,220,446,219,417,92,116,222,119,81,40,198,305,137,471,291,477,254,436,489,30,55,126,308,183,298,259,58,150,360,322,408,316,176,214,207,188,352,314,54,285,272,21,484,400,306,297,412,331,490,284,223,276,465,473,20,398,10,208,138,462,34,23,343,493,379,349,60,228,506,416,302,217,454,376,433,212,160,483,68,435,307,186,29,423,255,86,135,275,448,59,419,452,487,274})){
					AddWayNode(symbolSrcWayPoints,0);
				} // if
				if ( CheckLAToken(ends,new int[]{164,394,155,244,283,443,166,342,124,395,474,267,77,488,110,469,325,38,147,88,231,203,447,26,430,94,312,348,191,145,72,134,377,229,163,196,427,169,497,15,371,97,67,338,143,464,330,315,35,396,32,190,115,480,299,171,428,288,383,218,365,434,201,144,414,389,390,482,109,358,319,369,47,431,367,181,354,263,14,225,91,467,172,498,100,426,252,505,479,381,501,170,70,194,380,227,485,83,111,168,300,75,282,161,251,318,281,442,175,120,13,154,458,45,460,114,279,346,397,123,415,118,258,105,347,98,148,193,265,152,339,187,463,28,425,249,56,206,468,204,303,215,328,290,103,99,239,63,399,459,221,189,507,149,37,409,296,268,406,226,233,470,139,353,350,280,386,370,301,142,401,364,48,492,247,205,238,363,323,174,277,177,439,49,264,82,131,173,382,456,313,87,402,321,289,351,475,232,121,441,210,62,33,486,104,355,248,51,93,450,216,240,324,132,387,329,153,159,375,165,101,79,311,31,309,257,192,245,420,422,27,16,327,69,266,112,102,326,36,344,90,310,213,85,243,230,361,211,136,334,141,199,158,333,260,341,108,391,95,89,61,19,461,496,78,374,451,200,366,167,64,421,503,46,504,478,472,491,256,385,392,130,41,403,117,157,73,5,499,57,12,278,180,140,53,270,378,179,393,413,128,502,337,373,410,146,295,332,293,4,438,388,202,418,52,357,500,411,286,287,304,11,432,444,25,18,362,437,320,250,262,224,269,96,65,294,292,449,113,261,453,125,84,22,195,133,481,24,407,271,43,39,466,457,340,356,76,494,445,74,162,178,368,429,384,156,246,345,182,127,440,71,129,197,44,424,151,50,17,372,80,122,455,359,209,253,42,273,476,495,66,317,220,446,219,417,92,116,222,119,81,40,198,305,137,471,291,477,254,436,489,30,55,126,308,183,298,259,58,150,360,322,408,316,176,214,207,188,352,314,54,285,272,21,484,400,306,297,412,331,490,284,223,276,465,473,20,398,10,208,138,462,34,23,343,493,379,349,60,228,506,416,302,217,454,376,433,212,160,483,68,435,307,186,29,423,255,86,135,275,448,59,419,452,487,274})){
					AddWayNode(ends,1);
					identifierWayCalc(ends);
					Expect(ends,8);
				} // if
				ends.AddFrom(symbolSrcWayPoints);
			} finally{
				Helpers.WayPointListCache.Put(symbolSrcWayPoints);
			}
		}
		/// <summary>
		/// Skipping is always recorded as way node 0. The clause is entered only on lookahead token
		/// 270, and then orderByClause does the rest.
		/// </summary>
		protected void Opt15(WayPointList ends){ // orderByClause?
			if (ends.Count == 0)
			{ 
				return;
			} // if
			WayPointList symbolSrcWayPoints=Helpers.WayPointListCache.Get();
			try	{
				symbolSrcWayPoints.CopyFrom(ends);
				AddWayNode(symbolSrcWayPoints,0);
				if (CheckLAToken(ends,new int[]{270})){
					AddWayNode(ends,1);
					orderByClauseWayCalc(ends);//orderByClause
				} // if
				ends.AddFrom(symbolSrcWayPoints);
			} finally{
				Helpers.WayPointListCache.Put(symbolSrcWayPoints);
			}
		}
		/// <summary>
		/// The snapshot taken before the loop covers zero repetitions. Each pass adds the paths
		/// after one more item, so the result holds every count from zero up.
		/// </summary>
		protected void Iter5(WayPointList ends){ // (',' subValuesStatementItem)*
			if(ends.Count==0){ return; } // if
			WayPointList symbolSrcWayPoints=Helpers.WayPointListCache.Get();
			try	{
				symbolSrcWayPoints.CopyFrom(ends);
				AddWayNode(symbolSrcWayPoints,0);
				// The loop exits only when no path is left in ends. Every pass must therefore
				// either advance the paths or drop them, or it would never stop.
				do	{ // (',' subValuesStatementItem)*
					if(CheckLAToken(ends,new int[]{9})){
						AddWayNode(ends,1);
						Expect(ends,9); // ,
						subValuesStatementItemWayCalc(ends); // subValuesStatementItem
						// Paths that finished an item are saved as way node 0, meaning the list
						// may end here. They stay in ends so the next pass can try another comma.
						ListAddWithWayNode(symbolSrcWayPoints,ends,0);
					} // if
				} while(ends.Count!=0);
				// ends is empty on loop exit, so moving the collected paths in replaces nothing.
				ends.MoveFrom(symbolSrcWayPoints);
			} finally {
				Helpers.WayPointListCache.Put(symbolSrcWayPoints);
			}
		}
		/// <summary>
		/// Both alternatives start from the same entry paths kept in symbolDstWayPoints. ends is
		/// reset from that copy before each branch, so one branch cannot consume input meant for
		/// the other.
		/// </summary>
		protected void Alt7(WayPointList ends){ // expression | '(' expression (',' expression)* ')'
			if(ends.Count==0){ return; } // if
			WayPointList symbolDstWayPoints=Helpers.WayPointListCache.Get();
			try	{
				symbolDstWayPoints.MoveFrom(ends);

				WayPointList symbolSrcWayPoints=Helpers.WayPointListCache.Get();
				try	{
					ends.CopyFrom(symbolDstWayPoints);
					// The first set contains token 517, so a parenthesised start can match both
					// branches. Both results are kept for later tokens to decide.
					if(CheckLAToken(ends,new int[]{164,372,155,244,283,443,166,342,124,395,554,474,267,77,488,110,325,38,394,147,88,231,203,501,447,26,430,94,312,348,191,145,72,134,377,229,163,196,427,169,497,386,15,371,97,67,338,143,464,330,315,35,396,32,190,115,480,299,171,428,288,383,218,365,434,201,236,144,414,389,390,482,358,319,369,47,431,367,109,354,263,14,225,91,467,233,498,234,100,426,252,505,479,381,181,170,70,194,380,227,485,83,111,168,300,75,282,161,251,318,281,442,175,120,13,154,458,45,460,114,279,346,397,123,415,118,258,105,347,3,98,148,193,265,280,152,418,404,339,187,28,406,425,249,56,206,468,204,303,215,328,290,375,103,99,239,63,399,459,221,189,507,149,37,409,296,268,7,226,463,470,139,353,350,379,89,370,301,142,401,364,529,48,492,247,205,238,106,363,323,174,277,177,439,49,264,82,131,173,382,456,313,87,534,402,321,289,351,475,232,121,441,184,210,62,33,486,104,355,248,51,93,450,216,240,324,132,387,329,153,159,127,165,101,79,311,31,309,257,192,245,420,422,419,16,327,69,266,112,102,326,535,36,344,90,217,310,213,85,243,230,361,211,136,334,141,199,158,333,241,260,341,108,391,95,335,61,19,461,496,78,374,451,200,366,167,64,421,503,46,504,478,472,256,385,392,130,41,403,117,157,73,5,499,57,12,278,180,140,53,270,378,179,393,413,128,502,337,373,410,146,530,295,332,293,4,438,388,202,1,52,357,500,411,286,287,304,11,432,444,25,18,517,362,437,320,250,262,224,269,96,65,294,292,449,113,261,453,125,84,22,195,133,481,24,407,271,43,39,466,457,340,356,76,494,445,74,162,178,368,429,384,156,246,345,182,440,71,129,197,44,424,151,50,17,80,122,455,359,209,352,536,253,42,273,476,495,66,317,220,446,219,6,417,92,116,222,119,81,40,198,305,137,471,291,477,254,436,489,30,55,126,308,183,298,259,58,150,360,322,408,316,176,214,207,188,27,314,54,285,272,21,484,400,306,297,412,331,490,284,223,276,465,473,20,398,10,208,138,462,34,23,343,493,491,349,60,228,2,506,416,302,172,454,376,433,212,160,483,68,435,307,186,29,423,255,86,135,275,448,59,469,452,487,274})){
						// The AddWayNode index is the alternative's position, 0 for the bare
						// expression and 1 for the parenthesised list. Reordering the branches
						// changes what the recorded indices mean.
						AddWayNode(ends,0);
						expressionWayCalc(ends); // expression
						symbolSrcWayPoints.AddFrom(ends);
					} // if

					ends.CopyFrom(symbolDstWayPoints);
					if(CheckLAToken(ends,new int[]{517})){
						AddWayNode(ends,1);
						Expect(ends,517); // (
						expressionWayCalc(ends); // expression
						Iter6(ends); // (',' expression)*
						Expect(ends,518); // )
						symbolSrcWayPoints.AddFrom(ends);
					} // if

					// The union of every branch that matched. If neither lookahead matches, the
					// result is empty and those paths end here.
					ends.MoveFrom(symbolSrcWayPoints);
				} finally {
					Helpers.WayPointListCache.Put(symbolSrcWayPoints);
				}
			} finally {
				Helpers.WayPointListCache.Put(symbolDstWayPoints);
			}
		}
		/// <summary>
		/// The list may end after the first expression. That end is marked as way node 0 only when
		/// the next token is 518, the closing token expected by Alt7.
		/// </summary>
		protected void Iter6(WayPointList ends){ // (',' expression)*
			if(ends.Count==0){ return; } // if
			WayPointList symbolSrcWayPoints=Helpers.WayPointListCache.Get();
			try	{
				symbolSrcWayPoints.CopyFrom(ends);
				if(CheckLAToken(symbolSrcWayPoints,new int[]{518})){
					AddWayNode(symbolSrcWayPoints,0);
				} // if

				do	{ // (',' expression)*
					if(CheckLAToken(ends,new int[]{9})){
						AddWayNode(ends,1);
						Expect(ends,9); // ,
						expressionWayCalc(ends); // expression
						// Each finished repetition is saved with way node 0 and left in ends for
						// another comma.
						ListAddWithWayNode(symbolSrcWayPoints,ends,0);
					} // if
				} while(ends.Count!=0);
				ends.MoveFrom(symbolSrcWayPoints);
			} finally {
				Helpers.WayPointListCache.Put(symbolSrcWayPoints);
			}
		}
		/// <summary>
		/// The skip branch gets way node 0 only when the lookahead is token 45. Its paths are
		/// merged back either way.
		/// </summary>
		protected void Opt16(WayPointList ends){ // ('(' aliasExpressionList ')')?
			if (ends.Count == 0)
			{ 
				return;
			} // if
			WayPointList symbolSrcWayPoints=Helpers.WayPointListCache.Get();
			try	{
				symbolSrcWayPoints.CopyFrom(ends);
				if (CheckLAToken(symbolSrcWayPoints,new int[]{45})){
					AddWayNode(symbolSrcWayPoints,0);
				} // if
				// Entered only on token 517. The alias list must be closed by 518, or those paths
				// fail at Expect.
				if ( CheckLAToken(ends,new int[]{517})){
					AddWayNode(ends,1);
					Expect(ends,517); // (
					aliasExpressionListWayCalc(ends); // aliasExpressionList
					Expect(ends,518); // )
				} // if
				ends.AddFrom(symbolSrcWayPoints);
			} finally{
				Helpers.WayPointListCache.Put(symbolSrcWayPoints);
			}
		}
		/// <summary>
		/// Same zero-or-more pattern as Iter5, here for aliasExpression items.
		/// </summary>
		protected void Iter7(WayPointList ends){ // (',' aliasExpression)*
			if(ends.Count==0){ return; } // if
			WayPointList symbolSrcWayPoints=Helpers.WayPointListCache.Get();
			try	{
				symbolSrcWayPoints.CopyFrom(ends);
				AddWayNode(symbolSrcWayPoints,0);
				do	{ // (',' aliasExpression)*
					if(CheckLAToken(ends,new int[]{9})){
						AddWayNode(ends,1);
						Expect(ends,9); // ,
						aliasExpressionWayCalc(ends); // aliasExpression
						ListAddWithWayNode(symbolSrcWayPoints,ends,0);
					} // if
				} while(ends.Count!=0);
				ends.MoveFrom(symbolSrcWayPoints);
			} finally {
				Helpers.WayPointListCache.Put(symbolSrcWayPoints);
			}
		}
#if OLDER_GRAMMAR_NUMBERING // the older grammar numbered this step differently; DB2Parser.SelectAndFunctionWays.cs holds the one the Engine copy calls
		/// <summary>
		/// Three alternatives share the entry paths. Indices 0, 1 and 2 follow the order ANY, ALL,
		/// keywordAsIdentifier.
		/// </summary>
		protected void Alt8(WayPointList ends){ // ANY | ALL | keywordAsIdentifier
			if(ends.Count==0){ return; } // if
			WayPointList symbolDstWayPoints=Helpers.WayPointListCache.Get();
			try	{
				symbolDstWayPoints.MoveFrom(ends);

				WayPointList symbolSrcWayPoints=Helpers.WayPointListCache.Get();
				try	{
					ends.CopyFrom(symbolDstWayPoints);
					if(CheckLAToken(ends,new int[]{4})){
						AddWayNode(ends,0);
						Expect(ends,4); // ANY
						symbolSrcWayPoints.AddFrom(ends);
					} // if

					ends.CopyFrom(symbolDstWayPoints);
					if(CheckLAToken(ends,new int[]{5})){
						AddWayNode(ends,1);
						Expect(ends,5); // ALL
						symbolSrcWayPoints.AddFrom(ends);
					} // if

					ends.CopyFrom(symbolDstWayPoints);
					// This set is checked apart from the two above, so a token in it and also in
					// one of them yields paths from both branches.
					if(CheckLAToken(ends,new int[]{164,394,155,244,283,443,166,342,124,395,474,267,77,488,110,469,325,38,147,88,231,203,447,26,430,94,312,348,191,72,134,377,229,163,196,427,169,497,15,371,97,67,338,143,464,330,315,35,396,32,190,115,480,299,171,428,288,383,218,365,434,201,144,414,389,390,482,109,358,319,369,47,431,367,181,354,263,14,225,91,467,172,498,100,426,252,505,479,381,501,170,70,194,380,227,485,83,111,168,300,75,282,161,251,318,281,442,175,120,13,154,458,133,460,114,279,346,397,123,415,118,258,105,347,98,148,193,265,152,339,187,463,28,425,249,56,206,468,204,303,215,328,290,103,99,239,63,399,459,221,189,507,149,37,135,409,296,268,406,226,233,470,139,353,350,280,386,370,301,142,401,364,48,492,247,205,238,363,323,174,277,177,439,49,264,82,131,173,382,456,313,87,402,321,289,351,475,232,121,441,210,62,33,486,104,355,248,51,93,450,216,240,324,132,387,329,153,159,375,165,101,79,311,31,309,257,192,245,420,422,27,16,327,69,266,112,102,326,36,344,90,310,213,85,243,230,361,211,136,334,141,199,158,333,260,341,108,391,95,89,61,19,461,496,78,374,451,200,366,167,64,421,503,46,504,478,472,491,256,385,392,130,41,403,117,157,73,24,45,499,57,12,278,180,140,53,270,378,179,393,413,128,502,337,373,410,146,295,332,293,44,438,388,202,418,52,357,500,411,286,287,304,11,432,444,25,18,362,437,320,250,262,224,269,96,65,294,292,449,113,261,453,125,84,22,195,481,407,271,43,39,466,457,340,356,76,494,445,74,162,178,368,429,384,156,246,345,182,127,440,71,129,197,424,151,50,17,372,80,122,455,359,209,253,42,273,476,495,66,317,220,446,219,417,92,116,222,119,81,40,198,305,137,471,291,477,254,436,489,30,55,126,308,183,298,259,58,150,360,322,408,316,176,214,207,188,352,314,54,285,272,21,484,400,306,297,412,331,490,284,223,276,465,473,20,398,10,208,138,462,34,23,343,493,379,349,60,228,506,416,302,217,454,376,433,212,160,483,68,435,307,186,29,423,255,86,145,275,448,59,419,452,487,274})){
						AddWayNode(ends,2);
						keywordAsIdentifierWayCalc(ends); // keywordAsIdentifier
						symbolSrcWayPoints.AddFrom(ends);
					} // if

					ends.MoveFrom(symbolSrcWayPoints);
				} finally {
					Helpers.WayPointListCache.Put(symbolSrcWayPoints);
				}
			} finally {
				Helpers.WayPointListCache.Put(symbolDstWayPoints);
			}
		}
#endif
#if OLDER_GRAMMAR_NUMBERING // the older grammar numbered this step differently; DB2Parser.SelectAndFunctionWays.cs holds the one the Engine copy calls
		/// <summary>
		/// The check accepts either null-placement token. Alt9 then chooses between them, listing
		/// 519 first even though 520 comes first here.
		/// </summary>
		protected void Opt17(WayPointList ends){ // ((NULLS LAST) | (NULLS FIRST))?
			if (ends.Count == 0)
			{ 
				return;
			} // if
			WayPointList symbolSrcWayPoints=Helpers.WayPointListCache.Get();
			try	{
				symbolSrcWayPoints.CopyFrom(ends);
				// Leaving out null placement is always possible, so the skip mark is added without
				// a lookahead check.
				AddWayNode(symbolSrcWayPoints,0);
				if ( CheckLAToken(ends,new int[]{520,519})){
					AddWayNode(ends,1);
					Alt9(ends); // (NULLS LAST) | (NULLS FIRST)
				} // if
				ends.AddFrom(symbolSrcWayPoints);
			} finally{
				Helpers.WayPointListCache.Put(symbolSrcWayPoints);
			}
		}
#endif
#if OLDER_GRAMMAR_NUMBERING // the older grammar numbered this step differently; DB2Parser.SelectAndFunctionWays.cs holds the one the Engine copy calls
		protected void Alt9(WayPointList ends){ // (NULLS LAST) | (NULLS FIRST)
			if(ends.Count==0){ return; } // if
			WayPointList symbolDstWayPoints=Helpers.WayPointListCache.Get();
			try	{
				symbolDstWayPoints.MoveFrom(ends);

				WayPointList symbolSrcWayPoints=Helpers.WayPointListCache.Get();
				try	{
					ends.CopyFrom(symbolDstWayPoints);
					// Each option is one token, so each branch consumes exactly one token before
					// its paths join the result.
					if(CheckLAToken(ends,new int[]{519})){
						AddWayNode(ends,0);
						Expect(ends,519); // NULLS FIRST
						symbolSrcWayPoints.AddFrom(ends);
					} // if

					ends.CopyFrom(symbolDstWayPoints);
					if(CheckLAToken(ends,new int[]{520})){
						AddWayNode(ends,1);
						Expect(ends,520); // NULLS LAST
						symbolSrcWayPoints.AddFrom(ends);
					} // if

					ends.MoveFrom(symbolSrcWayPoints);
				} finally {
					Helpers.WayPointListCache.Put(symbolSrcWayPoints);
				}
			} finally {
				Helpers.WayPointListCache.Put(symbolDstWayPoints);
			}
		}
#endif
#if OLDER_GRAMMAR_NUMBERING // the older grammar numbered this step differently; DB2Parser.SelectAndFunctionWays.cs holds the one the Engine copy calls
		/// <summary>
		/// querySpecification is tried only on token 339, and the nested form only on 517. Any
		/// other lookahead leaves no paths.
		/// </summary>
		protected void Alt10(WayPointList ends){ // querySpecification | '(' queryExpression ')'
			if(ends.Count==0){ return; } // if
			WayPointList symbolDstWayPoints=Helpers.WayPointListCache.Get();
			try	{
				symbolDstWayPoints.MoveFrom(ends);

				WayPointList symbolSrcWayPoints=Helpers.WayPointListCache.Get();
				try	{
					ends.CopyFrom(symbolDstWayPoints);
					if(CheckLAToken(ends,new int[]{339})){
						AddWayNode(ends,0);
						querySpecificationWayCalc(ends); // querySpecification
						symbolSrcWayPoints.AddFrom(ends);
					} // if

					ends.CopyFrom(symbolDstWayPoints);
					if(CheckLAToken(ends,new int[]{517})){
						AddWayNode(ends,1);
						Expect(ends,517); // (
						// A nested queryExpression must be closed by 518 before these paths count
						// as a finished alternative.
						queryExpressionWayCalc(ends); // queryExpression
						Expect(ends,518); // )
						symbolSrcWayPoints.AddFrom(ends);
					} // if

					ends.MoveFrom(symbolSrcWayPoints);
				} finally {
					Helpers.WayPointListCache.Put(symbolSrcWayPoints);
				}
			} finally {
				Helpers.WayPointListCache.Put(symbolDstWayPoints);
			}
		}
#endif
#if OLDER_GRAMMAR_NUMBERING // the older grammar numbered this step differently; DB2Parser.SelectAndFunctionWays.cs holds the one the Engine copy calls
		/// <summary>
		/// The condition is parsed with expressionLogical, not the plain expression rule, even
		/// though the trailing comment names expression.
		/// </summary>
		protected void Opt18(WayPointList ends){ // ('WHERE' expression)?
			if (ends.Count == 0)
			{ 
				return;
			} // if
			WayPointList symbolSrcWayPoints=Helpers.WayPointListCache.Get();
			try	{
				symbolSrcWayPoints.CopyFrom(ends);
				// WHERE, grouping, HAVING and the row limit are each optional on their own. Each
				// method marks its skip as way node 0 unconditionally and merges it back after the
				// taken branch.
				AddWayNode(symbolSrcWayPoints,0);
				if ( CheckLAToken(ends,new int[]{397})){
					AddWayNode(ends,1);
					Expect(ends,397); // WHERE
					expressionLogicalWayCalc(ends); // expression
				} // if
				ends.AddFrom(symbolSrcWayPoints);
			} finally{
				Helpers.WayPointListCache.Put(symbolSrcWayPoints);
			}
		}
#endif
#if OLDER_GRAMMAR_NUMBERING // the older grammar numbered this step differently; DB2Parser.SelectAndFunctionWays.cs holds the one the Engine copy calls
		protected void Opt19(WayPointList ends){ // (groupByList)?
			if (ends.Count == 0)
			{ 
				return;
			} // if
			WayPointList symbolSrcWayPoints=Helpers.WayPointListCache.Get();
			try	{
				symbolSrcWayPoints.CopyFrom(ends);
				AddWayNode(symbolSrcWayPoints,0);
				// Entered on token 177. groupByList consumes the clause from its first token on,
				// so no Expect is made here.
				if ( CheckLAToken(ends,new int[]{177})){
					AddWayNode(ends,1);
					groupByListWayCalc(ends); // groupByList
				} // if
				ends.AddFrom(symbolSrcWayPoints);
			} finally{
				Helpers.WayPointListCache.Put(symbolSrcWayPoints);
			}
		}
#endif
#if OLDER_GRAMMAR_NUMBERING // the older grammar numbered this step differently; DB2Parser.SelectAndFunctionWays.cs holds the one the Engine copy calls
		protected void Opt20(WayPointList ends){ // ('HAVING' expression)?
			if (ends.Count == 0)
			{ 
				return;
			} // if
			WayPointList symbolSrcWayPoints=Helpers.WayPointListCache.Get();
			try	{
				symbolSrcWayPoints.CopyFrom(ends);
				AddWayNode(symbolSrcWayPoints,0);
				// Like WHERE, the HAVING condition goes through expressionLogical after the
				// keyword is consumed.
				if ( CheckLAToken(ends,new int[]{181})){
					AddWayNode(ends,1);
					Expect(ends,181); // HAVING
					expressionLogicalWayCalc(ends); // expression
				} // if
				ends.AddFrom(symbolSrcWayPoints);
			} finally{
				Helpers.WayPointListCache.Put(symbolSrcWayPoints);
			}
		}
#endif
#if OLDER_GRAMMAR_NUMBERING // the older grammar numbered this step differently; DB2Parser.SelectAndFunctionWays.cs holds the one the Engine copy calls
		protected void Opt21(WayPointList ends){ // (fetchFirstClause)?
			if (ends.Count == 0)
			{ 
				return;
			} // if
			WayPointList symbolSrcWayPoints=Helpers.WayPointListCache.Get();
			try	{
				symbolSrcWayPoints.CopyFrom(ends);
				AddWayNode(symbolSrcWayPoints,0);
				// Entered on token 159. fetchFirstClause consumes that token itself, since no
				// Expect is made here.
				if ( CheckLAToken(ends,new int[]{159})){
					AddWayNode(ends,1);
					fetchFirstClauseWayCalc(ends); // fetchFirstClause
				} // if
				ends.AddFrom(symbolSrcWayPoints);
			} finally{
				Helpers.WayPointListCache.Put(symbolSrcWayPoints);
			}
		}
#endif
	} // DB2Parser
} // lanleRa.PelroTec.QueryBuilder
