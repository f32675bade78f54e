#pragma warning disable 1591

namespace lanleRa.PelroTec.Engine.QueryBuilder {
    #region Using Directives
    #endregion

    internal partial class DB2Parser : BaseParser {
		#region Alternatives
#if OLDER_GRAMMAR_NUMBERING // the older grammar numbered this step differently; DB2Parser.SelectAndFunctionWays.cs holds the one the Engine copy calls
		/// <summary>
		/// Tries every alternative against the same set of incoming way points and merges all the
		/// survivors, instead of stopping at the first match. This keeps every reading of the text
		/// open for checking and completion. If no alternative matches, ends comes back empty, and
		/// every later step returns at once on that empty set.
		/// </summary>
		protected void Alt43(WayPointList ends) {
			// An empty set means no path is still alive, so there is nothing to extend. Returning
			// early also skips borrowing two pooled lists for nothing.
			if(ends.Count == 0) { return; }
			WayPointList lends = Helpers.WayPointListCache.Get();
			try {
				// lends keeps the incoming set so that each branch can restart from it. ends
				// becomes the working list that each branch advances in turn.
				lends.MoveFrom(ends);
				WayPointList rends = Helpers.WayPointListCache.Get();
				try {
					// Each branch must restore ends from lends before its lookahead check. Without
					// this, a branch would start from where the previous branch stopped, or from
					// nothing.
					ends.CopyFrom(lends);
					if(CheckLAToken(ends, 539)) {
						AddWayNode(ends, 0);
						Expect(ends, 539);
						// Adds this branch's surviving paths to the union. rends only grows here,
						// so the paths from one branch are never lost when a later branch runs.
						rends.AddFrom(ends);
					}
					// The index passed to AddWayNode is the alternative's position in this method,
					// 0 to 24. Inserting or reordering branches shifts every later index, so
					// anything that reads these nodes by index must change with it.
					ends.CopyFrom(lends);
					if(CheckLAToken(ends, 540)) {
						AddWayNode(ends, 1);
						Expect(ends, 540);
						rends.AddFrom(ends);
					}
					ends.CopyFrom(lends);
					if(CheckLAToken(ends, 541)) {
						AddWayNode(ends, 2);
						Expect(ends, 541);
						rends.AddFrom(ends);
					}
					ends.CopyFrom(lends);
					if(CheckLAToken(ends, 542)) {
						AddWayNode(ends, 3);
						Expect(ends, 542);
						rends.AddFrom(ends);
					}
					ends.CopyFrom(lends);
					if(CheckLAToken(ends, 105)) {
						AddWayNode(ends, 4);
						Expect(ends, 105);
						rends.AddFrom(ends);
					}
					ends.CopyFrom(lends);
					if(CheckLAToken(ends, 113)) {
						AddWayNode(ends, 5);
						Expect(ends, 113);
						rends.AddFrom(ends);
					}
					ends.CopyFrom(lends);
					if(CheckLAToken(ends, 116)) {
						AddWayNode(ends, 6);
						Expect(ends, 116);
						Expect(ends, 543);
						Expect(ends, 177);
						rends.AddFrom(ends);
					}
					ends.CopyFrom(lends);
					if(CheckLAToken(ends, 544)) {
						AddWayNode(ends, 7);
						Expect(ends, 544);
						rends.AddFrom(ends);
					}
					ends.CopyFrom(lends);
					// Branches 8 and 9 both start on token 155 and differ only in the second
					// token. Both are tried, and the one whose Expect fails simply adds nothing to
					// the union.
					if(CheckLAToken(ends, 155)) {
						AddWayNode(ends, 8);
						Expect(ends, 155);
						Expect(ends, 239);
						rends.AddFrom(ends);
					}
					ends.CopyFrom(lends);
					if(CheckLAToken(ends, 155)) {
						AddWayNode(ends, 9);
						Expect(ends, 155);
						Expect(ends, 545);
						rends.AddFrom(ends);
					}
					ends.CopyFrom(lends);
					if(CheckLAToken(ends, 525)) {
						AddWayNode(ends, 10);
						Expect(ends, 525);
						Expect(ends, 546);
						rends.AddFrom(ends);
					}
					ends.CopyFrom(lends);
					if(CheckLAToken(ends, 547)) {
						AddWayNode(ends, 11);
						Expect(ends, 547);
						Expect(ends, 548);
						Expect(ends, 268);
						rends.AddFrom(ends);
					}
					ends.CopyFrom(lends);
					if(CheckLAToken(ends, 205)) {
						AddWayNode(ends, 12);
						Expect(ends, 205);
						rends.AddFrom(ends);
					}
					ends.CopyFrom(lends);
					if(CheckLAToken(ends, 226)) {
						AddWayNode(ends, 13);
						Expect(ends, 226);
						Expect(ends, 549);
						rends.AddFrom(ends);
					}
					ends.CopyFrom(lends);
					if(CheckLAToken(ends, 231)) {
						AddWayNode(ends, 14);
						Expect(ends, 231);
						Expect(ends, 367);
						Expect(ends, 550);
						Expect(ends, 163);
						Expect(ends, 266);
						rends.AddFrom(ends);
					}
					ends.CopyFrom(lends);
					if(CheckLAToken(ends, 275)) {
						AddWayNode(ends, 15);
						Expect(ends, 275);
						Expect(ends, 285);
						rends.AddFrom(ends);
					}
					ends.CopyFrom(lends);
					if(CheckLAToken(ends, 285)) {
						AddWayNode(ends, 16);
						Expect(ends, 285);
						rends.AddFrom(ends);
					}
					ends.CopyFrom(lends);
					if(CheckLAToken(ends, 298)) {
						AddWayNode(ends, 17);
						Expect(ends, 298);
						Expect(ends, 266);
						rends.AddFrom(ends);
					}
					ends.CopyFrom(lends);
					if(CheckLAToken(ends, 307)) {
						AddWayNode(ends, 18);
						Expect(ends, 307);
						Expect(ends, 551);
						rends.AddFrom(ends);
					}
					ends.CopyFrom(lends);
					if(CheckLAToken(ends, 331)) {
						AddWayNode(ends, 19);
						Expect(ends, 331);
						rends.AddFrom(ends);
					}
					ends.CopyFrom(lends);
					if(CheckLAToken(ends, 552)) {
						AddWayNode(ends, 20);
						Expect(ends, 552);
						rends.AddFrom(ends);
					}
					ends.CopyFrom(lends);
					if(CheckLAToken(ends, 370)) {
						AddWayNode(ends, 21);
						Expect(ends, 370);
						rends.AddFrom(ends);
					}
					ends.CopyFrom(lends);
					if(CheckLAToken(ends, 371)) {
						AddWayNode(ends, 22);
						Expect(ends, 371);
						rends.AddFrom(ends);
					}
					ends.CopyFrom(lends);
					if(CheckLAToken(ends, 553)) {
						AddWayNode(ends, 23);
						Expect(ends, 553);
						rends.AddFrom(ends);
					}
					ends.CopyFrom(lends);
					if(CheckLAToken(ends, 383)) {
						AddWayNode(ends, 24);
						Expect(ends, 383);
						rends.AddFrom(ends);
					}
					// Replaces the caller's set with the union of all branches. When no branch
					// matched, the caller receives an empty set.
					ends.MoveFrom(rends);
				} finally { Helpers.WayPointListCache.Put(rends); }
			} finally { Helpers.WayPointListCache.Put(lends); }
		}
#endif

#if OLDER_GRAMMAR_NUMBERING // the older grammar numbered this step differently; DB2Parser.SelectAndFunctionWays.cs holds the one the Engine copy calls
		/// <summary>
		/// Chooses between two bracketed forms: one led by token 13, and one led by one of the four
		/// tokens that Alt45 accepts.
		/// </summary>
		protected void Alt44(WayPointList ends) {
			if(ends.Count == 0) { return; }
			WayPointList lends = Helpers.WayPointListCache.Get();
			try {
				lends.MoveFrom(ends);
				WayPointList rends = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(lends);
					// This lookahead set holds exactly the four tokens that Alt45 checks one by
					// one. Adding a token to Alt45 without adding it here would make the new
					// choice unreachable.
					if(CheckLAToken(ends, 10, 18, 19, 32)) {
						AddWayNode(ends, 0);
						// Order matters: the leading keyword, then token 517, then the optional
						// prefix from Alt46, then the expression, then token 518.
						Alt45(ends);
						Expect(ends, 517);
						Alt46(ends);
						expressionWayCalc(ends);
						Expect(ends, 518);
						rends.AddFrom(ends);
					}
					ends.CopyFrom(lends);
					if(CheckLAToken(ends, 13)) {
						AddWayNode(ends, 1);
						Expect(ends, 13);
						Expect(ends, 517);
						Alt47(ends);
						Expect(ends, 518);
						rends.AddFrom(ends);
					}
					ends.MoveFrom(rends);
				} finally { Helpers.WayPointListCache.Put(rends); }
			} finally { Helpers.WayPointListCache.Put(lends); }
		}
#endif

