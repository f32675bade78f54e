/*
 * Models a query's FROM clause as a tree. Each DataSourceBase stands for one SQLFromSource AST
 * node, and each DatasourceGroup holds its child sources in Items and the Link objects between
 * them in Links. Parsing runs in three steps. LoadFromAST first builds the tree and sets aside
 * each source's ON condition. LoadJoins then turns those saved conditions into FROM links, and
 * LoadWhereJoins turns join-like WHERE conditions into WHERE links. For output, CreateResultAST
 * clones each AST node and rebuilds its ON from the FROM links the source owns, and
 * AddWhereJoinConditions merges WHERE links back into a WHERE expression. Changes to links and
 * join kinds flag groups with NotifyReorderNeeded, and the reorder itself runs in the next
 * DoSQLUpdated.
 */
using System;
using System.Collections;
using System.Xml;
using System.ComponentModel;
using System.Windows.Forms;

namespace lanleRa.PelroTec.QueryBuilder
{
    /// <summary>
    /// One FROM-clause entry. It wraps its own AST node, belongs to at most one DatasourceGroup,
    /// and shares the UnionSubQuery of that group.
    /// </summary>
    [ToolboxItem(false)]
    public class DataSourceBase : ControlOwner
    {
        /// <summary>
        /// Null only for the top-level group owned directly by a UnionSubQuery. It is written only
        /// through SetGroup, so the parent's Items list stays in step with it.
        /// </summary>
        private DatasourceGroup fGroup;
        internal UnionSubQuery fQuery;
        public DatasourceGroup Group
        {
            get { return fGroup; }
            set { SetGroup(value); }
        }
        /// <summary>
        /// The ON condition taken off astFromSource by LoadFromAST. It is kept here until LoadJoins
        /// turns it into links, and is null the rest of the time.
        /// </summary>
        private SQLExpressionItem ftmpJoin;
        /// <summary>
        /// The AST node this source represents. Its Data points back to this object, and Dispose
        /// releases it.
        /// </summary>
        internal SQLFromSource astFromSource;
        public UnionSubQuery Query => fQuery;

        public string DataSourceName => GetDataSourceName();

        public SQLJoinKind JoinKind
        {
            get { return GetJoinKind(); }
            set { SetJoinKind(value); }
        }
        public Type JoinKindClass
        {
            get { return GetJoinKindClass(); }
            set { SetJoinKindClass(value); }
        }
        public SQLFromSource FromSource => astFromSource;

