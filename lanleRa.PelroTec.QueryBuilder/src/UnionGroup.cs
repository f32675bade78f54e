/*
 * Models a bracketed group inside a SQL union as an ordered list of members, which may be single
 * select subqueries or nested groups, and shows it as two brackets and a union operator on the
 * root query page's union navbar. LoadFromAST turns each child of a parsed subquery-expressions
 * node into a member through AddAST or AddGroupAST, then extracts those children from the node.
 * CreateResultAST later clones that node and appends each member's current result tree. The
 * bracket popup menus drive four move methods that shift the group's edges by reassigning members'
 * ParentQuery and reordering lists, all inside the parent's BeginUpdate/EndUpdate. The public
 * methods add, insert, move and remove members, and the add and insert methods first check the
 * syntax provider's support for unions and brackets.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

namespace lanleRa.PelroTec.QueryBuilder
{
	[ToolboxItem(false)]
	public class UnionGroup : QueryBase
    {
		#region Variables
        /// <summary>
        /// Parsed group node kept after LoadFromAST has extracted its children; CreateResultAST
        /// clones it as the container for the members' trees. It is assigned only in LoadFromAST,
        /// so CreateResultAST needs that call first.
        /// </summary>
        protected SQLSubQueryExpressions astUnionGroup;
        /// <summary>
        /// Members in union order: index i is the i-th operand inside the brackets. The move
        /// methods and Move reorder this list directly.
        /// </summary>
        internal readonly List<QueryBase> Items;
		#endregion
        public QueryBase this[int index]
        {
            get
            {
                return Items[index];
            }
        }

        public int Count
        {
            get 
            { 
                return Items.Count; 
            }
        }

        /// <summary>
        /// Read from control slot 0, so it is null until controls exist; AddGroupAST uses that null
        /// test to decide whether to request a navbar realignment.
        /// </summary>
        internal Bracket LeftBracket
        {
            get 
            { 
                return GetLeftBracket(); 
            }
        }

		internal Bracket RightBracket
		{
            get 
            { 
                return GetRightBracket(); 
            }
		}

        public UnionGroup(ControlOwner owner, QueryBuilder qb)
            : base(owner, qb)
        {
            Items = new List<QueryBase>();
        }

		/// <summary>
		/// Members are disposed from the end backwards, then the list is emptied before the base
		/// disposal runs.
		/// </summary>
		protected override void Dispose(bool disposing) 
		{ // Destruction
			for (int i = Items.Count - 1; i >= 0; i--) 
				Items[i].Dispose();
			
			Items.Clear();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Slot 0 holds the left bracket as set by CreateControlInternal; with no controls yet the
		/// result is null.
		/// </summary>
		private Bracket GetLeftBracket()
		{
            if (Controls.Count >= 1)
				return (Bracket)Controls[0];
			else
				return null;
		}

		private Bracket GetRightBracket() 
		{
            if (Controls.Count >= 2)
				return (Bracket)Controls[1];
			else
				return null;
		}
		#region ControlContainer
		/// <summary>
		/// Three fixed slots: 0 left bracket, 1 right bracket, 2 union operator. The bracket and
		/// operator getters index by these numbers, so they must stay in step with
		/// CreateControlInternal.
		/// </summary>
		protected override int GetControlsCount()
		{
			return 3;
        }

		/// <summary>
		/// Each control is added to the root query's union navbar rather than to this group, and is
		/// stored in its slot before ReAlign runs. Any index outside 0..2 yields null.
		/// </summary>
		protected override Control CreateControlInternal(int i)
        {	
			switch (i)
			{
				case 0 : 
					{
						LeftBracket LBracket = new LeftBracket(this);
                        RootQuery.QueryPage.UnionNavBar.Controls.Add((Control)LBracket);
						Controls[i] = LBracket;
                        LBracket.ReAlign();
						return LBracket;
					}
				case 1 : 
					{
						RightBracket RBracket = new RightBracket(this);
                        RootQuery.QueryPage.UnionNavBar.Controls.Add((Control)RBracket);
						Controls[i] = RBracket;
                        RBracket.ReAlign();
						return RBracket;
					}
				case 2 :
					{
						UnionOperator UOperator = new UnionOperator(this);
                        RootQuery.QueryPage.UnionNavBar.Controls.Add((Control)UOperator);
						Controls[i] = UOperator;
                        UOperator.ReAlign();
						return UOperator;
					}
			}
			return null;
        }
		
        protected override void RestoreControlParams(int i)
        {
			base.RestoreControlParams(i);
			// Only the union operator slot gets refreshed after the base restore.
			if (i == 2)
                UpdateUnionOperator();
		}
		#endregion

        #region Move
        /// <summary>
        /// Pulls the siblings just before the group into it, walking back one slot at a time until
        /// AFrom is taken. Each one is reassigned to this group and moved to index 0, so the
        /// backward walk keeps their order: with parent [A, B, G] and AFrom = A, B goes to the
        /// front first, then A ahead of it, giving [A, B, ...]. AFrom must precede the group in the
        /// parent.
        /// </summary>
        internal void AddToBegin(QueryBase AFrom)
        {
            ParentQuery.BeginUpdate();
            try
            {
                QueryBase Item;
                int curIndex = ParentQuery.Items.IndexOf(this);
                do
                {
                    curIndex--;
                    Item = ParentQuery.Items[curIndex];
                    Item.ParentQuery = this;
                    var index = Items.IndexOf(Item);
                    Helpers.IListMove(Items, index, 0);
                }
                while (Item != AFrom);
                // The root rebuilds its union subquery order after the reshuffle; the finally
                // block closes the parent's update even if a step throws.
                RootQuery.UpdateUnionSubQueriesOrder();
            }
            finally
            {
                ParentQuery.EndUpdate();
            }
        }

        /// <summary>
        /// Releases members from the front of the group up to and including ATo, which must be a
        /// member. Each pass takes whatever is now at Items[0], hands it back to the parent and
        /// moves it to BIndex + i, the group's old slot plus the count already released, so
        /// released members sit in their former order ahead of the group.
        /// </summary>
        internal void RemoveFromBegin(QueryBase ATo)
        {
            ParentQuery.BeginUpdate();
            try
            {
                int BIndex = ParentQuery.Items.IndexOf(this);
                int i = 0;
                QueryBase Item;
                do
                {
                    Item = Items[0];
                    Item.ParentQuery = ParentQuery;
                    var index = ParentQuery.Items.IndexOf(Item);
                    Helpers.IListMove(ParentQuery.Items, index, BIndex + i);
                    i++;
                }
                while (Item != ATo);
                RootQuery.UpdateUnionSubQueriesOrder();
            }
            finally
            {
                ParentQuery.EndUpdate();
            }
        }

        /// <summary>
        /// Pulls following siblings into the group up to ATo. curIndex stays fixed at the slot just
        /// after the group; each pass reassigns whatever item is read there to this group, and the
        /// loop ends once that item is ATo. No move call reorders this group's list here.
        /// </summary>
        internal void AddToEnd(QueryBase ATo)
        {
            ParentQuery.BeginUpdate();
            try
            {
                QueryBase Item;
                var curIndex = ParentQuery.Items.IndexOf(this) + 1;
                do
                {
                    Item = ParentQuery.Items[curIndex];
                    Item.ParentQuery = this;
                }
                while (Item != ATo);
                RootQuery.UpdateUnionSubQueriesOrder();
            }
            finally
            {
                ParentQuery.EndUpdate();
            }
        }

        /// <summary>
        /// Releases members from the end of the group back to and including AFrom, which must be a
        /// member.
        /// </summary>
        internal void RemoveFromEnd(QueryBase AFrom)
        {
            ParentQuery.BeginUpdate();
            try
            {
                QueryBase Item;
                int BIndex = ParentQuery.Items.IndexOf(this);
                // The walk runs from the last member back to AFrom, and each member goes to BIndex
                // + 1 in the parent, just after the group's slot, so the released members keep
                // their old order after the group.
                var i = Items.Count - 1;
                do
                {
                    Item = Items[i];
                    Item.ParentQuery = ParentQuery;
                    var index = ParentQuery.Items.IndexOf(Item);
                    Helpers.IListMove(ParentQuery.Items, index, BIndex + 1);
                    i--;
                }
                while (Item != AFrom);
                RootQuery.UpdateUnionSubQueriesOrder();
            }
            finally
            {
                ParentQuery.EndUpdate();
            }
        }
        #endregion

        /// <summary>
        /// Slot 2 from CreateControlInternal; null before three controls exist.
        /// </summary>
        internal override UnionOperator GetUnionOperator()
        {
            if (Controls.Count >= 3)
                return (UnionOperator) Controls[2];
            else
                return null;
        }

        /// <summary>
        /// Builds a select-subquery member. Loading runs inside both this group's and the new
        /// item's update blocks, and controls are created only after both blocks close; a navbar
        /// realignment is requested only when the new item actually has a union button.
        /// </summary>
        protected UnionSubQuery AddAST(SQLSubQuerySelectExpression SubQuery)
        {
            BeginUpdate();
            UnionSubQuery Result;
            try
            {
                // RootQuery is passed as the control owner for the new member.
                Result = new UnionSubQuery(RootQuery, this.QueryBuilder);
                Result.BeginUpdate();
                try
                {
                    Result.ParentQuery = this;
                    Result.LoadFromAST(SubQuery);
                }
                finally
                {
                    Result.EndUpdate();
                }
            }
            finally
            {
                EndUpdate();
            }
            if (Result.CanCreateControls())
                Result.CreateControls();
            if (Result.UnionButton != null)
                Result.RootQuery.RequestAlignUnionNavbar();
            return Result;  
        }
        
        /// <summary>
        /// Same sequence as AddAST for a nested group; a non-null LeftBracket shows its controls
        /// were created and triggers the navbar realignment.
        /// </summary>
        protected UnionGroup AddGroupAST(SQLSubQueryExpressions SubQuery)
        {
            BeginUpdate();
            UnionGroup Result;
            try
            {
                Result = new UnionGroup(RootQuery, this.QueryBuilder);
                Result.BeginUpdate();
                try
                {
                    Result.ParentQuery = this;
                    Result.LoadFromAST(SubQuery);
                }
                finally
                {
                    Result.EndUpdate();
                }
            }
            finally
            {
                EndUpdate();
            }
            if (Result.CanCreateControls())
                Result.CreateControls();
            if (Result.LeftBracket != null)
                Result.RootQuery.RequestAlignUnionNavbar();
            return Result;
        }
		#region Events
		/// <summary>
		/// With members present, RemoveFromBegin on the last member releases every member to the
		/// parent in order before the group itself is disposed; the query page is then laid out
		/// again.
		/// </summary>
		protected void RemoveBracketsEvent(Object Sender, EventArgs e)
		{
            if (Count > 0)
                RemoveFromBegin(Items[Items.Count - 1]);
			base.Dispose();
            RootQuery.QueryPage.PerformLayout();
        }

		/// <summary>
		/// Left bracket's move-backward item: extends the group by the one sibling just before it.
		/// Nothing happens when the group is already first in its parent.
		/// </summary>
		protected void MoveLeftForwardEvent(Object Sender, EventArgs e)
		{
			int curIndex = ParentQuery.IndexOf(this);
			if (curIndex > 0)
			{
				AddToBegin(ParentQuery.Items[curIndex-1]);
                RootQuery.RequestAlignUnionNavbar();
			}
		}

		/// <summary>
		/// Left bracket's move-forward item: releases only the first member, which then sits just
		/// before the group.
		/// </summary>
		protected void MoveLeftBackwardEvent(Object Sender, EventArgs e)
		{
            if (Count > 0)
            {
                RemoveFromBegin(Items[0]);
                RootQuery.RequestAlignUnionNavbar();
            }
		}

		/// <summary>
		/// Right bracket's move-forward item: releases only the last member, which lands just after
		/// the group.
		/// </summary>
		protected void MoveRightForwardEvent(Object Sender, EventArgs e)
		{
			if (Count > 0)
			{
				RemoveFromEnd(Items[Count-1]);
                RootQuery.RequestAlignUnionNavbar();
			}
		}

		/// <summary>
		/// Right bracket's move-backward item: pulls in the one sibling just after the group, if
		/// the group is not last in its parent.
		/// </summary>
		protected void MoveRightBackwardEvent(Object Sender, EventArgs e)
		{
			int curIndex = ParentQuery.IndexOf(this);
			if (curIndex < (ParentQuery.Count - 1))
			{
				AddToEnd(ParentQuery.Items[curIndex+1]);
                RootQuery.RequestAlignUnionNavbar();
			}
		}
		#endregion

        /// <summary>
        /// The stored node has had its children extracted, so the clone receives each member's
        /// ResultAST in Items order; reordering Items reorders the generated union. For members
        /// [S1, G2] the clone gets S1's tree, then G2's nested group tree.
        /// </summary>
        protected override AstNode CreateResultAST()
        {
            AstNode Result = astUnionGroup.Clone(SQLContext);
            for (int i = 0; i < Count; i++)
            {
                ((SQLSubQueryExpressions)Result).Add((SQLSubQueryExpression)Items[i].ResultAST);
            }
            return Result;
        }

		#region Public Methods
		/// <summary>
		/// Adds an empty select member. Dialect union support is checked only when the root already
		/// has plain union subqueries, and the main query and a subquery are checked against
		/// different provider flags. Returns null while the group is disposing.
		/// </summary>
		public UnionSubQuery Add()
		{
            if (RootQuery.fPlainUnionSubQueries.Count > 0)
            {
                if (RootQuery.IsMainQuery && (!this.QueryBuilder.SyntaxProvider.IsSupportUnions()))
                    throw new QueryBuilderException(Helpers.Localizer.GetString("strDialectDontSupportUnions", Helpers.strDialectDontSupportUnions));
                if (RootQuery.IsSubQuery && (!this.QueryBuilder.SyntaxProvider.IsSupportSubQueryUnions()))
                    throw new QueryBuilderException(Helpers.Localizer.GetString("strDialectDontSupportUnionsInSubQueries", Helpers.strDialectDontSupportUnionsInSubQueries));
            }
            UnionSubQuery Result;
            if (!IsDisposing)
            {
                // The new expression gets an empty select list, FROM and GROUP BY before AddAST
                // loads it.
                SQLSubQuerySelectExpression SqlSelExpt = new SQLSubQuerySelectExpression(SQLContext);
                SqlSelExpt.SelectItems = new SQLSelectItems(SQLContext);
                SqlSelExpt.From = new SQLFromClause(SQLContext);
                SqlSelExpt.GroupBy = new SQLGroupByList(SQLContext);
                Result = AddAST(SqlSelExpt);
                // ANSI join use follows the syntax provider, falling back to true when there is
                // none.
                if (this.QueryBuilder.SyntaxProvider != null)
                    Result.fUseANSIJoins = this.QueryBuilder.SyntaxProvider.IsSupportANSIJoins();
                else
                    Result.fUseANSIJoins = true;
            }
            else
                Result = null;
            return Result;
		}

        /// <summary>
        /// Bracket support is checked against the main-query flag when this group is the builder's
        /// top query, and against the subquery flag otherwise. The new group starts from an empty
        /// expressions node; returns null while disposing.
        /// </summary>
        public UnionGroup AddGroup()
        {
            if ((this.QueryBuilder.Query == this) && (!this.QueryBuilder.SyntaxProvider.IsSupportBracketsInUnions()))
                throw new QueryBuilderException(Helpers.Localizer.GetString("strDialectDontSupportUnionsBrackets", Helpers.strDialectDontSupportUnionsBrackets));
            if ((this.QueryBuilder.Query != this) && (!this.QueryBuilder.SyntaxProvider.IsSupportSubQueryBracketsInUnions()))
                throw new QueryBuilderException(Helpers.Localizer.GetString("strDialectDontSupportUnionsBracketsInSubQuery", Helpers.strDialectDontSupportUnionsBracketsInSubQuery));
            if (!IsDisposing)
            {
                SQLSubQueryExpressions unionGpSql = new SQLSubQueryExpressions(SQLContext);
                return AddGroupAST(unionGpSql);
            }
            return null;
        }

        public int IndexOf(QueryBase Item)
        {
            return Items.IndexOf(Item);
        }

        /// <summary>
        /// AIndex may equal Count, which appends. The member is added at the end by Add, moved to
        /// AIndex and given its controls, all inside one update block.
        /// </summary>
        public UnionSubQuery Insert(int AIndex)
        {
            if ((AIndex < 0) || (AIndex > Items.Count))
                throw new ArgumentOutOfRangeException("AIndex", AIndex, "List index out of bounds.");

            if (RootQuery.fPlainUnionSubQueries.Count > 0)
            {
                if (RootQuery.IsMainQuery && (!this.QueryBuilder.SyntaxProvider.IsSupportUnions()))
                    throw new QueryBuilderException(Helpers.Localizer.GetString("strDialectDontSupportUnions", Helpers.strDialectDontSupportUnions));
                if (RootQuery.IsSubQuery && (!this.QueryBuilder.SyntaxProvider.IsSupportSubQueryUnions()))
                    throw new QueryBuilderException(Helpers.Localizer.GetString("strDialectDontSupportUnionsInSubQueries", Helpers.strDialectDontSupportUnionsInSubQueries));
            }

            BeginUpdate();
            UnionSubQuery Result;
            try
            {
                Result = Add();
                Result.ParentQuery = this;
                Move(Items.IndexOf(Result), AIndex);
                if (Result.CanCreateControls())
                    Result.CreateControls();
            }
            finally
            {
                EndUpdate();
            }
            return Result;
        }

        /// <summary>
        /// Same checks and steps as Insert, for a nested group.
        /// </summary>
        public UnionGroup InsertGroup(int AIndex)
        {
            if ((AIndex < 0) || (AIndex > Items.Count))
                throw new ArgumentOutOfRangeException("AIndex", AIndex, "List index out of bounds.");

            if ((this.QueryBuilder.Query == this) && (!this.QueryBuilder.SyntaxProvider.IsSupportBracketsInUnions()))
                throw new QueryBuilderException(Helpers.Localizer.GetString("strDialectDontSupportUnionsBrackets", Helpers.strDialectDontSupportUnionsBrackets));
            if ((this.QueryBuilder.Query != this) && (!this.QueryBuilder.SyntaxProvider.IsSupportSubQueryBracketsInUnions()))
                throw new QueryBuilderException(Helpers.Localizer.GetString("strDialectDontSupportUnionsBracketsInSubQuery", Helpers.strDialectDontSupportUnionsBracketsInSubQuery));

            BeginUpdate();
            UnionGroup Result;
            try
            {
                Result = AddGroup();
                Result.ParentQuery = this;
                Move(Items.IndexOf(Result), AIndex);
                if (Result.CanCreateControls())
                    Result.CreateControls();
            }
            finally
            {
                EndUpdate();
            }
            return Result;
        }

        /// <summary>
        /// Reorders members and then signals that the SQL changed, so the generated union follows
        /// the new order.
        /// </summary>
        public void Move(int CurIndex, int NewIndex)
        {
            Helpers.IListMove(Items, CurIndex, NewIndex);
            NotifySQLUpdated();
        }
        
        /// <summary>
        /// Removes the slot only: here the member is not disposed or reparented and no SQL update
        /// is signalled.
        /// </summary>
        public void Delete(int AIndex)
        {
            Items.RemoveAt(AIndex);
        }

        /// <summary>
        /// Returns the member's former index, or -1 when it was not a member, in which case nothing
        /// changes.
        /// </summary>
        public int Remove(QueryBase Item)
        {
            int index = Items.IndexOf(Item);
            if (index != -1)
                Items.RemoveAt(index);
            return index;
        }
        
        /// <summary>
        /// Navbar layout is suspended only when the root has created controls and has a navbar, and
        /// the same test guards the resume in finally, so the two calls pair up. Members are
        /// disposed last to first inside an update block, then the list is emptied.
        /// </summary>
        public void Clear()
        {
            if ((RootQuery != null) && RootQuery.ControlsCreated && 
               (RootQuery.QueryPage.UnionNavBar != null))
                RootQuery.QueryPage.UnionNavBar.SuspendLayout();
            try
            {
                BeginUpdate();
                try
                {
                    for (int i = Count - 1; i >= 0; i--)
                        Items[i].Dispose();
                    Items.Clear();
                }
                finally
                {
                    EndUpdate();
                }
            }
            finally
            {
                if ((RootQuery != null) && RootQuery.ControlsCreated && 
                    (RootQuery.QueryPage.UnionNavBar != null))
                    RootQuery.QueryPage.UnionNavBar.ResumeLayout();
            }
        }

        /// <summary>
        /// A group adds no datasources of its own; it forwards to its parent, and with no parent
        /// the list is left unchanged.
        /// </summary>
        public override void GetDatasourcesBottomUp(ArrayList l)
        {
            if (ParentQuery != null)
                ParentQuery.GetDatasourcesBottomUp(l);
        }

        /// <summary>
        /// Fills the builder's shared popup menu and returns it, so each call replaces the previous
        /// contents. Moving the left bracket back needs a preceding sibling; moving it forward
        /// needs a member to release.
        /// </summary>
        public ContextMenu LeftBracketPopupMenu()
        {
            this.QueryBuilder.PopupMenuClear();
            bool Enabled = (ParentQuery.IndexOf(this) > 0);
            this.QueryBuilder.PopupMenuAddItem(null, Helpers.Localizer.GetString("strMoveBackward", Helpers.strMoveBackward),
                                   new EventHandler(MoveLeftForwardEvent), false, false, Enabled, null);
            Enabled = (Count > 0);
            this.QueryBuilder.PopupMenuAddItem(null, Helpers.Localizer.GetString("strMoveForward", Helpers.strMoveForward),
                                   new EventHandler(MoveLeftBackwardEvent), false, false, Enabled, null);
            this.QueryBuilder.PopupMenuAddItem(null, "-", null, false, false, true, null);
            this.QueryBuilder.PopupMenuAddItem(null, Helpers.Localizer.GetString("strRemoveBrackets", Helpers.strRemoveBrackets),
                                   new EventHandler(RemoveBracketsEvent), false, false, true, null);
            this.QueryBuilder.PopupMenuCompleted();
            return this.QueryBuilder.PopupMenu;
        }

        /// <summary>
        /// Moving the right bracket forward releases the last member, so it needs one; moving it
        /// back needs a following sibling.
        /// </summary>
        public ContextMenu RightBracketPopupMenu()
        {
            this.QueryBuilder.PopupMenuClear();
            bool Enabled = (Count > 0);
            this.QueryBuilder.PopupMenuAddItem(null, Helpers.Localizer.GetString("strMoveForward", Helpers.strMoveForward),
                                   new EventHandler(MoveRightForwardEvent), false, false, Enabled, null);
            Enabled = (ParentQuery.IndexOf(this) < ParentQuery.Count - 1);
            this.QueryBuilder.PopupMenuAddItem(null, Helpers.Localizer.GetString("strMoveBackward", Helpers.strMoveBackward),
                                   new EventHandler(MoveRightBackwardEvent), false, false, Enabled, null);
            this.QueryBuilder.PopupMenuAddItem(null, "-", null, false, false, true, null);
            this.QueryBuilder.PopupMenuAddItem(null, Helpers.Localizer.GetString("strRemoveBrackets", Helpers.strRemoveBrackets),
                                   new EventHandler(RemoveBracketsEvent), false, false, true, null);
            this.QueryBuilder.PopupMenuCompleted();
            return this.QueryBuilder.PopupMenu;
        }

        /// <summary>
        /// The group's own menu offers only removing the brackets.
        /// </summary>
        public override ContextMenu GetPopupMenu()
        {
            this.QueryBuilder.PopupMenuClear();
            this.QueryBuilder.PopupMenuAddItem(null, Helpers.Localizer.GetString("strRemoveBrackets", Helpers.strRemoveBrackets),
                                   new EventHandler(RemoveBracketsEvent), false, false, true, null);
            this.QueryBuilder.PopupMenuCompleted();
            return this.QueryBuilder.PopupMenu;
        }

        /// <summary>
        /// Each child of the parsed node becomes a member in order, select expressions through
        /// AddAST and nested groups through AddGroupAST; other child kinds are skipped. The
        /// children are then extracted from the stored node, walking backwards so the indexes of
        /// those still waiting stay valid, leaving astUnionGroup without children for
        /// CreateResultAST to refill from the members.
        /// </summary>
        public void LoadFromAST(SQLSubQueryExpressions SubQuery)
        {
            base.LoadFromAST(SubQuery);
            this.astUnionGroup = SubQuery;

            BeginUpdate();
            try
            {
                for (int i = 0; i < SubQuery.Count; i++)
                {
                    if (SubQuery[i] is SQLSubQuerySelectExpression)
                        AddAST((SQLSubQuerySelectExpression)SubQuery[i]);
                    else if (SubQuery[i] is SQLSubQueryExpressions)
                        AddGroupAST((SQLSubQueryExpressions)SubQuery[i]);
                }
                for (int i = SubQuery.Count - 1; i >= 0; i--)
                {
                    SubQuery.Extract(SubQuery[i]);
                }
                NotifySQLUpdated();
            }
            finally
            {
                EndUpdate();
            }
        }
        #endregion
    }
}
