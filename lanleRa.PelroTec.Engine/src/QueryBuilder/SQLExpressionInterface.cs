/*
 * Defines the expression nodes that query conditions are built from, and each node writes itself
 * back as query text through BuildSQLDirect. SQLExpressionItem gives defaults that the logical
 * nodes override: IsLogical, the RemoveLExpression and RestoreLExpression pair that strips a
 * shared left operand and later puts it back, and FindExpressionItem, which turns a bare value
 * into a comparison with True. List nodes own their children: they dispose them on Clear or Delete
 * and replace them with clones on Assign, while Extract hands a child out undisposed.
 * SQLExpressionOr adds a cosmetic path that breaks lines and brackets items according to format
 * settings.
 */
using System;

using System.Collections.Generic;


namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	public class SQLExpressionItem : AstNode
	{
		public SQLExpressionItem(BaseSQLContext sqlContext) : base(sqlContext)
		{
		}

		public SQLExpressionItem Clone(BaseSQLContext sqlContext)
		{
			return (SQLExpressionItem) base.Clone(sqlContext);
		}
	
		/// <summary>
		/// Does nothing by default. Operation nodes override it to drop a left operand equal to the
		/// given expression, and collections pass the call on to every child.
		/// </summary>
		public virtual void RemoveLExpression(SQLExpressionItem e)
		{
		}
	
		public virtual void RestoreLExpression(SQLExpressionItem e)
		{
		}

		public virtual bool IsLogical()
		{
			return false;
		}

		/// <summary>
		/// This is the default for non-logical items. It wraps this node as this = True, so a bare
		/// boolean column Flag becomes Flag = True. The out parameter receives this node itself,
		/// and the returned comparison is what the caller should keep in its place.
		/// </summary>
		public virtual SQLExpressionItem FindExpressionItem(out SQLExpressionItem ei)
		{
			SQLExpressionOperatorBinary ce = new SQLExpressionOperatorBinary(SQLContext, this, "=");
			SQLExpressionConstant c = new SQLExpressionConstant(SQLContext);
			c.AddKeyword("True");
			ce.RExpression = c;
			ei = this;
			return ce;
		}

		/// <summary>
		/// Non-logical items ignore the condition format and the level, and render as plain text
		/// through BuildSQL.
		/// </summary>
		public virtual void BuildSQLCosmetic(SQLBuilder builder, SQLBuilderSelectFormat selectFormat, SQLBuilderConditionFormat format, int level)
		{
			BuildSQL(builder, selectFormat);
		}
	}

	public class SQLExpressionItemWithExpressionList : SQLExpressionItemWithList
	{
		public SQLExpressionItemWithExpressionList(BaseSQLContext sqlContext) : base(sqlContext)
		{
		}
	
		/// <summary>
		/// Hides the base indexer with a typed one. The cast throws InvalidCastException if a node
		/// that is not an expression item was stored through the AstNode overloads.
		/// </summary>
		public new SQLExpressionItem this[int index]
		{
			get
			{
				return (SQLExpressionItem) base[index];
			}
			set
			{
				base[index] = value;
			}
		}
	
		public int Add(SQLExpressionItem item)
		{
			return base.Add((AstNode)item);
		}
	
		public new SQLExpressionItem Extract(AstNode item)
		{
			return (SQLExpressionItem)base.Extract(item);
		}
	
		public new SQLExpressionItem Extract(int i)
		{
			return (SQLExpressionItem)base.Extract(i);
		}
	}

	public class SQLExpressionItemWithList : SQLExpressionItem
	{
		public List<AstNode> Items = new List<AstNode>();
	
		public SQLExpressionItemWithList(BaseSQLContext sqlContext) : base(sqlContext)
		{
		}
	
		/// <summary>
		/// The base is disposed first, then the list is emptied and set to null. After disposal the
		/// node must not be used, because Count and the indexer would throw.
		/// </summary>
		public override void Dispose()
		{
			base.Dispose();
			this.Items.Clear();
			Items = null;
		}

		public int Count
		{
			get
			{
				return Items.Count;
			}
			set
			{
				SetCount(value);
			}
		}

		private void SetCount(int newLength)
		{
			Helpers.IListSetSize(Items, newLength, true);
		}

		public AstNode this[int i]
		{
			get
			{
				return Items[i];
			}
			set
			{
				Items[i] = value;
			}
		}

		public int IndexOf(AstNode item)
		{
			return Items.IndexOf(item);
		}

		/// <summary>
		/// Clear disposes the current children, and then clones of each source child are added in
		/// this node's context. A source of another list type leaves the items untouched.
		/// </summary>
		public override void Assign(Object source)
		{
			base.Assign(source);
			if (source is SQLExpressionItemWithList)
			{
				this.Clear();
				for (int i = 0; i < ((SQLExpressionItemWithList) source).Count; i++)
				{
					this.Add(((SQLExpressionItemWithList) source).Items[i].Clone(SQLContext));
				}
			}
		}

		/// <summary>
		/// List items are added after the base's children, in list order.
		/// </summary>
		public override void GetMyChildren(System.Collections.ArrayList l)
		{
			base.GetMyChildren(l);
			for (int i = 0; i < Count; i++)
			{
				l.Add(Items[i]);
			}
		}

		/// <summary>
		/// Items are separated by a comma and a space, with none after the last one, so three items
		/// a, b and c give a, b, c.
		/// </summary>
		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			for (int i = 0; i < Count; i++)
			{
				this[i].BuildSQL(builder, format);
				if (i < Count - 1)
				{
					builder.WriteSymbol(",");
					builder.Space();
				}
			}
		}

		/// <summary>
		/// Removes the item without disposing it and returns the index it had, or -1 when it was
		/// not in the list.
		/// </summary>
		public int Remove(AstNode item)
		{
			int i = Items.IndexOf(item);
			if (i != -1)
				Items.RemoveAt(i);
			return i;
		}

		/// <summary>
		/// Delete disposes the item before removing it, while Extract removes and returns it
		/// undisposed. Use Extract when a node moves to another parent.
		/// </summary>
		public void Delete(int index)
		{
			AstNode item = this[index];
			if (item != null) item.Dispose();
			Items.RemoveAt(index);
		}

		public void Delete(AstNode item)
		{
			item.Dispose();
			Items.Remove(item);
		}

		/// <summary>
		/// Returns the item whether or not it was found in the list.
		/// </summary>
		public AstNode Extract(AstNode item)
		{
			Items.Remove(item);
			return item;
		}

		public AstNode Extract(int i)
		{
			AstNode item = Items[i];
			Items.RemoveAt(i);
			return item;
		}

		/// <summary>
		/// The returned index is always the last position, Count - 1 after the add.
		/// </summary>
		public int Add(AstNode item)
		{
			Items.Add(item);
			return Items.Count - 1;
		}

		public void Insert(int i, AstNode item)
		{
			Items.Insert(i, item);
		}

		/// <summary>
		/// Every child is disposed before the list is emptied, so cleared items must not be reused.
		/// </summary>
		public void Clear()
		{
			for (int i = 0; i < Count; i++)
			{
				this[i].Dispose();
			}
			Items.Clear();
		}
	}

	public class SQLExpressionLikeTemplate : SQLExpressionLogicalOperation
	{
		public string LikeOperator;
		public bool HaveNot;
		public SQLExpressionItem Like;
		public SQLExpressionItem Escape;

		public SQLExpressionLikeTemplate(BaseSQLContext sqlContext) : base(sqlContext)
		{
		}
		public SQLExpressionLikeTemplate(BaseSQLContext sqlContext, SQLExpressionItem lExpression) : base(sqlContext, lExpression)
		{
		}

		protected override void GetASTFields(AstFieldList l)
		{
			base.GetASTFields(l);
			l.Add(typeof(SQLExpressionLikeTemplate).GetField("Like", Helpers.FieldFlags));
			l.Add(typeof(SQLExpressionLikeTemplate).GetField("Escape", Helpers.FieldFlags));
		}
	
		/// <summary>
		/// LikeOperator and HaveNot are not registered in GetASTFields, so they are copied here.
		/// </summary>
		public override void Assign(object source)
		{
			base.Assign (source);
			if (source is SQLExpressionLikeTemplate)
			{
				LikeOperator = ((SQLExpressionLikeTemplate) source).LikeOperator;
				HaveNot = ((SQLExpressionLikeTemplate) source).HaveNot;
			}
		}

		/// <summary>
		/// The optional Not and the LikeOperator text both follow the inherited left part, and the
		/// Escape clause is appended only when an escape expression is set.
		/// </summary>
		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			base.BuildSQLDirect (builder, format);
			builder.Space(3);
			if (HaveNot)
			{
				builder.WriteKeyword("Not");
				builder.Space();
			}
			builder.WriteKeyword(LikeOperator);
			builder.Space();
			BuildASTField(Like, builder, format);
			if (Escape != null)
			{
				builder.Space();
				builder.WriteKeyword("Escape");
				builder.Space();
				Escape.BuildSQL(builder, format);
			}
		}
	}

	public class SQLExpressionList : AstNodeWithList
	{
		public SQLExpressionList(BaseSQLContext sqlContext) : base(sqlContext)
		{
		}
	
		new public SQLExpressionItem this[int index]
		{
			get
			{
				return GetItem(index);
			}
			
			set
			{
				SetItem(index, value);
			}
		}

		private SQLExpressionItem GetItem(int i)
		{
			return (SQLExpressionItem) Items[i];
		}

		private void SetItem(int i, SQLExpressionItem value)
		{
			Items[i] = value;
		}

		/// <summary>
		/// A temporary separator node holding a comma and a space is passed to BuildList, and it is
		/// disposed once the list has been written.
		/// </summary>
		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			using (AstNodeWithList separator = new AstNodeWithList(SQLContext))
			{
				separator.AddSymbol(",");
				separator.AddSpace();
				BuildList(builder, format, separator);
			}
		}
	}

	public class SQLExpressionLogicalCollection : SQLExpressionItemWithExpressionList
	{
		public SQLExpressionLogicalCollection(BaseSQLContext sqlContext) : base(sqlContext)
		{
		}
	
		/// <summary>
		/// The call goes to every child, because the collection has no left operand of its own.
		/// </summary>
		public override void RemoveLExpression(SQLExpressionItem e)
		{
			for (int i = 0; i < Count; i++)
			{
				this[i].RemoveLExpression(e);
			}
		}
	
		public override void RestoreLExpression(SQLExpressionItem e)
		{
			for (int i = 0; i < Count; i++)
			{
				this[i].RestoreLExpression(e);
			}
		}

		/// <summary>
		/// Moves every item out of the source and leaves it empty. Taking index 0 repeatedly keeps
		/// the original order. With addNot each item is wrapped in a Not node, so items a and b
		/// arrive as Not a and Not b. The Extender is copied only when both collections have one.
		/// </summary>
		public void TakeItemsFrom(SQLExpressionLogicalCollection source, bool addNot)
		{
			if ((this.Extender != null) && (source.Extender != null))
				Extender.Assign(source.Extender);
			while (source.Count > 0)
			{
				if (addNot)
					this.Add(new SQLExpressionNot(SQLContext, source.Extract(0)));
				else
					this.Add(source.Extract(0));
			}
		}

		public override bool IsLogical()
		{
			return true;
		}

		/// <summary>
		/// Only the first child is examined. It is extracted, asked for its item, and its result is
		/// reinserted at index 0, so a bare first child is replaced by its = True comparison. An
		/// empty collection gives a null out value, and the collection itself is always returned.
		/// </summary>
		public override SQLExpressionItem FindExpressionItem(out SQLExpressionItem ei)
		{
			if (Count > 0)
			{
				SQLExpressionItem e = this.Extract(0);
				e = e.FindExpressionItem(out ei);
				this.Insert(0, e);
			}
			else
				ei = null;
			return this;
		}
	}

	public class SQLExpressionLogicalOperation : SQLExpressionOperation
	{
		public SQLExpressionLogicalOperation(BaseSQLContext sqlContext) : base(sqlContext)
		{
		}
		public SQLExpressionLogicalOperation(BaseSQLContext sqlContext, SQLExpressionItem lExpression) : base(sqlContext, lExpression)
		{
		}

		public override bool IsLogical()
		{
			return true;
		}
	}

	public class SQLExpressionNodeList : SQLExpressionItem
	{
		public AstNodeWithList Items;
	
		public SQLExpressionNodeList(BaseSQLContext sqlContext) : base(sqlContext)
		{
		}
	
		protected override void GetASTFields(AstFieldList l)
		{
			base.GetASTFields(l);
			l.Add(typeof(SQLExpressionNodeList).GetField("Items", Helpers.FieldFlags));
		}

		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			BuildASTField(Items, builder, format);
		}
	}

	public class SQLExpressionNot : SQLExpressionExpressionItem
	{

		public SQLExpressionNot(BaseSQLContext sqlContext) : base(sqlContext)
		{
		}
		public SQLExpressionNot(BaseSQLContext sqlContext, SQLExpressionItem lExpression) : base(sqlContext, lExpression)
		{
		}

		/// <summary>
		/// Not is written before the inherited part, which holds the negated expression.
		/// </summary>
		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			builder.WriteKeyword("Not");
			builder.Space(4);
			base.BuildSQLDirect (builder, format);
		}

		public override void RemoveLExpression(SQLExpressionItem e)
		{
			if (LExpression != null)
				LExpression.RemoveLExpression(e);
		}

		public override void RestoreLExpression(SQLExpressionItem e)
		{
			if (LExpression != null)
				LExpression.RestoreLExpression(e);
		}

		public override bool IsLogical()
		{
			return true;
		}

		/// <summary>
		/// The operand is replaced by whatever it returns, so a negated bare value becomes Not over
		/// a comparison with True.
		/// </summary>
		public override SQLExpressionItem FindExpressionItem(out SQLExpressionItem ei)
		{
			if (LExpression != null)
				LExpression = LExpression.FindExpressionItem(out ei);
			else
				ei = null;
			return this;
		}
	}

	public class SQLExpressionNotNull : SQLExpressionOperation
	{
		public SQLExpressionNotNull(BaseSQLContext sqlContext) : base(sqlContext)
		{
		}
		public SQLExpressionNotNull(BaseSQLContext sqlContext, SQLExpressionItem lExpression) : base(sqlContext, lExpression)
		{
		}

		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			base.BuildSQLDirect (builder, format);
			builder.Space();
			builder.WriteKeyword("NotNull");
		}
	}

	public class SQLExpressionOperation : SQLExpressionExpressionItem
	{
		public SQLExpressionOperation(BaseSQLContext sqlContext) : base(sqlContext)
		{
		}

		public SQLExpressionOperation(BaseSQLContext sqlContext, SQLExpressionItem lExpression) : base(sqlContext, lExpression)
		{
		}

		/// <summary>
		/// Clears the left operand only when Helpers.IsExpressionsEqual matches it to the given
		/// expression. RestoreLExpression later fills an empty operand with a clone of that
		/// expression, so the pair lets a shared operand be taken out and put back.
		/// </summary>
		public override void RemoveLExpression(SQLExpressionItem e)
		{
			if (Helpers.IsExpressionsEqual(LExpression, e))
				LExpression = null;
		}

		public override void RestoreLExpression(SQLExpressionItem e)
		{
			if (LExpression == null)
				LExpression = e.Clone(SQLContext);
		}
	
		/// <summary>
		/// Reports the left operand and returns the node unchanged, with no = True wrapping.
		/// </summary>
		public override SQLExpressionItem FindExpressionItem(out SQLExpressionItem ei)
		{
			ei = LExpression;
			return this;
		}
	}

	public class SQLExpressionOperationExpression : SQLExpressionOperation
	{
		public SQLExpressionItem RExpression;

		public SQLExpressionOperationExpression(BaseSQLContext sqlContext) : base(sqlContext)
		{
		}

		public SQLExpressionOperationExpression(BaseSQLContext sqlContext, SQLExpressionItem lExpression) : base(sqlContext, lExpression)
		{
		}

		public SQLExpressionOperationExpression(BaseSQLContext sqlContext, SQLExpressionItem lExpression, SQLExpressionItem rExpression) : base(sqlContext, lExpression)
		{
			this.RExpression = rExpression;
		}

		protected override void GetASTFields(AstFieldList l)
		{
			base.GetASTFields(l);
			l.Add(typeof(SQLExpressionOperationExpression).GetField("RExpression", Helpers.FieldFlags));
		}
	}

	public class SQLExpressionOperator : SQLExpressionOperation
	{
		public SQLOperator OperatorObj;
	
		public SQLExpressionOperator(BaseSQLContext sqlContext) : base(sqlContext)
		{
		}
		public SQLExpressionOperator(BaseSQLContext sqlContext, SQLExpressionItem lExpression) : base(sqlContext)
		{
			LExpression = lExpression;
		}
		/// <summary>
		/// Creates a new SQLOperator that holds only the name, and no operand is set.
		/// </summary>
		public SQLExpressionOperator(BaseSQLContext sqlContext, String operatorName) : base(sqlContext)
		{
			OperatorObj = new SQLOperator(sqlContext);
			OperatorObj.OperatorName = operatorName;
		}

		public SQLExpressionOperator(BaseSQLContext sqlContext, SQLExpressionItem lExpression, String operatorName) : base(sqlContext)
		{
			LExpression = lExpression;
			OperatorObj = new SQLOperator(sqlContext);
			OperatorObj.OperatorName = operatorName;
		}

		public SQLExpressionOperator(BaseSQLContext sqlContext, SQLExpressionItem lExpression, SQLOperator operatorObj) : base(sqlContext)
		{
			LExpression = lExpression;
			OperatorObj = operatorObj;
		}
	
		protected override void GetASTFields(AstFieldList l)
		{
			base.GetASTFields(l);
			l.Add(typeof(SQLExpressionOperator).GetField("OperatorObj", Helpers.FieldFlags));
		}
	}

	public class SQLExpressionOperatorBinary : SQLExpressionOperator
	{
		public SQLExpressionItem RExpression;
	
		public SQLExpressionOperatorBinary(BaseSQLContext sqlContext) : base(sqlContext)
		{
		}

		public SQLExpressionOperatorBinary(BaseSQLContext sqlContext, SQLExpressionItem lExpression) : base(sqlContext, lExpression)
		{
		}
		public SQLExpressionOperatorBinary(BaseSQLContext sqlContext, String operatorName) : base(sqlContext, operatorName)
		{
		}
		public SQLExpressionOperatorBinary(BaseSQLContext sqlContext, SQLExpressionItem lExpression, String operatorName) : base(sqlContext, lExpression, operatorName)
		{
		}
		public SQLExpressionOperatorBinary(BaseSQLContext sqlContext, SQLExpressionItem lExpression, SQLOperator operatorObj) : base(sqlContext, lExpression, operatorObj)
		{
		}
		public SQLExpressionOperatorBinary(BaseSQLContext sqlContext, SQLExpressionItem lExpression, SQLOperator operatorObj, SQLExpressionItem rExpression) : base(sqlContext, lExpression, operatorObj)
		{
			this.RExpression = rExpression;
		}
	
		protected override void GetASTFields(AstFieldList l)
		{
			base.GetASTFields(l);
			l.Add(typeof(SQLExpressionOperatorBinary).GetField("RExpression", Helpers.FieldFlags));
		}

		/// <summary>
		/// Writes the inherited left part, a space, the operator and then the right operand.
		/// </summary>
		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			base.BuildSQLDirect (builder, format);
			builder.Space();
			BuildASTField(OperatorObj, builder, format);
			builder.Space(2);
			BuildASTField(RExpression, builder, format);
		}

		/// <summary>
		/// Logical only when the operator name is one of the syntax provider's comparison
		/// operators. The list is fetched fresh on each call and matched with default string
		/// equality, so the case must match exactly.
		/// </summary>
		public override bool IsLogical()
		{
			List<string> l = new List<string>();
			SQLContext.SyntaxProvider.GetComparisonOperators(l);
			return (l.IndexOf(OperatorObj.OperatorName) != -1);
		}
		/// <summary>
		/// Also restores the operand inside the right operand, so nested operations there get it
		/// back too.
		/// </summary>
		public override void RestoreLExpression(SQLExpressionItem e)
		{
			base.RestoreLExpression (e);
			if (RExpression != null)
				RExpression.RestoreLExpression(e);
		}
	}

	public class SQLExpressionOperatorPostfix : SQLExpressionOperator
	{

		public SQLExpressionOperatorPostfix(BaseSQLContext sqlContext) : base(sqlContext)
		{
		}
		public SQLExpressionOperatorPostfix(BaseSQLContext sqlContext, SQLExpressionItem lExpression) : base(sqlContext, lExpression)
		{
		}

		/// <summary>
		/// The operator, when present, follows the left part.
		/// </summary>
		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			base.BuildSQLDirect (builder, format);
			if (OperatorObj != null)
				OperatorObj.BuildSQL(builder, format);
		}
	}

	public class SQLExpressionOperatorPrefix : SQLExpressionOperator
	{
		public SQLExpressionOperatorPrefix(BaseSQLContext sqlContext) : base(sqlContext)
		{
		}
		public SQLExpressionOperatorPrefix(BaseSQLContext sqlContext, String operatorName) : base(sqlContext, operatorName)
		{
		}
		public SQLExpressionOperatorPrefix(BaseSQLContext sqlContext, SQLExpressionItem lExpression, SQLOperator operatorObj) : base(sqlContext, lExpression, operatorObj)
		{
		}

		/// <summary>
		/// The operator goes first, after a leading space, and then the inherited left part
		/// follows.
		/// </summary>
		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			if (OperatorObj != null)
			{
				builder.Space();
				OperatorObj.BuildSQL(builder, format);
			}
			base.BuildSQLDirect (builder, format);
		}
	}

	public class SQLExpressionOr : SQLExpressionLogicalCollection
	{
		public SQLExpressionOr(BaseSQLContext sqlContext) : base(sqlContext)
		{
		}
	
		/// <summary>
		/// Plain rendering joins items with Or. An empty collection writes nothing, and a single
		/// item is written without Or.
		/// </summary>
		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			if (Count > 0)
				this[0].BuildSQL(builder, format);
			for (int i = 1; i < Count; i++)
			{
				builder.Space(0);
				builder.WriteKeyword("Or");
				builder.Space(0);
				this[i].BuildSQL(builder, format);
			}
		}

		/// <summary>
		/// Each child is rendered one level deeper. With three items at level 0 and NewLineAfter
		/// set to TopmostOr, the output is item0 Or, a new line, item1 Or, a new line, item2. The
		/// same group nested at level 1 stays on one line unless NewLineAfter is AllLogical.
		/// </summary>
		public override void BuildSQLCosmetic(SQLBuilder builder, SQLBuilderSelectFormat selectFormat, SQLBuilderConditionFormat format, int level)
		{
			if (Count == 0)
				return;
			// A single item is passed on with no Or and no added brackets.
			if (Count == 1)
			{
				this[0].BuildSQLCosmetic(builder, selectFormat, format, level + 1);
				return;
			}
			BuildLogicalCollectionItem(this[0], builder, selectFormat, format, level + 1);
			for (int i = 1; i < Count; i++)
			{
				builder.Space(1);
				builder.WriteKeyword("Or");
				if (format.NewLineAfter == SQLBuilderConditionFormatNL.AllLogical ||
					(((format.NewLineAfter == SQLBuilderConditionFormatNL.TopmostOr) ||
					 (format.NewLineAfter == SQLBuilderConditionFormatNL.TopmostLogical)) && (level == 0)))
					builder.NewLine();
				else
					builder.Space(1);
				BuildLogicalCollectionItem(this[i], builder, selectFormat, format, level + 1);
			}
		}

		/// <summary>
		/// Brackets go round logical collections when ParenthesizeANDGroups is set, and round other
		/// items when ParenthesizeSingleCriterion is set, but never round an SQLExpressionBrackets
		/// node.
		/// </summary>
		private void BuildLogicalCollectionItem(SQLExpressionItem item, SQLBuilder builder, SQLBuilderSelectFormat selectFormat, SQLBuilderConditionFormat format, Int32 level)
		{
			Boolean needsParentheses = ((builder.ParenthesizeANDGroups && item is SQLExpressionLogicalCollection) ||
				(builder.ParenthesizeSingleCriterion && !(item is SQLExpressionLogicalCollection))) && !(item is SQLExpressionBrackets);
			if (needsParentheses)
				builder.WriteSymbol("(");
			item.BuildSQLCosmetic(builder, selectFormat, format, level);
			if (needsParentheses)
				builder.WriteSymbol(")");
		}
	}

	public class SQLExpressionOverlaps : SQLExpressionLogicalOperation
	{
		public SQLExpressionItem LeftBegin, LeftEnd, RightBegin, RightEnd;
	
		public SQLExpressionOverlaps(BaseSQLContext sqlContext) : base(sqlContext)
		{
		}
		protected override void GetASTFields(AstFieldList l)
		{
			base.GetASTFields(l);
			l.Add(typeof(SQLExpressionOverlaps).GetField("LeftBegin", Helpers.FieldFlags));
			l.Add(typeof(SQLExpressionOverlaps).GetField("LeftEnd", Helpers.FieldFlags));
			l.Add(typeof(SQLExpressionOverlaps).GetField("RightBegin", Helpers.FieldFlags));
			l.Add(typeof(SQLExpressionOverlaps).GetField("RightEnd", Helpers.FieldFlags));
		}

		/// <summary>
		/// Writes (LeftBegin,LeftEnd) Overlaps (RightBegin,RightEnd), with a bare comma and no
		/// space inside each pair.
		/// </summary>
		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			builder.WriteSymbol("(");
			BuildASTField(LeftBegin, builder, format);
			builder.WriteSymbol(",");
			BuildASTField(LeftEnd, builder, format);
			builder.WriteSymbol(")");
			builder.Space();
			builder.WriteKeyword("Overlaps");
			builder.Space();
			builder.WriteSymbol("(");
			BuildASTField(RightBegin, builder, format);
			builder.WriteSymbol(",");
			BuildASTField(RightEnd, builder, format);
			builder.WriteSymbol(")");
		}
	}

	public class SQLExpressionParameter : SQLExpressionItem
	{
		/// <summary>
		/// Stays DbType.Object until a type is assigned.
		/// </summary>
		private System.Data.DbType _dataType = System.Data.DbType.Object;
		private String _compareOperator = null;
		private String _comparedField = null;
		private String _comparedObject = null;
		private MetadataObject _metadataObject = null;
		private MetadataField _metadataField = null;
		public AstTokenSymbol Symbol;
		public AstToken Name;

		public System.Data.DbType DataType
		{
			get
			{
				return _dataType;
			}
			set
			{
				_dataType = value;
			}
		}

		public String CompareOperator
		{
			get
			{
				return _compareOperator;
			}
			set
			{
				_compareOperator = value;
			}
		}

		public String ComparedField
		{
			get
			{
				return _comparedField;
			}
			set
			{
				_comparedField = value;
			}
		}

		public String ComparedObject
		{
			get
			{
				return _comparedObject;
			}
			set
			{
				_comparedObject = value;
			}
		}

		public MetadataObject MetadataObject
		{
			get
			{
				return _metadataObject;
			}
			set
			{
				_metadataObject = value;
			}
		}

		public MetadataField MetadataField
		{
			get
			{
				return _metadataField;
			}
			set
			{
				_metadataField = value;
			}
		}

		public SQLExpressionParameter(BaseSQLContext sqlContext) : base(sqlContext)
		{
		}
		public SQLExpressionParameter(BaseSQLContext sqlContext, AstTokenIdentifier name) : base(sqlContext)
		{
			Name = name;
		}

		/// <summary>
		/// Only Symbol and Name are registered as AST fields. The data type, comparison and
		/// metadata values are carried across copies by Assign.
		/// </summary>
		protected override void GetASTFields(AstFieldList l)
		{
			base.GetASTFields(l);
			l.Add(typeof(SQLExpressionParameter).GetField("Symbol", Helpers.FieldFlags));
			l.Add(typeof(SQLExpressionParameter).GetField("Name", Helpers.FieldFlags));
		}

		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			BuildASTField(Symbol, builder, format, false);
			BuildASTField(Name, builder, format, false);
		}
	
		public override void Assign(object source)
		{
			base.Assign (source);
			if (source is SQLExpressionParameter)
			{
				_dataType = ((SQLExpressionParameter) source).DataType;
				_compareOperator = ((SQLExpressionParameter) source).CompareOperator;
				_comparedField = ((SQLExpressionParameter) source).ComparedField;
				_comparedObject = ((SQLExpressionParameter) source).ComparedObject;
				_metadataObject = ((SQLExpressionParameter) source).MetadataObject;
				_metadataField = ((SQLExpressionParameter) source).MetadataField;
			}
		}
	}

	public class SQLExpressionParameterlessFunction : SQLExpressionItem
	{
		public AstTokenIdentifier Name;
	
		public SQLExpressionParameterlessFunction(BaseSQLContext sqlContext) : base(sqlContext)
		{
		}
	
		protected override void GetASTFields(AstFieldList l)
		{
			base.GetASTFields(l);
			l.Add(typeof(SQLExpressionParameterlessFunction).GetField("Name", Helpers.FieldFlags));
		}
	
		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			BuildASTField(Name, builder, format);
		}
	}
	public class SQLExpressionSelect : SQLExpressionItem
	{
		public SQLSubSelectStatement SubQuery;
	
		public SQLExpressionSelect(BaseSQLContext sqlContext) : base(sqlContext)
		{
		}
		
		protected override void GetASTFields(AstFieldList l)
		{
			base.GetASTFields(l);
			l.Add(typeof(SQLExpressionSelect).GetField("SubQuery", Helpers.FieldFlags));
		}
	
		/// <summary>
		/// Wraps the subquery in brackets and renders it with the builder's
		/// ExpressionsSubQueryFormat instead of the caller's format.
		/// </summary>
		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
		{
			builder.WriteSymbol("(");
			BuildASTField(this.SubQuery, builder, builder.ExpressionsSubQueryFormat);
			builder.WriteSymbol(")");
		}
	}
}
