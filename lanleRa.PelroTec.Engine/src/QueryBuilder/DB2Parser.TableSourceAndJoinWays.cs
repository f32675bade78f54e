/*
 * Computes which DB2 table-source grammar paths can continue from a set of parse positions held in
 * a WayPointList, marking each choice with AddWayNode as it goes. Alt methods try every variant on
 * a fresh copy of the incoming positions and pool the survivors. Opt methods keep a skip path
 * beside the taken path and merge the two. Iter methods repeat a sub-rule until no position is
 * left. Temporary lists are borrowed from Helpers.WayPointListCache and always returned in finally
 * blocks, so callers pass ends in and read the advanced positions back out of the same list.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	internal partial class DB2Parser : BaseParser
	{
		#region Helpers
		/// <summary>
		/// Chooses among six table-source forms; every variant whose lookahead check passes is
		/// explored, so overlapping starts such as 517 (variants 0, 1 and 2) or 367 (variants 1, 3
		/// and 4) are all followed and their end positions unioned.
		/// </summary>
		protected void Alt16(WayPointList ends)
		{
			// With no positions there is nothing to extend, and returning here also avoids
			// borrowing pooled lists for nothing.
			if (ends.Count == 0)
				return;
			// The incoming positions are moved aside so that ends can be reset from them before
			// each variant; without this, one variant's progress would leak into the next.
			WayPointList _localEnds = Helpers.WayPointListCache.Get();
			_localEnds.MoveFrom(ends);
			try
			{
				// Accumulates the positions reached by every successful variant; it becomes the
				// method's result at the end.
				WayPointList _localEnds2 = Helpers.WayPointListCache.Get();
				try
				{
					// Variant 0
					ends.CopyFrom(_localEnds);
					// Token 517, then a nested table source, then 518; AddWayNode records index 0
					// so the chosen variant can be told apart later.
					if (CheckLAToken(ends, new int[] {517}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 517);
						tableSourceWayCalc(ends);
						Expect(ends, 518);
						_localEnds2.AddFrom(ends);
					}

					// Variant 1
					ends.CopyFrom(_localEnds);
					// Opt30 may consume 213 or 367 before the 517 of a sub-select, which is why
					// all three tokens open this variant; after the closing 518 an alias and the
					// optional Opt32 list follow.
					if (CheckLAToken(ends, new int[] {213, 367, 517}))
					{
						AddWayNode(ends, 1);
						Opt30(ends);
						Expect(ends, 517);
						subSelectStatementWayCalc(ends);
						Expect(ends, 518);
						aliasObjectWayCalc(ends);
						Opt32(ends);
						_localEnds2.AddFrom(ends);
					}

					// Variant 2
					ends.CopyFrom(_localEnds);
					// Shares its opening token 517 with variants 0 and 1, so for that lookahead
					// all three are explored side by side rather than one being picked.
					if (CheckLAToken(ends, new int[] {517}))
					{
						AddWayNode(ends, 2);
						Expect(ends, 517);
						subValuesStatementWayCalc(ends);
						Expect(ends, 518);
						aliasObjectWayCalc(ends);
						Opt33(ends);
						_localEnds2.AddFrom(ends);
					}

					// Variant 3
					ends.CopyFrom(_localEnds);
					// A table-function form: 367, then 517, an object name, a second 517 with
					// parameters, and two 518 tokens closing both levels before an optional alias.
					if (CheckLAToken(ends, new int[] {367}))
					{
						AddWayNode(ends, 3);
						Expect(ends, 367);
						Expect(ends, 517);
						dbObjectWayCalc(ends);
						Expect(ends, 517);
						functionParametersListWayCalc(ends);
						Expect(ends, 518);
						Expect(ends, 518);
						Opt34(ends);
						_localEnds2.AddFrom(ends);
					}

					// Variant 4
					ends.CopyFrom(_localEnds);
					// A plain object reference guarded by a large lookahead set, followed by an
					// optional alias (Opt35) and an optional sampling clause (Opt36); the order
					// matters, as Opt36 sees the positions Opt35 left.
					if (CheckLAToken(ends, new int[] {164, 394, 155, 244, 283, 443, 166, 342, 124, 395, 474, 267, 77, 488, 110, 469, 325, 38, 147, 88, 231, 203, 447, 26, 430, 94, 312, 348, 191, 145, 72, 134, 377, 229, 163, 196, 427, 169, 497, 15, 371, 97, 67, 338, 143, 464, 330, 315, 35, 396, 32, 190, 115, 480, 299, 171, 428, 288, 383, 218, 365, 434, 201, 144, 414, 389, 390, 482, 109, 358, 319, 369, 47, 431, 367, 181, 354, 263, 14, 225, 91, 467, 172, 498, 100, 426, 252, 505, 479, 381, 501, 170, 70, 194, 380, 227, 485, 83, 111, 168, 300, 75, 282, 161, 251, 318, 281, 442, 175, 120, 13, 154, 458, 45, 460, 114, 279, 346, 397, 123, 415, 118, 258, 105, 347, 98, 148, 193, 265, 152, 339, 187, 463, 28, 425, 249, 56, 206, 468, 204, 303, 215, 328, 290, 103, 99, 239, 63, 399, 459, 221, 189, 507, 149, 37, 409, 296, 268, 406, 226, 233, 470, 139, 353, 350, 280, 386, 370, 301, 142, 401, 364, 48, 492, 247, 205, 238, 363, 323, 174, 277, 177, 439, 49, 264, 82, 131, 173, 382, 456, 313, 87, 402, 321, 289, 351, 475, 232, 121, 441, 210, 62, 33, 486, 104, 355, 248, 51, 93, 450, 216, 240, 324, 132, 387, 329, 153, 159, 375, 165, 101, 79, 311, 31, 309, 257, 192, 245, 420, 422, 27, 16, 327, 69, 266, 112, 102, 326, 36, 344, 90, 310, 213, 85, 243, 230, 361, 211, 136, 334, 141, 199, 158, 333, 260, 341, 108, 391, 95, 89, 61, 19, 461, 496, 78, 374, 451, 200, 366, 167, 64, 421, 503, 46, 504, 478, 472, 491, 256, 385, 392, 130, 41, 403, 117, 157, 73, 5, 499, 57, 12, 278, 180, 140, 53, 270, 378, 179, 393, 413, 128, 502, 337, 373, 410, 146, 295, 332, 293, 4, 438, 388, 202, 418, 52, 357, 500, 411, 286, 287, 304, 11, 432, 444, 25, 18, 362, 437, 320, 250, 262, 224, 269, 96, 65, 294, 292, 449, 113, 261, 453, 125, 84, 22, 195, 133, 481, 24, 407, 271, 43, 39, 466, 457, 340, 356, 76, 494, 445, 74, 162, 178, 368, 429, 384, 156, 246, 345, 182, 127, 440, 71, 129, 197, 44, 424, 151, 50, 17, 372, 80, 122, 455, 359, 209, 253, 42, 273, 476, 495, 66, 317, 220, 446, 219, 417, 92, 116, 222, 119, 81, 40, 198, 305, 137, 471, 291, 477, 254, 436, 489, 30, 55, 126, 308, 183, 298, 259, 58, 150, 360, 322, 408, 316, 176, 214, 207, 188, 352, 314, 54, 285, 272, 21, 484, 400, 306, 297, 412, 331, 490, 284, 223, 276, 465, 473, 20, 398, 10, 208, 138, 462, 34, 23, 343, 493, 379, 349, 60, 228, 506, 416, 302, 217, 454, 376, 433, 212, 160, 483, 68, 435, 307, 186, 29, 423, 255, 86, 135, 275, 448, 59, 419, 452, 487, 274}))
					{
						AddWayNode(ends, 4);
						dbObjectWayCalc(ends);
						Opt35(ends);
						Opt36(ends);
						_localEnds2.AddFrom(ends);
					}

					// Variant 5
					ends.CopyFrom(_localEnds);
					// Alt18 takes either 466 or 272, then an object name between 517 and 518 and
					// an optional alias.
					if (CheckLAToken(ends, new int[] {466, 272}))
					{
						AddWayNode(ends, 5);
						Alt18(ends);
						Expect(ends, 517);
						dbObjectWayCalc(ends);
						Expect(ends, 518);
						Opt37(ends);
						_localEnds2.AddFrom(ends);
					}
					// If no variant matched, _localEnds2 is empty and ends comes back empty, which
					// tells the caller that this path is dead.
					ends.MoveFrom(_localEnds2);
					return;
				}
				finally
				{
					// Both pooled lists go back to the cache even when a nested call throws, so
					// the cache does not lose lists.
					Helpers.WayPointListCache.Put(_localEnds2);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(_localEnds);
			}
		}

		/// <summary>
		/// Optional prefix before a sub-select: either nothing, or 213 or 367 (through Alt17)
		/// followed by the optional Opt31 clause.
		/// </summary>
		protected void Opt30(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _localEnds = Helpers.WayPointListCache.Get();
			// Copying rather than moving keeps ends intact for the taken path while _localEnds
			// serves as the skip path.
			_localEnds.CopyFrom(ends);
			try
			{
				// The skip path is marked with node 0 only when 517, the token that must come next
				// in Alt16's variant 1, is ahead; otherwise it is left unmarked.
				if (CheckLAToken(_localEnds, new int[] {517}))
					AddWayNode(_localEnds, 0);
				if (CheckLAToken(ends, new int[] {213, 367}))
				{
					AddWayNode(ends, 1);
					Alt17(ends);
					Opt31(ends);
				}
				// Merges skipped and taken positions: with two incoming positions, ends may finish
				// with the two skipped ones plus whatever the taken path still holds.
				ends.AddFrom(_localEnds);
			}
			finally
			{
				Helpers.WayPointListCache.Put(_localEnds);
			}
		}

		/// <summary>
		/// Picks exactly one of tokens 213 or 367, marking node 0 or 1 and consuming the token.
		/// </summary>
		protected void Alt17(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _localEnds = Helpers.WayPointListCache.Get();
			_localEnds.MoveFrom(ends);
			try
			{
				WayPointList _localEnds2 = Helpers.WayPointListCache.Get();
				try
				{
					// Variant 0
					ends.CopyFrom(_localEnds);
					if (CheckLAToken(ends, new int[] {213}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 213);
						_localEnds2.AddFrom(ends);
					}

					// Variant 1
					ends.CopyFrom(_localEnds);
					if (CheckLAToken(ends, new int[] {367}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 367);
						_localEnds2.AddFrom(ends);
					}
					// Returns only the positions that passed one of the two checks; none leaves
					// ends empty.
					ends.MoveFrom(_localEnds2);
					return;
				}
				finally
				{
					Helpers.WayPointListCache.Put(_localEnds2);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(_localEnds);
			}
		}

		/// <summary>
		/// Optional continue-handler clause that ends with token 507; taken only when 317 is ahead.
		/// </summary>
		protected void Opt31(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _localEnds = Helpers.WayPointListCache.Get();
			_localEnds.CopyFrom(ends);
			try
			{
				// The skip path is marked only when 517 is ahead, matching the token Alt16's
				// variant 1 expects after Opt30.
				if (CheckLAToken(_localEnds, new int[] {517}))
					AddWayNode(_localEnds, 0);
				if (CheckLAToken(ends, new int[] {317}))
				{
					AddWayNode(ends, 1);
					continueHandlerWayCalc(ends);
					Expect(ends, 507);
				}
				ends.AddFrom(_localEnds);
			}
			finally
			{
				Helpers.WayPointListCache.Put(_localEnds);
			}
		}

		/// <summary>
		/// Optional list of alias expressions between 517 and 518 after a sub-select alias.
		/// </summary>
		protected void Opt32(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _localEnds = Helpers.WayPointListCache.Get();
			_localEnds.CopyFrom(ends);
			try
			{
				// Unlike Opt30 and Opt31, the skip path is always marked with node 0, with no
				// lookahead test.
				AddWayNode(_localEnds, 0);
				if (CheckLAToken(ends, new int[] {517}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 517);
					aliasExpressionListWayCalc(ends);
					Expect(ends, 518);
				}
				ends.AddFrom(_localEnds);
			}
			finally
			{
				Helpers.WayPointListCache.Put(_localEnds);
			}
		}

		/// <summary>
		/// Same structure as Opt32, used after a values list in Alt16's variant 2.
		/// </summary>
		protected void Opt33(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _localEnds = Helpers.WayPointListCache.Get();
			_localEnds.CopyFrom(ends);
			try
			{
				AddWayNode(_localEnds, 0);
				if (CheckLAToken(ends, new int[] {517}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 517);
					aliasExpressionListWayCalc(ends);
					Expect(ends, 518);
				}
				ends.AddFrom(_localEnds);
			}
			finally
			{
				Helpers.WayPointListCache.Put(_localEnds);
			}
		}

		/// <summary>
		/// Optional alias after a table function; the skip path is always kept and marked with node
		/// 0.
		/// </summary>
		protected void Opt34(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _localEnds = Helpers.WayPointListCache.Get();
			_localEnds.CopyFrom(ends);
			try
			{
				AddWayNode(_localEnds, 0);
				// An alias is taken only if the lookahead falls in this large token set.
				if (CheckLAToken(ends, new int[] {164, 394, 155, 244, 283, 443, 166, 342, 124, 395, 474, 267, 77, 488, 110, 469, 325, 38, 147, 88, 231, 203, 447, 26, 430, 94, 312, 348, 191, 145, 72, 134, 377, 229, 163, 196, 427, 169, 497, 15, 371, 97, 67, 338, 143, 464, 330, 315, 35, 396, 32, 190, 115, 480, 299, 171, 428, 288, 383, 218, 365, 434, 201, 144, 414, 389, 390, 482, 109, 358, 319, 369, 47, 431, 367, 181, 354, 263, 14, 225, 91, 467, 172, 498, 100, 426, 252, 505, 479, 381, 501, 170, 70, 194, 380, 227, 485, 83, 111, 168, 300, 75, 282, 161, 251, 318, 281, 442, 175, 120, 13, 154, 458, 45, 460, 114, 279, 346, 397, 123, 415, 118, 258, 105, 347, 98, 148, 193, 265, 152, 339, 187, 463, 28, 425, 249, 56, 206, 468, 204, 303, 215, 328, 290, 103, 99, 239, 63, 399, 459, 221, 189, 507, 149, 37, 409, 296, 268, 406, 226, 233, 470, 139, 353, 350, 280, 386, 370, 301, 142, 401, 364, 48, 492, 247, 205, 238, 363, 323, 174, 277, 177, 439, 49, 264, 82, 131, 173, 382, 456, 313, 87, 402, 321, 289, 351, 475, 232, 121, 441, 210, 62, 33, 486, 104, 355, 248, 51, 93, 450, 216, 240, 324, 132, 387, 329, 153, 159, 375, 165, 101, 79, 311, 31, 309, 257, 192, 245, 420, 422, 27, 16, 327, 69, 266, 112, 102, 326, 36, 344, 90, 310, 213, 85, 243, 230, 361, 211, 136, 334, 141, 199, 158, 333, 260, 341, 108, 391, 95, 89, 61, 19, 461, 496, 78, 374, 451, 200, 366, 167, 64, 421, 503, 46, 504, 478, 472, 491, 256, 385, 392, 130, 41, 403, 117, 157, 73, 5, 499, 57, 12, 278, 180, 140, 53, 270, 378, 179, 393, 413, 128, 502, 337, 373, 410, 146, 295, 332, 293, 4, 438, 388, 202, 418, 52, 357, 500, 411, 286, 287, 304, 11, 432, 444, 25, 18, 362, 437, 320, 250, 262, 224, 269, 96, 65, 294, 292, 449, 113, 261, 453, 125, 84, 22, 195, 133, 481, 24, 407, 271, 43, 39, 466, 457, 340, 356, 76, 494, 445, 74, 162, 178, 368, 429, 384, 156, 246, 345, 182, 127, 440, 71, 129, 197, 44, 424, 151, 50, 17, 372, 80, 122, 455, 359, 209, 253, 42, 273, 476, 495, 66, 317, 220, 446, 219, 417, 92, 116, 222, 119, 81, 40, 198, 305, 137, 471, 291, 477, 254, 436, 489, 30, 55, 126, 308, 183, 298, 259, 58, 150, 360, 322, 408, 316, 176, 214, 207, 188, 352, 314, 54, 285, 272, 21, 484, 400, 306, 297, 412, 331, 490, 284, 223, 276, 465, 473, 20, 398, 10, 208, 138, 462, 34, 23, 343, 493, 379, 349, 60, 228, 506, 416, 302, 217, 454, 376, 433, 212, 160, 483, 68, 435, 307, 186, 29, 423, 255, 86, 135, 275, 448, 59, 419, 452, 487, 274}))
				{
					AddWayNode(ends, 1);
					aliasObjectWayCalc(ends);
				}
				ends.AddFrom(_localEnds);
			}
			finally
			{
				Helpers.WayPointListCache.Put(_localEnds);
			}
		}

		/// <summary>
		/// Optional alias after a plain object reference in Alt16's variant 4.
		/// </summary>
		protected void Opt35(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _localEnds = Helpers.WayPointListCache.Get();
			_localEnds.CopyFrom(ends);
			try
			{
				AddWayNode(_localEnds, 0);
				if (CheckLAToken(ends, new int[] {164, 394, 155, 244, 283, 443, 166, 342, 124, 395, 474, 267, 77, 488, 110, 469, 325, 38, 147, 88, 231, 203, 447, 26, 430, 94, 312, 348, 191, 145, 72, 134, 377, 229, 163, 196, 427, 169, 497, 15, 371, 97, 67, 338, 143, 464, 330, 315, 35, 396, 32, 190, 115, 480, 299, 171, 428, 288, 383, 218, 365, 434, 201, 144, 414, 389, 390, 482, 109, 358, 319, 369, 47, 431, 367, 181, 354, 263, 14, 225, 91, 467, 172, 498, 100, 426, 252, 505, 479, 381, 501, 170, 70, 194, 380, 227, 485, 83, 111, 168, 300, 75, 282, 161, 251, 318, 281, 442, 175, 120, 13, 154, 458, 45, 460, 114, 279, 346, 397, 123, 415, 118, 258, 105, 347, 98, 148, 193, 265, 152, 339, 187, 463, 28, 425, 249, 56, 206, 468, 204, 303, 215, 328, 290, 103, 99, 239, 63, 399, 459, 221, 189, 507, 149, 37, 409, 296, 268, 406, 226, 233, 470, 139, 353, 350, 280, 386, 370, 301, 142, 401, 364, 48, 492, 247, 205, 238, 363, 323, 174, 277, 177, 439, 49, 264, 82, 131, 173, 382, 456, 313, 87, 402, 321, 289, 351, 475, 232, 121, 441, 210, 62, 33, 486, 104, 355, 248, 51, 93, 450, 216, 240, 324, 132, 387, 329, 153, 159, 375, 165, 101, 79, 311, 31, 309, 257, 192, 245, 420, 422, 27, 16, 327, 69, 266, 112, 102, 326, 36, 344, 90, 310, 213, 85, 243, 230, 361, 211, 136, 334, 141, 199, 158, 333, 260, 341, 108, 391, 95, 89, 61, 19, 461, 496, 78, 374, 451, 200, 366, 167, 64, 421, 503, 46, 504, 478, 472, 491, 256, 385, 392, 130, 41, 403, 117, 157, 73, 5, 499, 57, 12, 278, 180, 140, 53, 270, 378, 179, 393, 413, 128, 502, 337, 373, 410, 146, 295, 332, 293, 4, 438, 388, 202, 418, 52, 357, 500, 411, 286, 287, 304, 11, 432, 444, 25, 18, 362, 437, 320, 250, 262, 224, 269, 96, 65, 294, 292, 449, 113, 261, 453, 125, 84, 22, 195, 133, 481, 24, 407, 271, 43, 39, 466, 457, 340, 356, 76, 494, 445, 74, 162, 178, 368, 429, 384, 156, 246, 345, 182, 127, 440, 71, 129, 197, 44, 424, 151, 50, 17, 372, 80, 122, 455, 359, 209, 253, 42, 273, 476, 495, 66, 317, 220, 446, 219, 417, 92, 116, 222, 119, 81, 40, 198, 305, 137, 471, 291, 477, 254, 436, 489, 30, 55, 126, 308, 183, 298, 259, 58, 150, 360, 322, 408, 316, 176, 214, 207, 188, 352, 314, 54, 285, 272, 21, 484, 400, 306, 297, 412, 331, 490, 284, 223, 276, 465, 473, 20, 398, 10, 208, 138, 462, 34, 23, 343, 493, 379, 349, 60, 228, 506, 416, 302, 217, 454, 376, 433, 212, 160, 483, 68, 435, 307, 186, 29, 423, 255, 86, 135, 275, 448, 59, 419, 452, 487, 274}))
				{
					AddWayNode(ends, 1);
					aliasObjectWayCalc(ends);
				}
				ends.AddFrom(_localEnds);
			}
			finally
			{
				Helpers.WayPointListCache.Put(_localEnds);
			}
		}

		/// <summary>
		/// Optional sampling clause, entered only when token 489 is ahead.
		/// </summary>
		protected void Opt36(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _localEnds = Helpers.WayPointListCache.Get();
			_localEnds.CopyFrom(ends);
			try
			{
				// Skipping is always allowed, so a reference without sampling keeps its positions.
				AddWayNode(_localEnds, 0);
				if (CheckLAToken(ends, new int[] {489}))
				{
					AddWayNode(ends, 1);
					tableSampleClauseWayCalc(ends);
				}
				ends.AddFrom(_localEnds);
			}
			finally
			{
				Helpers.WayPointListCache.Put(_localEnds);
			}
		}

		/// <summary>
		/// Picks exactly one of the tokens 466 or 272 for Alt16's variant 5.
		/// </summary>
		protected void Alt18(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _localEnds = Helpers.WayPointListCache.Get();
			_localEnds.MoveFrom(ends);
			try
			{
				WayPointList _localEnds2 = Helpers.WayPointListCache.Get();
				try
				{
					// Variant 0
					ends.CopyFrom(_localEnds);
					if (CheckLAToken(ends, new int[] {466}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 466);
						_localEnds2.AddFrom(ends);
					}

					// Variant 1
					ends.CopyFrom(_localEnds);
					if (CheckLAToken(ends, new int[] {272}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 272);
						_localEnds2.AddFrom(ends);
					}
					ends.MoveFrom(_localEnds2);
					return;
				}
				finally
				{
					Helpers.WayPointListCache.Put(_localEnds2);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(_localEnds);
			}
		}

		/// <summary>
		/// Optional alias closing Alt16's variant 5; the skip and alias paths are both kept.
		/// </summary>
		protected void Opt37(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _localEnds = Helpers.WayPointListCache.Get();
			_localEnds.CopyFrom(ends);
			try
			{
				AddWayNode(_localEnds, 0);
				if (CheckLAToken(ends, new int[] {164, 394, 155, 244, 283, 443, 166, 342, 124, 395, 474, 267, 77, 488, 110, 469, 325, 38, 147, 88, 231, 203, 447, 26, 430, 94, 312, 348, 191, 145, 72, 134, 377, 229, 163, 196, 427, 169, 497, 15, 371, 97, 67, 338, 143, 464, 330, 315, 35, 396, 32, 190, 115, 480, 299, 171, 428, 288, 383, 218, 365, 434, 201, 144, 414, 389, 390, 482, 109, 358, 319, 369, 47, 431, 367, 181, 354, 263, 14, 225, 91, 467, 172, 498, 100, 426, 252, 505, 479, 381, 501, 170, 70, 194, 380, 227, 485, 83, 111, 168, 300, 75, 282, 161, 251, 318, 281, 442, 175, 120, 13, 154, 458, 45, 460, 114, 279, 346, 397, 123, 415, 118, 258, 105, 347, 98, 148, 193, 265, 152, 339, 187, 463, 28, 425, 249, 56, 206, 468, 204, 303, 215, 328, 290, 103, 99, 239, 63, 399, 459, 221, 189, 507, 149, 37, 409, 296, 268, 406, 226, 233, 470, 139, 353, 350, 280, 386, 370, 301, 142, 401, 364, 48, 492, 247, 205, 238, 363, 323, 174, 277, 177, 439, 49, 264, 82, 131, 173, 382, 456, 313, 87, 402, 321, 289, 351, 475, 232, 121, 441, 210, 62, 33, 486, 104, 355, 248, 51, 93, 450, 216, 240, 324, 132, 387, 329, 153, 159, 375, 165, 101, 79, 311, 31, 309, 257, 192, 245, 420, 422, 27, 16, 327, 69, 266, 112, 102, 326, 36, 344, 90, 310, 213, 85, 243, 230, 361, 211, 136, 334, 141, 199, 158, 333, 260, 341, 108, 391, 95, 89, 61, 19, 461, 496, 78, 374, 451, 200, 366, 167, 64, 421, 503, 46, 504, 478, 472, 491, 256, 385, 392, 130, 41, 403, 117, 157, 73, 5, 499, 57, 12, 278, 180, 140, 53, 270, 378, 179, 393, 413, 128, 502, 337, 373, 410, 146, 295, 332, 293, 4, 438, 388, 202, 418, 52, 357, 500, 411, 286, 287, 304, 11, 432, 444, 25, 18, 362, 437, 320, 250, 262, 224, 269, 96, 65, 294, 292, 449, 113, 261, 453, 125, 84, 22, 195, 133, 481, 24, 407, 271, 43, 39, 466, 457, 340, 356, 76, 494, 445, 74, 162, 178, 368, 429, 384, 156, 246, 345, 182, 127, 440, 71, 129, 197, 44, 424, 151, 50, 17, 372, 80, 122, 455, 359, 209, 253, 42, 273, 476, 495, 66, 317, 220, 446, 219, 417, 92, 116, 222, 119, 81, 40, 198, 305, 137, 471, 291, 477, 254, 436, 489, 30, 55, 126, 308, 183, 298, 259, 58, 150, 360, 322, 408, 316, 176, 214, 207, 188, 352, 314, 54, 285, 272, 21, 484, 400, 306, 297, 412, 331, 490, 284, 223, 276, 465, 473, 20, 398, 10, 208, 138, 462, 34, 23, 343, 493, 379, 349, 60, 228, 506, 416, 302, 217, 454, 376, 433, 212, 160, 483, 68, 435, 307, 186, 29, 423, 255, 86, 135, 275, 448, 59, 419, 452, 487, 274}))
				{
					AddWayNode(ends, 1);
					aliasObjectWayCalc(ends);
				}
				ends.AddFrom(_localEnds);
			}
			finally
			{
				Helpers.WayPointListCache.Put(_localEnds);
			}
		}

		/// <summary>
		/// Chooses among three join forms, each ending in a sub-table source; only the third one
		/// continues with Opt39, token 264 and a logical expression.
		/// </summary>
		protected void Alt19(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _localEnds = Helpers.WayPointListCache.Get();
			_localEnds.MoveFrom(ends);
			try
			{
				WayPointList _localEnds2 = Helpers.WayPointListCache.Get();
				try
				{
					// Variant 0
					ends.CopyFrom(_localEnds);
					// Token 9 directly followed by a sub-table source.
					if (CheckLAToken(ends, new int[] {9}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 9);
						subTableSourceWayCalc(ends);
						_localEnds2.AddFrom(ends);
					}

					// Variant 1
					ends.CopyFrom(_localEnds);
					// Token 88 must be followed by 209 before the sub-table source.
					if (CheckLAToken(ends, new int[] {88}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 88);
						Expect(ends, 209);
						subTableSourceWayCalc(ends);
						_localEnds2.AddFrom(ends);
					}

					// Variant 2
					ends.CopyFrom(_localEnds);
					// Opened by 209 itself or by one of the prefix tokens Alt20 handles; 209 is
					// always expected after Alt20, so both starts meet at the same point.
					if (CheckLAToken(ends, new int[] {209, 320, 216, 167, 196}))
					{
						AddWayNode(ends, 2);
						Alt20(ends);
						Expect(ends, 209);
						subTableSourceWayCalc(ends);
						Opt39(ends);
						Expect(ends, 264);
						expressionLogicalWayCalc(ends);
						_localEnds2.AddFrom(ends);
					}
					ends.MoveFrom(_localEnds2);
					return;
				}
				finally
				{
					Helpers.WayPointListCache.Put(_localEnds2);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(_localEnds);
			}
		}

		/// <summary>
		/// Either a prefix through Alt21, or nothing at all when 209 is already ahead.
		/// </summary>
		protected void Alt20(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _localEnds = Helpers.WayPointListCache.Get();
			_localEnds.MoveFrom(ends);
			try
			{
				WayPointList _localEnds2 = Helpers.WayPointListCache.Get();
				try
				{
					// Variant 0
					ends.CopyFrom(_localEnds);
					if (CheckLAToken(ends, new int[] {320, 216, 167, 196}))
					{
						AddWayNode(ends, 0);
						Alt21(ends);
						_localEnds2.AddFrom(ends);
					}

					// Variant 1
					ends.CopyFrom(_localEnds);
					// Variant 1 consumes no token and only marks node 1, so 209 stays for Alt19 to
					// expect next.
					if (CheckLAToken(ends, new int[] {209}))
					{
						AddWayNode(ends, 1);
						_localEnds2.AddFrom(ends);
					}
					ends.MoveFrom(_localEnds2);
					return;
				}
				finally
				{
					Helpers.WayPointListCache.Put(_localEnds2);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(_localEnds);
			}
		}

		/// <summary>
		/// Token 196 alone, or one of 216, 320 or 167 from Alt22 with an optional 272 after it.
		/// </summary>
		protected void Alt21(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _localEnds = Helpers.WayPointListCache.Get();
			_localEnds.MoveFrom(ends);
			try
			{
				WayPointList _localEnds2 = Helpers.WayPointListCache.Get();
				try
				{
					// Variant 0
					ends.CopyFrom(_localEnds);
					if (CheckLAToken(ends, new int[] {196}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 196);
						_localEnds2.AddFrom(ends);
					}

					// Variant 1
					ends.CopyFrom(_localEnds);
					// Alt22 takes the first token and Opt38 may add 272, so 216 alone or 216 then
					// 272 both reach 209.
					if (CheckLAToken(ends, new int[] {320, 216, 167}))
					{
						AddWayNode(ends, 1);
						Alt22(ends);
						Opt38(ends);
						_localEnds2.AddFrom(ends);
					}
					ends.MoveFrom(_localEnds2);
					return;
				}
				finally
				{
					Helpers.WayPointListCache.Put(_localEnds2);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(_localEnds);
			}
		}

		/// <summary>
		/// Takes exactly one of 216, 320 or 167, marking node 0, 1 or 2.
		/// </summary>
		protected void Alt22(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _localEnds = Helpers.WayPointListCache.Get();
			_localEnds.MoveFrom(ends);
			try
			{
				WayPointList _localEnds2 = Helpers.WayPointListCache.Get();
				try
				{
					// Variant 0
					ends.CopyFrom(_localEnds);
					if (CheckLAToken(ends, new int[] {216}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 216);
						_localEnds2.AddFrom(ends);
					}

					// Variant 1
					ends.CopyFrom(_localEnds);
					if (CheckLAToken(ends, new int[] {320}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 320);
						_localEnds2.AddFrom(ends);
					}

					// Variant 2
					ends.CopyFrom(_localEnds);
					if (CheckLAToken(ends, new int[] {167}))
					{
						AddWayNode(ends, 2);
						Expect(ends, 167);
						_localEnds2.AddFrom(ends);
					}
					ends.MoveFrom(_localEnds2);
					return;
				}
				finally
				{
					Helpers.WayPointListCache.Put(_localEnds2);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(_localEnds);
			}
		}

		/// <summary>
		/// Optional token 272 after the prefix from Alt22.
		/// </summary>
		protected void Opt38(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _localEnds = Helpers.WayPointListCache.Get();
			_localEnds.CopyFrom(ends);
			try
			{
				// Skipping is marked only when 209 is ahead, the token Alt19 expects after Alt20.
				if (CheckLAToken(_localEnds, new int[] {209}))
					AddWayNode(_localEnds, 0);
				if (CheckLAToken(ends, new int[] {272}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 272);
				}
				ends.AddFrom(_localEnds);
			}
			finally
			{
				Helpers.WayPointListCache.Put(_localEnds);
			}
		}

		/// <summary>
		/// Optional chain of nested joins before the 264 that opens the join condition.
		/// </summary>
		protected void Opt39(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _localEnds = Helpers.WayPointListCache.Get();
			_localEnds.CopyFrom(ends);
			try
			{
				// The skip path is marked only when 264 is ahead, since Alt19 expects that token
				// next.
				if (CheckLAToken(_localEnds, new int[] {264}))
					AddWayNode(_localEnds, 0);
				// These seven tokens are the starts that Alt19's variants also use, so the taken
				// path begins one or more joined tables.
				if (CheckLAToken(ends, new int[] {209, 88, 320, 196, 216, 167, 9}))
				{
					AddWayNode(ends, 1);
					joinedTableWayCalc(ends);
					Iter12(ends);
				}
				ends.AddFrom(_localEnds);
			}
			finally
			{
				Helpers.WayPointListCache.Put(_localEnds);
			}
		}

		/// <summary>
		/// Repeats joinedTableWayCalc while its lookahead matches and collects every stop point in
		/// _localEnds, so after zero, one or several joins the result holds all of them.
		/// </summary>
		protected void Iter12(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _localEnds = Helpers.WayPointListCache.Get();
			// The copy keeps the positions from before any repetition, so stopping after zero
			// further joins remains possible.
			_localEnds.CopyFrom(ends);
			try
			{
				// That starting copy is marked with node 0 only when 264 is ahead.
				if (CheckLAToken(_localEnds, new int[] {264}))
					AddWayNode(_localEnds, 0);
				// The loop ends only once ends holds no positions; each pass works on what the
				// previous pass left.
				do
				{
					if (CheckLAToken(ends, new int[] {209, 88, 320, 196, 216, 167, 9}))
					{
						AddWayNode(ends, 1);
						joinedTableWayCalc(ends);
						// After each pass the reached positions are added to _localEnds with node
						// 0; after two joins it holds the positions from zero, one and two
						// repetitions.
						ListAddWithWayNode(_localEnds, ends, 0);
					}
				}
				while (ends.Count != 0);
				// The gathered stop points replace ends and become the method's result.
				ends.MoveFrom(_localEnds);
			}
			finally
			{
				Helpers.WayPointListCache.Put(_localEnds);
			}
		}

		/// <summary>
		/// Repeats token 9 followed by a condition value, gathering every stopping point the same
		/// way Iter12 does.
		/// </summary>
		protected void Iter13(WayPointList ends)
		{
			if (ends.Count == 0)
				return;
			WayPointList _localEnds = Helpers.WayPointListCache.Get();
			_localEnds.CopyFrom(ends);
			try
			{
				// The starting positions are always marked with node 0, so zero repetitions are
				// accepted whatever the lookahead is.
				AddWayNode(_localEnds, 0);
				do
				{
					if (CheckLAToken(ends, new int[] {9}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 9);
						specificConditionValueWayCalc(ends);
						// After a pass that consumed token 9 and a value, the reached positions
						// join _localEnds, so one or more repetitions end up in the result
						// alongside the zero case.
						ListAddWithWayNode(_localEnds, ends, 0);
					}
				}
				while (ends.Count != 0);
				ends.MoveFrom(_localEnds);
			}
			finally
			{
				Helpers.WayPointListCache.Put(_localEnds);
			}
		}
		#endregion

	}
}
