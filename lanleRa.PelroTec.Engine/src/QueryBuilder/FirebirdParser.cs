/*
 * Parses Firebird SELECT text in two passes over one token stream. The WayCalc methods, with the
 * numbered Opt, Alt and Iter helpers for each optional part, choice and repetition, carry a list
 * of parallel parse paths through every branch the lookahead allows, and record on each path the
 * index of the branch it took with AddWayNode. The parse methods then replay one recorded path:
 * each GetWayNode() call returns the next recorded index, Get() consumes tokens without checking
 * them again, and the results become SQL syntax-tree nodes. Every parse method must therefore read
 * way nodes in exactly the order and number its WayCalc twin wrote them, or every later choice is
 * misread. The overrides at the end pair a WayCalc entry point with its parse entry point, while
 * ServerVersion and fStrictLogicalExpressions switch some branches on or off.
 */
using System;
using System.Linq;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	/// <summary>
	/// Синтаксический анализатор-парсер SQL-запросов
	/// </summary>
	internal partial class FirebirdParser : BaseParser
	{
		/// <summary>
		/// Scanner and context go straight to BaseParser; this class adds only the Firebird grammar
		/// on top of it.
		/// </summary>
		public FirebirdParser(BaseScanner scanner, BaseSQLContext sqlContext) : base(scanner, sqlContext)
		{
		}

		/* WayCalc procedure for Опция №1 */

		protected void Opt1(WayPointList ends)
		{
			// Optional part, in the form most Opt methods share: paths that skip the part are
			// marked 0, paths that take it are marked 1, and both sets leave in ends so that later
			// tokens decide between them. Here the part is the trailing semicolon that
			// FirebirdWayCalc allows after the statement and Firebird() reads back. An empty list
			// means every path has already failed, so there is nothing to extend.
			if (ends.Count == 0) { return; };
			
			// Scratch lists come from WayPointListCache and go back in the finally block, so the
			// pool gets them back even when a nested WayCalc call throws.
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				// oldstep keeps a copy of the incoming paths for the skip branch, while ends
				// itself is carried forward through the taken branch.
				oldstep.CopyFrom(ends);

				// Опция через дополнительный выбор - чтобы не захламлять, опять добавляем ноду упрощения
				AddWayNode(oldstep,0);
				
				// Only paths whose next token is a semicolon can take the option. They get the 1
				// mark before the token is expected, which matches Firebird() reading the mark
				// first and then calling Get.
				if (CheckLAToken(ends, (int)TokenKind.SEMICOLON)) {
					AddWayNode(ends, 1);
					Expect(ends, (int)TokenKind.SEMICOLON); };
				
				// ends now holds the taken paths together with the skip paths. For input ending in
				// ';', both the path that consumed it and the path that stopped before it come out
				// of this step.
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Опция №2 */

		protected void Opt2(WayPointList ends)
		{
			// Optional WITH clause in a second Opt form: the skip path gets its 0 mark only when
			// the next token is what must follow the option, here SELECT, while the taken path
			// needs WITH. selectStatement reads this mark before anything else.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.CopyFrom(ends);

				if (CheckLAToken(oldstep, (int)TokenKind.K_SELECT)) {
					AddWayNode(oldstep,0); };

				// The 1 mark goes in before withClauseWayCalc records nodes of its own, because
				// withClause is called only after selectStatement has read this flag.
				if (CheckLAToken(ends, (int)TokenKind.K_WITH)) {
					AddWayNode(ends, 1);
					withClauseWayCalc(ends); };
				
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Опция №3 */

		protected void Opt3(WayPointList ends)
		{
			// ORDER BY placed after the whole query expression, so it follows the last UNION
			// member instead of belonging to one of them; selectStatement reads this mark right
			// after queryExpression.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.CopyFrom(ends);

				// Опция через дополнительный выбор - чтобы не захламлять, опять добавляем ноду упрощения
				AddWayNode(oldstep,0);

				if (CheckLAToken(ends, (int)TokenKind.K_ORDER)) {
					AddWayNode(ends, 1);
					orderByClauseWayCalc(ends); };
				
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Опция №4 */

		protected void Opt4(WayPointList ends)
		{
			// Optional FOR UPDATE clause; on the parse side it is stored on the Firebird statement
			// extender, not on the statement itself.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.CopyFrom(ends);

				// Опция через дополнительный выбор - чтобы не захламлять, опять добавляем ноду упрощения
				AddWayNode(oldstep,0);

				if (CheckLAToken(ends, (int)TokenKind.K_FOR)) {
					AddWayNode(ends, 1);
					forUpdateClauseWayCalc(ends); };
				
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Опция №5 */

		protected void Opt5(WayPointList ends)
		{
			// Optional semicolon that ends selectStatement; the parse side consumes it with Get
			// and keeps nothing of it.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.CopyFrom(ends);

				// Опция через дополнительный выбор - чтобы не захламлять, опять добавляем ноду упрощения
				AddWayNode(oldstep,0);

				if (CheckLAToken(ends, (int)TokenKind.SEMICOLON)) {
					AddWayNode(ends, 1);
					Expect(ends, (int)TokenKind.SEMICOLON); };
				
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Опция №6 */

		protected void Opt6(WayPointList ends)
		{
			// Optional RECURSIVE after WITH. The skip mark is added only when the next token can
			// start the first item's name: IDENT, a quoted identifier, or one of the keywords that
			// identifierWayCalc also accepts as a name.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.CopyFrom(ends);

				if (CheckLAToken(oldstep, (int)TokenKind.K_SUM,(int)TokenKind.K_MAX,(int)TokenKind.K_TRUE,(int)TokenKind.K_AVG,(int)TokenKind.K_MIN,(int)TokenKind.IDENT,(int)TokenKind.K_FALSE,(int)TokenKind.K_COUNT,(int)TokenKind.QUOTIDENT)) {
					AddWayNode(oldstep,0); };

				if (CheckLAToken(ends, (int)TokenKind.K_RECURSIVE)) {
					AddWayNode(ends, 1);
					Expect(ends, (int)TokenKind.K_RECURSIVE); };
				
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Итерация №1 */

		protected void Iter1(WayPointList ends)
		{
			// Repetition, in the form all Iter methods share: each path may stop (mark 0) or go
			// round again (mark 1, then separator and item) any number of times. Here the repeated
			// part is ', withClauseItem' after the first WITH item, read back by the while loop in
			// withClause.
			if (ends.Count == 0) { return; };

			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try
			{
				// The incoming paths are saved as exits marked 0 before any round, so zero further
				// items is always one of the outcomes.
				oldstep.CopyFrom(ends);
				AddWayNode(oldstep,0);

				// The loop stops only when ends is empty, so it relies on the lookahead test and
				// the nested WayCalc calls dropping paths that cannot go on; paths that could have
				// stopped are already saved in oldstep.
				do
				{
					if (CheckLAToken(ends, (int)TokenKind.COMMA)) {
						AddWayNode(ends,1);
						Expect(ends, (int)TokenKind.COMMA);
						withClauseItemWayCalc(ends);
						// After each completed round, a copy of the surviving paths marked 0 joins
						// oldstep as a further exit. For 'WITH a AS (...), b AS (...) SELECT', the
						// path that goes on to SELECT carries the marks 1 then 0.
						ListAddWithWayNode(oldstep, ends, 0); }
				}
				while(ends.Count != 0);

				// The result is every exit point gathered in oldstep; the paths that were still
				// looping have all died by this point.
				ends.MoveFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Итерация №2 */

		protected void Iter2(WayPointList ends)
		{
			// Repeated 'UNION [ALL] query' after the first query specification; queryExpression
			// reads one 1 per UNION and a final 0.
			if (ends.Count == 0) { return; };

			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try
			{
				oldstep.CopyFrom(ends);
				AddWayNode(oldstep,0);

				do
				{
					if (CheckLAToken(ends, (int)TokenKind.K_UNION)) {
						AddWayNode(ends,1);
						Expect(ends, (int)TokenKind.K_UNION);
						// Opt7 records its ALL mark before the next query's own nodes, in the
						// order queryExpression reads them.
						Opt7(ends);
						subQueryExpressionWayCalc(ends);
						ListAddWithWayNode(oldstep, ends, 0); }
				}
				while(ends.Count != 0);

				ends.MoveFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Опция №7 */

		protected void Opt7(WayPointList ends)
		{
			// Optional ALL after UNION; the skip mark is added only when SELECT follows directly.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.CopyFrom(ends);

				if (CheckLAToken(oldstep, (int)TokenKind.K_SELECT)) {
					AddWayNode(oldstep,0); };

				if (CheckLAToken(ends, (int)TokenKind.K_ALL)) {
					AddWayNode(ends, 1);
					Expect(ends, (int)TokenKind.K_ALL); };
				
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Итерация №3 */

		protected void Iter3(WayPointList ends)
		{
			// Further ', orderByItem' entries after the first ORDER BY item, read by the while
			// loop in orderByClause.
			if (ends.Count == 0) { return; };

			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try
			{
				oldstep.CopyFrom(ends);
				AddWayNode(oldstep,0);

				do
				{
					if (CheckLAToken(ends, (int)TokenKind.COMMA)) {
						AddWayNode(ends,1);
						Expect(ends, (int)TokenKind.COMMA);
						orderByItemWayCalc(ends);
						ListAddWithWayNode(oldstep, ends, 0); }
				}
				while(ends.Count != 0);

				ends.MoveFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Опция №8 */

		protected void Opt8(WayPointList ends)
		{
			// Optional 'OF column, column...' after FOR UPDATE; Iter4 handles every column after
			// the first.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.CopyFrom(ends);

				// Опция через дополнительный выбор - чтобы не захламлять, опять добавляем ноду упрощения
				AddWayNode(oldstep,0);

				if (CheckLAToken(ends, (int)TokenKind.K_OF)) {
					AddWayNode(ends, 1);
					Expect(ends, (int)TokenKind.K_OF);
					dbColumnWayCalc(ends);
					Iter4(ends); };
				
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Итерация №4 */

		protected void Iter4(WayPointList ends)
		{
			// Comma-separated columns after the first one in FOR UPDATE OF, read by the inner
			// while loop of forUpdateClause.
			if (ends.Count == 0) { return; };

			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try
			{
				oldstep.CopyFrom(ends);
				AddWayNode(oldstep,0);

				do
				{
					if (CheckLAToken(ends, (int)TokenKind.COMMA)) {
						AddWayNode(ends,1);
						Expect(ends, (int)TokenKind.COMMA);
						dbColumnWayCalc(ends);
						ListAddWithWayNode(oldstep, ends, 0); }
				}
				while(ends.Count != 0);

				ends.MoveFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Опция №9 */

		protected void Opt9(WayPointList ends)
		{
			// Optional 'identifier .' qualifier in front of a column name. Both branches test the
			// same tokens, so both are explored: for 'T.C' the taken path consumes 'T .' and then
			// reads C, while the skip path reads T as the column and meets the dot next; for a
			// bare 'C' only the skip path gets past the expected DOT.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.CopyFrom(ends);

				if (CheckLAToken(oldstep, (int)TokenKind.K_SUM,(int)TokenKind.K_MAX,(int)TokenKind.K_TRUE,(int)TokenKind.K_AVG,(int)TokenKind.K_MIN,(int)TokenKind.IDENT,(int)TokenKind.K_FALSE,(int)TokenKind.K_COUNT,(int)TokenKind.QUOTIDENT)) {
					AddWayNode(oldstep,0); };

				if (CheckLAToken(ends, (int)TokenKind.K_SUM,(int)TokenKind.K_MAX,(int)TokenKind.K_TRUE,(int)TokenKind.K_AVG,(int)TokenKind.K_MIN,(int)TokenKind.IDENT,(int)TokenKind.K_FALSE,(int)TokenKind.K_COUNT,(int)TokenKind.QUOTIDENT)) {
					AddWayNode(ends, 1);
					identifierWayCalc(ends);
					Expect(ends, (int)TokenKind.DOT); };
				
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Опция №10 */

		protected void Opt10(WayPointList ends)
		{
			// ORDER BY inside a sub-select, read by subSelectStatement after its query expression.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.CopyFrom(ends);

				// Опция через дополнительный выбор - чтобы не захламлять, опять добавляем ноду упрощения
				AddWayNode(oldstep,0);

				if (CheckLAToken(ends, (int)TokenKind.K_ORDER)) {
					AddWayNode(ends, 1);
					orderByClauseWayCalc(ends); };
				
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Итерация №5 */

		protected void Iter5(WayPointList ends)
		{
			// Further ', aliasExpression' entries in a CTE column-name list, read by the loop in
			// aliasExpressionList.
			if (ends.Count == 0) { return; };

			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try
			{
				oldstep.CopyFrom(ends);
				AddWayNode(oldstep,0);

				do
				{
					if (CheckLAToken(ends, (int)TokenKind.COMMA)) {
						AddWayNode(ends,1);
						Expect(ends, (int)TokenKind.COMMA);
						aliasExpressionWayCalc(ends);
						ListAddWithWayNode(oldstep, ends, 0); }
				}
				while(ends.Count != 0);

				ends.MoveFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Альтернатива №1 */

		protected void Alt1(WayPointList ends)
		{
			// Choice between branches, in the form all Alt methods share: oldstep takes over the
			// incoming paths, each branch starts from a fresh copy of them and marks its own
			// index, and the surviving paths of every branch are gathered in newstep. Branches do
			// not exclude each other, so when two match the same token both go on. Here an alias
			// is an identifier (0) or a string literal (1), as aliasExpression reads it.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.MoveFrom(ends);
				WayPointList newstep = Helpers.WayPointListCache.Get();
				try 
				{
					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_SUM,(int)TokenKind.K_MAX,(int)TokenKind.K_TRUE,(int)TokenKind.K_AVG,(int)TokenKind.K_MIN,(int)TokenKind.IDENT,(int)TokenKind.K_FALSE,(int)TokenKind.K_COUNT,(int)TokenKind.QUOTIDENT)) {
						AddWayNode(ends, 0);
						identifierWayCalc(ends);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.Sconst,(int)TokenKind.QuotSconst)) {
						AddWayNode(ends, 1);
						stringLiteralWayCalc(ends);
						newstep.AddFrom(ends); }

					// ends becomes the union of all branches; when no branch's lookahead matched,
					// newstep is empty and so is ends, which ends these paths.
					ends.MoveFrom(newstep);
				}
				finally
				{
					Helpers.WayPointListCache.Put(newstep);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Опция №11 */

		protected void Opt11(WayPointList ends)
		{
			// Optional '(name, name...)' column list after a CTE name; the skip mark needs AS
			// next, because AS follows the name directly when the list is absent.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.CopyFrom(ends);

				if (CheckLAToken(oldstep, (int)TokenKind.K_AS)) {
					AddWayNode(oldstep,0); };

				if (CheckLAToken(ends, (int)TokenKind.K_LEFTKOUV)) {
					AddWayNode(ends, 1);
					Expect(ends, (int)TokenKind.K_LEFTKOUV);
					aliasExpressionListWayCalc(ends);
					Expect(ends, (int)TokenKind.K_RIGHTKOUV); };
				
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Альтернатива №2 */

		protected void Alt2(WayPointList ends)
		{
			// An identifier is a plain IDENT (0), a quoted identifier (1), or one of the keywords
			// AVG, SUM, COUNT, MAX, MIN, TRUE and FALSE used as a name (2). identifier() turns the
			// index into the token's text and strips quotes only for 1.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.MoveFrom(ends);
				WayPointList newstep = Helpers.WayPointListCache.Get();
				try 
				{
					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.IDENT)) {
						AddWayNode(ends, 0);
						Expect(ends, (int)TokenKind.IDENT);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.QUOTIDENT)) {
						AddWayNode(ends, 1);
						Expect(ends, (int)TokenKind.QUOTIDENT);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_AVG,(int)TokenKind.K_SUM,(int)TokenKind.K_FALSE,(int)TokenKind.K_MAX,(int)TokenKind.K_COUNT,(int)TokenKind.K_MIN,(int)TokenKind.K_TRUE)) {
						AddWayNode(ends, 2);
						keywordAsIdentifierWayCalc(ends);
						newstep.AddFrom(ends); }

					ends.MoveFrom(newstep);
				}
				finally
				{
					Helpers.WayPointListCache.Put(newstep);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Опция №12 */

		protected void Opt12(WayPointList ends)
		{
			// Optional ASC or DESC after an ORDER BY expression, read by orderByItem as a flag and
			// then as the Alt3 index.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.CopyFrom(ends);

				// Опция через дополнительный выбор - чтобы не захламлять, опять добавляем ноду упрощения
				AddWayNode(oldstep,0);

				if (CheckLAToken(ends, (int)TokenKind.K_ASC,(int)TokenKind.K_DESC)) {
					AddWayNode(ends, 1);
					Alt3(ends); };
				
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Альтернатива №3 */

		protected void Alt3(WayPointList ends)
		{
			// ASC is index 0 and DESC is 1; orderByItem sets SQLOrderByOrders.Desc only for 1.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.MoveFrom(ends);
				WayPointList newstep = Helpers.WayPointListCache.Get();
				try 
				{
					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_ASC)) {
						AddWayNode(ends, 0);
						Expect(ends, (int)TokenKind.K_ASC);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_DESC)) {
						AddWayNode(ends, 1);
						Expect(ends, (int)TokenKind.K_DESC);
						newstep.AddFrom(ends); }

					ends.MoveFrom(newstep);
				}
				finally
				{
					Helpers.WayPointListCache.Put(newstep);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Опция №13 */

		protected void Opt13(WayPointList ends)
		{
			// Optional 'NULLS FIRST' or 'NULLS LAST', read as a flag and then as the Alt4 index.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.CopyFrom(ends);

				// Опция через дополнительный выбор - чтобы не захламлять, опять добавляем ноду упрощения
				AddWayNode(oldstep,0);

				if (CheckLAToken(ends, (int)TokenKind.K_NULLS)) {
					AddWayNode(ends, 1);
					Expect(ends, (int)TokenKind.K_NULLS);
					Alt4(ends); };
				
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Альтернатива №4 */

		protected void Alt4(WayPointList ends)
		{
			// FIRST maps to index 0 and NullsFirst, LAST to 1 and NullsLast in orderByItem.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.MoveFrom(ends);
				WayPointList newstep = Helpers.WayPointListCache.Get();
				try 
				{
					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_FIRST)) {
						AddWayNode(ends, 0);
						Expect(ends, (int)TokenKind.K_FIRST);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_LAST)) {
						AddWayNode(ends, 1);
						Expect(ends, (int)TokenKind.K_LAST);
						newstep.AddFrom(ends); }

					ends.MoveFrom(newstep);
				}
				finally
				{
					Helpers.WayPointListCache.Put(newstep);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Опция №14 */

		protected void Opt14(WayPointList ends)
		{
			// Optional FROM clause. Opt14 to Opt18 run in the fixed order FROM, WHERE, GROUP BY,
			// HAVING, PLAN, and querySpecification reads their five marks in that same order.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.CopyFrom(ends);

				// Опция через дополнительный выбор - чтобы не захламлять, опять добавляем ноду упрощения
				AddWayNode(oldstep,0);

				if (CheckLAToken(ends, (int)TokenKind.K_FROM)) {
					AddWayNode(ends, 1);
					fromClauseWayCalc(ends); };
				
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Опция №15 */

		protected void Opt15(WayPointList ends)
		{
			// Optional 'WHERE condition'; the condition goes through expressionLogicalWayCalc, so
			// it may combine OR, AND and NOT.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.CopyFrom(ends);

				// Опция через дополнительный выбор - чтобы не захламлять, опять добавляем ноду упрощения
				AddWayNode(oldstep,0);

				if (CheckLAToken(ends, (int)TokenKind.K_WHERE)) {
					AddWayNode(ends, 1);
					Expect(ends, (int)TokenKind.K_WHERE);
					expressionLogicalWayCalc(ends); };
				
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Опция №16 */

		protected void Opt16(WayPointList ends)
		{
			// Optional GROUP BY list; groupByListWayCalc expects both keywords itself, so only
			// GROUP is tested here.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.CopyFrom(ends);

				// Опция через дополнительный выбор - чтобы не захламлять, опять добавляем ноду упрощения
				AddWayNode(oldstep,0);

				if (CheckLAToken(ends, (int)TokenKind.K_GROUP)) {
					AddWayNode(ends, 1);
					groupByListWayCalc(ends); };
				
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Опция №17 */

		protected void Opt17(WayPointList ends)
		{
			// Optional 'HAVING condition', handled exactly like WHERE.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.CopyFrom(ends);

				// Опция через дополнительный выбор - чтобы не захламлять, опять добавляем ноду упрощения
				AddWayNode(oldstep,0);

				if (CheckLAToken(ends, (int)TokenKind.K_HAVING)) {
					AddWayNode(ends, 1);
					Expect(ends, (int)TokenKind.K_HAVING);
					expressionLogicalWayCalc(ends); };
				
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Опция №18 */

		protected void Opt18(WayPointList ends)
		{
			// Optional PLAN clause; the parse side stores it on the Firebird select-expression
			// extender.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.CopyFrom(ends);

				// Опция через дополнительный выбор - чтобы не захламлять, опять добавляем ноду упрощения
				AddWayNode(oldstep,0);

				if (CheckLAToken(ends, (int)TokenKind.K_PLAN)) {
					AddWayNode(ends, 1);
					planExpressionWayCalc(ends); };
				
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Опция №19 */

		protected void Opt19(WayPointList ends)
		{
			// Optional 'TRANSACTION name' right after SELECT, kept on the extender as Transaction.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.CopyFrom(ends);

				// Опция через дополнительный выбор - чтобы не захламлять, опять добавляем ноду упрощения
				AddWayNode(oldstep,0);

				if (CheckLAToken(ends, (int)TokenKind.K_TRANSACTION)) {
					AddWayNode(ends, 1);
					Expect(ends, (int)TokenKind.K_TRANSACTION);
					identifierWayCalc(ends); };
				
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Опция №20 */

		protected void Opt20(WayPointList ends)
		{
			// Optional 'FIRST n' with an integer constant; only the taken path goes on to the
			// optional SKIP of Opt21. 'SELECT FIRST 10 SKIP 5 ...' records 1 for FIRST and then 1
			// for SKIP.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.CopyFrom(ends);

				// Опция через дополнительный выбор - чтобы не захламлять, опять добавляем ноду упрощения
				AddWayNode(oldstep,0);

				if (CheckLAToken(ends, (int)TokenKind.K_FIRST)) {
					AddWayNode(ends, 1);
					Expect(ends, (int)TokenKind.K_FIRST);
					Expect(ends, (int)TokenKind.Iconst);
					Opt21(ends); };
				
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Опция №21 */

		protected void Opt21(WayPointList ends)
		{
			// Optional 'SKIP n' inside the FIRST clause; selectClause reads it only after the
			// FIRST flag was 1.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.CopyFrom(ends);

				// Опция через дополнительный выбор - чтобы не захламлять, опять добавляем ноду упрощения
				AddWayNode(oldstep,0);

				if (CheckLAToken(ends, (int)TokenKind.K_SKIP)) {
					AddWayNode(ends, 1);
					Expect(ends, (int)TokenKind.K_SKIP);
					Expect(ends, (int)TokenKind.Iconst); };
				
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Альтернатива №5 */

		protected void Alt5(WayPointList ends)
		{
			// Select mode: branch 0 has no lookahead test and only adds its mark, so the path
			// without a mode keyword always continues, while ALL (1) and DISTINCT (2) need their
			// keyword. With 'SELECT DISTINCT x' both the 0 path and the 2 path go on, and later
			// tokens decide.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.MoveFrom(ends);
				WayPointList newstep = Helpers.WayPointListCache.Get();
				try 
				{
					ends.CopyFrom(oldstep);
					
					AddWayNode(ends, 0);
					newstep.AddFrom(ends);

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_ALL)) {
						AddWayNode(ends, 1);
						Expect(ends, (int)TokenKind.K_ALL);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_DISTINCT)) {
						AddWayNode(ends, 2);
						Expect(ends, (int)TokenKind.K_DISTINCT);
						newstep.AddFrom(ends); }

					ends.MoveFrom(newstep);
				}
				finally
				{
					Helpers.WayPointListCache.Put(newstep);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Опция №22 */

		protected void Opt22(WayPointList ends)
		{
			// The table source after FROM is itself optional, so a bare 'FROM' still yields a
			// path; fromClause then leaves the FROM clause empty.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.CopyFrom(ends);

				// Опция через дополнительный выбор - чтобы не захламлять, опять добавляем ноду упрощения
				AddWayNode(oldstep,0);

				if (CheckLAToken(ends, (int)TokenKind.K_SUM,(int)TokenKind.K_LEFTKOUV,(int)TokenKind.K_MAX,(int)TokenKind.K_TRUE,(int)TokenKind.K_AVG,(int)TokenKind.IDENT,(int)TokenKind.K_FALSE,(int)TokenKind.K_COUNT,(int)TokenKind.K_MIN,(int)TokenKind.QUOTIDENT)) {
					AddWayNode(ends, 1);
					tableSourceWayCalc(ends); };
				
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Итерация №6 */

		protected void Iter6(WayPointList ends)
		{
			// Repeated 'OR operand' after the first AND-level operand; expressionLogical gathers
			// them into one flat SQLExpressionOr.
			if (ends.Count == 0) { return; };

			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try
			{
				oldstep.CopyFrom(ends);
				AddWayNode(oldstep,0);

				do
				{
					if (CheckLAToken(ends, (int)TokenKind.K_OR)) {
						AddWayNode(ends,1);
						Expect(ends, (int)TokenKind.K_OR);
						expressionAndWayCalc(ends);
						ListAddWithWayNode(oldstep, ends, 0); }
				}
				while(ends.Count != 0);

				ends.MoveFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Итерация №7 */

		protected void Iter7(WayPointList ends)
		{
			// Further ', expression' entries in GROUP BY, read by the loop in groupByList.
			if (ends.Count == 0) { return; };

			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try
			{
				oldstep.CopyFrom(ends);
				AddWayNode(oldstep,0);

				do
				{
					if (CheckLAToken(ends, (int)TokenKind.COMMA)) {
						AddWayNode(ends,1);
						Expect(ends, (int)TokenKind.COMMA);
						expressionWayCalc(ends);
						ListAddWithWayNode(oldstep, ends, 0); }
				}
				while(ends.Count != 0);

				ends.MoveFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Альтернатива №6 */

		protected void Alt6(WayPointList ends)
		{
			// One PLAN item. Branches 0 and 4 both start with '(' and branches 1 and 3 both start
			// with SORT, so both members of each pair are explored: '(T NATURAL)' fits only 0,
			// '((...))' only 4, and 'SORT MERGE (...)' survives only in 3, because branch 1
			// expects '(' right after SORT.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.MoveFrom(ends);
				WayPointList newstep = Helpers.WayPointListCache.Get();
				try 
				{
					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_LEFTKOUV)) {
						AddWayNode(ends, 0);
						Expect(ends, (int)TokenKind.K_LEFTKOUV);
						streamRetrievalWayCalc(ends);
						Expect(ends, (int)TokenKind.K_RIGHTKOUV);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_SORT)) {
						AddWayNode(ends, 1);
						sortedStreamsWayCalc(ends);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_JOIN)) {
						AddWayNode(ends, 2);
						joinedStreamsWayCalc(ends);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_MERGE,(int)TokenKind.K_SORT)) {
						AddWayNode(ends, 3);
						mergedStreamsWayCalc(ends);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_LEFTKOUV)) {
						AddWayNode(ends, 4);
						Expect(ends, (int)TokenKind.K_LEFTKOUV);
						planItemWayCalc(ends);
						Expect(ends, (int)TokenKind.K_RIGHTKOUV);
						newstep.AddFrom(ends); }

					ends.MoveFrom(newstep);
				}
				finally
				{
					Helpers.WayPointListCache.Put(newstep);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Итерация №8 */

		protected void Iter8(WayPointList ends)
		{
			// Stream items follow each other without a separator, so another round starts whenever
			// the next token can begin an identifier; streamRetrieval's loop likewise consumes no
			// separator.
			if (ends.Count == 0) { return; };

			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try
			{
				oldstep.CopyFrom(ends);
				AddWayNode(oldstep,0);

				do
				{
					if (CheckLAToken(ends, (int)TokenKind.K_SUM,(int)TokenKind.K_MAX,(int)TokenKind.K_TRUE,(int)TokenKind.K_AVG,(int)TokenKind.K_MIN,(int)TokenKind.IDENT,(int)TokenKind.K_FALSE,(int)TokenKind.K_COUNT,(int)TokenKind.QUOTIDENT)) {
						AddWayNode(ends,1);
						streamRetrievalItemWayCalc(ends);
						ListAddWithWayNode(oldstep, ends, 0); }
				}
				while(ends.Count != 0);

				ends.MoveFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Опция №23 */

		protected void Opt23(WayPointList ends)
		{
			// Optional SORT in front of MERGE; the skip mark needs MERGE as the next token.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.CopyFrom(ends);

				if (CheckLAToken(oldstep, (int)TokenKind.K_MERGE)) {
					AddWayNode(oldstep,0); };

				if (CheckLAToken(ends, (int)TokenKind.K_SORT)) {
					AddWayNode(ends, 1);
					Expect(ends, (int)TokenKind.K_SORT); };
				
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Альтернатива №7 */

		protected void Alt7(WayPointList ends)
		{
			// All three stream-item forms start with an object name, so all three are explored and
			// the keyword after the name decides: NATURAL for the natural scan (0), INDEX for the
			// indexed retrieval (1), ORDER for the navigational scan (2).
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.MoveFrom(ends);
				WayPointList newstep = Helpers.WayPointListCache.Get();
				try 
				{
					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_SUM,(int)TokenKind.K_MAX,(int)TokenKind.K_TRUE,(int)TokenKind.K_AVG,(int)TokenKind.K_MIN,(int)TokenKind.IDENT,(int)TokenKind.K_FALSE,(int)TokenKind.K_COUNT,(int)TokenKind.QUOTIDENT)) {
						AddWayNode(ends, 0);
						naturalScanWayCalc(ends);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_SUM,(int)TokenKind.K_MAX,(int)TokenKind.K_TRUE,(int)TokenKind.K_AVG,(int)TokenKind.K_MIN,(int)TokenKind.IDENT,(int)TokenKind.K_FALSE,(int)TokenKind.K_COUNT,(int)TokenKind.QUOTIDENT)) {
						AddWayNode(ends, 1);
						indexedRetrievalWayCalc(ends);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_SUM,(int)TokenKind.K_MAX,(int)TokenKind.K_TRUE,(int)TokenKind.K_AVG,(int)TokenKind.K_MIN,(int)TokenKind.IDENT,(int)TokenKind.K_FALSE,(int)TokenKind.K_COUNT,(int)TokenKind.QUOTIDENT)) {
						AddWayNode(ends, 2);
						navigationalScanWayCalc(ends);
						newstep.AddFrom(ends); }

					ends.MoveFrom(newstep);
				}
				finally
				{
					Helpers.WayPointListCache.Put(newstep);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Опция №24 */

		protected void Opt24(WayPointList ends)
		{
			// Optional INDEX list after 'ORDER index' in a navigational scan.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.CopyFrom(ends);

				// Опция через дополнительный выбор - чтобы не захламлять, опять добавляем ноду упрощения
				AddWayNode(oldstep,0);

				if (CheckLAToken(ends, (int)TokenKind.K_INDEX)) {
					AddWayNode(ends, 1);
					indexListWayCalc(ends); };
				
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Итерация №9 */

		protected void Iter9(WayPointList ends)
		{
			// Further ', index' names inside an INDEX list; the exit mark is added only when the
			// next token is ')', which indexListWayCalc expects after the loop.
			if (ends.Count == 0) { return; };

			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try
			{
				oldstep.CopyFrom(ends);

				if (CheckLAToken(oldstep, (int)TokenKind.K_RIGHTKOUV)) {
					AddWayNode(oldstep,0); };

				do
				{
					if (CheckLAToken(ends, (int)TokenKind.COMMA)) {
						AddWayNode(ends,1);
						Expect(ends, (int)TokenKind.COMMA);
						identifierWayCalc(ends);
						ListAddWithWayNode(oldstep, ends, 0); }
				}
				while(ends.Count != 0);

				ends.MoveFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Альтернатива №8 */

		protected void Alt8(WayPointList ends)
		{
			// Inside SORT ( ... ): plain stream items (0) or a bracketed list of the same kind
			// (1), which recurses through sortedStreamsListWayCalc.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.MoveFrom(ends);
				WayPointList newstep = Helpers.WayPointListCache.Get();
				try 
				{
					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_SUM,(int)TokenKind.K_MAX,(int)TokenKind.K_TRUE,(int)TokenKind.K_AVG,(int)TokenKind.K_MIN,(int)TokenKind.IDENT,(int)TokenKind.K_FALSE,(int)TokenKind.K_COUNT,(int)TokenKind.QUOTIDENT)) {
						AddWayNode(ends, 0);
						streamRetrievalWayCalc(ends);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_LEFTKOUV)) {
						AddWayNode(ends, 1);
						Expect(ends, (int)TokenKind.K_LEFTKOUV);
						sortedStreamsListWayCalc(ends);
						Expect(ends, (int)TokenKind.K_RIGHTKOUV);
						newstep.AddFrom(ends); }

					ends.MoveFrom(newstep);
				}
				finally
				{
					Helpers.WayPointListCache.Put(newstep);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Альтернатива №9 */

		protected void Alt9(WayPointList ends)
		{
			// Inside JOIN ( ... ): comma-separated stream retrievals (0, Iter10 for all after the
			// first) or a bracketed merge list (1).
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.MoveFrom(ends);
				WayPointList newstep = Helpers.WayPointListCache.Get();
				try 
				{
					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_SUM,(int)TokenKind.K_MAX,(int)TokenKind.K_TRUE,(int)TokenKind.K_AVG,(int)TokenKind.K_MIN,(int)TokenKind.IDENT,(int)TokenKind.K_FALSE,(int)TokenKind.K_COUNT,(int)TokenKind.QUOTIDENT)) {
						AddWayNode(ends, 0);
						streamRetrievalWayCalc(ends);
						Iter10(ends);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_LEFTKOUV)) {
						AddWayNode(ends, 1);
						Expect(ends, (int)TokenKind.K_LEFTKOUV);
						mergeStreamsListWayCalc(ends);
						Expect(ends, (int)TokenKind.K_RIGHTKOUV);
						newstep.AddFrom(ends); }

					ends.MoveFrom(newstep);
				}
				finally
				{
					Helpers.WayPointListCache.Put(newstep);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Итерация №10 */

		protected void Iter10(WayPointList ends)
		{
			// Further ', streamRetrieval' entries in a JOIN list, read by the inner while loop of
			// joinStreamsList case 0.
			if (ends.Count == 0) { return; };

			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try
			{
				oldstep.CopyFrom(ends);
				AddWayNode(oldstep,0);

				do
				{
					if (CheckLAToken(ends, (int)TokenKind.COMMA)) {
						AddWayNode(ends,1);
						Expect(ends, (int)TokenKind.COMMA);
						streamRetrievalWayCalc(ends);
						ListAddWithWayNode(oldstep, ends, 0); }
				}
				while(ends.Count != 0);

				ends.MoveFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Альтернатива №10 */

		protected void Alt10(WayPointList ends)
		{
			// Inside MERGE ( ... ): exactly two sorted streams with one comma between them (0), or
			// a bracketed merge list (1); no loop here allows a third stream.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.MoveFrom(ends);
				WayPointList newstep = Helpers.WayPointListCache.Get();
				try 
				{
					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_SORT)) {
						AddWayNode(ends, 0);
						sortedStreamsWayCalc(ends);
						Expect(ends, (int)TokenKind.COMMA);
						sortedStreamsWayCalc(ends);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_LEFTKOUV)) {
						AddWayNode(ends, 1);
						Expect(ends, (int)TokenKind.K_LEFTKOUV);
						mergeStreamsListWayCalc(ends);
						Expect(ends, (int)TokenKind.K_RIGHTKOUV);
						newstep.AddFrom(ends); }

					ends.MoveFrom(newstep);
				}
				finally
				{
					Helpers.WayPointListCache.Put(newstep);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Опция №25 */

		protected void Opt25(WayPointList ends)
		{
			// The whole select list is optional, so 'SELECT FROM T' still has a path and
			// selectList returns an empty SQLSelectItems. The long token set is every token that
			// can start a select item.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.CopyFrom(ends);

				// Опция через дополнительный выбор - чтобы не захламлять, опять добавляем ноду упрощения
				AddWayNode(oldstep,0);

				if (CheckLAToken(ends, (int)TokenKind.COLON,(int)TokenKind.K_LEFTKOUV,(int)TokenKind.Sconst,(int)TokenKind.K_CAST,(int)TokenKind.MULTIPLY,(int)TokenKind.K_EXTRACT,(int)TokenKind.K_CURRENT_TIMESTAMP,(int)TokenKind.K_DATE,(int)TokenKind.Iconst,(int)TokenKind.QUOTIDENT,(int)TokenKind.QuotSconst,(int)TokenKind.K_SUM,(int)TokenKind.K_AVG,(int)TokenKind.K_NULL,(int)TokenKind.Fconst,(int)TokenKind.IDENT,(int)TokenKind.K_IIF,(int)TokenKind.ATSIGN,(int)TokenKind.MINUS,(int)TokenKind.TILDE,(int)TokenKind.K_RDB_DB_KEY,(int)TokenKind.K_MAX,(int)TokenKind.K_MIN,(int)TokenKind.K_COUNT,(int)TokenKind.K_CURRENT_DATE,(int)TokenKind.K_FALSE,(int)TokenKind.K_USER,(int)TokenKind.K_TRUE,(int)TokenKind.PLUS,(int)TokenKind.K_CASE,(int)TokenKind.QUESTION,(int)TokenKind.K_CURRENT_TIME,(int)TokenKind.Xconst,(int)TokenKind.K_SUBSTRING)) {
					AddWayNode(ends, 1);
					selectItemWayCalc(ends);
					Iter11(ends); };
				
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Итерация №11 */

		protected void Iter11(WayPointList ends)
		{
			// Further ', selectItem' entries, read by the inner while loop in selectList.
			if (ends.Count == 0) { return; };

			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try
			{
				oldstep.CopyFrom(ends);
				AddWayNode(oldstep,0);

				do
				{
					if (CheckLAToken(ends, (int)TokenKind.COMMA)) {
						AddWayNode(ends,1);
						Expect(ends, (int)TokenKind.COMMA);
						selectItemWayCalc(ends);
						ListAddWithWayNode(oldstep, ends, 0); }
				}
				while(ends.Count != 0);

				ends.MoveFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Итерация №12 */

		protected void Iter12(WayPointList ends)
		{
			// Further ', expression' entries in the value list of IN ( ... ), read by
			// expressionsList.
			if (ends.Count == 0) { return; };

			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try
			{
				oldstep.CopyFrom(ends);
				AddWayNode(oldstep,0);

				do
				{
					if (CheckLAToken(ends, (int)TokenKind.COMMA)) {
						AddWayNode(ends,1);
						Expect(ends, (int)TokenKind.COMMA);
						expressionWayCalc(ends);
						ListAddWithWayNode(oldstep, ends, 0); }
				}
				while(ends.Count != 0);

				ends.MoveFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Итерация №13 */

		protected void Iter13(WayPointList ends)
		{
			// Repeated 'AND operand' entries; each operand is a NOT-level expression, which makes
			// AND bind tighter than the OR loop above it.
			if (ends.Count == 0) { return; };

			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try
			{
				oldstep.CopyFrom(ends);
				AddWayNode(oldstep,0);

				do
				{
					if (CheckLAToken(ends, (int)TokenKind.K_AND)) {
						AddWayNode(ends,1);
						Expect(ends, (int)TokenKind.K_AND);
						expressionNotWayCalc(ends);
						ListAddWithWayNode(oldstep, ends, 0); }
				}
				while(ends.Count != 0);

				ends.MoveFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Альтернатива №11 */

		protected void Alt11(WayPointList ends)
		{
			// Branch 0 takes NOT as negation only when the token after NOT is not LIKE, BETWEEN or
			// IN, so 'NOT LIKE ...' is left to branch 1, where the predicate keeps its own NOT and
			// the left operand may be missing unless fStrictLogicalExpressions is set.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.MoveFrom(ends);
				WayPointList newstep = Helpers.WayPointListCache.Get();
				try 
				{
					ends.CopyFrom(oldstep);
					
					if (CheckLA2NotToken(ends, (int)TokenKind.K_LIKE,(int)TokenKind.K_BETWEEN,(int)TokenKind.K_IN) && CheckLAToken(ends, (int)TokenKind.K_NOT)) {
						AddWayNode(ends, 0);
						Expect(ends, (int)TokenKind.K_NOT);
						expressionNotWayCalc(ends);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.COLON,(int)TokenKind.K_LEFTKOUV,(int)TokenKind.GREATEREQUAL,(int)TokenKind.GREATER,(int)TokenKind.K_MIN,(int)TokenKind.Sconst,(int)TokenKind.K_DATE,(int)TokenKind.K_IS,(int)TokenKind.K_EXTRACT,(int)TokenKind.K_COUNT,(int)TokenKind.K_AVG,(int)TokenKind.K_CURRENT_TIMESTAMP,(int)TokenKind.Iconst,(int)TokenKind.EQUAL,(int)TokenKind.QuotSconst,(int)TokenKind.K_SUM,(int)TokenKind.BANGEQUAL,(int)TokenKind.NOTLESS,(int)TokenKind.NOTEQUAL,(int)TokenKind.K_IIF,(int)TokenKind.K_CASE,(int)TokenKind.K_EXISTS,(int)TokenKind.LESSEQUAL,(int)TokenKind.K_CONTAINING,(int)TokenKind.Fconst,(int)TokenKind.TILDE,(int)TokenKind.K_IN,(int)TokenKind.QUOTIDENT,(int)TokenKind.ATSIGN,(int)TokenKind.MINUS,(int)TokenKind.K_RDB_DB_KEY,(int)TokenKind.LESS,(int)TokenKind.K_NULL,(int)TokenKind.K_LIKE,(int)TokenKind.NOTGREATER,(int)TokenKind.K_CURRENT_DATE,(int)TokenKind.K_FALSE,(int)TokenKind.K_CAST,(int)TokenKind.K_SINGULAR,(int)TokenKind.K_USER,(int)TokenKind.IDENT,(int)TokenKind.PLUS,(int)TokenKind.K_SIMILAR,(int)TokenKind.K_TRUE,(int)TokenKind.QUESTION,(int)TokenKind.K_CURRENT_TIME,(int)TokenKind.K_STARTING,(int)TokenKind.Xconst,(int)TokenKind.K_BETWEEN,(int)TokenKind.K_NOT,(int)TokenKind.K_MAX,(int)TokenKind.K_SUBSTRING)) {
						AddWayNode(ends, 1);
						expressionLogicalTermWayCalc(ends);
						newstep.AddFrom(ends); }

					ends.MoveFrom(newstep);
				}
				finally
				{
					Helpers.WayPointListCache.Put(newstep);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Альтернатива №12 */

		protected void Alt12(WayPointList ends)
		{
			// A logical term: bracketed condition (0), predicate on an operand (1, Alt13 then
			// Alt14), EXISTS (subquery) (2) or SINGULAR (subquery) (3). Branches 0 and 1 can both
			// start with '(': for '(a > b)' only 0 survives, since a plain bracketed expression
			// needs ')' after a; for '(a + b) > c' only 1 survives, since a bracketed condition
			// needs a predicate before ')'.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.MoveFrom(ends);
				WayPointList newstep = Helpers.WayPointListCache.Get();
				try 
				{
					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_LEFTKOUV)) {
						AddWayNode(ends, 0);
						Expect(ends, (int)TokenKind.K_LEFTKOUV);
						expressionLogicalWayCalc(ends);
						Expect(ends, (int)TokenKind.K_RIGHTKOUV);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.COLON,(int)TokenKind.K_LEFTKOUV,(int)TokenKind.GREATEREQUAL,(int)TokenKind.GREATER,(int)TokenKind.K_MIN,(int)TokenKind.Sconst,(int)TokenKind.K_DATE,(int)TokenKind.K_IS,(int)TokenKind.K_EXTRACT,(int)TokenKind.K_COUNT,(int)TokenKind.K_AVG,(int)TokenKind.K_CURRENT_TIMESTAMP,(int)TokenKind.Iconst,(int)TokenKind.EQUAL,(int)TokenKind.QuotSconst,(int)TokenKind.K_SUM,(int)TokenKind.BANGEQUAL,(int)TokenKind.NOTLESS,(int)TokenKind.NOTEQUAL,(int)TokenKind.K_IIF,(int)TokenKind.K_CASE,(int)TokenKind.LESSEQUAL,(int)TokenKind.K_CONTAINING,(int)TokenKind.Fconst,(int)TokenKind.TILDE,(int)TokenKind.K_IN,(int)TokenKind.QUOTIDENT,(int)TokenKind.ATSIGN,(int)TokenKind.MINUS,(int)TokenKind.K_RDB_DB_KEY,(int)TokenKind.LESS,(int)TokenKind.K_NULL,(int)TokenKind.K_LIKE,(int)TokenKind.NOTGREATER,(int)TokenKind.K_CURRENT_DATE,(int)TokenKind.K_FALSE,(int)TokenKind.K_CAST,(int)TokenKind.K_USER,(int)TokenKind.IDENT,(int)TokenKind.PLUS,(int)TokenKind.K_SIMILAR,(int)TokenKind.K_TRUE,(int)TokenKind.QUESTION,(int)TokenKind.K_CURRENT_TIME,(int)TokenKind.K_STARTING,(int)TokenKind.Xconst,(int)TokenKind.K_BETWEEN,(int)TokenKind.K_NOT,(int)TokenKind.K_MAX,(int)TokenKind.K_SUBSTRING)) {
						AddWayNode(ends, 1);
						Alt13(ends);
						Alt14(ends);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_EXISTS)) {
						AddWayNode(ends, 2);
						Expect(ends, (int)TokenKind.K_EXISTS);
						Expect(ends, (int)TokenKind.K_LEFTKOUV);
						subSelectStatementWayCalc(ends);
						Expect(ends, (int)TokenKind.K_RIGHTKOUV);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_SINGULAR)) {
						AddWayNode(ends, 3);
						Expect(ends, (int)TokenKind.K_SINGULAR);
						Expect(ends, (int)TokenKind.K_LEFTKOUV);
						subSelectStatementWayCalc(ends);
						Expect(ends, (int)TokenKind.K_RIGHTKOUV);
						newstep.AddFrom(ends); }

					ends.MoveFrom(newstep);
				}
				finally
				{
					Helpers.WayPointListCache.Put(newstep);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Альтернатива №13 */

		protected void Alt13(WayPointList ends)
		{
			// Left operand of a predicate. Branch 0 records an empty operand, allowed only when
			// fStrictLogicalExpressions is false and the next token already starts the predicate,
			// as in '= 5' or 'IS NULL'; expressionLogicalTerm then uses null as the left side.
			// Branch 1 parses a full expression.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.MoveFrom(ends);
				WayPointList newstep = Helpers.WayPointListCache.Get();
				try 
				{
					ends.CopyFrom(oldstep);
					
					if (!fStrictLogicalExpressions && CheckLAToken(ends, (int)TokenKind.NOTGREATER,(int)TokenKind.NOTLESS,(int)TokenKind.BANGEQUAL,(int)TokenKind.K_NOT,(int)TokenKind.EQUAL,(int)TokenKind.K_IN,(int)TokenKind.K_BETWEEN,(int)TokenKind.K_SIMILAR,(int)TokenKind.GREATER,(int)TokenKind.K_CONTAINING,(int)TokenKind.GREATEREQUAL,(int)TokenKind.NOTEQUAL,(int)TokenKind.LESS,(int)TokenKind.K_STARTING,(int)TokenKind.K_LIKE,(int)TokenKind.K_IS,(int)TokenKind.LESSEQUAL)) {
						AddWayNode(ends, 0);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_DATE,(int)TokenKind.K_RDB_DB_KEY,(int)TokenKind.K_CURRENT_DATE,(int)TokenKind.K_CASE,(int)TokenKind.K_TRUE,(int)TokenKind.QUOTIDENT,(int)TokenKind.K_NULL,(int)TokenKind.QUESTION,(int)TokenKind.K_FALSE,(int)TokenKind.TILDE,(int)TokenKind.K_MIN,(int)TokenKind.QuotSconst,(int)TokenKind.K_CURRENT_TIME,(int)TokenKind.K_IIF,(int)TokenKind.Fconst,(int)TokenKind.MINUS,(int)TokenKind.Sconst,(int)TokenKind.IDENT,(int)TokenKind.COLON,(int)TokenKind.K_COUNT,(int)TokenKind.PLUS,(int)TokenKind.K_MAX,(int)TokenKind.K_LEFTKOUV,(int)TokenKind.Xconst,(int)TokenKind.Iconst,(int)TokenKind.ATSIGN,(int)TokenKind.K_EXTRACT,(int)TokenKind.K_CAST,(int)TokenKind.K_USER,(int)TokenKind.K_CURRENT_TIMESTAMP,(int)TokenKind.K_AVG,(int)TokenKind.K_SUBSTRING,(int)TokenKind.K_SUM)) {
						AddWayNode(ends, 1);
						expressionWayCalc(ends);
						newstep.AddFrom(ends); }

					ends.MoveFrom(newstep);
				}
				finally
				{
					Helpers.WayPointListCache.Put(newstep);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Альтернатива №14 */

		protected void Alt14(WayPointList ends)
		{
			// The predicate after the left operand, indexes as expressionLogicalTerm reads them:
			// '= TRUE/FALSE' when not strict (0), comparison (1), IS [NOT] NULL (2), LIKE (3),
			// SIMILAR TO (4), BETWEEN (5), IN (6), CONTAINING (7), STARTING [WITH] (8). Forms 3 to
			// 8 take an optional leading NOT through their own Opt method, which is why their
			// lookahead sets include NOT.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.MoveFrom(ends);
				WayPointList newstep = Helpers.WayPointListCache.Get();
				try 
				{
					ends.CopyFrom(oldstep);
					
					// 'x = TRUE' matches both this branch and branch 1, because TRUE can also
					// start an ordinary expression, so both paths go on from here.
					if (!fStrictLogicalExpressions && CheckLAToken(ends, (int)TokenKind.EQUAL)) {
						AddWayNode(ends, 0);
						Expect(ends, (int)TokenKind.EQUAL);
						Alt15(ends);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.GREATEREQUAL,(int)TokenKind.GREATER,(int)TokenKind.LESSEQUAL,(int)TokenKind.LESS,(int)TokenKind.EQUAL,(int)TokenKind.NOTLESS,(int)TokenKind.NOTEQUAL,(int)TokenKind.BANGEQUAL,(int)TokenKind.NOTGREATER)) {
						AddWayNode(ends, 1);
						comparisonOperatorWayCalc(ends);
						Alt16(ends);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_IS)) {
						AddWayNode(ends, 2);
						Expect(ends, (int)TokenKind.K_IS);
						Opt26(ends);
						Expect(ends, (int)TokenKind.K_NULL);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_NOT,(int)TokenKind.K_LIKE)) {
						AddWayNode(ends, 3);
						Opt27(ends);
						Expect(ends, (int)TokenKind.K_LIKE);
						expressionWayCalc(ends);
						Opt28(ends);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					// SIMILAR TO is offered only when ServerVersion is at least 25; otherwise
					// paths that reach SIMILAR find no branch here.
					if ((ServerVersion >= 25)  && CheckLAToken(ends, (int)TokenKind.K_NOT,(int)TokenKind.K_SIMILAR)) {
						AddWayNode(ends, 4);
						Opt29(ends);
						Expect(ends, (int)TokenKind.K_SIMILAR);
						Expect(ends, (int)TokenKind.K_TO);
						expressionWayCalc(ends);
						Opt30(ends);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_NOT,(int)TokenKind.K_BETWEEN)) {
						AddWayNode(ends, 5);
						Opt31(ends);
						Expect(ends, (int)TokenKind.K_BETWEEN);
						expressionWayCalc(ends);
						// The lower bound is an additive-level expression, so it stops before AND
						// and leaves the keyword for this Expect: 'x BETWEEN 1 AND 5' takes 1 as
						// the lower bound and 5 as the upper.
						Expect(ends, (int)TokenKind.K_AND);
						expressionWayCalc(ends);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_NOT,(int)TokenKind.K_IN)) {
						AddWayNode(ends, 6);
						Opt32(ends);
						Expect(ends, (int)TokenKind.K_IN);
						Expect(ends, (int)TokenKind.K_LEFTKOUV);
						// Alt17 decides between a sub-select and a value list inside the brackets.
						Alt17(ends);
						Expect(ends, (int)TokenKind.K_RIGHTKOUV);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_NOT,(int)TokenKind.K_CONTAINING)) {
						AddWayNode(ends, 7);
						Opt33(ends);
						Expect(ends, (int)TokenKind.K_CONTAINING);
						expressionWayCalc(ends);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_NOT,(int)TokenKind.K_STARTING)) {
						AddWayNode(ends, 8);
						Opt34(ends);
						Expect(ends, (int)TokenKind.K_STARTING);
						// Opt35 records the optional WITH after STARTING before the compared
						// expression is parsed.
						Opt35(ends);
						expressionWayCalc(ends);
						newstep.AddFrom(ends); }

					ends.MoveFrom(newstep);
				}
				finally
				{
					Helpers.WayPointListCache.Put(newstep);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Альтернатива №15 */

		protected void Alt15(WayPointList ends)
		{
			// TRUE (0) or FALSE (1) after '=' in the non-strict form; expressionLogicalTerm writes
			// it as a constant keyword.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.MoveFrom(ends);
				WayPointList newstep = Helpers.WayPointListCache.Get();
				try 
				{
					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_TRUE)) {
						AddWayNode(ends, 0);
						Expect(ends, (int)TokenKind.K_TRUE);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_FALSE)) {
						AddWayNode(ends, 1);
						Expect(ends, (int)TokenKind.K_FALSE);
						newstep.AddFrom(ends); }

					ends.MoveFrom(newstep);
				}
				finally
				{
					Helpers.WayPointListCache.Put(newstep);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Альтернатива №16 */

		protected void Alt16(WayPointList ends)
		{
			// Right side of a comparison: an ordinary expression (0) or ALL/SOME/ANY with a
			// subquery (1). The two token sets share no token, so at most one branch is taken.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.MoveFrom(ends);
				WayPointList newstep = Helpers.WayPointListCache.Get();
				try 
				{
					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_DATE,(int)TokenKind.K_RDB_DB_KEY,(int)TokenKind.K_CURRENT_DATE,(int)TokenKind.K_CASE,(int)TokenKind.K_TRUE,(int)TokenKind.QUOTIDENT,(int)TokenKind.K_NULL,(int)TokenKind.QUESTION,(int)TokenKind.K_FALSE,(int)TokenKind.TILDE,(int)TokenKind.K_MIN,(int)TokenKind.QuotSconst,(int)TokenKind.K_CURRENT_TIME,(int)TokenKind.K_IIF,(int)TokenKind.Fconst,(int)TokenKind.MINUS,(int)TokenKind.Sconst,(int)TokenKind.IDENT,(int)TokenKind.COLON,(int)TokenKind.K_COUNT,(int)TokenKind.PLUS,(int)TokenKind.K_MAX,(int)TokenKind.K_LEFTKOUV,(int)TokenKind.Xconst,(int)TokenKind.Iconst,(int)TokenKind.ATSIGN,(int)TokenKind.K_EXTRACT,(int)TokenKind.K_CAST,(int)TokenKind.K_USER,(int)TokenKind.K_CURRENT_TIMESTAMP,(int)TokenKind.K_AVG,(int)TokenKind.K_SUBSTRING,(int)TokenKind.K_SUM)) {
						AddWayNode(ends, 0);
						expressionWayCalc(ends);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_ANY,(int)TokenKind.K_ALL,(int)TokenKind.K_SOME)) {
						AddWayNode(ends, 1);
						expressionCompWithSetWayCalc(ends);
						newstep.AddFrom(ends); }

					ends.MoveFrom(newstep);
				}
				finally
				{
					Helpers.WayPointListCache.Put(newstep);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Опция №26 */

		protected void Opt26(WayPointList ends)
		{
			// Optional NOT between IS and NULL; the skip mark needs NULL as the next token.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.CopyFrom(ends);

				if (CheckLAToken(oldstep, (int)TokenKind.K_NULL)) {
					AddWayNode(oldstep,0); };

				if (CheckLAToken(ends, (int)TokenKind.K_NOT)) {
					AddWayNode(ends, 1);
					Expect(ends, (int)TokenKind.K_NOT); };
				
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Опция №27 */

		protected void Opt27(WayPointList ends)
		{
			// Optional NOT before LIKE; the skip mark needs LIKE next.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.CopyFrom(ends);

				if (CheckLAToken(oldstep, (int)TokenKind.K_LIKE)) {
					AddWayNode(oldstep,0); };

				if (CheckLAToken(ends, (int)TokenKind.K_NOT)) {
					AddWayNode(ends, 1);
					Expect(ends, (int)TokenKind.K_NOT); };
				
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Опция №28 */

		protected void Opt28(WayPointList ends)
		{
			// Optional 'ESCAPE expression' after the LIKE pattern, with an unconditional skip
			// mark.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.CopyFrom(ends);

				// Опция через дополнительный выбор - чтобы не захламлять, опять добавляем ноду упрощения
				AddWayNode(oldstep,0);

				if (CheckLAToken(ends, (int)TokenKind.K_ESCAPE)) {
					AddWayNode(ends, 1);
					Expect(ends, (int)TokenKind.K_ESCAPE);
					expressionWayCalc(ends); };
				
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Опция №29 */

		protected void Opt29(WayPointList ends)
		{
			// Optional NOT before SIMILAR; the skip mark needs SIMILAR next.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.CopyFrom(ends);

				if (CheckLAToken(oldstep, (int)TokenKind.K_SIMILAR)) {
					AddWayNode(oldstep,0); };

				if (CheckLAToken(ends, (int)TokenKind.K_NOT)) {
					AddWayNode(ends, 1);
					Expect(ends, (int)TokenKind.K_NOT); };
				
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Опция №30 */

		protected void Opt30(WayPointList ends)
		{
			// Optional ESCAPE after the SIMILAR TO pattern, read into the same Escape field as for
			// LIKE.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.CopyFrom(ends);

				// Опция через дополнительный выбор - чтобы не захламлять, опять добавляем ноду упрощения
				AddWayNode(oldstep,0);

				if (CheckLAToken(ends, (int)TokenKind.K_ESCAPE)) {
					AddWayNode(ends, 1);
					Expect(ends, (int)TokenKind.K_ESCAPE);
					expressionWayCalc(ends); };
				
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Опция №31 */

		protected void Opt31(WayPointList ends)
		{
			// Optional NOT before BETWEEN; the skip mark needs BETWEEN next.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.CopyFrom(ends);

				if (CheckLAToken(oldstep, (int)TokenKind.K_BETWEEN)) {
					AddWayNode(oldstep,0); };

				if (CheckLAToken(ends, (int)TokenKind.K_NOT)) {
					AddWayNode(ends, 1);
					Expect(ends, (int)TokenKind.K_NOT); };
				
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Опция №32 */

		protected void Opt32(WayPointList ends)
		{
			// Optional NOT before IN; the skip mark needs IN next.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.CopyFrom(ends);

				if (CheckLAToken(oldstep, (int)TokenKind.K_IN)) {
					AddWayNode(oldstep,0); };

				if (CheckLAToken(ends, (int)TokenKind.K_NOT)) {
					AddWayNode(ends, 1);
					Expect(ends, (int)TokenKind.K_NOT); };
				
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Альтернатива №17 */

		protected void Alt17(WayPointList ends)
		{
			// Contents of IN ( ... ): a sub-select when the next token is SELECT (0), otherwise a
			// value list (1). SELECT is not in the value-list set, so at most one branch is taken.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.MoveFrom(ends);
				WayPointList newstep = Helpers.WayPointListCache.Get();
				try 
				{
					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_SELECT)) {
						AddWayNode(ends, 0);
						subSelectStatementWayCalc(ends);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_DATE,(int)TokenKind.K_RDB_DB_KEY,(int)TokenKind.K_CURRENT_DATE,(int)TokenKind.K_CASE,(int)TokenKind.K_TRUE,(int)TokenKind.QUOTIDENT,(int)TokenKind.K_NULL,(int)TokenKind.QUESTION,(int)TokenKind.K_FALSE,(int)TokenKind.TILDE,(int)TokenKind.K_MIN,(int)TokenKind.QuotSconst,(int)TokenKind.K_CURRENT_TIME,(int)TokenKind.K_IIF,(int)TokenKind.Fconst,(int)TokenKind.MINUS,(int)TokenKind.Sconst,(int)TokenKind.IDENT,(int)TokenKind.COLON,(int)TokenKind.K_COUNT,(int)TokenKind.PLUS,(int)TokenKind.K_MAX,(int)TokenKind.K_LEFTKOUV,(int)TokenKind.Xconst,(int)TokenKind.Iconst,(int)TokenKind.ATSIGN,(int)TokenKind.K_EXTRACT,(int)TokenKind.K_CAST,(int)TokenKind.K_USER,(int)TokenKind.K_CURRENT_TIMESTAMP,(int)TokenKind.K_AVG,(int)TokenKind.K_SUBSTRING,(int)TokenKind.K_SUM)) {
						AddWayNode(ends, 1);
						expressionsListWayCalc(ends);
						newstep.AddFrom(ends); }

					ends.MoveFrom(newstep);
				}
				finally
				{
					Helpers.WayPointListCache.Put(newstep);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Опция №33 */

		protected void Opt33(WayPointList ends)
		{
			// Optional NOT before CONTAINING; the skip mark needs CONTAINING next.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.CopyFrom(ends);

				if (CheckLAToken(oldstep, (int)TokenKind.K_CONTAINING)) {
					AddWayNode(oldstep,0); };

				if (CheckLAToken(ends, (int)TokenKind.K_NOT)) {
					AddWayNode(ends, 1);
					Expect(ends, (int)TokenKind.K_NOT); };
				
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Опция №34 */

		protected void Opt34(WayPointList ends)
		{
			// Optional NOT before STARTING; the skip mark needs STARTING next.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.CopyFrom(ends);

				if (CheckLAToken(oldstep, (int)TokenKind.K_STARTING)) {
					AddWayNode(oldstep,0); };

				if (CheckLAToken(ends, (int)TokenKind.K_NOT)) {
					AddWayNode(ends, 1);
					Expect(ends, (int)TokenKind.K_NOT); };
				
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Опция №35 */

		protected void Opt35(WayPointList ends)
		{
			// Optional WITH after STARTING; the skip mark needs a token that can start the
			// compared expression.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.CopyFrom(ends);

				if (CheckLAToken(oldstep, (int)TokenKind.K_DATE,(int)TokenKind.K_RDB_DB_KEY,(int)TokenKind.K_CURRENT_DATE,(int)TokenKind.K_CASE,(int)TokenKind.K_TRUE,(int)TokenKind.QUOTIDENT,(int)TokenKind.K_NULL,(int)TokenKind.QUESTION,(int)TokenKind.K_FALSE,(int)TokenKind.TILDE,(int)TokenKind.K_MIN,(int)TokenKind.QuotSconst,(int)TokenKind.K_CURRENT_TIME,(int)TokenKind.K_IIF,(int)TokenKind.Fconst,(int)TokenKind.MINUS,(int)TokenKind.Sconst,(int)TokenKind.IDENT,(int)TokenKind.COLON,(int)TokenKind.K_COUNT,(int)TokenKind.PLUS,(int)TokenKind.K_MAX,(int)TokenKind.K_LEFTKOUV,(int)TokenKind.Xconst,(int)TokenKind.Iconst,(int)TokenKind.ATSIGN,(int)TokenKind.K_EXTRACT,(int)TokenKind.K_CAST,(int)TokenKind.K_USER,(int)TokenKind.K_CURRENT_TIMESTAMP,(int)TokenKind.K_AVG,(int)TokenKind.K_SUBSTRING,(int)TokenKind.K_SUM)) {
					AddWayNode(oldstep,0); };

				if (CheckLAToken(ends, (int)TokenKind.K_WITH)) {
					AddWayNode(ends, 1);
					Expect(ends, (int)TokenKind.K_WITH); };
				
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Альтернатива №18 */

		protected void Alt18(WayPointList ends)
		{
			// The nine comparison operators, one branch each. The index (0 to 8) only picks the
			// branch, because comparisonOperator builds the SQLOperator from the consumed token's
			// own text.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.MoveFrom(ends);
				WayPointList newstep = Helpers.WayPointListCache.Get();
				try 
				{
					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.EQUAL)) {
						AddWayNode(ends, 0);
						Expect(ends, (int)TokenKind.EQUAL);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.NOTEQUAL)) {
						AddWayNode(ends, 1);
						Expect(ends, (int)TokenKind.NOTEQUAL);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.LESS)) {
						AddWayNode(ends, 2);
						Expect(ends, (int)TokenKind.LESS);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.GREATER)) {
						AddWayNode(ends, 3);
						Expect(ends, (int)TokenKind.GREATER);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.LESSEQUAL)) {
						AddWayNode(ends, 4);
						Expect(ends, (int)TokenKind.LESSEQUAL);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.GREATEREQUAL)) {
						AddWayNode(ends, 5);
						Expect(ends, (int)TokenKind.GREATEREQUAL);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.NOTLESS)) {
						AddWayNode(ends, 6);
						Expect(ends, (int)TokenKind.NOTLESS);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.NOTGREATER)) {
						AddWayNode(ends, 7);
						Expect(ends, (int)TokenKind.NOTGREATER);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.BANGEQUAL)) {
						AddWayNode(ends, 8);
						Expect(ends, (int)TokenKind.BANGEQUAL);
						newstep.AddFrom(ends); }

					ends.MoveFrom(newstep);
				}
				finally
				{
					Helpers.WayPointListCache.Put(newstep);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Альтернатива №19 */

		protected void Alt19(WayPointList ends)
		{
			// Quantifier before a subquery comparison: ALL (0), SOME (1), ANY (2), mapped to
			// SQLCompareWithSet in expressionCompWithSet.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.MoveFrom(ends);
				WayPointList newstep = Helpers.WayPointListCache.Get();
				try 
				{
					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_ALL)) {
						AddWayNode(ends, 0);
						Expect(ends, (int)TokenKind.K_ALL);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_SOME)) {
						AddWayNode(ends, 1);
						Expect(ends, (int)TokenKind.K_SOME);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_ANY)) {
						AddWayNode(ends, 2);
						Expect(ends, (int)TokenKind.K_ANY);
						newstep.AddFrom(ends); }

					ends.MoveFrom(newstep);
				}
				finally
				{
					Helpers.WayPointListCache.Put(newstep);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Итерация №14 */

		protected void Iter14(WayPointList ends)
		{
			// Additive level: repeated '+', '-' or concatenation followed by a multiplicative
			// operand, read by the loop in expressionAdd.
			if (ends.Count == 0) { return; };

			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try
			{
				oldstep.CopyFrom(ends);
				AddWayNode(oldstep,0);

				do
				{
					if (CheckLAToken(ends, (int)TokenKind.CONCAT,(int)TokenKind.PLUS,(int)TokenKind.MINUS)) {
						AddWayNode(ends,1);
						Alt20(ends);
						expressionFactorWayCalc(ends);
						ListAddWithWayNode(oldstep, ends, 0); }
				}
				while(ends.Count != 0);

				ends.MoveFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Альтернатива №20 */

		protected void Alt20(WayPointList ends)
		{
			// Which additive operator: PLUS 0, MINUS 1, CONCAT 2. expressionAdd only consumes the
			// token and keeps its text.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.MoveFrom(ends);
				WayPointList newstep = Helpers.WayPointListCache.Get();
				try 
				{
					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.PLUS)) {
						AddWayNode(ends, 0);
						Expect(ends, (int)TokenKind.PLUS);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.MINUS)) {
						AddWayNode(ends, 1);
						Expect(ends, (int)TokenKind.MINUS);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.CONCAT)) {
						AddWayNode(ends, 2);
						Expect(ends, (int)TokenKind.CONCAT);
						newstep.AddFrom(ends); }

					ends.MoveFrom(newstep);
				}
				finally
				{
					Helpers.WayPointListCache.Put(newstep);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Итерация №15 */

		protected void Iter15(WayPointList ends)
		{
			// Multiplicative level: repeated '*' or '/' followed by a unary operand; since
			// expressionFactor is the operand of the additive loop, '*' and '/' bind tighter than
			// '+' and '-'.
			if (ends.Count == 0) { return; };

			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try
			{
				oldstep.CopyFrom(ends);
				AddWayNode(oldstep,0);

				do
				{
					if (CheckLAToken(ends, (int)TokenKind.MULTIPLY,(int)TokenKind.DIVIDE)) {
						AddWayNode(ends,1);
						Alt21(ends);
						expressionUnaryWayCalc(ends);
						ListAddWithWayNode(oldstep, ends, 0); }
				}
				while(ends.Count != 0);

				ends.MoveFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Альтернатива №21 */

		protected void Alt21(WayPointList ends)
		{
			// MULTIPLY 0, DIVIDE 1; expressionFactor keeps only the consumed token's text.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.MoveFrom(ends);
				WayPointList newstep = Helpers.WayPointListCache.Get();
				try 
				{
					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.MULTIPLY)) {
						AddWayNode(ends, 0);
						Expect(ends, (int)TokenKind.MULTIPLY);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.DIVIDE)) {
						AddWayNode(ends, 1);
						Expect(ends, (int)TokenKind.DIVIDE);
						newstep.AddFrom(ends); }

					ends.MoveFrom(newstep);
				}
				finally
				{
					Helpers.WayPointListCache.Put(newstep);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Альтернатива №22 */

		protected void Alt22(WayPointList ends)
		{
			// Unary level: a prefix '+', '-' or '~' followed by another unary expression (0), or a
			// term (1). The term set leaves out those three tokens, so at most one branch matches;
			// '- - x' takes branch 0 twice.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.MoveFrom(ends);
				WayPointList newstep = Helpers.WayPointListCache.Get();
				try 
				{
					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.PLUS,(int)TokenKind.MINUS,(int)TokenKind.TILDE)) {
						AddWayNode(ends, 0);
						Alt23(ends);
						expressionUnaryWayCalc(ends);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_DATE,(int)TokenKind.K_RDB_DB_KEY,(int)TokenKind.K_CURRENT_DATE,(int)TokenKind.K_CASE,(int)TokenKind.K_TRUE,(int)TokenKind.QUOTIDENT,(int)TokenKind.K_NULL,(int)TokenKind.K_FALSE,(int)TokenKind.QUESTION,(int)TokenKind.K_MIN,(int)TokenKind.QuotSconst,(int)TokenKind.K_CURRENT_TIME,(int)TokenKind.K_IIF,(int)TokenKind.Fconst,(int)TokenKind.Sconst,(int)TokenKind.IDENT,(int)TokenKind.COLON,(int)TokenKind.K_COUNT,(int)TokenKind.K_MAX,(int)TokenKind.K_LEFTKOUV,(int)TokenKind.Xconst,(int)TokenKind.Iconst,(int)TokenKind.ATSIGN,(int)TokenKind.K_EXTRACT,(int)TokenKind.K_CAST,(int)TokenKind.K_USER,(int)TokenKind.K_CURRENT_TIMESTAMP,(int)TokenKind.K_AVG,(int)TokenKind.K_SUBSTRING,(int)TokenKind.K_SUM)) {
						AddWayNode(ends, 1);
						expressionTermWayCalc(ends);
						newstep.AddFrom(ends); }

					ends.MoveFrom(newstep);
				}
				finally
				{
					Helpers.WayPointListCache.Put(newstep);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Альтернатива №23 */

		protected void Alt23(WayPointList ends)
		{
			// MINUS 0, PLUS 1, TILDE 2; expressionUnary uses t.val as the prefix operator text.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.MoveFrom(ends);
				WayPointList newstep = Helpers.WayPointListCache.Get();
				try 
				{
					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.MINUS)) {
						AddWayNode(ends, 0);
						Expect(ends, (int)TokenKind.MINUS);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.PLUS)) {
						AddWayNode(ends, 1);
						Expect(ends, (int)TokenKind.PLUS);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.TILDE)) {
						AddWayNode(ends, 2);
						Expect(ends, (int)TokenKind.TILDE);
						newstep.AddFrom(ends); }

					ends.MoveFrom(newstep);
				}
				finally
				{
					Helpers.WayPointListCache.Put(newstep);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Альтернатива №24 */

		protected void Alt24(WayPointList ends)
		{
			// A term, indexes as expressionTerm reads them: bracketed expression (0), constant
			// (1), column (2), function call (3), bracketed sub-select (4), CASE (5), CAST (6),
			// IIF (7), EXTRACT (8), SUBSTRING (9), and '?' (10), ':' (11) and '@' (12) parameters.
			// '(' starts both 0 and 4, and an identifier starts both 2 and 3, where only the
			// function call needs '(' after the name.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.MoveFrom(ends);
				WayPointList newstep = Helpers.WayPointListCache.Get();
				try 
				{
					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_LEFTKOUV)) {
						AddWayNode(ends, 0);
						Expect(ends, (int)TokenKind.K_LEFTKOUV);
						expressionWayCalc(ends);
						Expect(ends, (int)TokenKind.K_RIGHTKOUV);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_RDB_DB_KEY,(int)TokenKind.Xconst,(int)TokenKind.K_CURRENT_TIME,(int)TokenKind.Sconst,(int)TokenKind.Iconst,(int)TokenKind.QuotSconst,(int)TokenKind.K_NULL,(int)TokenKind.K_CURRENT_DATE,(int)TokenKind.Fconst,(int)TokenKind.K_USER,(int)TokenKind.K_DATE,(int)TokenKind.K_CURRENT_TIMESTAMP)) {
						AddWayNode(ends, 1);
						constantWayCalc(ends);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_SUM,(int)TokenKind.K_MAX,(int)TokenKind.K_TRUE,(int)TokenKind.K_AVG,(int)TokenKind.K_MIN,(int)TokenKind.IDENT,(int)TokenKind.K_FALSE,(int)TokenKind.K_COUNT,(int)TokenKind.QUOTIDENT)) {
						AddWayNode(ends, 2);
						dbColumnWayCalc(ends);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_SUM,(int)TokenKind.K_MAX,(int)TokenKind.K_TRUE,(int)TokenKind.K_AVG,(int)TokenKind.K_MIN,(int)TokenKind.IDENT,(int)TokenKind.K_FALSE,(int)TokenKind.K_COUNT,(int)TokenKind.QUOTIDENT)) {
						AddWayNode(ends, 3);
						SQLFunctionWayCalc(ends);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_LEFTKOUV)) {
						AddWayNode(ends, 4);
						Expect(ends, (int)TokenKind.K_LEFTKOUV);
						subSelectStatementWayCalc(ends);
						Expect(ends, (int)TokenKind.K_RIGHTKOUV);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					// CASE is accepted only when ServerVersion is at least 15; below that no
					// branch here takes CASE.
					if ((ServerVersion >= 15) && CheckLAToken(ends, (int)TokenKind.K_CASE)) {
						AddWayNode(ends, 5);
						caseFunctionWayCalc(ends);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_CAST)) {
						AddWayNode(ends, 6);
						castFunctionWayCalc(ends);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_IIF)) {
						AddWayNode(ends, 7);
						iifFunctionWayCalc(ends);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_EXTRACT)) {
						AddWayNode(ends, 8);
						extractExpressionWayCalc(ends);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_SUBSTRING)) {
						AddWayNode(ends, 9);
						substringFunctionWayCalc(ends);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.QUESTION)) {
						AddWayNode(ends, 10);
						Expect(ends, (int)TokenKind.QUESTION);
						Opt36(ends);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.COLON)) {
						AddWayNode(ends, 11);
						Expect(ends, (int)TokenKind.COLON);
						Alt25(ends);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.ATSIGN)) {
						AddWayNode(ends, 12);
						Expect(ends, (int)TokenKind.ATSIGN);
						Alt26(ends);
						newstep.AddFrom(ends); }

					ends.MoveFrom(newstep);
				}
				finally
				{
					Helpers.WayPointListCache.Put(newstep);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Опция №36 */

		protected void Opt36(WayPointList ends)
		{
			// Optional integer after '?', stored by expressionTerm as the parameter's Name.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.CopyFrom(ends);

				// Опция через дополнительный выбор - чтобы не захламлять, опять добавляем ноду упрощения
				AddWayNode(oldstep,0);

				if (CheckLAToken(ends, (int)TokenKind.Iconst)) {
					AddWayNode(ends, 1);
					Expect(ends, (int)TokenKind.Iconst); };
				
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Альтернатива №25 */

		protected void Alt25(WayPointList ends)
		{
			// After ':' the parameter name is an identifier (0) or an integer (1).
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.MoveFrom(ends);
				WayPointList newstep = Helpers.WayPointListCache.Get();
				try 
				{
					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_SUM,(int)TokenKind.K_MAX,(int)TokenKind.K_TRUE,(int)TokenKind.K_AVG,(int)TokenKind.K_MIN,(int)TokenKind.IDENT,(int)TokenKind.K_FALSE,(int)TokenKind.K_COUNT,(int)TokenKind.QUOTIDENT)) {
						AddWayNode(ends, 0);
						identifierWayCalc(ends);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.Iconst)) {
						AddWayNode(ends, 1);
						Expect(ends, (int)TokenKind.Iconst);
						newstep.AddFrom(ends); }

					ends.MoveFrom(newstep);
				}
				finally
				{
					Helpers.WayPointListCache.Put(newstep);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Альтернатива №26 */

		protected void Alt26(WayPointList ends)
		{
			// After '@' the parameter name is an identifier (0) or an integer (1), exactly as for
			// ':'.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.MoveFrom(ends);
				WayPointList newstep = Helpers.WayPointListCache.Get();
				try 
				{
					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_SUM,(int)TokenKind.K_MAX,(int)TokenKind.K_TRUE,(int)TokenKind.K_AVG,(int)TokenKind.K_MIN,(int)TokenKind.IDENT,(int)TokenKind.K_FALSE,(int)TokenKind.K_COUNT,(int)TokenKind.QUOTIDENT)) {
						AddWayNode(ends, 0);
						identifierWayCalc(ends);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.Iconst)) {
						AddWayNode(ends, 1);
						Expect(ends, (int)TokenKind.Iconst);
						newstep.AddFrom(ends); }

					ends.MoveFrom(newstep);
				}
				finally
				{
					Helpers.WayPointListCache.Put(newstep);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Альтернатива №27 */

		protected void Alt27(WayPointList ends)
		{
			// Constants, eleven branches in the order constant() reads them. DATE (7) must be
			// followed by a string literal; CURRENT_DATE, CURRENT_TIME and CURRENT_TIMESTAMP (8 to
			// 10) stand alone.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.MoveFrom(ends);
				WayPointList newstep = Helpers.WayPointListCache.Get();
				try 
				{
					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.Iconst)) {
						AddWayNode(ends, 0);
						Expect(ends, (int)TokenKind.Iconst);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.Fconst)) {
						AddWayNode(ends, 1);
						Expect(ends, (int)TokenKind.Fconst);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_NULL)) {
						AddWayNode(ends, 2);
						Expect(ends, (int)TokenKind.K_NULL);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.Sconst,(int)TokenKind.QuotSconst)) {
						AddWayNode(ends, 3);
						stringLiteralWayCalc(ends);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.Xconst)) {
						AddWayNode(ends, 4);
						Expect(ends, (int)TokenKind.Xconst);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_USER)) {
						AddWayNode(ends, 5);
						Expect(ends, (int)TokenKind.K_USER);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_RDB_DB_KEY)) {
						AddWayNode(ends, 6);
						Expect(ends, (int)TokenKind.K_RDB_DB_KEY);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_DATE)) {
						AddWayNode(ends, 7);
						Expect(ends, (int)TokenKind.K_DATE);
						stringLiteralWayCalc(ends);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_CURRENT_DATE)) {
						AddWayNode(ends, 8);
						Expect(ends, (int)TokenKind.K_CURRENT_DATE);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_CURRENT_TIME)) {
						AddWayNode(ends, 9);
						Expect(ends, (int)TokenKind.K_CURRENT_TIME);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_CURRENT_TIMESTAMP)) {
						AddWayNode(ends, 10);
						Expect(ends, (int)TokenKind.K_CURRENT_TIMESTAMP);
						newstep.AddFrom(ends); }

					ends.MoveFrom(newstep);
				}
				finally
				{
					Helpers.WayPointListCache.Put(newstep);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Альтернатива №28 */

		protected void Alt28(WayPointList ends)
		{
			// Inside a function's brackets: '*' alone (0), or optional ALL/DISTINCT and a
			// parameter list (1). ')' is in branch 1's set, so 'F()' takes branch 1 with an empty
			// parameter list.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.MoveFrom(ends);
				WayPointList newstep = Helpers.WayPointListCache.Get();
				try 
				{
					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.MULTIPLY)) {
						AddWayNode(ends, 0);
						Expect(ends, (int)TokenKind.MULTIPLY);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.COLON,(int)TokenKind.K_LEFTKOUV,(int)TokenKind.Sconst,(int)TokenKind.K_CAST,(int)TokenKind.K_EXTRACT,(int)TokenKind.K_DISTINCT,(int)TokenKind.K_DATE,(int)TokenKind.Iconst,(int)TokenKind.QUOTIDENT,(int)TokenKind.QuotSconst,(int)TokenKind.K_SUM,(int)TokenKind.K_AVG,(int)TokenKind.K_CASE,(int)TokenKind.K_NULL,(int)TokenKind.Fconst,(int)TokenKind.IDENT,(int)TokenKind.K_IIF,(int)TokenKind.ATSIGN,(int)TokenKind.MINUS,(int)TokenKind.TILDE,(int)TokenKind.K_RDB_DB_KEY,(int)TokenKind.K_CURRENT_TIMESTAMP,(int)TokenKind.K_MAX,(int)TokenKind.K_MIN,(int)TokenKind.K_COUNT,(int)TokenKind.K_CURRENT_DATE,(int)TokenKind.K_FALSE,(int)TokenKind.K_USER,(int)TokenKind.K_RIGHTKOUV,(int)TokenKind.PLUS,(int)TokenKind.K_TRUE,(int)TokenKind.QUESTION,(int)TokenKind.K_ALL,(int)TokenKind.K_CURRENT_TIME,(int)TokenKind.Xconst,(int)TokenKind.K_SUBSTRING)) {
						AddWayNode(ends, 1);
						Opt37(ends);
						functionParametersListWayCalc(ends);
						newstep.AddFrom(ends); }

					ends.MoveFrom(newstep);
				}
				finally
				{
					Helpers.WayPointListCache.Put(newstep);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Опция №37 */

		protected void Opt37(WayPointList ends)
		{
			// Optional ALL or DISTINCT before function parameters; the skip mark needs a token
			// that can start a parameter, or the closing ')'.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.CopyFrom(ends);

				if (CheckLAToken(oldstep, (int)TokenKind.COLON,(int)TokenKind.K_LEFTKOUV,(int)TokenKind.Sconst,(int)TokenKind.K_CAST,(int)TokenKind.K_EXTRACT,(int)TokenKind.K_CURRENT_TIMESTAMP,(int)TokenKind.K_DATE,(int)TokenKind.Iconst,(int)TokenKind.QUOTIDENT,(int)TokenKind.QuotSconst,(int)TokenKind.K_SUM,(int)TokenKind.K_AVG,(int)TokenKind.K_CASE,(int)TokenKind.K_NULL,(int)TokenKind.Fconst,(int)TokenKind.IDENT,(int)TokenKind.K_IIF,(int)TokenKind.ATSIGN,(int)TokenKind.MINUS,(int)TokenKind.TILDE,(int)TokenKind.K_RDB_DB_KEY,(int)TokenKind.K_MAX,(int)TokenKind.K_MIN,(int)TokenKind.K_COUNT,(int)TokenKind.K_CURRENT_DATE,(int)TokenKind.K_FALSE,(int)TokenKind.K_USER,(int)TokenKind.K_RIGHTKOUV,(int)TokenKind.PLUS,(int)TokenKind.K_TRUE,(int)TokenKind.QUESTION,(int)TokenKind.K_CURRENT_TIME,(int)TokenKind.Xconst,(int)TokenKind.K_SUBSTRING)) {
					AddWayNode(oldstep,0); };

				if (CheckLAToken(ends, (int)TokenKind.K_ALL,(int)TokenKind.K_DISTINCT)) {
					AddWayNode(ends, 1);
					Alt29(ends); };
				
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Альтернатива №29 */

		protected void Alt29(WayPointList ends)
		{
			// ALL 0, DISTINCT 1; SQLFunction sets the Distinct prefix only for 1.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.MoveFrom(ends);
				WayPointList newstep = Helpers.WayPointListCache.Get();
				try 
				{
					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_ALL)) {
						AddWayNode(ends, 0);
						Expect(ends, (int)TokenKind.K_ALL);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_DISTINCT)) {
						AddWayNode(ends, 1);
						Expect(ends, (int)TokenKind.K_DISTINCT);
						newstep.AddFrom(ends); }

					ends.MoveFrom(newstep);
				}
				finally
				{
					Helpers.WayPointListCache.Put(newstep);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Альтернатива №30 */

		protected void Alt30(WayPointList ends)
		{
			// CASE forms: simple 'CASE value WHEN v THEN r' (0) and searched 'CASE WHEN condition
			// THEN r' (1). The first set lacks WHEN and the second needs it, so only one branch
			// applies. In the simple form the WHEN operands are plain expressions, in the searched
			// form they are conditions.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.MoveFrom(ends);
				WayPointList newstep = Helpers.WayPointListCache.Get();
				try 
				{
					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_DATE,(int)TokenKind.K_RDB_DB_KEY,(int)TokenKind.K_CURRENT_DATE,(int)TokenKind.K_CASE,(int)TokenKind.K_TRUE,(int)TokenKind.QUOTIDENT,(int)TokenKind.K_NULL,(int)TokenKind.QUESTION,(int)TokenKind.K_FALSE,(int)TokenKind.TILDE,(int)TokenKind.K_MIN,(int)TokenKind.QuotSconst,(int)TokenKind.K_CURRENT_TIME,(int)TokenKind.K_IIF,(int)TokenKind.Fconst,(int)TokenKind.MINUS,(int)TokenKind.Sconst,(int)TokenKind.IDENT,(int)TokenKind.COLON,(int)TokenKind.K_COUNT,(int)TokenKind.PLUS,(int)TokenKind.K_MAX,(int)TokenKind.K_LEFTKOUV,(int)TokenKind.Xconst,(int)TokenKind.Iconst,(int)TokenKind.ATSIGN,(int)TokenKind.K_EXTRACT,(int)TokenKind.K_CAST,(int)TokenKind.K_USER,(int)TokenKind.K_CURRENT_TIMESTAMP,(int)TokenKind.K_AVG,(int)TokenKind.K_SUBSTRING,(int)TokenKind.K_SUM)) {
						AddWayNode(ends, 0);
						expressionWayCalc(ends);
						Expect(ends, (int)TokenKind.K_WHEN);
						expressionWayCalc(ends);
						Expect(ends, (int)TokenKind.K_THEN);
						expressionWayCalc(ends);
						Iter16(ends);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_WHEN)) {
						AddWayNode(ends, 1);
						Expect(ends, (int)TokenKind.K_WHEN);
						expressionLogicalWayCalc(ends);
						Expect(ends, (int)TokenKind.K_THEN);
						expressionWayCalc(ends);
						Iter17(ends);
						newstep.AddFrom(ends); }

					ends.MoveFrom(newstep);
				}
				finally
				{
					Helpers.WayPointListCache.Put(newstep);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Итерация №16 */

		protected void Iter16(WayPointList ends)
		{
			// More 'WHEN v THEN r' pairs for simple CASE; the exit mark needs END or ELSE next, as
			// Opt38 and the final Expect of END require.
			if (ends.Count == 0) { return; };

			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try
			{
				oldstep.CopyFrom(ends);

				if (CheckLAToken(oldstep, (int)TokenKind.K_END,(int)TokenKind.K_ELSE)) {
					AddWayNode(oldstep,0); };

				do
				{
					if (CheckLAToken(ends, (int)TokenKind.K_WHEN)) {
						AddWayNode(ends,1);
						Expect(ends, (int)TokenKind.K_WHEN);
						expressionWayCalc(ends);
						Expect(ends, (int)TokenKind.K_THEN);
						expressionWayCalc(ends);
						ListAddWithWayNode(oldstep, ends, 0); }
				}
				while(ends.Count != 0);

				ends.MoveFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Итерация №17 */

		protected void Iter17(WayPointList ends)
		{
			// More 'WHEN condition THEN r' pairs for searched CASE, with the same END/ELSE rule
			// for stopping.
			if (ends.Count == 0) { return; };

			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try
			{
				oldstep.CopyFrom(ends);

				if (CheckLAToken(oldstep, (int)TokenKind.K_END,(int)TokenKind.K_ELSE)) {
					AddWayNode(oldstep,0); };

				do
				{
					if (CheckLAToken(ends, (int)TokenKind.K_WHEN)) {
						AddWayNode(ends,1);
						Expect(ends, (int)TokenKind.K_WHEN);
						expressionLogicalWayCalc(ends);
						Expect(ends, (int)TokenKind.K_THEN);
						expressionWayCalc(ends);
						ListAddWithWayNode(oldstep, ends, 0); }
				}
				while(ends.Count != 0);

				ends.MoveFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Опция №38 */

		protected void Opt38(WayPointList ends)
		{
			// Optional 'ELSE expression' in CASE; the skip mark needs END next.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.CopyFrom(ends);

				if (CheckLAToken(oldstep, (int)TokenKind.K_END)) {
					AddWayNode(oldstep,0); };

				if (CheckLAToken(ends, (int)TokenKind.K_ELSE)) {
					AddWayNode(ends, 1);
					Expect(ends, (int)TokenKind.K_ELSE);
					expressionWayCalc(ends); };
				
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Опция №39 */

		protected void Opt39(WayPointList ends)
		{
			// Optional 'FOR length' in SUBSTRING; the skip mark needs ')' next. With it
			// substringFunction stores three parameters, without it two.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.CopyFrom(ends);

				if (CheckLAToken(oldstep, (int)TokenKind.K_RIGHTKOUV)) {
					AddWayNode(oldstep,0); };

				if (CheckLAToken(ends, (int)TokenKind.K_FOR)) {
					AddWayNode(ends, 1);
					Expect(ends, (int)TokenKind.K_FOR);
					expressionWayCalc(ends); };
				
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Альтернатива №31 */

		protected void Alt31(WayPointList ends)
		{
			// EXTRACT field: a date/time part (0) or a time-zone part (1).
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.MoveFrom(ends);
				WayPointList newstep = Helpers.WayPointListCache.Get();
				try 
				{
					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_MINUTE,(int)TokenKind.K_MONTH,(int)TokenKind.K_YEAR,(int)TokenKind.K_HOUR,(int)TokenKind.K_DAY,(int)TokenKind.K_SECOND)) {
						AddWayNode(ends, 0);
						datetimeFieldWayCalc(ends);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_TIMEZONE_MINUTE,(int)TokenKind.K_TIMEZONE_HOUR)) {
						AddWayNode(ends, 1);
						timeZoneFieldWayCalc(ends);
						newstep.AddFrom(ends); }

					ends.MoveFrom(newstep);
				}
				finally
				{
					Helpers.WayPointListCache.Put(newstep);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Альтернатива №32 */

		protected void Alt32(WayPointList ends)
		{
			// Date/time part: YEAR to MINUTE through Alt34 (0), or SECOND on its own (1).
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.MoveFrom(ends);
				WayPointList newstep = Helpers.WayPointListCache.Get();
				try 
				{
					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_MINUTE,(int)TokenKind.K_MONTH,(int)TokenKind.K_YEAR,(int)TokenKind.K_HOUR,(int)TokenKind.K_DAY)) {
						AddWayNode(ends, 0);
						nonSecondDatetimeFieldWayCalc(ends);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_SECOND)) {
						AddWayNode(ends, 1);
						Expect(ends, (int)TokenKind.K_SECOND);
						newstep.AddFrom(ends); }

					ends.MoveFrom(newstep);
				}
				finally
				{
					Helpers.WayPointListCache.Put(newstep);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Альтернатива №33 */

		protected void Alt33(WayPointList ends)
		{
			// Time-zone part: TIMEZONE_HOUR (0) or TIMEZONE_MINUTE (1).
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.MoveFrom(ends);
				WayPointList newstep = Helpers.WayPointListCache.Get();
				try 
				{
					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_TIMEZONE_HOUR)) {
						AddWayNode(ends, 0);
						Expect(ends, (int)TokenKind.K_TIMEZONE_HOUR);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_TIMEZONE_MINUTE)) {
						AddWayNode(ends, 1);
						Expect(ends, (int)TokenKind.K_TIMEZONE_MINUTE);
						newstep.AddFrom(ends); }

					ends.MoveFrom(newstep);
				}
				finally
				{
					Helpers.WayPointListCache.Put(newstep);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Альтернатива №34 */

		protected void Alt34(WayPointList ends)
		{
			// YEAR, MONTH, DAY, HOUR and MINUTE as indexes 0 to 4, in the order
			// nonSecondDatetimeField maps them to keywords.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.MoveFrom(ends);
				WayPointList newstep = Helpers.WayPointListCache.Get();
				try 
				{
					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_YEAR)) {
						AddWayNode(ends, 0);
						Expect(ends, (int)TokenKind.K_YEAR);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_MONTH)) {
						AddWayNode(ends, 1);
						Expect(ends, (int)TokenKind.K_MONTH);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_DAY)) {
						AddWayNode(ends, 2);
						Expect(ends, (int)TokenKind.K_DAY);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_HOUR)) {
						AddWayNode(ends, 3);
						Expect(ends, (int)TokenKind.K_HOUR);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_MINUTE)) {
						AddWayNode(ends, 4);
						Expect(ends, (int)TokenKind.K_MINUTE);
						newstep.AddFrom(ends); }

					ends.MoveFrom(newstep);
				}
				finally
				{
					Helpers.WayPointListCache.Put(newstep);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Итерация №18 */

		protected void Iter18(WayPointList ends)
		{
			// Qualifier prefixes 'identifier .' before the last part of a qualified name. The exit
			// mark needs another identifier next, and each round consumes 'identifier .', so
			// 'A.B.F(' leaves paths stopping after zero, one and two prefixes, and only the one
			// that stopped after two finds '(' after its final name.
			if (ends.Count == 0) { return; };

			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try
			{
				oldstep.CopyFrom(ends);

				if (CheckLAToken(oldstep, (int)TokenKind.K_SUM,(int)TokenKind.K_MAX,(int)TokenKind.K_TRUE,(int)TokenKind.K_AVG,(int)TokenKind.K_MIN,(int)TokenKind.IDENT,(int)TokenKind.K_FALSE,(int)TokenKind.K_COUNT,(int)TokenKind.QUOTIDENT)) {
					AddWayNode(oldstep,0); };

				do
				{
					if (CheckLAToken(ends, (int)TokenKind.K_SUM,(int)TokenKind.K_MAX,(int)TokenKind.K_TRUE,(int)TokenKind.K_AVG,(int)TokenKind.K_MIN,(int)TokenKind.IDENT,(int)TokenKind.K_FALSE,(int)TokenKind.K_COUNT,(int)TokenKind.QUOTIDENT)) {
						AddWayNode(ends,1);
						identifierWayCalc(ends);
						Expect(ends, (int)TokenKind.DOT);
						ListAddWithWayNode(oldstep, ends, 0); }
				}
				while(ends.Count != 0);

				ends.MoveFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Альтернатива №35 */

		protected void Alt35(WayPointList ends)
		{
			// Cast target: a user-defined type by qualified name (0) or a built-in type (1). The
			// identifier set lacks DATE and every other type keyword, so the branches do not
			// overlap.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.MoveFrom(ends);
				WayPointList newstep = Helpers.WayPointListCache.Get();
				try 
				{
					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_SUM,(int)TokenKind.K_MAX,(int)TokenKind.K_TRUE,(int)TokenKind.K_AVG,(int)TokenKind.K_MIN,(int)TokenKind.IDENT,(int)TokenKind.K_FALSE,(int)TokenKind.K_COUNT,(int)TokenKind.QUOTIDENT)) {
						AddWayNode(ends, 0);
						SQLTypeUserWayCalc(ends);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_DECIMAL,(int)TokenKind.K_CHARACTER,(int)TokenKind.K_BLOB,(int)TokenKind.K_SMALLINT,(int)TokenKind.K_TIME,(int)TokenKind.K_NCHAR,(int)TokenKind.K_NUMERIC,(int)TokenKind.K_DATE,(int)TokenKind.K_CHAR,(int)TokenKind.K_FLOAT,(int)TokenKind.K_INTEGER,(int)TokenKind.K_NATIONAL,(int)TokenKind.K_VARCHAR,(int)TokenKind.K_TIMESTAMP,(int)TokenKind.K_DOUBLE)) {
						AddWayNode(ends, 1);
						Alt36(ends);
						newstep.AddFrom(ends); }

					ends.MoveFrom(newstep);
				}
				finally
				{
					Helpers.WayPointListCache.Put(newstep);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Альтернатива №36 */

		protected void Alt36(WayPointList ends)
		{
			// Built-in type family: simple types (0), character types with optional length (1),
			// DECIMAL/NUMERIC with optional precision and scale (2).
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.MoveFrom(ends);
				WayPointList newstep = Helpers.WayPointListCache.Get();
				try 
				{
					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_BLOB,(int)TokenKind.K_SMALLINT,(int)TokenKind.K_TIME,(int)TokenKind.K_DATE,(int)TokenKind.K_FLOAT,(int)TokenKind.K_INTEGER,(int)TokenKind.K_TIMESTAMP,(int)TokenKind.K_DOUBLE)) {
						AddWayNode(ends, 0);
						Alt37(ends);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_CHARACTER,(int)TokenKind.K_CHAR,(int)TokenKind.K_NCHAR,(int)TokenKind.K_VARCHAR,(int)TokenKind.K_NATIONAL)) {
						AddWayNode(ends, 1);
						Alt38(ends);
						Opt43(ends);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_DECIMAL,(int)TokenKind.K_NUMERIC)) {
						AddWayNode(ends, 2);
						Alt40(ends);
						Opt44(ends);
						newstep.AddFrom(ends); }

					ends.MoveFrom(newstep);
				}
				finally
				{
					Helpers.WayPointListCache.Put(newstep);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Альтернатива №37 */

		protected void Alt37(WayPointList ends)
		{
			// Simple types in the order SQLType reads them; DOUBLE (3) must be followed by
			// PRECISION.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.MoveFrom(ends);
				WayPointList newstep = Helpers.WayPointListCache.Get();
				try 
				{
					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_SMALLINT)) {
						AddWayNode(ends, 0);
						Expect(ends, (int)TokenKind.K_SMALLINT);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_INTEGER)) {
						AddWayNode(ends, 1);
						Expect(ends, (int)TokenKind.K_INTEGER);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_FLOAT)) {
						AddWayNode(ends, 2);
						Expect(ends, (int)TokenKind.K_FLOAT);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_DOUBLE)) {
						AddWayNode(ends, 3);
						Expect(ends, (int)TokenKind.K_DOUBLE);
						Expect(ends, (int)TokenKind.K_PRECISION);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_DATE)) {
						AddWayNode(ends, 4);
						Expect(ends, (int)TokenKind.K_DATE);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_TIME)) {
						AddWayNode(ends, 5);
						Expect(ends, (int)TokenKind.K_TIME);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_TIMESTAMP)) {
						AddWayNode(ends, 6);
						Expect(ends, (int)TokenKind.K_TIMESTAMP);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_BLOB)) {
						AddWayNode(ends, 7);
						Expect(ends, (int)TokenKind.K_BLOB);
						newstep.AddFrom(ends); }

					ends.MoveFrom(newstep);
				}
				finally
				{
					Helpers.WayPointListCache.Put(newstep);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Альтернатива №38 */

		protected void Alt38(WayPointList ends)
		{
			// Character types: NCHAR [VARYING] (0), VARCHAR (1), and [NATIONAL] CHAR|CHARACTER
			// [VARYING] (2). The bracketed length is handled afterwards by Opt43 for all three.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.MoveFrom(ends);
				WayPointList newstep = Helpers.WayPointListCache.Get();
				try 
				{
					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_NCHAR)) {
						AddWayNode(ends, 0);
						Expect(ends, (int)TokenKind.K_NCHAR);
						Opt40(ends);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_VARCHAR)) {
						AddWayNode(ends, 1);
						Expect(ends, (int)TokenKind.K_VARCHAR);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_CHARACTER,(int)TokenKind.K_CHAR,(int)TokenKind.K_NATIONAL)) {
						AddWayNode(ends, 2);
						Opt41(ends);
						Alt39(ends);
						Opt42(ends);
						newstep.AddFrom(ends); }

					ends.MoveFrom(newstep);
				}
				finally
				{
					Helpers.WayPointListCache.Put(newstep);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Опция №40 */

		protected void Opt40(WayPointList ends)
		{
			// Optional VARYING after NCHAR.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.CopyFrom(ends);

				// Опция через дополнительный выбор - чтобы не захламлять, опять добавляем ноду упрощения
				AddWayNode(oldstep,0);

				if (CheckLAToken(ends, (int)TokenKind.K_VARYING)) {
					AddWayNode(ends, 1);
					Expect(ends, (int)TokenKind.K_VARYING); };
				
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Опция №41 */

		protected void Opt41(WayPointList ends)
		{
			// Optional NATIONAL; the skip mark needs CHAR or CHARACTER next.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.CopyFrom(ends);

				if (CheckLAToken(oldstep, (int)TokenKind.K_CHAR,(int)TokenKind.K_CHARACTER)) {
					AddWayNode(oldstep,0); };

				if (CheckLAToken(ends, (int)TokenKind.K_NATIONAL)) {
					AddWayNode(ends, 1);
					Expect(ends, (int)TokenKind.K_NATIONAL); };
				
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Альтернатива №39 */

		protected void Alt39(WayPointList ends)
		{
			// CHAR (0) or CHARACTER (1), written back with that spelling by SQLType.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.MoveFrom(ends);
				WayPointList newstep = Helpers.WayPointListCache.Get();
				try 
				{
					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_CHAR)) {
						AddWayNode(ends, 0);
						Expect(ends, (int)TokenKind.K_CHAR);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_CHARACTER)) {
						AddWayNode(ends, 1);
						Expect(ends, (int)TokenKind.K_CHARACTER);
						newstep.AddFrom(ends); }

					ends.MoveFrom(newstep);
				}
				finally
				{
					Helpers.WayPointListCache.Put(newstep);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Опция №42 */

		protected void Opt42(WayPointList ends)
		{
			// Optional VARYING after CHAR or CHARACTER.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.CopyFrom(ends);

				// Опция через дополнительный выбор - чтобы не захламлять, опять добавляем ноду упрощения
				AddWayNode(oldstep,0);

				if (CheckLAToken(ends, (int)TokenKind.K_VARYING)) {
					AddWayNode(ends, 1);
					Expect(ends, (int)TokenKind.K_VARYING); };
				
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Опция №43 */

		protected void Opt43(WayPointList ends)
		{
			// Optional '(n)' length with an integer constant; SQLType adds the number between
			// bracket symbols.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.CopyFrom(ends);

				// Опция через дополнительный выбор - чтобы не захламлять, опять добавляем ноду упрощения
				AddWayNode(oldstep,0);

				if (CheckLAToken(ends, (int)TokenKind.K_LEFTKOUV)) {
					AddWayNode(ends, 1);
					Expect(ends, (int)TokenKind.K_LEFTKOUV);
					Expect(ends, (int)TokenKind.Iconst);
					Expect(ends, (int)TokenKind.K_RIGHTKOUV); };
				
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Альтернатива №40 */

		protected void Alt40(WayPointList ends)
		{
			// DECIMAL (0) or NUMERIC (1).
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.MoveFrom(ends);
				WayPointList newstep = Helpers.WayPointListCache.Get();
				try 
				{
					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_DECIMAL)) {
						AddWayNode(ends, 0);
						Expect(ends, (int)TokenKind.K_DECIMAL);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_NUMERIC)) {
						AddWayNode(ends, 1);
						Expect(ends, (int)TokenKind.K_NUMERIC);
						newstep.AddFrom(ends); }

					ends.MoveFrom(newstep);
				}
				finally
				{
					Helpers.WayPointListCache.Put(newstep);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Опция №44 */

		protected void Opt44(WayPointList ends)
		{
			// Optional '(precision [, scale])'; Opt45 handles the scale.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.CopyFrom(ends);

				// Опция через дополнительный выбор - чтобы не захламлять, опять добавляем ноду упрощения
				AddWayNode(oldstep,0);

				if (CheckLAToken(ends, (int)TokenKind.K_LEFTKOUV)) {
					AddWayNode(ends, 1);
					Expect(ends, (int)TokenKind.K_LEFTKOUV);
					Expect(ends, (int)TokenKind.Iconst);
					Opt45(ends);
					Expect(ends, (int)TokenKind.K_RIGHTKOUV); };
				
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Опция №45 */

		protected void Opt45(WayPointList ends)
		{
			// Optional ', scale'; the skip mark needs ')' next, so 'NUMERIC(10,2)' takes it and
			// 'NUMERIC(10)' skips it.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.CopyFrom(ends);

				if (CheckLAToken(oldstep, (int)TokenKind.K_RIGHTKOUV)) {
					AddWayNode(oldstep,0); };

				if (CheckLAToken(ends, (int)TokenKind.COMMA)) {
					AddWayNode(ends, 1);
					Expect(ends, (int)TokenKind.COMMA);
					Expect(ends, (int)TokenKind.Iconst); };
				
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Альтернатива №41 */

		protected void Alt41(WayPointList ends)
		{
			// A select item: '*' (0), 'name.*' (1) where dot and star arrive as one DOTMULTIPLY
			// token, or an expression with an optional alias (2). Branches 1 and 2 both start with
			// an identifier, so both run; for 'T.*' only 1 finds DOTMULTIPLY, for 'T.C' only 2
			// goes on.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.MoveFrom(ends);
				WayPointList newstep = Helpers.WayPointListCache.Get();
				try 
				{
					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.MULTIPLY)) {
						AddWayNode(ends, 0);
						Expect(ends, (int)TokenKind.MULTIPLY);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_SUM,(int)TokenKind.K_MAX,(int)TokenKind.K_TRUE,(int)TokenKind.K_AVG,(int)TokenKind.K_MIN,(int)TokenKind.IDENT,(int)TokenKind.K_FALSE,(int)TokenKind.K_COUNT,(int)TokenKind.QUOTIDENT)) {
						AddWayNode(ends, 1);
						dbObjectWayCalc(ends);
						Expect(ends, (int)TokenKind.DOTMULTIPLY);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_DATE,(int)TokenKind.K_RDB_DB_KEY,(int)TokenKind.K_CURRENT_DATE,(int)TokenKind.K_CASE,(int)TokenKind.K_TRUE,(int)TokenKind.QUOTIDENT,(int)TokenKind.K_NULL,(int)TokenKind.QUESTION,(int)TokenKind.K_FALSE,(int)TokenKind.TILDE,(int)TokenKind.K_MIN,(int)TokenKind.QuotSconst,(int)TokenKind.K_CURRENT_TIME,(int)TokenKind.K_IIF,(int)TokenKind.Fconst,(int)TokenKind.MINUS,(int)TokenKind.Sconst,(int)TokenKind.IDENT,(int)TokenKind.COLON,(int)TokenKind.K_COUNT,(int)TokenKind.PLUS,(int)TokenKind.K_MAX,(int)TokenKind.K_LEFTKOUV,(int)TokenKind.Xconst,(int)TokenKind.Iconst,(int)TokenKind.ATSIGN,(int)TokenKind.K_EXTRACT,(int)TokenKind.K_CAST,(int)TokenKind.K_USER,(int)TokenKind.K_CURRENT_TIMESTAMP,(int)TokenKind.K_AVG,(int)TokenKind.K_SUBSTRING,(int)TokenKind.K_SUM)) {
						AddWayNode(ends, 2);
						expressionWayCalc(ends);
						Opt46(ends);
						newstep.AddFrom(ends); }

					ends.MoveFrom(newstep);
				}
				finally
				{
					Helpers.WayPointListCache.Put(newstep);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Опция №46 */

		protected void Opt46(WayPointList ends)
		{
			// Optional alias after a select expression, with or without AS; its lookahead set also
			// takes string literals, since aliasExpression allows a string as alias.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.CopyFrom(ends);

				// Опция через дополнительный выбор - чтобы не захламлять, опять добавляем ноду упрощения
				AddWayNode(oldstep,0);

				if (CheckLAToken(ends, (int)TokenKind.K_SUM,(int)TokenKind.K_MAX,(int)TokenKind.K_TRUE,(int)TokenKind.QuotSconst,(int)TokenKind.K_AVG,(int)TokenKind.K_AS,(int)TokenKind.IDENT,(int)TokenKind.K_FALSE,(int)TokenKind.K_COUNT,(int)TokenKind.K_MIN,(int)TokenKind.Sconst,(int)TokenKind.QUOTIDENT)) {
					AddWayNode(ends, 1);
					Opt47(ends);
					aliasExpressionWayCalc(ends); };
				
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Опция №47 */

		protected void Opt47(WayPointList ends)
		{
			// Optional AS before the alias; the skip mark needs a token that can start the alias
			// itself.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.CopyFrom(ends);

				if (CheckLAToken(oldstep, (int)TokenKind.K_SUM,(int)TokenKind.K_MAX,(int)TokenKind.K_TRUE,(int)TokenKind.QuotSconst,(int)TokenKind.K_AVG,(int)TokenKind.K_MIN,(int)TokenKind.IDENT,(int)TokenKind.K_FALSE,(int)TokenKind.K_COUNT,(int)TokenKind.Sconst,(int)TokenKind.QUOTIDENT)) {
					AddWayNode(oldstep,0); };

				if (CheckLAToken(ends, (int)TokenKind.K_AS)) {
					AddWayNode(ends, 1);
					Expect(ends, (int)TokenKind.K_AS); };
				
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Итерация №19 */

		protected void Iter19(WayPointList ends)
		{
			// Joined sources after the first table source: each round is a comma source or a JOIN,
			// read by the loop in tableSource.
			if (ends.Count == 0) { return; };

			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try
			{
				oldstep.CopyFrom(ends);
				AddWayNode(oldstep,0);

				do
				{
					if (CheckLAToken(ends, (int)TokenKind.K_FULL,(int)TokenKind.K_LEFT,(int)TokenKind.K_JOIN,(int)TokenKind.K_RIGHT,(int)TokenKind.K_INNER,(int)TokenKind.COMMA)) {
						AddWayNode(ends,1);
						joinedTableWayCalc(ends);
						ListAddWithWayNode(oldstep, ends, 0); }
				}
				while(ends.Count != 0);

				ends.MoveFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Альтернатива №42 */

		protected void Alt42(WayPointList ends)
		{
			// Table source: derived table '( sub-select ) alias' (0), a call 'name(args) [alias]'
			// (1) stored as SQLFromFunction, or 'name [alias]' (2). Branches 1 and 2 share their
			// start and are told apart by '(' after the name. The derived table's alias is not
			// optional: aliasObjectWayCalc is called directly.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.MoveFrom(ends);
				WayPointList newstep = Helpers.WayPointListCache.Get();
				try 
				{
					ends.CopyFrom(oldstep);
					
					// The derived-table branch is offered only when ServerVersion is at least 20.
					if ((ServerVersion >= 20) && CheckLAToken(ends, (int)TokenKind.K_LEFTKOUV)) { 
						AddWayNode(ends, 0);
						Expect(ends, (int)TokenKind.K_LEFTKOUV);
						subSelectStatementWayCalc(ends);
						Expect(ends, (int)TokenKind.K_RIGHTKOUV);
						aliasObjectWayCalc(ends);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_SUM,(int)TokenKind.K_MAX,(int)TokenKind.K_TRUE,(int)TokenKind.K_AVG,(int)TokenKind.K_MIN,(int)TokenKind.IDENT,(int)TokenKind.K_FALSE,(int)TokenKind.K_COUNT,(int)TokenKind.QUOTIDENT)) {
						AddWayNode(ends, 1);
						dbObjectWayCalc(ends);
						Expect(ends, (int)TokenKind.K_LEFTKOUV);
						functionParametersListWayCalc(ends);
						Expect(ends, (int)TokenKind.K_RIGHTKOUV);
						Opt48(ends);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_SUM,(int)TokenKind.K_MAX,(int)TokenKind.K_TRUE,(int)TokenKind.K_AVG,(int)TokenKind.K_MIN,(int)TokenKind.IDENT,(int)TokenKind.K_FALSE,(int)TokenKind.K_COUNT,(int)TokenKind.QUOTIDENT)) {
						AddWayNode(ends, 2);
						dbObjectWayCalc(ends);
						Opt49(ends);
						newstep.AddFrom(ends); }

					ends.MoveFrom(newstep);
				}
				finally
				{
					Helpers.WayPointListCache.Put(newstep);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Опция №48 */

		protected void Opt48(WayPointList ends)
		{
			// Optional alias after a called source; the set includes AS because Opt52 handles that
			// keyword.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.CopyFrom(ends);

				// Опция через дополнительный выбор - чтобы не захламлять, опять добавляем ноду упрощения
				AddWayNode(oldstep,0);

				if (CheckLAToken(ends, (int)TokenKind.K_SUM,(int)TokenKind.K_MAX,(int)TokenKind.K_TRUE,(int)TokenKind.K_AVG,(int)TokenKind.K_AS,(int)TokenKind.IDENT,(int)TokenKind.K_FALSE,(int)TokenKind.K_COUNT,(int)TokenKind.K_MIN,(int)TokenKind.QUOTIDENT)) {
					AddWayNode(ends, 1);
					aliasObjectWayCalc(ends); };
				
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Опция №49 */

		protected void Opt49(WayPointList ends)
		{
			// Optional alias after a named object, with the same token set as Opt48.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.CopyFrom(ends);

				// Опция через дополнительный выбор - чтобы не захламлять, опять добавляем ноду упрощения
				AddWayNode(oldstep,0);

				if (CheckLAToken(ends, (int)TokenKind.K_SUM,(int)TokenKind.K_MAX,(int)TokenKind.K_TRUE,(int)TokenKind.K_AVG,(int)TokenKind.K_AS,(int)TokenKind.IDENT,(int)TokenKind.K_FALSE,(int)TokenKind.K_COUNT,(int)TokenKind.K_MIN,(int)TokenKind.QUOTIDENT)) {
					AddWayNode(ends, 1);
					aliasObjectWayCalc(ends); };
				
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Альтернатива №43 */

		protected void Alt43(WayPointList ends)
		{
			// One joined source: ', source' (0), which joinedTable records with a null JoinKind,
			// or '[kind] JOIN source [nested joins] ON condition' (1).
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.MoveFrom(ends);
				WayPointList newstep = Helpers.WayPointListCache.Get();
				try 
				{
					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.COMMA)) {
						AddWayNode(ends, 0);
						Expect(ends, (int)TokenKind.COMMA);
						subTableSourceWayCalc(ends);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_FULL,(int)TokenKind.K_LEFT,(int)TokenKind.K_JOIN,(int)TokenKind.K_RIGHT,(int)TokenKind.K_INNER)) {
						AddWayNode(ends, 1);
						Alt44(ends);
						Expect(ends, (int)TokenKind.K_JOIN);
						subTableSourceWayCalc(ends);
						// Opt51 lets more joined sources come before this join's ON, so 'A JOIN B
						// JOIN C ON x ON y' nests the second join inside the first; joinedTable
						// groups them.
						Opt51(ends);
						Expect(ends, (int)TokenKind.K_ON);
						expressionLogicalWayCalc(ends);
						newstep.AddFrom(ends); }

					ends.MoveFrom(newstep);
				}
				finally
				{
					Helpers.WayPointListCache.Put(newstep);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Альтернатива №44 */

		protected void Alt44(WayPointList ends)
		{
			// Join kind: an explicit INNER/LEFT/RIGHT/FULL (0), or none when JOIN follows at once
			// (1).
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.MoveFrom(ends);
				WayPointList newstep = Helpers.WayPointListCache.Get();
				try 
				{
					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_FULL,(int)TokenKind.K_LEFT,(int)TokenKind.K_RIGHT,(int)TokenKind.K_INNER)) {
						AddWayNode(ends, 0);
						Alt45(ends);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_JOIN)) {
						AddWayNode(ends, 1);
						// This branch marks 1 without consuming anything; the JOIN keyword itself
						// is expected afterwards in Alt43.
						newstep.AddFrom(ends); }

					ends.MoveFrom(newstep);
				}
				finally
				{
					Helpers.WayPointListCache.Put(newstep);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Альтернатива №45 */

		protected void Alt45(WayPointList ends)
		{
			// INNER (0), or LEFT/RIGHT/FULL with optional OUTER (1).
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.MoveFrom(ends);
				WayPointList newstep = Helpers.WayPointListCache.Get();
				try 
				{
					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_INNER)) {
						AddWayNode(ends, 0);
						Expect(ends, (int)TokenKind.K_INNER);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_FULL,(int)TokenKind.K_LEFT,(int)TokenKind.K_RIGHT)) {
						AddWayNode(ends, 1);
						Alt46(ends);
						Opt50(ends);
						newstep.AddFrom(ends); }

					ends.MoveFrom(newstep);
				}
				finally
				{
					Helpers.WayPointListCache.Put(newstep);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Альтернатива №46 */

		protected void Alt46(WayPointList ends)
		{
			// LEFT 0, RIGHT 1, FULL 2, matching the SQLJoinKind classes joinedTable creates.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.MoveFrom(ends);
				WayPointList newstep = Helpers.WayPointListCache.Get();
				try 
				{
					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_LEFT)) {
						AddWayNode(ends, 0);
						Expect(ends, (int)TokenKind.K_LEFT);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_RIGHT)) {
						AddWayNode(ends, 1);
						Expect(ends, (int)TokenKind.K_RIGHT);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_FULL)) {
						AddWayNode(ends, 2);
						Expect(ends, (int)TokenKind.K_FULL);
						newstep.AddFrom(ends); }

					ends.MoveFrom(newstep);
				}
				finally
				{
					Helpers.WayPointListCache.Put(newstep);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Опция №50 */

		protected void Opt50(WayPointList ends)
		{
			// Optional OUTER; the skip mark needs JOIN next.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.CopyFrom(ends);

				if (CheckLAToken(oldstep, (int)TokenKind.K_JOIN)) {
					AddWayNode(oldstep,0); };

				if (CheckLAToken(ends, (int)TokenKind.K_OUTER)) {
					AddWayNode(ends, 1);
					Expect(ends, (int)TokenKind.K_OUTER); };
				
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Опция №51 */

		protected void Opt51(WayPointList ends)
		{
			// Nested joins before ON: the skip mark needs ON next; the taken path parses one
			// joined source and then Iter20 for more.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.CopyFrom(ends);

				if (CheckLAToken(oldstep, (int)TokenKind.K_ON)) {
					AddWayNode(oldstep,0); };

				if (CheckLAToken(ends, (int)TokenKind.K_FULL,(int)TokenKind.K_LEFT,(int)TokenKind.K_JOIN,(int)TokenKind.K_RIGHT,(int)TokenKind.K_INNER,(int)TokenKind.COMMA)) {
					AddWayNode(ends, 1);
					joinedTableWayCalc(ends);
					Iter20(ends); };
				
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Итерация №20 */

		protected void Iter20(WayPointList ends)
		{
			// More nested joined sources; stopping needs ON next, since the enclosing join's ON
			// must follow.
			if (ends.Count == 0) { return; };

			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try
			{
				oldstep.CopyFrom(ends);

				if (CheckLAToken(oldstep, (int)TokenKind.K_ON)) {
					AddWayNode(oldstep,0); };

				do
				{
					if (CheckLAToken(ends, (int)TokenKind.K_FULL,(int)TokenKind.K_LEFT,(int)TokenKind.K_JOIN,(int)TokenKind.K_RIGHT,(int)TokenKind.K_INNER,(int)TokenKind.COMMA)) {
						AddWayNode(ends,1);
						joinedTableWayCalc(ends);
						ListAddWithWayNode(oldstep, ends, 0); }
				}
				while(ends.Count != 0);

				ends.MoveFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Опция №52 */

		protected void Opt52(WayPointList ends)
		{
			// Optional AS before a table alias; the skip mark needs an identifier-like token next.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.CopyFrom(ends);

				if (CheckLAToken(oldstep, (int)TokenKind.K_SUM,(int)TokenKind.K_MAX,(int)TokenKind.K_TRUE,(int)TokenKind.K_AVG,(int)TokenKind.K_MIN,(int)TokenKind.IDENT,(int)TokenKind.K_FALSE,(int)TokenKind.K_COUNT,(int)TokenKind.QUOTIDENT)) {
					AddWayNode(oldstep,0); };

				if (CheckLAToken(ends, (int)TokenKind.K_AS)) {
					AddWayNode(ends, 1);
					Expect(ends, (int)TokenKind.K_AS); };
				
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Опция №53 */

		protected void Opt53(WayPointList ends)
		{
			// Function parameters are optional with an unconditional skip mark; an empty list
			// gives functionParametersList a null result.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.CopyFrom(ends);

				// Опция через дополнительный выбор - чтобы не захламлять, опять добавляем ноду упрощения
				AddWayNode(oldstep,0);

				if (CheckLAToken(ends, (int)TokenKind.K_DATE,(int)TokenKind.K_RDB_DB_KEY,(int)TokenKind.K_CURRENT_DATE,(int)TokenKind.K_CASE,(int)TokenKind.K_TRUE,(int)TokenKind.QUOTIDENT,(int)TokenKind.K_NULL,(int)TokenKind.QUESTION,(int)TokenKind.K_FALSE,(int)TokenKind.TILDE,(int)TokenKind.K_MIN,(int)TokenKind.QuotSconst,(int)TokenKind.K_CURRENT_TIME,(int)TokenKind.K_IIF,(int)TokenKind.Fconst,(int)TokenKind.MINUS,(int)TokenKind.Sconst,(int)TokenKind.IDENT,(int)TokenKind.COLON,(int)TokenKind.K_COUNT,(int)TokenKind.PLUS,(int)TokenKind.K_MAX,(int)TokenKind.K_LEFTKOUV,(int)TokenKind.Xconst,(int)TokenKind.Iconst,(int)TokenKind.ATSIGN,(int)TokenKind.K_EXTRACT,(int)TokenKind.K_CAST,(int)TokenKind.K_USER,(int)TokenKind.K_CURRENT_TIMESTAMP,(int)TokenKind.K_AVG,(int)TokenKind.K_SUBSTRING,(int)TokenKind.K_SUM)) {
					AddWayNode(ends, 1);
					expressionWayCalc(ends);
					Iter21(ends); };
				
				ends.AddFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Итерация №21 */

		protected void Iter21(WayPointList ends)
		{
			// More ', expression' parameters after the first.
			if (ends.Count == 0) { return; };

			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try
			{
				oldstep.CopyFrom(ends);
				AddWayNode(oldstep,0);

				do
				{
					if (CheckLAToken(ends, (int)TokenKind.COMMA)) {
						AddWayNode(ends,1);
						Expect(ends, (int)TokenKind.COMMA);
						expressionWayCalc(ends);
						ListAddWithWayNode(oldstep, ends, 0); }
				}
				while(ends.Count != 0);

				ends.MoveFrom(oldstep);
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Альтернатива №47 */

		protected void Alt47(WayPointList ends)
		{
			// Keywords that may stand as identifiers, one branch each; keywordAsIdentifier only
			// consumes the token, and identifier() keeps its text.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.MoveFrom(ends);
				WayPointList newstep = Helpers.WayPointListCache.Get();
				try 
				{
					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_AVG)) {
						AddWayNode(ends, 0);
						Expect(ends, (int)TokenKind.K_AVG);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_SUM)) {
						AddWayNode(ends, 1);
						Expect(ends, (int)TokenKind.K_SUM);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_COUNT)) {
						AddWayNode(ends, 2);
						Expect(ends, (int)TokenKind.K_COUNT);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_MAX)) {
						AddWayNode(ends, 3);
						Expect(ends, (int)TokenKind.K_MAX);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_MIN)) {
						AddWayNode(ends, 4);
						Expect(ends, (int)TokenKind.K_MIN);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_TRUE)) {
						AddWayNode(ends, 5);
						Expect(ends, (int)TokenKind.K_TRUE);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.K_FALSE)) {
						AddWayNode(ends, 6);
						Expect(ends, (int)TokenKind.K_FALSE);
						newstep.AddFrom(ends); }

					ends.MoveFrom(newstep);
				}
				finally
				{
					Helpers.WayPointListCache.Put(newstep);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

		/* WayCalc procedure for Альтернатива №48 */

		protected void Alt48(WayPointList ends)
		{
			// A string literal in either token form, Sconst (0) or QuotSconst (1); both become
			// AstTokenString with the raw token text.
			if (ends.Count == 0) { return; };
			
			WayPointList oldstep = Helpers.WayPointListCache.Get();
			try 
			{
				oldstep.MoveFrom(ends);
				WayPointList newstep = Helpers.WayPointListCache.Get();
				try 
				{
					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.Sconst)) {
						AddWayNode(ends, 0);
						Expect(ends, (int)TokenKind.Sconst);
						newstep.AddFrom(ends); }

					ends.CopyFrom(oldstep);
					
					if (CheckLAToken(ends, (int)TokenKind.QuotSconst)) {
						AddWayNode(ends, 1);
						Expect(ends, (int)TokenKind.QuotSconst);
						newstep.AddFrom(ends); }

					ends.MoveFrom(newstep);
				}
				finally
				{
					Helpers.WayPointListCache.Put(newstep);
				}
			}
			finally
			{
				Helpers.WayPointListCache.Put(oldstep);
			}
		}

	/* Definitions of WayCalc methods */

		public void FirebirdWayCalc(WayPointList ends)
		{
// Top-level WayCalc for a whole statement: a select statement followed by the optional semicolon
// of Opt1, the same order in which Firebird() reads the nodes.
selectStatementWayCalc(ends);
Opt1(ends);
		}


		public void selectStatementWayCalc(WayPointList ends)
		{
// This order fixes the node order selectStatement reads: WITH flag, query expression, ORDER BY
// flag, FOR UPDATE flag, semicolon flag.
Opt2(ends);
queryExpressionWayCalc(ends);
Opt3(ends);
Opt4(ends);
Opt5(ends);
		}


		public void withClauseWayCalc(WayPointList ends)
		{
// WITH is expected here although Opt2 already tested it, so the path moves past the keyword before
// Opt6 looks at the next token.
Expect(ends, (int)TokenKind.K_WITH);
Opt6(ends);
withClauseItemWayCalc(ends);
Iter1(ends);
		}


		public void queryExpressionWayCalc(WayPointList ends)
		{
// A query expression is one query specification followed by the UNION loop.
subQueryExpressionWayCalc(ends);
Iter2(ends);
		}


		public void orderByClauseWayCalc(WayPointList ends)
		{
// ORDER and BY are expected as two tokens; orderByClause consumes them with two Gets.
Expect(ends, (int)TokenKind.K_ORDER);
Expect(ends, (int)TokenKind.K_BY);
orderByItemWayCalc(ends);
Iter3(ends);
		}


		public void forUpdateClauseWayCalc(WayPointList ends)
		{
// FOR and UPDATE are two tokens; the OF column list is optional.
Expect(ends, (int)TokenKind.K_FOR);
Expect(ends, (int)TokenKind.K_UPDATE);
Opt8(ends);
		}


		public void dbColumnWayCalc(WayPointList ends)
		{
// Optional table qualifier, then the column name.
Opt9(ends);
identifierWayCalc(ends);
		}


		public void subSelectStatementWayCalc(WayPointList ends)
		{
// A sub-select is a query expression with its own optional ORDER BY.
queryExpressionWayCalc(ends);
Opt10(ends);
		}


		public void aliasExpressionListWayCalc(WayPointList ends)
		{
aliasExpressionWayCalc(ends);
Iter5(ends);
		}


		public void aliasExpressionWayCalc(WayPointList ends)
		{
Alt1(ends);
		}


		public void withClauseItemWayCalc(WayPointList ends)
		{
// Item order: name, optional column list, AS, '(' sub-select ')'.
identifierWayCalc(ends);
Opt11(ends);
Expect(ends, (int)TokenKind.K_AS);
Expect(ends, (int)TokenKind.K_LEFTKOUV);
subSelectStatementWayCalc(ends);
Expect(ends, (int)TokenKind.K_RIGHTKOUV);
		}


		public void identifierWayCalc(WayPointList ends)
		{
Alt2(ends);
		}


		public void orderByItemWayCalc(WayPointList ends)
		{
// Expression, then optional direction and optional NULLS placement.
expressionWayCalc(ends);
Opt12(ends);
Opt13(ends);
		}


		public void expressionWayCalc(WayPointList ends)
		{
// An expression here is the additive level; logical operators are reached only through
// expressionLogicalWayCalc, which is why WHERE, HAVING, ON, IIF and searched CASE conditions call
// that one instead.
expressionAddWayCalc(ends);
		}


		public void subQueryExpressionWayCalc(WayPointList ends)
		{
// A sub-query expression is a single query specification; UNION is handled one level up in
// queryExpressionWayCalc.
querySpecificationWayCalc(ends);
		}


		public void querySpecificationWayCalc(WayPointList ends)
		{
selectClauseWayCalc(ends);
Opt14(ends);
Opt15(ends);
Opt16(ends);
Opt17(ends);
Opt18(ends);
		}


		public void selectClauseWayCalc(WayPointList ends)
		{
// SELECT, then TRANSACTION, FIRST/SKIP, mode and select list, the order selectClause reads them
// in.
Expect(ends, (int)TokenKind.K_SELECT);
Opt19(ends);
Opt20(ends);
Alt5(ends);
selectListWayCalc(ends);
		}


		public void fromClauseWayCalc(WayPointList ends)
		{
// FROM, then the optional table source of Opt22.
Expect(ends, (int)TokenKind.K_FROM);
Opt22(ends);
		}


		public void expressionLogicalWayCalc(WayPointList ends)
		{
// AND-level terms joined by OR.
expressionAndWayCalc(ends);
Iter6(ends);
		}


		public void groupByListWayCalc(WayPointList ends)
		{
// GROUP and BY, then at least one expression.
Expect(ends, (int)TokenKind.K_GROUP);
Expect(ends, (int)TokenKind.K_BY);
expressionWayCalc(ends);
Iter7(ends);
		}


		public void planExpressionWayCalc(WayPointList ends)
		{
// PLAN and exactly one plan item.
Expect(ends, (int)TokenKind.K_PLAN);
planItemWayCalc(ends);
		}


		public void planItemWayCalc(WayPointList ends)
		{
Alt6(ends);
		}


		public void streamRetrievalWayCalc(WayPointList ends)
		{
// First stream item, then more items without separators.
streamRetrievalItemWayCalc(ends);
Iter8(ends);
		}


		public void sortedStreamsWayCalc(WayPointList ends)
		{
Expect(ends, (int)TokenKind.K_SORT);
Expect(ends, (int)TokenKind.K_LEFTKOUV);
sortedStreamsListWayCalc(ends);
Expect(ends, (int)TokenKind.K_RIGHTKOUV);
		}


		public void joinedStreamsWayCalc(WayPointList ends)
		{
Expect(ends, (int)TokenKind.K_JOIN);
Expect(ends, (int)TokenKind.K_LEFTKOUV);
joinStreamsListWayCalc(ends);
Expect(ends, (int)TokenKind.K_RIGHTKOUV);
		}


		public void mergedStreamsWayCalc(WayPointList ends)
		{
// Opt23's optional SORT is recorded before MERGE is expected, matching mergedStreams.
Opt23(ends);
Expect(ends, (int)TokenKind.K_MERGE);
Expect(ends, (int)TokenKind.K_LEFTKOUV);
mergeStreamsListWayCalc(ends);
Expect(ends, (int)TokenKind.K_RIGHTKOUV);
		}


		public void streamRetrievalItemWayCalc(WayPointList ends)
		{
Alt7(ends);
		}


		public void naturalScanWayCalc(WayPointList ends)
		{
// Object name followed by NATURAL.
dbObjectWayCalc(ends);
Expect(ends, (int)TokenKind.K_NATURAL);
		}


		public void indexedRetrievalWayCalc(WayPointList ends)
		{
// Object name followed by an INDEX list.
dbObjectWayCalc(ends);
indexListWayCalc(ends);
		}


		public void navigationalScanWayCalc(WayPointList ends)
		{
// Object name, ORDER, index name, optional INDEX list.
dbObjectWayCalc(ends);
Expect(ends, (int)TokenKind.K_ORDER);
identifierWayCalc(ends);
Opt24(ends);
		}


		public void dbObjectWayCalc(WayPointList ends)
		{
// A single identifier with no qualifier.
identifierWayCalc(ends);
		}


		public void indexListWayCalc(WayPointList ends)
		{
// INDEX '(' name {, name} ')'.
Expect(ends, (int)TokenKind.K_INDEX);
Expect(ends, (int)TokenKind.K_LEFTKOUV);
identifierWayCalc(ends);
Iter9(ends);
Expect(ends, (int)TokenKind.K_RIGHTKOUV);
		}


		public void sortedStreamsListWayCalc(WayPointList ends)
		{
Alt8(ends);
		}


		public void joinStreamsListWayCalc(WayPointList ends)
		{
Alt9(ends);
		}


		public void mergeStreamsListWayCalc(WayPointList ends)
		{
Alt10(ends);
		}


		public void selectListWayCalc(WayPointList ends)
		{
// The select list is entirely optional through Opt25.
Opt25(ends);
		}


		public void expressionsListWayCalc(WayPointList ends)
		{
// At least one expression, more after commas.
expressionWayCalc(ends);
Iter12(ends);
		}


		public void expressionAndWayCalc(WayPointList ends)
		{
// NOT-level terms joined by AND.
expressionNotWayCalc(ends);
Iter13(ends);
		}


		public void expressionNotWayCalc(WayPointList ends)
		{
Alt11(ends);
		}


		public void expressionLogicalTermWayCalc(WayPointList ends)
		{
Alt12(ends);
		}


		public void comparisonOperatorWayCalc(WayPointList ends)
		{
Alt18(ends);
		}


		public void expressionCompWithSetWayCalc(WayPointList ends)
		{
// Quantifier, then '(' sub-select ')'.
Alt19(ends);
Expect(ends, (int)TokenKind.K_LEFTKOUV);
subSelectStatementWayCalc(ends);
Expect(ends, (int)TokenKind.K_RIGHTKOUV);
		}


		public void expressionAddWayCalc(WayPointList ends)
		{
// Multiplicative operands joined by additive operators.
expressionFactorWayCalc(ends);
Iter14(ends);
		}


		public void expressionFactorWayCalc(WayPointList ends)
		{
// Unary operands joined by '*' and '/'.
expressionUnaryWayCalc(ends);
Iter15(ends);
		}


		public void expressionUnaryWayCalc(WayPointList ends)
		{
Alt22(ends);
		}


		public void expressionTermWayCalc(WayPointList ends)
		{
Alt24(ends);
		}


		public void constantWayCalc(WayPointList ends)
		{
Alt27(ends);
		}


		public void SQLFunctionWayCalc(WayPointList ends)
		{
// qualifiedName lets the function name carry prefixes; the brackets surround the '*' or parameter
// choice of Alt28.
qualifiedNameWayCalc(ends);
Expect(ends, (int)TokenKind.K_LEFTKOUV);
Alt28(ends);
Expect(ends, (int)TokenKind.K_RIGHTKOUV);
		}


		public void caseFunctionWayCalc(WayPointList ends)
		{
// CASE, the form, optional ELSE, END.
Expect(ends, (int)TokenKind.K_CASE);
Alt30(ends);
Opt38(ends);
Expect(ends, (int)TokenKind.K_END);
		}


		public void castFunctionWayCalc(WayPointList ends)
		{
// CAST '(' expression AS type ')'.
Expect(ends, (int)TokenKind.K_CAST);
Expect(ends, (int)TokenKind.K_LEFTKOUV);
expressionWayCalc(ends);
Expect(ends, (int)TokenKind.K_AS);
SQLTypeWayCalc(ends);
Expect(ends, (int)TokenKind.K_RIGHTKOUV);
		}


		public void iifFunctionWayCalc(WayPointList ends)
		{
// IIF '(' condition ',' value ',' value ')'.
Expect(ends, (int)TokenKind.K_IIF);
Expect(ends, (int)TokenKind.K_LEFTKOUV);
expressionLogicalWayCalc(ends);
Expect(ends, (int)TokenKind.COMMA);
expressionWayCalc(ends);
Expect(ends, (int)TokenKind.COMMA);
expressionWayCalc(ends);
Expect(ends, (int)TokenKind.K_RIGHTKOUV);
		}


		public void extractExpressionWayCalc(WayPointList ends)
		{
// EXTRACT '(' field FROM expression ')'.
Expect(ends, (int)TokenKind.K_EXTRACT);
Expect(ends, (int)TokenKind.K_LEFTKOUV);
extractFieldWayCalc(ends);
Expect(ends, (int)TokenKind.K_FROM);
expressionWayCalc(ends);
Expect(ends, (int)TokenKind.K_RIGHTKOUV);
		}


		public void substringFunctionWayCalc(WayPointList ends)
		{
// SUBSTRING '(' string FROM start [FOR length] ')'.
Expect(ends, (int)TokenKind.K_SUBSTRING);
Expect(ends, (int)TokenKind.K_LEFTKOUV);
expressionWayCalc(ends);
Expect(ends, (int)TokenKind.K_FROM);
expressionWayCalc(ends);
Opt39(ends);
Expect(ends, (int)TokenKind.K_RIGHTKOUV);
		}


		public void extractFieldWayCalc(WayPointList ends)
		{
Alt31(ends);
		}


		public void datetimeFieldWayCalc(WayPointList ends)
		{
Alt32(ends);
		}


		public void timeZoneFieldWayCalc(WayPointList ends)
		{
Alt33(ends);
		}


		public void nonSecondDatetimeFieldWayCalc(WayPointList ends)
		{
Alt34(ends);
		}


		public void SQLTypeUserWayCalc(WayPointList ends)
		{
// A user type is just a qualified name.
qualifiedNameWayCalc(ends);
		}


		public void qualifiedNameWayCalc(WayPointList ends)
		{
// Any number of 'identifier .' prefixes, then the final identifier.
Iter18(ends);
identifierWayCalc(ends);
		}


		public void SQLTypeWayCalc(WayPointList ends)
		{
Alt35(ends);
		}


		public void selectItemWayCalc(WayPointList ends)
		{
Alt41(ends);
		}


		public void tableSourceWayCalc(WayPointList ends)
		{
// One source, then any number of joined sources.
subTableSourceWayCalc(ends);
Iter19(ends);
		}


		public void subTableSourceWayCalc(WayPointList ends)
		{
Alt42(ends);
		}


		public void joinedTableWayCalc(WayPointList ends)
		{
Alt43(ends);
		}


		public void aliasObjectWayCalc(WayPointList ends)
		{
// Optional AS, then the alias identifier.
Opt52(ends);
identifierWayCalc(ends);
		}


		public void functionParametersListWayCalc(WayPointList ends)
		{
// The parameter list may be empty.
Opt53(ends);
		}


		public void keywordAsIdentifierWayCalc(WayPointList ends)
		{
Alt47(ends);
		}


		public void stringLiteralWayCalc(WayPointList ends)
		{
Alt48(ends);
		}



		/* Definitions Parse methods */

		public void Firebird()
		{
// Parse twin of FirebirdWayCalc; the statement it builds is not returned or stored.
SQLSelectStatement stmt;
selectStatement(out stmt);
// Reads the Opt1 mark; 1 means a trailing semicolon, which is consumed and dropped.
if (GetWayNode().Data == 1) Get();
		}


		public void selectStatement(out SQLSelectStatement stmt)
		{
// The statement node is made before any token is read; its Extender is cast to the Firebird type,
// so SQLContext must supply that extender or the cast throws.
stmt = new SQLSelectStatement(SQLContext);
var seExtender = (FirebirdSQLSelectStatementExtender)stmt.Extender;
// Opt2 flag: 1 means a WITH clause, filled straight into stmt.WithClause.
if (GetWayNode().Data == 1) withClause(out stmt.WithClause);
queryExpression(stmt);
if (GetWayNode().Data == 1) orderByClause(out stmt.OrderBy);
// FOR UPDATE is kept on the extender, not on the statement itself.
if (GetWayNode().Data == 1) forUpdateClause(out seExtender.ForUpdate);
// Opt5: a final semicolon is consumed and nothing of it is kept.
if (GetWayNode().Data == 1) Get();
		}


		public void withClause(out SQLWithClause wc)
		{
wc = new SQLWithClause(SQLContext);
// Consumes WITH without checking it; the WayCalc pass already matched every token on the recorded
// path, which is why parse methods call Get rather than Expect throughout.
Get ();
// Opt6: RECURSIVE becomes a keyword token on the clause.
if (GetWayNode().Data == 1) { Get(); wc.Recursive = new AstTokenKeyword(SQLContext, "Recursive"); }
SQLWithClauseItem part;
withClauseItem(out part);
wc.Add(part);
// Iter1 leaves one 1 per further item and then a 0; each round consumes the comma before the next
// item.
while(GetWayNode().Data == 1) {
Get();
withClauseItem(out part);
wc.Add(part); 
};

		}


		public void queryExpression(SQLSubQueryExpressions QueryExpressions
)
{
SQLSubQueryExpression queryExpression;
// The first query specification carries no union operator.
subQueryExpression(out queryExpression);
if (queryExpression != null) 
   QueryExpressions.Add(queryExpression);
while(GetWayNode().Data == 1) {
Get();
// t.val is the text of the UNION token just consumed, kept as written.
string unop = t.val;
var fAll = false;
// Opt7: ALL after UNION.
if (GetWayNode().Data == 1) { Get(); fAll = true; }
subQueryExpression(out queryExpression);
// For 'SELECT a FROM T UNION ALL SELECT b FROM U' two entries are added; the second gets
// UnionOperator from the UNION token and All true, the first keeps its defaults.
if (queryExpression != null) {
   QueryExpressions.Add(queryExpression); 
   queryExpression.UnionOperator = unop; 
   queryExpression.All = fAll; 
}
 }
		}


		public void orderByClause(out SQLOrderByClause ob)
		{
ob = new SQLOrderByClause(SQLContext);
// Consumes ORDER and then BY.
Get();
Get();
SQLOrderByItem obItem;
orderByItem(out obItem);
ob.Add(obItem);
while(GetWayNode().Data == 1) {
Get();
orderByItem(out obItem);
ob.Add(obItem); 
};

		}


		public void forUpdateClause(out FirebirdSQLForUpdateClause u)
		{
u = new FirebirdSQLForUpdateClause(SQLContext);
// Consumes FOR and UPDATE; a 1 mark then means OF and at least one column follow.
Get();
Get();
if (GetWayNode().Data == 1) { Get(); SQLObjectColumn oColumn; dbColumn(out oColumn); u.Add(oColumn);
while(GetWayNode().Data == 1) {
Get();
dbColumn(out oColumn);
u.Add(oColumn); 
}
 }
		}


		public void dbColumn(out SQLObjectColumn c)
		{
c = new SQLObjectColumn(SQLContext);
AstTokenIdentifier tableName;
// Each part is inserted at index 0, so the list ends up last part first: for 'T.C', T goes in,
// then C goes in front of it, giving [C, T].
if (GetWayNode().Data == 1) { identifier(out tableName); c.Insert (0,tableName); Get();  }
AstTokenIdentifier columnName;
identifier(out columnName);
c.Insert (0,columnName);
		}


		public void subSelectStatement(out SQLSubSelectStatement stmt)
		{
stmt = new SQLSubSelectStatement(SQLContext);
// The sub-select is filled as a query-expression collection, then optionally takes its own ORDER
// BY.
queryExpression(stmt);
if (GetWayNode().Data == 1) orderByClause(out stmt.OrderBy);
		}


		public void aliasExpressionList(out AstAliasExpressionsList ael)
		{
ael = new AstAliasExpressionsList(SQLContext);
// The first alias needs no separator; each further one follows a consumed comma.
var e = new SQLAliasExpression(SQLContext);
aliasExpression(e);
ael.Add(e);
while(GetWayNode().Data == 1) {
Get();
e = new SQLAliasExpression(SQLContext);
aliasExpression(e);
ael.Add(e); 
};

		}


		public void aliasExpression(SQLAliasExpression a)
		{
// Reads Alt1's index; the default case throws because Alt1 records no other value.
switch(GetWayNode().Data) {
  case 0:
    AstTokenIdentifier aliasToken;
	identifier(out aliasToken);
	a.Alias = aliasToken;
    break;
  case 1:
    AstTokenString aliasString;
	stringLiteral(out aliasString);
    a.Alias = aliasString;
    break;
  default:
    throw new System.Exception ("Inadmissible value.");
}
		}


		public void withClauseItem(out SQLWithClauseItem wi)
{
// Token order is name, optional '(columns)', AS, '(', sub-select, ')'.
wi = new SQLWithClauseItem(SQLContext);
identifier(out wi.Name);
// With a column list, the Gets in the block consume '(' and ')' around it; the two Gets after the
// block consume AS and the opening bracket of the sub-select.
if (GetWayNode().Data == 1) { Get(); aliasExpressionList(out wi.ColumnNamesList); Get(); } Get(); Get();
subSelectStatement(out wi.SubQuery);
// Consumes the closing bracket of the sub-select.
Get();
		}


		public void identifier(out AstTokenIdentifier id)
		{
// Reads Alt2's index: plain, quoted, or keyword used as a name.
switch(GetWayNode().Data) {
  case 0:
    Get(); 
    id = new AstTokenIdentifier (SQLContext, t.val, false);
    break;
  case 1:
    Get();
    // Quoted identifiers lose their first and last characters and are flagged true: a token "Name"
    // is stored as Name. The Substring call needs the token text to hold at least those two
    // characters.
    id = new AstTokenIdentifier (SQLContext, t.val.Substring(1, t.val.Length-2), true);
    break;
  case 2:
    // keywordAsIdentifier consumes the keyword, and its own text becomes the name.
    keywordAsIdentifier();
    id = new AstTokenIdentifier (SQLContext, t.val, false);
    break;
  default:
    throw new System.Exception ("Inadmissible value.");
}
		}


		public void orderByItem(out SQLOrderByItem obi)
{
// The sort expression comes first; direction and NULLS placement follow.
obi = new SQLOrderByItem(SQLContext);
expression(out obi.Expression);
// Two reads: Opt12's flag, then Alt3's index. ASC (0) only consumes the keyword, leaving Sort as
// SQLOrderByItem sets it; DESC (1) sets Desc.
if (GetWayNode().Data == 1) {
switch(GetWayNode().Data) {
  case 0:
    Get();
  break;
  case 1:
    Get(); obi.Sort = SQLOrderByOrders.Desc;
  break;
  default:
    throw new System.Exception ("Inadmissible value."); 
} }
// Opt13's flag; after NULLS is consumed, Alt4's index picks FIRST or LAST.
if (GetWayNode().Data == 1) { Get();
switch(GetWayNode().Data) {
  case 0:
    Get(); obi.NullOrdering = SQLOrderByNullOrdering.NullsFirst;
    break;
  case 1:
    Get(); obi.NullOrdering = SQLOrderByNullOrdering.NullsLast;
    break;
  default:
    throw new System.Exception ("Inadmissible value."); 
} }
		}


		public void expression(out SQLExpressionItem ei)
{
// expression() is the additive level, the same rule expressionWayCalc walks.
expressionAdd(out ei);
		}


		public void subQueryExpression(out SQLSubQueryExpression subExpr)
		{
querySpecification(out subExpr);
		}


		public void querySpecification(out SQLSubQueryExpression subExpr)
{
// selectExpr and subExpr are the same new node; Firebird-only parts, PLAN here, go to its
// extender.
var selectExpr = new SQLSubQuerySelectExpression(SQLContext);
subExpr = selectExpr;
var seExtender = (FirebirdSQLSubQuerySelectExpressionExtender)subExpr.Extender;
selectClause(selectExpr);
if (GetWayNode().Data == 1) fromClause(out selectExpr.From);
// Two optional parts share this line: the WHERE flag, whose Get consumes WHERE, and then the GROUP
// BY flag.
if (GetWayNode().Data == 1) { Get(); expressionLogical(out selectExpr.Where); } if (GetWayNode().Data == 1) groupByList(out selectExpr.GroupBy);
// Opt17: HAVING is consumed and its condition parsed like WHERE.
if (GetWayNode().Data == 1) { Get(); expressionLogical(out selectExpr.Having); }
// Opt18: PLAN is stored on the extender.
if (GetWayNode().Data == 1) planExpression(out seExtender.Plan);
		}


		public void selectClause(SQLSubQuerySelectExpression subExpr)
{
// Consumes SELECT.
Get();
var seExtender = (FirebirdSQLSubQuerySelectExpressionExtender)subExpr.Extender;
// Opt19: TRANSACTION is consumed and the name goes to the extender.
if (GetWayNode().Data == 1) { Get(); identifier(out seExtender.Transaction); }
if (GetWayNode().Data == 1) {
// Consumes FIRST and the integer, so t.val is the integer's text. For 'FIRST 10 SKIP 5', Count
// holds 10 and Skip holds 5, both as number tokens.
Get(); Get();
seExtender.First = new SQLSubQueryFirstSkipClause(SQLContext);
seExtender.First.Count = new AstTokenNumber(SQLContext, t.val);
if (GetWayNode().Data == 1) { Get(); Get(); seExtender.First.Skip = new AstTokenNumber(SQLContext, t.val); }
}
// Alt5's index: 0 sets SelectMode to null, 1 ALL, 2 DISTINCT.
switch(GetWayNode().Data) {
  case 0:
    subExpr.SelectMode = null;
    break;
  case 1:
    Get();
    subExpr.SelectMode = new SQLSubQuerySelectModeAll (SQLContext);
    break;
  case 2:
    Get();
    subExpr.SelectMode = new SQLSubQuerySelectModeDistinct (SQLContext);
    break;
  default:
    throw new System.Exception ("Inadmissible value.");
}
selectList(out subExpr.SelectItems);
		}


		public void fromClause(out SQLFromClause fc)
{
fc = new SQLFromClause(SQLContext);
// Consumes FROM; fc exists even when no table source follows.
Get(); 
if (GetWayNode().Data == 1) tableSource(fc);
		}


		public void expressionLogical(out SQLExpressionItem ei)
{
// The OR node is created on the first OR and holds all operands flat: 'a OR b OR c' gives one
// SQLExpressionOr with a, b and c, while a single operand is returned as it is.
SQLExpressionOr exprOr = null;
expressionAnd(out ei);
while(GetWayNode().Data == 1) {
Get();
if (exprOr == null) { exprOr = new SQLExpressionOr(SQLContext); exprOr.Add(ei); }
expressionAnd(out ei); exprOr.Add(ei); }
if (exprOr != null) ei = exprOr;
		}


		public void groupByList(out SQLGroupByList gbc)
		{
// Consumes GROUP and BY; at least one expression follows.
gbc = new SQLGroupByList(SQLContext);
Get (); Get();
SQLExpressionItem ei;
expression(out ei);	gbc.Add(ei);
while(GetWayNode().Data == 1) {
Get();
expression(out ei);	gbc.Add(ei); 
}
		}


		public void planExpression(out AstNodeWithList pe)
{
// PLAN holds a single item; the keyword is consumed here and only the item is stored, in a plain
// node list.
pe = new AstNodeWithList(SQLContext);
Get();
AstNodeWithList pi;
planItem(out pi);
pe.Add(pi);
		}


		public void planItem(out AstNodeWithList pi)
{
AstNodeWithList m;
// Reads Alt6's index for the five plan-item forms.
switch(GetWayNode().Data) {
  case 0:
    // '(' stream items ')': the brackets are consumed by Get and written back as symbols, since
    // the node list holds only what is added to it.
    Get();
    streamRetrieval(out m);
    Get();
    pi = new AstNodeWithList(SQLContext);
    pi.AddSymbol ("(", false, 2);
    pi.Add(m);
    pi.AddSymbol (")", false, 2);
    break;
  case 1:
    sortedStreams(out pi);
  break;
  case 2:
    joinedStreams(out pi);
  break;
  case 3:
    mergedStreams(out pi);
  break;
  case 4:
    // Bracketed nested plan item, rebuilt the same way as case 0.
    Get();
	planItem(out m);
	Get();
	pi = new AstNodeWithList(SQLContext);
    pi.AddSymbol ("(", false, 2);
    pi.Add(m);
    pi.AddSymbol (")", false, 2);
    break;
  default:
    throw new System.Exception ("Inadmissible value.");
}
		}


		public void streamRetrieval(out AstNodeWithList sr)
{
// Items follow each other with no separator token, so no Get runs between them; a space is added
// instead.
sr = new AstNodeWithList(SQLContext);
AstNodeWithList si;
streamRetrievalItem(out si);
sr.Add(si);
while(GetWayNode().Data == 1) {
streamRetrievalItem (out si);
sr.AddSpace(Indent.Row);
sr.Add(si); }
		}


		public void sortedStreams(out AstNodeWithList l)
{
l = new AstNodeWithList(SQLContext);
// Consumes SORT and '(' and rebuilds them as keyword, space and symbol; the last Get takes ')'.
Get ();
Get();
l.AddKeyword("Sort", false, Indent.Row);
l.AddSpace(Indent.Row);
l.AddSymbol ("(", false, 2);
AstNodeWithList s;
sortedStreamsList(out s);
l.Add(s);
Get();
l.AddSymbol(")", false, Indent.Row);
}


		public void joinedStreams(out AstNodeWithList l)
{
l = new AstNodeWithList(SQLContext);
// Consumes JOIN and '(' and rebuilds them the same way as sortedStreams.
Get ();
Get();
l.AddKeyword("Join", false, Indent.Row);
l.AddSpace(Indent.Row);
l.AddSymbol ("(", false, 2);
AstNodeWithList s;
joinStreamsList(out s);
l.Add(s);
Get();
l.AddSymbol(")", false, Indent.Row);
}


		public void mergedStreams(out AstNodeWithList l)
{
l = new AstNodeWithList(SQLContext);
// Opt23: the optional SORT before MERGE becomes a 'Sort' keyword and a space in front of 'Merge'.
if (GetWayNode().Data == 1) { Get();
l.AddKeyword("Sort", false, Indent.Row);
l.AddSpace(Indent.Row); }
Get ();
Get();
l.AddKeyword("Merge", false, Indent.Row);
l.AddSpace(Indent.Row);
l.AddSymbol ("(", false, 2);
AstNodeWithList s;
mergeStreamsList(out s);
l.Add(s);
Get();
l.AddSymbol(")", false, Indent.Row);
}


		public void streamRetrievalItem(out AstNodeWithList sri)
{
// Reads Alt7's index for natural, indexed or navigational access.
switch(GetWayNode().Data) {
  case 0:
    naturalScan(out sri);
	break;
  case 1:
    indexedRetrieval(out sri);
	break;
  case 2:
    navigationalScan(out sri);
	break;
  default:
    throw new System.Exception ("Inadmissible value.");
}
		}


		public void naturalScan(out AstNodeWithList l)
{
// Object name, then NATURAL consumed and written back as a keyword after a space.
l = new AstNodeWithList(SQLContext);
SQLDatabaseObject oName;
dbObject(out oName);
l.Add(oName);
Get();
l.AddSpace(Indent.Row);
l.AddKeyword("Natural", false, Indent.Row);
}


		public void indexedRetrieval(out AstNodeWithList l)
{
// Object name, then the INDEX list after a space.
l = new AstNodeWithList(SQLContext);
SQLDatabaseObject oName;
dbObject(out oName);
l.Add(oName);
AstNodeWithList i;
indexList(out i);
l.AddSpace(Indent.Row);
l.Add(i);
}


		public void navigationalScan(out AstNodeWithList l)
{
// Object, ORDER consumed and written as a keyword after a space, index name, then the optional
// INDEX list of Opt24.
l = new AstNodeWithList(SQLContext);
SQLDatabaseObject oName;
dbObject(out oName);
l.Add(oName);
Get();
l.AddSpace(Indent.Row);
l.AddKeyword("Order", false, Indent.Row);
AstTokenIdentifier r;
identifier(out r);
l.AddSpace(Indent.Row);
l.Add(r);
if (GetWayNode().Data == 1) { AstNodeWithList i;
indexList(out i);
l.AddSpace(Indent.Row);
l.Add(i); }
}


		public void dbObject(out SQLDatabaseObject o)
		{
// SQLDatabaseObject is filled with Insert at index 0 like other name lists, though this rule gives
// it a single identifier.
o = new SQLDatabaseObject(SQLContext);
AstTokenIdentifier dIdent;
identifier (out dIdent);
o.Insert (0, dIdent);
		}


		public void indexList(out AstNodeWithList l)
		{
// Consumes INDEX and '('; each further name follows a consumed comma, written back as ',' and a
// space, and the Get after the loop takes ')', written back as ')'.
l = new AstNodeWithList(SQLContext);
Get (); Get ();
l.AddKeyword ("Index", false, 2);
l.AddSpace (2);
l.AddSymbol ("(", false, 2);
AstTokenIdentifier i; identifier (out i);
l.Add(i);
while (GetWayNode().Data == 1) { Get ();
identifier (out i);
      l.AddSymbol (",", false, 2);
      l.AddSpace (2);
      l.Add (i);
    }; Get ();
l.AddSymbol (")", false, 2);
		}


		public void sortedStreamsList(out AstNodeWithList l)
{
// Alt8: plain stream items, or a bracketed list that recurses into itself.
switch(GetWayNode().Data) {
  case 0:
    streamRetrieval(out l);
	break;
  case 1:
    Get ();
    AstNodeWithList a;
    sortedStreamsList(out a); Get ();
    l = new AstNodeWithList(SQLContext);
    l.AddSymbol ("(", false, 2);
    l.Add(a);
    l.AddSymbol (")", false, 2);
	break;
  default:
    throw new System.Exception ("Inadmissible value.");
}
		}


		public void joinStreamsList(out AstNodeWithList l)
{
// Alt9: a comma-separated stream list, or a bracketed merge list.
AstNodeWithList a;
switch(GetWayNode().Data) {
  case 0:
    l = new AstNodeWithList (SQLContext);
    streamRetrieval(out a); l.Add(a);
    while (GetWayNode().Data == 1) { Get ();
      streamRetrieval(out a);
      l.AddSymbol (",", false, 2);
      l.AddSpace (2);
      l.Add(a);
    }
	break;
  case 1:
    Get ();
    mergeStreamsList(out a); Get ();
    l = new AstNodeWithList (SQLContext);
    l.AddSymbol ("(", false, 2);
    l.Add(a);
    l.AddSymbol (")", false, 2);
	break;
  default:
    throw new System.Exception ("Inadmissible value.");
}
		}


		public void mergeStreamsList(out AstNodeWithList l)
{
// Case 0 has no loop: exactly two sorted streams, with the Get between them taking the comma.
AstNodeWithList a;
switch(GetWayNode().Data) {
  case 0:
    l = new AstNodeWithList (SQLContext);
    sortedStreams(out a); l.Add(a);
    Get (); sortedStreams(out a);
      l.AddSymbol (",", false, 2);
      l.AddSpace (2);
      l.Add(a);
    break;
  case 1:
    Get ();
    mergeStreamsList(out a); Get ();
    l = new AstNodeWithList (SQLContext);
    l.AddSymbol ("(", false, 2);
    l.Add(a);
    l.AddSymbol (")", false, 2);
	break;
  default:
    throw new System.Exception ("Inadmissible value.");
}
		}


		public void selectList(out SQLSelectItems selectList)
{
// SQLSelectItems is always returned, empty when Opt25 recorded 0.
selectList = new SQLSelectItems(SQLContext);
if (GetWayNode().Data == 1) {
SQLSelectItem newChild;
selectItem(out newChild);
selectList.Add(newChild); 
while(GetWayNode().Data == 1) { Get(); selectItem(out newChild); selectList.Add(newChild); }
}
		}


		public void expressionsList(out SQLExpressionList el)
		{
// At least one expression, more after consumed commas; used for the IN value list.
el = new SQLExpressionList(SQLContext);
SQLExpressionItem newChild;
expression(out newChild);
el.Add(newChild);
while(GetWayNode().Data == 1) { Get(); expression(out newChild); el.Add(newChild); }
		}


		public void expressionAnd(out SQLExpressionItem ei)
{
// Same lazy, flat grouping as expressionLogical, with SQLExpressionAnd.
SQLExpressionAnd exprAnd = null;
expressionNot(out ei);
while(GetWayNode().Data == 1) {
Get(); if (exprAnd == null) { exprAnd = new SQLExpressionAnd(SQLContext); exprAnd.Add(ei); }
expressionNot(out ei); exprAnd.Add(ei); }
if (exprAnd != null) ei = exprAnd;
		}


		public void expressionNot(out SQLExpressionItem ei)
{
// Case 0 consumes NOT and wraps whatever the recursive call builds, so 'NOT NOT a' gives
// SQLExpressionNot around SQLExpressionNot around a.
switch(GetWayNode().Data) {
  case 0:
    Get ();
    expressionNot(out ei);
    ei = new SQLExpressionNot(SQLContext, ei);
    break;
  case 1:
    expressionLogicalTerm(out ei);
    break;
  default:
    throw new System.Exception ("Inadmissible value.");
}
		}


		public void expressionLogicalTerm(out SQLExpressionItem ei)
{
SQLExpressionLikeTemplate exprLike;
SQLExpressionBetween exprBetween;
SQLExpressionIn exprIn;
SQLOperator o;
bool fYes;
SQLExpressionConstant ec;
switch(GetWayNode().Data) {
  // '(' condition ')' becomes SQLExpressionBrackets around the inner condition.
  case 0:
    Get ();
	expressionLogical(out ei);
	Get ();
	ei = new SQLExpressionBrackets(SQLContext, ei);
    break;
  case 1:
    // Alt13: index 0 leaves the left operand null, for predicates written without one when
    // fStrictLogicalExpressions is off; every node built below then gets that null as its left
    // side.
    switch(GetWayNode().Data) {
  case 0:
    ei = null;
    break;
  case 1:
    expression(out ei);
    break;
  default:
    throw new System.Exception ("Inadmissible value.");
}
	// fYes gathers an optional NOT for the IS, IN, CONTAINING and STARTING cases and starts false
	// on every call.
	fYes = false;
	switch(GetWayNode().Data) {
      case 0:
		// Consumes '='; the right side becomes a constant holding the TRUE or FALSE keyword, and
		// the whole is a binary '=' node.
		Get ();
		o = new SQLOperator (SQLContext, "=");
		ec = new SQLExpressionConstant(SQLContext);
		switch(GetWayNode().Data) {
  case 0: 
    Get();
    ec.AddKeyword("True", false, Indent.Row);
    break;
  case 1: 
    Get();
    ec.AddKeyword("False", false, Indent.Row);
    break;
  default:
    throw new System.Exception ("Inadmissible value.");
}
		ei = new SQLExpressionOperatorBinary (SQLContext, ei, o, ec);
	    break;
	  case 1:
	    // comparisonOperator consumes the operator; Alt16 then picks a plain right operand (0) or
	    // a quantified subquery (1).
	    comparisonOperator(out o);
		switch(GetWayNode().Data) {
  case 0:
    ei = new SQLExpressionOperatorBinary (SQLContext, ei, o);
    // The binary node is made first so expression can write straight into its RExpression field.
    expression(out ((SQLExpressionOperatorBinary)ei).RExpression);
    break;
  case 1:
    expressionCompWithSet(ei, o, out ei);
    break;
  default:
    throw new System.Exception ("Inadmissible value.");
}
	    break;
	  case 2:
	    // Consumes IS, an optional NOT, then NULL. HaveNot is set through SQLExpressionIs, so the
	    // cast needs SQLExpressionIsNull to be one.
	    Get ();
		if (GetWayNode().Data == 1) { Get(); fYes = true; }
		Get();
		ei = new SQLExpressionIsNull(SQLContext, ei); ((SQLExpressionIs)ei).HaveNot = fYes;
	    break;
	  case 3:
	    // The LIKE node wraps the left operand before NOT is read; LIKE itself is consumed
	    // afterwards. LikeOperator is fixed text, not the token's spelling.
	    exprLike = new SQLExpressionLikeTemplate(SQLContext, ei);
		ei = exprLike;
	    if (GetWayNode().Data == 1) { Get(); exprLike.HaveNot = true; }
		Get();
		exprLike.LikeOperator = "Like";
		expression(out exprLike.Like);
		// Opt28: ESCAPE is consumed and its expression stored.
		if (GetWayNode().Data == 1) { Get(); expression(out exprLike.Escape); }
	    break;
	  case 4:
	    // Shares the LIKE node type and fields; the two Gets consume SIMILAR and TO, and only
	    // LikeOperator differs.
	    exprLike = new SQLExpressionLikeTemplate(SQLContext, ei);
		ei = exprLike;
	    if (GetWayNode().Data == 1) { Get(); exprLike.HaveNot = true; }
		Get(); Get();
		exprLike.LikeOperator = "Similar To";
		expression(out exprLike.Like);
		if (GetWayNode().Data == 1) { Get(); expression(out exprLike.Escape); }
	    break;
	  case 5:
	    // Gets consume BETWEEN, then AND between the two bounds.
	    exprBetween = new SQLExpressionBetween(SQLContext, ei);
		exprBetween.LExpression = ei;
		ei = exprBetween;
	    if (GetWayNode().Data == 1) { Get(); exprBetween.HaveNot = true; }
		Get();
		expression(out exprBetween.Min);
		Get();
		expression(out exprBetween.Max);
	    break;
	  case 6:
	    // After the optional NOT, the two Gets consume IN and '('; Alt17 then picks a sub-select
	    // (0) or a value list (1).
	    if (GetWayNode().Data == 1) { Get(); fYes = true; }
		Get(); Get();
		exprIn = null;
		switch(GetWayNode().Data) {
  case 0:
    exprIn = new SQLExpressionInSubQuery(SQLContext, ei);
    subSelectStatement(out ((SQLExpressionInSubQuery)exprIn).SubQuery);
    break;
  case 1:
    exprIn = new SQLExpressionInSet(SQLContext, ei);
    expressionsList(out ((SQLExpressionInSet)exprIn).SetItems);
    break;
  default:
    throw new System.Exception ("Inadmissible value.");
}
		// HaveNot is set on whichever IN node was built, then ')' is consumed.
		exprIn.HaveNot = fYes; ei = exprIn;
		Get();
	    break;
	  case 7:
	    if (GetWayNode().Data == 1) { Get(); fYes = true; }
		Get();
		// CONTAINING is consumed before the node is built; its right side is a plain expression.
		ei = new SQLExpressionContaining(SQLContext, ei);
		((SQLExpressionContaining)ei).HaveNot = fYes;
		expression(out ((SQLExpressionContaining)ei).RExpression);
	    break;
	  case 8:
	    // STARTING with optional NOT, then Opt35's optional WITH recorded in HaveWith.
	    if (GetWayNode().Data == 1) { Get(); fYes = true; }
		Get();
		ei = new SQLExpressionStarting(SQLContext, ei);
		((SQLExpressionStarting)ei).HaveNot = fYes;
		if (GetWayNode().Data == 1) { Get(); ((SQLExpressionStarting)ei).HaveWith = true; }
		expression(out ((SQLExpressionStarting)ei).RExpression);
	    break;
  default:
    throw new System.Exception ("Inadmissible value.");
}
  break;
  case 2:
    // Consumes EXISTS and '('; the Get after the sub-select takes ')'.
    Get ();
	Get ();
	ei = new SQLExpressionExists(SQLContext);
	subSelectStatement(out ((SQLExpressionExists)ei).SubQuery);
	Get();
    break;
  case 3:
    // SINGULAR works like EXISTS with its own node type.
    Get();
	Get();
	ei = new SQLExpressionSingular(SQLContext);
	subSelectStatement(out ((SQLExpressionSingular)ei).SubQuery);
	Get();
    break;
  default:
    throw new System.Exception ("Inadmissible value.");
}
		}


		public void comparisonOperator(out SQLOperator o)
{
// All nine cases only consume the operator; the index is read just to stay in step with Alt18.
switch(GetWayNode().Data) {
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
    throw new System.Exception ("Inadmissible value.");
}
// The operator keeps the consumed token's own text.
o = new SQLOperator(SQLContext, t.val);
		}


		public void expressionCompWithSet(SQLExpressionItem e, SQLOperator o, out SQLExpressionItem ei)
{
// Every non-throwing case below overwrites cws.
SQLCompareWithSet cws = SQLCompareWithSet.All;
switch(GetWayNode().Data) {
  case 0:
    Get();
	cws = SQLCompareWithSet.All;
    break;
  case 1:
    Get();
	cws = SQLCompareWithSet.Some;
	break;
  case 2:
    Get();
    cws = SQLCompareWithSet.Any;
	break;
  default:
    throw new System.Exception ("Inadmissible value.");
}
// Consumes '(' before the subquery; the Get after it takes ')'.
Get();
// The node gets the left operand and operator already parsed by expressionLogicalTerm; setting
// CompareType casts to SQLExpressionCompWithSet, so SQLExpressionCompWithSubQuery must be one.
ei = new SQLExpressionCompWithSubQuery (SQLContext, e, o);
subSelectStatement(out ((SQLExpressionCompWithSubQuery)ei).SubQuery);
Get();
((SQLExpressionCompWithSet)ei).CompareType = cws;
		}


		public void expressionAdd(out SQLExpressionItem ei)
{
// Builds a left-leaning chain: 'a - b + c' becomes Binary(Binary(a, -, b), +, c), each new node
// taking the previous result as its left side.
expressionFactor(out ei);
while(GetWayNode().Data == 1) {
// The inner switch reads Alt20's index only to stay in step; the operator text comes from t.val.
switch(GetWayNode().Data) {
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
    throw new System.Exception ("Inadmissible value.");
}
SQLOperator o = new SQLOperator(SQLContext, t.val);
ei = new SQLExpressionOperatorBinary (SQLContext, ei, o);
expressionFactor(out ((SQLExpressionOperatorBinary)ei).RExpression);
	} 
		}


		public void expressionFactor(out SQLExpressionItem ei)
{
// Same left-leaning chain for '*' and '/' with unary operands; since expressionAdd calls this for
// each operand, 'a + b * c' becomes Binary(a, +, Binary(b, *, c)).
expressionUnary(out ei);
while(GetWayNode().Data == 1) {
switch(GetWayNode().Data) {
  case 0:
    Get();
    break;
  case 1:
    Get();
    break;
  default:
    throw new System.Exception ("Inadmissible value.");
}
SQLOperator o = new SQLOperator(SQLContext, t.val);
ei = new SQLExpressionOperatorBinary (SQLContext, ei, o);
expressionUnary(out ((SQLExpressionOperatorBinary)ei).RExpression);
	} 
		}


		public void expressionUnary(out SQLExpressionItem ei)
{
// Alt22: a prefix sign and a nested unary, or a term.
switch(GetWayNode().Data) {
  case 0:
    switch(GetWayNode().Data) {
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
    throw new System.Exception ("Inadmissible value.");
}
// The prefix node takes t.val, the sign just consumed, and its operand goes into LExpression;
// stacked signs recurse.
ei = new SQLExpressionOperatorPrefix(SQLContext, t.val);
expressionUnary(out ((SQLExpressionOperatorPrefix)ei).LExpression);
    break;
  case 1:
    expressionTerm(out ei);
    break;
  default:
    throw new System.Exception ("Inadmissible value.");
}
		}


		public void expressionTerm(out SQLExpressionItem ei)
{
AstTokenIdentifier id;
switch(GetWayNode().Data) {
  case 0:
    // '(' expression ')' becomes SQLExpressionBrackets.
    Get ();
	expression(out ei);
	Get ();
	ei = new SQLExpressionBrackets(SQLContext, ei);
    break;
  case 1:
    constant(out ei);
    break;
  case 2:
    // The column node is made first so dbColumn can fill its Column field.
    ei = new SQLExpressionColumn(SQLContext);
    dbColumn(out ((SQLExpressionColumn)ei).Column);
    break;
  case 3:
    SQLFunction(out ei);
    break;
  case 4:
    // '(' sub-select ')' used as a scalar value; the Gets take both brackets.
    ei = new SQLExpressionSelect(SQLContext);
	Get(); 
    subSelectStatement(out ((SQLExpressionSelect)ei).SubQuery);
	Get(); 
    break;
  case 5:
    caseFunction(out ei);
    break;
  case 6:
    castFunction(out ei);
    break;
  case 7:
    iifFunction(out ei);
    break;
  case 8:
    extractExpression(out ei);
    break;
  case 9:
    substringFunction(out ei);
    break;
  case 10:
    // '?' parameter, optionally followed by an integer that Opt36 recorded and that becomes the
    // Name.
    Get();
    ei = new SQLExpressionParameter(SQLContext);
    ((SQLExpressionParameter)ei).Symbol = new AstTokenSymbol(SQLContext, "?");
    if (GetWayNode().Data == 1) { Get(); ((SQLExpressionParameter)ei).Name = new AstTokenNumber(SQLContext, t.val); }
	break;
  case 11:
    // ':' parameter, named by an identifier (0) or an integer (1).
    Get();
    ei = new SQLExpressionParameter(SQLContext);
    ((SQLExpressionParameter)ei).Symbol = new AstTokenSymbol(SQLContext, ":");
    switch(GetWayNode().Data) {
  case 0:
    identifier(out id);
    ((SQLExpressionParameter)ei).Name = id; 
	break;
  case 1:
    Get(); ((SQLExpressionParameter)ei).Name = new AstTokenNumber(SQLContext, t.val);
	break;
  default:
    throw new System.Exception ("Inadmissible value.");
}
    break;
  case 12:
    // '@' parameter, named the same two ways as ':'.
    Get();
    ei = new SQLExpressionParameter(SQLContext);
    ((SQLExpressionParameter)ei).Symbol = new AstTokenSymbol(SQLContext, "@");
    switch(GetWayNode().Data) {
  case 0:
    identifier(out id);
    ((SQLExpressionParameter)ei).Name = id; 
    break;
  case 1:
    Get(); ((SQLExpressionParameter)ei).Name = new AstTokenNumber(SQLContext, t.val);
    break;
  default:
    throw new System.Exception ("Inadmissible value.");
}
	break;
  default:
    throw new System.Exception ("Inadmissible value.");
}
		}


		public void constant(out SQLExpressionItem ei)
{
// One SQLExpressionConstant serves every case; numeric tokens keep their raw text, while keywords
// are written with fixed spellings such as 'Null' or 'User'.
ei = new SQLExpressionConstant(SQLContext); 
AstTokenString strLit;
switch(GetWayNode().Data) {
  case 0:
    Get();
	((SQLExpressionConstant)ei).AddNumber(t.val, false, Indent.Row);
    break;
  case 1:
    Get();
    ((SQLExpressionConstant)ei).AddNumber(t.val, false, Indent.Row);
    break;
  case 2:
    Get();
    ((SQLExpressionConstant)ei).AddKeyword("Null", false, Indent.Row);
    break;
  case 3:
    stringLiteral(out strLit);
    ((SQLExpressionConstant)ei).Add(strLit);
    break;
  case 4:
    Get();
    ((SQLExpressionConstant)ei).AddNumber(t.val, false, Indent.Row);
    break;
  case 5:
    Get();
    ((SQLExpressionConstant)ei).AddKeyword("User", false, Indent.Row);
    break;
  case 6:
    Get();
    ((SQLExpressionConstant)ei).AddKeyword("RDB$DB_Key", false, Indent.Row);
    break;
  case 7:
    // DATE is consumed and followed by its string literal, giving keyword, space and literal.
    Get();
	stringLiteral(out strLit);
	((SQLExpressionConstant)ei).AddKeyword("Date"); ((SQLExpressionConstant)ei).AddSpace(); ((SQLExpressionConstant)ei).Add(strLit);
	break;
  case 8:
    // CURRENT_DATE, CURRENT_TIME and CURRENT_TIMESTAMP are written as built-in names.
    Get();
	((SQLExpressionConstant)ei).AddBuiltin("Current_Date");
	break;
  case 9:
    Get();
	((SQLExpressionConstant)ei).AddBuiltin("Current_Time");
	break;
  case 10:
    Get();
	((SQLExpressionConstant)ei).AddBuiltin("Current_Timestamp");
	break;
  default:
    throw new System.Exception ("Inadmissible value.");
}
		}


		public void SQLFunction(out SQLExpressionItem ei)
		{
// The name is parsed first; the node type is chosen only once the parameters are known.
SQLQualifiedName QName;
SQLExpressionList Params;
// All also stands for an explicit ALL, since case 0 of the prefix switch leaves it unchanged.
var aggrPrefix = SQLAggregateParamPrefix.All;
qualifiedName(out QName);
// Consumes '(' after the name, then reads Alt28's index.
Get(); switch(GetWayNode().Data) {
  case 0:
    // '*' always produces an aggregate node with only a Name, whatever the function is called; no
    // Params are set.
    Get();
    ei = new SQLExpressionAggregate(SQLContext);
    ((SQLExpressionAggregate)ei).Name = QName;
    break;
  case 1:
    // Opt37 flag, then Alt29's index: ALL keeps the default prefix, DISTINCT changes it.
    if (GetWayNode().Data == 1) {
	switch(GetWayNode().Data) {
  case 0:
    Get();
    break;
  case 1:
    Get(); aggrPrefix = SQLAggregateParamPrefix.Distinct;
    break;
  default:
    throw new System.Exception ("Inadmissible value.");
} }
	functionParametersList(out Params);
	// If SQLContext recognises the name as any of its three kinds of aggregate, the result is
	// SQLExpressionAggregate with its name normalised and the prefix kept; otherwise it is
	// SQLExpressionFunction, which has no prefix field.
	if (SQLContext.IsNameOfPrefixedAggregate(QName) || SQLContext.IsNameOfAggregate(QName) || SQLContext.IsNameOfCustomAggregate(QName))
	{
		ei = new SQLExpressionAggregate(SQLContext);
		((SQLExpressionAggregate)ei).Name = QName;
		SQLContext.AggregateNormalize(((SQLExpressionAggregate)ei).Name);
		((SQLExpressionAggregate)ei).Prefix = aggrPrefix;
		((SQLExpressionAggregate)ei).Params = Params;
	}
	else
	{
		ei = new SQLExpressionFunction (SQLContext);
		((SQLExpressionFunction)ei).Name = QName;
		((SQLExpressionFunction)ei).Params = Params;
	}
    break;
  default:
    throw new System.Exception ("Inadmissible value.");
}

// Consumes the closing ')' for both branches.
Get();
		}


		public void caseFunction(out SQLExpressionItem ei)
{
// The CASE node is returned through ei and filled in place.
SQLExpressionCaseFunction expr = new SQLExpressionCaseFunction(SQLContext);
ei = expr;
Get(); SQLCaseFunctionItem cfi;
switch(GetWayNode().Data) {
  case 0:
    // Simple form: the value is parsed once, then each WHEN/THEN pair gets its own
    // SQLCaseFunctionItem, added to expr before its fields are filled; the Gets take WHEN and
    // THEN.
    expression(out expr.Value);
	cfi = new SQLCaseFunctionItem(SQLContext);
	expr.Add(cfi);
	Get();
	expression(out cfi.Test);
	Get();
	expression(out cfi.Result);
	while(GetWayNode().Data == 1) {
	  cfi = new SQLCaseFunctionItem(SQLContext);
	  expr.Add(cfi);
	  Get();
	  expression(out cfi.Test);
	  Get();
	  expression(out cfi.Result); 
	}
    break;
  case 1:
    // Searched form: each WHEN test is a full condition instead of a plain expression.
    cfi = new SQLCaseFunctionItem(SQLContext);
	expr.Add(cfi);
	Get();
	expressionLogical(out cfi.Test);
	Get();
    expression(out cfi.Result);
    while(GetWayNode().Data == 1) {
	  cfi = new SQLCaseFunctionItem(SQLContext);
	  expr.Add(cfi);
	  Get();
	  expressionLogical(out cfi.Test);
	  Get();
  	  expression(out cfi.Result); 
  	}
	break;
  default:
    throw new System.Exception ("Inadmissible value.");
}
// Opt38: ELSE and its expression.
if (GetWayNode().Data == 1) { Get(); expression(out expr.ElseExpression); }
// Consumes END.
Get();
		}


		public void castFunction(out SQLExpressionItem ei)
		{
// Consumes CAST and '('; the next Get takes AS and the last one ')'.
var expr = new SQLExpressionCast(SQLContext);
ei = expr;
Get(); Get();
expression(out expr.LExpression);
Get ();
SQLType(out expr.CastToType);
Get();
		}


		public void iifFunction(out SQLExpressionItem ei)
{
// Consumes IIF and '(' and rebuilds the call as a flat node list: 'iif', '(', condition, ',',
// space, value, ',', space, value, ')'. The local named where holds each of the three parts in
// turn.
Get();
Get();
SQLExpressionNodeList nl = new SQLExpressionNodeList(SQLContext);
ei = nl;
var n = new AstNodeWithList(SQLContext);
nl.Items = n;
n.AddBuiltin("iif"); n.AddSymbol("("); SQLExpressionItem where;
expressionLogical(out where); n.Add(where);
Get (); n.AddSymbol(","); n.AddSpace();
expression(out where); n.Add(where);
Get (); n.AddSymbol(","); n.AddSpace();
expression(out where); n.Add(where);
Get(); n.AddSymbol(")");
		}


		public void extractExpression(out SQLExpressionItem ei)
		{
// Rebuilt as a flat node list: 'Extract', '(', field keyword, space, 'From', space, expression,
// ')'.
AstNodeWithList n = new AstNodeWithList(SQLContext);
ei = new SQLExpressionNodeList (SQLContext);
((SQLExpressionNodeList)ei).Items = n;
Get();
n.AddBuiltin("Extract");
Get (); n.AddSymbol("(");
AstTokenKeyword r;
extractField(out r);
n.Add(r);
n.AddSpace();
// Consumes FROM inside the brackets.
Get();
n.AddKeyword("From"); n.AddSpace();
SQLExpressionItem ext;
expression(out ext); n.Add(ext);
Get(); n.AddSymbol(")");
		}


		public void substringFunction(out SQLExpressionItem ei)
{
// Consumes SUBSTRING and '('; the string and the FROM position always become the first two
// parameters and Opt39's FOR length a third. The Get between them takes FROM.
Get();
Get();
SQLExpressionItem p;
expression(out p);
ei = new SQLExpressionFunctionSubString (SQLContext);
((SQLExpressionFunctionSubString)ei).Params = new SQLExpressionList(SQLContext);
((SQLExpressionFunctionSubString)ei).Params.Add(p);
Get();
expression(out p);
((SQLExpressionFunctionSubString)ei).Params.Add(p);
if (GetWayNode().Data == 1) { Get(); expression(out p);
((SQLExpressionFunctionSubString)ei).Params.Add(p); }
// Consumes ')'.
Get();
		}


		public void extractField(out AstTokenKeyword kw)
{
// Dispatches on Alt31; the keyword nodes below carry fixed spellings, not the token text.
switch(GetWayNode().Data) {
  case 0:
    datetimeField(out kw);
    break;
  case 1:
    timeZoneField(out kw);
    break;
  default:
    throw new System.Exception ("Inadmissible value.");
}
		}


		public void datetimeField(out AstTokenKeyword kw)
{
// Alt32: YEAR to MINUTE through nonSecondDatetimeField, or SECOND here.
switch(GetWayNode().Data) {
  case 0:
    nonSecondDatetimeField(out kw);
    break;
  case 1:
    Get();
    kw = new AstTokenKeyword(SQLContext, "Second");
    break;
  default:
    throw new System.Exception ("Inadmissible value.");
}
		}


		public void timeZoneField(out AstTokenKeyword kw)
{
// Alt33: each time-zone part is consumed and written with a fixed spelling.
switch(GetWayNode().Data) {
  case 0:
    Get();
    kw = new AstTokenKeyword(SQLContext, "TimeZone_Hour");
    break;
  case 1:
    Get();
    kw = new AstTokenKeyword(SQLContext, "TimeZone_Minute");
    break;
  default:
    throw new System.Exception ("Inadmissible value.");
}
		}


		public void nonSecondDatetimeField(out AstTokenKeyword kw)
{
// Alt34 indexes 0 to 4 map to Year, Month, Day, Hour and Minute.
switch(GetWayNode().Data) {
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
    throw new System.Exception ("Inadmissible value.");
}
		}


		public void SQLTypeUser(out SQLType t)
{
// A user type is a qualified name stored as TypeName.
t = new SQLTypeUser(SQLContext);
qualifiedName(out ((SQLTypeUser)t).TypeName);
		}


		public void qualifiedName(out SQLQualifiedName qn)
{
// Each prefix is inserted at index 0 and its dot consumed, then the final name goes in front of
// them all: 'A.B.F' gives [F, B, A], so the last written part is always first.
qn = new SQLQualifiedName(SQLContext);
AstTokenIdentifier prefName;
while(GetWayNode().Data == 1) { identifier(out prefName);
Get();
qn.Insert(0, prefName); }
AstTokenIdentifier name;
identifier(out name);
qn.Insert(0, name);
		}


		public void SQLType(out SQLType st)
{
SQLTypeStandard stType;
AstNodeWithList Pieces;
switch(GetWayNode().Data) {
  case 0:
    SQLTypeUser(out st);
    break;
  case 1:
    // Built-in types gather fixed-spelling keywords and symbols in Pieces, which becomes the
    // type's Tokens.
    stType = new SQLTypeStandard(SQLContext); Pieces = new AstNodeWithList(SQLContext); stType.Tokens = Pieces; st = stType;
    switch(GetWayNode().Data) {
  case 0:
    switch(GetWayNode().Data) {
  case 0:
    Get(); Pieces.AddKeyword("SmallInt");
    break;
  case 1:
    Get(); Pieces.AddKeyword("Integer");
    break;
  case 2:
    Get(); Pieces.AddKeyword("Float");
    break;
  case 3:
    // DOUBLE PRECISION is two tokens, so two Gets and two keywords.
    Get(); Get(); Pieces.AddKeyword("Double"); Pieces.AddKeyword("Precision", true);
    break;
  case 4:
    Get(); Pieces.AddKeyword("Date");
    break;
  case 5:
    Get(); Pieces.AddKeyword("Time");
    break;
  case 6:
    Get(); Pieces.AddKeyword("TimeStamp");
    break;
  case 7: 
    Get(); Pieces.AddKeyword("BLOb");
    break;
  default:
    throw new System.Exception ("Inadmissible value.");
}    
    break;
  case 1:
    switch(GetWayNode().Data) {
  case 0:
    Get(); Pieces.AddKeyword("NChar");
    // Opt40: VARYING after NCHAR.
    if (GetWayNode().Data == 1) { Get(); Pieces.AddKeyword("Varying", true); }
    break;
  case 1:
    Get(); Pieces.AddKeyword("VarChar");
    break;
  case 2:
    // Opt41: NATIONAL, written with a space before CHAR or CHARACTER.
    if (GetWayNode().Data == 1) { Get(); Pieces.AddKeyword("National"); Pieces.AddSpace (2); }
	switch(GetWayNode().Data) {
  case 0:
    Get(); 
	Pieces.AddKeyword("Char");
    break;
  case 1:
    Get(); 
	Pieces.AddKeyword("Character");
    break;
  default:
    throw new System.Exception ("Inadmissible value.");
}
	if (GetWayNode().Data == 1) { Get(); Pieces.AddKeyword("Varying", true); }
	break;
  default:
    throw new System.Exception ("Inadmissible value.");
}
// Opt43 for every character type: the Gets take '(' and the integer, whose text goes between
// bracket symbols, and the last Get takes ')'. 'VARCHAR(20)' gives VarChar ( 20 ).
if (GetWayNode().Data == 1) { Get(); Get(); Pieces.AddSymbol("("); Pieces.AddNumber(t.val); Pieces.AddSymbol(")"); Get(); }
	break;
  case 2:
    switch(GetWayNode().Data) {
  case 0:
    Get(); Pieces.AddKeyword("Decimal");
    break;
  case 1:
    Get(); Pieces.AddKeyword("Numeric");
    break;
  default:
    throw new System.Exception ("Inadmissible value.");
}
// Opt44 and Opt45: 'NUMERIC(10,2)' adds Numeric ( 10 , 2 ), with a Get for the comma before the
// scale.
if (GetWayNode().Data == 1) { Get(); Get(); Pieces.AddSymbol("("); Pieces.AddNumber(t.val);
  if (GetWayNode().Data == 1) { Get (); Get (); Pieces.AddSymbol (","); Pieces.AddNumber (t.val); }
  Pieces.AddSymbol (")"); Get (); 
}
	break;
  default:
    throw new System.Exception ("Inadmissible value.");
}
    break;
  default:
    throw new System.Exception ("Inadmissible value.");
}
		}


		public void selectItem(out SQLSelectItem si)
{
si = null;
switch(GetWayNode().Data) {
  case 0:
    // '*' becomes an all-columns item with nothing else stored.
    Get ();
    si = new SQLSelectItemAllColumns(SQLContext);
	break;
  case 1:
    // 'T.*': the object name is parsed, then Get consumes the DOTMULTIPLY token.
    si = new SQLSelectItemAllTableColumns(SQLContext);
    dbObject(out ((SQLSelectItemAllTableColumns)si).DatabaseObject);
	Get ();
    break;
  case 2:
    si = new SQLSelectItemExpression(SQLContext);
    expression(out ((SQLSelectItemExpression)si).Expression);
	// Opt46 flag, then Opt47's AS flag kept as AsKeyword, then aliasExpression reads Alt1's index.
	if (GetWayNode().Data == 1) {
	  var a = new SQLAliasExpressionAlias(SQLContext);
	  if (GetWayNode().Data == 1) { Get(); ((SQLAliasExpressionAlias)a).AsKeyword = true; }
	  aliasExpression(a);     
	  ((SQLSelectItemExpression)si).Alias = a;
	}
    break;
  default:
    throw new System.Exception ("Inadmissible value.");
}
		}


		public void tableSource(SQLFromGroup fi)
{
// The first source is added, then each joinedTable result, all into the same group; nested joins
// are grouped inside joinedTable itself.
SQLFromSource ts;
subTableSource(out ts);
if (ts != null)
  fi.Add(ts);
while(GetWayNode().Data == 1) {
joinedTable(out ts);
if (ts != null) 
  fi.Add(ts); }
		}


		public void subTableSource(out SQLFromSource fs)
{
switch(GetWayNode().Data) {
  case 0:
    // Derived table: '(' consumed, sub-select, ')' consumed, then a required alias.
    Get();
    fs = new SQLFromQuery(SQLContext);
    subSelectStatement(out ((SQLFromQuery)fs).SubQuery);
    Get();
    aliasObject(out fs.Alias);
    break;
  case 1:
    // Gets consume '(' and ')' around the parameters; Params stays null when none are given, and
    // the alias is optional.
    fs = new SQLFromFunction(SQLContext);
    dbObject(out ((SQLFromFunction)fs).Name);
    Get();
    functionParametersList(out ((SQLFromFunction)fs).Params);
    Get();
    if (GetWayNode().Data == 1) aliasObject(out fs.Alias);
    break;
  case 2:
    // Named object with optional alias.
    fs = new SQLFromObject(SQLContext);
    dbObject(out ((SQLFromObject)fs).FromObj);
    if (GetWayNode().Data == 1) aliasObject(out fs.Alias);
    break;
  default:
    throw new System.Exception ("Inadmissible value.");
}
		}


		public void joinedTable(out SQLFromSource js)
{
SQLJoinKind jk;
SQLFromGroup fg;
SQLFromSource jt;
switch(GetWayNode().Data) {
  case 0:
    // Consumes the comma; a null JoinKind marks a comma-separated source.
    Get();
    subTableSource(out js);
    js.JoinKind = null;
    break;
  case 1:
    jk = null;
    // Alt43 case 1 reads Alt44: an explicit kind (0) or a bare JOIN (1).
    switch(GetWayNode().Data) {
  case 0:
    switch(GetWayNode().Data) {
  case 0:
    Get();
    jk = new SQLJoinKindInner(SQLContext);
    break;
  case 1:
    switch(GetWayNode().Data) {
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
    throw new System.Exception ("Inadmissible value.");
}
	// Opt50: OUTER sets Outer through SQLJoinKindOuter, so the left, right and full kinds must
	// derive from it.
	if (GetWayNode().Data == 1) { Get(); ((SQLJoinKindOuter)jk).Outer = true; }
    break;
  default:
    throw new System.Exception ("Inadmissible value.");
}
    break;
  case 1:
    // With no kind keyword the join is still inner, with Inner false, since no INNER token was
    // consumed.
    jk = new SQLJoinKindInner(SQLContext);
    ((SQLJoinKindInner)jk).Inner = false;
    break;
  default:
    throw new System.Exception ("Inadmissible value.");
}
// Consumes JOIN.
Get();
subTableSource(out js);
// Opt51: the source just parsed and the nested joined sources go into one SQLFromGroup that
// replaces js, so this join's kind and ON apply to the whole group. 'A LEFT JOIN B JOIN C ON B.x =
// C.x ON A.y = B.y' makes [B, C] the right side of the LEFT join, with C keeping B.x = C.x.
if (GetWayNode().Data == 1) { 
  // Если дошли до объединения нескольких источников, то делаем вложения
  fg = new SQLFromGroup (SQLContext);
  fg.Add(js);
  js = fg;
  joinedTable(out jt);
  fg.Add (jt);
  while (GetWayNode().Data == 1) {
    joinedTable(out jt);
    fg.Add (jt);
  };
}
// JoinKind and JoinOn are set last, on the group when one was built.
js.JoinKind = jk;
// Consumes ON.
Get();
expressionLogical(out js.JoinOn);
    break;
  default:
    throw new System.Exception ("Inadmissible value.");
}
		}


		public void aliasObject(out SQLAliasObjectAlias a)
		{
// Opt52 flag: AS is consumed and recorded in AsKeyword; the alias identifier follows.
a = new SQLAliasObjectAlias(SQLContext);
if (GetWayNode().Data == 1) { Get(); a.AsKeyword = true; }
identifier(out a.Alias);
		}


		public void functionParametersList(out SQLExpressionList parameters)
{
// parameters stays null when Opt53 recorded 0, so '()' yields null rather than an empty list.
parameters = null;
if (GetWayNode().Data == 1) {
SQLExpressionItem ei;
expression(out ei);
parameters = new SQLExpressionList(SQLContext); parameters.Add(ei);
while(GetWayNode().Data == 1) {
Get();
expression(out ei);
parameters.Add(ei); 
}
}
		}


		public void keywordAsIdentifier()
{
// Seven cases, all consuming one keyword; the index keeps the node stream in step with Alt47, and
// the caller reads t.val.
switch(GetWayNode().Data) {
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
    throw new System.Exception ("Inadmissible value.");
};
		}


		public void stringLiteral(out AstTokenString sl)
{
// Both literal kinds keep their raw token text, quotes included as the scanner gives them.
switch(GetWayNode().Data) {
  case 0:
    Get();
    sl = new AstTokenString (SQLContext, t.val);
    break;
  case 1:
    Get();
    sl = new AstTokenString (SQLContext, t.val);
    break;
  default:
    throw new System.Exception ("Inadmissible value.");
};
		}



		//////////////////////////////////////////////////////////////////////////////////
		//                                                                              //
		//            Дополнительные функции, приставленные к грамматике               //
		//                                                                              //
		//////////////////////////////////////////////////////////////////////////////////

		public override void	ParseSelectWayCalc(WayPointList ways)
		{
			// Each WayCalc override starts the same grammar rule as its parse twin below, so the
			// nodes one records are exactly the nodes the other reads.
			selectStatementWayCalc(ways);
		}

		public override SQLSelectStatement ParseSelect()
		{
			SQLSelectStatement stmt;

			// Uses selectStatement, not Firebird(), so no trailing Opt1 mark is read, matching
			// ParseSelectWayCalc.
			selectStatement(out stmt);
			return stmt;
		}


		public override void ParseSubQueryWayCalc(WayPointList ways)
		{
			// Sub-select entry: query expression with optional ORDER BY, no WITH and no FOR
			// UPDATE.
			subSelectStatementWayCalc(ways);
		}

		public override SQLSubSelectStatement ParseSubQuery()
		{
			SQLSubSelectStatement subStmt;

			subSelectStatement(out subStmt);
			return subStmt;
		}

		public override void ParseObjectNameWayCalc(WayPointList ways)
		{
			// Object names go through dbObject, a single identifier with no dotted prefix.
			dbObjectWayCalc(ways);
		}

		public override SQLDatabaseObject ParseObjectName()
		{
			SQLDatabaseObject qn;

			dbObject(out qn);

			return qn;
		}

		public override void ParseExpressionWayCalc(WayPointList ways)
		{
			// Entry at the additive level; conditions go through ParseLogicalExpressionWayCalc
			// instead.
			expressionWayCalc(ways);
		}

		public override SQLExpressionItem ParseExpression()
		{
			SQLExpressionItem ei;

			expression(out ei);

			return ei;
		}

		public override void	ParseSelectItemWayCalc(WayPointList ways)
		{
			// A single select item, with its optional alias.
			selectItemWayCalc(ways);
		}

		public override SQLSelectItem ParseSelectItem()
		{
			SQLSelectItem si;

			selectItem(out si);

			return si;
		}

		public override void	ParseLogicalExpressionWayCalc(WayPointList ways)
		{
			// A full condition with OR, AND and NOT.
			expressionLogicalWayCalc(ways);
		}

		public override SQLExpressionItem ParseLogicalExpression()
		{
			SQLExpressionItem ei;

			expressionLogical(out ei);

			return ei;
		}

		public override void	ParseFromSourceWayCalc(WayPointList ways)
		{
			// A single table source without any following joins.
			subTableSourceWayCalc(ways);
		}

		public override SQLFromSource ParseFromSource()
		{
			SQLFromSource fs;

			subTableSource(out fs);
			return fs;
		}

		public override void ParseIdentifierWayCalc(WayPointList ways)
		{
			// A single identifier in any of its three forms.
			identifierWayCalc(ways);
		}

		public override AstTokenIdentifier ParseIdentifier()
		{
			AstTokenIdentifier id;

			identifier(out id);
			return id;
		}
	}
}