		/// <summary>
		/// Exactly one of four single tokens. Each branch consumes only its own token.
		/// </summary>
		protected void Alt45(WayPointList ends) {
			if(ends.Count == 0) { return; }
			WayPointList lends = Helpers.WayPointListCache.Get();
			try {
				lends.MoveFrom(ends);
				WayPointList rends = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(lends);
					if(CheckLAToken(ends, 10)) {
						AddWayNode(ends, 0);
						Expect(ends, 10);
						rends.AddFrom(ends);
					}
					ends.CopyFrom(lends);
					if(CheckLAToken(ends, 18)) {
						AddWayNode(ends, 1);
						Expect(ends, 18);
						rends.AddFrom(ends);
					}
					ends.CopyFrom(lends);
					if(CheckLAToken(ends, 19)) {
						AddWayNode(ends, 2);
						Expect(ends, 19);
						rends.AddFrom(ends);
					}
					ends.CopyFrom(lends);
					if(CheckLAToken(ends, 32)) {
						AddWayNode(ends, 3);
						Expect(ends, 32);
						rends.AddFrom(ends);
					}
					ends.MoveFrom(rends);
				} finally { Helpers.WayPointListCache.Put(rends); }
			} finally { Helpers.WayPointListCache.Put(lends); }
		}

#if OLDER_GRAMMAR_NUMBERING // the older grammar numbered this step differently; DB2Parser.SelectAndFunctionWays.cs holds the one the Engine copy calls
		/// <summary>
		/// Optional prefix: either nothing, token 39, or token 129.
		/// </summary>
		protected void Alt46(WayPointList ends) {
			if(ends.Count == 0) { return; }
			WayPointList lends = Helpers.WayPointListCache.Get();
			try {
				lends.MoveFrom(ends);
				WayPointList rends = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(lends);
					// This branch consumes no token. Its lookahead list is what may follow the
					// prefix, so the empty choice survives only when the next token can continue
					// the expression. The list also contains 39 and 129, so for those tokens both
					// the empty path and the explicit one are kept.
					if(CheckLAToken(ends, 164, 372, 155, 244, 283, 443, 166, 342, 124, 395, 554, 474, 267, 77, 488, 110, 325, 38, 394, 147, 88, 231, 203, 501, 447, 26, 430, 94, 312, 348, 191, 145, 72, 134, 377, 229, 163, 196, 427, 169, 497, 386, 15, 371, 97, 67, 338, 143, 464, 330, 315, 35, 396, 32, 190, 115, 480, 299, 171, 428, 288, 383, 218, 365, 434, 201, 236, 144, 414, 389, 390, 482, 358, 319, 369, 47, 431, 367, 109, 354, 263, 14, 225, 91, 467, 233, 498, 234, 100, 426, 252, 505, 479, 381, 181, 170, 70, 194, 380, 227, 485, 83, 111, 168, 300, 75, 282, 161, 251, 318, 281, 442, 175, 120, 13, 154, 458, 45, 460, 114, 279, 346, 397, 123, 415, 118, 258, 105, 347, 3, 98, 148, 193, 265, 280, 152, 418, 404, 339, 187, 28, 406, 425, 249, 56, 206, 468, 204, 303, 215, 328, 290, 375, 103, 99, 239, 63, 399, 459, 221, 189, 507, 149, 37, 409, 296, 268, 7, 226, 463, 470, 139, 353, 350, 379, 89, 370, 301, 142, 401, 364, 529, 48, 492, 247, 205, 238, 106, 363, 323, 174, 277, 177, 439, 49, 264, 82, 131, 173, 382, 456, 313, 87, 534, 402, 321, 289, 351, 475, 232, 121, 441, 184, 210, 62, 33, 486, 104, 355, 248, 51, 93, 450, 216, 240, 324, 132, 387, 329, 153, 159, 127, 165, 101, 79, 311, 31, 309, 257, 192, 245, 420, 422, 419, 16, 327, 69, 266, 112, 102, 326, 535, 36, 344, 90, 217, 310, 213, 85, 243, 230, 361, 211, 136, 334, 141, 199, 158, 333, 241, 260, 341, 108, 391, 95, 335, 61, 19, 461, 496, 78, 374, 451, 200, 366, 167, 64, 421, 503, 46, 504, 478, 472, 256, 385, 392, 130, 41, 403, 117, 157, 73, 5, 499, 57, 12, 278, 180, 140, 53, 270, 378, 179, 393, 413, 128, 502, 337, 373, 410, 146, 530, 295, 332, 293, 4, 438, 388, 202, 1, 52, 357, 500, 411, 286, 287, 304, 11, 432, 444, 25, 18, 517, 362, 437, 320, 250, 262, 224, 269, 96, 65, 294, 292, 449, 113, 261, 453, 125, 84, 22, 195, 133, 481, 24, 407, 271, 43, 39, 466, 457, 340, 356, 76, 494, 445, 74, 162, 178, 368, 429, 384, 156, 246, 345, 182, 440, 71, 129, 197, 44, 424, 151, 50, 17, 80, 122, 455, 359, 209, 352, 536, 253, 42, 273, 476, 495, 66, 317, 220, 446, 219, 6, 417, 92, 116, 222, 119, 81, 40, 198, 305, 137, 471, 291, 477, 254, 436, 489, 30, 55, 126, 308, 183, 298, 259, 58, 150, 360, 322, 408, 316, 176, 214, 207, 188, 27, 314, 54, 285, 272, 21, 484, 400, 306, 297, 412, 331, 490, 284, 223, 276, 465, 473, 20, 398, 10, 208, 138, 462, 34, 23, 343, 493, 491, 349, 60, 228, 2, 506, 416, 302, 172, 454, 376, 433, 212, 160, 483, 68, 435, 307, 186, 29, 423, 255, 86, 135, 275, 448, 59, 469, 452, 487, 274)) {
						AddWayNode(ends, 0);
						rends.AddFrom(ends);
					}
					ends.CopyFrom(lends);
					if(CheckLAToken(ends, 39)) {
						AddWayNode(ends, 1);
						Expect(ends, 39);
						rends.AddFrom(ends);
					}
					ends.CopyFrom(lends);
					if(CheckLAToken(ends, 129)) {
						AddWayNode(ends, 2);
						Expect(ends, 129);
						rends.AddFrom(ends);
					}
					ends.MoveFrom(rends);
				} finally { Helpers.WayPointListCache.Put(rends); }
			} finally { Helpers.WayPointListCache.Put(lends); }
		}