        /// <summary>
        /// A UnionSubQuery owner makes this the top-level source, with no group. Otherwise
        /// AUpdateParent must be a DatasourceGroup, or the cast throws. Group is assigned first
        /// because the setter registers this source in the group and fQuery is then read from that
        /// group.
        /// </summary>
        public DataSourceBase(ControlOwner AOwner, ControlOwner AUpdateParent, QueryBuilder queryBuilder) : base(AOwner, AUpdateParent, queryBuilder)
        {
            if (AOwner is UnionSubQuery)
            {
                fQuery = (UnionSubQuery)AOwner;
                fGroup = null;
            }
            else
            {
                Group = (DatasourceGroup)AUpdateParent;
                fQuery = Group.Query;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Clearing Group removes this source from its parent's Items before the AST node is
            // disposed.
            Group = null;
            astFromSource?.Dispose();
            astFromSource = null;
            base.Dispose(disposing);
        }

        private SQLJoinKind GetJoinKind()
        {
            return astFromSource.JoinKind;
        }

        /// <summary>
        /// Stores the join kind, then sets the side types of the links this source owns. A
        /// left-outer kind makes the left side Outer, a right-outer kind makes the right side
        /// Outer, and a null kind makes both Inner. EndUpdate sits in finally so the update count
        /// is restored even when an assignment throws.
        /// </summary>
        private void SetJoinKind(SQLJoinKind Value)
        {
            BeginUpdate();
            try
            {
                astFromSource.JoinKind = Value;
                NotifySQLUpdated();
                if (Group != null)
                {
                    LinkSideType ls;
                    LinkSideType rs;
                    // JoinKind reads astFromSource.JoinKind again, which by now holds Value.
                    if (this.JoinKind != null)
                    {
                        if (this.JoinKind.IsLeftOuter())
                            ls = LinkSideType.Outer;
                        else
                            ls = LinkSideType.Inner;
                        if (this.JoinKind.IsRightOuter())
                            rs = LinkSideType.Outer;
                        else
                            rs = LinkSideType.Inner;
                    }
                    else
                    {
                        ls = LinkSideType.Inner;
                        rs = LinkSideType.Inner;
                    }
                    int i;
                    Link l;
                    for (i = 0; i < Group.Links.Count; i++)
                    {
                        l = Group.Links[i];
                        // Only links owned by this source are retuned: FROM links, and WHERE links
                        // when the syntax provider supports Oracle joins.
                        if (l.DatasourceOwner == this && (l.Place == LinkPlace.From || (l.Place == LinkPlace.Where &&
                            SQLContext.SyntaxProvider.IsSupportOracleJoins())))
                        {
                            // The test is this.ContainsDatasource, because the owner is this
                            // source. When it holds, the sides are applied as computed; otherwise
                            // they are swapped. Example: a LEFT kind gives ls=Outer and rs=Inner,
                            // so a simple link whose right side is another source gets
                            // LeftType=Inner and RightType=Outer.
                            if (!l.Simple || l.DatasourceOwner.ContainsDatasource(l.RightDatasource, true))
                            {
                                l.LeftType = ls;
                                l.RightType = rs;
                            }
                            else
                            {
                                l.LeftType = rs;
                                l.RightType = ls;
                            }
                        }
                    }
                }
            }
            finally
            {
                EndUpdate();
            }
            // The diagram is repainted after EndUpdate, outside the batched update.
            if (Query.DiagramPane != null)
                Query.DiagramPane.Invalidate();

        }

        /// <summary>
        /// Returns the runtime type of the current join kind, or null when there is none.
        /// </summary>
        private Type GetJoinKindClass()
        {
            if (astFromSource.JoinKind != null)
                return astFromSource.JoinKind.GetType();
            else
                return null;
        }

        private void SetJoinKindClass(Type Value)
        {
            // Setting the class already in use does nothing, so the kind's current settings are
            // not reset.
            if ((JoinKindClass == null) || (JoinKindClass != Value))
            {
                // Value must be an SQLJoinKind type with a constructor that takes the SQLContext.
                // The old kind's settings are copied over with Assign, and the new kind goes
                // through the JoinKind setter so the links are retuned.
                SQLJoinKind nj = (SQLJoinKind)Activator.CreateInstance(Value, new object[] { SQLContext });
                if (JoinKind != null)
                    nj.Assign(JoinKind);
                JoinKind = nj;
            }
        }

        private void SetGroup(DatasourceGroup Value)
        {
            // Assigning the same group again is a no-op, which keeps this source from being added
            // twice to Items.
            if (fGroup != Value)
            {
                if (fGroup != null)
                    fGroup.UnregisterDatasourceBase(this);
                fGroup = Value;
                if (fGroup != null)
                    fGroup.RegisterDatasourceBase(this);
                UpdateParent = Value;
            }
        }
        protected override void GetASTChildren(ArrayList l)
        {
            base.GetASTChildren(l);
            if (astFromSource != null)
                l.Add(astFromSource);
        }

        /// <summary>
        /// Works on a clone, so the stored AST node is never changed. JoinOn is rebuilt from the
        /// FROM-place links in Group that this source owns. With none it is null, with one it is a
        /// clone of that link's expression, and with several the clones are joined under one
        /// SQLExpressionAnd and then simplified. Example: links a.id=b.id and a.x=b.x become a
        /// single AND of both.
        /// </summary>
        protected override AstNode CreateResultAST()
        {
            AstNode rtnResult;
            ArrayList lst;
            int i;
            Link l;
            SQLExpressionAnd onCondition;

            if (astFromSource != null)
            {
                rtnResult = astFromSource.Clone(SQLContext);
                // With no group or no links the clone keeps its own JoinOn, which LoadFromAST set
                // to null.
                if (Group != null && Group.LinkCount > 0)
                {
                    lst = new ArrayList();
                    for (i = 0; i < Group.LinkCount; i++)
                    {
                        l = Group.Links[i];
                        if ((l.Place == LinkPlace.From) && (l.DatasourceOwner == this))
                            lst.Add(l.LinkExpression);
                    }
                    if (lst.Count == 0)
                        ((SQLFromSource)rtnResult).JoinOn = null;
                    else if (lst.Count == 1)
                        ((SQLFromSource)rtnResult).JoinOn = ((SQLExpressionItem)lst[0]).Clone(SQLContext);
                    else
                    {
                        onCondition = new SQLExpressionAnd(SQLContext);
                        for (i = 0; i < lst.Count; i++)
                            onCondition.Add(((SQLExpressionItem)lst[i]).Clone(SQLContext));
                        ((SQLFromSource)rtnResult).JoinOn = Helpers.SimplifyLogicalExpression(onCondition);
                    }
                }
            }
            else
                rtnResult = null;
            return rtnResult;
        }

        public virtual void SaveLayout(XmlDocument ADocument, XmlElement AUnionSubQuery)
        {
        }
        public virtual void LoadLayout(XmlElement AUnionSubQuery)
        {
        }

        protected virtual string GetDataSourceName()
        {
            // The name is this source's result SQL as written by the SQLBuilderExpression builder.
            return GetResultSQL(SQLContext.SQLBuilderExpression);
        }

        /// <summary>
        /// Takes fs as this source's node and points its Data back here. It moves JoinOn into
        /// ftmpJoin so that, once LoadJoins runs, the ON condition exists as Link objects and not
        /// in the AST. Returns whether fs carries a join kind.
        /// </summary>
        public virtual bool LoadFromAST(SQLFromSource fs)
        {
            astFromSource = fs;
            astFromSource.Data = this;
            ftmpJoin = fs.JoinOn;
            fs.JoinOn = null;
            NotifySQLUpdated();
            return (astFromSource.JoinKind != null);
        }

        /// <summary>
        /// Turns one condition into a FROM link owned by this source, but only if Link accepts it
        /// as a simple link. Returns true when the condition was used, so the caller takes it out
        /// of its AND. Controls are made only once this source's own controls exist.
        /// </summary>
        private bool LoadExpressionItem(SQLExpressionItem e)
        {
            bool rtnValue = Link.CanLoadExpressionAsSimpleLink(this, e);
            if (rtnValue)
            {
                Link lnk = new Link(Group, QueryBuilder);
                lnk.SetLinkParamsInternal(this, e, LinkPlace.From, false);
                if (ControlsCreated && lnk.CanCreateControls())
                    lnk.CreateControls();
            }
            return rtnValue;
        }
        /// <summary>
        /// Splits an ON condition into links: each simple conjunct becomes a link and is removed
        /// from its AND, and nested ANDs are handled by recursion. Returns what is left, or null
        /// when everything was used. Brackets are stripped only to test the type; a non-empty
        /// result is the expression as passed in, brackets included.
        /// </summary>
        private SQLExpressionItem LoadJoin(SQLExpressionItem e)
        {
            SQLExpressionItem rtnResult = e;
            e = Helpers.ExpressionRemoveBrackets(e);
            if (e is SQLExpressionAnd)
            {
                int i = 0;
                SQLExpressionItem tmp;
                // i moves on only when a conjunct stays, because Extract shifts later items down.
                // Example: for [c1 simple, c2 not, c3 simple], c1 is extracted with i still 0, c2
                // stays and i becomes 1, then c3 is extracted, leaving [c2].
                while (i < ((SQLExpressionAnd)e).Count)
                {
                    tmp = ((SQLExpressionAnd)e)[i];
                    tmp = Helpers.ExpressionRemoveBrackets(tmp);
                    if (tmp is SQLExpressionAnd)
                    {
                        tmp = LoadJoin(((SQLExpressionAnd)e)[i]);
                        if (tmp == null)
                            ((SQLExpressionAnd)e).Extract(i);
                        else
                            i += 1;
                    }
                    else
                    {
                        if (LoadExpressionItem(((SQLExpressionAnd)e)[i]))
                            ((SQLExpressionAnd)e).Extract(i);
                        else
                            i += 1;
                    }
                }
                if (((SQLExpressionAnd)e).Count == 0)
                    rtnResult = null;
            }
            else if (!(e is SQLExpressionLogicalCollection))
            {
                if (LoadExpressionItem(rtnResult))
                    rtnResult = null;
            }
            return rtnResult;
        }

        /// <summary>
        /// Must run after LoadFromAST, and Group must be set whenever a join was saved.
        /// </summary>
        public virtual void LoadJoins()
        {
            if (ftmpJoin != null)
            {
                Group.BeginUpdate();
                try
                {
                    ftmpJoin = LoadJoin(ftmpJoin);
                    // Whatever could not be split becomes one more FROM link holding the leftover
                    // expression, so no part of the ON condition is lost.
                    if (ftmpJoin != null)
                    {
                        Link lnk = new Link(Group, QueryBuilder);
                        lnk.SetLinkParamsInternal(this, ftmpJoin, LinkPlace.From, false);
                        if (ControlsCreated && lnk.CanCreateControls())
                            lnk.CreateControls();
                    }
                    // Clearing the saved join makes a second call do nothing.
                    ftmpJoin = null;
                }
                finally
                {
                    Group.EndUpdate();
                }
            }
        }

        public virtual void UpdateChecks()
        {
        }

        public virtual void GetDatasources(ArrayList AList)
        {
        }

        public virtual void GetDatasourceByClass(Type ADatasourceClass, ArrayList AList)
        {
            // Matches the exact class or any subclass. DatasourceGroup overrides this to also
            // search its children.
            if ((this.GetType() == ADatasourceClass) || (this.GetType().IsSubclassOf(ADatasourceClass)))
                AList.Add(this);
        }

        public virtual void GetDatasourcesBottomUp(ArrayList l)
        {

        }

        /// <summary>
        /// Here the test is identity only; Recursive is used by the group override.
        /// </summary>
        public virtual bool ContainsDatasource(DataSourceBase ds, bool Recursive)
        {
            return (this == ds);
        }

        /// <summary>
        /// Walks the group tree depth-first and realigns and repaints every link control that
        /// touches this source. It searches every group because such links can be stored in a group
        /// other than this source's own.
        /// </summary>
        private void RealignLinksFromGroup(DatasourceGroup AGroup)
        {
            Link link;
            DataSourceBase ds;
            for (int i = 0; i < AGroup.LinkCount; i++)
            {
                link = AGroup.Links[i];
                if (link.LinkControl != null)
                {
                    if ((link.LeftDatasource == this) || (link.RightDatasource == this))
                    {
                        link.LinkControl.ReAlign();
                        link.LinkControl.Invalidate();
                    }
                }
            }
            for (int i = 0; i < AGroup.Count; i++)
            {
                ds = AGroup[i];
                if (ds is DatasourceGroup)
                    RealignLinksFromGroup((DatasourceGroup)ds);
            }
        }

        public void RealignLinks()
        {
            // Starts from the query's root FROM-clause group, so every group in the query is
            // searched.
            RealignLinksFromGroup(Query.FromClause);
        }

        /// <summary>
        /// Unlike RealignLinks, this looks only at links in this source's own group, and only
        /// repaints them.
        /// </summary>
        public void InvalidateLinks()
        {
            if (Group != null)
            {
                Link link;
                for (int i = 0; i < Group.LinkCount; i++)
                {
                    link = Group.Links[i];
                    if (link.LinkControl != null)
                    {
                        if ((link.LeftDatasource == this) || (link.RightDatasource == this))
                            link.LinkControl.Invalidate();
                    }
                }
            }
        }
    }

