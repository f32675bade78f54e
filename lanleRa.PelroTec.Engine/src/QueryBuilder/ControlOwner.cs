/*
 * Base for query designer elements that belong to two trees at once. The ownership tree (Owner and
 * Children) drives control creation, disposal, parameter refresh and change bubbling, while the
 * update tree (UpdateParent and _updateChildren) batches SQL change notifications. BeginUpdate on
 * any node climbs the update tree to its root, which then raises the updating depth of every node
 * below it. The matching EndUpdate unwinds children first and, at the outermost level, runs each
 * flagged node's change handling: DoSQLUpdated, dropping the cached result AST, DoAfterUpdated and
 * AfterUpdated. The result AST is built lazily by CreateResultAST and rendered as SQL on request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    [ToolboxItem(false)]
    public class ControlOwner : System.ComponentModel.Component
    {
        /// <summary>
        /// Destroying fires at the start of Dispose, while children, controls and references are
        /// still in place; AfterUpdated fires after each pass of change handling in
        /// EndUpdateInternal.
        /// </summary>
        public event System.EventHandler Destroying;
        public event System.EventHandler AfterUpdated;

        private BaseSQLContext _sqlContext;
        private System.ComponentModel.Component _acOwner;
        private QueryBuilder _queryBuilder;

        /// <summary>
        /// Holds the cached result of CreateResultAST; null means it has not been built yet or was
        /// dropped after a change.
        /// </summary>
        private AstNode _resultAST;
        private bool _controlsCreated;
        /// <summary>
        /// The node whose update batch this one joins; null makes this node the root of its own
        /// update tree.
        /// </summary>
        private ControlOwner _updateParent;
        /// <summary>
        /// Counts the nesting of BeginUpdate calls made on this node; only the 0-to-1 and 1-to-0
        /// transitions reach the update tree.
        /// </summary>
        private int _userSQLUpdating;
        /// <summary>
        /// Counts the open update requests that passed through this node on their way to the update
        /// root; SetUpdateParent replays this many on a new parent.
        /// </summary>
        private int _parentSQLUpdating;
        /// <summary>
        /// Holds the depth pushed down from the update root; an attaching update child raises its
        /// own _sqlUpdating to this value.
        /// </summary>
        private int _childUpdating;
        /// <summary>
        /// IsUpdating is true while this is above zero, and change handling runs only when it is 1,
        /// the outermost level.
        /// </summary>
        private int _sqlUpdating;
        /// <summary>
        /// NotifySQLUpdated sets this flag, and the outermost EndUpdateInternal consumes it.
        /// </summary>
        private bool _sqlUpdated;
        private bool _isDisposing;

        /// <summary>
        /// Ownership children, added by their own constructor and removed when they are disposed.
        /// </summary>
        internal readonly List<ControlOwner> Children = new List<ControlOwner>();
        internal readonly List<Control> Controls = new List<Control>();

        /// <summary>
        /// Update-tree children, kept without duplicates; OwnedSubQueries holds
        /// SubSelectStatementProxy entries that are looked up by root node.
        /// </summary>
        private ArrayList _updateChildren = new ArrayList();
        internal ArrayList OwnedSubQueries = new ArrayList();

        public System.ComponentModel.Component Owner
        {
            get
            {
                return _acOwner;
            }
            // Only replaces the reference; unlike the constructor, it changes neither tree's child
            // lists.
            set
            {
                _acOwner = value;
            }
        }

        public QueryBuilder QueryBuilder
        {
            get
            {
                return _queryBuilder;
            }
        }

        public BaseSQLContext SQLContext
        {
            get
            {
                return _sqlContext;
            }
        }

        public int ChildrenCount
        {
            get
            {
                return Children.Count;
            }
        }

        public bool ControlsCreated
        {
            get
            {
                return _controlsCreated;
            }
        }

        /// <summary>
        /// Comes from the overridable GetControlsCount, which is 0 in the base, so a plain node
        /// creates no controls.
        /// </summary>
        public int ControlsCount
        {
            get
            {
                return GetControlsCount();
            }
        }

        public ControlOwner UpdateParent
        {
            get
            {
                return _updateParent;
            }
            set
            {
                SetUpdateParent(value);
            }
        }

        public bool IsUpdating
        {
            get
            {
                return GetIsUpdating();
            }
        }

        protected AstNode ResultASTInternal
        {
            get
            {
                return GetResultASTInternal();
            }

        }

        /// <summary>
        /// Returns the result of Clone on the cached tree rather than the cached node, which
        /// DestroyCachedResultASTs disposes after each change.
        /// </summary>
        public AstNode ResultAST
        {
            get
            {
                return GetResultAST();
            }
        }

        public bool IsDisposing
        {
            get
            {
                return _isDisposing;
            }
        }

        /// <summary>
        /// A non-null owner must be a ControlOwner, because it is cast to register this node in its
        /// Children. queryBuilder must not be null, since the SQL context is read from it. Setting
        /// UpdateParent through its setter applies any update already open on that parent to this
        /// node as well.
        /// </summary>
        public ControlOwner(ControlOwner owner, ControlOwner updateParent, QueryBuilder queryBuilder)
        {
            _acOwner = owner;
            if (_acOwner != null)
                ((ControlOwner)_acOwner).RegisterChild(this);
            _queryBuilder = queryBuilder;
            _sqlContext = queryBuilder.SQLContext;
            this.UpdateParent = updateParent;
        }

        /// <summary>
        /// Order matters here. _isDisposing is set first so DoAfterUpdated and DoUpdateContolParams
        /// skip work during teardown. Children are disposed in reverse because each child's Dispose
        /// removes it from Children through UnregisterChild. Clearing UpdateParent withdraws this
        /// node's open updates from the old chain. References are cleared last, after which
        /// QueryBuilder and SQLContext return null.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _isDisposing = true;
            if (this.Destroying != null)
                this.Destroying(this, EventArgs.Empty);
            if (ControlsCreated)
                DestroyControls();
            for (int i = Children.Count - 1; i >= 0; i--)
                Children[i].Dispose();
            OwnedSubQueries.Clear();
            Children.Clear();
            this.UpdateParent = null;
            DestroyCachedResultASTs();
            if (this.Owner != null && this.Owner is ControlOwner)
                ((ControlOwner)this.Owner).UnregisterChild(this);
            base.Dispose(disposing);
            _acOwner = null;
            _sqlContext = null;
            _queryBuilder = null;
        }

        private bool RegisterChild(ControlOwner child)
        {
            Children.Add(child);
            return IsUpdating;
        }

        private void UnregisterChild(ControlOwner child)
        {
            Children.Remove(child);
        }

        /// <summary>
        /// Returns null for any index at or past the end of Controls.
        /// </summary>
        private Control GetControl(int index)
        {
            if (Controls.Count > index)
                return Controls[index];
            else
                return null;
        }

        /// <summary>
        /// Builds once and caches the result; because the base CreateResultAST returns null, a node
        /// without an override stays null and retries on every request.
        /// </summary>
        private AstNode GetOrGenerateResultAST()
        {
            if (_resultAST == null)
                _resultAST = CreateResultAST();
            return _resultAST;
        }

        private AstNode GetResultASTInternal()
        {
            return GetOrGenerateResultAST();
        }
        private AstNode GetResultAST()
        {
            AstNode result = ResultASTInternal;
            if (result != null)
                result = result.Clone(SQLContext);
            return result;
        }

        /// <summary>
        /// Uses the context's SQLBuilderExpression; when no AST can be built, the result is an
        /// empty string.
        /// </summary>
        public string GetResultSQL()
        {
            return GetResultSQL(SQLContext.SQLBuilderExpression);
        }

        public string GetResultSQL(SQLBuilder builder)
        {
            string result;

            AstNode ast = GetOrGenerateResultAST();
            if (ast != null)
                result = ast.SimpleSQL(builder);
            else
                result = "";
            return result;
        }

        private bool GetIsUpdating()
        {
            return _sqlUpdating > 0;
        }

        /// <summary>
        /// Counts on each node while walking up UpdateParent links to the root, and the root starts
        /// BeginUpdateInternal. For example, when C's update parent is B and B's is root A,
        /// C.BeginUpdate raises _parentSQLUpdating on C, B and A, and then A, B and C each reach
        /// _sqlUpdating 1.
        /// </summary>
        private void BeginUpdateParent()
        {
            _parentSQLUpdating++;
            if (UpdateParent != null)
                UpdateParent.BeginUpdateParent();
            else
                BeginUpdateInternal();
        }

        /// <summary>
        /// Reverses BeginUpdateParent, and the root closes the batch.
        /// </summary>
        private void EndUpdateParent()
        {
            _parentSQLUpdating--;
            if (UpdateParent != null)
                UpdateParent.EndUpdateParent();
            else
                EndUpdateInternal();
        }

        /// <summary>
        /// Raises this node first and then each update child, so the whole update subtree shares
        /// the depth.
        /// </summary>
        private void BeginUpdateInternal()
        {
            _sqlUpdating++;
            _childUpdating++;

            for (int i = 0; i < _updateChildren.Count; i++)
            {
                ((ControlOwner)_updateChildren[i]).BeginUpdateInternal();
            }
        }

        /// <summary>
        /// Children end first, so when a child's DoAfterUpdated notifies an owner that is also its
        /// update parent, that call only sets a flag for this pass to handle. Handling repeats
        /// while a handler flags a new change, so a change made inside AfterUpdated is processed in
        /// the same call. Both _sqlUpdated and _sqlUpdating are reset in finally blocks, so a
        /// throwing handler leaves neither one stale.
        /// </summary>
        private void EndUpdateInternal()
        {
            try
            {
                for (int i = _updateChildren.Count - 1; i >= 0; i--)
                {
                    ((ControlOwner)_updateChildren[i]).EndUpdateInternal();
                }

                _childUpdating--;

                if (_sqlUpdating == 1 && _sqlUpdated)
                {
                    do
                    {
                        try
                        {
                            DoSQLUpdated();
                        }
                        finally
                        {
                            _sqlUpdated = false;
                        }
                        DestroyCachedResultASTs();
                        DoAfterUpdated();
                        if (AfterUpdated != null)
                            AfterUpdated(this, EventArgs.Empty);
                    } while (_sqlUpdated);
                }
            }
            finally
            {
                _sqlUpdating--;
            }
        }

        protected virtual System.ComponentModel.Component CalcAcOwnerFromOwner(System.ComponentModel.Component owner)
        {
            return owner;
        }

        /// <summary>
        /// Disposes and forgets the cached tree so that the next request rebuilds it.
        /// </summary>
        internal void DestroyCachedResultASTs()
        {
            if (_resultAST != null)
                _resultAST.Dispose();
            _resultAST = null;
        }

        protected virtual AstNode CreateResultAST()
        {
            return null;
        }

        /// <summary>
        /// True only when the owner is a ControlOwner whose own controls already exist.
        /// </summary>
        public virtual bool CanCreateControls()
        {
            return Owner != null && Owner is ControlOwner && ((ControlOwner)Owner).ControlsCreated;
        }

        protected virtual Control CreateControlInternal(int i)
        {
            return null;
        }

        protected virtual void SaveControlParams(int i)
        {
        }

        protected virtual void RestoreControlParams(int i)
        {
        }

        protected virtual void UpdateContolParams(int i)
        {
        }

        protected virtual bool MakeVisible(int i)
        {
            return true;
        }

        /// <summary>
        /// Sizes Controls to ControlsCount, then for each index creates the control, restores its
        /// saved parameters and shows it if MakeVisible allows. _controlsCreated is set before the
        /// children are built, so a child that checks CanCreateControls sees its owner as ready.
        /// </summary>
        protected void DoCreateControls()
        {
            Helpers.IListSetSize(Controls, ControlsCount, false);
            for (int i = 0; i < ControlsCount; i++)
            {
                Controls[i] = CreateControlInternal(i);
                RestoreControlParams(i);
                if (MakeVisible(i))
                    Controls[i].Visible = true;
            }
            _controlsCreated = true;
            foreach (ControlOwner child in Children)
            {
                child.CreateControls();
            }
        }

        /// <summary>
        /// Children are torn down first, in reverse, and the flag is cleared in finally even if a
        /// child throws. Each non-null control has its parameters saved, is hidden and detached,
        /// and is queued in Helpers.ControlsToDestroy instead of being disposed here.
        /// </summary>
        protected void DoDestroyControls()
        {
            try
            {
                for (int i = Children.Count - 1; i >= 0; i--)
                {
                    Children[i].DestroyControls();
                }
            }
            finally
            {
                _controlsCreated = false;
            }
            if (ControlsCount > 0)
            {
                for (int i = ControlsCount - 1; i >= 0; i--)
                {
                    if (Controls[i] != null)
                    {
                        SaveControlParams(i);
                        Controls[i].Hide();
                        Controls[i].Parent = null;
                        Helpers.ControlsToDestroy.Add(Controls[i]);
                        Controls[i] = null;
                    }
                }
            }
            Controls.Clear();
        }

        /// <summary>
        /// Does nothing while disposing or before controls exist; null slots are skipped, and then
        /// every ownership child refreshes.
        /// </summary>
        public void DoUpdateContolParams()
        {
            if (!IsDisposing && ControlsCreated)
            {
                if (ControlsCount > 0)
                {
                    for (int i = 0; i < ControlsCount; i++)
                    {
                        if (Controls[i] != null)
                        UpdateContolParams(i);
                    }
                }
                foreach (ControlOwner child in Children)
                {
                    child.DoUpdateContolParams();
                }
            }

        }

        protected virtual int GetControlsCount()
        {
            return 0;
        }


        /// <summary>
        /// Ignores a node that is already registered, so a child never receives the same begin or
        /// end twice.
        /// </summary>
        protected void RegisterUpdateChild(ControlOwner child)
        {
            if (_updateChildren.IndexOf(child) == -1)
                _updateChildren.Add(child);
        }

        protected void UnregisterUpdateChild(ControlOwner child)
        {
            _updateChildren.Remove(child);
        }

        protected virtual void DoSQLUpdated()
        {
        }

        /// <summary>
        /// Passes the change up the ownership chain; this is skipped during Dispose so a node being
        /// torn down does not flag its owner.
        /// </summary>
        protected virtual void DoAfterUpdated()
        {
            if (!IsDisposing)
            {
                if (Owner != null && Owner is ControlOwner)
                    ((ControlOwner)Owner).NotifySQLUpdated();
            }
        }

        /// <summary>
        /// A null ast is ignored. Otherwise a loader bound to this node, the root and the query
        /// builder is passed to MoveSubQueryInProxyRecursive together with the proxy type.
        /// </summary>
        protected internal virtual void LoadSubQueries(AstNode ast)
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
        /// Appends matches to l without clearing it, in OwnedSubQueries order; every entry must be
        /// a SubSelectStatementProxy for the foreach cast to succeed.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        #region "Public interface for the loader class"
        public void GetSubqueriesByRootNode(AstNode rootNode, ArrayList l)
        {
            foreach (SubSelectStatementProxy ssProxy in OwnedSubQueries)
            {
                if (ssProxy.RootNode == rootNode)
                    l.Add(ssProxy);
            }
        }
        #endregion

        /// <summary>
        /// Counts the same entries that GetSubqueriesByRootNode collects.
        /// </summary>
        protected int GetSubqueriesByRootNodeCount(AstNode rootNode)
        {
            int result = 0;
            foreach (SubSelectStatementProxy ssProxy in OwnedSubQueries)
            {
                if (ssProxy.RootNode == rootNode)
                    result++;
            }
            return result;
        }

        /// <summary>
        /// Rebuilds the popup from scratch, with one item per proxy labelled by its SQL as
        /// shortened by Helpers.ShortenQuery. EditSubquery reads the clicked item's Tag as the
        /// proxy, which is the last argument passed for each item.
        /// </summary>
        protected void ShowSubQueriesPopup(Point pos, ArrayList subQueries)
        {
            this.QueryBuilder.PopupMenuClear();
            foreach (SubSelectStatementProxy ssProxy in subQueries)
            {
                AstNode r = ssProxy.GenerateASTTree(SQLContext);
                this.QueryBuilder.PopupMenuAddItem(null,
                        Helpers.ShortenQuery(r.SimpleSQL(SQLContext.SQLBuilderExpression)),
                        new EventHandler(EditSubquery),
                        false,
                        false,
                        true,
                        ssProxy);
            }
            this.QueryBuilder.PopupMenuCompleted();
            this.QueryBuilder.PopupMenuPopup(QueryBuilder, this, pos);
        }

        /// <summary>
        /// A sender that is not a MenuItem is ignored.
        /// </summary>
        protected void EditSubquery(object sender, EventArgs e)
        {
            if (sender is System.Windows.Forms.MenuItem)
                this.QueryBuilder.ActiveSubQuery = ((SubSelectStatementProxy)((System.Windows.Forms.MenuItem)sender).Tag).SubQuery;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void OnEditPropsEvent(object sender, EventArgs e)
        {
            EditProps();
        }

        /// <summary>
        /// Component.Dispose() calls the virtual Dispose(true), so this runs the full teardown
        /// above.
        /// </summary>
        internal virtual void RemoveEvent(object sender, EventArgs e)
        {
            base.Dispose();
        }

        protected virtual void GetASTChildren(ArrayList l)
        {
        }


        /// <summary>
        /// Collects in pre-order: this node's entries first, then each ownership child's whole
        /// subtree.
        /// </summary>
        protected void GetASTChildrenForSubtree(ArrayList l)
        {
            GetASTChildren(l);
            foreach (ControlOwner child in Children)
            {
                child.GetASTChildrenForSubtree(l);
            }
        }

        protected virtual bool NotifyDatasourceDestroyingInternal(DataSource datasource)
        {
            return false;
        }

        /// <summary>
        /// Runs inside one update so that all removals end in a single notification pass. If this
        /// node handles the datasource itself, its children are not visited, and true tells the
        /// caller to dispose this node. Otherwise children are asked in reverse, because a child
        /// that answers true is disposed and drops out of Children.
        /// </summary>
        public bool NotifyDatasourceDestroying(DataSource datasource)
        {
            BeginUpdate();
            bool result;
            try
            {
                result = NotifyDatasourceDestroyingInternal(datasource);
                if (!result)
                {
                    for (int i = Children.Count - 1; i >= 0; --i)
                    {
                        if (Children[i].NotifyDatasourceDestroying(datasource))
                        {
                            Children[i].Dispose();
                            NotifySQLUpdated();
                        }
                    }
                }
            }
            finally
            {
                EndUpdate();
            }
            return result;
        }

        public virtual void CreateControls()
        {
            if (!ControlsCreated)
                DoCreateControls();
        }

        public virtual void DestroyControls()
        {
            if (ControlsCreated)
                DoDestroyControls();
        }

        /// <summary>
        /// Nested calls only count: after two BeginUpdate calls, only the second EndUpdate closes
        /// the batch.
        /// </summary>
        public void BeginUpdate()
        {
            _userSQLUpdating++;
            if (_userSQLUpdating == 1)
                BeginUpdateParent();
        }

        public void EndUpdate()
        {
            _userSQLUpdating--;
            if (_userSQLUpdating == 0)
                EndUpdateParent();
        }

        /// <summary>
        /// Outside a batch it opens one, so change handling runs before it returns; inside a batch
        /// it only flags the change. The flag is also raised on every UpdateParent up to the root.
        /// </summary>
        public void NotifySQLUpdated()
        {
            bool pushed = !IsUpdating;
            if (pushed)
                BeginUpdate();
            try
            {
                _sqlUpdated = true;
                if (UpdateParent != null)
                    UpdateParent.NotifySQLUpdated();
            }
            finally
            {
                if (pushed)
                    EndUpdate();
            }
        }

        /// <summary>
        /// Requires a syntax provider. The before hook can cancel, and a null form class means
        /// there is nothing to edit. The form type needs a parameterless constructor for
        /// Activator.CreateInstance. Because the edit runs inside an update, the after hook fires
        /// before the change handling that EndUpdate triggers.
        /// </summary>
        public virtual void EditProps()
        {
            if (SQLContext.SyntaxProvider != null)
            {
                bool cancel = false;
                QueryBuilder.OnBeforePropertiesDialog(QueryBuilder, this, ref cancel);
                if (!cancel)
                {
                    Type editFormClass = SQLContext.SyntaxProvider.GetEditPropsFormClass(this);
                    if (editFormClass != null)
                    {
                        IBasePropertiesForm bpf = (IBasePropertiesForm)System.Activator.CreateInstance(editFormClass);
                        BeginUpdate();
                        try
                        {
                            if (bpf.Edit(this, SQLContext))
                            {
                                NotifySQLUpdated();
                                QueryBuilder.OnAfterPropertiesDialog(QueryBuilder, this);
                            }
                        }
                        finally
                        {
                            EndUpdate();
                            ((IDisposable)bpf).Dispose();
                        }
                    }
                }
            }
        }

        public virtual ContextMenu GetPopupMenu()
        {
            return null;
        }

        protected ControlOwner InitUpdatingParentFromOwner(System.ComponentModel.Component owner)
        {
            if (owner is ControlOwner)
                return (ControlOwner)owner;
            else
                return null;
        }

        /// <summary>
        /// Walks Owner links up from updateParent until it reaches this node's Owner or leaves the
        /// ControlOwner chain. For example, if updateParent's owner is this node's Owner, the
        /// result is true. With no Owner, the walk stops at the first null and returns true.
        /// </summary>
        private bool IsUpdateParentUnderOwnerControl(ControlOwner updateParent)
        {
            System.ComponentModel.Component pCheck = updateParent;
            while ((pCheck != Owner) && (pCheck is ControlOwner))
                pCheck = ((ControlOwner)pCheck).Owner;
            return pCheck == Owner;
        }

        /// <summary>
        /// Moves each of this node's open update requests from the old chain to the new one,
        /// beginning on the new chain before ending on the old. _sqlUpdating is then raised or
        /// lowered to the new parent's _childUpdating (without one, to its own open requests). For
        /// example, a parent at depth 2 and this node at 0 gives two BeginUpdateInternal calls,
        /// which the parent's later EndUpdateInternal calls balance.
        /// Registration with the new parent comes last.
        /// </summary>
        private void SetUpdateParent(ControlOwner value)
        {
            if (_updateParent != value)
            {
                if (_updateParent != null)
                    _updateParent.UnregisterUpdateChild(this);
                ControlOwner conOld = _updateParent;
                ControlOwner conNew = value;
                for (int i = 0; i < _parentSQLUpdating; i++)
                {
                    if (conNew != null)
                        conNew.BeginUpdateParent();
                    if (conOld != null)
                        conOld.EndUpdateParent();
                }
                if (conNew != null)
                {
                    for (int i = _sqlUpdating; i < conNew._childUpdating; i++)
                        BeginUpdateInternal();
                }
                if (conOld != null)
                {
                    int target = (conNew != null) ? conNew._childUpdating : _parentSQLUpdating;
                    while (_sqlUpdating > target)
                        EndUpdateInternal();
                }
                _updateParent = value;
                if (_updateParent != null)
                    _updateParent.RegisterUpdateChild(this);
            }
        }

        /// <summary>
        /// Flags this node and every node below it in the update tree, then notifies upward from
        /// this node.
        /// </summary>
        public void NotifySQLUpdatedRecursive()
        {
            bool pushed = !IsUpdating;
            if (pushed)
                BeginUpdate();
            try
            {
                _sqlUpdated = true;
                for (int i = 0; i < _updateChildren.Count; i++)
                {
                    ((ControlOwner)_updateChildren[i]).NotifySQLUpdatedRecursive();
                }
                if (UpdateParent != null)
                    UpdateParent.NotifySQLUpdated();
            }
            finally
            {
                if (pushed)
                    EndUpdate();
            }
        }

        /// <summary>
        /// The base passes the lists up the ownership chain unchanged; with no owner it adds
        /// nothing.
        /// </summary>
        public virtual void GatherPrepareAndFixupContext(ArrayList cteList, ArrayList fromSourceList, bool inclParentQueryFromSources)
        {
            if (_acOwner != null)
                ((ControlOwner)_acOwner).GatherPrepareAndFixupContext(cteList, fromSourceList, inclParentQueryFromSources);
        }


        internal virtual void LanguageChanged()
        {
            foreach (ControlOwner qbc in Children)
                qbc.LanguageChanged();
        }

    }

}
