#pragma warning disable 0219, 1591

#region Namespaces

using System.Windows.Forms;

#endregion

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	internal partial class DB2Parser : BaseParser
	{
#if OLDER_COPY_REPEAT // repeat of a method the Engine copy holds
		/// <summary>
		/// Explores every alternative of an object-type choice at once rather than picking one.
		/// Each branch starts from the same saved set of parse paths, and the survivors of all
		/// branches are merged into one set. For example, if two paths enter and both the first and
		/// third branches accept the lookahead, up to four paths can leave.
		/// </summary>
		protected void Alt50(WayPointList ends)
		{
			// An empty set means no parse path is still alive, so there is nothing to extend and
			// nothing to allocate.
			if (ends.Count == 0)
				return;

			var alt50Ends = WayPointListCache.Get();
			try
			{
				// The incoming paths are moved out so that ends can be reused as the working set
				// of each branch. After this call, ends has to be refilled from alt50Ends before
				// any branch reads it.
				alt50Ends.MoveFrom(ends);

				var ends1 = WayPointListCache.Get();
				try
				{
					// Every branch must restart from the saved entry paths. Without this copy, a
					// branch would continue from the paths that the previous branch had already
					// advanced.
					ends.CopyFrom(alt50Ends);
					if (CheckLAToken(ends, new[]{164, 394, 155, 244, 283, 443, 166, 342, 124, 395, 474, 267, 77, 488, 110, 469, 325, 38, 147, 88, 231, 203, 447, 26, 430, 94, 312, 348, 191, 145, 72, 134, 377, 229, 163, 196, 427, 169, 497, 15, 371, 97, 67, 338, 143, 464, 330, 315, 35, 396, 32, 190, 115, 480, 299, 171, 428, 288, 383, 218, 365, 434, 201, 144, 414, 389, 390, 482, 109, 358, 319, 369, 47, 431, 367, 181, 354, 263, 14, 225, 91, 467, 172, 498, 100, 426, 252, 505, 479, 381, 501, 170, 70, 194, 380, 227, 485, 83, 111, 168, 300, 75, 282, 161, 251, 318, 281, 442, 175, 120, 13, 154, 458, 45, 460, 114, 279, 346, 397, 123, 415, 118, 258, 105, 347, 98, 148, 193, 265, 152, 339, 187, 463, 28, 425, 249, 56, 206, 468, 204, 303, 215, 328, 290, 103, 99, 239, 63, 399, 459, 221, 189, 507, 149, 37, 409, 296, 268, 406, 226, 233, 470, 139, 353, 350, 280, 386, 370, 301, 142, 401, 364, 48, 492, 247, 205, 238, 363, 323, 174, 277, 177, 439, 49, 264, 82, 131, 173, 382, 456, 313, 87, 402, 321, 289, 351, 475, 232, 121, 441, 210, 62, 33, 486, 104, 355, 248, 51, 93, 450, 216, 240, 324, 132, 387, 329, 153, 159, 375, 165, 101, 79, 311, 31, 309, 257, 192, 245, 420, 422, 27, 16, 327, 69, 266, 112, 102, 326, 36, 344, 90, 310, 213, 85, 243, 230, 361, 211, 136, 334, 141, 199, 158, 333, 260, 341, 108, 391, 95, 89, 61, 19, 461, 496, 78, 374, 451, 200, 366, 167, 64, 421, 503, 46, 504, 478, 472, 491, 256, 385, 392, 130, 41, 403, 117, 157, 73, 5, 499, 57, 12, 278, 180, 140, 53, 270, 378, 179, 393, 413, 128, 502, 337, 373, 410, 146, 295, 332, 293, 4, 438, 388, 202, 418, 52, 357, 500, 411, 286, 287, 304, 11, 432, 444, 25, 18, 362, 437, 320, 250, 262, 224, 269, 96, 65, 294, 292, 449, 113, 261, 453, 125, 84, 22, 195, 133, 481, 24, 407, 271, 43, 39, 466, 457, 340, 356, 76, 494, 445, 74, 162, 178, 368, 429, 384, 156, 246, 345, 182, 127, 440, 71, 129, 197, 44, 424, 151, 50, 17, 372, 80, 122, 455, 359, 209, 253, 42, 273, 476, 495, 66, 317, 220, 446, 219, 417, 92, 116, 222, 119, 81, 40, 198, 305, 137, 471, 291, 477, 254, 436, 489, 30, 55, 126, 308, 183, 298, 259, 58, 150, 360, 322, 408, 316, 176, 214, 207, 188, 352, 314, 54, 285, 272, 21, 484, 400, 306, 297, 412, 331, 490, 284, 223, 276, 465, 473, 20, 398, 10, 208, 138, 462, 34, 23, 343, 493, 379, 349, 60, 228, 506, 416, 302, 217, 454, 376, 433, 212, 160, 483, 68, 435, 307, 186, 29, 423, 255, 86, 135, 275, 448, 59, 419, 452, 487, 274}))
					{
						// The number passed to AddWayNode records which branch a path took. It is
						// the branch position (0 to 7 here), not a token id.
						AddWayNode(ends, 0);
						dbObjectWayCalc(ends);
						ends1.AddFrom(ends);
					}

					ends.CopyFrom(alt50Ends);
					if (CheckLAToken(ends, new int[]{106}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 106);
						ends1.AddFrom(ends);
					}

					ends.CopyFrom(alt50Ends);
					if (CheckLAToken(ends, new int[]{184}))
					{
						AddWayNode(ends, 2);
						Expect(ends, 184);
						ends1.AddFrom(ends);
					}

					ends.CopyFrom(alt50Ends);
					if (CheckLAToken(ends, new int[]{234}))
					{
						AddWayNode(ends, 3);
						Expect(ends, 234);
						ends1.AddFrom(ends);
					}

					ends.CopyFrom(alt50Ends);
					if (CheckLAToken(ends, new int[]{236}))
					{
						AddWayNode(ends, 4);
						Expect(ends, 236);
						ends1.AddFrom(ends);
					}

					ends.CopyFrom(alt50Ends);
					if (CheckLAToken(ends, new int[]{241}))
					{
						AddWayNode(ends, 5);
						Expect(ends, 241);
						ends1.AddFrom(ends);
					}

					ends.CopyFrom(alt50Ends);
					if (CheckLAToken(ends, new int[]{335}))
					{
						AddWayNode(ends, 6);
						Expect(ends, 335);
						ends1.AddFrom(ends);
					}

					ends.CopyFrom(alt50Ends);
					if (CheckLAToken(ends, new int[]{404}))
					{
						AddWayNode(ends, 7);
						Expect(ends, 404);
						ends1.AddFrom(ends);
					}

					// The merged survivors of all branches become the result. If no branch
					// matched, ends is left empty, which ends these paths.
					ends.MoveFrom(ends1);
				}
				finally
				{
					// Pooled lists go back in finally, so an exception thrown while matching does
					// not leak them. Each Get must have exactly one Put.
					WayPointListCache.Put(ends1);
				}
			}
			finally
			{
				WayPointListCache.Put(alt50Ends);
			}
		} // Alt50
#endif

#if OLDER_COPY_REPEAT // repeat of a method the Engine copy holds
		/// <summary>
		/// Optional clause. The result is the union of the paths that skip the clause and the paths
		/// that take it, so both readings survive.
		/// </summary>
		protected void Opt48(WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			var opt48Ends = WayPointListCache.Get();
			try
			{
				// The skip path is copied before ends is advanced. Taking the clause mutates ends
				// in place.
				opt48Ends.CopyFrom(ends);
				// The skip branch is only marked with way node 0 when the token after the clause
				// could follow. The copy is still merged back either way.
				if (CheckLAToken(opt48Ends, new int[]{518}))
				{
					AddWayNode(opt48Ends, 0);
				}

				if (CheckLAToken(ends, new int[]{163}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 163);
					expressionWayCalc(ends);
				}

				// Appended after the taken path, so a path that skips the clause is kept alongside
				// one that consumed it.
				ends.AddFrom(opt48Ends);
			}
			finally
			{
				WayPointListCache.Put(opt48Ends);
			}
		} // Opt48
#endif

#if OLDER_COPY_REPEAT // repeat of a method the Engine copy holds
		/// <summary>
		/// Case-style choice. Branch 0 begins with a full expression, and branch 1 begins directly
		/// with the branch keyword. Token 395 appears in both lookahead sets, so both branches can
		/// be followed for the same input.
		/// </summary>
		protected void Alt51(WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			var alt51Ends = WayPointListCache.Get();
			try
			{
				alt51Ends.MoveFrom(ends);

				var ends1 = WayPointListCache.Get();
				try
				{
					ends.CopyFrom(alt51Ends);
					if (CheckLAToken(ends, new int[]{164, 372, 155, 244, 283, 443, 166, 342, 124, 395, 554, 474, 267, 77, 488, 110, 325, 38, 394, 147, 88, 231, 203, 501, 447, 26, 430, 94, 312, 348, 191, 145, 72, 134, 377, 229, 163, 196, 427, 169, 497, 386, 15, 371, 97, 67, 338, 143, 464, 330, 315, 35, 396, 32, 190, 115, 480, 299, 171, 428, 288, 383, 218, 365, 434, 201, 236, 144, 414, 389, 390, 482, 358, 319, 369, 47, 431, 367, 109, 354, 263, 14, 225, 91, 467, 233, 498, 234, 100, 426, 252, 505, 479, 381, 181, 170, 70, 194, 380, 227, 485, 83, 111, 168, 300, 75, 282, 161, 251, 318, 281, 442, 175, 120, 13, 154, 458, 45, 460, 114, 279, 346, 397, 123, 415, 118, 258, 105, 347, 3, 98, 148, 193, 265, 280, 152, 418, 404, 339, 187, 28, 406, 425, 249, 56, 206, 468, 204, 303, 215, 328, 290, 375, 103, 99, 239, 63, 399, 459, 221, 189, 507, 149, 37, 409, 296, 268, 7, 226, 463, 470, 139, 353, 350, 379, 89, 370, 301, 142, 401, 364, 529, 48, 492, 247, 205, 238, 106, 363, 323, 174, 277, 177, 439, 49, 264, 82, 131, 173, 382, 456, 313, 87, 534, 402, 321, 289, 351, 475, 232, 121, 441, 184, 210, 62, 33, 486, 104, 355, 248, 51, 93, 450, 216, 240, 324, 132, 387, 329, 153, 159, 127, 165, 101, 79, 311, 31, 309, 257, 192, 245, 420, 422, 419, 16, 327, 69, 266, 112, 102, 326, 535, 36, 344, 90, 217, 310, 213, 85, 243, 230, 361, 211, 136, 334, 141, 199, 158, 333, 241, 260, 341, 108, 391, 95, 335, 61, 19, 461, 496, 78, 374, 451, 200, 366, 167, 64, 421, 503, 46, 504, 478, 472, 256, 385, 392, 130, 41, 403, 117, 157, 73, 5, 499, 57, 12, 278, 180, 140, 53, 270, 378, 179, 393, 413, 128, 502, 337, 373, 410, 146, 530, 295, 332, 293, 4, 438, 388, 202, 1, 52, 357, 500, 411, 286, 287, 304, 11, 432, 444, 25, 18, 517, 362, 437, 320, 250, 262, 224, 269, 96, 65, 294, 292, 449, 113, 261, 453, 125, 84, 22, 195, 133, 481, 24, 407, 271, 43, 39, 466, 457, 340, 356, 76, 494, 445, 74, 162, 178, 368, 429, 384, 156, 246, 345, 182, 440, 71, 129, 197, 44, 424, 151, 50, 17, 80, 122, 455, 359, 209, 352, 536, 253, 42, 273, 476, 495, 66, 317, 220, 446, 219, 6, 417, 92, 116, 222, 119, 81, 40, 198, 305, 137, 471, 291, 477, 254, 436, 489, 30, 55, 126, 308, 183, 298, 259, 58, 150, 360, 322, 408, 316, 176, 214, 207, 188, 27, 314, 54, 285, 272, 21, 484, 400, 306, 297, 412, 331, 490, 284, 223, 276, 465, 473, 20, 398, 10, 208, 138, 462, 34, 23, 343, 493, 491, 349, 60, 228, 2, 506, 416, 302, 172, 454, 376, 433, 212, 160, 483, 68, 435, 307, 186, 29, 423, 255, 86, 135, 275, 448, 59, 469, 452, 487, 274}))
					{
						AddWayNode(ends, 0);
						expressionWayCalc(ends);
						Expect(ends, 395);
						expressionWayCalc(ends);
						Expect(ends, 369);
						expressionWayCalc(ends);
						// Repeats of the branch clause reuse the same shape as the first one. In
						// this branch the condition is a plain expression, matching Iter20.
						Iter20(ends);
						ends1.AddFrom(ends);
					}

					ends.CopyFrom(alt51Ends);
					if (CheckLAToken(ends, new int[]{395}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 395);
						expressionLogicalWayCalc(ends);
						Expect(ends, 369);
						expressionWayCalc(ends);
						// In this branch the condition is a logical expression, which is why
						// Iter21 is used here instead of Iter20.
						Iter21(ends);
						ends1.AddFrom(ends);
					}

					ends.MoveFrom(ends1);
				}
				finally
				{
					WayPointListCache.Put(ends1);
				}
			}
			finally
			{
				WayPointListCache.Put(alt51Ends);
			}
		} // Alt51
#endif

		/// <summary>
		/// Zero-or-more repetition. The paths that stop here (iter20Ends) collect across every
		/// round, and each round advances ends through one more repetition.
		/// </summary>
		protected void Iter20(WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			var iter20Ends = WayPointListCache.Get();
			try
			{
				iter20Ends.CopyFrom(ends);
				// A path may stop before any repetition only when the lookahead is one of the
				// tokens that can follow the list.
				if (CheckLAToken(iter20Ends, new int[]{137, 142}))
				{
					AddWayNode(iter20Ends, 0);
				}

				// The loop ends only when ends becomes empty. It relies on CheckLAToken or Expect
				// dropping paths that cannot take another repetition, because a non-matching round
				// does not clear ends here.
				do
				{
					if (CheckLAToken(ends, new int[]{395}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 395);
						expressionWayCalc(ends);
						Expect(ends, 369);
						expressionWayCalc(ends);
						// After each completed repetition, the paths are also stored as possible
						// stopping points, so a list of any length leaves a path.
						ListAddWithWayNode(iter20Ends, ends, 0);
					}
				} while (ends.Count > 0);

				// Only the stopping points are returned. The loop's own set is empty by this
				// point.
				ends.MoveFrom(iter20Ends);
			}
			finally
			{
				WayPointListCache.Put(iter20Ends);
			}
		} // Iter20

		/// <summary>
		/// Same repetition as Iter20, except that each condition is parsed as a logical expression.
		/// </summary>
		protected void Iter21(WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			var iter21Ends = WayPointListCache.Get();
			try
			{
				iter21Ends.CopyFrom(ends);
				if (CheckLAToken(iter21Ends, new int[]{137, 142}))
				{
					AddWayNode(iter21Ends, 0);
				}

				do
				{
					if (CheckLAToken(ends, new int[]{395}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 395);
						expressionLogicalWayCalc(ends);
						Expect(ends, 369);
						expressionWayCalc(ends);
						ListAddWithWayNode(iter21Ends, ends, 0);
					}
				} while (ends.Count > 0);

				ends.MoveFrom(iter21Ends);
			}
			finally
			{
				WayPointListCache.Put(iter21Ends);
			}
		} // Iter21

#if OLDER_COPY_REPEAT // repeat of a method the Engine copy holds
		/// <summary>
		/// Optional clause led by token 137 followed by an expression. The skip path is only marked
		/// when token 142 is the lookahead.
		/// </summary>
		protected void Opt49(WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			var opt49Ends = WayPointListCache.Get();
			try
			{
				opt49Ends.CopyFrom(ends);
				if (CheckLAToken(opt49Ends, new int[]{142}))
				{
					AddWayNode(opt49Ends, 0);
				}

				if (CheckLAToken(ends, new int[]{137}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 137);
					expressionWayCalc(ends);
				}

				ends.AddFrom(opt49Ends);
			}
			finally
			{
				WayPointListCache.Put(opt49Ends);
			}
		} // Opt49
#endif

		/// <summary>
		/// Zero or more occurrences of an identifier followed by token 8. The list can be empty.
		/// The lookahead set for stopping is the same as the one for continuing, so both outcomes
		/// are kept.
		/// </summary>
		protected void Iter22(WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			var iter22Ends = WayPointListCache.Get();
			try
			{
				iter22Ends.CopyFrom(ends);
				if (CheckLAToken(iter22Ends, new int[]{164, 394, 155, 244, 283, 443, 166, 342, 124, 395, 474, 267, 77, 488, 110, 469, 325, 38, 147, 88, 231, 203, 447, 26, 430, 94, 312, 348, 191, 145, 72, 134, 377, 229, 163, 196, 427, 169, 497, 15, 371, 97, 67, 338, 143, 464, 330, 315, 35, 396, 32, 190, 115, 480, 299, 171, 428, 288, 383, 218, 365, 434, 201, 144, 414, 389, 390, 482, 109, 358, 319, 369, 47, 431, 367, 181, 354, 263, 14, 225, 91, 467, 172, 498, 100, 426, 252, 505, 479, 381, 501, 170, 70, 194, 380, 227, 485, 83, 111, 168, 300, 75, 282, 161, 251, 318, 281, 442, 175, 120, 13, 154, 458, 45, 460, 114, 279, 346, 397, 123, 415, 118, 258, 105, 347, 98, 148, 193, 265, 152, 339, 187, 463, 28, 425, 249, 56, 206, 468, 204, 303, 215, 328, 290, 103, 99, 239, 63, 399, 459, 221, 189, 507, 149, 37, 409, 296, 268, 406, 226, 233, 470, 139, 353, 350, 280, 386, 370, 301, 142, 401, 364, 48, 492, 247, 205, 238, 363, 323, 174, 277, 177, 439, 49, 264, 82, 131, 173, 382, 456, 313, 87, 402, 321, 289, 351, 475, 232, 121, 441, 210, 62, 33, 486, 104, 355, 248, 51, 93, 450, 216, 240, 324, 132, 387, 329, 153, 159, 375, 165, 101, 79, 311, 31, 309, 257, 192, 245, 420, 422, 27, 16, 327, 69, 266, 112, 102, 326, 36, 344, 90, 310, 213, 85, 243, 230, 361, 211, 136, 334, 141, 199, 158, 333, 260, 341, 108, 391, 95, 89, 61, 19, 461, 496, 78, 374, 451, 200, 366, 167, 64, 421, 503, 46, 504, 478, 472, 491, 256, 385, 392, 130, 41, 403, 117, 157, 73, 5, 499, 57, 12, 278, 180, 140, 53, 270, 378, 179, 393, 413, 128, 502, 337, 373, 410, 146, 295, 332, 293, 4, 438, 388, 202, 418, 52, 357, 500, 411, 286, 287, 304, 11, 432, 444, 25, 18, 362, 437, 320, 250, 262, 224, 269, 96, 65, 294, 292, 449, 113, 261, 453, 125, 84, 22, 195, 133, 481, 24, 407, 271, 43, 39, 466, 457, 340, 356, 76, 494, 445, 74, 162, 178, 368, 429, 384, 156, 246, 345, 182, 127, 440, 71, 129, 197, 44, 424, 151, 50, 17, 372, 80, 122, 455, 359, 209, 253, 42, 273, 476, 495, 66, 317, 220, 446, 219, 417, 92, 116, 222, 119, 81, 40, 198, 305, 137, 471, 291, 477, 254, 436, 489, 30, 55, 126, 308, 183, 298, 259, 58, 150, 360, 322, 408, 316, 176, 214, 207, 188, 352, 314, 54, 285, 272, 21, 484, 400, 306, 297, 412, 331, 490, 284, 223, 276, 465, 473, 20, 398, 10, 208, 138, 462, 34, 23, 343, 493, 379, 349, 60, 228, 506, 416, 302, 217, 454, 376, 433, 212, 160, 483, 68, 435, 307, 186, 29, 423, 255, 86, 135, 275, 448, 59, 419, 452, 487, 274}))
				{
					AddWayNode(iter22Ends, 0);
				}

				do
				{
					if (CheckLAToken(ends, new int[]{164, 394, 155, 244, 283, 443, 166, 342, 124, 395, 474, 267, 77, 488, 110, 469, 325, 38, 147, 88, 231, 203, 447, 26, 430, 94, 312, 348, 191, 145, 72, 134, 377, 229, 163, 196, 427, 169, 497, 15, 371, 97, 67, 338, 143, 464, 330, 315, 35, 396, 32, 190, 115, 480, 299, 171, 428, 288, 383, 218, 365, 434, 201, 144, 414, 389, 390, 482, 109, 358, 319, 369, 47, 431, 367, 181, 354, 263, 14, 225, 91, 467, 172, 498, 100, 426, 252, 505, 479, 381, 501, 170, 70, 194, 380, 227, 485, 83, 111, 168, 300, 75, 282, 161, 251, 318, 281, 442, 175, 120, 13, 154, 458, 45, 460, 114, 279, 346, 397, 123, 415, 118, 258, 105, 347, 98, 148, 193, 265, 152, 339, 187, 463, 28, 425, 249, 56, 206, 468, 204, 303, 215, 328, 290, 103, 99, 239, 63, 399, 459, 221, 189, 507, 149, 37, 409, 296, 268, 406, 226, 233, 470, 139, 353, 350, 280, 386, 370, 301, 142, 401, 364, 48, 492, 247, 205, 238, 363, 323, 174, 277, 177, 439, 49, 264, 82, 131, 173, 382, 456, 313, 87, 402, 321, 289, 351, 475, 232, 121, 441, 210, 62, 33, 486, 104, 355, 248, 51, 93, 450, 216, 240, 324, 132, 387, 329, 153, 159, 375, 165, 101, 79, 311, 31, 309, 257, 192, 245, 420, 422, 27, 16, 327, 69, 266, 112, 102, 326, 36, 344, 90, 310, 213, 85, 243, 230, 361, 211, 136, 334, 141, 199, 158, 333, 260, 341, 108, 391, 95, 89, 61, 19, 461, 496, 78, 374, 451, 200, 366, 167, 64, 421, 503, 46, 504, 478, 472, 491, 256, 385, 392, 130, 41, 403, 117, 157, 73, 5, 499, 57, 12, 278, 180, 140, 53, 270, 378, 179, 393, 413, 128, 502, 337, 373, 410, 146, 295, 332, 293, 4, 438, 388, 202, 418, 52, 357, 500, 411, 286, 287, 304, 11, 432, 444, 25, 18, 362, 437, 320, 250, 262, 224, 269, 96, 65, 294, 292, 449, 113, 261, 453, 125, 84, 22, 195, 133, 481, 24, 407, 271, 43, 39, 466, 457, 340, 356, 76, 494, 445, 74, 162, 178, 368, 429, 384, 156, 246, 345, 182, 127, 440, 71, 129, 197, 44, 424, 151, 50, 17, 372, 80, 122, 455, 359, 209, 253, 42, 273, 476, 495, 66, 317, 220, 446, 219, 417, 92, 116, 222, 119, 81, 40, 198, 305, 137, 471, 291, 477, 254, 436, 489, 30, 55, 126, 308, 183, 298, 259, 58, 150, 360, 322, 408, 316, 176, 214, 207, 188, 352, 314, 54, 285, 272, 21, 484, 400, 306, 297, 412, 331, 490, 284, 223, 276, 465, 473, 20, 398, 10, 208, 138, 462, 34, 23, 343, 493, 379, 349, 60, 228, 506, 416, 302, 217, 454, 376, 433, 212, 160, 483, 68, 435, 307, 186, 29, 423, 255, 86, 135, 275, 448, 59, 419, 452, 487, 274}))
					{
						AddWayNode(ends, 1);
						identifierWayCalc(ends);
						Expect(ends, 8);
						ListAddWithWayNode(iter22Ends, ends, 0);
					}
				} while (ends.Count > 0);

				ends.MoveFrom(iter22Ends);
			}
			finally
			{
				WayPointListCache.Put(iter22Ends);
			}
		} // Iter22

#if OLDER_COPY_REPEAT // repeat of a method the Engine copy holds
		/// <summary>
		/// Column data type. The first lookahead set overlaps the second (131, 370 and others
		/// appear in both), so a built-in type keyword is also tried as a user-defined type name.
		/// </summary>
		protected void Alt52(WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			var alt52Ends = WayPointListCache.Get();
			try
			{
				alt52Ends.MoveFrom(ends);

				var ends1 = WayPointListCache.Get();
				try
				{
					ends.CopyFrom(alt52Ends);
					if (CheckLAToken(ends, new int[]{164, 394, 155, 244, 283, 443, 166, 342, 124, 395, 474, 267, 77, 488, 110, 469, 325, 38, 147, 88, 231, 203, 447, 26, 430, 94, 312, 348, 191, 145, 72, 134, 377, 229, 163, 196, 427, 169, 497, 15, 371, 97, 67, 338, 143, 464, 330, 315, 35, 396, 32, 190, 115, 480, 299, 171, 428, 288, 383, 218, 365, 434, 201, 144, 414, 389, 390, 482, 109, 358, 319, 369, 47, 431, 367, 181, 354, 263, 14, 225, 91, 467, 172, 498, 100, 426, 252, 505, 479, 381, 501, 170, 70, 194, 380, 227, 485, 83, 111, 168, 300, 75, 282, 161, 251, 318, 281, 442, 175, 120, 13, 154, 458, 45, 460, 114, 279, 346, 397, 123, 415, 118, 258, 105, 347, 98, 148, 193, 265, 152, 339, 187, 463, 28, 425, 249, 56, 206, 468, 204, 303, 215, 328, 290, 103, 99, 239, 63, 399, 459, 221, 189, 507, 149, 37, 409, 296, 268, 406, 226, 233, 470, 139, 353, 350, 280, 386, 370, 301, 142, 401, 364, 48, 492, 247, 205, 238, 363, 323, 174, 277, 177, 439, 49, 264, 82, 131, 173, 382, 456, 313, 87, 402, 321, 289, 351, 475, 232, 121, 441, 210, 62, 33, 486, 104, 355, 248, 51, 93, 450, 216, 240, 324, 132, 387, 329, 153, 159, 375, 165, 101, 79, 311, 31, 309, 257, 192, 245, 420, 422, 27, 16, 327, 69, 266, 112, 102, 326, 36, 344, 90, 310, 213, 85, 243, 230, 361, 211, 136, 334, 141, 199, 158, 333, 260, 341, 108, 391, 95, 89, 61, 19, 461, 496, 78, 374, 451, 200, 366, 167, 64, 421, 503, 46, 504, 478, 472, 491, 256, 385, 392, 130, 41, 403, 117, 157, 73, 5, 499, 57, 12, 278, 180, 140, 53, 270, 378, 179, 393, 413, 128, 502, 337, 373, 410, 146, 295, 332, 293, 4, 438, 388, 202, 418, 52, 357, 500, 411, 286, 287, 304, 11, 432, 444, 25, 18, 362, 437, 320, 250, 262, 224, 269, 96, 65, 294, 292, 449, 113, 261, 453, 125, 84, 22, 195, 133, 481, 24, 407, 271, 43, 39, 466, 457, 340, 356, 76, 494, 445, 74, 162, 178, 368, 429, 384, 156, 246, 345, 182, 127, 440, 71, 129, 197, 44, 424, 151, 50, 17, 372, 80, 122, 455, 359, 209, 253, 42, 273, 476, 495, 66, 317, 220, 446, 219, 417, 92, 116, 222, 119, 81, 40, 198, 305, 137, 471, 291, 477, 254, 436, 489, 30, 55, 126, 308, 183, 298, 259, 58, 150, 360, 322, 408, 316, 176, 214, 207, 188, 352, 314, 54, 285, 272, 21, 484, 400, 306, 297, 412, 331, 490, 284, 223, 276, 465, 473, 20, 398, 10, 208, 138, 462, 34, 23, 343, 493, 379, 349, 60, 228, 506, 416, 302, 217, 454, 376, 433, 212, 160, 483, 68, 435, 307, 186, 29, 423, 255, 86, 135, 275, 448, 59, 419, 452, 487, 274}))
					{
						AddWayNode(ends, 0);
						SQLTypeUserWayCalc(ends);
						ends1.AddFrom(ends);
					}

					ends.CopyFrom(alt52Ends);
					if (CheckLAToken(ends, new int[]{131, 370, 440, 464, 433, 71, 446, 537, 503, 458, 460, 432, 371, 70}))
					{
						AddWayNode(ends, 1);
						Alt53(ends);
						ends1.AddFrom(ends);
					}

					ends.MoveFrom(ends1);
				}
				finally
				{
					WayPointListCache.Put(ends1);
				}
			}
			finally
			{
				WayPointListCache.Put(alt52Ends);
			}
		} // Alt52
#endif

#if OLDER_COPY_REPEAT // repeat of a method the Engine copy holds
		/// <summary>
		/// Built-in type families. Each branch consumes its keyword or keywords, then an optional
		/// trailing part.
		/// </summary>
		protected void Alt53(WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			var alt53Ends = WayPointListCache.Get();
			try
			{
				alt53Ends.MoveFrom(ends);

				var ends1 = WayPointListCache.Get();
				try
				{
					ends.CopyFrom(alt53Ends);
					if (CheckLAToken(ends, new int[]{131}))
					{
						AddWayNode(ends, 0);
						// This branch requires two tokens in a row. If token 289 does not follow,
						// the path is dropped.
						Expect(ends, 131);
						Expect(ends, 289);
						ends1.AddFrom(ends);
					}

					ends.CopyFrom(alt53Ends);
					if (CheckLAToken(ends, new int[]{537, 503, 71, 70, 460, 440, 458}))
					{
						AddWayNode(ends, 1);
						Alt54(ends);
						Opt54(ends);
						ends1.AddFrom(ends);
					}

					ends.CopyFrom(alt53Ends);
					if (CheckLAToken(ends, new int[]{432, 433, 464}))
					{
						AddWayNode(ends, 2);
						Alt56(ends);
						Opt55(ends);
						ends1.AddFrom(ends);
					}

					ends.CopyFrom(alt53Ends);
					if (CheckLAToken(ends, new int[]{371, 370}))
					{
						// Opt57 and Opt58 run in sequence, so the paths that skipped the first
						// optional part can still take the second.
						AddWayNode(ends, 3);
						Alt57(ends);
						Opt57(ends);
						Opt58(ends);
						ends1.AddFrom(ends);
					}

					ends.CopyFrom(alt53Ends);
					if (CheckLAToken(ends, new int[]{446}))
					{
						AddWayNode(ends, 4);
						Expect(ends, 446);
						Alt58(ends);
						ends1.AddFrom(ends);
					}

					ends.MoveFrom(ends1);
				}
				finally
				{
					WayPointListCache.Put(ends1);
				}
			}
			finally
			{
				WayPointListCache.Put(alt53Ends);
			}
		} // Alt53
#endif

#if OLDER_COPY_REPEAT // repeat of a method the Engine copy holds
		protected void Alt54(WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			var alt54Ends = WayPointListCache.Get();
			try
			{
				alt54Ends.MoveFrom(ends);

				var ends1 = WayPointListCache.Get();
				try
				{
					ends.CopyFrom(alt54Ends);
					// Opt50 runs before Alt55, so a leading 458 is optional and the following
					// choice between 70 and 71 is still required. For example, "458 70" and "70"
					// both match this branch, and "458" alone does not.
					if (CheckLAToken(ends, new int[]{71, 70, 458}))
					{
						AddWayNode(ends, 0);
						Opt50(ends);
						Alt55(ends);
						Opt51(ends);
						ends1.AddFrom(ends);
					}

					ends.CopyFrom(alt54Ends);
					if (CheckLAToken(ends, new int[]{503}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 503);
						ends1.AddFrom(ends);
					}

					ends.CopyFrom(alt54Ends);
					if (CheckLAToken(ends, new int[]{460}))
					{
						AddWayNode(ends, 2);
						Expect(ends, 460);
						Opt52(ends);
						ends1.AddFrom(ends);
					}

					ends.CopyFrom(alt54Ends);
					if (CheckLAToken(ends, new int[]{537}))
					{
						AddWayNode(ends, 3);
						Expect(ends, 537);
						Opt53(ends);
						ends1.AddFrom(ends);
					}

					ends.CopyFrom(alt54Ends);
					if (CheckLAToken(ends, new int[]{440}))
					{
						AddWayNode(ends, 4);
						Expect(ends, 440);
						ends1.AddFrom(ends);
					}

					ends.MoveFrom(ends1);
				}
				finally
				{
					WayPointListCache.Put(ends1);
				}
			}
			finally
			{
				WayPointListCache.Put(alt54Ends);
			}
		} // Alt54
#endif

#if OLDER_COPY_REPEAT // repeat of a method the Engine copy holds
		protected void Opt50(WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			var opt50Ends = WayPointListCache.Get();
			try
			{
				opt50Ends.CopyFrom(ends);
				// The skip path is marked only when 70 or 71 is next, because Alt55 needs one of
				// them immediately after.
				if (CheckLAToken(opt50Ends, new int[]{71, 70}))
				{
					AddWayNode(opt50Ends, 0);
				}

				if (CheckLAToken(ends, new int[]{458}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 458);
				}

				ends.AddFrom(opt50Ends);
			}
			finally
			{
				WayPointListCache.Put(opt50Ends);
			}
		} // Opt50
#endif

#if OLDER_COPY_REPEAT // repeat of a method the Engine copy holds
		/// <summary>
		/// Exactly one of tokens 70 and 71. Any other lookahead empties the set.
		/// </summary>
		protected void Alt55(WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			var alt55Ends = WayPointListCache.Get();
			try
			{
				alt55Ends.MoveFrom(ends);

				var ends1 = WayPointListCache.Get();
				try
				{
					ends.CopyFrom(alt55Ends);
					if (CheckLAToken(ends, new int[]{70}))
					{
						AddWayNode(ends, 0);
						Expect(ends, 70);
						ends1.AddFrom(ends);
					}

					ends.CopyFrom(alt55Ends);
					if (CheckLAToken(ends, new int[]{71}))
					{
						AddWayNode(ends, 1);
						Expect(ends, 71);
						ends1.AddFrom(ends);
					}

					ends.MoveFrom(ends1);
				}
				finally
				{
					WayPointListCache.Put(ends1);
				}
			}
			finally
			{
				WayPointListCache.Put(alt55Ends);
			}
		} // Alt55
#endif

#if OLDER_COPY_REPEAT // repeat of a method the Engine copy holds
		protected void Opt51(WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			var opt51Ends = WayPointListCache.Get();
			try
			{
				opt51Ends.CopyFrom(ends);
				// Unlike Opt48 and Opt50, the skip branch is marked unconditionally, so the path
				// that omits 504 survives whatever the next token is.
				AddWayNode(opt51Ends, 0);
				if (CheckLAToken(ends, new int[]{504}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 504);
				}

				ends.AddFrom(opt51Ends);
			}
			finally
			{
				WayPointListCache.Put(opt51Ends);
			}
		} // Opt51
#endif

		protected void Opt52(WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			var opt52Ends = WayPointListCache.Get();
			try
			{
				opt52Ends.CopyFrom(ends);
				// The skip path is always kept and marked, as in Opt51.
				AddWayNode(opt52Ends, 0);
				if (CheckLAToken(ends, new int[]{504}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 504);
				}

				ends.AddFrom(opt52Ends);
			}
			finally
			{
				WayPointListCache.Put(opt52Ends);
			}
		} // Opt52

		protected void Opt53(WayPointList ends)
		{
			if (ends.Count == 0)
				return;

			var opt53Ends = WayPointListCache.Get();
			try
			{
				opt53Ends.CopyFrom(ends);
				// The skip path is always kept and marked, as in Opt51.
				AddWayNode(opt53Ends, 0);
				if (CheckLAToken(ends, new int[]{504}))
				{
					AddWayNode(ends, 1);
					Expect(ends, 504);
				}

				ends.AddFrom(opt53Ends);
			}
			finally
			{
				WayPointListCache.Put(opt53Ends);
			}
		} // Opt53

	} // DB2Parser
} // lanleRa.PelroTec.QueryBuilder