    /// <summary>
    /// A FROM-clause node with ordered children (Items) and the links among them (Links). Its own
    /// AST node is an SQLFromGroup that holds no children between a load and the next
    /// CreateResultAST.
    /// </summary>
    [ToolboxItem(false)]
    public class DatasourceGroup : DataSourceBase
    {
        /// <summary>
        /// The query's root group. The root points to itself here.
        /// </summary>
        private DatasourceGroup fFromClause;
        public readonly System.Collections.Generic.List<DataSourceBase> Items;
        public readonly System.Collections.Generic.List<Link> Links;

        public int Count => Items.Count;

        public DataSourceBase this[int index] => Items[index];

        public int LinkCount => Links.Count;

        public DatasourceGroup FromClause => fFromClause;

        /// <summary>
        /// Set by NotifyReorderNeeded and used up in DoSQLUpdated.
        /// </summary>
        private bool fReorderNeeded;

        /// <summary>
        /// Nested group: AOwner is the root group and AUpdateParent the parent. The base
        /// constructor registers this group in the parent's Items before this group's own lists
        /// exist.
        /// </summary>
        public DatasourceGroup(DatasourceGroup AOwner, DatasourceGroup AUpdateParent, QueryBuilder queryBuilder) : base(AOwner, AUpdateParent, queryBuilder)
        {
            Items = new System.Collections.Generic.List<DataSourceBase>();
            Links = new System.Collections.Generic.List<Link>();
            fFromClause = AOwner;
        }

