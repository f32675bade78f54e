/*
 * Each method takes the parse positions reached so far in ends and replaces them with every
 * position where one grammar construct can end, so the methods can be chained to show which tokens
 * may follow. Alt methods set the incoming positions aside, replay them once per branch whose
 * lookahead set matches, run that branch and pool the results. Opt methods merge an untouched skip
 * copy with the taken path. Iter methods repeat a branch and gather each round's exits. Calls nest
 * as Iter18 to Alt33 to Alt34, Iter19 to Alt35, Alt36 to Alt37, and Opt50 to Alt38.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	internal partial class DB2Parser : BaseParser
	{
		#pragma warning disable 219
		/// <summary>
		/// Offers two ways from the same start positions. Way 0 runs expressionWayCalc when the
		/// lookahead is in the long token set. Way 1 runs expressionCompWithSetWayCalc when the
		/// lookahead is 39, 44 or 347. Those three tokens are also in the long set, so for them
		/// both ways are followed and both sets of end positions are returned together.
		/// </summary>
		protected void Alt29(WayPointList ends)
		{
			// An empty set means no path reached this rule. Returning at once keeps dead paths
			// empty and skips borrowing pooled lists.
			if (ends.Count == 0) return;
			
			WayPointList ends_Alt29 = Helpers.WayPointListCache.Get();
			try
			{
				// The incoming positions are parked in ends_Alt29 so that each branch can restart
				// from them. From here on, ends is only a working copy.
				ends_Alt29.MoveFrom(ends);
				
				// Collects the exits of every branch that matched. Every Get from the cache is
				// paired with a Put in a finally block.
				WayPointList ends_Alt29_way = Helpers.WayPointListCache.Get();
				try
				{
					// Way For left prediction
					ends.CopyFrom(ends_Alt29);
					// Way 0 is tried only when CheckLAToken accepts this set for ends. Its results
					// are added to ends_Alt29_way rather than kept in ends, because ends is
					// overwritten before the next branch.
					if (CheckLAToken(ends, new int[]{164, 372, 155, 244, 283, 443, 166, 342, 124, 395, 555, 474, 267, 77, 488, 110, 325, 38, 394, 147, 88, 231, 203, 501, 447, 26, 430, 94, 312, 348, 191, 145, 72, 134, 377, 229, 163, 196, 427, 169, 497, 386, 15, 371, 97, 67, 338, 143, 464, 330, 315, 35, 396, 32, 190, 115, 480, 299, 171, 428, 288, 383, 218, 365, 434, 201, 234, 144, 414, 389, 390, 482, 358, 319, 369, 47, 431, 367, 109, 354, 263, 14, 225, 91, 467, 233, 498, 184, 100, 426, 252, 505, 479, 381, 181, 170, 70, 194, 380, 227, 485, 83, 111, 168, 300, 75, 282, 161, 251, 318, 281, 442, 175, 120, 13, 154, 458, 45, 460, 114, 279, 346, 397, 123, 415, 118, 258, 105, 347, 3, 98, 148, 193, 265, 280, 152, 418, 335, 339, 187, 28, 406, 425, 249, 56, 206, 468, 204, 303, 215, 328, 290, 375, 103, 99, 239, 63, 399, 459, 221, 189, 507, 149, 37, 409, 296, 268, 7, 226, 463, 470, 139, 353, 350, 379, 89, 370, 301, 142, 401, 364, 530, 48, 492, 247, 205, 238, 106, 363, 323, 174, 277, 177, 439, 49, 264, 82, 131, 173, 382, 456, 313, 87, 535, 402, 321, 289, 351, 475, 232, 121, 441, 107, 210, 62, 33, 486, 104, 355, 248, 51, 93, 450, 216, 240, 324, 132, 387, 329, 153, 159, 127, 165, 101, 79, 311, 31, 309, 257, 192, 245, 420, 422, 419, 16, 327, 69, 266, 112, 102, 326, 404, 36, 344, 90, 217, 310, 213, 85, 243, 230, 361, 211, 136, 334, 141, 199, 158, 333, 236, 260, 341, 108, 391, 95, 241, 61, 19, 461, 496, 78, 374, 451, 200, 366, 167, 64, 421, 503, 46, 504, 478, 472, 256, 385, 392, 130, 41, 403, 117, 157, 73, 5, 499, 57, 12, 278, 180, 140, 53, 270, 378, 179, 393, 413, 128, 502, 337, 373, 410, 146, 531, 295, 332, 293, 4, 438, 388, 202, 1, 52, 357, 500, 411, 286, 287, 304, 11, 432, 444, 25, 18, 517, 362, 437, 320, 250, 262, 224, 269, 96, 65, 294, 292, 449, 113, 261, 453, 125, 84, 22, 195, 133, 481, 24, 407, 271, 43, 39, 466, 457, 340, 356, 76, 494, 445, 74, 162, 178, 368, 429, 384, 156, 246, 345, 182, 440, 71, 129, 197, 44, 424, 151, 50, 17, 80, 122, 455, 359, 209, 352, 536, 253, 42, 273, 476, 495, 537, 66, 317, 220, 446, 219, 6, 417, 92, 116, 222, 119, 81, 40, 198, 305, 137, 471, 291, 477, 254, 436, 489, 30, 55, 126, 308, 183, 298, 259, 58, 150, 360, 322, 408, 316, 176, 214, 207, 188, 27, 314, 54, 285, 272, 21, 484, 400, 306, 297, 412, 331, 490, 284, 223, 276, 465, 473, 20, 398, 10, 208, 138, 462, 34, 23, 343, 493, 491, 349, 60, 228, 2, 506, 416, 302, 172, 454, 376, 433, 212, 160, 483, 68, 435, 307, 186, 29, 423, 255, 86, 135, 275, 448, 59, 469, 452, 487, 274}))
					{
						AddWayNode(ends, 0);
						expressionWayCalc( ends);
						ends_Alt29_way.AddFrom(ends);
					}
					
					// Restoring the parked positions is required. Without it, way 1 would start
					// from wherever expressionWayCalc left ends.
					ends.CopyFrom(ends_Alt29);
					if (CheckLAToken(ends, new int[]{39,44,347}))
					{
						AddWayNode(ends, 1);
						expressionCompWithSetWayCalc( ends);
						ends_Alt29_way.AddFrom(ends);
					}
					// The union of all matching ways becomes the result. If no way matched,
					// nothing was ever added to ends_Alt29_way.
					ends.MoveFrom(ends_Alt29_way);
				}
				finally
				{
					// Put runs in finally, so the pooled list goes back even if a nested rule
					// throws. The list must not be touched after this call.
					Helpers.WayPointListCache.Put(ends_Alt29_way);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_Alt29);
			}
		}
		
		/// <summary>
		/// Handles an optional element. ended is the path that skips the element and ends is the
		/// path that takes it; both are merged at the end. The skip copy is tagged way 0 only when
		/// CheckLAToken accepts 257 on it. The taken path is tagged way 1 and requires 256.
		/// Example: with 256 ahead, the result holds the positions after 256 plus the skip copy.
		/// </summary>
		protected void Opt45(WayPointList ends)
		{
			if (ends.Count == 0) return;
			
			WayPointList ended = Helpers.WayPointListCache.Get();
			try
			{
				// The copy must be taken first, because the checks below change ends and the skip
				// path must keep the positions as they were on entry.
				ended.CopyFrom(ends);
		
				if (CheckLAToken(ended, new int[]{257}))
				{
					AddWayNode(ended, 0);
				}

				if (CheckLAToken(ends, new int[]{256}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 256);
				}

				// Adding rather than replacing keeps both the skipped and the taken positions in
				// ends.
				ends.AddFrom(ended);
			}
			finally
			{
				Helpers.WayPointListCache.Put(ended);
			}
		}
		
		/// <summary>
		/// Same shape as Opt45. The only difference is the token that lets the skip copy take way
		/// 0: 217 here instead of 257. The taken path still requires 256.
		/// </summary>
		protected void Opt46(WayPointList ends)
		{
			if (ends.Count == 0) return;
			
			WayPointList ended = Helpers.WayPointListCache.Get();
			try
			{
				ended.CopyFrom(ends);
		
				if (CheckLAToken(ended, new int[]{217}))
				{
					AddWayNode(ended, 0);
				}

				if (CheckLAToken(ends, new int[]{256}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 256);
				}

				ends.AddFrom(ended);
			}
			finally
			{
				Helpers.WayPointListCache.Put(ended);
			}
		}
		
		/// <summary>
		/// The skip path is tagged way 0 with no lookahead check, so it is always kept. Way 1
		/// requires 146 followed by a full expression through expressionWayCalc.
		/// </summary>
		protected void Opt47(WayPointList ends)
		{
			if (ends.Count == 0) return;
			
			WayPointList ended = Helpers.WayPointListCache.Get();
			try
			{
				ended.CopyFrom(ends);
		
				AddWayNode(ended, 0);

				if (CheckLAToken(ends, new int[]{146}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 146);
					// This call runs only after 146, so the expression is predicted from the
					// positions past that token.
					expressionWayCalc( ends);
				}

				ends.AddFrom(ended);
			}
			finally
			{
				Helpers.WayPointListCache.Put(ended);
			}
		}
		
		/// <summary>
		/// Same shape as Opt45, with 57 as the token that tags the skip copy. The taken path
		/// requires 256.
		/// </summary>
		protected void Opt48(WayPointList ends)
		{
			if (ends.Count == 0) return;
			
			WayPointList ended = Helpers.WayPointListCache.Get();
			try
			{
				ended.CopyFrom(ends);
		
				if (CheckLAToken(ended, new int[]{57}))
				{
					AddWayNode(ended, 0);
				}

				if (CheckLAToken(ends, new int[]{256}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 256);
				}

				ends.AddFrom(ended);
			}
			finally
			{
				Helpers.WayPointListCache.Put(ended);
			}
		}
		
		/// <summary>
		/// Same shape as Opt45, with 189 as the token that tags the skip copy. The taken path
		/// requires 256.
		/// </summary>
		protected void Opt49(WayPointList ends)
		{
			if (ends.Count == 0) return;
			
			WayPointList ended = Helpers.WayPointListCache.Get();
			try
			{
				ended.CopyFrom(ends);
		
				if (CheckLAToken(ended, new int[]{189}))
				{
					AddWayNode(ended, 0);
				}

				if (CheckLAToken(ends, new int[]{256}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 256);
				}

				ends.AddFrom(ended);
			}
			finally
			{
				Helpers.WayPointListCache.Put(ended);
			}
		}
		
		/// <summary>
		/// Way 0 follows subSelectStatementWayCalc when 517 or 339 is ahead. Way 1 follows
		/// expressionsListWayCalc on the long token set. Both 517 and 339 are also in that set, so
		/// on either token both readings are kept and the caller receives the end positions of
		/// each.
		/// </summary>
		protected void Alt30(WayPointList ends)
		{
			if (ends.Count == 0) return;
			
			WayPointList ends_Alt30 = Helpers.WayPointListCache.Get();
			try
			{
				// The entry positions are parked here so that both branches begin from the same
				// state.
				ends_Alt30.MoveFrom(ends);
				
				WayPointList ends_Alt30_way = Helpers.WayPointListCache.Get();
				try
				{
					// Way For left prediction
					ends.CopyFrom(ends_Alt30);
					if (CheckLAToken(ends, new int[]{517,339}))
					{
						AddWayNode(ends, 0);
						subSelectStatementWayCalc(ends);
						ends_Alt30_way.AddFrom(ends);
					}
					
					// Restoring the parked positions stops way 1 from starting where the
					// sub-select prediction stopped.
					ends.CopyFrom(ends_Alt30);
					if (CheckLAToken(ends, new int[]{164, 372, 155, 244, 283, 443, 166, 342, 124, 395, 555, 474, 267, 77, 488, 110, 325, 38, 394, 147, 88, 231, 203, 501, 447, 26, 430, 94, 312, 348, 191, 145, 72, 134, 377, 229, 163, 196, 427, 169, 497, 386, 15, 371, 97, 67, 338, 143, 464, 330, 315, 35, 396, 32, 190, 115, 480, 299, 171, 428, 288, 383, 218, 365, 434, 201, 234, 144, 414, 389, 390, 482, 358, 319, 369, 47, 431, 367, 109, 354, 263, 14, 225, 91, 467, 233, 498, 184, 100, 426, 252, 505, 479, 381, 181, 170, 70, 194, 380, 227, 485, 83, 111, 168, 300, 75, 282, 161, 251, 318, 281, 442, 175, 120, 13, 154, 458, 45, 460, 114, 279, 346, 397, 123, 415, 118, 258, 105, 347, 3, 98, 148, 193, 265, 280, 152, 418, 335, 339, 187, 28, 406, 425, 249, 56, 206, 468, 204, 303, 215, 328, 290, 375, 103, 99, 239, 63, 399, 459, 221, 189, 507, 149, 37, 409, 296, 268, 7, 226, 463, 470, 139, 353, 350, 379, 89, 370, 301, 142, 401, 364, 530, 48, 492, 247, 205, 238, 106, 363, 323, 174, 277, 177, 439, 49, 264, 82, 131, 173, 382, 456, 313, 87, 535, 402, 321, 289, 351, 475, 232, 121, 441, 107, 210, 62, 33, 486, 104, 355, 248, 51, 93, 450, 216, 240, 324, 132, 387, 329, 153, 159, 127, 165, 101, 79, 311, 31, 309, 257, 192, 245, 420, 422, 419, 16, 327, 69, 266, 112, 102, 326, 404, 36, 344, 90, 217, 310, 213, 85, 243, 230, 361, 211, 136, 334, 141, 199, 158, 333, 236, 260, 341, 108, 391, 95, 241, 61, 19, 461, 496, 78, 374, 451, 200, 366, 167, 64, 421, 503, 46, 504, 478, 472, 256, 385, 392, 130, 41, 403, 117, 157, 73, 5, 499, 57, 12, 278, 180, 140, 53, 270, 378, 179, 393, 413, 128, 502, 337, 373, 410, 146, 531, 295, 332, 293, 4, 438, 388, 202, 1, 52, 357, 500, 411, 286, 287, 304, 11, 432, 444, 25, 18, 517, 362, 437, 320, 250, 262, 224, 269, 96, 65, 294, 292, 449, 113, 261, 453, 125, 84, 22, 195, 133, 481, 24, 407, 271, 43, 39, 466, 457, 340, 356, 76, 494, 445, 74, 162, 178, 368, 429, 384, 156, 246, 345, 182, 440, 71, 129, 197, 44, 424, 151, 50, 17, 80, 122, 455, 359, 209, 352, 536, 253, 42, 273, 476, 495, 537, 66, 317, 220, 446, 219, 6, 417, 92, 116, 222, 119, 81, 40, 198, 305, 137, 471, 291, 477, 254, 436, 489, 30, 55, 126, 308, 183, 298, 259, 58, 150, 360, 322, 408, 316, 176, 214, 207, 188, 27, 314, 54, 285, 272, 21, 484, 400, 306, 297, 412, 331, 490, 284, 223, 276, 465, 473, 20, 398, 10, 208, 138, 462, 34, 23, 343, 493, 491, 349, 60, 228, 2, 506, 416, 302, 172, 454, 376, 433, 212, 160, 483, 68, 435, 307, 186, 29, 423, 255, 86, 135, 275, 448, 59, 469, 452, 487, 274}))
					{
						AddWayNode(ends, 1);
						expressionsListWayCalc( ends);
						ends_Alt30_way.AddFrom(ends);
					}
					// If neither guard matched, this hands back no positions, and the empty set
					// then ends the path in later rules.
					ends.MoveFrom(ends_Alt30_way);
				}
				finally
				{
					Helpers.WayPointListCache.Put(ends_Alt30_way);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_Alt30);
			}
		}
		
		/// <summary>
		/// Nine single-token ways, numbered 0 to 8 in the order tried: 524, then 560 through 567.
		/// For example, 563 is way 4. The way number is the position in this sequence, not
		/// something derived from the token value.
		/// </summary>
		protected void Alt31(WayPointList ends)
		{
			if (ends.Count == 0) return;
			
			WayPointList ends_Alt31 = Helpers.WayPointListCache.Get();
			try
			{
				ends_Alt31.MoveFrom(ends);
				
				WayPointList ends_Alt31_way = Helpers.WayPointListCache.Get();
				try
				{
					// Way For left prediction
					ends.CopyFrom(ends_Alt31);
					// This first way sets the pattern the rest of the method repeats for tokens
					// 560 to 567: restore, check, tag, expect and collect.
					if (CheckLAToken(ends, new int[]{524}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 524);
						ends_Alt31_way.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_Alt31);
					if (CheckLAToken(ends, new int[]{560}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 560);
						ends_Alt31_way.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_Alt31);
					if (CheckLAToken(ends, new int[]{561}))
					{
						AddWayNode(ends, 2);
						Expect(ends, 561);
						ends_Alt31_way.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_Alt31);
					if (CheckLAToken(ends, new int[]{562}))
					{
						AddWayNode(ends, 3);
						Expect(ends, 562);
						ends_Alt31_way.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_Alt31);
					if (CheckLAToken(ends, new int[]{563}))
					{
						AddWayNode(ends, 4);
						Expect(ends, 563);
						ends_Alt31_way.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_Alt31);
					if (CheckLAToken(ends, new int[]{564}))
					{
						AddWayNode(ends, 5);
						Expect(ends, 564);
						ends_Alt31_way.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_Alt31);
					if (CheckLAToken(ends, new int[]{565}))
					{
						AddWayNode(ends, 6);
						Expect(ends, 565);
						ends_Alt31_way.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_Alt31);
					if (CheckLAToken(ends, new int[]{566}))
					{
						AddWayNode(ends, 7);
						Expect(ends, 566);
						ends_Alt31_way.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_Alt31);
					if (CheckLAToken(ends, new int[]{567}))
					{
						AddWayNode(ends, 8);
						Expect(ends, 567);
						ends_Alt31_way.AddFrom(ends);
					}
					// Every way that matched contributes its positions after its single token.
					ends.MoveFrom(ends_Alt31_way);
				}
				finally
				{
					Helpers.WayPointListCache.Put(ends_Alt31_way);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_Alt31);
			}
		}
		
		/// <summary>
		/// Accepts exactly one of 39, 347 or 44, tagged ways 0, 1 and 2 in that order. These are
		/// the same three tokens that admit way 1 of Alt29.
		/// </summary>
		protected void Alt32(WayPointList ends)
		{
			if (ends.Count == 0) return;
			
			WayPointList ends_Alt32 = Helpers.WayPointListCache.Get();
			try
			{
				ends_Alt32.MoveFrom(ends);
				
				WayPointList ends_Alt32_way = Helpers.WayPointListCache.Get();
				try
				{
					// Way For left prediction
					ends.CopyFrom(ends_Alt32);
					if (CheckLAToken(ends, new int[]{39}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 39);
						ends_Alt32_way.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_Alt32);
					if (CheckLAToken(ends, new int[]{347}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 347);
						ends_Alt32_way.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_Alt32);
					if (CheckLAToken(ends, new int[]{44}))
					{
						AddWayNode(ends, 2);
						Expect(ends, 44);
						ends_Alt32_way.AddFrom(ends);
					}
					ends.MoveFrom(ends_Alt32_way);
				}
				finally
				{
					Helpers.WayPointListCache.Put(ends_Alt32_way);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_Alt32);
			}
		}
		
		/// <summary>
		/// A zero-or-more loop. ended starts as the exit for zero rounds and is tagged way 0 with
		/// no check. Each round that sees 531, 530, 532 or 80 takes way 1 through Alt33, and its
		/// exits are gathered into ended. The guard is the union of the two guards inside Alt33.
		/// </summary>
		protected void Iter18(WayPointList ends)
		{
			if (ends.Count == 0) return;
			
			WayPointList ended = Helpers.WayPointListCache.Get();
			try
			{
				ended.CopyFrom(ends);
		
				AddWayNode(ended, 0);
			   
				// The loop stops only once ends is empty. Nothing in this method clears ends
				// directly, so stopping depends on what CheckLAToken, Alt33 and ListAddWithWayNode
				// leave in it.
				do
				{
					if (CheckLAToken(ends, new int[]{531,530,532,80}))
					{
						AddWayNode(ends, 1);
						Alt33(ends);
						// Each round's positions are passed with ended and way 0 to
						// ListAddWithWayNode, which builds the combined exit set across rounds.
						ListAddWithWayNode(ended, ends, 0);
					}
				}
				while (ends.Count != 0);

				// ended holds the zero-round exit plus every round's exits, and it becomes the
				// method's result.
				ends.MoveFrom(ended);
			}
			finally
			{
				Helpers.WayPointListCache.Put(ended);
			}
		}
		
		/// <summary>
		/// Way 0 takes one of 531, 530 or 532 through Alt34, then an operand through
		/// expressionFactorWayCalc. Way 1 takes token 80, then the same operand.
		/// </summary>
		protected void Alt33(WayPointList ends)
		{
			if (ends.Count == 0) return;
			
			WayPointList ends_Alt33 = Helpers.WayPointListCache.Get();
			try
			{
				// The parked copy lets way 1 restart from the positions before the operator.
				ends_Alt33.MoveFrom(ends);
				
				WayPointList ends_Alt33_way = Helpers.WayPointListCache.Get();
				try
				{
					// Way For left prediction
					ends.CopyFrom(ends_Alt33);
					if (CheckLAToken(ends, new int[]{531,530,532}))
					{
						AddWayNode(ends, 0);
						Alt34(ends);
						// Runs after Alt34, so the operand is predicted from the positions past
						// the operator token.
						expressionFactorWayCalc(ends);
						ends_Alt33_way.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_Alt33);
					if (CheckLAToken(ends, new int[]{80}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 80);
						expressionFactorWayCalc(ends);
						ends_Alt33_way.AddFrom(ends);
					}
					ends.MoveFrom(ends_Alt33_way);
				}
				finally
				{
					Helpers.WayPointListCache.Put(ends_Alt33_way);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_Alt33);
			}
		}
		
		/// <summary>
		/// A single-token choice: 530 is way 0, 531 is way 1 and 532 is way 2. The way numbers
		/// therefore do not follow the order of Alt33's guard list, which is 531, 530, 532.
		/// </summary>
		protected void Alt34(WayPointList ends)
		{
			if (ends.Count == 0) return;
			
			WayPointList ends_Alt34 = Helpers.WayPointListCache.Get();
			try
			{
				// Each of the three ways restarts from these parked positions.
				ends_Alt34.MoveFrom(ends);
				
				WayPointList ends_Alt34_way = Helpers.WayPointListCache.Get();
				try
				{
					// Way For left prediction
					ends.CopyFrom(ends_Alt34);
					if (CheckLAToken(ends, new int[]{530}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 530);
						ends_Alt34_way.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_Alt34);
					if (CheckLAToken(ends, new int[]{531}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 531);
						ends_Alt34_way.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_Alt34);
					if (CheckLAToken(ends, new int[]{532}))
					{
						AddWayNode(ends, 2);
						Expect(ends, 532);
						ends_Alt34_way.AddFrom(ends);
					}
					ends.MoveFrom(ends_Alt34_way);
				}
				finally
				{
					Helpers.WayPointListCache.Put(ends_Alt34_way);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_Alt34);
			}
		}
		
		/// <summary>
		/// Same loop shape as Iter18. The zero-round exit is tagged way 0 without a check. Each
		/// round that sees 523, 534 or 533 takes way 1, runs Alt35 for the operator and then
		/// expressionUnaryWayCalc for the operand, and adds the round's exits to ended.
		/// </summary>
		protected void Iter19(WayPointList ends)
		{
			if (ends.Count == 0) return;
			
			WayPointList ended = Helpers.WayPointListCache.Get();
			try
			{
				ended.CopyFrom(ends);
		
				AddWayNode(ended, 0);
			   
				do
				{
					// This guard holds exactly the three tokens Alt35 tests. A round is entered
					// only when one of Alt35's ways can match.
					if (CheckLAToken(ends, new int[]{523,534,533}))
					{
						AddWayNode(ends, 1);
						Alt35(ends);
						expressionUnaryWayCalc(ends);
						ListAddWithWayNode(ended, ends, 0);
					}
				}
				while (ends.Count != 0);

				ends.MoveFrom(ended);
			}
			finally
			{
				Helpers.WayPointListCache.Put(ended);
			}
		}
		
		/// <summary>
		/// 523 is way 0, 533 is way 1 and 534 is way 2. Iter19's guard lists them in another order,
		/// so the way numbers come from this method alone.
		/// </summary>
		protected void Alt35(WayPointList ends)
		{
			if (ends.Count == 0) return;
			
			WayPointList ends_Alt35 = Helpers.WayPointListCache.Get();
			try
			{
				ends_Alt35.MoveFrom(ends);
				
				WayPointList ends_Alt35_way = Helpers.WayPointListCache.Get();
				try
				{
					// Way For left prediction
					ends.CopyFrom(ends_Alt35);
					if (CheckLAToken(ends, new int[]{523}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 523);
						ends_Alt35_way.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_Alt35);
					if (CheckLAToken(ends, new int[]{533}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 533);
						ends_Alt35_way.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_Alt35);
					if (CheckLAToken(ends, new int[]{534}))
					{
						AddWayNode(ends, 2);
						Expect(ends, 534);
						ends_Alt35_way.AddFrom(ends);
					}
					ends.MoveFrom(ends_Alt35_way);
				}
				finally
				{
					Helpers.WayPointListCache.Put(ends_Alt35_way);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_Alt35);
			}
		}
		
		/// <summary>
		/// Way 0 reads one of 535, 531 or 530 through Alt37, then expressionUnaryWayCalc. Way 1
		/// goes to expressionDurationWayCalc. The long set for way 1 lacks 530, 531 and 535,
		/// although the set used by Alt29 and Alt30 contains them.
		/// </summary>
		protected void Alt36(WayPointList ends)
		{
			if (ends.Count == 0) return;
			
			WayPointList ends_Alt36 = Helpers.WayPointListCache.Get();
			try
			{
				// The parked positions let way 1 start from the same point as way 0.
				ends_Alt36.MoveFrom(ends);
				
				WayPointList ends_Alt36_way = Helpers.WayPointListCache.Get();
				try
				{
					// Way For left prediction
					ends.CopyFrom(ends_Alt36);
					// Alt37 must run before expressionUnaryWayCalc, so the operand is predicted
					// after the sign or operator token.
					if (CheckLAToken(ends, new int[]{535,531,530}))
					{
						AddWayNode(ends, 0);
						Alt37(ends);
						expressionUnaryWayCalc(ends);
						ends_Alt36_way.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_Alt36);
					// Leaving out 530, 531 and 535 keeps this way apart from way 0. Those three
					// tokens are therefore never followed down both ways, while other listed
					// tokens go only to way 1.
					if (CheckLAToken(ends, new int[]{164, 372, 155, 244, 283, 443, 166, 342, 124, 395, 555, 474, 267, 77, 488, 110, 325, 38, 394, 147, 88, 231, 203, 501, 447, 26, 430, 94, 312, 348, 191, 145, 72, 134, 377, 229, 163, 196, 427, 497, 15, 371, 97, 67, 338, 143, 464, 330, 315, 35, 396, 32, 190, 115, 480, 299, 171, 428, 288, 383, 218, 365, 434, 201, 234, 144, 414, 389, 390, 482, 358, 319, 369, 47, 431, 367, 109, 354, 263, 14, 225, 91, 467, 233, 498, 184, 100, 426, 252, 505, 479, 381, 181, 170, 70, 194, 380, 227, 485, 83, 111, 168, 300, 75, 282, 161, 251, 318, 281, 442, 175, 120, 13, 154, 458, 45, 460, 114, 279, 346, 397, 123, 415, 118, 258, 105, 347, 3, 98, 148, 193, 265, 280, 152, 418, 335, 339, 187, 28, 406, 425, 249, 56, 206, 468, 204, 303, 215, 328, 290, 103, 99, 239, 63, 399, 459, 221, 189, 507, 149, 37, 409, 296, 268, 7, 226, 463, 470, 139, 353, 350, 379, 386, 370, 301, 142, 401, 364, 48, 492, 247, 205, 238, 106, 363, 323, 174, 277, 177, 439, 49, 264, 82, 260, 173, 382, 456, 313, 87, 402, 321, 289, 351, 475, 232, 121, 441, 131, 210, 62, 33, 486, 104, 355, 248, 51, 93, 450, 216, 240, 324, 132, 387, 329, 153, 159, 375, 165, 101, 79, 311, 31, 309, 257, 192, 245, 420, 422, 419, 16, 327, 69, 266, 112, 102, 326, 404, 36, 344, 90, 217, 310, 213, 85, 243, 230, 361, 211, 136, 334, 141, 199, 158, 333, 236, 169, 341, 108, 391, 95, 89, 241, 61, 19, 461, 496, 78, 374, 451, 200, 366, 167, 64, 421, 503, 46, 504, 478, 472, 256, 385, 392, 130, 41, 403, 117, 157, 73, 5, 499, 57, 12, 278, 180, 140, 53, 270, 378, 179, 393, 413, 128, 502, 337, 373, 410, 146, 295, 332, 293, 4, 438, 388, 202, 1, 52, 357, 500, 411, 286, 287, 304, 11, 432, 444, 25, 18, 517, 362, 437, 320, 250, 262, 224, 269, 96, 65, 294, 292, 449, 113, 261, 453, 125, 84, 22, 195, 133, 481, 24, 407, 271, 43, 39, 466, 457, 340, 356, 76, 494, 445, 74, 162, 178, 368, 429, 384, 156, 246, 345, 182, 127, 440, 71, 129, 197, 44, 424, 151, 50, 17, 107, 80, 122, 455, 359, 209, 352, 536, 253, 42, 273, 476, 495, 537, 66, 317, 220, 446, 219, 6, 417, 92, 116, 222, 119, 81, 40, 198, 305, 137, 471, 291, 477, 254, 436, 489, 30, 55, 126, 308, 183, 298, 259, 58, 150, 360, 322, 408, 316, 176, 214, 207, 188, 27, 314, 54, 285, 272, 21, 484, 400, 306, 297, 412, 331, 490, 284, 223, 276, 465, 473, 20, 398, 10, 208, 138, 462, 34, 23, 343, 493, 491, 349, 60, 228, 2, 506, 416, 302, 172, 454, 376, 433, 212, 160, 483, 68, 435, 307, 186, 29, 423, 255, 86, 135, 275, 448, 59, 469, 452, 487, 274}))
					{
						AddWayNode(ends, 1);
						expressionDurationWayCalc( ends);
						ends_Alt36_way.AddFrom(ends);
					}
					ends.MoveFrom(ends_Alt36_way);
				}
				finally
				{
					Helpers.WayPointListCache.Put(ends_Alt36_way);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_Alt36);
			}
		}
		
		/// <summary>
		/// 531 is way 0, 530 is way 1 and 535 is way 2. They are numbered by this method's own
		/// order, not by Alt36's guard list.
		/// </summary>
		protected void Alt37(WayPointList ends)
		{
			if (ends.Count == 0) return;
			
			WayPointList ends_Alt37 = Helpers.WayPointListCache.Get();
			try
			{
				ends_Alt37.MoveFrom(ends);
				
				WayPointList ends_Alt37_way = Helpers.WayPointListCache.Get();
				try
				{
					// Way For left prediction
					ends.CopyFrom(ends_Alt37);
					if (CheckLAToken(ends, new int[]{531}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 531);
						ends_Alt37_way.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_Alt37);
					if (CheckLAToken(ends, new int[]{530}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 530);
						ends_Alt37_way.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_Alt37);
					if (CheckLAToken(ends, new int[]{535}))
					{
						AddWayNode(ends, 2);
						Expect(ends, 535);
						ends_Alt37_way.AddFrom(ends);
					}
					ends.MoveFrom(ends_Alt37_way);
				}
				finally
				{
					Helpers.WayPointListCache.Put(ends_Alt37_way);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_Alt37);
			}
		}
		
		/// <summary>
		/// An optional suffix. The skip copy is always tagged way 0. When one of the fourteen
		/// tokens Alt38 handles is ahead, the taken path is tagged way 1 and resolved by Alt38.
		/// Both paths are merged, so the result includes positions with and without the suffix.
		/// </summary>
		protected void Opt50(WayPointList ends)
		{
			if (ends.Count == 0) return;
			
			WayPointList ended = Helpers.WayPointListCache.Get();
			try
			{
				ended.CopyFrom(ends);
		
				AddWayNode(ended, 0);

				// This list holds exactly the fourteen tokens that Alt38 tests. The taken path is
				// therefore entered only when some way in Alt38 can match.
				if (CheckLAToken(ends, new int[]{242,185,335,234,336,107,106,236,405,241,235,404,184,237}))
				{
					AddWayNode(ends, 1);
					Alt38(ends);
				}

				ends.AddFrom(ended);
			}
			finally
			{
				Helpers.WayPointListCache.Put(ended);
			}
		}
		
		/// <summary>
		/// Fourteen single-token ways, tried in pairs: 404 and 405, 241 and 242, 106 and 107, 184
		/// and 185, 236 and 237, 335 and 336, 234 and 235. They are numbered 0 to 13 in that order;
		/// for example, 184 is way 6 and 235 is way 13. Opt50's guard uses a different order, so
		/// the numbers are fixed here.
		/// </summary>
		protected void Alt38(WayPointList ends)
		{
			if (ends.Count == 0) return;
			
			WayPointList ends_Alt38 = Helpers.WayPointListCache.Get();
			try
			{
				ends_Alt38.MoveFrom(ends);
				
				WayPointList ends_Alt38_way = Helpers.WayPointListCache.Get();
				try
				{
					// Way For left prediction
					ends.CopyFrom(ends_Alt38);
					// Each way restores the parked positions before its check, so no way inherits
					// positions left by an earlier one.
					if (CheckLAToken(ends, new int[]{404}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 404);
						ends_Alt38_way.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_Alt38);
					if (CheckLAToken(ends, new int[]{405}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 405);
						ends_Alt38_way.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_Alt38);
					if (CheckLAToken(ends, new int[]{241}))
					{
						AddWayNode(ends, 2);
						Expect(ends, 241);
						ends_Alt38_way.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_Alt38);
					if (CheckLAToken(ends, new int[]{242}))
					{
						AddWayNode(ends, 3);
						Expect(ends, 242);
						ends_Alt38_way.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_Alt38);
					if (CheckLAToken(ends, new int[]{106}))
					{
						AddWayNode(ends, 4);
						Expect(ends, 106);
						ends_Alt38_way.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_Alt38);
					if (CheckLAToken(ends, new int[]{107}))
					{
						AddWayNode(ends, 5);
						Expect(ends, 107);
						ends_Alt38_way.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_Alt38);
					if (CheckLAToken(ends, new int[]{184}))
					{
						AddWayNode(ends, 6);
						Expect(ends, 184);
						ends_Alt38_way.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_Alt38);
					if (CheckLAToken(ends, new int[]{185}))
					{
						AddWayNode(ends, 7);
						Expect(ends, 185);
						ends_Alt38_way.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_Alt38);
					if (CheckLAToken(ends, new int[]{236}))
					{
						AddWayNode(ends, 8);
						Expect(ends, 236);
						ends_Alt38_way.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_Alt38);
					if (CheckLAToken(ends, new int[]{237}))
					{
						AddWayNode(ends, 9);
						Expect(ends, 237);
						ends_Alt38_way.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_Alt38);
					if (CheckLAToken(ends, new int[]{335}))
					{
						AddWayNode(ends, 10);
						Expect(ends, 335);
						ends_Alt38_way.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_Alt38);
					if (CheckLAToken(ends, new int[]{336}))
					{
						AddWayNode(ends, 11);
						Expect(ends, 336);
						ends_Alt38_way.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_Alt38);
					if (CheckLAToken(ends, new int[]{234}))
					{
						AddWayNode(ends, 12);
						Expect(ends, 234);
						ends_Alt38_way.AddFrom(ends);
					}
					
					ends.CopyFrom(ends_Alt38);
					if (CheckLAToken(ends, new int[]{235}))
					{
						AddWayNode(ends, 13);
						Expect(ends, 235);
						ends_Alt38_way.AddFrom(ends);
					}
					// The positions after whichever tokens matched are handed back to the caller.
					// If none matched, no positions are handed back.
					ends.MoveFrom(ends_Alt38_way);
				}
				finally
				{
					Helpers.WayPointListCache.Put(ends_Alt38_way);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(ends_Alt38);
			}
		}
		#pragma warning restore 219
	}
}