#endif

#if OLDER_COPY_REPEAT // repeat of a method the Engine copy holds
		/// <summary>
		/// Inside the brackets of the second Alt44 form, the content is either the single token 522
		/// or an optionally prefixed expression.
		/// </summary>
		protected void Alt47(WayPointList ends) {
			if(ends.Count == 0) { return; }
			WayPointList lends = Helpers.WayPointListCache.Get();
			try {
				lends.MoveFrom(ends);
				WayPointList rends = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(lends);
					if(CheckLAToken(ends, 522)) {
						AddWayNode(ends, 0);
						Expect(ends, 522);
						rends.AddFrom(ends);
					}
					ends.CopyFrom(lends);
					// This list is identical to the ones in Alt46 and Alt48. It must stay a
					// superset of the tokens that Alt48 and the expression can start with, or
					// valid input would be dropped before it is tried.
					if(CheckLAToken(ends, 164, 372, 155, 244, 283, 443, 166, 342, 124, 395, 554, 474, 267, 77, 488, 110, 325, 38, 394, 147, 88, 231, 203, 501, 447, 26, 430, 94, 312, 348, 191, 145, 72, 134, 377, 229, 163, 196, 427, 169, 497, 386, 15, 371, 97, 67, 338, 143, 464, 330, 315, 35, 396, 32, 190, 115, 480, 299, 171, 428, 288, 383, 218, 365, 434, 201, 236, 144, 414, 389, 390, 482, 358, 319, 369, 47, 431, 367, 109, 354, 263, 14, 225, 91, 467, 233, 498, 234, 100, 426, 252, 505, 479, 381, 181, 170, 70, 194, 380, 227, 485, 83, 111, 168, 300, 75, 282, 161, 251, 318, 281, 442, 175, 120, 13, 154, 458, 45, 460, 114, 279, 346, 397, 123, 415, 118, 258, 105, 347, 3, 98, 148, 193, 265, 280, 152, 418, 404, 339, 187, 28, 406, 425, 249, 56, 206, 468, 204, 303, 215, 328, 290, 375, 103, 99, 239, 63, 399, 459, 221, 189, 507, 149, 37, 409, 296, 268, 7, 226, 463, 470, 139, 353, 350, 379, 89, 370, 301, 142, 401, 364, 529, 48, 492, 247, 205, 238, 106, 363, 323, 174, 277, 177, 439, 49, 264, 82, 131, 173, 382, 456, 313, 87, 534, 402, 321, 289, 351, 475, 232, 121, 441, 184, 210, 62, 33, 486, 104, 355, 248, 51, 93, 450, 216, 240, 324, 132, 387, 329, 153, 159, 127, 165, 101, 79, 311, 31, 309, 257, 192, 245, 420, 422, 419, 16, 327, 69, 266, 112, 102, 326, 535, 36, 344, 90, 217, 310, 213, 85, 243, 230, 361, 211, 136, 334, 141, 199, 158, 333, 241, 260, 341, 108, 391, 95, 335, 61, 19, 461, 496, 78, 374, 451, 200, 366, 167, 64, 421, 503, 46, 504, 478, 472, 256, 385, 392, 130, 41, 403, 117, 157, 73, 5, 499, 57, 12, 278, 180, 140, 53, 270, 378, 179, 393, 413, 128, 502, 337, 373, 410, 146, 530, 295, 332, 293, 4, 438, 388, 202, 1, 52, 357, 500, 411, 286, 287, 304, 11, 432, 444, 25, 18, 517, 362, 437, 320, 250, 262, 224, 269, 96, 65, 294, 292, 449, 113, 261, 453, 125, 84, 22, 195, 133, 481, 24, 407, 271, 43, 39, 466, 457, 340, 356, 76, 494, 445, 74, 162, 178, 368, 429, 384, 156, 246, 345, 182, 440, 71, 129, 197, 44, 424, 151, 50, 17, 80, 122, 455, 359, 209, 352, 536, 253, 42, 273, 476, 495, 66, 317, 220, 446, 219, 6, 417, 92, 116, 222, 119, 81, 40, 198, 305, 137, 471, 291, 477, 254, 436, 489, 30, 55, 126, 308, 183, 298, 259, 58, 150, 360, 322, 408, 316, 176, 214, 207, 188, 27, 314, 54, 285, 272, 21, 484, 400, 306, 297, 412, 331, 490, 284, 223, 276, 465, 473, 20, 398, 10, 208, 138, 462, 34, 23, 343, 493, 491, 349, 60, 228, 2, 506, 416, 302, 172, 454, 376, 433, 212, 160, 483, 68, 435, 307, 186, 29, 423, 255, 86, 135, 275, 448, 59, 469, 452, 487, 274)) {
						AddWayNode(ends, 1);
						// Alt48 runs before the expression because the prefix, when present, comes
						// first. Its empty branch lets the expression start right away.
						Alt48(ends);
						expressionWayCalc(ends);
						rends.AddFrom(ends);
					}
					ends.MoveFrom(rends);
				} finally { Helpers.WayPointListCache.Put(rends); }
			} finally { Helpers.WayPointListCache.Put(lends); }
		}
