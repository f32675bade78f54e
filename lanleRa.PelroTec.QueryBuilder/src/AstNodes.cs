/*
 * Manages a tree of owners of Windows Forms controls, each able to build and cache a SQL syntax
 * tree and to batch SQL-change notifications. Each owner sits in two hierarchies. The
 * Owner/Children tree is used for creating, destroying, disposing and refreshing controls. The
 * UpdateParent/update-children chain is used for nested BeginUpdate/EndUpdate batches, whose
 * counters must stay balanced. When the outermost batch ends, each marked owner runs its update
 * hooks, drops its cached AST and notifies its Owner. QueryBase adds membership in a union group
 * and reorders queries within it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Microsoft.Win32;
using System.Drawing.Design;

namespace lanleRa.PelroTec.QueryBuilder
{
    /// <summary>
    /// Context object handed to the AST when subqueries are moved into proxies; it carries the
    /// owner that collects them, the root node being scanned and the query builder.
    /// </summary>
    internal class InternalSubqueriesLoader
    {
        public ControlOwner     Loader;
        public AstNode          RootNode;
        public QueryBuilder     QueryBuilder;
    }
    
    /// <summary>
    /// Keeps this component out of the designer toolbox.
    /// </summary>
    [ToolboxItem(false)]
    public class ControlOwner : Component
    {
        private BaseSQLContext      fSQLContext;
        private Component           fAcOwner;
        /// <summary>
        /// Owner-tree children, filled by the child's constructor through RegisterChild and emptied
        /// by the child's Dispose through UnregisterChild.
        /// </summary>
        internal readonly List<ControlOwner> Children;
        private QueryBuilder        fQueryBuilder;
        private AstNode             fResultAST;

        private bool                fControlsCreated;
        /// <summary>
        /// One slot per control index; sized to ControlsCount when controls are created and cleared
        /// when they are destroyed.
        /// </summary>
        internal readonly List<Control>      Controls;
        
        public Component Owner { get { return fAcOwner; } set { fAcOwner = value; } }

        public QueryBuilder QueryBuilder { get { return fQueryBuilder; } }
        
        public BaseSQLContext   SQLContext { get { return fSQLContext; } }

        public int ChildrenCount { get { return Children.Count; } }
        
        public bool ControlsCreated { get { return fControlsCreated; } }
        
        public int ControlsCount { get { return GetControlsCount(); } }

        private ControlOwner fUpdateParent;
        public ControlOwner UpdateParent { get { return fUpdateParent; } set { SetUpdateParent(value); } }

        /// <summary>
        /// Nesting depth of public BeginUpdate calls; only the 0-to-1 and 1-to-0 transitions reach
        /// the update-parent chain.
        /// </summary>
        private int                 fUserSQLUpdating;
        /// <summary>
        /// Update children whose internal batch depth follows this owner's; duplicates are refused
        /// by RegisterUpdateChild.
        /// </summary>
        private ArrayList           fUpdateChildren;
        /// <summary>
        /// Number of BeginUpdateParent calls currently passing through this owner; SetUpdateParent
        /// replays this many on a new parent.
        /// </summary>
        private int                 fParentSQLUpdating;
        /// <summary>
        /// Open internal batches that this owner imposes on its update children; it drops in
        /// EndUpdateInternal before the notification loop runs.
        /// </summary>
        private int                 fChildUpdating;
        /// <summary>
        /// Internal batch depth; IsUpdating is true while it is above zero, and the notification
        /// loop runs only when it is 1.
        /// </summary>
        private int                 fSQLUpdating;
        /// <summary>
        /// Set by NotifySQLUpdated and consumed when the outermost internal batch ends.
        /// </summary>
        private bool                fSQLUpdated;
        
        /// <summary>
        /// SubSelectStatementProxy entries owned here, searched by their root node.
        /// </summary>
        internal ArrayList          fOwnedSubQueries;

        
        public bool IsUpdating { get { return GetIsUpdating(); } }


        
        /// <summary>
        /// Registers with the owner's Children before any field is set up, so the owner already
        /// lists this child by the time the constructor finishes. queryBuilder must be non-null
        /// because its SQLContext is read at once.
        /// </summary>
        public ControlOwner(ControlOwner AOwner, ControlOwner AUpdateParent, QueryBuilder queryBuilder)
            : base()
        {
            fAcOwner = AOwner;
            if (fAcOwner != null)
                ((ControlOwner)fAcOwner).RegisterChild(this);
            fResultAST = null;
            
            Children = new List<ControlOwner>();
            Controls = new List<Control>();
            
            fQueryBuilder = queryBuilder;
            fSQLContext = this.QueryBuilder.SQLContext;
            
            fOwnedSubQueries = new ArrayList();
            // Must exist before UpdateParent is assigned, since a parent may later call into this
            // list. fUpdateParent is nulled first so the setter sees a change and registers with
            // the new parent while fParentSQLUpdating is still 0.
            fUpdateChildren = new ArrayList();
            fUpdateParent = null;
            UpdateParent = AUpdateParent;
            fIsDisposing = false;
        }

        private bool fIsDisposing;
        internal bool IsDisposing { get { return fIsDisposing; } }

        /// <summary>
        /// fIsDisposing is raised first so DoUpdateContolParams and DoAfterUpdated stop propagating
        /// while the subtree is torn down.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            fIsDisposing = true;

            if (ControlsCreated)
                DestroyControls();
            // Goes in reverse because each child's Dispose removes it from Children through
            // UnregisterChild.
            for (int i = Children.Count - 1; i >= 0; i--)
                Children[i].Dispose();
            fOwnedSubQueries.Clear();
            Children.Clear();
            // Goes through SetUpdateParent, which unregisters from the update parent and releases
            // any batches this owner still holds there.
            UpdateParent = null;
            DestroyCachedResultASTs();
            if ((Owner != null) && (Owner is ControlOwner))
                ((ControlOwner)Owner).UnregisterChild(this);
            fAcOwner = null;
            
            base.Dispose(disposing);
        }
        
        private bool RegisterChild(ControlOwner AChild)
        {
            Children.Add(AChild);
            return IsUpdating;
        }
        
        private void UnregisterChild(ControlOwner AChild)
        {
            Children.Remove(AChild);
        }

        /// <summary>
        /// Returns null for an index at or past the end of Controls.
        /// </summary>
        private Control GetControl(int index)
        {
            if (Controls.Count > index) return Controls[index];
            else return null;
        }
        
        /// <summary>
        /// Builds the AST lazily and caches it until DestroyCachedResultASTs disposes it after an
        /// update batch. With the base CreateResultAST, the result stays null and is rebuilt on
        /// each call.
        /// </summary>
        private AstNode GetOrGenerateResultAST()
        {
            if (fResultAST == null) 
                fResultAST = CreateResultAST();
            return fResultAST;
        }
        
        protected AstNode ResultASTInternal { get { return GetResultASTInternal(); } }

        public AstNode ResultAST { get { return GetResultAST(); } }
        
        private AstNode GetResultASTInternal()
        {
            return GetOrGenerateResultAST();
        }
        
        /// <summary>
        /// Hands out a clone so callers never hold the cached tree, which is disposed when the
        /// cache is invalidated.
        /// </summary>
        private AstNode GetResultAST()
        {
            AstNode res = ResultASTInternal;
            if (res != null) 
                res = (AstNode)res.Clone(SQLContext);
            return res;
        }
        
        
        /// <summary>
        /// Uses the cached tree directly and returns an empty string when no AST can be built.
        /// </summary>
        public string GetResultSQL(SQLBuilder ABuilder)
        {
            string res;
            AstNode r = GetOrGenerateResultAST();
            if (r != null) 
                res = r.SimpleSQL(ABuilder);
            else 
                res = "";
            return res;
        }
        
        private bool GetIsUpdating()
        {
            return fSQLUpdating > 0;
        }
        
        /// <summary>
        /// Climbs to the top of the update-parent chain and counts the call at every level on the
        /// way. Only the topmost owner opens the internal batch, which then spreads down to every
        /// update child.
        /// </summary>
        private void BeginUpdateParent()
        {
            fParentSQLUpdating++;
            if (UpdateParent != null)
                UpdateParent.BeginUpdateParent();
            else
                BeginUpdateInternal();
        }
        
        private void EndUpdateParent()
        {
            fParentSQLUpdating--;
            if (UpdateParent != null)
                UpdateParent.EndUpdateParent();
            else
                EndUpdateInternal();
        }
        
        /// <summary>
        /// Example: a root R with one update child C. C.BeginUpdate makes C.fParentSQLUpdating 1,
        /// then R.fParentSQLUpdating 1, then R.fSQLUpdating and R.fChildUpdating 1, then
        /// C.fSQLUpdating and C.fChildUpdating 1.
        /// </summary>
        private void BeginUpdateInternal()
        {
            fSQLUpdating++;
            fChildUpdating++;
            for (int i = 0; i < fUpdateChildren.Count; i++)
                ((ControlOwner)fUpdateChildren[i]).BeginUpdateInternal();
        }
        
        private void EndUpdateInternal()
        {
            try
            {
                // Update children end first and in reverse order, so their own notifications,
                // which may set this owner's fSQLUpdated, are in place before this owner checks
                // the flag.
                for (int i = fUpdateChildren.Count - 1; i >= 0; i--)
                    ((ControlOwner)fUpdateChildren[i]).EndUpdateInternal();
                fChildUpdating--;
                // Notifications are processed only at the outermost depth. The loop repeats
                // whenever DoSQLUpdated or DoAfterUpdated marks this owner again.
                if ((fSQLUpdating == 1) && (fSQLUpdated))
                {
                    do
                    {
                        try
                        {
                            DoSQLUpdated();
                        }
                        finally
                        {
                            // The flag is cleared even if DoSQLUpdated throws, so a failing hook
                            // cannot loop forever.
                            fSQLUpdated = false;
                        }
                        DestroyCachedResultASTs();
                        DoAfterUpdated();
                    }
                    while (fSQLUpdated);
                }
            }
            finally
            {
                // Decremented last and in a finally block, so IsUpdating stays true while the
                // hooks run and the depth stays balanced on exceptions.
                fSQLUpdating--;
            }
        }
        
        protected virtual Component CalcAcOwnerFromOwner(Component AOwner)
        {
            return AOwner;
        }
        
        internal void DestroyCachedResultASTs()
        {
            if (fResultAST != null)
            {
                fResultAST.Dispose();
            }
            fResultAST = null;
        }
        
        protected virtual AstNode CreateResultAST()
        {
            return null;
        }
        
        /// <summary>
        /// Controls may be built only under an owner that is a ControlOwner whose own controls
        /// already exist.
        /// </summary>
        public virtual bool CanCreateControls()
        {
            return (Owner != null) && (Owner is ControlOwner) && ((ControlOwner)Owner).ControlsCreated;
        }
        
        protected virtual Control CreateControlInternal(int i)
        {
            return null;
        }
        
        protected virtual void SaveControlParams(int i) { }
        protected virtual void RestoreControlParams(int i) { }
        protected virtual void UpdateContolParams(int i) { }
        
        protected virtual bool MakeVisible(int i)
        {
            return true;
        }
        
        /// <summary>
        /// Each slot is created, given back its saved parameters and shown if MakeVisible allows.
        /// The flag is set before the children run, so a child checking CanCreateControls sees this
        /// owner as ready.
        /// </summary>
        protected void DoCreateControls()
        {
            Helpers.IListSetSize(Controls, ControlsCount, false);
            for (int i = 0; i < ControlsCount; i++)
            {
                Controls[i] = CreateControlInternal(i);
                RestoreControlParams(i);
                if (MakeVisible(i)) Controls[i].Visible = true;
            }
            fControlsCreated = true;
            foreach (ControlOwner child in Children)
                child.CreateControls();
        }
        
        /// <summary>
        /// Children are torn down first. The flag is cleared in a finally block even if a child
        /// fails.
        /// </summary>
        protected void DoDestroyControls()
        {
            try
            {
                for (int i = Children.Count - 1; i >= 0; i--)
                    Children[i].DestroyControls();
            }
            finally
            {
                fControlsCreated = false;
            }
            if (ControlsCount > 0)
            {
                // Controls are not disposed here: parameters are saved for a later
                // RestoreControlParams, and each control is hidden and queued on
                // Helpers.ControlsToDestroy.
                for (int i = ControlsCount - 1; i >= 0; i--)
                    if (Controls[i] != null)
                    {
                        SaveControlParams(i);
                        Controls[i].Hide();
                        Helpers.ControlsToDestroy.Add(Controls[i]);
                        Controls[i] = null;
                    }
            }
            Controls.Clear();
        }
        
        /// <summary>
        /// Refreshes parameters of existing controls down the owner tree; skipped while disposing
        /// or when no controls exist.
        /// </summary>
        public void DoUpdateContolParams()
        {
            if ((!IsDisposing) && (ControlsCreated))
            {
                if (ControlsCount > 0)
                    for (int i = 0; i < ControlsCount; i++)
                        if (Controls[i] != null)
                            UpdateContolParams(i);
                foreach (ControlOwner child in Children)
                    child.DoUpdateContolParams();
            }
        }
        
        protected virtual int GetControlsCount()
        {
            return 0;
        }
        
        protected void RegisterUpdateChild(ControlOwner AChild)
        {
            if (fUpdateChildren.IndexOf(AChild) == -1)
                fUpdateChildren.Add(AChild);
        }
        
        protected void UnregisterUpdateChild(ControlOwner AChild)
        {
            fUpdateChildren.Remove(AChild);
        }
        
        protected virtual void DoSQLUpdated()
        {
        }
        
        /// <summary>
        /// Notifies the Owner rather than the UpdateParent, so changes reach the control tree even
        /// when batching follows a different chain.
        /// </summary>
        protected virtual void DoAfterUpdated()
        {
            if ((!IsDisposing) && (Owner != null) && (Owner is ControlOwner))
                ((ControlOwner)Owner).NotifySQLUpdated();
        }
        
        /// <summary>
        /// Does nothing for a null AST; otherwise passes this owner, the AST root and the builder
        /// as context to the AST's recursive proxy move with SubSelectStatementProxy as the target
        /// type.
        /// </summary>
        protected virtual void LoadSubQueries(AstNode ast)
        {
            if (ast != null)
            {
                InternalSubqueriesLoader loader = new InternalSubqueriesLoader();
                loader.Loader = this;
                loader.RootNode = ast;
                loader.QueryBuilder = this.QueryBuilder;
                ast.MoveSubQueryInProxyRecursive(loader, typeof(SubSelectStatementProxy));
            }
        }

        /// <summary>
        /// Matches by reference to the root node and appends to l without clearing it.
        /// </summary>
        internal void GetSubqueriesByRootNode(AstNode RootNode, ArrayList l)
        {
            foreach ( SubSelectStatementProxy p in fOwnedSubQueries )
            {
                if (p.fRootNode == RootNode)
                    l.Add(p);
            }
        }

        protected int GetSubqueriesByRootNodeCount(AstNode RootNode)
        {
            int c = 0;
            foreach ( SubSelectStatementProxy p in fOwnedSubQueries )
            {
                if (p.fRootNode == RootNode)
                    c += 1;
            }
            
            return c;
        }
        
        /// <summary>
        /// Each menu item shows a shortened SQL text of its regenerated subquery and carries the
        /// proxy as its data for EditSubquery.
        /// </summary>
        protected void ShowSubQueriesPopup(Point APos, ArrayList ASubQueries)
        {
            QueryBuilder.PopupMenuClear();
            foreach (SubSelectStatementProxy p in ASubQueries)
            {
                AstNode node = p.GenerateASTTree(SQLContext);
                QueryBuilder.PopupMenuAddItem(null, Helpers.ShortQuery(node.SimpleSQL(SQLContext.SQLBuilderExpression)), new EventHandler(EditSubquery), false, false, true, p);
            }
            QueryBuilder.PopupMenuCompleted();
            QueryBuilder.PopupMenuPopup(QueryBuilder, this, APos);
        }
        
        
        /// <summary>
        /// Makes the subquery behind the clicked proxy the builder's active subquery.
        /// </summary>
        protected void EditSubquery(object Sender, EventArgs e)
        {
            if (Sender is MenuItem) 
                QueryBuilder.ActiveSubQuery = ((SubSelectStatementProxy)((CustomMenuItem)Sender).Data).fSubQuery;
        }
        
        internal void OnEditPropsEvent(object sender, EventArgs e)
        {
            EditProps(FormStartPosition.CenterParent);
        }

        internal virtual void RemoveEvent(object sender, EventArgs e)
        {
            Dispose();
        }

        
        protected virtual void GetASTChildren(ArrayList l)
        {
        }

        /// <summary>
        /// Collects AST children depth-first, this owner before its owner-tree children.
        /// </summary>
        protected void GetASTChildrenForSubtree(ArrayList l)
        {
            GetASTChildren(l);
            foreach (ControlOwner child in Children)
                child.GetASTChildrenForSubtree(l);
        }
        
        protected virtual bool NotifyDatasourceDestroyingInternal(DataSource ADatasource)
        {
            return false;
        }
        
        /// <summary>
        /// Runs inside a batch so every change is announced once at the end. If this owner does not
        /// claim the data source, each child that does claim it is disposed, in reverse order
        /// because disposal removes it from Children. The result tells the caller whether to
        /// dispose this owner.
        /// </summary>
        public bool NotifyDatasourceDestroying(DataSource ADatasource)
        {
            BeginUpdate();
            bool res;
            try
            {
                res = NotifyDatasourceDestroyingInternal(ADatasource);
                if (!res)
                    for (int i = Children.Count - 1; i >= 0; i--)
                        if (Children[i].NotifyDatasourceDestroying(ADatasource))
                            Children[i].Dispose();
            }
            finally
            {
                EndUpdate();
            }
            return res;
        }
        
        public virtual void CreateControls()
        {
            if (!ControlsCreated) DoCreateControls();
        }

        public virtual void DestroyControls()
        {
            if (ControlsCreated) DoDestroyControls();
        }
        
        /// <summary>
        /// Nested calls only count; the first call opens a batch at the top of the update-parent
        /// chain.
        /// </summary>
        public void BeginUpdate()
        {
            fUserSQLUpdating++;
            if (fUserSQLUpdating == 1) 
                BeginUpdateParent();
        }
        
        public void EndUpdate()
        {
            fUserSQLUpdating--;
            if (fUserSQLUpdating == 0)  
                EndUpdateParent();
        }
            
        /// <summary>
        /// Outside a batch it opens a short one, so the flag is processed immediately at EndUpdate.
        /// Inside a batch the work waits for the outermost end. The flag is also raised on every
        /// update ancestor.
        /// </summary>
        public void NotifySQLUpdated()
        {
            bool b = !IsUpdating;
            if (b) BeginUpdate();
            try
            {
                fSQLUpdated = true;
                if (UpdateParent != null)
                    UpdateParent.NotifySQLUpdated();
            }
            finally
            {
                if (b) EndUpdate();
            }
        }

        /// <summary>
        /// Does nothing unless the syntax provider supplies a form type; that type must derive from
        /// BasePropertiesForm. A successful edit is announced inside a batch and processed when the
        /// batch closes.
        /// </summary>
        public virtual void EditProps(FormStartPosition Position)
        {
            if (SQLContext.SyntaxProvider != null)
            {
                Type t = SQLContext.SyntaxProvider.GetEditPropsFormClass(this);
                if (t != null)
                {
                    using (BasePropertiesForm f = (BasePropertiesForm)Activator.CreateInstance(t))
                    {
                        f.StartPosition = Position;
                        BeginUpdate();
                        try
                        {
                            if (f.Edit(this, SQLContext)) NotifySQLUpdated();
                        }
                        finally
                        {
                            EndUpdate();
                        }
                    }
                }
            }
        }

        public virtual ContextMenu GetPopupMenu()
        {
            return null;
        }

        protected ControlOwner InitUpdatingParentFromOwner(Component AOwner)
        {
            if (AOwner is ControlOwner)
                return (ControlOwner)AOwner;
            else
                return null;
        }
        
        /// <summary>
        /// Walks up the Owner chain from the candidate until it reaches this owner's Owner or
        /// leaves ControlOwner instances. When this owner's Owner is null, the walk ends at null
        /// and the result is true.
        /// </summary>
        private bool IsUpdateParentUnderOwnerControl(ControlOwner AUpdateParent)
        {
            Component UpdOwner = AUpdateParent;
            while ((UpdOwner != this.Owner) && (UpdOwner is ControlOwner)) UpdOwner = ((ControlOwner)UpdOwner).Owner;
            return UpdOwner == this.Owner;
        }
        
        /// <summary>
        /// Moving to another update parent must keep begin/end counts balanced on both chains. Each
        /// BeginUpdateParent this owner still holds (fParentSQLUpdating) is replayed on the new
        /// parent and released on the old one. fSQLUpdating is then raised or lowered to match the
        /// new parent's fChildUpdating, or without a new parent lowered to its own held batches.
        /// </summary>
        private void SetUpdateParent(ControlOwner Value)
        {
            // Both chains are adjusted before fUpdateParent changes, because EndUpdateInternal and
            // the counters read the old links.
            if (fUpdateParent != Value)
            {
                if (fUpdateParent != null)
                    fUpdateParent.UnregisterUpdateChild(this);
                ControlOwner oldUpdateParent = fUpdateParent;
                ControlOwner newUpdateParent = Value;
                for (int i = 0; i < fParentSQLUpdating; i++)
                {
                    if (newUpdateParent != null)
                        newUpdateParent.BeginUpdateParent();
                    if (oldUpdateParent != null)
                        oldUpdateParent.EndUpdateParent();
                }
                // Example: if the new parent has fChildUpdating 2 and this owner has fSQLUpdating
                // 0, two internal batches are opened here.
                if (newUpdateParent != null)
                    for (int i = fSQLUpdating; i < newUpdateParent.fChildUpdating; i++)
                        BeginUpdateInternal();
                if (oldUpdateParent != null)
                {
                    // Without a new parent, only the batches this owner opened itself through the
                    // old chain are kept.
                    int target = (newUpdateParent != null) ? newUpdateParent.fChildUpdating : fParentSQLUpdating;
                    while (fSQLUpdating > target)
                        EndUpdateInternal();
                }

                fUpdateParent = Value;
                if (fUpdateParent != null)
                    fUpdateParent.RegisterUpdateChild(this);
            }
        }

        /// <summary>
        /// Also marks every update child, and through them their update children, before flagging
        /// the ancestors.
        /// </summary>
        public void NotifySQLUpdatedRecursive()
        {
            bool b = !IsUpdating;
            if (b) BeginUpdate();
            try
            {
                fSQLUpdated = true;
                for (int i = 0; i < fUpdateChildren.Count; i++)
                    ((ControlOwner)fUpdateChildren[i]).NotifySQLUpdatedRecursive();
                if (UpdateParent != null)
                    UpdateParent.NotifySQLUpdated();
            }
            finally
            {
                if (b) EndUpdate();
            }
        }
        
        /// <summary>
        /// Forwards to the owner; at an owner with no Owner the gathering stops and the lists are
        /// left as they are.
        /// </summary>
        public virtual void GatherPrepareAndFixupContext(ArrayList ACTEList, ArrayList AFromSourceList, bool AInclParentQueryFromSources)
        {
            if (fAcOwner != null)
                ((ControlOwner)fAcOwner).GatherPrepareAndFixupContext(ACTEList, AFromSourceList, AInclParentQueryFromSources);
        }

        /// <summary>
        /// Spreads down the owner tree only; the base does nothing else at each level.
        /// </summary>
        internal virtual void LanguageChanged()
        {
            foreach(ControlOwner p in Children)
                p.LanguageChanged();
        }

    }

    /// <summary>
    /// Query participating in a union group; its owner also serves as its initial update parent.
    /// </summary>
    public abstract class QueryBase : ControlOwner
    {
        /// <summary>
        /// The union group this query is listed in; assigning it also moves the update parent to
        /// that group.
        /// </summary>
        private UnionGroup          fParentQuery;
        private SubQuery            fRootQuery;
        internal SQLSubQueryExpression astQueryBase;

        public SubQuery RootQuery { get { return fRootQuery; } }

        public UnionGroup ParentQuery { get { return fParentQuery; } set { SetParentQuery(value); } }
        
        abstract internal UnionOperator  GetUnionOperator();
        internal UnionOperator           UnionOperator { get { return GetUnionOperator(); } }
        
        /// <summary>
        /// RootQuery is resolved once here from the owner chain, so a later owner change does not
        /// update it.
        /// </summary>
        public QueryBase(ControlOwner owner, QueryBuilder qb) :
            base(owner, owner, qb)
        {
            fRootQuery = GetRootQuery();
        }
        
        protected override void Dispose(bool disposing)
        {
            // Leaves the union group first, which removes it from the group's items and notifies
            // the group, before its AST is disposed.
            ParentQuery = null;
            if ((astQueryBase != null) && (astQueryBase.IsAlive()))
            {
                astQueryBase.Dispose();
            }
            
            base.Dispose(disposing);
        }

        /// <summary>
        /// q is first attached to this group, which appends it if it belonged elsewhere. It is then
        /// moved into the slot just ahead of this query.
        /// </summary>
        internal int InsertBefore(QueryBase q)
        {
            q.ParentQuery = ParentQuery;
            // Assigning ParentQuery above appends q when it came from another group, so it sits
            // after this query in that case.
            int iSrc = ParentQuery.Items.IndexOf(q);
            int iTarg = ParentQuery.Items.IndexOf(this);
            int result = iTarg;
            // Example: items [A,B,C], this is C and q is A, giving iSrc 0 and iTarg 2. Removing A
            // shifts C left, so the target becomes 1 and the result is [B,A,C].
            if (iSrc < iTarg)
                result--;
            Helpers.IListMove(ParentQuery.Items, iSrc, result);
            NotifySQLUpdated();
            if (RootQuery.QueryPage != null)
                RootQuery.QueryPage.UnionNavBar.ReAlign();
            return result;
        }
        
        internal int InsertAfter(QueryBase q)
        {
            int iTarg, iSrc;
            int more;
            // more is 1 when q joins from another group, which appends it at the end. Example:
            // [A,B] with this A gives target index 1.
            if (q.ParentQuery == this.ParentQuery)
                more = 0;
            else
            {
                more = 1;
                q.ParentQuery = this.ParentQuery;
            }
            iTarg = this.ParentQuery.Items.IndexOf(this);
            iSrc = this.ParentQuery.Items.IndexOf(q);
            int result = iTarg + more;
            Helpers.IListMove(this.ParentQuery.Items, iSrc, result);
            NotifySQLUpdated();
            if (RootQuery.QueryPage != null)
                RootQuery.QueryPage.UnionNavBar.ReAlign();
            return result;
        }
        
        /// <summary>
        /// The operator is shown only for a query with an AST that is not the first item of its
        /// group, and then mirrors the AST's operator and ALL flag.
        /// </summary>
        internal void UpdateUnionOperator()
        {
            if (this.UnionOperator == null) return;
            this.UnionOperator.Visible = ((astQueryBase != null) && (ParentQuery != null) && (ParentQuery.Items.IndexOf(this) > 0));
            if (this.UnionOperator.Visible)
            {
                this.UnionOperator.Operator = astQueryBase.UnionOperator;
                this.UnionOperator.All = astQueryBase.All;
            }
        }
        
        protected override void GetASTChildren(ArrayList l)
        {
            base.GetASTChildren(l);
            if (astQueryBase != null) l.Add(astQueryBase);
        }

        /// <summary>
        /// Compares the menu text with the current operator case-insensitively. A trailing " ALL"
        /// is split off, so "UNION ALL" becomes operator "UNION" with All true. The control is
        /// refreshed only if it exists.
        /// </summary>
        internal void SetUnionOperatorEvent(object Sender, EventArgs e)
        {
            bool a;
            string oldOperator = astQueryBase.GetSimpleUnionOperator(SQLContext.SQLBuilderExpression).ToUpper();
            if (Sender is MenuItem)
            {
                string operatorText = ((MenuItem)Sender).Text;
                string newOperator = operatorText.ToUpper();
                if (newOperator != oldOperator)
                {
                    a = (newOperator.IndexOf(" ALL") > 0);
                    if (a)
                        operatorText = operatorText.Substring(0, operatorText.Length - 4);
                    BeginUpdate();
                    try
                    {
                        astQueryBase.UnionOperator = operatorText;
                        astQueryBase.All = a;
                        NotifySQLUpdated();
                        if (ControlsCreated)
                        {
                            this.UnionOperator.Operator = astQueryBase.UnionOperator;
                            this.UnionOperator.All = astQueryBase.All;
                            this.UnionOperator.UpdateContent();
                        }
                    }
                    finally
                    {
                        EndUpdate();
                    }
                }
            }
        }
        
        /// <summary>
        /// A SubQuery is its own root; otherwise the root is inherited from a QueryBase owner, and
        /// it is null in any other case.
        /// </summary>
        private SubQuery GetRootQuery()
        {
            if (this is SubQuery)
                return (SubQuery)this;
            else if (Owner is QueryBase)
                return ((QueryBase)Owner).RootQuery;
            else
                return null;
        }
        
        /// <summary>
        /// Takes ownership of the new AST and disposes the one held before.
        /// </summary>
        public virtual void LoadFromAST(SQLSubQueryExpression astQuery)
        {
            if (astQueryBase != null) 
                astQueryBase.Dispose();
            astQueryBase = astQuery;
            if (ControlsCreated) UpdateUnionOperator();
        }
        
        /// <summary>
        /// Leaving a group removes this query and notifies the group unless the group is disposing.
        /// Joining appends at the end, notifies the new group and realigns the navigation bar.
        /// Union order is refreshed on the root query in both cases.
        /// </summary>
        private void SetParentQuery(UnionGroup Value)
        {
            if (fParentQuery != Value)
            {
                if (fParentQuery != null)
                {
                    if (fParentQuery.Items != null)
                        fParentQuery.Items.Remove(this);
                    if (!fParentQuery.IsDisposing) fParentQuery.NotifySQLUpdated();
                }
                fParentQuery = Value;
                base.UpdateParent = Value;
                if (fParentQuery != null)
                {
                    fParentQuery.Items.Add(this);
                    fParentQuery.NotifySQLUpdated();
                    if (RootQuery.QueryPage != null)
                        RootQuery.QueryPage.UnionNavBar.ReAlign();
                }
                RootQuery.UpdateUnionSubQueriesOrder();
            }
        }

        /// <summary>
        /// The base adds nothing to l.
        /// </summary>
        public virtual void GetDatasourcesBottomUp(ArrayList l)
        {
        }
    }
   
}