        /// <summary>
        /// Root group: it has no parent group and is its own FromClause.
        /// </summary>
        public DatasourceGroup(UnionSubQuery AOwner, QueryBuilder queryBuilder) : base(AOwner, AOwner, queryBuilder)
        {
            Items = new System.Collections.Generic.List<DataSourceBase>();
            Links = new System.Collections.Generic.List<Link>();
            fFromClause = this;
        }

        /// <summary>
        /// Each child's ResultAST is added in Items order to the clone the base built. This assumes
        /// astFromSource is an SQLFromGroup.
        /// </summary>
        protected override AstNode CreateResultAST()
        {
            AstNode rtnResult = base.CreateResultAST();
            if (rtnResult != null && Count > 0)
            {
                for (int i = 0; i < Count; i++)
                    ((SQLFromGroup)rtnResult).Add((SQLFromSource)(Items[i].ResultAST));
            }
            return rtnResult;
        }

        public void RegisterDatasourceBase(DataSourceBase ADatasourceBase)
        {
            Items.Add(ADatasourceBase);
        }

        public void UnregisterDatasourceBase(DataSourceBase ADatasourceBase)
        {
            Items.Remove(ADatasourceBase);
        }

        public void RegisterLink(Link ALink)
        {
            Links.Add(ALink);
        }

        public void UnregisterLink(Link ALink)
        {
            Links.Remove(ALink);
        }

        protected override void DoSQLUpdated()
        {
            // The flag is cleared before reordering so a notification raised during the reorder
            // does not start it again. While the QueryBuilder is disposing, the flag is dropped
            // without reordering.
            if (fReorderNeeded)
            {
                fReorderNeeded = false;
                if (!QueryBuilder.IsDisposing)
                    ReorderDatasourcesInternal();
            }
            base.DoSQLUpdated();
        }

        /// <summary>
        /// Adds without any notification and returns the new item's index.
        /// </summary>
        internal int AddInternal(DataSourceBase Datasource)
        {
            Items.Add(Datasource);
            return Items.Count - 1;
        }

        internal void InsertInternal(int AIndex, DataSourceBase ADatasource)
        {
            Items.Insert(AIndex, ADatasource);
        }

        /// <summary>
        /// Returns the removed item's former index, or -1 when it was not present.
        /// </summary>
        protected int RemoveInternal(DataSourceBase Item)
        {
            int i = Items.IndexOf(Item);
            if (i != -1)
                Items.RemoveAt(i);
            return i;
        }

        protected void DeleteInternal(int AIndex)
        {
            Items.RemoveAt(AIndex);
        }

        /// <summary>
        /// Returns Item when it was removed, or null when it was not present. No notification is
        /// raised.
        /// </summary>
        internal DataSourceBase ExtractInternal(DataSourceBase Item)
        {
            int i = Items.IndexOf(Item);
            if (i > -1)
            {
                Items.RemoveAt(i);
                return Item;
            }
            return null;
        }