#endif

#if OLDER_COPY_REPEAT // repeat of a method the Engine copy holds
		/// <summary>
		/// Has the same structure and lookahead lists as Alt46. A change to one of the two usually
		/// needs the same change in the other.
		/// </summary>
		protected void Alt48(WayPointList ends) {
			if(ends.Count == 0) { return; }
			WayPointList lends = Helpers.WayPointListCache.Get();
			try {
				lends.MoveFrom(ends);
				WayPointList rends = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(lends);
					if(CheckLAToken(ends, 164, 372, 155, 244, 283, 443, 166, 342, 124, 395, 554, 474, 267, 77, 488, 110, 325, 38, 394, 147, 88, 231, 203, 501, 447, 26, 430, 94, 312, 348, 191, 145, 72, 134, 377, 229, 163, 196, 427, 169, 497, 386, 15, 371, 97, 67, 338, 143, 464, 330, 315, 35, 396, 32, 190, 115, 480, 299, 171, 428, 288, 383, 218, 365, 434, 201, 236, 144, 414, 389, 390, 482, 358, 319, 369, 47, 431, 367, 109, 354, 263, 14, 225, 91, 467, 233, 498, 234, 100, 426, 252, 505, 479, 381, 181, 170, 70, 194, 380, 227, 485, 83, 111, 168, 300, 75, 282, 161, 251, 318, 281, 442, 175, 120, 13, 154, 458, 45, 460, 114, 279, 346, 397, 123, 415, 118, 258, 105, 347, 3, 98, 148, 193, 265, 280, 152, 418, 404, 339, 187, 28, 406, 425, 249, 56, 206, 468, 204, 303, 215, 328, 290, 375, 103, 99, 239, 63, 399, 459, 221, 189, 507, 149, 37, 409, 296, 268, 7, 226, 463, 470, 139, 353, 350, 379, 89, 370, 301, 142, 401, 364, 529, 48, 492, 247, 205, 238, 106, 363, 323, 174, 277, 177, 439, 49, 264, 82, 131, 173, 382, 456, 313, 87, 534, 402, 321, 289, 351, 475, 232, 121, 441, 184, 210, 62, 33, 486, 104, 355, 248, 51, 93, 450, 216, 240, 324, 132, 387, 329, 153, 159, 127, 165, 101, 79, 311, 31, 309, 257, 192, 245, 420, 422, 419, 16, 327, 69, 266, 112, 102, 326, 535, 36, 344, 90, 217, 310, 213, 85, 243, 230, 361, 211, 136, 334, 141, 199, 158, 333, 241, 260, 341, 108, 391, 95, 335, 61, 19, 461, 496, 78, 374, 451, 200, 366, 167, 64, 421, 503, 46, 504, 478, 472, 256, 385, 392, 130, 41, 403, 117, 157, 73, 5, 499, 57, 12, 278, 180, 140, 53, 270, 378, 179, 393, 413, 128, 502, 337, 373, 410, 146, 530, 295, 332, 293, 4, 438, 388, 202, 1, 52, 357, 500, 411, 286, 287, 304, 11, 432, 444, 25, 18, 517, 362, 437, 320, 250, 262, 224, 269, 96, 65, 294, 292, 449, 113, 261, 453, 125, 84, 22, 195, 133, 481, 24, 407, 271, 43, 39, 466, 457, 340, 356, 76, 494, 445, 74, 162, 178, 368, 429, 384, 156, 246, 345, 182, 440, 71, 129, 197, 44, 424, 151, 50, 17, 80, 122, 455, 359, 209, 352, 536, 253, 42, 273, 476, 495, 66, 317, 220, 446, 219, 6, 417, 92, 116, 222, 119, 81, 40, 198, 305, 137, 471, 291, 477, 254, 436, 489, 30, 55, 126, 308, 183, 298, 259, 58, 150, 360, 322, 408, 316, 176, 214, 207, 188, 27, 314, 54, 285, 272, 21, 484, 400, 306, 297, 412, 331, 490, 284, 223, 276, 465, 473, 20, 398, 10, 208, 138, 462, 34, 23, 343, 493, 491, 349, 60, 228, 2, 506, 416, 302, 172, 454, 376, 433, 212, 160, 483, 68, 435, 307, 186, 29, 423, 255, 86, 135, 275, 448, 59, 469, 452, 487, 274)) {
						// Empty alternative guarded by lookahead, as in Alt46. No token is
						// consumed, and the path is kept only when a valid follower comes next.
						AddWayNode(ends, 0);
						rends.AddFrom(ends);
					}
					ends.CopyFrom(lends);
					if(CheckLAToken(ends, 39)) {
						AddWayNode(ends, 1);
						Expect(ends, 39);
						rends.AddFrom(ends);
					}
					ends.CopyFrom(lends);
					if(CheckLAToken(ends, 129)) {
						AddWayNode(ends, 2);
						Expect(ends, 129);
						rends.AddFrom(ends);
					}
					ends.MoveFrom(rends);
				} finally { Helpers.WayPointListCache.Put(rends); }
			} finally { Helpers.WayPointListCache.Put(lends); }
		}
