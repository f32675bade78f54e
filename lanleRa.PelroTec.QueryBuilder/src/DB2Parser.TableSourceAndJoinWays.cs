/*
 * Carries a set of parse positions, held in a WayPointList, through grammar choices and optional
 * parts, so that every way the tokens could match stays alive at once instead of one path being
 * picked. Each AltN method saves the incoming set and replays it from a fresh copy for every
 * alternative whose lookahead token set matches. It records the branch index with AddWayNode,
 * consumes tokens with Expect and nested rule calls, and returns the union of all surviving
 * branches. Each OptN method splits the set into a skip copy and a taken path and merges both at
 * the end. Alt16 and Alt19 are not called inside this file, and every other method here is reached
 * from one of them.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
	internal partial class DB2Parser : BaseParser
	{
		/// <summary>
		/// Six alternatives, tagged 0 to 5, are tried against the same starting positions. More
		/// than one can run for a single token: on lookahead 517, alternatives 0, 1 and 2 all pass
		/// their checks. On 367, alternatives 1, 3 and 4 all pass, because the large set also
		/// contains 367. All of their results are united.
		/// </summary>
		protected void Alt16(WayPointList ends) {
			// With no live positions there is nothing to extend, so the method returns before
			// borrowing any pooled lists.
			if(ends.Count == 0)
				return;
			// Lists come from a shared cache, so each Get is paired with a Put in a finally block.
			// That keeps the pool balanced even if Expect or a nested rule throws.
			WayPointList alt16 = Helpers.WayPointListCache.Get();
			try {
				// The starting positions are moved out of ends, which leaves ends free to be
				// rebuilt for each alternative while alt16 keeps the original set.
				alt16.MoveFrom(ends);
				WayPointList alt16_list = Helpers.WayPointListCache.Get();
				try {
					// Each alternative must start from the same saved positions. Without this
					// reset, an alternative would continue from wherever the previous one stopped.
					ends.CopyFrom(alt16);
					// чистый или терминальный узел
					if (CheckLAToken(ends, new int[] {517})) {
						AddWayNode(ends, 0);
						Expect(ends, 517);
						tableSourceWayCalc(ends);
						Expect(ends, 518);
						// The surviving positions of this branch are accumulated in alt16_list,
						// because ends is overwritten by the next reset.
						alt16_list.AddFrom(ends);
					}
					ends.CopyFrom(alt16);
					// чистый или терминальный узел
					if (CheckLAToken(ends, new int[] {213, 367, 517})) {
						AddWayNode(ends, 1);
						// Opt28 may leave both skip and taken paths in ends, and the Expect(517)
						// after it is applied to all of them.
						Opt28(ends);
						Expect(ends, 517);
						subSelectStatementWayCalc(ends);
						Expect(ends, 518);
						aliasObjectWayCalc(ends);
						Opt30(ends);
						alt16_list.AddFrom(ends);
					}
					ends.CopyFrom(alt16);
					// чистый или терминальный узел
					if (CheckLAToken(ends, new int[] {517})) {
						AddWayNode(ends, 2);
						Expect(ends, 517);
						subValuesStatementWayCalc(ends);
						Expect(ends, 518);
						aliasObjectWayCalc(ends);
						Opt31(ends);
						alt16_list.AddFrom(ends);
					}
					ends.CopyFrom(alt16);
					// чистый или терминальный узел
					if (CheckLAToken(ends, new int[] {367})) {
						AddWayNode(ends, 3);
						Expect(ends, 367);
						Expect(ends, 517);
						dbObjectWayCalc(ends);
						Expect(ends, 517);
						functionParametersListWayCalc(ends);
						Expect(ends, 518);
						Expect(ends, 518);
						Opt32(ends);
						alt16_list.AddFrom(ends);
					}
					ends.CopyFrom(alt16);
					// чистый или терминальный узел
					if (CheckLAToken(ends, new int[] {164, 394, 155, 244, 283, 443, 166, 342, 124, 395, 474, 267, 77, 488, 110, 469, 325, 38, 147, 88, 231, 203, 447, 26, 430, 94, 312, 348, 191, 145, 72, 134, 377, 229, 163, 196, 427, 169, 497, 15, 371, 97, 67, 338, 143, 464, 330, 315, 35, 396, 32, 190, 115, 480, 299, 171, 428, 288, 383, 218, 365, 434, 201, 144, 414, 389, 390, 482, 109, 358, 319, 369, 47, 431, 367, 181, 354, 263, 14, 225, 91, 467, 172, 498, 100, 426, 252, 505, 479, 381, 501, 170, 70, 194, 380, 227, 485, 83, 111, 168, 300, 75, 282, 161, 251, 318, 281, 442, 175, 120, 13, 154, 458, 45, 460, 114, 279, 346, 397, 123, 415, 118, 258, 105, 347, 98, 148, 193, 265, 152, 339, 187, 463, 28, 425, 249, 56, 206, 468, 204, 303, 215, 328, 290, 103, 99, 239, 63, 399, 459, 221, 189, 507, 149, 37, 409, 296, 268, 406, 226, 233, 470, 139, 353, 350, 280, 386, 370, 301, 142, 401, 364, 48, 492, 247, 205, 238, 363, 323, 174, 277, 177, 439, 49, 264, 82, 131, 173, 382, 456, 313, 87, 402, 321, 289, 351, 475, 232, 121, 441, 210, 62, 33, 486, 104, 355, 248, 51, 93, 450, 216, 240, 324, 132, 387, 329, 153, 159, 375, 165, 101, 79, 311, 31, 309, 257, 192, 245, 420, 422, 27, 16, 327, 69, 266, 112, 102, 326, 36, 344, 90, 310, 213, 85, 243, 230, 361, 211, 136, 334, 141, 199, 158, 333, 260, 341, 108, 391, 95, 89, 61, 19, 461, 496, 78, 374, 451, 200, 366, 167, 64, 421, 503, 46, 504, 478, 472, 491, 256, 385, 392, 130, 41, 403, 117, 157, 73, 5, 499, 57, 12, 278, 180, 140, 53, 270, 378, 179, 393, 413, 128, 502, 337, 373, 410, 146, 295, 332, 293, 4, 438, 388, 202, 418, 52, 357, 500, 411, 286, 287, 304, 11, 432, 444, 25, 18, 362, 437, 320, 250, 262, 224, 269, 96, 65, 294, 292, 449, 113, 261, 453, 125, 84, 22, 195, 133, 481, 24, 407, 271, 43, 39, 466, 457, 340, 356, 76, 494, 445, 74, 162, 178, 368, 429, 384, 156, 246, 345, 182, 127, 440, 71, 129, 197, 44, 424, 151, 50, 17, 372, 80, 122, 455, 359, 209, 253, 42, 273, 476, 495, 66, 317, 220, 446, 219, 417, 92, 116, 222, 119, 81, 40, 198, 305, 137, 471, 291, 477, 254, 436, 489, 30, 55, 126, 308, 183, 298, 259, 58, 150, 360, 322, 408, 316, 176, 214, 207, 188, 352, 314, 54, 285, 272, 21, 484, 400, 306, 297, 412, 331, 490, 284, 223, 276, 465, 473, 20, 398, 10, 208, 138, 462, 34, 23, 343, 493, 379, 349, 60, 228, 506, 416, 302, 217, 454, 376, 433, 212, 160, 483, 68, 435, 307, 186, 29, 423, 255, 86, 135, 275, 448, 59, 419, 452, 487, 274})) {
						AddWayNode(ends, 4);
						dbObjectWayCalc(ends);
						Opt33(ends);
						Opt34(ends);
						alt16_list.AddFrom(ends);
					}
					ends.CopyFrom(alt16);
					// чистый или терминальный узел
					if (CheckLAToken(ends, new int[] {466, 272})) {
						AddWayNode(ends, 5);
						Alt18(ends);
						Expect(ends, 517);
						dbObjectWayCalc(ends);
						Expect(ends, 518);
						Opt35(ends);
						alt16_list.AddFrom(ends);
					}
					// The union of every branch replaces ends. If no alternative matched,
					// alt16_list is empty, and ends comes back empty so later calls return early.
					ends.MoveFrom(alt16_list);
				} finally {
					// The inner list is returned before the outer one, in reverse order of
					// borrowing.
					Helpers.WayPointListCache.Put(alt16_list);
				}
			} finally {
				Helpers.WayPointListCache.Put(alt16);
			}
		}

		/// <summary>
		/// An optional prefix. The skip copy is tagged 0 only when the next token is 517, which is
		/// what the caller's Expect(517) needs. The taken path is tagged 1, consumes one token
		/// through Alt17, and then runs Opt29.
		/// </summary>
		protected void Opt28(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList opt28 = Helpers.WayPointListCache.Get();
			try {
				// The skip copy is taken before ends is changed, so it still holds the positions
				// from before the optional part.
				opt28.CopyFrom(ends);
				if (CheckLAToken(opt28, new int[] {517})) {
					AddWayNode(opt28, 0);
				}
				if (CheckLAToken(ends, new int[] {213, 367})) {
					AddWayNode(ends, 1);
					Alt17(ends);
					Opt29(ends);
				}
				// Skip and taken paths are merged, so both continue into the caller's next step.
				ends.AddFrom(opt28);
			} finally {
				Helpers.WayPointListCache.Put(opt28);
			}
		}

		/// <summary>
		/// Two mutually exclusive terminals, 213 or 367. Each is checked against a fresh copy of
		/// the saved positions, and the results are united.
		/// </summary>
		protected void Alt17(WayPointList ends) {
			if(ends.Count == 0)
				return;
			WayPointList alt17 = Helpers.WayPointListCache.Get();
			try {
				alt17.MoveFrom(ends);
				WayPointList alt17_list = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(alt17);
					// чистый или терминальный узел
					if (CheckLAToken(ends, new int[] {213})) {
						AddWayNode(ends, 0);
						Expect(ends, 213);
						alt17_list.AddFrom(ends);
					}
					ends.CopyFrom(alt17);
					// чистый или терминальный узел
					if (CheckLAToken(ends, new int[] {367})) {
						AddWayNode(ends, 1);
						Expect(ends, 367);
						alt17_list.AddFrom(ends);
					}
					// If neither token matched, alt17_list is empty and ends becomes empty.
					ends.MoveFrom(alt17_list);
				} finally {
					Helpers.WayPointListCache.Put(alt17_list);
				}
			} finally {
				Helpers.WayPointListCache.Put(alt17);
			}
		}

		/// <summary>
		/// A nested optional inside Opt28. The skip copy is tagged 0 only when 517 follows. The
		/// taken path starts on 317, runs continueHandlerWayCalc and must end with token 507.
		/// </summary>
		protected void Opt29(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList opt29 = Helpers.WayPointListCache.Get();
			try {
				opt29.CopyFrom(ends);
				if (CheckLAToken(opt29, new int[] {517})) {
					AddWayNode(opt29, 0);
				}
				// The taken branch is entered on lookahead 317. After continueHandlerWayCalc,
				// Expect(507) must still match for a position to survive.
				if (CheckLAToken(ends, new int[] {317})) {
					AddWayNode(ends, 1);
					continueHandlerWayCalc(ends);
					Expect(ends, 507);
				}
				ends.AddFrom(opt29);
			} finally {
				Helpers.WayPointListCache.Put(opt29);
			}
		}

		/// <summary>
		/// Unlike Opt28, the skip copy is tagged 0 with no lookahead check. Skipping is always kept
		/// as a path alongside the taken one.
		/// </summary>
		protected void Opt30(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList opt30 = Helpers.WayPointListCache.Get();
			try {
				opt30.CopyFrom(ends);
				AddWayNode(opt30, 0);
				// The taken branch wraps aliasExpressionListWayCalc between tokens 517 and 518.
				if (CheckLAToken(ends, new int[] {517})) {
					AddWayNode(ends, 1);
					Expect(ends, 517);
					aliasExpressionListWayCalc(ends);
					Expect(ends, 518);
				}
				// Both the untagged-check skip path and the taken path flow on to the caller.
				ends.AddFrom(opt30);
			} finally {
				Helpers.WayPointListCache.Put(opt30);
			}
		}

		/// <summary>
		/// Same shape as Opt30 and used after the third Alt16 alternative. The two methods are kept
		/// separate so each records its own way nodes.
		/// </summary>
		protected void Opt31(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList opt31 = Helpers.WayPointListCache.Get();
			try {
				opt31.CopyFrom(ends);
				AddWayNode(opt31, 0);
				if (CheckLAToken(ends, new int[] {517})) {
					AddWayNode(ends, 1);
					Expect(ends, 517);
					aliasExpressionListWayCalc(ends);
					Expect(ends, 518);
				}
				ends.AddFrom(opt31);
			} finally {
				Helpers.WayPointListCache.Put(opt31);
			}
		}

		/// <summary>
		/// The skip copy is always tagged 0. The taken path is tagged 1 and runs aliasObjectWayCalc
		/// when the next token is in the large set.
		/// </summary>
		protected void Opt32(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList opt32 = Helpers.WayPointListCache.Get();
			try {
				opt32.CopyFrom(ends);
				AddWayNode(opt32, 0);
				// This set matches the one for Alt16's fourth alternative, so any token that can
				// start that alternative also opens this optional part.
				if (CheckLAToken(ends, new int[] {164, 394, 155, 244, 283, 443, 166, 342, 124, 395, 474, 267, 77, 488, 110, 469, 325, 38, 147, 88, 231, 203, 447, 26, 430, 94, 312, 348, 191, 145, 72, 134, 377, 229, 163, 196, 427, 169, 497, 15, 371, 97, 67, 338, 143, 464, 330, 315, 35, 396, 32, 190, 115, 480, 299, 171, 428, 288, 383, 218, 365, 434, 201, 144, 414, 389, 390, 482, 109, 358, 319, 369, 47, 431, 367, 181, 354, 263, 14, 225, 91, 467, 172, 498, 100, 426, 252, 505, 479, 381, 501, 170, 70, 194, 380, 227, 485, 83, 111, 168, 300, 75, 282, 161, 251, 318, 281, 442, 175, 120, 13, 154, 458, 45, 460, 114, 279, 346, 397, 123, 415, 118, 258, 105, 347, 98, 148, 193, 265, 152, 339, 187, 463, 28, 425, 249, 56, 206, 468, 204, 303, 215, 328, 290, 103, 99, 239, 63, 399, 459, 221, 189, 507, 149, 37, 409, 296, 268, 406, 226, 233, 470, 139, 353, 350, 280, 386, 370, 301, 142, 401, 364, 48, 492, 247, 205, 238, 363, 323, 174, 277, 177, 439, 49, 264, 82, 131, 173, 382, 456, 313, 87, 402, 321, 289, 351, 475, 232, 121, 441, 210, 62, 33, 486, 104, 355, 248, 51, 93, 450, 216, 240, 324, 132, 387, 329, 153, 159, 375, 165, 101, 79, 311, 31, 309, 257, 192, 245, 420, 422, 27, 16, 327, 69, 266, 112, 102, 326, 36, 344, 90, 310, 213, 85, 243, 230, 361, 211, 136, 334, 141, 199, 158, 333, 260, 341, 108, 391, 95, 89, 61, 19, 461, 496, 78, 374, 451, 200, 366, 167, 64, 421, 503, 46, 504, 478, 472, 491, 256, 385, 392, 130, 41, 403, 117, 157, 73, 5, 499, 57, 12, 278, 180, 140, 53, 270, 378, 179, 393, 413, 128, 502, 337, 373, 410, 146, 295, 332, 293, 4, 438, 388, 202, 418, 52, 357, 500, 411, 286, 287, 304, 11, 432, 444, 25, 18, 362, 437, 320, 250, 262, 224, 269, 96, 65, 294, 292, 449, 113, 261, 453, 125, 84, 22, 195, 133, 481, 24, 407, 271, 43, 39, 466, 457, 340, 356, 76, 494, 445, 74, 162, 178, 368, 429, 384, 156, 246, 345, 182, 127, 440, 71, 129, 197, 44, 424, 151, 50, 17, 372, 80, 122, 455, 359, 209, 253, 42, 273, 476, 495, 66, 317, 220, 446, 219, 417, 92, 116, 222, 119, 81, 40, 198, 305, 137, 471, 291, 477, 254, 436, 489, 30, 55, 126, 308, 183, 298, 259, 58, 150, 360, 322, 408, 316, 176, 214, 207, 188, 352, 314, 54, 285, 272, 21, 484, 400, 306, 297, 412, 331, 490, 284, 223, 276, 465, 473, 20, 398, 10, 208, 138, 462, 34, 23, 343, 493, 379, 349, 60, 228, 506, 416, 302, 217, 454, 376, 433, 212, 160, 483, 68, 435, 307, 186, 29, 423, 255, 86, 135, 275, 448, 59, 419, 452, 487, 274})) {
					AddWayNode(ends, 1);
					aliasObjectWayCalc(ends);
				}
				ends.AddFrom(opt32);
			} finally {
				Helpers.WayPointListCache.Put(opt32);
			}
		}

		/// <summary>
		/// Same skip/take pattern as Opt32, applied right after dbObjectWayCalc in Alt16's fourth
		/// alternative and before Opt34.
		/// </summary>
		protected void Opt33(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList opt33 = Helpers.WayPointListCache.Get();
			try {
				opt33.CopyFrom(ends);
				AddWayNode(opt33, 0);
				if (CheckLAToken(ends, new int[] {164, 394, 155, 244, 283, 443, 166, 342, 124, 395, 474, 267, 77, 488, 110, 469, 325, 38, 147, 88, 231, 203, 447, 26, 430, 94, 312, 348, 191, 145, 72, 134, 377, 229, 163, 196, 427, 169, 497, 15, 371, 97, 67, 338, 143, 464, 330, 315, 35, 396, 32, 190, 115, 480, 299, 171, 428, 288, 383, 218, 365, 434, 201, 144, 414, 389, 390, 482, 109, 358, 319, 369, 47, 431, 367, 181, 354, 263, 14, 225, 91, 467, 172, 498, 100, 426, 252, 505, 479, 381, 501, 170, 70, 194, 380, 227, 485, 83, 111, 168, 300, 75, 282, 161, 251, 318, 281, 442, 175, 120, 13, 154, 458, 45, 460, 114, 279, 346, 397, 123, 415, 118, 258, 105, 347, 98, 148, 193, 265, 152, 339, 187, 463, 28, 425, 249, 56, 206, 468, 204, 303, 215, 328, 290, 103, 99, 239, 63, 399, 459, 221, 189, 507, 149, 37, 409, 296, 268, 406, 226, 233, 470, 139, 353, 350, 280, 386, 370, 301, 142, 401, 364, 48, 492, 247, 205, 238, 363, 323, 174, 277, 177, 439, 49, 264, 82, 131, 173, 382, 456, 313, 87, 402, 321, 289, 351, 475, 232, 121, 441, 210, 62, 33, 486, 104, 355, 248, 51, 93, 450, 216, 240, 324, 132, 387, 329, 153, 159, 375, 165, 101, 79, 311, 31, 309, 257, 192, 245, 420, 422, 27, 16, 327, 69, 266, 112, 102, 326, 36, 344, 90, 310, 213, 85, 243, 230, 361, 211, 136, 334, 141, 199, 158, 333, 260, 341, 108, 391, 95, 89, 61, 19, 461, 496, 78, 374, 451, 200, 366, 167, 64, 421, 503, 46, 504, 478, 472, 491, 256, 385, 392, 130, 41, 403, 117, 157, 73, 5, 499, 57, 12, 278, 180, 140, 53, 270, 378, 179, 393, 413, 128, 502, 337, 373, 410, 146, 295, 332, 293, 4, 438, 388, 202, 418, 52, 357, 500, 411, 286, 287, 304, 11, 432, 444, 25, 18, 362, 437, 320, 250, 262, 224, 269, 96, 65, 294, 292, 449, 113, 261, 453, 125, 84, 22, 195, 133, 481, 24, 407, 271, 43, 39, 466, 457, 340, 356, 76, 494, 445, 74, 162, 178, 368, 429, 384, 156, 246, 345, 182, 127, 440, 71, 129, 197, 44, 424, 151, 50, 17, 372, 80, 122, 455, 359, 209, 253, 42, 273, 476, 495, 66, 317, 220, 446, 219, 417, 92, 116, 222, 119, 81, 40, 198, 305, 137, 471, 291, 477, 254, 436, 489, 30, 55, 126, 308, 183, 298, 259, 58, 150, 360, 322, 408, 316, 176, 214, 207, 188, 352, 314, 54, 285, 272, 21, 484, 400, 306, 297, 412, 331, 490, 284, 223, 276, 465, 473, 20, 398, 10, 208, 138, 462, 34, 23, 343, 493, 379, 349, 60, 228, 506, 416, 302, 217, 454, 376, 433, 212, 160, 483, 68, 435, 307, 186, 29, 423, 255, 86, 135, 275, 448, 59, 419, 452, 487, 274})) {
					AddWayNode(ends, 1);
					aliasObjectWayCalc(ends);
				}
				ends.AddFrom(opt33);
			} finally {
				Helpers.WayPointListCache.Put(opt33);
			}
		}

		/// <summary>
		/// An optional tail after Opt33. The skip copy is always tagged 0, and the taken path runs
		/// tableSampleClauseWayCalc only on lookahead 489.
		/// </summary>
		protected void Opt34(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList opt34 = Helpers.WayPointListCache.Get();
			try {
				opt34.CopyFrom(ends);
				AddWayNode(opt34, 0);
				// Token 489 is also in the large set checked by Opt33. When it is next, Opt33's
				// taken path and Opt34 can both see it.
				if (CheckLAToken(ends, new int[] {489})) {
					AddWayNode(ends, 1);
					tableSampleClauseWayCalc(ends);
				}
				ends.AddFrom(opt34);
			} finally {
				Helpers.WayPointListCache.Put(opt34);
			}
		}


		/// <summary>
		/// Chooses one of the terminals 466 or 272 and unites the results. Each branch restarts
		/// from the saved positions.
		/// </summary>
		protected void Alt18(WayPointList ends) {
			if(ends.Count == 0)
				return;
			WayPointList alt18 = Helpers.WayPointListCache.Get();
			try {
				alt18.MoveFrom(ends);
				WayPointList alt18_list = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(alt18);
					// чистый или терминальный узел
					if (CheckLAToken(ends, new int[] {466})) {
						AddWayNode(ends, 0);
						Expect(ends, 466);
						alt18_list.AddFrom(ends);
					}
					ends.CopyFrom(alt18);
					// чистый или терминальный узел
					if (CheckLAToken(ends, new int[] {272})) {
						AddWayNode(ends, 1);
						Expect(ends, 272);
						alt18_list.AddFrom(ends);
					}
					ends.MoveFrom(alt18_list);
				} finally {
					Helpers.WayPointListCache.Put(alt18_list);
				}
			} finally {
				Helpers.WayPointListCache.Put(alt18);
			}
		}

		/// <summary>
		/// The optional part after the last Alt16 alternative. The skip copy is tagged 0, and the
		/// taken path runs aliasObjectWayCalc on the large lookahead set.
		/// </summary>
		protected void Opt35(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList opt35 = Helpers.WayPointListCache.Get();
			try {
				opt35.CopyFrom(ends);
				AddWayNode(opt35, 0);
				if (CheckLAToken(ends, new int[] {164, 394, 155, 244, 283, 443, 166, 342, 124, 395, 474, 267, 77, 488, 110, 469, 325, 38, 147, 88, 231, 203, 447, 26, 430, 94, 312, 348, 191, 145, 72, 134, 377, 229, 163, 196, 427, 169, 497, 15, 371, 97, 67, 338, 143, 464, 330, 315, 35, 396, 32, 190, 115, 480, 299, 171, 428, 288, 383, 218, 365, 434, 201, 144, 414, 389, 390, 482, 109, 358, 319, 369, 47, 431, 367, 181, 354, 263, 14, 225, 91, 467, 172, 498, 100, 426, 252, 505, 479, 381, 501, 170, 70, 194, 380, 227, 485, 83, 111, 168, 300, 75, 282, 161, 251, 318, 281, 442, 175, 120, 13, 154, 458, 45, 460, 114, 279, 346, 397, 123, 415, 118, 258, 105, 347, 98, 148, 193, 265, 152, 339, 187, 463, 28, 425, 249, 56, 206, 468, 204, 303, 215, 328, 290, 103, 99, 239, 63, 399, 459, 221, 189, 507, 149, 37, 409, 296, 268, 406, 226, 233, 470, 139, 353, 350, 280, 386, 370, 301, 142, 401, 364, 48, 492, 247, 205, 238, 363, 323, 174, 277, 177, 439, 49, 264, 82, 131, 173, 382, 456, 313, 87, 402, 321, 289, 351, 475, 232, 121, 441, 210, 62, 33, 486, 104, 355, 248, 51, 93, 450, 216, 240, 324, 132, 387, 329, 153, 159, 375, 165, 101, 79, 311, 31, 309, 257, 192, 245, 420, 422, 27, 16, 327, 69, 266, 112, 102, 326, 36, 344, 90, 310, 213, 85, 243, 230, 361, 211, 136, 334, 141, 199, 158, 333, 260, 341, 108, 391, 95, 89, 61, 19, 461, 496, 78, 374, 451, 200, 366, 167, 64, 421, 503, 46, 504, 478, 472, 491, 256, 385, 392, 130, 41, 403, 117, 157, 73, 5, 499, 57, 12, 278, 180, 140, 53, 270, 378, 179, 393, 413, 128, 502, 337, 373, 410, 146, 295, 332, 293, 4, 438, 388, 202, 418, 52, 357, 500, 411, 286, 287, 304, 11, 432, 444, 25, 18, 362, 437, 320, 250, 262, 224, 269, 96, 65, 294, 292, 449, 113, 261, 453, 125, 84, 22, 195, 133, 481, 24, 407, 271, 43, 39, 466, 457, 340, 356, 76, 494, 445, 74, 162, 178, 368, 429, 384, 156, 246, 345, 182, 127, 440, 71, 129, 197, 44, 424, 151, 50, 17, 372, 80, 122, 455, 359, 209, 253, 42, 273, 476, 495, 66, 317, 220, 446, 219, 417, 92, 116, 222, 119, 81, 40, 198, 305, 137, 471, 291, 477, 254, 436, 489, 30, 55, 126, 308, 183, 298, 259, 58, 150, 360, 322, 408, 316, 176, 214, 207, 188, 352, 314, 54, 285, 272, 21, 484, 400, 306, 297, 412, 331, 490, 284, 223, 276, 465, 473, 20, 398, 10, 208, 138, 462, 34, 23, 343, 493, 379, 349, 60, 228, 506, 416, 302, 217, 454, 376, 433, 212, 160, 483, 68, 435, 307, 186, 29, 423, 255, 86, 135, 275, 448, 59, 419, 452, 487, 274})) {
					AddWayNode(ends, 1);
					aliasObjectWayCalc(ends);
				}
				ends.AddFrom(opt35);
			} finally {
				Helpers.WayPointListCache.Put(opt35);
			}
		}


		/// <summary>
		/// Three alternatives are united. Branch 0 is token 9 followed by subTableSourceWayCalc.
		/// Branch 1 is tokens 88 and 209 followed by subTableSourceWayCalc. Branch 2 is Alt20, then
		/// token 209, Alt23, token 264 and expressionLogicalWayCalc.
		/// </summary>
		protected void Alt19(WayPointList ends) {
			if(ends.Count == 0)
				return;
			WayPointList alt19 = Helpers.WayPointListCache.Get();
			try {
				alt19.MoveFrom(ends);
				WayPointList alt19_list = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(alt19);
					// чистый или терминальный узел
					if (CheckLAToken(ends, new int[] {9})) {
						AddWayNode(ends, 0);
						Expect(ends, 9);
						subTableSourceWayCalc(ends);
						alt19_list.AddFrom(ends);
					}
					ends.CopyFrom(alt19);
					// чистый или терминальный узел
					if (CheckLAToken(ends, new int[] {88})) {
						AddWayNode(ends, 1);
						Expect(ends, 88);
						Expect(ends, 209);
						subTableSourceWayCalc(ends);
						alt19_list.AddFrom(ends);
					}
					ends.CopyFrom(alt19);
					// чистый или терминальный узел
					if (CheckLAToken(ends, new int[] {209, 320, 216, 167, 196})) {
						AddWayNode(ends, 2);
						Alt20(ends);
						Expect(ends, 209);
						// Alt23 runs on whatever positions survive Expect(209). Positions that did
						// not match have already been dropped.
						Alt23(ends);
						Expect(ends, 264);
						expressionLogicalWayCalc(ends);
						alt19_list.AddFrom(ends);
					}
					ends.MoveFrom(alt19_list);
				} finally {
					Helpers.WayPointListCache.Put(alt19_list);
				}
			} finally {
				Helpers.WayPointListCache.Put(alt19);
			}
		}

		/// <summary>
		/// Either a prefix handled by Alt21, on 320, 216, 167 or 196, or an empty branch tagged 1
		/// on lookahead 209. The empty branch consumes nothing and lets the caller's Expect(209)
		/// take the token.
		/// </summary>
		protected void Alt20(WayPointList ends) {
			if(ends.Count == 0)
				return;
			WayPointList alt20 = Helpers.WayPointListCache.Get();
			try {
				alt20.MoveFrom(ends);
				WayPointList alt20_list = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(alt20);
					// чистый или терминальный узел
					if (CheckLAToken(ends, new int[] {320, 216, 167, 196})) {
						AddWayNode(ends, 0);
						Alt21(ends);
						alt20_list.AddFrom(ends);
					}
					ends.CopyFrom(alt20);
					// чистый или терминальный узел
					if (CheckLAToken(ends, new int[] {209})) {
						AddWayNode(ends, 1);
						alt20_list.AddFrom(ends);
					}
					ends.MoveFrom(alt20_list);
				} finally {
					Helpers.WayPointListCache.Put(alt20_list);
				}
			} finally {
				Helpers.WayPointListCache.Put(alt20);
			}
		}

		/// <summary>
		/// Either 196 on its own, or one of 320, 216 or 167 via Alt22 followed by an optional 272
		/// from Opt36.
		/// </summary>
		protected void Alt21(WayPointList ends) {
			if(ends.Count == 0)
				return;
			WayPointList alt21 = Helpers.WayPointListCache.Get();
			try {
				alt21.MoveFrom(ends);
				WayPointList alt21_list = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(alt21);
					// чистый или терминальный узел
					if (CheckLAToken(ends, new int[] {196})) {
						AddWayNode(ends, 0);
						Expect(ends, 196);
						alt21_list.AddFrom(ends);
					}
					ends.CopyFrom(alt21);
					// чистый или терминальный узел
					if (CheckLAToken(ends, new int[] {320, 216, 167})) {
						AddWayNode(ends, 1);
						Alt22(ends);
						Opt36(ends);
						alt21_list.AddFrom(ends);
					}
					ends.MoveFrom(alt21_list);
				} finally {
					Helpers.WayPointListCache.Put(alt21_list);
				}
			} finally {
				Helpers.WayPointListCache.Put(alt21);
			}
		}

		/// <summary>
		/// Exactly one of 216, 320 or 167 is consumed. Each is checked on a fresh copy of the saved
		/// positions.
		/// </summary>
		protected void Alt22(WayPointList ends) {
			if(ends.Count == 0)
				return;
			WayPointList alt22 = Helpers.WayPointListCache.Get();
			try {
				alt22.MoveFrom(ends);
				WayPointList alt22_list = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(alt22);
					// чистый или терминальный узел
					if (CheckLAToken(ends, new int[] {216})) {
						AddWayNode(ends, 0);
						Expect(ends, 216);
						alt22_list.AddFrom(ends);
					}
					ends.CopyFrom(alt22);
					// чистый или терминальный узел
					if (CheckLAToken(ends, new int[] {320})) {
						AddWayNode(ends, 1);
						Expect(ends, 320);
						alt22_list.AddFrom(ends);
					}
					ends.CopyFrom(alt22);
					// чистый или терминальный узел
					if (CheckLAToken(ends, new int[] {167})) {
						AddWayNode(ends, 2);
						Expect(ends, 167);
						alt22_list.AddFrom(ends);
					}
					// When no branch matched, the moved-in alt22_list is empty, so the caller
					// receives no positions.
					ends.MoveFrom(alt22_list);
				} finally {
					Helpers.WayPointListCache.Put(alt22_list);
				}
			} finally {
				Helpers.WayPointListCache.Put(alt22);
			}
		}

		/// <summary>
		/// The optional 272 after Alt22. For example, after 216, a next token of 209 keeps the skip
		/// copy tagged 0. A next token of 272 tags the taken path 1 and consumes 272, and Alt19
		/// then still needs 209.
		/// </summary>
		protected void Opt36(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList opt36 = Helpers.WayPointListCache.Get();
			try {
				opt36.CopyFrom(ends);
				// The skip copy is tagged only when 209 comes next, matching the token the caller
				// requires after this optional part.
				if (CheckLAToken(opt36, new int[] {209})) {
					AddWayNode(opt36, 0);
				}
				if (CheckLAToken(ends, new int[] {272})) {
					AddWayNode(ends, 1);
					Expect(ends, 272);
				}
				// Both paths are merged, so Alt21's union and Alt19's Expect(209) see each way
				// this optional part could have matched.
				ends.AddFrom(opt36);
			} finally {
				Helpers.WayPointListCache.Put(opt36);
			}
		}
	}
}