        /// <summary>
        /// With ANSI joins, children are regrouped into sets joined by FROM links and written back
        /// in set order. Without them, new simple links take their join kind from an older link
        /// between the same pair of sources. In both cases, and even when reordering is not
        /// allowed, every link's fNewFlag is cleared at the end.
        /// </summary>
        protected void ReorderDatasourcesInternal()
        {
            ArrayList lst1;
            ArrayList lst2;
            Link link1;
            Link link2;
            Link link;
            DataSourcesSet grp;
            int i, j;

            if (QueryBuilder.CanReorderDatasources)
            {
                System.Collections.Generic.List<DataSourcesSet> top;

                if (Query.UseANSIJoins)
                {
                    lst1 = new ArrayList();
                    for (i = 0; i < LinkCount; i++)
                    {
                        link1 = Links[i];
                        if (link1.Place == LinkPlace.From)
                            lst1.Add(Links[i]);
                    }
                    lst2 = new ArrayList();
                    for (i = 0; i < Count; i++)
                        lst2.Add(Items[i]);
                    top = new System.Collections.Generic.List<DataSourcesSet>();
                    // Each pass starts a new set from the first source left in lst2, gives it the
                    // remaining sources and the FROM links, then orders the set by the current
                    // order of Items.
                    while (lst2.Count > 0)
                    {
                        grp = new DataSourcesSet();
                        top.Add(grp);
                        grp.LoadAllLinkedForDatasource((DataSourceBase)lst2[0], lst2, lst1);
                        grp.ReorderByTemplate(Items);
                    }
                    // In a nested group, sets with no links go up to the parent group, and the
                    // parent is flagged to reorder as well.
                    if (Group != null)
                    {
                        for (i = top.Count - 1; i >= 0; i--)
                        {
                            grp = top[i];
                            if (grp.Links.Count == 0)
                            {
                                grp.MoveToParentGroup(this);
                                top.RemoveAt(i);
                                Group.NotifyReorderNeeded();
                            }
                        }
                    }
                    for (i = top.Count - 1; i >= 0; i--)
                    {
                        grp = top[i];
                        // A set that holds only one child group is passed to MoveFromChild with
                        // this group as the target.
                        if ((grp.Datasources.Count == 1) && (grp.Datasources[0] is DatasourceGroup))
                            grp.MoveFromChild(this);
                    }
                    // Empty sets, and sets holding only one empty child group, are dropped so they
                    // are not written back.
                    for (i = top.Count - 1; i >= 0; i--)
                    {
                        grp = top[i];
                        if (grp.Datasources.Count == 0)
                            top.RemoveAt(i);
                        else
                        {
                            if ((grp.Datasources.Count == 1) && (grp.Datasources[0] is DatasourceGroup) && (((DatasourceGroup)grp.Datasources[0]).Count == 0))
                                top.RemoveAt(i);
                        }
                    }
                    // Items is emptied back to front and refilled set by set, so the final order
                    // is the set order with each set keeping its own order.
                    for (i = Count - 1; i >= 0; i--)
                        ExtractInternal(this[i]);
                    for (i = 0; i < top.Count; i++)
                    {
                        grp = top[i];
                        grp.WriteToGroup(this);
                    }
                }
                else
                {
                    for (i = 0; i < LinkCount; i++)
                    {
                        link1 = Links[i];
                        // Only links still marked new are given a join kind; older links serve as
                        // the template.
                        if (link1.Simple && link1.fNewFlag)
                        {
                            link2 = null;
                            for (j = 0; j < LinkCount; j++)
                            {
                                link = Links[j];
                                if (!link.fNewFlag && link.Simple)
                                {
                                    // The two links match in either direction.
                                    if (((link1.LeftDatasource == link.LeftDatasource) && (link1.RightDatasource == link.RightDatasource)) ||
                                        ((link1.LeftDatasource == link.RightDatasource) && (link1.RightDatasource == link.LeftDatasource)))
                                    {
                                        link2 = link;
                                        break;
                                    }
                                }
                            }
                            if (link2 != null)
                            {
                                Type jk;
                                // Both sides Inner gives Inner, and both Outer gives Outer.
                                // Otherwise, in the same direction a left side of Inner gives
                                // Right and Outer gives Left; in the reversed direction this is
                                // mirrored. Example: link2 has Left=Outer and Right=Inner in the
                                // same direction as link1, so link1 gets SQLJoinKindLeft.
                                if ((link2.LeftType == LinkSideType.Inner) && (link2.RightType == LinkSideType.Inner))
                                    jk = typeof(SQLJoinKindInner);
                                else if ((link2.LeftType == LinkSideType.Outer) && (link2.RightType == LinkSideType.Outer))
                                    jk = typeof(SQLJoinKindOuter);
                                else if (link1.LeftDatasource == link2.LeftDatasource)
                                {
                                    if (link2.LeftType == LinkSideType.Inner)
                                        jk = typeof(SQLJoinKindRight);
                                    else
                                        jk = typeof(SQLJoinKindLeft);
                                }
                                else if (link2.LeftType == LinkSideType.Inner)
                                    jk = typeof(SQLJoinKindLeft);
                                else
                                    jk = typeof(SQLJoinKindRight);
                                link1.SetJoinKindClass(jk);
                            }
                        }
                    }
                }

            }
            // A link therefore counts as new only at the first reorder after it was added.
            for (i = 0; i < LinkCount; i++)
                Links[i].fNewFlag = false;
        }

        /// <summary>
        /// Flags this group and, through recursion, every ancestor up to the root, all inside
        /// BeginUpdate/EndUpdate on the root group. At the root, FromClause is the group itself.
        /// </summary>
        public void NotifyReorderNeeded()
        {
            if (Group != null)
            {
                Query.FromClause.BeginUpdate();
                try
                {
                    fReorderNeeded = true;
                    NotifySQLUpdated();
                    Group.NotifyReorderNeeded();
                }
                finally
                {
                    Query.FromClause.EndUpdate();
                }
            }
            else
            {
                BeginUpdate();
                try
                {
                    fReorderNeeded = true;
                    NotifySQLUpdated();
                }
                finally
                {
                    EndUpdate();
                }
            }
        }