#endif

#if OLDER_COPY_REPEAT // repeat of a method the Engine copy holds
		/// <summary>
		/// Function call forms: either a general call with a name chosen by Alt50 and a parameter
		/// list in brackets, or token 362 followed by two expressions separated by token 166 and an
		/// optional tail.
		/// </summary>
		protected void Alt49(WayPointList ends) {
			if(ends.Count == 0) { return; }
			WayPointList lends = Helpers.WayPointListCache.Get();
			try {
				lends.MoveFrom(ends);
				WayPointList rends = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(lends);
					// This list differs from the one in Alt46, so the two must not be merged. It
					// also contains 362, so on that token both branches run and their results are
					// unioned.
					if(CheckLAToken(ends, 164, 394, 155, 244, 283, 443, 166, 342, 124, 395, 474, 267, 77, 488, 110, 469, 325, 38, 147, 88, 231, 203, 447, 26, 430, 94, 312, 348, 191, 145, 72, 134, 377, 229, 163, 196, 427, 169, 497, 15, 371, 97, 67, 338, 143, 464, 330, 315, 35, 396, 32, 190, 115, 480, 299, 171, 428, 288, 383, 218, 365, 434, 201, 236, 144, 414, 389, 390, 482, 109, 358, 319, 369, 47, 431, 367, 181, 354, 263, 14, 225, 91, 467, 172, 498, 234, 100, 426, 252, 505, 479, 381, 501, 170, 70, 194, 380, 227, 485, 83, 111, 168, 300, 75, 282, 161, 251, 318, 281, 442, 175, 120, 13, 154, 458, 45, 460, 114, 279, 346, 397, 123, 415, 118, 258, 105, 347, 98, 148, 193, 265, 152, 404, 339, 187, 463, 28, 425, 249, 56, 206, 468, 204, 303, 215, 328, 290, 103, 99, 239, 63, 399, 459, 221, 189, 507, 149, 37, 409, 296, 268, 406, 226, 233, 470, 139, 353, 350, 280, 386, 370, 301, 142, 401, 364, 48, 492, 247, 205, 238, 106, 363, 323, 174, 277, 177, 439, 49, 264, 82, 131, 173, 382, 456, 313, 87, 402, 321, 289, 351, 475, 232, 121, 441, 184, 210, 62, 33, 486, 104, 355, 248, 51, 93, 450, 216, 240, 324, 132, 387, 329, 153, 159, 375, 165, 101, 79, 311, 31, 309, 257, 192, 245, 420, 422, 27, 16, 327, 69, 266, 112, 102, 326, 36, 344, 90, 310, 213, 85, 243, 230, 361, 211, 136, 334, 141, 199, 158, 333, 241, 260, 341, 108, 391, 95, 89, 335, 61, 19, 461, 496, 78, 374, 451, 200, 366, 167, 64, 421, 503, 46, 504, 478, 472, 491, 256, 385, 392, 130, 41, 403, 117, 157, 73, 5, 499, 57, 12, 278, 180, 140, 53, 270, 378, 179, 393, 413, 128, 502, 337, 373, 410, 146, 295, 332, 293, 4, 438, 388, 202, 418, 52, 357, 500, 411, 286, 287, 304, 11, 432, 444, 25, 18, 362, 437, 320, 250, 262, 224, 269, 96, 65, 294, 292, 449, 113, 261, 453, 125, 84, 22, 195, 133, 481, 24, 407, 271, 43, 39, 466, 457, 340, 356, 76, 494, 445, 74, 162, 178, 368, 429, 384, 156, 246, 345, 182, 127, 440, 71, 129, 197, 44, 424, 151, 50, 17, 372, 80, 122, 455, 359, 209, 253, 42, 273, 476, 495, 66, 317, 220, 446, 219, 417, 92, 116, 222, 119, 81, 40, 198, 305, 137, 471, 291, 477, 254, 436, 489, 30, 55, 126, 308, 183, 298, 259, 58, 150, 360, 322, 408, 316, 176, 214, 207, 188, 352, 314, 54, 285, 272, 21, 484, 400, 306, 297, 412, 331, 490, 284, 223, 276, 465, 473, 20, 398, 10, 208, 138, 462, 34, 23, 343, 493, 379, 349, 60, 228, 506, 416, 302, 217, 454, 376, 433, 212, 160, 483, 68, 435, 307, 186, 29, 423, 255, 86, 135, 275, 448, 59, 419, 452, 487, 274)) {
						AddWayNode(ends, 0);
						Alt50(ends);
						Expect(ends, 517);
						// Parameters come between tokens 517 and 518. The parameter list handles
						// its own emptiness and separators.
						functionParametersListWayCalc(ends);
						Expect(ends, 518);
						rends.AddFrom(ends);
					}
					ends.CopyFrom(lends);
					if(CheckLAToken(ends, 362)) {
						AddWayNode(ends, 1);
						Expect(ends, 362);
						Expect(ends, 517);
						expressionWayCalc(ends);
						Expect(ends, 166);
						expressionWayCalc(ends);
						// Opt48 may match nothing, so the closing token 518 can follow the second
						// expression directly.
						Opt48(ends);
						Expect(ends, 518);
						rends.AddFrom(ends);
					}
					ends.MoveFrom(rends);
				} finally { Helpers.WayPointListCache.Put(rends); }
			} finally { Helpers.WayPointListCache.Put(lends); }
		}
#endif
		#endregion
	}
}
#pragma warning restore 1591
