/*
 * Represents one bracketed set of union members as a node in the query tree, keeping the members
 * in Items, which may hold plain subqueries and nested groups. LoadFromAST builds the children
 * from a parsed SQLSubQueryExpressions and keeps only the emptied node, which CreateResultAST
 * later clones and refills from the current children in list order. Add, Insert and their group
 * variants check the SQL dialect before creating a child. The AddTo and RemoveFrom methods widen
 * or narrow the brackets by reparenting neighbouring siblings. Three navbar controls are created
 * in fixed slots (left bracket, right bracket, union operator), and the bracket menus dispatch to
 * the move and remove handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// The designer toolbox does not list this control.
    /// </summary>
    [ToolboxItem(false)]
    public class UnionGroup : QueryBase
    {
        #region Fields

        /// <summary>
        /// Child queries in the order they appear between the brackets and in the generated SQL;
        /// readonly fixes the list object, not its contents.
        /// </summary>
        readonly internal List<QueryBase> Items;
        /// <summary>
        /// The parsed group node with its children extracted, so it serves as the template that
        /// CreateResultAST clones and fills.
        /// </summary>
        protected SQLSubQueryExpressions AstUnionGroup;

        #endregion Fields

        #region Public Properties

        /// <summary>
        /// Read-only access by position; an index outside 0 to Count-1 throws from the list.
        /// </summary>
        public QueryBase this[int index]
        {
            get { return Items[index]; }
        }

        public int Count => Items.Count;

        /// <summary>
        /// Both bracket properties return null while Controls has too few entries, for example
        /// before the controls exist.
        /// </summary>
        internal Bracket LeftBracket => GetLeftBracket();
        internal Bracket RightBracket => GetRightBracket();
        #endregion Public Properties

        #region Constructor

        public UnionGroup(ControlOwner owner, QueryBuilder qb)
            : base(owner, qb)
        {
            Items = new List<QueryBase>();
        }

        #endregion Constructor

        /// <summary>
        /// Disposes children from last to first, then empties Items before the base class disposes
        /// the group itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            for (int i = Items.Count - 1; i >= 0; i--)
            {
                Items[i].Dispose();
            }
            Items.Clear();
            base.Dispose(disposing);
        }

        private Bracket GetLeftBracket()
        {
            return Controls.Count >= 1 ? (Bracket)Controls[0] : null;
        }

        private Bracket GetRightBracket()
        {
            return Controls.Count >= 2 ? (Bracket)Controls[1] : null;
        }

        /// <summary>
        /// Slots are fixed: 0 is the left bracket, 1 the right bracket and 2 the union operator;
        /// the getters and RestoreControlParams rely on these positions.
        /// </summary>
        protected override int GetControlsCount()
        {
            return 3;
        }

        /// <summary>
        /// Each control is added to the root query's union navbar rather than to the group, stored
        /// in its slot and then realigned; any other index yields null.
        /// </summary>
        protected override Control CreateControlInternal(int i)
        {
            Control ret;
            switch (i)
            {
                case 0:
                    LeftBracket leftBracket = new LeftBracket(this);
                    RootQuery.QueryPage.UnionNavBar.Controls.Add(leftBracket);
                    Controls[i] = leftBracket;
                    leftBracket.ReAlign();
                    ret = leftBracket;
                    break;
                case 1:
                    RightBracket rightBracket = new RightBracket(this);
                    RootQuery.QueryPage.UnionNavBar.Controls.Add(rightBracket);
                    Controls[i] = rightBracket;
                    rightBracket.ReAlign();
                    ret = rightBracket;
                    break;
                case 2:
                    UnionOperator unionOperator = new UnionOperator(this);
                    RootQuery.QueryPage.UnionNavBar.Controls.Add(unionOperator);
                    Controls[i] = unionOperator;
                    unionOperator.ReAlign();
                    ret = unionOperator;
                    break;
                default: 
                    ret = null;
                    break; 
            }
            return ret;
        }

        /// <summary>
        /// After the base restore, slot 2 also calls UpdateUnionOperator; the bracket slots need
        /// nothing more.
        /// </summary>
        protected override void RestoreControlParams(int i)
        {
            base.RestoreControlParams(i);
            switch (i)
            {
                case 2: UpdateUnionOperator(); break;  
            }
        }

        /// <summary>
        /// Widens the left bracket by pulling preceding siblings into the group, nearest first,
        /// until from has been taken, so from must be a sibling placed before this group. Each one
        /// is moved to the front of Items, which keeps their order: with parent items A, B, this
        /// group, B goes to index 0 first, then A, giving A, B followed by the old members. The
        /// walk runs inside the parent's update block, and the root renumbers union subqueries
        /// before that block ends.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void AddToBegin(QueryBase from)
        {
            ParentQuery.BeginUpdate();
            try
            {
                QueryBase t;
                int k = ParentQuery.Items.IndexOf(this);
                do
                {
                    k--;
                    t = ParentQuery.Items[k];
                    t.ParentQuery = this;
                    int k1 = Items.IndexOf(t);
                    Helpers.IListMove(Items, k1, 0);
                }
                while (t != from);

                RootQuery.UpdateUnionSubQueriesOrder();
            }
            finally
            {
                ParentQuery.EndUpdate();
            }
        }

        /// <summary>
        /// Narrows the left bracket by handing members back to the parent from the front, up to and
        /// including to. Items[0] is read on every pass, so the loop relies on the reparenting
        /// taking t out of Items. The i-th member moved out lands at position k + i, where k is the
        /// group's position. With members X, Y and k = 2, X goes to 2 and Y to 3, so they keep
        /// their original order.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void RemoveFromBegin(QueryBase to)
        {
            ParentQuery.BeginUpdate();
            try
            {
                int k = ParentQuery.Items.IndexOf(this);
                int i = 0;
                QueryBase t;
                do
                {
                    t = Items[0];
                    t.ParentQuery = ParentQuery;
                    int k1 = ParentQuery.Items.IndexOf(t);
                    Helpers.IListMove(ParentQuery.Items, k1, k + i);
                    i++;
                }
                while (t != to);

                RootQuery.UpdateUnionSubQueriesOrder();
            }
            finally
            {
                ParentQuery.EndUpdate();
            }
        }

        /// <summary>
        /// Widens the right bracket by pulling following siblings in until to has been taken. k is
        /// never advanced, so each reparented sibling must leave the parent's list for the next one
        /// to slide into index k. No explicit move is made, so members join in whatever place the
        /// reparenting gives them.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void AddToEnd(QueryBase to)
        {
            ParentQuery.BeginUpdate();
            try
            {
                QueryBase t;
                int k = ParentQuery.Items.IndexOf(this) + 1;
                do
                {
                    t = ParentQuery.Items[k];
                    t.ParentQuery = this;
                }
                while (t != to);

                RootQuery.UpdateUnionSubQueriesOrder();
            }
            finally
            {
                ParentQuery.EndUpdate();
            }
        }

        /// <summary>
        /// Narrows the right bracket by handing members back to the parent from the last one down
        /// to and including from. Each is moved in the parent's list to k + 1, just after the
        /// group, so the released members keep their order.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void RemoveFromEnd(QueryBase from)
        {
            ParentQuery.BeginUpdate();
            try
            {
                QueryBase t;
                int k = ParentQuery.Items.IndexOf(this);
                int i = Items.Count - 1;
                do
                {
                    t = Items[i];
                    t.ParentQuery = ParentQuery;
                    int k1 = ParentQuery.Items.IndexOf(t);
                    Helpers.IListMove(ParentQuery.Items, k1, k + 1);
                    i--;
                }
                while (t != from);

                RootQuery.UpdateUnionSubQueriesOrder();
            }
            finally
            {
                ParentQuery.EndUpdate();
            }
        }

        /// <summary>
        /// Slot 2 holds the operator control; this returns null while fewer than three controls
        /// exist.
        /// </summary>
        internal override UnionOperator GetUnionOperatorControl()
        {
            return Controls.Count >= 3 ? (UnionOperator)Controls[2] : null;
        }

        /// <summary>
        /// Creates a plain member and loads it inside its own update block, nested in the group's
        /// block. Its controls are built only after both blocks close, and the navbar realign is
        /// requested only when that produced a union button.
        /// </summary>
        protected UnionSubQuery AddAST(SQLSubQuerySelectExpression subQuery)
        {
            BeginUpdate();
            UnionSubQuery ret;
            try
            {
                ret = new UnionSubQuery(RootQuery, QueryBuilder);
                ret.BeginUpdate();
                try
                {
                    ret.ParentQuery = this;
                    ret.LoadFromAST(subQuery);
                }
                finally
                {
                    ret.EndUpdate();
                }
            }
            finally
            {
                EndUpdate();
            }
            if (ret.CanCreateControls())
                ret.CreateControls();
            if (ret.UnionButton != null)
                ret.RootQuery.RequestAlignUnionNavbar();
            return ret;
        }

        /// <summary>
        /// Same steps as AddAST for a nested group. Its LoadFromAST recurses into AddAST and
        /// AddGroupAST for the nested members, and the realign depends on the left bracket having
        /// been created.
        /// </summary>
        protected UnionGroup AddGroupAST(SQLSubQueryExpressions subQuery)
        {
            BeginUpdate();
            UnionGroup ret;
            try
            {
                ret = new UnionGroup(RootQuery, QueryBuilder);
                ret.BeginUpdate();
                try
                {
                    ret.ParentQuery = this;
                    ret.LoadFromAST(subQuery);
                }
                finally
                {
                    ret.EndUpdate();
                }
            }
            finally
            {
                EndUpdate();
            }
            if (ret.CanCreateControls())
                ret.CreateControls();
            if (ret.LeftBracket != null)
                ret.RootQuery.RequestAlignUnionNavbar();
            return ret;
        }

        /// <summary>
        /// Passing the last member to RemoveFromBegin moves every member out to the parent in
        /// order, so the brackets vanish while the queries stay. Only then is the now empty group
        /// disposed and the page laid out again.
        /// </summary>
        protected void RemoveBracketsEvent(object sender, EventArgs e)
        {
            if (Count > 0)
                RemoveFromBegin(Items[Count - 1]);
            base.Dispose();
            RootQuery.QueryPage.PerformLayout();
        }

        /// <summary>
        /// Handler for the left bracket's Move backward item: the bracket steps left by taking in
        /// the sibling just before the group; it does nothing when the group is first.
        /// </summary>
        protected void MoveLeftForwardEvent(object sender, EventArgs e)
        {
            int i = ParentQuery.IndexOf(this);
            if (i > 0)
            {
                AddToBegin(ParentQuery.Items[i - 1]);
                RootQuery.RequestAlignUnionNavbar();
            }
        }

        /// <summary>
        /// Handler for the left bracket's Move forward item: the bracket steps right by handing the
        /// first member back; a group with no members is left alone.
        /// </summary>
        protected void MoveLeftBackwardEvent(object sender, EventArgs e)
        {
            if (Count > 0)
            {
                RemoveFromBegin(Items[0]);
                RootQuery.RequestAlignUnionNavbar();
            }
        }

        /// <summary>
        /// Handler for the right bracket's Move backward item: the bracket steps left by pushing
        /// the last member out.
        /// </summary>
        protected void MoveRightForwardEvent(object sender, EventArgs e)
        {
            if (Count > 0)
            {
                RemoveFromEnd(Items[Count - 1]);
                RootQuery.RequestAlignUnionNavbar();
            }
        }

        /// <summary>
        /// Handler for the right bracket's Move forward item: takes in the next sibling, unless the
        /// group is already last in its parent.
        /// </summary>
        protected void MoveRightBackwardEvent(object sender, EventArgs e)
        {
            int i = ParentQuery.IndexOf(this);
            if (i < ParentQuery.Count - 1)
            {
                AddToEnd(ParentQuery.Items[i + 1]);
                RootQuery.RequestAlignUnionNavbar();
            }
        }

        /// <summary>
        /// Clones AstUnionGroup, whose children LoadFromAST extracted, and appends each member's
        /// ResultAST in Items order. A nested group supplies its own rebuilt node here, so the
        /// result nests to any depth.
        /// </summary>
        protected override AstNode CreateResultAST()
        {
            AstNode ret = AstUnionGroup.Clone(SQLContext);
            for (int i = 0; i < Count; i++)
                ((SQLSubQueryExpressions)ret).Add((SQLSubQueryExpression)Items[i].ResultAST);
            return ret;
        }

        /// <summary>
        /// Dialect checks apply only when the root already has plain union subqueries, because only
        /// then does a new member form a union; the main-query and subquery rules are checked
        /// separately. The new member starts from a select expression with an empty select list,
        /// FROM clause and GROUP BY. If the group is being disposed, null is returned instead.
        /// </summary>
        public UnionSubQuery Add()
        {
            if (RootQuery.PlainUnionSubQueries.Count > 0)
            {
                if (RootQuery.IsMainQuery)
                {
                    if (!QueryBuilder.SyntaxProvider.IsSupportUnions())
                        throw new QueryBuilderException(Helpers.Localizer.GetString("strDialectDontSupportUnions",
                            Helpers.strDialectDontSupportUnions));
                }
                if (RootQuery.IsSubQuery)
                {
                    if (!QueryBuilder.SyntaxProvider.IsSupportSubQueryUnions())
                        throw new QueryBuilderException(Helpers.Localizer.GetString("strDialectDontSupportUnionsInSubQueries",
                            Helpers.strDialectDontSupportUnionsInSubQueries));
                }
            }
            UnionSubQuery ret;
            if (!IsDisposing)
            {
                SQLSubQuerySelectExpression subQuery = new SQLSubQuerySelectExpression(SQLContext);
                subQuery.SelectItems = new SQLSelectItems(SQLContext);
                subQuery.From = new SQLFromClause(SQLContext);
                subQuery.GroupBy = new SQLGroupByList(SQLContext);
                ret = AddAST(subQuery);
                // Without a syntax provider, ANSI joins are the default.
                if (QueryBuilder.SyntaxProvider != null)
                    ret.UseANSIJoins = QueryBuilder.SyntaxProvider.IsSupportANSIJoins();
                else ret.UseANSIJoins = true;
            }
            else ret = null;
            return ret;
        }

        /// <summary>
        /// Bracket support is checked against the builder's top-level query when this group is that
        /// query, and against the subquery rule otherwise. The check runs even when the group has
        /// no members, and a group being disposed returns null.
        /// </summary>
        public UnionGroup AddGroup()
        {
            if (QueryBuilder.Query == this)
            {
                if (!QueryBuilder.SyntaxProvider.IsSupportBracketsInUnions())
                    throw new QueryBuilderException(Helpers.Localizer.GetString("strDialectDontSupportUnionsBrackets",
                        Helpers.strDialectDontSupportUnionsBrackets));
            }
            else
            {
                if (!QueryBuilder.SyntaxProvider.IsSupportSubQueryBracketsInUnions())
                    throw new QueryBuilderException(Helpers.Localizer.GetString("strDialectDontSupportUnionsBracketsInSubQuery",
                        Helpers.strDialectDontSupportUnionsBracketsInSubQuery));
            }
            if (!IsDisposing)
                return AddGroupAST(new SQLSubQueryExpressions(SQLContext));
            return null;
        }

        public int IndexOf(QueryBase item)
        {
            return Items.IndexOf(item);
        }

        /// <summary>
        /// index may equal Count, which appends. Add places the new member at the end and Move then
        /// shifts it to index; for example, index 0 in a group of three moves it from 3 to 0. The
        /// whole step runs in one update block.
        /// </summary>
        public UnionSubQuery Insert(int index)
        {
            if (index < 0 || index > Items.Count)
                throw new ArgumentOutOfRangeException("index", index, "List index out of bounds.");

            if (RootQuery.PlainUnionSubQueries.Count > 0)
            {
                if (RootQuery.IsMainQuery)
                {
                    if (!QueryBuilder.SyntaxProvider.IsSupportUnions())
                        throw new QueryBuilderException(Helpers.Localizer.GetString("strDialectDontSupportUnions",
                            Helpers.strDialectDontSupportUnions));
                }
                if (RootQuery.IsSubQuery)
                {
                    if (!QueryBuilder.SyntaxProvider.IsSupportSubQueryUnions())
                        throw new QueryBuilderException(Helpers.Localizer.GetString("strDialectDontSupportUnionsInSubQueries",
                            Helpers.strDialectDontSupportUnionsInSubQueries));
                }
            }
            BeginUpdate();
            UnionSubQuery ret;
            try
            {
                ret = Add();
                ret.ParentQuery = this;
                Move(Items.IndexOf(ret), index);
                if (ret.CanCreateControls())
                    ret.CreateControls();
            }
            finally
            {
                EndUpdate();
            }
            return ret;
        }

        /// <summary>
        /// Same as Insert but for a nested group, with the bracket checks of AddGroup.
        /// </summary>
        public UnionGroup InsertGroup(int index)
        {
            if (index < 0 || index > Items.Count)
                throw new ArgumentOutOfRangeException("index", index, "List index out of bounds.");

            if (QueryBuilder.Query == this)
            {
                if (!QueryBuilder.SyntaxProvider.IsSupportBracketsInUnions())
                    throw new QueryBuilderException(Helpers.Localizer.GetString("strDialectDontSupportUnionsBrackets",
                        Helpers.strDialectDontSupportUnionsBrackets));
            }
            else
            {
                if (!QueryBuilder.SyntaxProvider.IsSupportSubQueryBracketsInUnions())
                    throw new QueryBuilderException(Helpers.Localizer.GetString("strDialectDontSupportUnionsBracketsInSubQuery",
                        Helpers.strDialectDontSupportUnionsBracketsInSubQuery));
            }
            BeginUpdate();
            UnionGroup ret;
            try
            {
                ret = AddGroup();
                ret.ParentQuery = this;
                Move(Items.IndexOf(ret), index);
                if (ret.CanCreateControls())
                    ret.CreateControls();
            }
            finally
            {
                EndUpdate();
            }
            return ret;
        }

        /// <summary>
        /// Reorders members and raises the SQL-changed notification, because member order is the
        /// order of the union in the result.
        /// </summary>
        public void Move(int curIndex, int newIndex)
        {
            Helpers.IListMove(Items, curIndex, newIndex);
            NotifySQLUpdated();
        }

        /// <summary>
        /// Removes the entry at index without disposing the member and without the notification
        /// that Move raises.
        /// </summary>
        public void Delete(int index)
        {
            Items.RemoveAt(index);
        }

        /// <summary>
        /// Returns the former index, or -1 when item is not a member, in which case nothing
        /// changes; the member is not disposed.
        /// </summary>
        public int Remove(QueryBase item)
        {
            int i = Items.IndexOf(item);
            if (i != -1)
                Items.RemoveAt(i);
            return i;
        }

        /// <summary>
        /// Navbar layout is suspended around the disposal so the bracket and operator controls of
        /// many members are not laid out one by one; the same condition guards ResumeLayout.
        /// Members are disposed from last to first inside an update block before the list is
        /// emptied.
        /// </summary>
        public void Clear()
        {
            if (RootQuery != null && RootQuery.ControlsCreated && RootQuery.QueryPage.UnionNavBar != null)
                RootQuery.QueryPage.UnionNavBar.SuspendLayout();
            try
            {
                BeginUpdate();
                try
                {
                    for (int i = Count - 1; i >= 0; i--)
                    {
                        Items[i].Dispose();
                    }
                    Items.Clear();
                }
                finally
                {
                    EndUpdate();
                }
            }
            finally
            {
                if (RootQuery != null && RootQuery.ControlsCreated && RootQuery.QueryPage.UnionNavBar != null)
                    RootQuery.QueryPage.UnionNavBar.ResumeLayout();
            }
        }

        /// <summary>
        /// A group has no data sources of its own, so it only forwards the request to its parent; a
        /// group without a parent adds nothing to l.
        /// </summary>
        public override void GetDatasourcesBottomUp(ArrayList l)
        {
            if (ParentQuery != null)
                ParentQuery.GetDatasourcesBottomUp(l);
        }

        /// <summary>
        /// Rebuilds the builder's shared menu. Move backward pulls in the preceding sibling and is
        /// enabled only when one exists. Move forward hands out the first member and needs at least
        /// one. A separator and an always-enabled Remove brackets item follow.
        /// </summary>
        public ContextMenu LeftBracketPopupMenu()
        {
            QueryBuilder.PopupMenuClear();
            bool enabled = (ParentQuery.IndexOf(this) > 0);
            QueryBuilder.PopupMenuAddItem(null, Helpers.Localizer.GetString("strMoveBackward",
                Helpers.strMoveBackward), MoveLeftForwardEvent, false, false, enabled, null);
            enabled = (Count > 0);
            QueryBuilder.PopupMenuAddItem(null, Helpers.Localizer.GetString("strMoveForward",
                Helpers.strMoveForward), MoveLeftBackwardEvent, false, false, enabled, null);
            QueryBuilder.PopupMenuAddItem(null, "-", null, false, false, true, null);
            QueryBuilder.PopupMenuAddItem(null, Helpers.Localizer.GetString("strRemoveBrackets",
                Helpers.strRemoveBrackets), RemoveBracketsEvent, false, false, true, null);
            QueryBuilder.PopupMenuCompleted();
            return QueryBuilder.PopupMenu;
        }

        /// <summary>
        /// Mirror of the left menu for the right bracket: Move backward hands out the last member
        /// when there is one, and Move forward pulls in the next sibling when the group is not
        /// last.
        /// </summary>
        public ContextMenu RightBracketPopupMenu()
        {
            QueryBuilder.PopupMenuClear();
            bool enabled = (Count > 0);
            QueryBuilder.PopupMenuAddItem(null, Helpers.Localizer.GetString("strMoveBackward",
                Helpers.strMoveBackward), MoveRightForwardEvent, false, false, enabled, null);
            enabled = (ParentQuery.IndexOf(this) < ParentQuery.Count - 1);
            QueryBuilder.PopupMenuAddItem(null, Helpers.Localizer.GetString("strMoveForward",
                Helpers.strMoveForward), MoveRightBackwardEvent, false, false, enabled, null);
            QueryBuilder.PopupMenuAddItem(null, "-", null, false, false, true, null);
            QueryBuilder.PopupMenuAddItem(null, Helpers.Localizer.GetString("strRemoveBrackets",
                Helpers.strRemoveBrackets), RemoveBracketsEvent, false, false, true, null);
            QueryBuilder.PopupMenuCompleted();
            return QueryBuilder.PopupMenu;
        }

        /// <summary>
        /// The group body itself offers only Remove brackets.
        /// </summary>
        public override ContextMenu GetPopupMenu()
        {
            QueryBuilder.PopupMenuClear();
            QueryBuilder.PopupMenuAddItem(null, Helpers.Localizer.GetString("strRemoveBrackets",
                Helpers.strRemoveBrackets), RemoveBracketsEvent, false, false, true, null);
            QueryBuilder.PopupMenuCompleted();
            return QueryBuilder.PopupMenu;
        }

        /// <summary>
        /// Builds one child per member of subQuery in order, choosing the child type from the node
        /// type; members of any other type are skipped.
        /// </summary>
        public void LoadFromAST(SQLSubQueryExpressions subQuery)
        {
            base.LoadFromAST(subQuery);
            AstUnionGroup = subQuery;
            BeginUpdate();
            try
            {
                for (int i = 0; i < subQuery.Count; i++)
                {
                    if (subQuery[i] is SQLSubQuerySelectExpression)
                        AddAST((SQLSubQuerySelectExpression)subQuery[i]);
                    else if (subQuery[i] is SQLSubQueryExpressions)
                        AddGroupAST((SQLSubQueryExpressions)subQuery[i]);
                }
                // Members are extracted from the back so the indices of those still to be removed
                // stay valid. This leaves AstUnionGroup without the old members, so
                // CreateResultAST starts from an empty node.
                for (int i = subQuery.Count - 1; i >= 0; i--)
                    subQuery.Extract(subQuery[i]);
                NotifySQLUpdated();
            }
            finally
            {
                EndUpdate();
            }
        }
    }
}