        /// <summary>
        /// Collects WHERE-place link expressions depth-first: nested groups first, then this
        /// group's own links. AAnd is created only when needed, so it stays null if there are none.
        /// </summary>
        protected void GetWhereJoinConditions(ref SQLExpressionAnd AAnd)
        {
            Link lnk;
            DataSourceBase ds;
            for (int i = 0; i < Count; i++)
            {
                ds = this[i];
                if (ds is DatasourceGroup)
                    ((DatasourceGroup)ds).GetWhereJoinConditions(ref AAnd);
            }
            for (int i = 0; i < LinkCount; i++)
            {
                lnk = Links[i];
                if (lnk.Place == LinkPlace.Where)
                {
                    if (AAnd == null)
                        AAnd = new SQLExpressionAnd(SQLContext);
                    AAnd.Add(lnk.LinkExpression.Clone(SQLContext));
                }
            }
        }

        /// <summary>
        /// True when ds is, or lies inside, an item placed before `before`. Returns false when
        /// `before` is first or absent.
        /// </summary>
        public bool ContainsDatasourceBefore(DataSourceBase ds, DataSourceBase before)
        {
            int i = Items.IndexOf(before);
            if (i > 0)
            {
                for (int j = 0; j < i; j++)
                {
                    if (this[j].ContainsDatasource(ds, true))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The group writes nothing itself; each child saves its layout in order.
        /// </summary>
        public override void SaveLayout(XmlDocument ADocument, XmlElement AUnionSubQuery)
        {
            for (int i = 0; i < Count; i++)
                this[i].SaveLayout(ADocument, AUnionSubQuery);
        }
        public override void LoadLayout(XmlElement AUnionSubQuery)
        {
            for (int i = 0; i < Count; i++)
                this[i].LoadLayout(AUnionSubQuery);

        }

        public int IndexOf(DataSourceBase AItem)
        {
            return Items.IndexOf(AItem);
        }

        public int Add(DataSourceBase ADatasource)
        {
            int rtnValue = AddInternal(ADatasource);
            // The SQLFromGroup node is created on the first Add so that CreateResultAST has a node
            // to fill.
            if (astFromSource == null)
                astFromSource = new SQLFromGroup(SQLContext);
            NotifySQLUpdated();
            return rtnValue;
        }

        public void Delete(int AIndex)
        {
            DeleteInternal(AIndex);
            NotifySQLUpdated();
        }

        public int Remove(DataSourceBase Item)
        {
            int rtnValue = RemoveInternal(Item);
            NotifySQLUpdated();
            return rtnValue;
        }

        /// <summary>
        /// The base call sets aside this group's ON condition. Each child AST node then gets a
        /// matching object: a nested group, DataSourceObject, DataSourceQuery or DataSource. Each
        /// is built with this group as parent, so it is registered in Items. Returns true if any
        /// node, at any depth, has a join kind.
        /// </summary>
        public override bool LoadFromAST(SQLFromSource fs)
        {
            DatasourceGroup dg;
            DataSource ds;
            SQLFromGroup wfs;
            bool rslt = base.LoadFromAST(fs);
            wfs = (SQLFromGroup)astFromSource;
            for (int i = 0; i < wfs.Count; i++)
            {
                if (wfs[i] is SQLFromGroup)
                {
                    dg = new DatasourceGroup(FromClause, this, QueryBuilder);
                    // The call comes before `|| rslt`, so every child is loaded even after rslt
                    // becomes true.
                    rslt = dg.LoadFromAST((SQLFromGroup)wfs[i]) || rslt;
                    if (ControlsCreated && dg.CanCreateControls())
                        dg.CreateControls();
                }
                else
                {
                    if (wfs[i] is SQLFromObject)
                        ds = new DataSourceObject(FromClause, this, QueryBuilder);
                    else if (wfs[i] is SQLFromQuery)
                        ds = new DataSourceQuery(FromClause, this, QueryBuilder);
                    else
                        ds = new DataSource(FromClause, this, QueryBuilder);
                    wfs[i].Data = ds;
                    rslt = ds.LoadFromAST(wfs[i]) || rslt;
                    if (ControlsCreated && ds.CanCreateControls())
                        ds.CreateControls();
                }
            }

            // The children are taken out of the group node because CreateResultAST rebuilds them
            // from Items.
            for (int i = wfs.Count - 1; i >= 0; i--)
                wfs.Extract(i);
            return rslt;
        }

        /// <summary>
        /// Loads this group's own ON condition first, then each child's, recursively.
        /// </summary>
        public override void LoadJoins()
        {
            base.LoadJoins();
            for (int i = 0; i < Count; i++)
                Items[i].LoadJoins();
        }

        /// <summary>
        /// True when every path has the same first element. Every path, and the list itself, must
        /// be non-empty, or the indexing throws.
        /// </summary>
        private bool NeedDelete(ArrayList ll)
        {
            bool rslt = true;
            object obj = ((ArrayList)ll[0])[0];
            for (int i = 1; i < ll.Count; i++)
            {
                rslt = (obj == ((ArrayList)ll[i])[0]);
                if (!rslt)
                    break;
            }
            return rslt;
        }

        /// <summary>
        /// When no owner is given, one is picked from the sources the expression references. For
        /// each source it builds the path from the root group down to that source, strips the
        /// shared prefix, and picks the sibling with the highest index in their common group.
        /// Example: A at index 0 and B at index 2 of the root give [root,A] and [root,B]; root is
        /// stripped and B, at index 2, becomes the owner.
        /// </summary>
        public Link AddLinkAST(DataSourceBase ADatasourceOwner, SQLExpressionItem AST, LinkPlace APlace, bool ANewFlag)
        {
            Link rtnValue;
            ArrayList lst, ttt, dl;
            int k1, k2;
            DataSourceBase ds;
            DatasourceGroup dg;

            if (ADatasourceOwner == null)
            {
                dl = new ArrayList();
                AST.GetReferencedDatasourcesRecursive(dl);
                if (dl.Count > 0)
                {
                    for (int l = 0; l < dl.Count; l++)
                        dl[l] = ((SQLFromSource)dl[l]).Data;
                    lst = new ArrayList();
                    for (int l = 0; l < dl.Count; l++)
                    {
                        ttt = new ArrayList();
                        lst.Add(ttt);
                        ds = (DataSource)dl[l];
                        while (ds != null)
                        {
                            ttt.Insert(0, ds);
                            ds = ds.Group;
                        }
                    }
                    while (NeedDelete(lst))
                    {
                        for (int l = 0; l < lst.Count; l++)
                            ((ArrayList)lst[l]).RemoveAt(0);
                    }
                    ds = (DataSourceBase)((ArrayList)lst[0])[0];
                    dg = ds.Group;
                    k1 = dg.IndexOf(ds);
                    for (int l = 0; l < lst.Count; l++)
                    {
                        ds = (DataSourceBase)((ArrayList)lst[l])[0];
                        k2 = dg.IndexOf(ds);
                        if (k2 > k1)
                            k1 = k2;
                    }
                    ADatasourceOwner = dg[k1];
                }
            }
            // The link is created in the owner's group, and that group is flagged for reorder
            // within one update batch.
            dg = ADatasourceOwner.Group;
            dg.BeginUpdate();
            try
            {
                rtnValue = new Link(dg, QueryBuilder);
                rtnValue.SetLinkParamsInternal(ADatasourceOwner, AST, APlace, ANewFlag);
                dg.NotifyReorderNeeded();
            }
            finally
            {
                dg.EndUpdate();
            }
            return rtnValue;
        }

        /// <summary>
        /// Adds a WHERE conjunct as a WHERE link when Link accepts it as a simple WHERE link,
        /// leaving AddLinkAST to pick the owner. AHaveWhereJoins is only ever set to true here.
        /// </summary>
        private bool LoadExpressionItem(ref bool AHaveWhereJoins, SQLExpressionItem e)
        {
            bool rtnValue = Link.CanLoadExpressionAsSimpleWhereLink(this, e);
            if (rtnValue)
            {
                AHaveWhereJoins = true;
                Link lnk = AddLinkAST(null, e, LinkPlace.Where, false);
                if (ControlsCreated && lnk.CanCreateControls())
                    lnk.CreateControls();
            }
            return rtnValue;
        }

        /// <summary>
        /// Splits the WHERE clause the same way DataSourceBase.LoadJoin splits an ON condition, but
        /// produces WHERE links.
        /// </summary>
        private SQLExpressionItem LoadJoin(ref bool AHaveWhereJoins, SQLExpressionItem e)
        {
            SQLExpressionItem tmp;
            SQLExpressionItem rtnResult = e;
            e = Helpers.ExpressionRemoveBrackets(e);
            if (e is SQLExpressionAnd)
            {
                int i = 0;
                while (i < ((SQLExpressionAnd)e).Count)
                {
                    tmp = ((SQLExpressionAnd)e)[i];
                    tmp = Helpers.ExpressionRemoveBrackets(tmp);
                    if (tmp is SQLExpressionAnd)
                    {
                        tmp = LoadJoin(ref AHaveWhereJoins, ((SQLExpressionAnd)e)[i]);
                        if (tmp == null)
                            ((SQLExpressionAnd)e).Extract(i);
                        else
                            i += 1;
                    }
                    else
                    {
                        if (LoadExpressionItem(ref AHaveWhereJoins, ((SQLExpressionAnd)e)[i]))
                            ((SQLExpressionAnd)e).Extract(i);
                        else
                            i += 1;
                    }
                }
                if (((SQLExpressionAnd)e).Count == 0)
                {
                    e = null;
                    rtnResult = null;
                }
            }
            else if (!(e is SQLExpressionLogicalCollection))
            {
                if (LoadExpressionItem(ref AHaveWhereJoins, rtnResult))
                {
                    rtnResult = null;
                }
            }
            return rtnResult;
        }

        /// <summary>
        /// Returns the WHERE clause with the join conditions taken out, or null when all were used.
        /// A null AWhere returns null and leaves AHaveWhereJoins as it was.
        /// </summary>
        public SQLExpressionItem LoadWhereJoins(SQLExpressionItem AWhere, ref bool AHaveWhereJoins)
        {
            SQLExpressionItem rtnValue;
            if (AWhere != null)
            {
                BeginUpdate();
                try
                {
                    rtnValue = LoadJoin(ref AHaveWhereJoins, AWhere);
                }
                finally
                {
                    EndUpdate();
                }
            }
            else
                rtnValue = null;
            return rtnValue;
        }

        public override void UpdateChecks()
        {
            for (int i = 0; i < Count; i++)
            {
                Items[i].UpdateChecks();
            }
        }

        /// <summary>
        /// Collects every DataSourceObject in this group and its nested groups, then drops those
        /// whose DatabaseObject name does not equal ATableName. The filter covers all of AList, so
        /// any entries already in it are tested as well and must be DataSourceObject.
        /// </summary>
        public void FindTablesByDBName(SQLQualifiedName ATableName, ArrayList AList)
        {
            GetDatasourceByClass(typeof(DataSourceObject), AList);
            for (int i = AList.Count - 1; i >= 0; i--)
            {
                if (!QueryBuilder.SQLContext.IsQualifiedNamesEqual(ATableName, ((DataSourceObject)AList[i]).DatabaseObject))
                {
                    AList.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Only simple links are considered, and direction matters: left and right must match as
        /// given. This group's links are searched before nested groups, depth-first, and the first
        /// match is returned.
        /// </summary>
        public Link FindLink(DataSourceBase LeftDatasource, SQLQualifiedName LeftField, DataSourceBase RightDatasource, SQLQualifiedName RightField)
        {
            Link lnk;
            for (int i = 0; i < LinkCount; i++)
            {
                lnk = Links[i];
                if (lnk.Simple && (lnk.LeftDatasource == LeftDatasource) && (lnk.RightDatasource == RightDatasource) &&
                    (QueryBuilder.SQLContext.CompareQualifiedNames(lnk.LeftField, LeftField) == 0) &&
                    (QueryBuilder.SQLContext.CompareQualifiedNames(lnk.RightField, RightField) == 0))
                {
                    return lnk;
                }
            }
            for (int i = 0; i < Count; i++)
            {
                if (this[i] is DatasourceGroup)
                {
                    lnk = ((DatasourceGroup)this[i]).FindLink(LeftDatasource, LeftField, RightDatasource, RightField);
                    if (lnk != null)
                        return lnk;
                }
            }
            return null;
        }

        /// <summary>
        /// Compares AST nodes by reference: first this group's node, then each child's, recursing
        /// into child groups.
        /// </summary>
        public DataSourceBase FindDatasourceByAST(SQLFromObject fo)
        {
            DataSourceBase rtnValue;
            if (fo == astFromSource)
                rtnValue = this;
            else
            {
                rtnValue = null;
                DataSourceBase ds;
                for (int i = 0; i < Count; i++)
                {
                    ds = this[i];
                    if (ds.astFromSource == fo)
                    {
                        rtnValue = ds;
                        break;
                    }
                    else
                    {
                        if (ds is DatasourceGroup)
                        {
                            rtnValue = ((DatasourceGroup)ds).FindDatasourceByAST(fo);
                            if (rtnValue != null)
                                break;
                        }
                    }
                }
            }
            return rtnValue;
        }


        /// <summary>
        /// The base adds nothing, so a group contributes only what its children add.
        /// </summary>
        public override void GetDatasources(ArrayList AList)
        {
            base.GetDatasources(AList);
            for (int i = 0; i < Count; i++)
                Items[i].GetDatasources(AList);
        }

        public override void GetDatasourceByClass(Type ADatasourceClass, ArrayList AList)
        {
            base.GetDatasourceByClass(ADatasourceClass, AList);
            for (int i = 0; i < Count; i++)
                Items[i].GetDatasourceByClass(ADatasourceClass, AList);
        }

        /// <summary>
        /// Children are visited in reverse order.
        /// </summary>
        public override void GetDatasourcesBottomUp(ArrayList l)
        {
            for (int i = Count - 1; i >= 0; i--)
                Items[i].GetDatasourcesBottomUp(l);
        }

        /// <summary>
        /// Checks this group, then its direct children, and nested groups only when Recursive is
        /// true.
        /// </summary>
        public override bool ContainsDatasource(DataSourceBase ds, bool Recursive)
        {
            bool rtnValue = base.ContainsDatasource(ds, Recursive);
            if (!rtnValue)
                rtnValue = (Items.IndexOf(ds) != -1);
            if (!rtnValue)
            {
                if (Recursive)
                {
                    for (int i = 0; i < Count; i++)
                    {
                        if (this[i] is DatasourceGroup)
                        {
                            rtnValue = ((DatasourceGroup)this[i]).ContainsDatasource(ds, Recursive);
                            if (rtnValue)
                                return rtnValue;
                        }
                    }
                }
            }
            return rtnValue;
        }

        /// <summary>
        /// Merges WHERE-link conditions into AWhere. If AWhere is an AND, the joins are put at its
        /// front in their original order: taking them from the back and inserting each at 0 keeps
        /// that order. Example: joins [j1,j2] with AWhere [w1] give [j1,j2,w1]. Any other AWhere is
        /// added after the joins. With no WHERE links, AWhere is returned unchanged.
        /// </summary>
        public SQLExpressionItem AddWhereJoinConditions(SQLExpressionItem AWhere)
        {
            SQLExpressionItem rtnResult;
            SQLExpressionAnd joins = null;
            GetWhereJoinConditions(ref joins);
            if (joins != null)
            {
                if (AWhere != null)
                {
                    if (AWhere is SQLExpressionAnd)
                    {
                        for (int i = joins.Count - 1; i >= 0; i--)
                            ((SQLExpressionAnd)AWhere).Insert(0, joins.Extract(i));
                        rtnResult = AWhere;
                    }
                    else
                    {
                        joins.Add(AWhere);
                        rtnResult = joins;
                    }
                }
                else
                    rtnResult = joins;
            }
            else
                rtnResult = AWhere;
            return rtnResult;
        }
    }
}
