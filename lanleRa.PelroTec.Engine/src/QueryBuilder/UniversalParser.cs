/*
 * Parses SQL SELECT text in two passes over the same grammar. The methods ending in WayCalc walk
 * every live parse path held in a WayPointList, test each path's next token against token-kind
 * sets with CheckLAToken, step over required tokens with Expect, and call AddWayNode at each
 * option, repetition or alternative to record which branch the path took. The build methods of the
 * same names without the suffix replay those choices through GetWayNode().Data, consume tokens
 * with Get, and build the SQL* tree from the consumed token text in t.val. The OptN, AltN and
 * IterN helpers each hold the walk for one optional part, one choice or one repetition, and borrow
 * scratch lists from Helpers.WayPointListCache. A build method reads choices in sequence, so its
 * GetWayNode calls must line up one to one with the AddWayNode calls of its rule's walk; a step
 * added, dropped or moved on one side only throws off every choice after it.
 */
using System;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	/// <summary>
	/// Declares no fields of its own. The lookahead tests, the recording and replay of way nodes,
	/// the token access through t and Get, and the fStrictLogicalExpressions switch all come from
	/// BaseParser and are not declared here.
	/// </summary>
	internal class UniversalParser : BaseParser
	{

		// Constructor
		// # ASQLContext: context for the query being parsed
		public UniversalParser(BaseScanner AScanner, BaseSQLContext ASQLContext) : base(AScanner,ASQLContext)
		{
		}


		/// <summary>
		/// Walks the optional token of kind 17 that may end the whole input. The paths that skip it
		/// are copied into firstEnds and get choice 0 before anything else. The live paths in ends
		/// then try the token and get choice 1. Finally both sets are merged, so ends comes back
		/// holding skip and take paths side by side. Universal reads this choice as 0 or 1.
		/// </summary>
		protected void Opt1(WayPointList ends) {
			// With no live path there is nothing to record. Every helper returns at once here, so
			// a walk that has already failed adds no way nodes.
			if (ends.Count == 0)
				return;
			// Scratch lists come from the shared pool. The finally block gives them back even when
			// Expect or a nested walk throws, so the pool does not lose lists on errors.
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				AddWayNode(firstEnds, 0);
				if (CheckLAToken(ends, new int[] {17})) {
					AddWayNode(ends, 1);
					Expect(ends, 17);
				}
				// The union of the skip and take paths becomes the result. Without this merge an
				// optional part would become mandatory.
				ends.AddFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Optional order-by part after the query expression. Token 18 is the first token
		/// orderByClauseWayCalc expects. selectStatement builds the clause when it reads 1 here.
		/// </summary>
		protected void Opt2(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				AddWayNode(firstEnds, 0);
				if (CheckLAToken(ends, new int[] {18})) {
					AddWayNode(ends, 1);
					orderByClauseWayCalc(ends);
				}
				ends.AddFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Same shape as Opt1, for the optional token of kind 17 after a statement. selectStatement
		/// consumes it with Get when choice 1 was recorded.
		/// </summary>
		protected void Opt3(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				AddWayNode(firstEnds, 0);
				if (CheckLAToken(ends, new int[] {17})) {
					AddWayNode(ends, 1);
					Expect(ends, 17);
				}
				ends.AddFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Walks zero or more passes of an operator from Alt1, an optional flag from Opt4 and
		/// another sub-query expression. firstEnds collects every place the repetition may stop:
		/// the starting paths with choice 0, plus the paths finishing each pass, added by
		/// ListAddWithWayNode with choice 0. Paths that go round again record 1. queryExpression
		/// reads 1 per pass and 0 to stop.
		/// </summary>
		protected void Iter1(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				AddWayNode(firstEnds, 0);
				// The loop ends only when ends is empty. It therefore depends on CheckLAToken,
				// Expect and the nested walks dropping the paths that cannot go on.
				do {
					if (CheckLAToken(ends, new int[] {23,24,22})) {
						AddWayNode(ends, 1);
						Alt1(ends);
						Opt4(ends);
						subQueryExpressionWayCalc(ends);
						ListAddWithWayNode(firstEnds, ends, 0);
					}
				} while (ends.Count != 0);
				// Only the stop paths survive the repetition. They replace whatever is left in
				// ends.
				ends.MoveFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Chooses among the single tokens 22, 23 and 24. This is not an if/else chain: every
		/// branch is tried. ends is reset from firstEnds before each branch, each branch records
		/// its index (0, 1, 2), and the surviving paths are pooled in sfirstEnds, which becomes the
		/// new ends. When no branch fits, ends comes back empty and later helpers return at once.
		/// queryExpression consumes the chosen token and keeps its text as the union operator.
		/// </summary>
		protected void Alt1(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					// Each branch must start from the same incoming paths. Without this reset, a
					// branch would continue from where the previous branch stopped.
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {22})) {
						AddWayNode(ends, 0);
						Expect(ends, 22);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {23})) {
						AddWayNode(ends, 1);
						Expect(ends, 23);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {24})) {
						AddWayNode(ends, 2);
						Expect(ends, 24);
						sfirstEnds.AddFrom(ends);
					}
					// Only paths that got through some branch go on; paths that fitted no branch
					// are gone at this point.
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Optional flag token 25 between the operator and the next sub-query. The skip path is
		/// recorded only when the next token is 30 or 26, the tokens Alt3 can start with, so a skip
		/// is not kept where no sub-query could begin. queryExpression sets All when it reads 1.
		/// </summary>
		protected void Opt4(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				if (CheckLAToken(firstEnds, new int[] {30,26})) {
					AddWayNode(firstEnds, 0);
				}
				if (CheckLAToken(ends, new int[] {25})) {
					AddWayNode(ends, 1);
					Expect(ends, 25);
				}
				ends.AddFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// One pass is separator 11 plus another orderByItem. orderByClause loops while it reads 1.
		/// </summary>
		protected void Iter2(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				AddWayNode(firstEnds, 0);
				do {
					if (CheckLAToken(ends, new int[] {11})) {
						AddWayNode(ends, 1);
						Expect(ends, 11);
						orderByItemWayCalc(ends);
						ListAddWithWayNode(firstEnds, ends, 0);
					}
				} while (ends.Count != 0);
				ends.MoveFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Optional order-by part of a sub-select, built by subSelectStatement on 1. A sub-select
		/// has no Opt3 trailing token after it.
		/// </summary>
		protected void Opt5(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				AddWayNode(firstEnds, 0);
				if (CheckLAToken(ends, new int[] {18})) {
					AddWayNode(ends, 1);
					orderByClauseWayCalc(ends);
				}
				ends.AddFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Optional sort direction after an order-by item. The token itself is chosen by Alt2.
		/// </summary>
		protected void Opt6(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				AddWayNode(firstEnds, 0);
				if (CheckLAToken(ends, new int[] {21,20})) {
					AddWayNode(ends, 1);
					Alt2(ends);
				}
				ends.AddFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Two direction tokens, 20 and 21. orderByItem keeps the constructor's Sort for index 0
		/// and sets Desc for index 1.
		/// </summary>
		protected void Alt2(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {20})) {
						AddWayNode(ends, 0);
						Expect(ends, 20);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {21})) {
						AddWayNode(ends, 1);
						Expect(ends, 21);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// A sub-query expression is either a query specification (lookahead 30) or a bracketed
		/// nested query expression (26, queryExpression, 27). subQueryExpression builds an
		/// SQLSubQuerySelectExpression for index 0 and an SQLSubQueryExpressions for index 1.
		/// </summary>
		protected void Alt3(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {30})) {
						AddWayNode(ends, 0);
						querySpecificationWayCalc(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {26})) {
						AddWayNode(ends, 1);
						Expect(ends, 26);
						queryExpressionWayCalc(ends);
						Expect(ends, 27);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Optional from clause. querySpecification reads the four Opt choices of
		/// querySpecificationWayCalc in the same order: from, where, group by, having.
		/// </summary>
		protected void Opt7(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				AddWayNode(firstEnds, 0);
				if (CheckLAToken(ends, new int[] {37})) {
					AddWayNode(ends, 1);
					fromClauseWayCalc(ends);
				}
				ends.AddFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Optional where part: token 28, then a logical expression. The token is expected inside
		/// this Opt, so querySpecification consumes it with its own Get before calling
		/// expressionLogical.
		/// </summary>
		protected void Opt8(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				AddWayNode(firstEnds, 0);
				if (CheckLAToken(ends, new int[] {28})) {
					AddWayNode(ends, 1);
					Expect(ends, 28);
					expressionLogicalWayCalc(ends);
				}
				ends.AddFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Optional group-by list. groupByListWayCalc expects its own two leading tokens, so
		/// querySpecification calls groupByList with no Get before it.
		/// </summary>
		protected void Opt9(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				AddWayNode(firstEnds, 0);
				if (CheckLAToken(ends, new int[] {32})) {
					AddWayNode(ends, 1);
					groupByListWayCalc(ends);
				}
				ends.AddFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Optional having part, the same shape as Opt8 with token 29.
		/// </summary>
		protected void Opt10(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				AddWayNode(firstEnds, 0);
				if (CheckLAToken(ends, new int[] {29})) {
					AddWayNode(ends, 1);
					Expect(ends, 29);
					expressionLogicalWayCalc(ends);
				}
				ends.AddFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Select mode. Branch 0 matches nothing and is always recorded, so a missing mode is a
		/// normal path. Branches 1 and 2 take token 25 or 31. selectClause turns them into a null
		/// SelectMode, SQLSubQuerySelectModeAll or SQLSubQuerySelectModeDistinct.
		/// </summary>
		protected void Alt4(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					// The empty branch needs no lookahead test. It is kept for every incoming path
					// alongside the token branches.
					AddWayNode(ends, 0);
					sfirstEnds.AddFrom(ends);
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {25})) {
						AddWayNode(ends, 1);
						Expect(ends, 25);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {31})) {
						AddWayNode(ends, 2);
						Expect(ends, 31);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// A from clause may hold no table source at all. On a skip, fromClause returns an
		/// SQLFromClause with nothing added to it.
		/// </summary>
		protected void Opt11(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				AddWayNode(firstEnds, 0);
				if (CheckLAToken(ends, new int[] {12,4,16,7,5,49,26,14,13,50,15,6})) {
					AddWayNode(ends, 1);
					tableSourceWayCalc(ends);
				}
				ends.AddFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// One pass is token 46 plus another operand at the expressionAnd level. expressionLogical
		/// collects all operands into one SQLExpressionOr.
		/// </summary>
		protected void Iter3(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				AddWayNode(firstEnds, 0);
				do {
					if (CheckLAToken(ends, new int[] {46})) {
						AddWayNode(ends, 1);
						Expect(ends, 46);
						expressionAndWayCalc(ends);
						ListAddWithWayNode(firstEnds, ends, 0);
					}
				} while (ends.Count != 0);
				ends.MoveFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// One pass is separator 11 plus another expression. groupByList reads one 1 for each extra
		/// expression.
		/// </summary>
		protected void Iter4(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				AddWayNode(firstEnds, 0);
				do {
					if (CheckLAToken(ends, new int[] {11})) {
						AddWayNode(ends, 1);
						Expect(ends, 11);
						expressionWayCalc(ends);
						ListAddWithWayNode(firstEnds, ends, 0);
					}
				} while (ends.Count != 0);
				ends.MoveFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// The select list is optional. The lookahead set holds the tokens that can start a select
		/// item. On a skip, selectList returns an empty SQLSelectItems.
		/// </summary>
		protected void Opt12(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				AddWayNode(firstEnds, 0);
				if (CheckLAToken(ends, new int[] {114,6,26,66,50,122,110,67,112,108,49,7,65,61,2,1,120,121,109,14,12,33,60,111,115,124,116,104,5,16,9,8,52,68,123,118,119,15,4,74,3,113,107,13,117,105})) {
					AddWayNode(ends, 1);
					selectItemWayCalc(ends);
					Iter5(ends);
				}
				ends.AddFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Each further select item follows separator 11.
		/// </summary>
		protected void Iter5(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				AddWayNode(firstEnds, 0);
				do {
					if (CheckLAToken(ends, new int[] {11})) {
						AddWayNode(ends, 1);
						Expect(ends, 11);
						selectItemWayCalc(ends);
						ListAddWithWayNode(firstEnds, ends, 0);
					}
				} while (ends.Count != 0);
				ends.MoveFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Four select-item forms: token 33 alone; an alias, token 34 and an expression; a database
		/// object followed by token 35; or an expression with an optional alias. The lookahead sets
		/// of branches 1, 2 and 3 overlap on identifier tokens, so one token does not settle the
		/// form. All fitting branches are walked, and selectItem later follows the recorded index.
		/// </summary>
		protected void Alt5(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {33})) {
						AddWayNode(ends, 0);
						Expect(ends, 33);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {13,4,9,16,7,5,12,14,50,15,49,6})) {
						AddWayNode(ends, 1);
						aliasExpressionWayCalc(ends);
						Expect(ends, 34);
						expressionWayCalc(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {13,4,16,7,5,12,14,50,15,49,6})) {
						AddWayNode(ends, 2);
						dbObjectWayCalc(ends);
						Expect(ends, 35);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {114,6,26,66,74,122,110,67,112,108,49,7,65,61,2,13,1,120,121,123,14,12,60,111,115,124,116,104,5,16,9,8,52,68,50,118,119,15,4,109,113,107,3,117,105})) {
						AddWayNode(ends, 3);
						expressionWayCalc(ends);
						Opt13(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Optional alias after an expression item; Alt6 decides whether token 36 comes first. The
		/// lookahead set is the identifier-start tokens plus 9, which stringLiteralWayCalc expects,
		/// and 36.
		/// </summary>
		protected void Opt13(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				AddWayNode(firstEnds, 0);
				if (CheckLAToken(ends, new int[] {12,4,9,16,7,5,49,36,14,13,50,15,6})) {
					AddWayNode(ends, 1);
					Alt6(ends);
					aliasExpressionWayCalc(ends);
				}
				ends.AddFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Branch 0 takes token 36 and becomes an SQLAliasExpressionAsAlias. Branch 1 takes nothing
		/// and is recorded only when the alias itself comes next; it becomes an
		/// SQLAliasExpressionAlias.
		/// </summary>
		protected void Alt6(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {36})) {
						AddWayNode(ends, 0);
						Expect(ends, 36);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {13,4,9,16,7,5,12,14,50,15,49,6})) {
						AddWayNode(ends, 1);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// An alias is an identifier or a string literal starting with token 9. aliasExpression
		/// stores an AstTokenIdentifier or an AstTokenString to match.
		/// </summary>
		protected void Alt7(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {13,4,16,7,5,12,14,50,15,49,6})) {
						AddWayNode(ends, 0);
						identifierWayCalc(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {9})) {
						AddWayNode(ends, 1);
						stringLiteralWayCalc(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// First of up to three optional qualifier parts before the last identifier of a database
		/// object; Opt15 and Opt16 hold the others. Each part is an identifier followed by token
		/// 10. The skip and take paths have the same identifier lookahead, so both run side by side
		/// until token 10 turns up or does not. dbObject's nested if statements read the three
		/// choices outermost first.
		/// </summary>
		protected void Opt14(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				if (CheckLAToken(firstEnds, new int[] {13,4,16,7,5,12,14,50,15,49,6})) {
					AddWayNode(firstEnds, 0);
				}
				if (CheckLAToken(ends, new int[] {13,4,16,7,5,12,14,50,15,49,6})) {
					AddWayNode(ends, 1);
					Opt15(ends);
					identifierWayCalc(ends);
					Expect(ends, 10);
				}
				ends.AddFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Second level of the qualifier nesting begun in Opt14.
		/// </summary>
		protected void Opt15(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				if (CheckLAToken(firstEnds, new int[] {13,4,16,7,5,12,14,50,15,49,6})) {
					AddWayNode(firstEnds, 0);
				}
				if (CheckLAToken(ends, new int[] {13,4,16,7,5,12,14,50,15,49,6})) {
					AddWayNode(ends, 1);
					Opt16(ends);
					identifierWayCalc(ends);
					Expect(ends, 10);
				}
				ends.AddFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Innermost level. It nests no further, so a database object has at most four name parts.
		/// </summary>
		protected void Opt16(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				if (CheckLAToken(firstEnds, new int[] {13,4,16,7,5,12,14,50,15,49,6})) {
					AddWayNode(firstEnds, 0);
				}
				if (CheckLAToken(ends, new int[] {13,4,16,7,5,12,14,50,15,49,6})) {
					AddWayNode(ends, 1);
					identifierWayCalc(ends);
					Expect(ends, 10);
				}
				ends.AddFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Zero or more joined tables after the first table source. The lookahead set is the union
		/// of Alt10's three branch sets: 11, 38, and 39 to 43.
		/// </summary>
		protected void Iter6(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				AddWayNode(firstEnds, 0);
				do {
					if (CheckLAToken(ends, new int[] {38,41,40,11,42,39,43})) {
						AddWayNode(ends, 1);
						joinedTableWayCalc(ends);
						ListAddWithWayNode(firstEnds, ends, 0);
					}
				} while (ends.Count != 0);
				ends.MoveFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Table-source forms: token 26 opening a nested group or sub-select (Alt9); a table
		/// function (database object, 26, parameters, 27, optional alias); or a plain database
		/// object with an optional alias. Branches 1 and 2 share a lookahead set and start with the
		/// same database-object walk, so both stay in play past the name.
		/// </summary>
		protected void Alt8(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {26})) {
						AddWayNode(ends, 0);
						Expect(ends, 26);
						Alt9(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {13,4,16,7,5,12,14,50,15,49,6})) {
						AddWayNode(ends, 1);
						dbObjectWayCalc(ends);
						Expect(ends, 26);
						functionParametersListWayCalc(ends);
						Expect(ends, 27);
						Opt17(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {13,4,16,7,5,12,14,50,15,49,6})) {
						AddWayNode(ends, 2);
						dbObjectWayCalc(ends);
						Opt18(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// After the opening token, branch 0 is a nested table-source list closed by 27. Branch 1
		/// is a sub-select closed by 27 and followed by a mandatory alias. Both lookahead sets
		/// contain 26, so a second opening token keeps both branches alive.
		/// </summary>
		protected void Alt9(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {12,4,16,7,5,49,26,14,13,50,15,6})) {
						AddWayNode(ends, 0);
						tableSourceWayCalc(ends);
						Expect(ends, 27);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {30,26})) {
						AddWayNode(ends, 1);
						subSelectStatementWayCalc(ends);
						Expect(ends, 27);
						aliasObjectWayCalc(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Optional alias after a table function, read by subTableSource index 1. The lookahead set
		/// is the identifier tokens plus 36, which are the tokens aliasObject can start with.
		/// </summary>
		protected void Opt17(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				AddWayNode(firstEnds, 0);
				if (CheckLAToken(ends, new int[] {12,4,16,7,5,49,36,14,13,50,15,6})) {
					AddWayNode(ends, 1);
					aliasObjectWayCalc(ends);
				}
				ends.AddFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Optional alias after a plain database object, read by subTableSource index 2. Same
		/// lookahead set as Opt17.
		/// </summary>
		protected void Opt18(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				AddWayNode(firstEnds, 0);
				if (CheckLAToken(ends, new int[] {12,4,16,7,5,49,36,14,13,50,15,6})) {
					AddWayNode(ends, 1);
					aliasObjectWayCalc(ends);
				}
				ends.AddFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Three ways to add a table. Branch 0: separator 11 and a source, with no join kind.
		/// Branch 1: tokens 38 and 39 and a source, built as a cross join. Branch 2: an optional
		/// join-kind prefix (Alt11), token 39, a source or an inner join chain (Alt14), token 45
		/// and a logical join condition. joinedTable builds them in this branch order.
		/// </summary>
		protected void Alt10(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {11})) {
						AddWayNode(ends, 0);
						Expect(ends, 11);
						subTableSourceWayCalc(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {38})) {
						AddWayNode(ends, 1);
						Expect(ends, 38);
						Expect(ends, 39);
						subTableSourceWayCalc(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {39,41,40,43,42})) {
						AddWayNode(ends, 2);
						Alt11(ends);
						Expect(ends, 39);
						Alt14(ends);
						Expect(ends, 45);
						expressionLogicalWayCalc(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Join-kind prefix. Branch 0 takes keywords through Alt12. Branch 1 takes none and is
		/// recorded only when token 39 follows. joinedTable gives branch 1 an SQLJoinKindInner, the
		/// same kind as Alt12 branch 0.
		/// </summary>
		protected void Alt11(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {41,40,43,42})) {
						AddWayNode(ends, 0);
						Alt12(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {39})) {
						AddWayNode(ends, 1);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Branch 0 is the single token 40, built as SQLJoinKindInner. Branch 1 is one of three
		/// tokens from Alt13 plus Opt19's optional token 44. It is built as left, right or full,
		/// with Outer set when Opt19 took the token.
		/// </summary>
		protected void Alt12(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {40})) {
						AddWayNode(ends, 0);
						Expect(ends, 40);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {41,43,42})) {
						AddWayNode(ends, 1);
						Alt13(ends);
						Opt19(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Three single-token choices. joinedTable maps indexes 0, 1 and 2 to SQLJoinKindLeft,
		/// SQLJoinKindRight and SQLJoinKindFull.
		/// </summary>
		protected void Alt13(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {41})) {
						AddWayNode(ends, 0);
						Expect(ends, 41);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {42})) {
						AddWayNode(ends, 1);
						Expect(ends, 42);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {43})) {
						AddWayNode(ends, 2);
						Expect(ends, 43);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Optional token 44 after the side keyword. The skip path is kept only when token 39
		/// follows, which Alt10 expects next.
		/// </summary>
		protected void Opt19(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				if (CheckLAToken(firstEnds, new int[] {39})) {
					AddWayNode(firstEnds, 0);
				}
				if (CheckLAToken(ends, new int[] {44})) {
					AddWayNode(ends, 1);
					Expect(ends, 44);
				}
				ends.AddFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// After token 39 comes either one table source (branch 0) or a source followed by at least
		/// one more join (branch 1, tableSourceInner). Both branches have the same lookahead set
		/// and start with the same subTableSource walk. The choice settles only when a join token
		/// does or does not follow.
		/// </summary>
		protected void Alt14(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {12,4,16,7,5,49,26,14,13,50,15,6})) {
						AddWayNode(ends, 0);
						subTableSourceWayCalc(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {12,4,16,7,5,49,26,14,13,50,15,6})) {
						AddWayNode(ends, 1);
						tableSourceInnerWayCalc(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Prefix of a table alias. Branch 0 takes token 36 and becomes SQLAliasObjectAsAlias.
		/// Branch 1 takes nothing and is recorded only when an identifier is next; it becomes
		/// SQLAliasObjectAlias. aliasObjectWayCalc then walks the identifier itself.
		/// </summary>
		protected void Alt15(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {36})) {
						AddWayNode(ends, 0);
						Expect(ends, 36);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {13,4,16,7,5,12,14,50,15,49,6})) {
						AddWayNode(ends, 1);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Function parameters may be absent; on a skip, functionParametersList returns an empty
		/// AstNodeWithList. This 45-token lookahead set recurs at several places where an
		/// expression can begin.
		/// </summary>
		protected void Opt20(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				AddWayNode(firstEnds, 0);
				if (CheckLAToken(ends, new int[] {114,6,26,66,74,122,110,67,112,108,49,7,65,61,2,13,1,120,121,123,14,12,60,111,115,124,116,104,5,16,9,8,52,68,50,118,119,15,4,109,113,107,3,117,105})) {
					AddWayNode(ends, 1);
					expressionWayCalc(ends);
					Iter7(ends);
				}
				ends.AddFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Each further parameter follows separator 11.
		/// </summary>
		protected void Iter7(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				AddWayNode(firstEnds, 0);
				do {
					if (CheckLAToken(ends, new int[] {11})) {
						AddWayNode(ends, 1);
						Expect(ends, 11);
						expressionWayCalc(ends);
						ListAddWithWayNode(firstEnds, ends, 0);
					}
				} while (ends.Count != 0);
				ends.MoveFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Joins after the first one in tableSourceInner. The first join is walked before this
		/// loop, so only the later ones are optional.
		/// </summary>
		protected void Iter8(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				AddWayNode(firstEnds, 0);
				do {
					if (CheckLAToken(ends, new int[] {38,41,40,11,42,39,43})) {
						AddWayNode(ends, 1);
						joinedTableWayCalc(ends);
						ListAddWithWayNode(firstEnds, ends, 0);
					}
				} while (ends.Count != 0);
				ends.MoveFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Identifier forms: the single tokens 4, 5, 6 and 7, and as branch 4 a keyword accepted as
		/// an identifier. identifier keeps branch 0's text as is. For branches 1 to 3 it strips the
		/// bracket, double-quote or backquote pair, in that order.
		/// </summary>
		protected void Alt16(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {4})) {
						AddWayNode(ends, 0);
						Expect(ends, 4);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {5})) {
						AddWayNode(ends, 1);
						Expect(ends, 5);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {6})) {
						AddWayNode(ends, 2);
						Expect(ends, 6);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {7})) {
						AddWayNode(ends, 3);
						Expect(ends, 7);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {12,14,13,49,16,50,15})) {
						AddWayNode(ends, 4);
						keywordAsIdentifierWayCalc(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Each further item of an expression list follows separator 11. expressionsList reads
		/// these choices.
		/// </summary>
		protected void Iter9(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				AddWayNode(firstEnds, 0);
				do {
					if (CheckLAToken(ends, new int[] {11})) {
						AddWayNode(ends, 1);
						Expect(ends, 11);
						expressionWayCalc(ends);
						ListAddWithWayNode(firstEnds, ends, 0);
					}
				} while (ends.Count != 0);
				ends.MoveFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// One pass is token 47 plus another operand at the expressionNot level. expressionAnd
		/// collects all operands into one SQLExpressionAnd.
		/// </summary>
		protected void Iter10(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				AddWayNode(firstEnds, 0);
				do {
					if (CheckLAToken(ends, new int[] {47})) {
						AddWayNode(ends, 1);
						Expect(ends, 47);
						expressionNotWayCalc(ends);
						ListAddWithWayNode(firstEnds, ends, 0);
					}
				} while (ends.Count != 0);
				ends.MoveFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Branch 0 takes token 48 and recurses into expressionNot, so repeated tokens nest. Branch
		/// 1 goes to a logical term. Token 48 is also in branch 1's set, because in non-strict mode
		/// Alt19 lets a term open with its operator part, which may begin with 48. Both branches
		/// can therefore be walked for it.
		/// </summary>
		protected void Alt17(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {48})) {
						AddWayNode(ends, 0);
						Expect(ends, 48);
						expressionNotWayCalc(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {114,6,26,66,50,122,55,49,48,121,112,108,67,7,51,57,65,61,2,13,1,120,111,123,74,126,130,14,128,12,60,127,53,115,124,116,104,5,16,131,8,34,68,132,118,119,110,15,56,4,125,109,113,107,129,3,52,117,9,105})) {
						AddWayNode(ends, 1);
						expressionLogicalTermWayCalc(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Logical term: a bracketed logical expression (26 … 27); a left side from Alt19 with a
		/// predicate from Alt20; or token 57 with a bracketed sub-select. Token 26 opens both
		/// branch 0 and branch 1, since an expression may also start with it. A parenthesis
		/// therefore does not settle between a grouped condition and a grouped value until later
		/// tokens rule one out.
		/// </summary>
		protected void Alt18(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {26})) {
						AddWayNode(ends, 0);
						Expect(ends, 26);
						expressionLogicalWayCalc(ends);
						Expect(ends, 27);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {114,6,26,66,50,122,55,49,48,121,112,108,67,7,51,65,61,2,13,1,120,111,123,74,126,130,14,128,12,60,127,53,115,124,116,104,5,16,131,8,34,68,132,118,119,110,15,56,4,125,109,113,107,129,3,52,117,9,105})) {
						AddWayNode(ends, 1);
						Alt19(ends);
						Alt20(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {57})) {
						AddWayNode(ends, 2);
						Expect(ends, 57);
						Expect(ends, 26);
						subSelectStatementWayCalc(ends);
						Expect(ends, 27);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Left side of a predicate. Branch 0 records an empty left side. It is allowed only when
		/// fStrictLogicalExpressions is false and the next token starts a predicate operator, and
		/// the builder then leaves the left operand null. Branch 1 walks a full expression.
		/// </summary>
		protected void Alt19(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					if (!fStrictLogicalExpressions && CheckLAToken(ends, new int[] {51,126,48,130,34,128,132,127,129,55,56,53,125,131})) {
						AddWayNode(ends, 0);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {114,6,26,66,74,122,110,67,112,108,49,7,65,61,2,13,1,120,121,123,14,12,60,111,115,124,116,104,5,16,9,8,52,68,50,118,119,15,4,109,113,107,3,117,105})) {
						AddWayNode(ends, 1);
						expressionWayCalc(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Predicate branches. 0 (non-strict only): token 34 and a boolean keyword from Alt21. 1: a
		/// comparison operator and an expression or set comparison. 2: token 51, optional 48, token
		/// 52. 3: optional 48, token 53, a pattern expression, optional escape. 4: optional 48,
		/// token 55, two expressions separated by 47. 5: optional 48, token 56, a bracketed
		/// sub-select or expression list. Branches 3 to 5 all accept 48 first, so a leading 48
		/// keeps all three alive.
		/// </summary>
		protected void Alt20(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					// The strict switch drops branch 0 from the walk altogether. In strict mode
					// token 34 can start only branch 1, through comparisonOperator.
					if (!fStrictLogicalExpressions) {
						if (CheckLAToken(ends, new int[] {34})) {
							AddWayNode(ends, 0);
							Expect(ends, 34);
							Alt21(ends);
							sfirstEnds.AddFrom(ends);
						}
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {126,130,34,128,132,127,129,125,131})) {
						AddWayNode(ends, 1);
						comparisonOperatorWayCalc(ends);
						Alt22(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {51})) {
						AddWayNode(ends, 2);
						Expect(ends, 51);
						Opt21(ends);
						Expect(ends, 52);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {48,53})) {
						AddWayNode(ends, 3);
						Opt22(ends);
						Expect(ends, 53);
						expressionWayCalc(ends);
						Opt23(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {48,55})) {
						AddWayNode(ends, 4);
						Opt24(ends);
						Expect(ends, 55);
						expressionWayCalc(ends);
						Expect(ends, 47);
						expressionWayCalc(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {48,56})) {
						AddWayNode(ends, 5);
						Opt25(ends);
						Expect(ends, 56);
						Expect(ends, 26);
						Alt23(ends);
						Expect(ends, 27);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Branch 0 takes token 49 and branch 1 takes token 50. expressionLogicalTerm turns them
		/// into the keyword constants True and False on the right of an "=" operator.
		/// </summary>
		protected void Alt21(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {49})) {
						AddWayNode(ends, 0);
						Expect(ends, 49);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {50})) {
						AddWayNode(ends, 1);
						Expect(ends, 50);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Right side of a comparison: an expression (branch 0), or a set comparison starting with
		/// 58, 25 or 59 (branch 1).
		/// </summary>
		protected void Alt22(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {114,6,26,66,74,122,110,67,112,108,49,7,65,61,2,13,1,120,121,123,14,12,60,111,115,124,116,104,5,16,9,8,52,68,50,118,119,15,4,109,113,107,3,117,105})) {
						AddWayNode(ends, 0);
						expressionWayCalc(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {58,25,59})) {
						AddWayNode(ends, 1);
						expressionCompWithSetWayCalc(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Optional 48 inside Alt20 branch 2. The skip is kept only when 52 follows.
		/// expressionLogicalTerm sets HaveNot on the SQLExpressionIsNull when the token was taken.
		/// </summary>
		protected void Opt21(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				if (CheckLAToken(firstEnds, new int[] {52})) {
					AddWayNode(firstEnds, 0);
				}
				if (CheckLAToken(ends, new int[] {48})) {
					AddWayNode(ends, 1);
					Expect(ends, 48);
				}
				ends.AddFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Optional 48 before token 53 in Alt20 branch 3. The skip is kept only when 53 follows.
		/// When taken, HaveNot is set on the SQLExpressionLikeTemplate.
		/// </summary>
		protected void Opt22(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				if (CheckLAToken(firstEnds, new int[] {53})) {
					AddWayNode(firstEnds, 0);
				}
				if (CheckLAToken(ends, new int[] {48})) {
					AddWayNode(ends, 1);
					Expect(ends, 48);
				}
				ends.AddFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Optional escape part: token 54, then an expression stored in Escape.
		/// </summary>
		protected void Opt23(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				AddWayNode(firstEnds, 0);
				if (CheckLAToken(ends, new int[] {54})) {
					AddWayNode(ends, 1);
					Expect(ends, 54);
					expressionWayCalc(ends);
				}
				ends.AddFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Optional 48 before token 55 in Alt20 branch 4. The skip is kept only when 55 follows.
		/// When taken, HaveNot is set on the SQLExpressionBetween.
		/// </summary>
		protected void Opt24(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				if (CheckLAToken(firstEnds, new int[] {55})) {
					AddWayNode(firstEnds, 0);
				}
				if (CheckLAToken(ends, new int[] {48})) {
					AddWayNode(ends, 1);
					Expect(ends, 48);
				}
				ends.AddFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Optional 48 before token 56 in Alt20 branch 5. The skip is kept only when 56 follows.
		/// When taken, HaveNot is set on the resulting SQLExpressionIn node.
		/// </summary>
		protected void Opt25(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				if (CheckLAToken(firstEnds, new int[] {56})) {
					AddWayNode(firstEnds, 0);
				}
				if (CheckLAToken(ends, new int[] {48})) {
					AddWayNode(ends, 1);
					Expect(ends, 48);
				}
				ends.AddFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Contents of the bracket in Alt20 branch 5: a sub-select (lookahead 30 or 26) or an
		/// expression list. Token 26 is in both sets, so a nested opening bracket is walked both
		/// ways. expressionLogicalTerm builds SQLExpressionInSubQuery or SQLExpressionInSet from
		/// the index.
		/// </summary>
		protected void Alt23(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {30,26})) {
						AddWayNode(ends, 0);
						subSelectStatementWayCalc(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {114,6,26,66,74,122,110,67,112,108,49,7,65,61,2,13,1,120,121,123,14,12,60,111,115,124,116,104,5,16,9,8,52,68,50,118,119,15,4,109,113,107,3,117,105})) {
						AddWayNode(ends, 1);
						expressionsListWayCalc(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Nine single-token comparison operators. comparisonOperator only checks that the index is
		/// in range and takes the operator text from the consumed token.
		/// </summary>
		protected void Alt24(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {34})) {
						AddWayNode(ends, 0);
						Expect(ends, 34);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {125})) {
						AddWayNode(ends, 1);
						Expect(ends, 125);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {126})) {
						AddWayNode(ends, 2);
						Expect(ends, 126);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {127})) {
						AddWayNode(ends, 3);
						Expect(ends, 127);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {128})) {
						AddWayNode(ends, 4);
						Expect(ends, 128);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {129})) {
						AddWayNode(ends, 5);
						Expect(ends, 129);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {130})) {
						AddWayNode(ends, 6);
						Expect(ends, 130);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {131})) {
						AddWayNode(ends, 7);
						Expect(ends, 131);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {132})) {
						AddWayNode(ends, 8);
						Expect(ends, 132);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Set quantifier tokens 25, 58 and 59. expressionCompWithSet maps indexes 0, 1 and 2 to
		/// SQLCompareWithSet.All, Some and Any.
		/// </summary>
		protected void Alt25(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {25})) {
						AddWayNode(ends, 0);
						Expect(ends, 25);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {58})) {
						AddWayNode(ends, 1);
						Expect(ends, 58);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {59})) {
						AddWayNode(ends, 2);
						Expect(ends, 59);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// The expressionAdd level. One pass is an operator 60, 61 or 62 from Alt26 plus another
		/// operand at the expressionFactor level.
		/// </summary>
		protected void Iter11(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				AddWayNode(firstEnds, 0);
				do {
					if (CheckLAToken(ends, new int[] {60,61,62})) {
						AddWayNode(ends, 1);
						Alt26(ends);
						expressionFactorWayCalc(ends);
						ListAddWithWayNode(firstEnds, ends, 0);
					}
				} while (ends.Count != 0);
				ends.MoveFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Operator for Iter11. The builder uses the token text, so the index only has to be 0 to
		/// 2.
		/// </summary>
		protected void Alt26(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {60})) {
						AddWayNode(ends, 0);
						Expect(ends, 60);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {61})) {
						AddWayNode(ends, 1);
						Expect(ends, 61);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {62})) {
						AddWayNode(ends, 2);
						Expect(ends, 62);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// The expressionFactor level. One pass is an operator 33, 63 or 64 from Alt27 plus another
		/// unary operand. expressionAddWayCalc runs this level for each of its operands, so these
		/// operators bind tighter than those of Iter11.
		/// </summary>
		protected void Iter12(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				AddWayNode(firstEnds, 0);
				do {
					if (CheckLAToken(ends, new int[] {33,63,64})) {
						AddWayNode(ends, 1);
						Alt27(ends);
						expressionUnaryWayCalc(ends);
						ListAddWithWayNode(firstEnds, ends, 0);
					}
				} while (ends.Count != 0);
				ends.MoveFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Operator for Iter12. The builder also takes only its token text.
		/// </summary>
		protected void Alt27(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {33})) {
						AddWayNode(ends, 0);
						Expect(ends, 33);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {63})) {
						AddWayNode(ends, 1);
						Expect(ends, 63);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {64})) {
						AddWayNode(ends, 2);
						Expect(ends, 64);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Unary level: either a prefix operator from Alt29 (60, 61 or 65) applied again to a unary
		/// operand, or a term. The term set contains none of 60, 61 and 65, so the two branches
		/// never compete for the same token.
		/// </summary>
		protected void Alt28(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {60,61,65})) {
						AddWayNode(ends, 0);
						Alt29(ends);
						expressionUnaryWayCalc(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {114,6,26,66,74,122,110,67,112,108,49,7,118,123,2,13,1,120,121,14,12,5,111,115,124,116,104,16,9,8,52,68,50,119,15,4,109,113,107,3,117,105})) {
						AddWayNode(ends, 1);
						expressionTermWayCalc(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Prefix operator. expressionUnary builds an SQLExpressionOperatorPrefix from the token
		/// text.
		/// </summary>
		protected void Alt29(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {61})) {
						AddWayNode(ends, 0);
						Expect(ends, 61);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {60})) {
						AddWayNode(ends, 1);
						Expect(ends, 60);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {65})) {
						AddWayNode(ends, 2);
						Expect(ends, 65);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Eleven term forms, in builder order: bracketed expression, constant, column, aggregate,
		/// function, bracketed sub-select, case, cast, and three parameter forms after 66, 67 or
		/// 68. Branches 0 and 5 both start with 26, and the column, aggregate and function branches
		/// share identifier-like tokens. Branch 4 adds a CheckLANotToken test on tokens 12 to 16,
		/// the set that opens branch 3, before its own lookahead check.
		/// </summary>
		protected void Alt30(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {26})) {
						AddWayNode(ends, 0);
						Expect(ends, 26);
						expressionWayCalc(ends);
						Expect(ends, 27);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {2,9,3,124,123,1,8,119,52,122})) {
						AddWayNode(ends, 1);
						constantWayCalc(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {13,4,16,7,5,12,14,50,15,49,6})) {
						AddWayNode(ends, 2);
						dbColumnWayCalc(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {12,14,13,16,15})) {
						AddWayNode(ends, 3);
						SQLAggregateFunctionWayCalc(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLANotToken(ends, new int[] {12,13,14,15,16}) && (CheckLAToken(ends, new int[] {49,16,50,14,113,117,5,115,107,111,12,118,114,119,109,4,116,120,6,13,7,112,110,121,15,108,105}))) {
						AddWayNode(ends, 4);
						SQLfunctionWayCalc(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {26})) {
						AddWayNode(ends, 5);
						Expect(ends, 26);
						subSelectStatementWayCalc(ends);
						Expect(ends, 27);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {74})) {
						AddWayNode(ends, 6);
						caseFunctionWayCalc(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {104})) {
						AddWayNode(ends, 7);
						castFunctionWayCalc(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {66})) {
						AddWayNode(ends, 8);
						Expect(ends, 66);
						Opt26(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {67})) {
						AddWayNode(ends, 9);
						Expect(ends, 67);
						Alt31(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {68})) {
						AddWayNode(ends, 10);
						Expect(ends, 68);
						Alt32(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Optional number token 1 after the 66 marker. When taken, expressionTerm stores it as an
		/// AstTokenNumber name.
		/// </summary>
		protected void Opt26(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				AddWayNode(firstEnds, 0);
				if (CheckLAToken(ends, new int[] {1})) {
					AddWayNode(ends, 1);
					Expect(ends, 1);
				}
				ends.AddFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Name of a parameter after 67: an identifier, or number token 1.
		/// </summary>
		protected void Alt31(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {13,4,16,7,5,12,14,50,15,49,6})) {
						AddWayNode(ends, 0);
						identifierWayCalc(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {1})) {
						AddWayNode(ends, 1);
						Expect(ends, 1);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Same name choice for a parameter after 68.
		/// </summary>
		protected void Alt32(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {13,4,16,7,5,12,14,50,15,49,6})) {
						AddWayNode(ends, 0);
						identifierWayCalc(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {1})) {
						AddWayNode(ends, 1);
						Expect(ends, 1);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Ten constant forms. constant sends indexes 0, 1 and 4 to AddNumber, 2 to the keyword
		/// Null, 3 to a string literal node and 5 to AddString with the raw text. Indexes 6 to 9
		/// become the keywords Current_TimeStamp, Current_User, Session_User and System_User.
		/// </summary>
		protected void Alt33(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {1})) {
						AddWayNode(ends, 0);
						Expect(ends, 1);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {2})) {
						AddWayNode(ends, 1);
						Expect(ends, 2);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {52})) {
						AddWayNode(ends, 2);
						Expect(ends, 52);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {9})) {
						AddWayNode(ends, 3);
						stringLiteralWayCalc(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {8})) {
						AddWayNode(ends, 4);
						Expect(ends, 8);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {3})) {
						AddWayNode(ends, 5);
						Expect(ends, 3);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {119})) {
						AddWayNode(ends, 6);
						Expect(ends, 119);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {122})) {
						AddWayNode(ends, 7);
						Expect(ends, 122);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {123})) {
						AddWayNode(ends, 8);
						Expect(ends, 123);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {124})) {
						AddWayNode(ends, 9);
						Expect(ends, 124);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// First of up to four optional qualifier parts before a column name, nested through Opt28
		/// to Opt30 the way Opt14 nests for database objects. A column therefore has at most five
		/// parts.
		/// </summary>
		protected void Opt27(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				if (CheckLAToken(firstEnds, new int[] {13,4,16,7,5,12,14,50,15,49,6})) {
					AddWayNode(firstEnds, 0);
				}
				if (CheckLAToken(ends, new int[] {13,4,16,7,5,12,14,50,15,49,6})) {
					AddWayNode(ends, 1);
					Opt28(ends);
					identifierWayCalc(ends);
					Expect(ends, 10);
				}
				ends.AddFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Second qualifier level of a column name.
		/// </summary>
		protected void Opt28(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				if (CheckLAToken(firstEnds, new int[] {13,4,16,7,5,12,14,50,15,49,6})) {
					AddWayNode(firstEnds, 0);
				}
				if (CheckLAToken(ends, new int[] {13,4,16,7,5,12,14,50,15,49,6})) {
					AddWayNode(ends, 1);
					Opt29(ends);
					identifierWayCalc(ends);
					Expect(ends, 10);
				}
				ends.AddFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Third qualifier level of a column name.
		/// </summary>
		protected void Opt29(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				if (CheckLAToken(firstEnds, new int[] {13,4,16,7,5,12,14,50,15,49,6})) {
					AddWayNode(firstEnds, 0);
				}
				if (CheckLAToken(ends, new int[] {13,4,16,7,5,12,14,50,15,49,6})) {
					AddWayNode(ends, 1);
					Opt30(ends);
					identifierWayCalc(ends);
					Expect(ends, 10);
				}
				ends.AddFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Innermost qualifier level of a column name. It nests no further.
		/// </summary>
		protected void Opt30(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				if (CheckLAToken(firstEnds, new int[] {13,4,16,7,5,12,14,50,15,49,6})) {
					AddWayNode(firstEnds, 0);
				}
				if (CheckLAToken(ends, new int[] {13,4,16,7,5,12,14,50,15,49,6})) {
					AddWayNode(ends, 1);
					identifierWayCalc(ends);
					Expect(ends, 10);
				}
				ends.AddFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Aggregate forms. Branch 0 is one of four name tokens (Alt35), token 26, an optional
		/// prefix (Alt36), one expression and 27. Branch 1 is token 16, token 26, then either token
		/// 33 alone or a prefix and an expression (Alt37), and 27.
		/// </summary>
		protected void Alt34(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {12,14,13,15})) {
						AddWayNode(ends, 0);
						Alt35(ends);
						Expect(ends, 26);
						Alt36(ends);
						expressionWayCalc(ends);
						Expect(ends, 27);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {16})) {
						AddWayNode(ends, 1);
						Expect(ends, 16);
						Expect(ends, 26);
						Alt37(ends);
						Expect(ends, 27);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Four aggregate name tokens. The builder keeps only their text as the one-part function
		/// name.
		/// </summary>
		protected void Alt35(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {12})) {
						AddWayNode(ends, 0);
						Expect(ends, 12);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {14})) {
						AddWayNode(ends, 1);
						Expect(ends, 14);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {13})) {
						AddWayNode(ends, 2);
						Expect(ends, 13);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {15})) {
						AddWayNode(ends, 3);
						Expect(ends, 15);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Prefix inside an aggregate bracket. Branch 0 takes nothing and is kept only when an
		/// expression begins. Branch 1 takes 25 and leaves no trace in the node. Branch 2 takes 31
		/// and sets Prefix to Distinct.
		/// </summary>
		protected void Alt36(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {114,6,26,66,74,122,110,67,112,108,49,7,65,61,2,13,1,120,121,123,14,12,60,111,115,124,116,104,5,16,9,8,52,68,50,118,119,15,4,109,113,107,3,117,105})) {
						AddWayNode(ends, 0);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {25})) {
						AddWayNode(ends, 1);
						Expect(ends, 25);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {31})) {
						AddWayNode(ends, 2);
						Expect(ends, 31);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Argument of an Alt34 branch-1 aggregate: token 33 alone, which leaves Param unset, or an
		/// expression with an optional prefix. Branch 1's lookahead adds 25 and 31 to the
		/// expression set because the prefix may come first.
		/// </summary>
		protected void Alt37(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {33})) {
						AddWayNode(ends, 0);
						Expect(ends, 33);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {114,6,26,66,74,122,110,25,67,31,112,108,49,7,65,61,2,13,1,120,121,123,14,12,60,111,115,124,116,104,5,16,9,8,52,68,50,118,119,15,4,109,113,107,3,117,105})) {
						AddWayNode(ends, 1);
						Alt38(ends);
						expressionWayCalc(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Same prefix choice as Alt36, here for the branch-1 aggregate.
		/// </summary>
		protected void Alt38(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {114,6,26,66,74,122,110,67,112,108,49,7,65,61,2,13,1,120,121,123,14,12,60,111,115,124,116,104,5,16,9,8,52,68,50,118,119,15,4,109,113,107,3,117,105})) {
						AddWayNode(ends, 0);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {25})) {
						AddWayNode(ends, 1);
						Expect(ends, 25);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {31})) {
						AddWayNode(ends, 2);
						Expect(ends, 31);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Function call forms. Branch 0 is a name from Alt40 and a bracketed parameter list.
		/// Branch 1 is token 105, 26, an expression, 37, another expression, an optional third part
		/// (Opt31) and 27, built as SQLFunctionSubString. Token 105 is also in branch 0's set
		/// through Alt40's builtin names, so both branches are walked for it.
		/// </summary>
		protected void Alt39(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {49,16,50,14,113,117,5,115,107,111,12,118,114,119,109,4,116,120,6,13,7,112,110,121,15,108,105})) {
						AddWayNode(ends, 0);
						Alt40(ends);
						Expect(ends, 26);
						functionParametersListWayCalc(ends);
						Expect(ends, 27);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {105})) {
						AddWayNode(ends, 1);
						Expect(ends, 105);
						Expect(ends, 26);
						expressionWayCalc(ends);
						Expect(ends, 37);
						expressionWayCalc(ends);
						Opt31(ends);
						Expect(ends, 27);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Function name: a database object or a builtin name token. SQLfunction stores either one
		/// as an SQLDatabaseObject.
		/// </summary>
		protected void Alt40(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {13,4,16,7,5,12,14,50,15,49,6})) {
						AddWayNode(ends, 0);
						dbObjectWayCalc(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {115,114,107,112,110,111,121,109,117,116,120,108,119,113,105,118})) {
						AddWayNode(ends, 1);
						builtinFunctionNameWayCalc(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Optional third part: token 106 and an expression, added as the third parameter.
		/// </summary>
		protected void Opt31(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				AddWayNode(firstEnds, 0);
				if (CheckLAToken(ends, new int[] {106})) {
					AddWayNode(ends, 1);
					Expect(ends, 106);
					expressionWayCalc(ends);
				}
				ends.AddFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Case forms. Branch 0 has an operand, then a first 75 test 76 result pair, with more
		/// pairs in Iter13. Branch 1 starts straight with 75 and uses logical tests, with more
		/// pairs in Iter14. caseFunction builds one SQLCaseFunctionItem per pair.
		/// </summary>
		protected void Alt41(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {114,6,26,66,74,122,110,67,112,108,49,7,65,61,2,13,1,120,121,123,14,12,60,111,115,124,116,104,5,16,9,8,52,68,50,118,119,15,4,109,113,107,3,117,105})) {
						AddWayNode(ends, 0);
						expressionWayCalc(ends);
						Expect(ends, 75);
						expressionWayCalc(ends);
						Expect(ends, 76);
						expressionWayCalc(ends);
						Iter13(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {75})) {
						AddWayNode(ends, 1);
						Expect(ends, 75);
						expressionLogicalWayCalc(ends);
						Expect(ends, 76);
						expressionWayCalc(ends);
						Iter14(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Extra pairs for Alt41 branch 0. The stop path is kept only when 77 or 78 follows, the
		/// tokens caseFunctionWayCalc may meet next through Opt32 or its closing Expect.
		/// </summary>
		protected void Iter13(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				if (CheckLAToken(firstEnds, new int[] {77,78})) {
					AddWayNode(firstEnds, 0);
				}
				do {
					if (CheckLAToken(ends, new int[] {75})) {
						AddWayNode(ends, 1);
						Expect(ends, 75);
						expressionWayCalc(ends);
						Expect(ends, 76);
						expressionWayCalc(ends);
						ListAddWithWayNode(firstEnds, ends, 0);
					}
				} while (ends.Count != 0);
				ends.MoveFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Same as Iter13, except that each test is a logical expression.
		/// </summary>
		protected void Iter14(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				if (CheckLAToken(firstEnds, new int[] {77,78})) {
					AddWayNode(firstEnds, 0);
				}
				do {
					if (CheckLAToken(ends, new int[] {75})) {
						AddWayNode(ends, 1);
						Expect(ends, 75);
						expressionLogicalWayCalc(ends);
						Expect(ends, 76);
						expressionWayCalc(ends);
						ListAddWithWayNode(firstEnds, ends, 0);
					}
				} while (ends.Count != 0);
				ends.MoveFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Optional else part: token 77 and an expression. The skip is kept only when the closing
		/// 78 follows.
		/// </summary>
		protected void Opt32(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				if (CheckLAToken(firstEnds, new int[] {78})) {
					AddWayNode(firstEnds, 0);
				}
				if (CheckLAToken(ends, new int[] {77})) {
					AddWayNode(ends, 1);
					Expect(ends, 77);
					expressionWayCalc(ends);
				}
				ends.AddFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Five field tokens, 69 to 73. nonSecondDatetimeField maps indexes 0 to 4 to the keywords
		/// Year, Month, Day, Hour and Minute.
		/// </summary>
		protected void Alt42(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {69})) {
						AddWayNode(ends, 0);
						Expect(ends, 69);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {70})) {
						AddWayNode(ends, 1);
						Expect(ends, 70);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {71})) {
						AddWayNode(ends, 2);
						Expect(ends, 71);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {72})) {
						AddWayNode(ends, 3);
						Expect(ends, 72);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {73})) {
						AddWayNode(ends, 4);
						Expect(ends, 73);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Qualifier parts of a type name, each an identifier followed by token 10. Unlike Opt14,
		/// the number of parts has no limit. Both the stop path and the repeat path need an
		/// identifier next, because the final name follows.
		/// </summary>
		protected void Iter15(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				if (CheckLAToken(firstEnds, new int[] {13,4,16,7,5,12,14,50,15,49,6})) {
					AddWayNode(firstEnds, 0);
				}
				do {
					if (CheckLAToken(ends, new int[] {13,4,16,7,5,12,14,50,15,49,6})) {
						AddWayNode(ends, 1);
						identifierWayCalc(ends);
						Expect(ends, 10);
						ListAddWithWayNode(firstEnds, ends, 0);
					}
				} while (ends.Count != 0);
				ends.MoveFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// A type is either a user type given by a qualified name, or a standard type from Alt44.
		/// </summary>
		protected void Alt43(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {13,4,16,7,5,12,14,50,15,49,6})) {
						AddWayNode(ends, 0);
						SQLTypeUserWayCalc(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {81,95,98,82,85,86,87,91,92,83,96,80,97,93,101,79,94,88,90})) {
						AddWayNode(ends, 1);
						Alt44(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Five standard type groups: simple names (Alt45); character types with optional length
		/// (Alt46, Opt37); exact numerics with optional precision and scale (Alt48, Opt38); time
		/// types with optional precision and suffix (Alt49, Opt40, Opt41); and token 101 followed
		/// by interval fields (Alt50).
		/// </summary>
		protected void Alt44(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {79,83,80,81,85,82})) {
						AddWayNode(ends, 0);
						Alt45(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {93,86,91,92,90,88,87})) {
						AddWayNode(ends, 1);
						Alt46(ends);
						Opt37(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {94,95,96})) {
						AddWayNode(ends, 2);
						Alt48(ends);
						Opt38(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {97,98})) {
						AddWayNode(ends, 3);
						Alt49(ends);
						Opt40(ends);
						Opt41(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {101})) {
						AddWayNode(ends, 4);
						Expect(ends, 101);
						Alt50(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Six simple types. Branch 4 spans two tokens, 83 and 84, which SQLType consumes with two
		/// Gets and records as the keywords Double and Precision.
		/// </summary>
		protected void Alt45(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {79})) {
						AddWayNode(ends, 0);
						Expect(ends, 79);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {80})) {
						AddWayNode(ends, 1);
						Expect(ends, 80);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {81})) {
						AddWayNode(ends, 2);
						Expect(ends, 81);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {82})) {
						AddWayNode(ends, 3);
						Expect(ends, 82);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {83})) {
						AddWayNode(ends, 4);
						Expect(ends, 83);
						Expect(ends, 84);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {85})) {
						AddWayNode(ends, 5);
						Expect(ends, 85);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Character-type group. Branch 0 is optional 86, then 87 or 88, then optional 89. Branches
		/// 2 and 3 are 91 or 92 with an optional 89. Branches 1 and 4 are single tokens. SQLType
		/// builds National, Char or Character, Varying, VarChar, NChar, Bit and Float from them.
		/// </summary>
		protected void Alt46(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {86,88,87})) {
						AddWayNode(ends, 0);
						Opt33(ends);
						Alt47(ends);
						Opt34(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {90})) {
						AddWayNode(ends, 1);
						Expect(ends, 90);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {91})) {
						AddWayNode(ends, 2);
						Expect(ends, 91);
						Opt35(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {92})) {
						AddWayNode(ends, 3);
						Expect(ends, 92);
						Opt36(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {93})) {
						AddWayNode(ends, 4);
						Expect(ends, 93);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Optional 86 before the char name. The skip is kept only when 87 or 88 follows.
		/// </summary>
		protected void Opt33(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				if (CheckLAToken(firstEnds, new int[] {88,87})) {
					AddWayNode(firstEnds, 0);
				}
				if (CheckLAToken(ends, new int[] {86})) {
					AddWayNode(ends, 1);
					Expect(ends, 86);
				}
				ends.AddFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Token 87 or 88, recorded as Char or Character.
		/// </summary>
		protected void Alt47(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {87})) {
						AddWayNode(ends, 0);
						Expect(ends, 87);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {88})) {
						AddWayNode(ends, 1);
						Expect(ends, 88);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Optional 89 after Char or Character, recorded as Varying.
		/// </summary>
		protected void Opt34(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				AddWayNode(firstEnds, 0);
				if (CheckLAToken(ends, new int[] {89})) {
					AddWayNode(ends, 1);
					Expect(ends, 89);
				}
				ends.AddFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Optional 89 after the branch-2 token, recorded as Varying.
		/// </summary>
		protected void Opt35(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				AddWayNode(firstEnds, 0);
				if (CheckLAToken(ends, new int[] {89})) {
					AddWayNode(ends, 1);
					Expect(ends, 89);
				}
				ends.AddFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Optional 89 after the branch-3 token, recorded as Varying.
		/// </summary>
		protected void Opt36(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				AddWayNode(firstEnds, 0);
				if (CheckLAToken(ends, new int[] {89})) {
					AddWayNode(ends, 1);
					Expect(ends, 89);
				}
				ends.AddFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Optional length: 26, number token 1, 27. It is read after any character-type branch.
		/// </summary>
		protected void Opt37(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				AddWayNode(firstEnds, 0);
				if (CheckLAToken(ends, new int[] {26})) {
					AddWayNode(ends, 1);
					Expect(ends, 26);
					Expect(ends, 1);
					Expect(ends, 27);
				}
				ends.AddFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Three exact-numeric names, recorded as Decimal, Dec and Numeric.
		/// </summary>
		protected void Alt48(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {94})) {
						AddWayNode(ends, 0);
						Expect(ends, 94);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {95})) {
						AddWayNode(ends, 1);
						Expect(ends, 95);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {96})) {
						AddWayNode(ends, 2);
						Expect(ends, 96);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Optional precision with an optional scale from Opt39. For precision p and scale s, the
		/// token list becomes the keyword, "(", p, ",", s, ")".
		/// </summary>
		protected void Opt38(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				AddWayNode(firstEnds, 0);
				if (CheckLAToken(ends, new int[] {26})) {
					AddWayNode(ends, 1);
					Expect(ends, 26);
					Expect(ends, 1);
					Opt39(ends);
					Expect(ends, 27);
				}
				ends.AddFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Optional separator 11 and a second number. The skip is kept only when the closing 27
		/// follows.
		/// </summary>
		protected void Opt39(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				if (CheckLAToken(firstEnds, new int[] {27})) {
					AddWayNode(firstEnds, 0);
				}
				if (CheckLAToken(ends, new int[] {11})) {
					AddWayNode(ends, 1);
					Expect(ends, 11);
					Expect(ends, 1);
				}
				ends.AddFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Two time names, recorded as Time and TimeStamp.
		/// </summary>
		protected void Alt49(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {97})) {
						AddWayNode(ends, 0);
						Expect(ends, 97);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {98})) {
						AddWayNode(ends, 1);
						Expect(ends, 98);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Optional bracketed precision after a time name, the same shape as Opt37.
		/// </summary>
		protected void Opt40(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				AddWayNode(firstEnds, 0);
				if (CheckLAToken(ends, new int[] {26})) {
					AddWayNode(ends, 1);
					Expect(ends, 26);
					Expect(ends, 1);
					Expect(ends, 27);
				}
				ends.AddFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Optional three-token suffix 99, 97, 100, consumed with three Gets and recorded as the
		/// keywords With, Time and Zone.
		/// </summary>
		protected void Opt41(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				AddWayNode(firstEnds, 0);
				if (CheckLAToken(ends, new int[] {99})) {
					AddWayNode(ends, 1);
					Expect(ends, 99);
					Expect(ends, 97);
					Expect(ends, 100);
				}
				ends.AddFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Interval qualifier. Branch 0 is a start field, token 102 and an end field; branch 1 is
		/// one field. Branch 1's set is branch 0's plus 103, so for the five shared field tokens
		/// both branches are walked, and token 102 settles which one survives.
		/// </summary>
		protected void Alt50(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {69,72,71,73,70})) {
						AddWayNode(ends, 0);
						startFieldWayCalc(ends);
						Expect(ends, 102);
						endFieldWayCalc(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {103,69,72,71,73,70})) {
						AddWayNode(ends, 1);
						singleDatetimeFieldWayCalc(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Optional bracketed precision of the start field.
		/// </summary>
		protected void Opt42(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				AddWayNode(firstEnds, 0);
				if (CheckLAToken(ends, new int[] {26})) {
					AddWayNode(ends, 1);
					Expect(ends, 26);
					Expect(ends, 1);
					Expect(ends, 27);
				}
				ends.AddFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// End field: a non-second field, or token 103, recorded as Second, with an optional
		/// precision from Opt43.
		/// </summary>
		protected void Alt51(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {69,72,71,73,70})) {
						AddWayNode(ends, 0);
						nonSecondDatetimeFieldWayCalc(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {103})) {
						AddWayNode(ends, 1);
						Expect(ends, 103);
						Opt43(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Optional bracketed precision after token 103 in an end field.
		/// </summary>
		protected void Opt43(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				AddWayNode(firstEnds, 0);
				if (CheckLAToken(ends, new int[] {26})) {
					AddWayNode(ends, 1);
					Expect(ends, 26);
					Expect(ends, 1);
					Expect(ends, 27);
				}
				ends.AddFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Single field: a non-second field with optional precision (Opt44), or 103 with optional
		/// precision and fraction (Opt45, Opt46).
		/// </summary>
		protected void Alt52(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {69,72,71,73,70})) {
						AddWayNode(ends, 0);
						nonSecondDatetimeFieldWayCalc(ends);
						Opt44(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {103})) {
						AddWayNode(ends, 1);
						Expect(ends, 103);
						Opt45(ends);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Optional bracketed precision after a single non-second field.
		/// </summary>
		protected void Opt44(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				AddWayNode(firstEnds, 0);
				if (CheckLAToken(ends, new int[] {26})) {
					AddWayNode(ends, 1);
					Expect(ends, 26);
					Expect(ends, 1);
					Expect(ends, 27);
				}
				ends.AddFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Optional precision after 103; Opt46 may add a second number before the closing 27.
		/// </summary>
		protected void Opt45(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				AddWayNode(firstEnds, 0);
				if (CheckLAToken(ends, new int[] {26})) {
					AddWayNode(ends, 1);
					Expect(ends, 26);
					Expect(ends, 1);
					Opt46(ends);
					Expect(ends, 27);
				}
				ends.AddFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Optional 11 and second number inside Opt45's bracket. The skip is kept only when 27
		/// follows.
		/// </summary>
		protected void Opt46(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.CopyFrom(ends);
				if (CheckLAToken(firstEnds, new int[] {27})) {
					AddWayNode(firstEnds, 0);
				}
				if (CheckLAToken(ends, new int[] {11})) {
					AddWayNode(ends, 1);
					Expect(ends, 11);
					Expect(ends, 1);
				}
				ends.AddFrom(firstEnds);
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Sixteen builtin function name tokens. builtinFunctionName records a fixed name for each
		/// index with AddBuiltin.
		/// </summary>
		protected void Alt53(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {107})) {
						AddWayNode(ends, 0);
						Expect(ends, 107);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {108})) {
						AddWayNode(ends, 1);
						Expect(ends, 108);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {109})) {
						AddWayNode(ends, 2);
						Expect(ends, 109);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {110})) {
						AddWayNode(ends, 3);
						Expect(ends, 110);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {111})) {
						AddWayNode(ends, 4);
						Expect(ends, 111);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {112})) {
						AddWayNode(ends, 5);
						Expect(ends, 112);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {105})) {
						AddWayNode(ends, 6);
						Expect(ends, 105);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {113})) {
						AddWayNode(ends, 7);
						Expect(ends, 113);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {114})) {
						AddWayNode(ends, 8);
						Expect(ends, 114);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {115})) {
						AddWayNode(ends, 9);
						Expect(ends, 115);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {116})) {
						AddWayNode(ends, 10);
						Expect(ends, 116);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {117})) {
						AddWayNode(ends, 11);
						Expect(ends, 117);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {118})) {
						AddWayNode(ends, 12);
						Expect(ends, 118);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {119})) {
						AddWayNode(ends, 13);
						Expect(ends, 119);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {120})) {
						AddWayNode(ends, 14);
						Expect(ends, 120);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {121})) {
						AddWayNode(ends, 15);
						Expect(ends, 121);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Seven keyword tokens accepted as identifiers. keywordAsIdentifier only consumes the
		/// token, and identifier takes the text from t.
		/// </summary>
		protected void Alt54(WayPointList ends) {
			if (ends.Count == 0)
				return;
			WayPointList firstEnds = Helpers.WayPointListCache.Get();
			try {
				firstEnds.MoveFrom(ends);
				WayPointList sfirstEnds = Helpers.WayPointListCache.Get();
				try {
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {12})) {
						AddWayNode(ends, 0);
						Expect(ends, 12);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {14})) {
						AddWayNode(ends, 1);
						Expect(ends, 14);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {13})) {
						AddWayNode(ends, 2);
						Expect(ends, 13);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {15})) {
						AddWayNode(ends, 3);
						Expect(ends, 15);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {16})) {
						AddWayNode(ends, 4);
						Expect(ends, 16);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {49})) {
						AddWayNode(ends, 5);
						Expect(ends, 49);
						sfirstEnds.AddFrom(ends);
					}
					ends.CopyFrom(firstEnds);
					if (CheckLAToken(ends, new int[] {50})) {
						AddWayNode(ends, 6);
						Expect(ends, 50);
						sfirstEnds.AddFrom(ends);
					}
					ends.MoveFrom(sfirstEnds);
				}
				finally {
					Helpers.WayPointListCache.Put(sfirstEnds);
				}
			}
			finally {
				Helpers.WayPointListCache.Put(firstEnds);
			}
		}

		/// <summary>
		/// Walk for the whole input: a statement, then the optional token of Opt1. Universal
		/// replays these choices.
		/// </summary>
		public void UniversalWayCalc(WayPointList ends) {
			selectStatementWayCalc(ends);
			Opt1(ends);
		}

		/// <summary>
		/// Query expression, optional order by (Opt2), then optional trailing token (Opt3).
		/// selectStatement reads Opt2 before Opt3.
		/// </summary>
		public void selectStatementWayCalc(WayPointList ends) {
			queryExpressionWayCalc(ends);
			Opt2(ends);
			Opt3(ends);
		}

		/// <summary>
		/// A first sub-query expression, then any number of operator-joined ones in Iter1.
		/// </summary>
		public void queryExpressionWayCalc(WayPointList ends) {
			subQueryExpressionWayCalc(ends);
			Iter1(ends);
		}

		/// <summary>
		/// These two Expects pair with the two Gets at the start of orderByClause. At least one
		/// item is required.
		/// </summary>
		public void orderByClauseWayCalc(WayPointList ends) {
			Expect(ends, 18);
			Expect(ends, 19);
			orderByItemWayCalc(ends);
			Iter2(ends);
		}

		/// <summary>
		/// A sub-select is a query expression with only an optional order by after it.
		/// </summary>
		public void subSelectStatementWayCalc(WayPointList ends) {
			queryExpressionWayCalc(ends);
			Opt5(ends);
		}

		/// <summary>
		/// An item is an expression with an optional direction from Opt6.
		/// </summary>
		public void orderByItemWayCalc(WayPointList ends) {
			expressionWayCalc(ends);
			Opt6(ends);
		}

		/// <summary>
		/// Expression levels run expression, add, factor, unary, term, so tighter-binding levels
		/// sit deeper in the call chain.
		/// </summary>
		public void expressionWayCalc(WayPointList ends) {
			expressionAddWayCalc(ends);
		}

		public void subQueryExpressionWayCalc(WayPointList ends) {
			Alt3(ends);
		}

		/// <summary>
		/// Select clause, then the four optional clauses. querySpecification checks them in exactly
		/// this order.
		/// </summary>
		public void querySpecificationWayCalc(WayPointList ends) {
			selectClauseWayCalc(ends);
			Opt7(ends);
			Opt8(ends);
			Opt9(ends);
			Opt10(ends);
		}

		/// <summary>
		/// Token 30, then the select mode (Alt4), then the list.
		/// </summary>
		public void selectClauseWayCalc(WayPointList ends) {
			Expect(ends, 30);
			Alt4(ends);
			selectListWayCalc(ends);
		}

		/// <summary>
		/// Token 37, then an optional table source.
		/// </summary>
		public void fromClauseWayCalc(WayPointList ends) {
			Expect(ends, 37);
			Opt11(ends);
		}

		/// <summary>
		/// Logical levels run logical (Iter3), and (Iter10), not (Alt17), logical term (Alt18), so
		/// Iter3's operator binds loosest.
		/// </summary>
		public void expressionLogicalWayCalc(WayPointList ends) {
			expressionAndWayCalc(ends);
			Iter3(ends);
		}

		/// <summary>
		/// Tokens 32 and 19, then at least one expression.
		/// </summary>
		public void groupByListWayCalc(WayPointList ends) {
			Expect(ends, 32);
			Expect(ends, 19);
			expressionWayCalc(ends);
			Iter4(ends);
		}

		public void selectListWayCalc(WayPointList ends) {
			Opt12(ends);
		}

		public void selectItemWayCalc(WayPointList ends) {
			Alt5(ends);
		}

		public void aliasExpressionWayCalc(WayPointList ends) {
			Alt7(ends);
		}

		/// <summary>
		/// Up to three qualifiers from Opt14, then the final identifier, which is always required.
		/// </summary>
		public void dbObjectWayCalc(WayPointList ends) {
			Opt14(ends);
			identifierWayCalc(ends);
		}

		/// <summary>
		/// A first source, then any number of joined tables.
		/// </summary>
		public void tableSourceWayCalc(WayPointList ends) {
			subTableSourceWayCalc(ends);
			Iter6(ends);
		}

		public void subTableSourceWayCalc(WayPointList ends) {
			Alt8(ends);
		}

		public void joinedTableWayCalc(WayPointList ends) {
			Alt10(ends);
		}

		/// <summary>
		/// An optional prefix token, then an identifier that is always required.
		/// </summary>
		public void aliasObjectWayCalc(WayPointList ends) {
			Alt15(ends);
			identifierWayCalc(ends);
		}

		public void functionParametersListWayCalc(WayPointList ends) {
			Opt20(ends);
		}

		/// <summary>
		/// joinedTableWayCalc runs once before Iter8, so at least one join must follow the first
		/// source.
		/// </summary>
		public void tableSourceInnerWayCalc(WayPointList ends) {
			subTableSourceWayCalc(ends);
			joinedTableWayCalc(ends);
			Iter8(ends);
		}

		public void identifierWayCalc(WayPointList ends) {
			Alt16(ends);
		}

		/// <summary>
		/// A string literal is the single token 9.
		/// </summary>
		public void stringLiteralWayCalc(WayPointList ends) {
			Expect(ends, 9);
		}

		public void expressionsListWayCalc(WayPointList ends) {
			expressionWayCalc(ends);
			Iter9(ends);
		}

		public void expressionAndWayCalc(WayPointList ends) {
			expressionNotWayCalc(ends);
			Iter10(ends);
		}

		public void expressionNotWayCalc(WayPointList ends) {
			Alt17(ends);
		}

		public void expressionLogicalTermWayCalc(WayPointList ends) {
			Alt18(ends);
		}

		public void comparisonOperatorWayCalc(WayPointList ends) {
			Alt24(ends);
		}

		/// <summary>
		/// Quantifier, then a bracketed sub-select; the builder consumes 26 and 27 with Gets around
		/// it.
		/// </summary>
		public void expressionCompWithSetWayCalc(WayPointList ends) {
			Alt25(ends);
			Expect(ends, 26);
			subSelectStatementWayCalc(ends);
			Expect(ends, 27);
		}

		public void expressionAddWayCalc(WayPointList ends) {
			expressionFactorWayCalc(ends);
			Iter11(ends);
		}

		public void expressionFactorWayCalc(WayPointList ends) {
			expressionUnaryWayCalc(ends);
			Iter12(ends);
		}

		public void expressionUnaryWayCalc(WayPointList ends) {
			Alt28(ends);
		}

		public void expressionTermWayCalc(WayPointList ends) {
			Alt30(ends);
		}

		public void constantWayCalc(WayPointList ends) {
			Alt33(ends);
		}

		/// <summary>
		/// Up to four qualifiers from Opt27, then the column name.
		/// </summary>
		public void dbColumnWayCalc(WayPointList ends) {
			Opt27(ends);
			identifierWayCalc(ends);
		}

		public void SQLAggregateFunctionWayCalc(WayPointList ends) {
			Alt34(ends);
		}

		public void SQLfunctionWayCalc(WayPointList ends) {
			Alt39(ends);
		}

		/// <summary>
		/// Token 74, a case form, an optional else part, then the closing 78.
		/// </summary>
		public void caseFunctionWayCalc(WayPointList ends) {
			Expect(ends, 74);
			Alt41(ends);
			Opt32(ends);
			Expect(ends, 78);
		}

		/// <summary>
		/// Token 104, 26, an expression, 36, a type, 27. castFunction has one Get per Expect in the
		/// same order.
		/// </summary>
		public void castFunctionWayCalc(WayPointList ends) {
			Expect(ends, 104);
			Expect(ends, 26);
			expressionWayCalc(ends);
			Expect(ends, 36);
			SQLTypeWayCalc(ends);
			Expect(ends, 27);
		}

		public void nonSecondDatetimeFieldWayCalc(WayPointList ends) {
			Alt42(ends);
		}

		public void SQLTypeUserWayCalc(WayPointList ends) {
			qualifiedNameWayCalc(ends);
		}

		/// <summary>
		/// Qualifiers from Iter15, then the final identifier.
		/// </summary>
		public void qualifiedNameWayCalc(WayPointList ends) {
			Iter15(ends);
			identifierWayCalc(ends);
		}

		public void SQLTypeWayCalc(WayPointList ends) {
			Alt43(ends);
		}

		/// <summary>
		/// A field, then an optional precision.
		/// </summary>
		public void startFieldWayCalc(WayPointList ends) {
			nonSecondDatetimeFieldWayCalc(ends);
			Opt42(ends);
		}

		public void endFieldWayCalc(WayPointList ends) {
			Alt51(ends);
		}

		public void singleDatetimeFieldWayCalc(WayPointList ends) {
			Alt52(ends);
		}

		public void builtinFunctionNameWayCalc(WayPointList ends) {
			Alt53(ends);
		}

		public void keywordAsIdentifierWayCalc(WayPointList ends) {
			Alt54(ends);
		}

		/// <summary>
		/// Builds the statement, then consumes the trailing token when UniversalWayCalc's Opt1
		/// recorded 1.
		/// </summary>
		public void Universal() {
			SQLSelectStatement stmt;
			selectStatement(out stmt);
			if (GetWayNode().Data == 1) {
				Get();
			}
		}

		/// <summary>
		/// Passes the new statement as the SQLSubQueryExpressions that queryExpression fills, then
		/// reads Opt2 and Opt3 in walk order.
		/// </summary>
		public void selectStatement(out SQLSelectStatement stmt) {
			stmt = new SQLSelectStatement(SQLContext);
			queryExpression(stmt);
			if (GetWayNode().Data == 1) {
				orderByClause(out stmt.OrderBy);
			}
			if (GetWayNode().Data == 1) {
				Get();
			}
		}

		/// <summary>
		/// Fills the given collection with the first sub-query expression and one more per Iter1
		/// pass. The operator text and the flag are stored on the expression that follows them, so
		/// the first item never carries them. For A op1 B op2 flag C the collection holds A, then B
		/// with op1, then C with op2 and All true.
		/// </summary>
		public void queryExpression(SQLSubQueryExpressions QueryExpressions) {
			SQLSubQueryExpression tmpQueryExpr;
			subQueryExpression(out tmpQueryExpr);
			if (tmpQueryExpr != null) {
				QueryExpressions.Add(tmpQueryExpr);
			}
			// Each 1 matches one Iter1 pass. The switch after it then reads the Alt1 index
			// recorded in that pass.
			while (GetWayNode().Data == 1) {
				switch (GetWayNode().Data) {
				case 0:
					Get();
					break;
				case 1:
					Get();
					break;
				case 2:
					Get();
					break;
				default:
					throw new Exception("Inadmissible value.");
				}
				// t.val is the text of the operator token just consumed, whichever of the three
				// Alt1 branches it was.
				string tmpUnionOperator = t.val;
				bool tmpAll = false;
				// Opt4's choice: 1 means the flag token was present and is consumed here.
				if (GetWayNode().Data == 1) {
					Get();
					tmpAll = true;
				}
				subQueryExpression(out tmpQueryExpr);
				if (tmpQueryExpr != null) {
					QueryExpressions.Add(tmpQueryExpr);
					tmpQueryExpr.UnionOperator = tmpUnionOperator;
					tmpQueryExpr.All = tmpAll;
				}
			}
		}

		/// <summary>
		/// The two Gets consume the tokens 18 and 19 expected at the start of orderByClauseWayCalc.
		/// The loop then reads Iter2, and each Get in it consumes separator 11 before the next
		/// item.
		/// </summary>
		public void orderByClause(out SQLOrderByClause ob) {
			ob = new SQLOrderByClause(SQLContext);
			Get();
			Get();
			SQLOrderByItem obi;
			orderByItem(out obi);
			ob.Add(obi);
			while (GetWayNode().Data == 1) {
				Get();
				orderByItem(out obi);
				ob.Add(obi);
			}
		}

		public void subSelectStatement(out SQLSubSelectStatement stmt) {
			stmt = new SQLSubSelectStatement(SQLContext);
			queryExpression(stmt);
			if (GetWayNode().Data == 1) {
				orderByClause(out stmt.OrderBy);
			}
		}

		/// <summary>
		/// The outer test reads Opt6 and the switch reads Alt2. Index 0 consumes its token and
		/// returns with Sort as the SQLOrderByItem constructor left it. Index 1 sets Desc.
		/// </summary>
		public void orderByItem(out SQLOrderByItem obi) {
			obi = new SQLOrderByItem(SQLContext);
			expression(out obi.Expression);
			if (GetWayNode().Data == 1) {
				switch (GetWayNode().Data) {
				case 0:
					Get();
					return;
				case 1:
					Get();
					obi.Sort = SQLOrderByOrders.Desc;
					return;
				default:
					throw new Exception("Inadmissible value.");
				}
			}
		}

		public void expression(out SQLExpressionItem ei) {
			expressionAdd(out ei);
		}

		/// <summary>
		/// Index 1: the two Gets consume the opening 26 and the closing 27 around a nested query
		/// expression, which is held as an SQLSubQueryExpressions.
		/// </summary>
		public void subQueryExpression(out SQLSubQueryExpression subExpr) {
			subExpr = null;
			switch (GetWayNode().Data) {
			case 0:
				querySpecification(out subExpr);
				return;
			case 1:
				Get();
				subExpr = new SQLSubQueryExpressions(SQLContext);
				queryExpression((SQLSubQueryExpressions)subExpr);
				Get();
				return;
			default:
				throw new Exception("Inadmissible value.");
			}
		}

		/// <summary>
		/// Reads the choices of Opt7 to Opt10 in walk order. Where and having consume their leading
		/// token here, because Opt8 and Opt10 expect it themselves; from and group by leave it to
		/// fromClause and groupByList. Skipped clauses keep the value they had after construction.
		/// </summary>
		public void querySpecification(out SQLSubQueryExpression subExpr) {
			subExpr = new SQLSubQuerySelectExpression(SQLContext);
			selectClause((SQLSubQuerySelectExpression)subExpr);
			if (GetWayNode().Data == 1) {
				fromClause(out ((SQLSubQuerySelectExpression)subExpr).From);
			}
			if (GetWayNode().Data == 1) {
				Get();
				expressionLogical(out ((SQLSubQuerySelectExpression)subExpr).Where);
			}
			if (GetWayNode().Data == 1) {
				groupByList(out ((SQLSubQuerySelectExpression)subExpr).GroupBy);
			}
			if (GetWayNode().Data == 1) {
				Get();
				expressionLogical(out ((SQLSubQuerySelectExpression)subExpr).Having);
			}
		}

		/// <summary>
		/// Get consumes token 30, then the Alt4 index picks the mode. Index 0 consumed no token in
		/// the walk, so it has no Get.
		/// </summary>
		public void selectClause(SQLSubQuerySelectExpression subExpr) {
			Get();
			switch (GetWayNode().Data) {
			case 0:
				subExpr.SelectMode = null;
				break;
			case 1:
				Get();
				subExpr.SelectMode = new SQLSubQuerySelectModeAll(SQLContext);
				break;
			case 2:
				Get();
				subExpr.SelectMode = new SQLSubQuerySelectModeDistinct(SQLContext);
				break;
			default:
				throw new Exception("Inadmissible value.");
			}
			selectList(out subExpr.SelectItems);
		}

		/// <summary>
		/// Get consumes token 37. The source list is filled only when Opt11 recorded 1.
		/// </summary>
		public void fromClause(out SQLFromClause fc) {
			fc = new SQLFromClause(SQLContext);
			Get();
			if (GetWayNode().Data == 1) {
				tableSource(fc);
			}
		}

		/// <summary>
		/// Builds a flat OR node only when at least one Iter3 pass happened. For operands a, b and
		/// c joined by two operators, the result is one SQLExpressionOr holding a, b and c. A
		/// single operand comes back unwrapped.
		/// </summary>
		public void expressionLogical(out SQLExpressionItem ei) {
			SQLExpressionOr tmpNewEI = null;
			expressionAnd(out ei);
			while (GetWayNode().Data == 1) {
				Get();
				// The wrapper is created on the first operator, so the operand already parsed into
				// ei becomes its first item.
				if (tmpNewEI == null) {
					tmpNewEI = new SQLExpressionOr(SQLContext);
					tmpNewEI.Add(ei);
				}
				expressionAnd(out ei);
				tmpNewEI.Add(ei);
			}
			if (tmpNewEI != null) {
				ei = tmpNewEI;
			}
		}

		/// <summary>
		/// Two Gets for the tokens 32 and 19 expected by groupByListWayCalc, then one or more
		/// expressions, each further one after a Get for separator 11.
		/// </summary>
		public void groupByList(out SQLGroupByList gbc) {
			gbc = new SQLGroupByList(SQLContext);
			Get();
			Get();
			SQLExpressionItem gb;
			expression(out gb);
			gbc.Add(gb);
			while (GetWayNode().Data == 1) {
				Get();
				expression(out gb);
				gbc.Add(gb);
			}
		}

		/// <summary>
		/// Reads Opt12; on 0 the list stays empty. Inside, each 1 from Iter5 is followed by a Get
		/// for the separator.
		/// </summary>
		public void selectList(out SQLSelectItems selectList) {
			selectList = new SQLSelectItems(SQLContext);
			if (GetWayNode().Data == 1) {
				SQLSelectItem si;
				selectItem(out si);
				selectList.Add(si);
				while (GetWayNode().Data == 1) {
					Get();
					selectItem(out si);
					selectList.Add(si);
				}
			}
		}

		public void selectItem(out SQLSelectItem si) {
			si = null;
			SQLAliasExpression a;
			int WayData = GetWayNode().Data;

			// Cases follow Alt5's branch order.
			switch (WayData) {
			case 0:
				Get();
				si = new SQLSelectItemAllColumns(SQLContext);
				break;
			case 1:
				// Index 1: the alias is parsed first, Get consumes token 34, then the expression
				// is parsed. The alias is attached after the expression.
				a = new SQLAliasEqualsExpression(SQLContext);
				aliasExpression(a);
				Get();
				si = new SQLSelectItemExpression(SQLContext);
				expression(out ((SQLSelectItemExpression)si).Expression);
				((SQLSelectItemExpression)si).Alias = a;
				break;
			case 2:
				// Index 2: a database object, then a Get for token 35, gives an
				// SQLSelectItemAllTableColumns.
				si = new SQLSelectItemAllTableColumns(SQLContext);
				dbObject(out ((SQLSelectItemAllTableColumns)si).DatabaseObject);
				Get();
				break;
			case 3:
				si = new SQLSelectItemExpression(SQLContext);
				expression(out ((SQLSelectItemExpression)si).Expression);
				// The outer test reads Opt13 and the switch reads Alt6. Only Alt6 index 0 consumed
				// a token in the walk, so only that case calls Get.
				if (GetWayNode().Data == 1) {
					a = null;
					switch (GetWayNode().Data) {
					case 0:
						Get();
						a = new SQLAliasExpressionAsAlias(SQLContext);
						break;
					case 1:
						a = new SQLAliasExpressionAlias(SQLContext);
						break;
					default:
						throw new Exception("Inadmissible value.");
					}
					aliasExpression(a);
					((SQLSelectItemExpression)si).Alias = a;
				}
				break;
			default:
				throw new Exception("Inadmissible value.");
			}
		}

		/// <summary>
		/// The Alt7 index picks identifier or string literal. Either token object goes into the
		/// same Alias field.
		/// </summary>
		public void aliasExpression(SQLAliasExpression a) {
			switch (GetWayNode().Data) {
			case 0:
				AstTokenIdentifier i;
				identifier(out i);
				a.Alias = i;
				break;
			case 1:
				AstTokenString s;
				stringLiteral(out s);
				a.Alias = s;
				break;
			default:
				throw new Exception("Inadmissible value.");
			}
		}

		/// <summary>
		/// The three nested tests read Opt14, Opt15 and Opt16 in order, and each Get consumes the
		/// separator 10 after a qualifier. Every part is inserted at position 0, so the parts end
		/// up in reverse reading order. For parts a, b, c the inserts give [a], then [b, a], then
		/// [c, b, a].
		/// </summary>
		public void dbObject(out SQLDatabaseObject o) {
			o = new SQLDatabaseObject(SQLContext);
			AstTokenIdentifier i;
			if (GetWayNode().Data == 1) {
				if (GetWayNode().Data == 1) {
					if (GetWayNode().Data == 1) {
						identifier(out i);
						o.Insert(0 , i);
						Get();
					}
					identifier(out i);
					o.Insert(0 , i);
					Get();
				}
				identifier(out i);
				o.Insert(0 , i);
				Get();
			}
			identifier(out i);
			o.Insert(0 , i);
		}

		/// <summary>
		/// Every source, joined or not, goes into one flat group in reading order. Join kind and
		/// condition are kept on each joined source itself.
		/// </summary>
		public void tableSource(SQLFromGroup fi) {
			SQLFromSource fs;
			subTableSource(out fs);
			fi.Add(fs);
			while (GetWayNode().Data == 1) {
				joinedTable(out fs);
				fi.Add(fs);
			}
		}

		public void subTableSource(out SQLFromSource fs) {
			int WayData = GetWayNode().Data;

			switch (WayData) {
			case 0:
				// Index 0: Get consumes the opening 26, Alt9 chooses a nested group or a
				// sub-select, and the following Get consumes 27. A sub-select always takes an
				// alias, so aliasObject is called without an Opt test.
				Get();
				switch (GetWayNode().Data) {
				case 0:
					fs = new SQLFromGroup(SQLContext);
					tableSource((SQLFromGroup)fs);
					Get();
					break;
				case 1:
					fs = new SQLFromQuery(SQLContext);
					subSelectStatement(out ((SQLFromQuery)fs).SubQuery);
					Get();
					aliasObject(out fs.Alias);
					break;
				default:
					throw new Exception("Inadmissible value.");
				}
				break;
			case 1:
				// Index 1: table function. The two Gets consume the brackets around the
				// parameters, and the alias test reads Opt17.
				fs = new SQLFromFunction(SQLContext);
				dbObject(out ((SQLFromFunction)fs).FromFunction);
				Get();
				functionParametersList(out ((SQLFromFunction)fs).FunctionParameters);
				Get();
				if (GetWayNode().Data == 1) {
					aliasObject(out fs.Alias);
				}
				break;
			case 2:
				// Index 2: plain object. The alias test reads Opt18.
				fs = new SQLFromObject(SQLContext);
				dbObject(out ((SQLFromObject)fs).FromObj);
				if (GetWayNode().Data == 1) {
					aliasObject(out fs.Alias);
				}
				break;
			default:
				throw new Exception("Inadmissible value.");
			}
		}

		public void joinedTable(out SQLFromSource js) {
			SQLJoinKind jk;
			int WayData = GetWayNode().Data;

			switch (WayData) {
			case 0:
				// Index 0: Get consumes separator 11, and JoinKind is set to null for this form.
				Get();
				subTableSource(out js);
				js.JoinKind = null;
				break;
			case 1:
				// Index 1: two Gets for the tokens 38 and 39, then a source with an
				// SQLJoinKindCross and no join condition.
				Get();
				Get();
				subTableSource(out js);
				js.JoinKind = new SQLJoinKindCross(SQLContext);
				break;
			case 2:
				// Index 2: the first switch reads Alt11, the nested ones read Alt12 and Alt13, and
				// the inner test reads Opt19. Alt11 index 1 consumed nothing, yet it still yields
				// an inner join kind.
				jk = null;
				switch (GetWayNode().Data) {
				case 0:
					switch (GetWayNode().Data) {
					case 0:
						Get();
						jk = new SQLJoinKindInner(SQLContext);
						break;
					case 1:
						switch (GetWayNode().Data) {
						case 0:
							Get();
							jk = new SQLJoinKindLeft(SQLContext);
							break;
						case 1:
							Get();
							jk = new SQLJoinKindRight(SQLContext);
							break;
						case 2:
							Get();
							jk = new SQLJoinKindFull(SQLContext);
							break;
						default:
							throw new Exception("Inadmissible value.");
						}
						// Opt19 was taken. The cast throws InvalidCastException unless the left,
						// right or full kind made just above is an SQLJoinKindOuter.
						if (GetWayNode().Data == 1) {
							Get();
							((SQLJoinKindOuter)jk).Outer = true;
						}
						break;
					default:
						throw new Exception("Inadmissible value.");
					}
					break;
				case 1:
					jk = new SQLJoinKindInner(SQLContext);
					break;
				default:
					throw new Exception("Inadmissible value.");
				}
				// Consumes token 39. The switch then reads Alt14: a single source, or an inner
				// join chain wrapped in a new SQLFromGroup.
				Get();
				switch (GetWayNode().Data) {
				case 0:
					subTableSource(out js);
					break;
				case 1:
					js = new SQLFromGroup(SQLContext);
					tableSourceInner((SQLFromGroup)js);
					break;
				default:
					throw new Exception("Inadmissible value.");
				}
				// The kind is set only after the source exists, so in the Alt14 index 1 case the
				// whole group carries it. Get then consumes token 45 before the join condition.
				js.JoinKind = jk;
				Get();
				expressionLogical(out js.JoinOn);
				break;
			default:
				throw new Exception("Inadmissible value.");
			}
		}

		/// <summary>
		/// Alt15 index 0 consumes the token before the name; index 1 does not. The identifier
		/// follows either way.
		/// </summary>
		public void aliasObject(out SQLAliasObjectAlias a) {
			switch (GetWayNode().Data) {
			case 0:
				Get();
				a = new SQLAliasObjectAsAlias(SQLContext);
				break;
			case 1:
				a = new SQLAliasObjectAlias(SQLContext);
				break;
			default:
				throw new Exception("Inadmissible value.");
			}
			identifier(out a.Alias);
		}

		/// <summary>
		/// Reads Opt20; on 0 the list is empty. Each further Iter7 pass starts with a Get for
		/// separator 11.
		/// </summary>
		public void functionParametersList(out AstNodeWithList Parameters) {
			Parameters = new AstNodeWithList(SQLContext);
			if (GetWayNode().Data == 1) {
				SQLExpressionItem fp;
				expression(out fp);
				Parameters.Add(fp);
				while (GetWayNode().Data == 1) {
					Get();
					expression(out fp);
					Parameters.Add(fp);
				}
			}
		}

		/// <summary>
		/// Adds the first source and one mandatory joined table, then any further ones, all into
		/// the group joinedTable passed in.
		/// </summary>
		public void tableSourceInner(SQLFromGroup fi) {
			SQLFromSource fs;
			subTableSource(out fs);
			fi.Add(fs);
			joinedTable(out fs);
			fi.Add(fs);
			while (GetWayNode().Data == 1) {
				joinedTable(out fs);
				fi.Add(fs);
			}
		}

		/// <summary>
		/// Index 0 keeps the token text and marks it unquoted. Indexes 1 to 3 strip the bracket,
		/// double-quote or backquote pair with Helpers.ExtractQuotedIdentifier and mark it quoted;
		/// a bracketed [a]]b] becomes a]b. Index 4 lets keywordAsIdentifier consume the keyword,
		/// then uses its text unquoted.
		/// </summary>
		public void identifier(out AstTokenIdentifier id) {
			int WayData = GetWayNode().Data;

			switch (WayData) {
			case 0:
				Get();
				id = new AstTokenIdentifier(SQLContext, t.val, false);
				break;
			case 1:
				Get();
				id = new AstTokenIdentifier(SQLContext, Helpers.ExtractQuotedIdentifier(t.val, "[", "]"), true);
				break;
			case 2:
				Get();
				id = new AstTokenIdentifier(SQLContext, Helpers.ExtractQuotedIdentifier(t.val, "\"", "\""), true);
				break;
			case 3:
				Get();
				id = new AstTokenIdentifier(SQLContext, Helpers.ExtractQuotedIdentifier(t.val, "`", "`"), true);
				break;
			case 4:
				keywordAsIdentifier();
				id = new AstTokenIdentifier(SQLContext, t.val, false);
				break;
			default:
				throw new Exception("Inadmissible value.");
			}
		}

		/// <summary>
		/// Stores the raw token text. Unlike identifier, no quote stripping happens here.
		/// </summary>
		public void stringLiteral(out AstTokenString sl) {
			Get();
			sl = new AstTokenString(SQLContext, t.val);
		}

		/// <summary>
		/// At least one expression. Each further Iter9 pass is read as a Get for separator 11 plus
		/// another expression.
		/// </summary>
		public void expressionsList(out SQLExpressionList el) {
			el = new SQLExpressionList(SQLContext);
			SQLExpressionItem ei;
			expression(out ei);
			el.Add(ei);
			while (GetWayNode().Data == 1) {
				Get();
				expression(out ei);
				el.Add(ei);
			}
		}

		/// <summary>
		/// Same lazy flat wrapping as expressionLogical, one level lower, using SQLExpressionAnd.
		/// </summary>
		public void expressionAnd(out SQLExpressionItem ei) {
			SQLExpressionAnd tmpNewEI = null;
			expressionNot(out ei);
			while (GetWayNode().Data == 1) {
				Get();
				if (tmpNewEI == null) {
					tmpNewEI = new SQLExpressionAnd(SQLContext);
					tmpNewEI.Add(ei);
				}
				expressionNot(out ei);
				tmpNewEI.Add(ei);
			}
			if (tmpNewEI != null) {
				ei = tmpNewEI;
			}
		}

		/// <summary>
		/// Index 0 consumes the token and recurses before wrapping, so two leading tokens give
		/// SQLExpressionNot(SQLExpressionNot(term)).
		/// </summary>
		public void expressionNot(out SQLExpressionItem ei) {
			switch (GetWayNode().Data) {
			case 0:
				Get();
				expressionNot(out ei);
				ei = new SQLExpressionNot(SQLContext, ei);
				break;
			case 1:
				expressionLogicalTerm(out ei);
				break;
			default:
				throw new Exception("Inadmissible value.");
			}
		}

		/// <summary>
		/// The outer switch reads Alt18. Inside index 1, the first switch reads Alt19 and the
		/// second reads Alt20. Every nested test reads the Opt or Alt that the matching Alt20
		/// branch walked, in the same order.
		/// </summary>
		public void expressionLogicalTerm(out SQLExpressionItem ei) {
			SQLExpressionLikeTemplate el;
			SQLExpressionBetween eb;
			SQLExpressionIn ein;
			SQLOperator o;
			bool not;
			SQLExpressionConstant ec;
			int WayData = GetWayNode().Data;

			switch (WayData) {
			case 0:
				Get();
				expressionLogical(out ei);
				Get();
				ei = new SQLExpressionBrackets(SQLContext, ei);
				break;
			case 1:
				switch (GetWayNode().Data) {
				case 0:
					// Alt19 index 0: the left operand was omitted in non-strict mode and stays
					// null in whichever node is built below.
					ei = null;
					break;
				case 1:
					expression(out ei);
					break;
				default:
					throw new Exception("Inadmissible value.");
				}
				not = false;
				switch (GetWayNode().Data) {
				case 0:
					// Alt20 index 0: the operator node is always "=", whatever the token text was,
					// and the right side is the keyword True or False from Alt21.
					Get(); //=
					o = new SQLOperator(SQLContext, "=");
					ec = new SQLExpressionConstant(SQLContext);
					switch (GetWayNode().Data) {
					case 0:
						Get();
						ec.AddKeyword("True");
						break;
					case 1:
						Get();
						ec.AddKeyword("False");
						break;
					default:
						throw new Exception("Inadmissible value.");
					}
					ei = new SQLExpressionOperatorBinary(SQLContext, ei, o, ec);
					break;
				case 1:
					// Alt20 index 1: the operator text comes from the token. Alt22 then chooses a
					// plain right expression, or a quantified sub-query comparison that replaces
					// ei.
					comparisonOperator(out o);
					switch (GetWayNode().Data) {
					case 0:
						ei = new SQLExpressionOperatorBinary(SQLContext, ei, o);
						expression(out ((SQLExpressionOperatorBinary)ei).RExpression);
						break;
					case 1:
						expressionCompWithSet(ei, o, out ei);
						break;
					default:
						throw new Exception("Inadmissible value.");
					}
					break;
				case 2:
					// Alt20 index 2: Get consumes 51, the optional Get consumes Opt21's 48, and
					// the last Get consumes 52.
					Get();
					if (GetWayNode().Data == 1) {
						Get();
						not = true;
					}
					Get();
					ei = new SQLExpressionIsNull(SQLContext, ei);
					((SQLExpressionIs)ei).HaveNot = not;
					break;
				case 3:
					// Alt20 index 3: the node wraps the left operand before Opt22's optional token
					// is read. Get then consumes 53, and LikeOperator is fixed to Like.
					el = new SQLExpressionLikeTemplate(SQLContext, ei);
					ei = el;
					if (GetWayNode().Data == 1) {
						Get();
						el.HaveNot = true;
					}
					Get();
					el.LikeOperator = "Like";
					expression(out el.Like);
					// Opt23: Get consumes 54 before the escape expression.
					if (GetWayNode().Data == 1) {
						Get();
						expression(out el.Escape);
					}
					break;
				case 4:
					// Alt20 index 4: the left operand is passed to the constructor and also
					// assigned to LExpression. Gets consume 55 before Min and 47 between Min and
					// Max.
					eb = new SQLExpressionBetween(SQLContext, ei);
					eb.LExpression = ei;
					ei = eb;
					if (GetWayNode().Data == 1) {
						Get();
						eb.HaveNot = true;
					}
					Get();
					expression(out eb.Min);
					Get();
					expression(out eb.Max);
					break;
				case 5:
					// Alt20 index 5: optional 48 from Opt25, then Gets for 56 and 26. Alt23 picks
					// a sub-query or a value list, and the final Get consumes 27.
					if (GetWayNode().Data == 1) {
						Get();
						not = true;
					}
					Get();
					Get();
					ein = null;
					switch (GetWayNode().Data) {
					case 0:
						ein = new SQLExpressionInSubQuery(SQLContext, ei);
						subSelectStatement(out ((SQLExpressionInSubQuery)ein).SubQuery);
						break;
					case 1:
						ein = new SQLExpressionInSet(SQLContext, ei);
						expressionsList(out ((SQLExpressionInSet)ein).SetItems);
						break;
					default:
						throw new Exception("Inadmissible value.");
					}
					ein.HaveNot = not;
					ei = ein;
					Get();
					break;
				default:
					throw new Exception("Inadmissible value.");
				}
				break;
			case 2:
				// Alt18 index 2: Gets for 57 and 26, the sub-select, then a Get for 27.
				Get();
				Get();
				ei = new SQLExpressionExists(SQLContext);
				subSelectStatement(out ((SQLExpressionExists)ei).SubQuery);
				Get();
				break;
			default:
				throw new Exception("Inadmissible value.");
			}
		}

		/// <summary>
		/// All nine cases only consume the token; a recorded index outside 0 to 8 throws. The
		/// operator text is read from t after the Get.
		/// </summary>
		public void comparisonOperator(out SQLOperator o) {
			switch (GetWayNode().Data) {
			case 0:
				Get();
				break;
			case 1:
				Get();
				break;
			case 2:
				Get();
				break;
			case 3:
				Get();
				break;
			case 4:
				Get();
				break;
			case 5:
				Get();
				break;
			case 6:
				Get();
				break;
			case 7:
				Get();
				break;
			case 8:
				Get();
				break;
			default:
				throw new Exception("Inadmissible value.");
			}
			o = new SQLOperator(SQLContext, t.val);
		}

		/// <summary>
		/// The Alt25 index gives All, Some or Any. The next Get consumes 26, and another consumes
		/// 27 after the sub-select. CompareType is assigned last, through the
		/// SQLExpressionCompWithSet type.
		/// </summary>
		public void expressionCompWithSet(SQLExpressionItem e, SQLOperator o, out SQLExpressionItem ei) {
			SQLCompareWithSet cws = SQLCompareWithSet.All;
			switch (GetWayNode().Data) {
			case 0:
				Get();
				cws =  SQLCompareWithSet.All;
				break;
			case 1:
				Get();
				cws =  SQLCompareWithSet.Some;
				break;
			case 2:
				Get();
				cws =  SQLCompareWithSet.Any;
				break;
			default:
				throw new Exception("Inadmissible value.");
			}
			Get();
			ei = new SQLExpressionCompWithSubQuery(SQLContext, e, o);
			subSelectStatement(out ((SQLExpressionCompWithSubQuery)ei).SubQuery);
			Get();
			((SQLExpressionCompWithSet)ei).CompareType = cws;
		}

		/// <summary>
		/// Left-associative. Each pass makes the tree so far the left operand of a new binary node,
		/// so x op1 y op2 z gives ((x op1 y) op2 z). The inner switch reads Alt26, and the operator
		/// text comes from the consumed token.
		/// </summary>
		public void expressionAdd(out SQLExpressionItem ei) {
			expressionFactor(out ei);
			while (GetWayNode().Data == 1) {
				switch (GetWayNode().Data) {
				case 0:
					Get();
					break;
				case 1:
					Get();
					break;
				case 2:
					Get();
					break;
				default:
					throw new Exception("Inadmissible value.");
				}
				SQLOperator o = new SQLOperator(SQLContext, t.val);
				ei = new SQLExpressionOperatorBinary(SQLContext, ei, o);
				expressionFactor(out ((SQLExpressionOperatorBinary)ei).RExpression);
			}
		}

		/// <summary>
		/// Same left nesting, with Alt27 operators and unary operands. expressionAdd calls this
		/// once per operand, so for x A y M z, with A from Iter11 and M from Iter12, the tree is x
		/// A (y M z).
		/// </summary>
		public void expressionFactor(out SQLExpressionItem ei) {
			expressionUnary(out ei);
			while (GetWayNode().Data == 1) {
				switch (GetWayNode().Data) {
				case 0:
					Get();
					break;
				case 1:
					Get();
					break;
				case 2:
					Get();
					break;
				default:
					throw new Exception("Inadmissible value.");
				}
				SQLOperator o = new SQLOperator(SQLContext, t.val);
				ei = new SQLExpressionOperatorBinary(SQLContext, ei, o);
				expressionUnary(out ((SQLExpressionOperatorBinary)ei).RExpression);
			}
		}

		/// <summary>
		/// Index 0 reads Alt29, builds a prefix node from the token text and recurses into its
		/// LExpression. Two prefix operators p and q before x therefore give p(q(x)).
		/// </summary>
		public void expressionUnary(out SQLExpressionItem ei) {
			int WayData = GetWayNode().Data;

			switch (WayData) {
			case 0:
				switch (GetWayNode().Data) {
				case 0:
					Get();
					break;
				case 1:
					Get();
					break;
				case 2:
					Get();
					break;
				default:
					throw new Exception("Inadmissible value.");
				}
				ei = new SQLExpressionOperatorPrefix(SQLContext, t.val);
				expressionUnary(out ((SQLExpressionExpressionItem)ei).LExpression);
				break;
			case 1:
				expressionTerm(out ei);
				break;
			default:
				throw new Exception("Inadmissible value.");
			}
		}

		/// <summary>
		/// Cases follow Alt30's branch order.
		/// </summary>
		public void expressionTerm(out SQLExpressionItem ei) {
			AstTokenIdentifier i;
			int WayData = GetWayNode().Data;

			switch (WayData) {
			case 0:
				// Index 0: Gets consume 26 and 27 around the expression, which is kept as
				// SQLExpressionBrackets.
				Get();
				expression(out ei);
				Get();
				ei = new SQLExpressionBrackets(SQLContext, ei);
				break;
			case 1:
				constant(out ei);
				break;
			case 2:
				ei = new SQLExpressionColumn(SQLContext);
				dbColumn(out ((SQLExpressionColumn)ei).Column);
				break;
			case 3:
				SQLAggregateFunction(out ei);
				break;
			case 4:
				ei = new SQLExpressionFunction(SQLContext);
				SQLfunction(out ((SQLExpressionFunction)ei).SQLFunction);
				break;
			case 5:
				// Index 5: Gets consume 26 and 27 around a sub-select used as a value.
				ei = new SQLExpressionSelect(SQLContext);
				Get();
				subSelectStatement(out ((SQLExpressionSelect)ei).SubQuery);
				Get();
				break;
			case 6:
				caseFunction(out ei);
				break;
			case 7:
				castFunction(out ei);
				break;
			case 8:
				// Indexes 8 to 10 build parameters whose symbol text is fixed in code. After index
				// 8 the name is an optional number (Opt26). After 9 and 10 it is an identifier or
				// a number (Alt31, Alt32).
				Get();
				ei = new SQLExpressionParameter(SQLContext);
				((SQLExpressionParameter)ei).Symbol = new AstTokenSymbol(SQLContext, "?");
				if (GetWayNode().Data == 1) {
					Get();
					((SQLExpressionParameter)ei).Name = new AstTokenNumber(SQLContext, t.val);
				}
				break;
			case 9:
				Get();
				ei = new SQLExpressionParameter(SQLContext);
				((SQLExpressionParameter)ei).Symbol = new AstTokenSymbol(SQLContext, ":");
				switch (GetWayNode().Data) {
				case 0:
					identifier(out i);
					((SQLExpressionParameter)ei).Name =  i;
					break;
				case 1:
					Get();
					((SQLExpressionParameter)ei).Name = new AstTokenNumber(SQLContext, t.val);
					break;
				default:
					throw new Exception("Inadmissible value.");
				}
				break;
			case 10:
				Get();
				ei = new SQLExpressionParameter(SQLContext);
				((SQLExpressionParameter)ei).Symbol = new AstTokenSymbol(SQLContext, "@");
				switch (GetWayNode().Data) {
				case 0:
					identifier(out i);
					((SQLExpressionParameter)ei).Name =  i;
					break;
				case 1:
					Get();
					((SQLExpressionParameter)ei).Name = new AstTokenNumber(SQLContext, t.val);
					break;
				default:
					throw new Exception("Inadmissible value.");
				}
				break;
			default:
				throw new Exception("Inadmissible value.");
			}
		}

		/// <summary>
		/// Indexes match Alt33. Three numeric token kinds all go through AddNumber with their raw
		/// text. Index 3 goes through stringLiteral, index 5 is added with AddString from the raw
		/// text, and the rest become fixed keywords.
		/// </summary>
		public void constant(out SQLExpressionItem ei) {
			ei = new SQLExpressionConstant(SQLContext);
			switch (GetWayNode().Data) {
			case 0:
				Get();
				((SQLExpressionConstant)ei).AddNumber(t.val);
				break;
			case 1:
				Get();
				((SQLExpressionConstant)ei).AddNumber(t.val);
				break;
			case 2:
				Get();
				((SQLExpressionConstant)ei).AddKeyword("Null");
				break;
			case 3:
				AstTokenString s;
				stringLiteral(out s);
				((SQLExpressionConstant)ei).Add(s);
				break;
			case 4:
				Get();
				((SQLExpressionConstant)ei).AddNumber(t.val);
				break;
			case 5:
				Get();
				((SQLExpressionConstant)ei).AddString(t.val);
				break;
			case 6:
				Get();
				((SQLExpressionConstant)ei).AddKeyword("Current_TimeStamp");
				break;
			case 7:
				Get();
				((SQLExpressionConstant)ei).AddKeyword("Current_User");
				break;
			case 8:
				Get();
				((SQLExpressionConstant)ei).AddKeyword("Session_User");
				break;
			case 9:
				Get();
				((SQLExpressionConstant)ei).AddKeyword("System_User");
				break;
			default:
				throw new Exception("Inadmissible value.");
			}
		}

		/// <summary>
		/// Like dbObject, but with four nested tests for Opt27 to Opt30, so up to five parts. Each
		/// insert at position 0 leaves the parts in reverse reading order, and each Get consumes
		/// separator 10.
		/// </summary>
		public void dbColumn(out SQLObjectColumn c) {
			c = new SQLObjectColumn(SQLContext);
			AstTokenIdentifier i;
			if (GetWayNode().Data == 1) {
				if (GetWayNode().Data == 1) {
					if (GetWayNode().Data == 1) {
						if (GetWayNode().Data == 1) {
							identifier(out i);
							c.Insert(0 , i);
							Get();
						}
						identifier(out i);
						c.Insert(0 , i);
						Get();
					}
					identifier(out i);
					c.Insert(0 , i);
					Get();
				}
				identifier(out i);
				c.Insert(0 , i);
				Get();
			}
			identifier(out i);
			c.Insert(0 , i);
		}

		public void SQLAggregateFunction(out SQLExpressionItem ei) {
		  SQLExpressionAggregate ea;
		  SQLQualifiedName qn;
			int WayData = GetWayNode().Data;

			switch (WayData) {
			case 0:
				// Index 0: the Alt35 switch consumes the name token, and its text becomes a
				// one-part SQLQualifiedName. The next Get consumes 26.
				switch (GetWayNode().Data) {
				case 0:
					Get();
					break;
				case 1:
					Get();
					break;
				case 2:
					Get();
					break;
				case 3:
					Get();
					break;
				default:
					throw new Exception("Inadmissible value.");
				}
				qn = new SQLQualifiedName(SQLContext);
				qn.Add(new AstTokenIdentifier(SQLContext, t.val, false));
				ea = new SQLExpressionAggregate(SQLContext);
				ei = ea;
				ea.FuncName = qn;
				Get();
				// Alt36: index 0 takes nothing, index 1 consumes its token without changing the
				// node, and index 2 sets Distinct. The final Get consumes 27.
				switch (GetWayNode().Data) {
				case 0:
					break;
				case 1:
					Get();
					break;
				case 2:
					Get();
					ea.Prefix = SQLAggregateParamPrefix.Distinct;
					break;
				default:
					throw new Exception("Inadmissible value.");
				}
				expression(out ea.Param);
				Get();
				break;
			case 1:
				// Index 1: Get consumes 16, its text becomes the name, and the next Get consumes
				// 26.
				Get();
				qn = new SQLQualifiedName(SQLContext);
				qn.Add(new AstTokenIdentifier(SQLContext, t.val, false));
				Get();
				switch (GetWayNode().Data) {
				case 0:
					// Alt37 index 0: token 33 alone, so Param is never assigned.
					Get();
					ea = new SQLExpressionAggregate(SQLContext);
					ei = ea;
					ea.FuncName = qn;
					break;
				case 1:
					// Alt37 index 1: the inner switch reads Alt38, which has the same meaning as
					// Alt36.
					ea = new SQLExpressionAggregate(SQLContext);
					ei = ea;
					ea.FuncName = qn;
					switch (GetWayNode().Data) {
					case 0:
						break;
					case 1:
						Get();
						break;
					case 2:
						Get();
						ea.Prefix = SQLAggregateParamPrefix.Distinct;
						break;
					default:
						throw new Exception("Inadmissible value.");
					}
					expression(out ea.Param);
					break;
				default:
					throw new Exception("Inadmissible value.");
				}
				Get();
				break;
			default:
				throw new Exception("Inadmissible value.");
			}
		}

		public void SQLfunction(out SQLFunction func) {
		  SQLExpressionItem fp;
			int WayData = GetWayNode().Data;

			switch (WayData) {
			case 0:
				// Index 0: the name comes from Alt40, then Gets consume the brackets around the
				// parameter list.
				func = new SQLFunction(SQLContext);
				switch (GetWayNode().Data) {
				case 0:
					dbObject(out func.FunctionName);
					break;
				case 1:
					builtinFunctionName(out func.FunctionName);
					break;
				default:
					throw new Exception("Inadmissible value.");
				}
				Get();
				functionParametersList(out func.FunctionParameters);
				Get();
				break;
			case 1:
				// Index 1: Gets consume 105 and 26. The first expression is added, Get consumes
				// 37, the second expression is added, and Opt31's third part (after its own Get
				// for 106) is added before the closing Get for 27. The node holds two or three
				// parameters.
				Get();
				Get();
				expression(out fp);
				func = new SQLFunctionSubString(SQLContext);
				func.FunctionParameters = new AstNodeWithList(SQLContext);
				func.FunctionParameters.Add(fp);
				Get();
				expression(out fp);
				func.FunctionParameters.Add(fp);
				if (GetWayNode().Data == 1) {
					Get();
					expression(out fp);
					func.FunctionParameters.Add(fp);
				}
				Get();
				break;
			default:
				throw new Exception("Inadmissible value.");
			}
		}

		/// <summary>
		/// Get consumes 74, then Alt41's index picks the operand form or the searched form. Each
		/// pair creates and adds its SQLCaseFunctionItem before test and result are parsed, with
		/// Gets for 75 and 76 between them. The loops read Iter13 or Iter14. Opt32 decides the else
		/// part, and the final Get consumes 78.
		/// </summary>
		public void caseFunction(out SQLExpressionItem ei) {
		  SQLExpressionCaseFunction ecf = new SQLExpressionCaseFunction(SQLContext);
		  SQLCaseFunctionItem cfi;
			ei = ecf;
			Get();
			switch (GetWayNode().Data) {
			case 0:
				expression(out ecf.Value);
				cfi = new SQLCaseFunctionItem(SQLContext);
				ecf.Add(cfi);
				Get();
				expression(out cfi.Test);
				Get();
				expression(out cfi.Result);
				while (GetWayNode().Data == 1) {
					cfi = new SQLCaseFunctionItem(SQLContext);
					ecf.Add(cfi);
					Get();
					expression(out cfi.Test);
					Get();
					expression(out cfi.Result);
				}
				break;
			case 1:
				cfi = new SQLCaseFunctionItem(SQLContext);
				ecf.Add(cfi);
				Get();
				expressionLogical(out cfi.Test);
				Get();
				expression(out cfi.Result);
				while (GetWayNode().Data == 1) {
					cfi = new SQLCaseFunctionItem(SQLContext);
					ecf.Add(cfi);
					Get();
					expressionLogical(out cfi.Test);
					Get();
					expression(out cfi.Result);
				}
				break;
			default:
				throw new Exception("Inadmissible value.");
			}
			if (GetWayNode().Data == 1) {
				Get();
				expression(out ecf.ElseExpression);
			}
			Get();
		}

		/// <summary>
		/// Gets for 104 and 26, the expression, a Get for 36, the target type through SQLType, then
		/// a Get for 27.
		/// </summary>
		public void castFunction(out SQLExpressionItem ei) {
		  SQLExpressionCast ec = new SQLExpressionCast(SQLContext);
			ei = ec;
			Get();
			Get();
			expression(out ec.LExpression);
			Get();
			this.SQLType(out ec.CastToType);
			Get();
		}

		/// <summary>
		/// Indexes follow Alt42. The keyword text is fixed, not taken from the token.
		/// </summary>
		public void nonSecondDatetimeField(out AstTokenKeyword kw) {
			switch (GetWayNode().Data) {
			case 0:
				Get();
				kw = new AstTokenKeyword(SQLContext, "Year");
				break;
			case 1:
				Get();
				kw = new AstTokenKeyword(SQLContext, "Month");
				break;
			case 2:
				Get();
				kw = new AstTokenKeyword(SQLContext, "Day");
				break;
			case 3:
				Get();
				kw = new AstTokenKeyword(SQLContext, "Hour");
				break;
			case 4:
				Get();
				kw = new AstTokenKeyword(SQLContext, "Minute");
				break;
			default:
				throw new Exception("Inadmissible value.");
			}
		}

		public void SQLTypeUser(out SQLType t) {
			t = new SQLTypeUser(SQLContext);
			qualifiedName(out ((SQLTypeUser)t).TypeName);
		}

		/// <summary>
		/// Reads one 1 per Iter15 pass. Each qualifier is parsed, its separator consumed, then it
		/// is inserted at position 0, and so is the last identifier. Parts a, b, c end up as [c, b,
		/// a].
		/// </summary>
		public void qualifiedName(out SQLQualifiedName qn) {
			qn = new SQLQualifiedName(SQLContext);
		  AstTokenIdentifier i;
			while (GetWayNode().Data == 1) {
				identifier(out i);
				Get();
				qn.Insert(0 , i);
			}
			identifier(out i);
			qn.Insert(0 , i);
		}

		/// <summary>
		/// Index 0 of Alt43 gives a user type. Otherwise an SQLTypeStandard collects keyword,
		/// symbol and number tokens in one AstNodeWithList. The second switch reads Alt44, and each
		/// group's inner switches and tests follow its Alt and Opt walks in order.
		/// </summary>
		public void SQLType(out SQLType st) {
		  SQLTypeStandard ts;
		  AstNodeWithList my_l;
			int WayData = GetWayNode().Data;

			switch (WayData) {
			case 0:
				this.SQLTypeUser(out st);
				break;
			case 1:
				ts = new SQLTypeStandard(SQLContext);
				my_l = new AstNodeWithList(SQLContext);
				ts.Tokens = my_l;
				st = ts;
				switch (GetWayNode().Data) {
				case 0:
					switch (GetWayNode().Data) {
					case 0:
						Get();
						my_l.AddKeyword("Int");
						break;
					case 1:
						Get();
						my_l.AddKeyword("Integer");
						break;
					case 2:
						Get();
						my_l.AddKeyword("SmallInt");
						break;
					case 3:
						Get();
						my_l.AddKeyword("Real");
						break;
					case 4:
						// Two Gets for the two tokens of Alt45 branch 4.
						Get();
						Get();
						my_l.AddKeyword("Double");
						my_l.AddKeyword("Precision", true);
						break;
					case 5:
						Get();
						my_l.AddKeyword("Date");
						break;
					default:
						throw new Exception("Inadmissible value.");
					}
					break;
				case 1:
					switch (GetWayNode().Data) {
					case 0:
						// Opt33: the leading token is recorded as National followed by a space.
						if (GetWayNode().Data == 1) {
							Get();
							my_l.AddKeyword("National");
							my_l.AddSpace();
						}
						switch (GetWayNode().Data) {
						case 0:
							Get();
							my_l.AddKeyword("Char");
							break;
						case 1:
							Get();
							my_l.AddKeyword("Character");
							break;
						default:
							throw new Exception("Inadmissible value.");
						}
						if (GetWayNode().Data == 1) {
							Get();
							my_l.AddKeyword("Varying", true);
						}
						break;
					case 1:
						Get();
						my_l.AddKeyword("VarChar");
						break;
					case 2:
						Get();
						my_l.AddKeyword("NChar");
						if (GetWayNode().Data == 1) {
							Get();
							my_l.AddKeyword("Varying", true);
						}
						break;
					case 3:
						Get();
						my_l.AddKeyword("Bit");
						if (GetWayNode().Data == 1) {
							Get();
							my_l.AddKeyword("Varying", true);
						}
						break;
					case 4:
						Get();
						my_l.AddKeyword("Float");
						break;
					default:
						throw new Exception("Inadmissible value.");
					}
					// Reads Opt37 after any character-type branch. The first Get consumes 26 and
					// the second the number, whose text AddNumber stores. The closing Get consumes
					// 27, while the list gets fixed bracket symbols.
					if (GetWayNode().Data == 1) {
						Get();
						Get();
						my_l.AddSymbol("(");
						my_l.AddNumber(t.val);
						my_l.AddSymbol(")");
						Get();
					}
					break;
				case 2:
					switch (GetWayNode().Data) {
					case 0:
						Get();
						my_l.AddKeyword("Decimal");
						break;
					case 1:
						Get();
						my_l.AddKeyword("Dec");
						break;
					case 2:
						Get();
						my_l.AddKeyword("Numeric");
						break;
					default:
						throw new Exception("Inadmissible value.");
					}
					// Opt38's precision works as above. Opt39's optional separator and second
					// number are recorded as a comma and the scale.
					if (GetWayNode().Data == 1) {
						Get();
						Get();
						my_l.AddSymbol("(");
						my_l.AddNumber(t.val);
						if (GetWayNode().Data == 1) {
							Get();
							Get();
							my_l.AddSymbol(",");
							my_l.AddNumber(t.val);
						}
						my_l.AddSymbol(")");
						Get();
					}
					break;
				case 3:
					switch (GetWayNode().Data) {
					case 0:
						Get();
						my_l.AddKeyword("Time");
						break;
					case 1:
						Get();
						my_l.AddKeyword("TimeStamp");
						break;
					default:
						throw new Exception("Inadmissible value.");
					}
					// Opt40's precision, then Opt41's three-token suffix consumed with three Gets.
					if (GetWayNode().Data == 1) {
						Get();
						Get();
						my_l.AddSymbol("(");
						my_l.AddNumber(t.val);
						my_l.AddSymbol(")");
						Get();
					}
					if (GetWayNode().Data == 1) {
						Get();
						Get();
						Get();
						my_l.AddKeyword("With", true);
						my_l.AddKeyword("Time", true);
						my_l.AddKeyword("Zone", true);
					}
					break;
				case 4:
					// Get consumes 101. Alt50 then picks either two fields around a Get for token
					// 102, recorded as To, or a single field.
					Get();
					my_l.AddKeyword("Interval");
					my_l.AddSpace();
					switch (GetWayNode().Data) {
					case 0:
						startField(my_l);
						Get();
						my_l.AddSpace();
						my_l.AddKeyword("To", true);
						my_l.AddSpace();
						endField(my_l);
						break;
					case 1:
						singleDatetimeField(my_l);
						break;
					default:
						throw new Exception("Inadmissible value.");
					}
					break;
				default:
					throw new Exception("Inadmissible value.");
				}
				break;
			default:
				throw new Exception("Inadmissible value.");
			}
		}

		/// <summary>
		/// Adds the field keyword. When Opt42 recorded 1 it also adds a bracketed precision, built
		/// the same way as a type length.
		/// </summary>
		public void startField(AstNodeWithList l) {
		  AstTokenKeyword k;
			nonSecondDatetimeField(out k);
			l.Add(k);
			if (GetWayNode().Data == 1) {
				Get();
				Get();
				l.AddSymbol("(");
				l.AddNumber(t.val);
				l.AddSymbol(")");
				Get();
			}
		}

		/// <summary>
		/// Alt51: a non-second field, or a Get for 103 recorded as Second with an optional
		/// precision from Opt43.
		/// </summary>
		public void endField(AstNodeWithList l) {
			switch (GetWayNode().Data) {
			case 0:
			  AstTokenKeyword k;
				nonSecondDatetimeField(out k);
				l.Add(k);
				break;
			case 1:
				Get();
				l.AddKeyword("Second");
				if (GetWayNode().Data == 1) {
					Get();
					Get();
					l.AddSymbol("(");
					l.AddNumber(t.val);
					l.AddSymbol(")");
					Get();
				}
				break;
			default:
				throw new Exception("Inadmissible value.");
			}
		}

		/// <summary>
		/// Alt52: a non-second field with Opt44's precision, or Second with Opt45's precision and
		/// Opt46's fraction, giving Second ( p , f ) when both are present.
		/// </summary>
		public void singleDatetimeField(AstNodeWithList l) {
			switch (GetWayNode().Data) {
			case 0:
			  AstTokenKeyword k;
				nonSecondDatetimeField(out k);
				l.Add(k);
				if (GetWayNode().Data == 1) {
					Get();
					Get();
					l.AddSymbol("(");
					l.AddNumber(t.val);
					l.AddSymbol(")");
					Get();
				}
				break;
			case 1:
				Get();
				l.AddKeyword("Second");
				if (GetWayNode().Data == 1) {
					Get();
					Get();
					l.AddSymbol("(");
					l.AddNumber(t.val);
					if (GetWayNode().Data == 1) {
						Get();
						Get();
						l.AddSymbol(",");
						l.AddNumber(t.val);
					}
					l.AddSymbol(")");
					Get();
				}
				break;
			default:
				throw new Exception("Inadmissible value.");
			}
		}

		/// <summary>
		/// Indexes follow Alt53. Each case consumes the token and records a fixed builtin name, not
		/// the token text.
		/// </summary>
		public void builtinFunctionName(out SQLDatabaseObject qn) {
			qn = new SQLDatabaseObject(SQLContext);
			switch (GetWayNode().Data) {
			case 0:
				Get();
				qn.AddBuiltin("Position");
				break;
			case 1:
				Get();
				qn.AddBuiltin("Char_Length");
				break;
			case 2:
				Get();
				qn.AddBuiltin("Character_Length");
				break;
			case 3:
				Get();
				qn.AddBuiltin("Octet_Length");
				break;
			case 4:
				Get();
				qn.AddBuiltin("Bit_Length");
				break;
			case 5:
				Get();
				qn.AddBuiltin("Extract");
				break;
			case 6:
				Get();
				qn.AddBuiltin("SubString");
				break;
			case 7:
				Get();
				qn.AddBuiltin("Upper");
				break;
			case 8:
				Get();
				qn.AddBuiltin("Lower");
				break;
			case 9:
				Get();
				qn.AddBuiltin("Convert");
				break;
			case 10:
				Get();
				qn.AddBuiltin("Translate");
				break;
			case 11:
				Get();
				qn.AddBuiltin("Trim");
				break;
			case 12:
				Get();
				qn.AddBuiltin("Current_Time");
				break;
			case 13:
				Get();
				qn.AddBuiltin("Current_Timestamp");
				break;
			case 14:
				Get();
				qn.AddBuiltin("NullIf");
				break;
			case 15:
				Get();
				qn.AddBuiltin("Coalesce");
				break;
			default:
				throw new Exception("Inadmissible value.");
			}
		}

		/// <summary>
		/// Consumes one of Alt54's seven keyword tokens. identifier then reads the text from t.
		/// </summary>
		public void keywordAsIdentifier() {
			switch (GetWayNode().Data) {
			case 0:
				Get();
				break;
			case 1:
				Get();
				break;
			case 2:
				Get();
				break;
			case 3:
				Get();
				break;
			case 4:
				Get();
				break;
			case 5:
				Get();
				break;
			case 6:
				Get();
				break;
			default:
				throw new Exception("Inadmissible value.");
			}
		}

		#region IParser Members

		/// <summary>
		/// Each entry point pairs a walk with the build of the same rule, so the choices the build
		/// reads come from the matching walk. This one walks selectStatementWayCalc, not
		/// UniversalWayCalc, so Opt1's trailing token is not part of it.
		/// </summary>
		public override void ParseSelectWayCalc(WayPointList ways) {
			this.selectStatementWayCalc(ways);
		}

		public override SQLSelectStatement ParseSelect() {
			SQLSelectStatement stmt;
			this.selectStatement(out stmt);
			return stmt;
		}

		/// <summary>
		/// Walks a database object of up to four parts, the rule ParseObjectName builds.
		/// </summary>
		public override void ParseObjectNameWayCalc(WayPointList ways) {
			this.dbObjectWayCalc(ways);
		}

        public override SQLDatabaseObject ParseObjectName()
        {
            SQLDatabaseObject o;
            this.dbObject(out o);
            return o;
        }

		public override void ParseExpressionWayCalc(WayPointList ways) {
			this.expressionWayCalc(ways);
		}

        public override SQLExpressionItem ParseExpression()
        {
            SQLExpressionItem ei;
            this.expression(out ei);
            return ei;
        }

		public override void ParseSelectItemWayCalc(WayPointList ways) {
			this.selectItemWayCalc(ways);
		}

        public override SQLSelectItem ParseSelectItem()
        {
            SQLSelectItem si;
            this.selectItem(out si);
            return si;
        }

		public override void ParseLogicalExpressionWayCalc(WayPointList ways) {
			this.expressionLogicalWayCalc(ways);
		}

        public override SQLExpressionItem ParseLogicalExpression()
        {
            SQLExpressionItem ei;
            this.expressionLogical(out ei);
            return ei;
        }

		/// <summary>
		/// Walks one table source only. Joins after it belong to tableSource, which this entry
		/// point does not reach.
		/// </summary>
		public override void ParseFromSourceWayCalc(WayPointList ways) {
			this.subTableSourceWayCalc(ways);
		}

        public override SQLFromSource ParseFromSource()
        {
            SQLFromSource fs;
            this.subTableSource(out fs);
            return fs;
        }

		public override void ParseIdentifierWayCalc(WayPointList ways) {
			this.identifierWayCalc(ways);
		}

        public override AstTokenIdentifier ParseIdentifier()
        {
            AstTokenIdentifier i;
            this.identifier(out i);
            return i;
        }

		#endregion
	}
}
