/*
 * Models the FROM clause of one union subquery as a tree. Leaf sources such as tables and
 * subqueries sit inside DatasourceGroup nodes, and each source holds its parsed SQLFromSource node
 * and its place in the parent group's Items list. Join links live in the Links list of the group
 * that holds their owning source. CreateResultAST turns FROM-placed links into each source's
 * JoinOn, while AddWhereJoinConditions gathers the WHERE-placed ones. Loading parsed SQL takes two
 * phases: LoadFromAST builds the tree and sets each JoinOn aside, then LoadJoins turns those
 * conditions into links once every source exists. Changes set a reorder flag that the next
 * DoSQLUpdated acts on, and a syntax provider without ANSI joins moves FROM links to WHERE.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Xml;

using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Utils;	
using System.Linq;



namespace lanleRa.PelroTec.Engine.QueryBuilder
{
   /// <summary>
   /// Base of every FROM-clause entry; it enters its group's Items through the Group setter, owns
   /// its FromSource node and disposes that node in Dispose.
   /// </summary>
   [ToolboxItem(false)]
public class DataSourceBase : ControlOwner
{

	#region Properties

	/// <summary>
	/// Null only for the root FROM clause of a union subquery, which the constructor detects when
	/// the owner is a UnionSubQuery.
	/// </summary>
	private DatasourceGroup fGroup;
	public DatasourceGroup Group {
		get {
			return fGroup;
		}
		set {
			SetGroup(value);
		}
	}

	/// <summary>
	/// Taken either from the owner itself or from the group, so every source in one tree reaches
	/// the same subquery.
	/// </summary>
	internal UnionSubQuery fQuery;
	public UnionSubQuery Query {
		get {
			return fQuery;
		}
	}

	/// <summary>
	/// Rendered SQL of the result AST, so the name follows changes to the join and the source.
	/// </summary>
	public string DataSourceName {
		get {
			return GetDataSourceName();
		}
	}

	public SQLJoinKind JoinKind {
		get {
			return GetJoinKind();
		}
		set {
			SetJoinKind(value);
		}
	}

	public Type JoinKindClass {
		get {
			return GetJoinKindClass();
		}
		set {
			SetJoinKindClass(value);
		}
	}

	/// <summary>
	/// Holds the JoinOn detached by LoadFromAST until LoadJoins turns it into links; it is null
	/// outside that window.
	/// </summary>
	private SQLExpressionItem ftmpJoin;
	private SQLFromSource astFromSource;
	public SQLFromSource FromSource {
		get {
			return astFromSource;
		}
		set {
			astFromSource = value;
		}
	}

	#endregion

	#region Constructor and destructor

	/// <summary>
	/// A UnionSubQuery owner makes this the root with no group. Otherwise updateParent must be a
	/// DatasourceGroup, because the cast throws for anything else. Setting Group registers this
	/// source in the group's Items before Query is read from it. The SyntaxProviderChanged
	/// subscription is removed again in Dispose.
	/// </summary>
	public DataSourceBase(ControlOwner owner, ControlOwner updateParent, QueryBuilder queryBuilder) : base(owner, updateParent, queryBuilder)
	{
		if(owner is UnionSubQuery) {
			fQuery = (UnionSubQuery)owner;
			fGroup = null;
		}
		else {
			Group = (DatasourceGroup)updateParent;
			fQuery = Group.Query;
		}
		SQLContext.SyntaxProviderChanged += SyntaxProviderChanged;
	}

	protected override void Dispose(bool disposing)
	{
		SQLContext.SyntaxProviderChanged -= SyntaxProviderChanged;
		// Clearing Group takes the source out of the parent's Items, so later reorders and AST
		// builds no longer see it.
		Group = null;
		if(astFromSource != null) 
		{
			astFromSource.Dispose();
		}
		astFromSource = null;
		base.Dispose(disposing);
	}

	#endregion

	#region Methods

	private SQLJoinKind GetJoinKind()
	{
		return astFromSource.JoinKind;
	}

	private void SetJoinKind(SQLJoinKind value)
	{
		// The update bracket batches notifications, and the diagram is repainted after EndUpdate
		// so link drawings show the new outer and inner sides.
		BeginUpdate();
		try {
			SetJoinKindInternal(value);
			NotifySQLUpdated();
		}
		finally {
			EndUpdate();
		}
		if(this.Query.DiagramPane != null)
		this.Query.DiagramPane.GetControl().Invalidate();
	}

	private Type GetJoinKindClass()
	{
		if(astFromSource.JoinKind != null)
			return astFromSource.JoinKind.GetType();
		else
			return null;
	}

	/// <summary>
	/// Builds a join kind of the requested type, passing SQLContext to its constructor, copies the
	/// old settings into it through Assign, and stores it through JoinKind so notifications fire;
	/// asking for the current type does nothing.
	/// </summary>
	private void SetJoinKindClass(Type value)
	{
		if(JoinKindClass == null || JoinKindClass != value) {
			SQLJoinKind newValue = (SQLJoinKind)Activator.CreateInstance(value, new object[1] {
				SQLContext
			});
			if(JoinKind != null)
				newValue.Assign(JoinKind);
			JoinKind = newValue;
		}
	}

	/// <summary>
	/// Moves the source between the Items lists of the old and new group and redirects
	/// UpdateParent, so notifications flow to the new group.
	/// </summary>
	private void SetGroup(DatasourceGroup value)
	{
		if(fGroup != value) {
			if(fGroup != null)
				fGroup.UnregisterDatasourceBase(this);
			fGroup = value;
			if(fGroup != null)
				fGroup.RegisterDatasourceBase(this);
			UpdateParent = value;
		}
	}

	protected override void GetASTChildren(ArrayList l)
	{
		base.GetASTChildren(l);
		if(astFromSource != null) {
		l.Add(astFromSource);
		}
	}

	/// <summary>
	/// Clones FromSource and rebuilds its JoinOn from the group's FROM-placed links owned by this
	/// source. With no such links JoinOn is cleared, one link is cloned directly, and several are
	/// cloned into an AND that is then simplified. For example, links a.id = b.id and a.x = b.x
	/// give JoinOn a.id = b.id AND a.x = b.x. Without a group, or in a group with no links, the
	/// clone keeps whatever JoinOn it was cloned with.
	/// </summary>
	protected override AstNode CreateResultAST()
	{
		var Result = default(AstNode);
		if(astFromSource != null) {
			Result = astFromSource.Clone(SQLContext);
			if(Group != null && Group.LinkCount > 0) {
				ArrayList linksList = new ArrayList();
				for(int i = 0; i < Group.LinkCount; i++) {
					var link = Group.Links[i];
					// WHERE-placed links are skipped here; AddWhereJoinConditions emits them
					// instead.
					if(link.Place == LinkPlace.From)
					{
					if(link.DatasourceOwner == this) {
						if(link.LinkExpression != null)
							linksList.Add(link.LinkExpression);
					}
					}
				}
				if(linksList.Count == 0) {
					((SQLFromSource)Result).JoinOn = null;
				}
				else if(linksList.Count == 1) {
					((SQLFromSource)Result).JoinOn = ((SQLExpressionItem)(linksList[0])).Clone(SQLContext);
				}
				else {
					SQLExpressionAnd expr = new SQLExpressionAnd(SQLContext);
					for(int i = 0; i < linksList.Count; i++) {
						expr.Add(((SQLExpressionItem)(linksList[i])).Clone(SQLContext));
					}
					((SQLFromSource)Result).JoinOn = Helpers.SimplifyLogicalExpression(expr);
				}
			}
		}
		else {
			Result = null;
		}
		return Result;
	}


	public virtual void SaveLayout(XmlDocument document, XmlElement unionSubQuery, SQLBuilder sqlBuilder)
	{
	}

	public virtual void LoadLayout(XmlElement unionSubQuery, SQLBuilder sqlBuilder)
	{
	}

	protected virtual string GetDataSourceName()
	{
		return GetResultSQL(SQLContext.SQLBuilderExpression);
	}

	/// <summary>
	/// Adopts fs and back-links it through Data. Its JoinOn is detached into ftmpJoin so that
	/// LoadJoins can turn it into links once every source of the tree exists. Returns whether the
	/// node carries a join kind.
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
	/// Turns the condition into a simple FROM link owned by this source when it qualifies; on false
	/// the caller keeps the term. Controls are made only when this source already has them.
	/// </summary>
	private bool LoadExpressionItem(SQLExpressionItem e)
	{
		bool result = Link.CanLoadExpressionAsSimpleLink(this, e);
		if(result) {
			Link link = new Link(Group, this.QueryBuilder);
			link.SetLinkParamsInternal(this, e, LinkPlace.From, false);
			if(ControlsCreated) {
				if(link.CanCreateControls()) {
					link.CreateControls();
				}
			}
		}

		return result;
	}

	/// <summary>
	/// Turns each simple term of an AND into a link and extracts it, recursing into nested ANDs. It
	/// returns null when every term was consumed, otherwise the original expression with its
	/// leftovers. For example, in a.id = b.id AND a.x &gt; 5 the first term becomes a link if it
	/// qualifies, and the AND comes back holding only a.x &gt; 5. OR and other logical collections
	/// are returned untouched.
	/// </summary>
	private SQLExpressionItem LoadJoin(SQLExpressionItem e)
	{
		SQLExpressionItem result = e;
		e = Helpers.ExpressionRemoveBrackets(e);
		if(e is SQLExpressionAnd) {
			int i = 0;
			// The index advances only when a term stays, because Extract shifts the following
			// terms down one place.
			while(i < ((SQLExpressionAnd)e).Count) {
				if(Helpers.ExpressionRemoveBrackets(((SQLExpressionAnd)e)[i]) is SQLExpressionAnd) {
					// A fully consumed nested AND is dropped; otherwise it stays with its own
					// remaining terms already reduced in place.
					if(LoadJoin(((SQLExpressionAnd)e)[i]) == null) {
						((SQLExpressionAnd)e).Extract(i);
					}
					else {
						i++;
					}
				}
				else if(LoadExpressionItem(((SQLExpressionAnd)e)[i])) {
					((SQLExpressionAnd)e).Extract(i);
				}
				else {
					i++;
				}
			}
			if(((SQLExpressionAnd)e).Count == 0) {
				result = null;
			}
		}
		else if(!(e is SQLExpressionLogicalCollection)) {
			if(LoadExpressionItem(result))
				result = null;
		}
		return result;
	}

	/// <summary>
	/// Second loading phase. Whatever LoadJoin could not split into simple links becomes one
	/// complex FROM link holding the remainder. The group's update bracket batches the
	/// notifications, and ftmpJoin is cleared so a repeated call does nothing.
	/// </summary>
	public virtual void LoadJoins()
	{
		if(ftmpJoin != null) {
			Group.BeginUpdate();
			try {
				ftmpJoin = LoadJoin(ftmpJoin);
				if(ftmpJoin != null) {
					Link link = new Link(Group, this.QueryBuilder);
					link.SetLinkParamsInternal(this, ftmpJoin, LinkPlace.From, false);
					if(ControlsCreated) {
						if(link.CanCreateControls()) {
							link.CreateControls();
						}
					}
				}
				ftmpJoin = null;
			}
			finally {
				Group.EndUpdate();
			}
		}
	}

	public virtual void UpdateChecks()
	{
	}

	public virtual void GetDatasources(ArrayList list)
	{
	}

	public virtual void GetDatasourceByClass(Type datasourceClass, ArrayList list)
	{
		// Matches the exact type or a subclass; groups override this to recurse into their
		// children.
		if(this.GetType() == datasourceClass || this.GetType().IsSubclassOf(datasourceClass))
			list.Add(this);
	}

	public virtual void GetDatasourcesBottomUp(ArrayList l)
	{
	}

	public virtual bool ContainsDatasource(DataSourceBase ds, bool recursive)
	{
		return (this == ds);
	}

	#region RealignLinks method
	/// <summary>
	/// Links touching this source can sit in any group, so the walk starts at the FROM-clause root
	/// and descends into every nested group. It realigns and repaints each drawn link whose left or
	/// right end is this source.
	/// </summary>
	private void RealignLinksFromGroup(DatasourceGroup group)
	{
		for(int i = 0; i < group.LinkCount; i++) {
			Link link = group.Links[i];
			if(link.LinkControl != null) {
				if(link.LeftDatasource == this || link.RightDatasource == this) {
					link.LinkControl.ReAlign();
					link.LinkControl.Invalidate();
				}
			}
		}
		for(int i = 0; i < group.Count; i++) {
			DataSourceBase ds = group[i];
			if(ds is DatasourceGroup) {
				RealignLinksFromGroup((DatasourceGroup)ds);
			}
		}
	}

	public void RealignLinks()
	{
		RealignLinksFromGroup(this.Query.FromClause);
	}
	#endregion

	/// <summary>
	/// Unlike RealignLinks, this looks only at the links of its own group.
	/// </summary>
	public void InvalidateLinks()
	{
		if(Group != null) {
			for(int i = 0; i < Group.LinkCount; i++) {
				Link link = Group.Links[i];
				if(link.LinkControl != null) {
					if(link.LeftDatasource == this || link.RightDatasource == this) 
					{
						link.LinkControl.Invalidate();
					}
				}
			}
		}
	}

	/// <summary>
	/// Swaps the join kind without notifications, disposing the old one, and then derives link
	/// sides from it. Left outer makes the left side Outer and right outer makes the right side
	/// Outer; a null join kind leaves both Inner. The sides go to FROM links owned by this source
	/// and, when the dialect has Oracle or Transact-SQL style joins, to WHERE links owned by this
	/// source.
	/// </summary>
	internal void SetJoinKindInternal(SQLJoinKind value)
	{
		if(astFromSource.JoinKind != null)
			astFromSource.JoinKind.Dispose();
		astFromSource.JoinKind = value;
		if(Group != null) {
			LinkSideType left;
			LinkSideType right;
			if(JoinKind != null) {
				if(JoinKind.IsLeftOuter())
					left = LinkSideType.Outer;
				else
					left = LinkSideType.Inner;
				if(JoinKind.IsRightOuter())
					right = LinkSideType.Outer;
				else
					right = LinkSideType.Inner;
			}
			else {
				left = LinkSideType.Inner;
				right = LinkSideType.Inner;
			}
			for(int i = 0; i < Group.Links.Count; i++) {
				Link link = Group.Links[i];
				if(link.DatasourceOwner == this && (link.Place == LinkPlace.From || (link.Place == LinkPlace.Where && (SQLContext.SyntaxProvider.IsSupportOracleJoins() || SQLContext.SyntaxProvider.IsSupportTransactSQLJoins())))) {
					// The sides are swapped for a simple link whose right datasource is outside
					// its owner. For example, a left outer kind then gives fLeftType Inner and
					// fRightType Outer.
					if(link.Simple == false || link.DatasourceOwner.ContainsDatasource(link.RightDatasource, true)) {
						link.fLeftType = left;
						link.fRightType = right;
					}
					else {
						link.fLeftType = right;
						link.fRightType = left;
					}
				}
			}
		}
	}
	#endregion

	/// <summary>
	/// Hook with no body here; DatasourceGroup overrides it.
	/// </summary>
	protected virtual void SyntaxProviderChanged(object sender, EventArgs a)
	{
	}
}		//eof DataSourceBase class

#region class DatasourceGroup
/// <summary>
/// A parenthesized group of sources, or the whole FROM clause when created for a UnionSubQuery;
/// Items holds its children and Links the links among them.
/// </summary>
[ToolboxItem(false)]
public class DatasourceGroup : DataSourceBase
{
 
	/// <summary>
	/// The order of Items is the order the sources appear in the generated FROM, and
	/// ReorderDatasourcesInternal rewrites it.
	/// </summary>
	public readonly List<DataSourceBase> Items = new List<DataSourceBase>();
	public readonly List<Link> Links = new List<Link>();

	#region Properties
	public int Count {
		get {
			return Items.Count;
		}
	}

	public DataSourceBase this[int index] {
		get {
			return Items[index];
		}
	}

	public int LinkCount {
		get {
			return Links.Count;
		}
	}

	/// <summary>
	/// Root of the FROM tree: the root points to itself and nested groups get the owner passed in.
	/// LoadFromAST creates its children with this as their owner.
	/// </summary>
	private DatasourceGroup fFromClause;
	public DatasourceGroup FromClause {
		get {
			return fFromClause;
		}
	}
	#endregion

	#region Constructor
	public DatasourceGroup(DatasourceGroup owner, DatasourceGroup updateParent, QueryBuilder queryBuilder) : base(owner, updateParent, queryBuilder)
	{
		fFromClause = owner;
	}

	public DatasourceGroup(UnionSubQuery AOwner, QueryBuilder queryBuilder) : base(AOwner, AOwner, queryBuilder)
	{
		fFromClause = this;
	}
	#endregion

	#region Methods

	/// <summary>
	/// An empty group yields null, so nothing is emitted for it. Otherwise the base clone of
	/// FromSource receives each child's ResultAST in Items order. When there is no FromSource to
	/// clone, a new SQLFromClause takes its place.
	/// </summary>
	protected override AstNode CreateResultAST()
	{
		if(Count > 0) {
			AstNode Result = base.CreateResultAST();
			if(Result == null && Count > 0)
				Result = new SQLFromClause(SQLContext);
			if(Result != null && Count > 0) {
				for(int i = 0; i < Count; i++) {
					((SQLFromGroup)Result).Add((SQLFromSource)Items[i].ResultAST);
				}
			}
			return Result;
		}
		return null;
	}

	/// <summary>
	/// Called from SetGroup; adds the source with no notification and no duplicate check.
	/// </summary>
	public void RegisterDatasourceBase(DataSourceBase datasourceBase)
	{
		Items.Add(datasourceBase);
	}

	public void UnregisterDatasourceBase(DataSourceBase datasourceBase)
	{
		Items.Remove(datasourceBase);
	}

	public void RegisterLink(Link link)
	{
		Links.Add(link);
	}

	public void UnregisterLink(Link link)
	{
		Links.Remove(link);
	}

	/// <summary>
	/// Set by NotifyReorderNeeded and consumed by the next DoSQLUpdated, so several changes inside
	/// one update bracket cause a single reorder.
	/// </summary>
	private bool fReorderNeeded;
	protected override void DoSQLUpdated()
	{
		if(IsDisposing || this.QueryBuilder.IsDisposed)
			return;
		if(fReorderNeeded) {
			fReorderNeeded = false;
			if(this.QueryBuilder != null && !this.QueryBuilder.IsDisposing) {
				ReorderDatasourcesInternal();
			}
		}
		base.DoSQLUpdated();
	}

	/// <summary>
	/// These internal members change Items without notifications, so the reorder can rebuild the
	/// list quietly.
	/// </summary>
	internal int AddInternal(DataSourceBase datasource)
	{
		Items.Add(datasource);
		return Items.Count - 1;
	}

	internal void InsertInternal(int index, DataSourceBase datasource)
	{
		Items.Insert(index, datasource);
	}

	protected int RemoveInternal(DataSourceBase item)
	{
		int index = Items.IndexOf(item);
		if(index != -1)
			Items.RemoveAt(index);
		return index;
	}

	protected void DeleteInternal(int index)
	{
		Items.RemoveAt(index);
	}

	internal DataSourceBase ExtractInternal(DataSourceBase item)
	{
		int index = Items.IndexOf(item);
		if(index > -1) {
			Items.RemoveAt(index);
			return item;
		}
		return null;
	}

	/// <summary>
	/// Runs only when CanReorderDatasources is set. With ANSI joins, the children are split into
	/// sets of sources connected by FROM links, and each set is ordered like the current Items.
	/// Sets that are a single child group go to MoveFromChild, and in a nested group the unlinked
	/// sets move to the parent, which is asked to reorder. Empty sets are dropped before Items is
	/// cleared and refilled set by set. Without ANSI joins, each new simple link takes its join
	/// kind from an existing simple link between the same two sources.
	/// </summary>
	protected void ReorderDatasourcesInternal()
	{
		Link link, link2, link3;
		int i;

		if(QueryBuilder.CanReorderDatasources) {

			if(Query.UseANSIJoins) {
				ArrayList linksList = new ArrayList();
				for(i = 0; i < LinkCount; i++) {
					link = Links[i];
					if(link.Place == LinkPlace.From) {
						linksList.Add(Links[i]);
					}
				}

				ArrayList datasourcesList = new ArrayList();
				for(i = 0; i < Count; i++) {
					datasourcesList.Add(Items[i]);
				}

				var datasourcesSets = new System.Collections.Generic.List<DataSourcesSet>();
				// Each pass seeds a set with the first remaining source, so the loop ends only if
				// LoadAllLinkedForDatasource removes what it collects from datasourcesList.
				while(datasourcesList.Count > 0) {
					var currentDSSet = new DataSourcesSet();
					datasourcesSets.Add(currentDSSet);
					currentDSSet.LoadAllLinkedForDatasource((DataSourceBase)datasourcesList[0], datasourcesList, linksList);
					currentDSSet.ReorderByTemplate(Items);
				}
				// Backward loops keep RemoveAt from skipping the entry that follows a removed one.
				for(i = datasourcesSets.Count - 1; i >= 0; i--) {
					var DataSourcesSet = datasourcesSets[i];
					if(DataSourcesSet.Datasources.Count == 1 && DataSourcesSet.Datasources[0] is DatasourceGroup) {
						DataSourcesSet.MoveFromChild(this);
					}
				}
				if(Group != null) {
					for(i = datasourcesSets.Count - 1; i >= 0; i--) {
						var DataSourcesSet = datasourcesSets[i];
						if(DataSourcesSet.Links.Count == 0) {
							DataSourcesSet.MoveToParentGroup(this);
							datasourcesSets.RemoveAt(i);
							Group.NotifyReorderNeeded();
						}
					}
				}
				for(i = datasourcesSets.Count - 1; i >= 0; i--) {
					var currentDSSet = datasourcesSets[i];
					if(currentDSSet.Datasources.Count == 0) {
						datasourcesSets.RemoveAt(i);
					}
					else if(currentDSSet.Datasources.Count == 1 && currentDSSet.Datasources[0] is DatasourceGroup && ((DatasourceGroup)currentDSSet.Datasources[0]).Count == 0) {
						datasourcesSets.RemoveAt(i);
					}
				}

				// Items is emptied from the end before WriteToGroup refills it in set order.
				for(i = Count - 1; i >= 0; i--) {
					ExtractInternal(this[i]);
				}

				for(i = 0; i < datasourcesSets.Count; i++) {
					DataSourcesSet DataSourcesSet = datasourcesSets[i];
					DataSourcesSet.WriteToGroup(this);
				}
			}
			else {
				for(i = 0; i < LinkCount; i++) {
					link = Links[i];
					if(link.Simple && link.fNewFlag) {
						link3 = null;
						for(int j = 0; j < LinkCount; j++) {
							link2 = Links[j];
							if(link2.fNewFlag == false && link2.Simple) {
								// Matches an older simple link joining the same two sources in
								// either direction.
								if(((link.LeftDatasource == link2.LeftDatasource) && (link.RightDatasource == link2.RightDatasource)) || ((link.LeftDatasource == link2.RightDatasource) && (link.RightDatasource == link2.LeftDatasource))) {
									link3 = link2;
									break;
								}
							}
						}
						if(link3 != null) {
							Type newClass;
							// For example, if the older link has A on the left as Inner and B on
							// the right as Outer, a new link with A on the left gets
							// SQLJoinKindRight, and a new link with B on the left gets
							// SQLJoinKindLeft. Inner on both sides gives Inner, and Outer on both
							// gives full Outer.
							if(link3.LeftType == LinkSideType.Inner && link3.RightType == LinkSideType.Inner) {
								newClass = typeof(SQLJoinKindInner);
							}
							else if(link3.LeftType == LinkSideType.Outer && link3.RightType == LinkSideType.Outer) {
								newClass = typeof(SQLJoinKindOuter);
							}
							else if(link.LeftDatasource == link3.LeftDatasource) {
								if(link3.LeftType == LinkSideType.Inner) {
									newClass = typeof(SQLJoinKindRight);
								}
								else {
									newClass = typeof(SQLJoinKindLeft);
								}
							}
							else {
								if(link3.LeftType == LinkSideType.Inner)
									newClass = typeof(SQLJoinKindLeft);
								else
									newClass = typeof(SQLJoinKindRight);
							}
							link.SetJoinKindClass(newClass);
						}
					}
				}
			}
		}
		// Runs even when reordering is disabled, so no new flag outlives one pass.
		for(i = 0; i < LinkCount; i++) {
			Links[i].fNewFlag = false;
		}
	}

	/// <summary>
	/// A nested group marks itself and passes the request up through every parent, all inside one
	/// update bracket on the root FROM clause. The root only brackets itself.
	/// </summary>
	public void NotifyReorderNeeded()
	{
		if(Group != null) {
			this.Query.FromClause.BeginUpdate();
			try {
				fReorderNeeded = true;
				NotifySQLUpdated();
				Group.NotifyReorderNeeded();
			}
			finally {
				this.Query.FromClause.EndUpdate();
			}
		}
		else {
			BeginUpdate();
			try {
				fReorderNeeded = true;
				NotifySQLUpdated();
			}
			finally {
				EndUpdate();
			}
		}
	}

	/// <summary>
	/// Depth first, child groups before this group, it adds clones of WHERE-link conditions to an
	/// AND. The AND is created on first use, so null means none were found.
	/// </summary>
	protected void GetWhereJoinConditions(ref SQLExpressionAnd and)
	{
		Link link;

		for(int i = 0; i < Count; i++) {
			DataSourceBase ds = this[i];
			if(ds is DatasourceGroup) {
				((DatasourceGroup)ds).GetWhereJoinConditions(ref and);
			}
		}
		for(int i = 0; i < LinkCount; i++) {
			link = Links[i];
			if(link.Place == LinkPlace.Where) {
				if(and == null)
					and = new SQLExpressionAnd(SQLContext);
				and.Add(link.LinkExpression.Clone(SQLContext));
			}
		}
	}

	/// <summary>
	/// True when ds is found, recursively, in a child placed before 'before'; if 'before' is
	/// missing or first, the answer is false.
	/// </summary>
	public bool ContainsDatasourceBefore(DataSourceBase ds, DataSourceBase before)
	{
		int index = Items.IndexOf(before);
		if(index > 0) {
			for(int i = 0; i < index; i++) {
				if(this[i].ContainsDatasource(ds, true))
					return true;
			}
		}
		return false;
	}

	public override void SaveLayout(XmlDocument document, XmlElement unionSubQuery, SQLBuilder sqlBuilder)
	{
		for(int i = 0; i < Count; i++) {
			this[i].SaveLayout(document, unionSubQuery, sqlBuilder);
		}
	}

	public override void LoadLayout(XmlElement unionSubQuery, SQLBuilder sqlBuilder)
	{
		for(int i = 0; i < Count; i++) {
			this[i].LoadLayout(unionSubQuery, sqlBuilder);
		}
	}

	public int IndexOf(DataSourceBase item)
	{
		return Items.IndexOf(item);
	}

	public int Add(DataSourceBase datasource)
	{
		// The first child gives the group an SQLFromGroup node, which CreateResultAST then clones.
		int Result = AddInternal(datasource);
		if(FromSource == null)
			FromSource = new SQLFromGroup(SQLContext);
		NotifySQLUpdated();
		return Result;
	}

	public void Delete(int index)
	{
		DeleteInternal(index);
		NotifySQLUpdated();
	}

	public int Remove(DataSourceBase item)
	{
		int Result = RemoveInternal(item);
		NotifySQLUpdated();
		return Result;
	}

	/// <summary>
	/// After the base adopts the group node, one child is made per entry. Nested groups recurse,
	/// SQLFromObject becomes DataSourceObject, SQLFromQuery becomes DataSourceQuery and anything
	/// else becomes DataSource. Each child joins this group through its constructor.
	/// </summary>
	public override bool LoadFromAST(SQLFromSource fs)
	{
		bool Result;
		DatasourceGroup datasourceGroup;
		DataSource datasource;
		SQLFromGroup fg;

		Result = base.LoadFromAST(fs);
		fg = (SQLFromGroup)FromSource;
		for(int i = 0; i < fg.Count; i++) {
			//Check if datasourceContainer or datasource
			if(fg[i] is SQLFromGroup) {
				datasourceGroup = new DatasourceGroup(FromClause, this, this.QueryBuilder);
				// The non-short-circuit OR loads every child, so Result is true if any node in the
				// subtree has a join kind.
				Result = datasourceGroup.LoadFromAST((SQLFromGroup)fg[i]) | Result;
				if(ControlsCreated) {
					if(datasourceGroup.CanCreateControls()) {
						datasourceGroup.CreateControls();
					}
				}
			}
			else {
				if(fg[i] is SQLFromObject) {
					datasource = new DataSourceObject(FromClause, this, this.QueryBuilder);
				}
				else if(fg[i] is SQLFromQuery) {
					datasource = new DataSourceQuery(FromClause, this, this.QueryBuilder);
				}
				else {
					datasource = new DataSource(FromClause, this, this.QueryBuilder);
				}
				fg[i].Data = datasource;
				Result = datasource.LoadFromAST(fg[i]) | Result;
				if(ControlsCreated) {
					if(datasource.CanCreateControls()) {
						datasource.CreateControls();
					}
				}
			}
		}
		// The entries are extracted from the group node in reverse so indexes stay valid, because
		// CreateResultAST adds the children's own ASTs back in.
		for(int i = fg.Count - 1; i >= 0; i--) {
			fg.Extract(i);
		}
		return Result;
	}

	public override void LoadJoins()
	{
		base.LoadJoins();
		for(int i = 0; i < Count; i++) {
			Items[i].LoadJoins();
		}
	}

	/// <summary>
	/// True when every ancestor path starts with the same object, meaning that level is shared. It
	/// reads the first path's head, so ll and that path must not be empty.
	/// </summary>
	private bool NeedDelete(ArrayList ll)
	{
		bool Result = true;
		object o = ((ArrayList)ll[0])[0];
		for(int i = 1; i < ll.Count; i++) {
			Result = (o == ((ArrayList)ll[i])[0]);
			if(!Result)
				break;
		}
		return Result;
	}

	/// <summary>
	/// With a null owner, the owner is chosen from the sources the expression references. The path
	/// of each source runs from the root group down, the common prefix is stripped, and the
	/// last-placed branch where the paths split becomes the owner. For example, with root [A, G[B,
	/// C]] and B.id = C.id, the paths [root, G, B] and [root, G, C] lose root and G, so C, placed
	/// after B in G, owns the link. The link then joins the owner's group, which is asked to
	/// reorder.
	/// </summary>
	public Link AddLinkAST(DataSourceBase datasourceOwner, SQLExpressionItem ast, LinkPlace place, bool newFlag)
	{
		Link Result;

		if(datasourceOwner == null) {
			var Nodes = new ArrayList();
			ast.GetReferencedDatasourcesRecursive(Nodes);
			if(Nodes.Count > 0) {
				for(int i = 0; i < Nodes.Count; i++) {
					Nodes[i] = ((SQLFromSource)Nodes[i]).Data;
				}
				var List = new ArrayList();
				for(int i = 0; i < Nodes.Count; i++) {
					var ALevel = new ArrayList();
					List.Add(ALevel);
					DataSourceBase ADatasource = (DataSource)Nodes[i];
					while(ADatasource != null) {
						ALevel.Insert(0, ADatasource);
						ADatasource = ADatasource.Group;
					}
				}
				while(NeedDelete(List)) {
					for(int i = 0; i < List.Count; i++) {
						((ArrayList)List[i]).RemoveAt(0);
					}
				}

				DataSourceBase ADatasource1 = (DataSourceBase)((ArrayList)List[0])[0];
				DatasourceGroup AGroup = ADatasource1.Group;
				int ind = AGroup.IndexOf(ADatasource1);
				for(int i = 0; i < List.Count; i++) {
					ADatasource1 = (DataSourceBase)((ArrayList)List[i])[0];
					int j = AGroup.IndexOf(ADatasource1);
					if(j > ind)
						ind = j;
				}
				datasourceOwner = AGroup[ind];
			}
		}

		DatasourceGroup datasourceGroup = datasourceOwner.Group;
		datasourceGroup.BeginUpdate();
		try {
			Result = new Link(datasourceGroup, this.QueryBuilder);
			Result.SetLinkParamsInternal(datasourceOwner, ast, place, newFlag);
			datasourceGroup.NotifyReorderNeeded();
		}
		finally {
			datasourceGroup.EndUpdate();
		}

		return Result;
	}

	/// <summary>
	/// A condition that qualifies as a simple WHERE link becomes one, with its owner chosen by
	/// AddLinkAST, and haveWhereJoins is set.
	/// </summary>
	private bool LoadExpressionItem(ref bool haveWhereJoins, SQLExpressionItem e)
	{
		bool result = Link.CanLoadExpressionAsSimpleWhereLink(this, e);
		if(result) {
			haveWhereJoins = true;
			Link link = AddLinkAST(null, e, LinkPlace.Where, false);
			if(ControlsCreated) {
				if(link.CanCreateControls()) {
					link.CreateControls();
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Like the source-level LoadJoin, but it rewrites the tree. Consumed terms are removed and a
	/// nested AND is replaced by its remainder. An AND left with one term collapses to that term
	/// and is disposed; with no terms left it is disposed and null returned. For example, a.id =
	/// b.id AND a.x &gt; 5 yields a link plus the bare a.x &gt; 5.
	/// </summary>
	private SQLExpressionItem LoadJoin(ref bool haveWhereJoins, SQLExpressionItem expression)
	{
		SQLExpressionItem Result = expression, e = Helpers.ExpressionRemoveBrackets(expression), e1;

		if(e is SQLExpressionAnd) {
			int i = 0;
			while(i < ((SQLExpressionAnd)e).Count) {
				e1 = ((SQLExpressionAnd)e)[i];
				e1 = Helpers.ExpressionRemoveBrackets(e1);
				if(e1 is SQLExpressionAnd) {
					e1 = LoadJoin(ref haveWhereJoins, ((SQLExpressionAnd)e)[i]);
					if(e1 == null) {
						((SQLExpressionAnd)e).Extract(i);
					}
					else {
						((SQLExpressionAnd)e).Extract(i);
						((SQLExpressionAnd)e).Insert(i, e1);
						i++;
					}
				}
				else if(LoadExpressionItem(ref haveWhereJoins, ((SQLExpressionAnd)e)[i])) {
					((SQLExpressionAnd)e).Extract(i);
				}
				else {
					i++;
				}
			}
			if(((SQLExpressionAnd)e).Count == 1) {
				Result = ((SQLExpressionAnd)e).Extract(0);
				expression.Dispose();
			}
			else if(((SQLExpressionAnd)e).Count == 0) {
				expression.Dispose();
				Result = null;
			}
		}
		else if(!(e is SQLExpressionLogicalCollection)) {
			if(LoadExpressionItem(ref haveWhereJoins, Result)) 
				Result = null;
		}
		return Result;
	}

	/// <summary>
	/// Returns what remains of the WHERE condition once its join terms became links. haveWhereJoins
	/// is only ever set to true, so the caller must initialize it.
	/// </summary>
	public SQLExpressionItem LoadWhereJoins(SQLExpressionItem where, ref bool haveWhereJoins)
	{
		SQLExpressionItem Result;

		if(where != null) {
			BeginUpdate();
			try {
				Result = LoadJoin(ref haveWhereJoins, where);
			}
			finally {
				EndUpdate();
			}
		}
		else {
			Result = null;
		}
		return Result;
	}

	public override void UpdateChecks()
	{
		for(int i = 0; i < Count; i++) {
			Items[i].UpdateChecks();
		}
	}

	/// <summary>
	/// Collects every DataSourceObject in the subtree and then filters the whole list, including
	/// any earlier entries, down to those whose database object matches tableName.
	/// </summary>
	public void FindTablesByDBName(SQLQualifiedName tableName, ArrayList list)
	{
		GetDatasourceByClass(typeof(DataSourceObject), list);
		for(int i = list.Count - 1; i >= 0; i--) {
			if(!this.QueryBuilder.SQLContext.IsQualifiedNamesEqual(tableName, ((DataSourceObject)list[i]).DatabaseObject))
				list.RemoveAt(i);
		}
	}

	/// <summary>
	/// Matches only simple links in exactly this direction, so swapped left and right do not match.
	/// It searches this group's links first and then the nested groups.
	/// </summary>
	public Link FindLink(DataSourceBase leftDatasource, SQLQualifiedName leftField, DataSourceBase rightDatasource, SQLQualifiedName rightField)
	{
		Link link;
		for(int i = 0; i < LinkCount; i++) {
			link = Links[i];
			if(link.Simple && link.LeftDatasource == leftDatasource && link.RightDatasource == rightDatasource && this.QueryBuilder.SQLContext.CompareQualifiedNames(link.LeftField, leftField) == 0 && this.QueryBuilder.SQLContext.CompareQualifiedNames(link.RightField, rightField) == 0) {
				return link;
			}
		}
		for(int i = 0; i < Count; i++) {
			if(this[i] is DatasourceGroup) {
				link = ((DatasourceGroup)this[i]).FindLink(leftDatasource, leftField, rightDatasource, rightField);
				if(link != null)
					return link;
			}
		}
		return null;
	}

	/// <summary>
	/// Compares node references and returns the first match in depth-first order.
	/// </summary>
	public DataSourceBase FindDatasourceByAST(SQLFromObject fo)
	{
		DataSourceBase Result;

		if(fo == FromSource) {
			Result = this;
		}
		else {
			Result = null;
			DataSourceBase ds;
			for(int i = 0; i < Count; i++) {
				ds = this[i];
				if(ds.FromSource == fo) {
					Result = ds;
					break;
				}
				if(ds is DatasourceGroup) {
					Result = ((DatasourceGroup)ds).FindDatasourceByAST(fo);
					if(Result != null)
						break;
				}
			}
		}
		return Result;
	}

	#region Datasource getters
	public override void GetDatasources(ArrayList list)
	{
		base.GetDatasources(list);
		for(int i = 0; i < Count; i++) {
			Items[i].GetDatasources(list);
		}
	}

	public override void GetDatasourceByClass(Type datasourceClass, ArrayList list)
	{
		base.GetDatasourceByClass(datasourceClass, list);
		for(int i = 0; i < Count; i++) {
			Items[i].GetDatasourceByClass(datasourceClass, list);
		}
	}

	public override void GetDatasourcesBottomUp(ArrayList l)
	{
		// Children are visited last to first.
		for(int i = Count - 1; i >= 0; i--) {
			Items[i].GetDatasourcesBottomUp(l);
		}
	}

	/// <summary>
	/// True for the group itself or a direct child. When recursive, nested groups are searched as
	/// well.
	/// </summary>
	public override bool ContainsDatasource(DataSourceBase ds, bool recursive)
	{
		bool Result = base.ContainsDatasource(ds, recursive);
		if(!Result) 
			Result = (Items.IndexOf(ds) != -1);
		if(!Result && recursive) {
			for(int i = 0; i < Count; i++) {
				if(this[i] is DatasourceGroup) {
					Result = ((DatasourceGroup)this[i]).ContainsDatasource(ds, recursive);
					if(Result)
						return Result;
				}
			}
		}
		return Result;
	}
	#endregion
	/// <summary>
	/// Places WHERE-link conditions ahead of the user's WHERE. If where is an AND, they are
	/// inserted at its front in their original order. Otherwise a new AND holds them with where
	/// added last, so links L1 and L2 with x &gt; 5 give L1 AND L2 AND x &gt; 5. Without WHERE
	/// links, where is returned unchanged.
	/// </summary>
	public SQLExpressionItem AddWhereJoinConditions(SQLExpressionItem where)
	{
		SQLExpressionItem Result;
		SQLExpressionAnd List = null;
		GetWhereJoinConditions(ref List);
		if(List != null) {
			if(where != null) {
				if(where is SQLExpressionAnd) {
					for(int i = List.Count - 1; i >= 0; i--)
						((SQLExpressionAnd)where).Insert(0, List.Extract(i));
					Result = where;
				}
				else {
					List.Add(where);
					Result = List;
				}
			}
			else {
				Result = List;
			}
		}
		else {
			Result = where;
		}
		return Result;
	}
	/// <summary>
	/// When the new dialect lacks ANSI joins, every FROM link is rebuilt as a WHERE link. The FROM
	/// links are then disposed, each child's join kind cleared and its cached result ASTs dropped.
	/// All of this happens inside the query's update bracket.
	/// </summary>
	protected override void SyntaxProviderChanged(object sender, EventArgs a)
	{
		base.SyntaxProviderChanged(sender, a);
		if(LinkCount > 0 && SQLContext.SyntaxProvider != null && !SQLContext.SyntaxProvider.IsSupportANSIJoins()) {
			Query.BeginUpdate();
			try {
				ArrayList links = new ArrayList();
				bool haveWhereJoins = false;
				try {
					for(int i = 0; i < LinkCount; i++) {
						var link = Links[i];
						if(link.Place == LinkPlace.From)
						{
						SQLExpressionItem expr = link.LinkExpression.Clone(SQLContext);
						Link linkWhere = null;
						if(link.Simple) {
							linkWhere = AddLinkAST(link.DatasourceOwner, expr, LinkPlace.Where, false);
							// A simple link keeps its owner's join kind when the dialect has
							// Oracle or Transact-SQL style outer joins and the link is not outer
							// on both sides; otherwise it falls back to Inner.
							if((SQLContext.SyntaxProvider.IsSupportOracleJoins() || SQLContext.SyntaxProvider.IsSupportTransactSQLJoins()) && !(link.LeftType == LinkSideType.Outer && link.RightType == LinkSideType.Outer)) {
								linkWhere.SetJoinKindClass(link.DatasourceOwner.JoinKindClass);
							}
							else {
								linkWhere.SetJoinKindClass(typeof(SQLJoinKindInner));
							}
							if(ControlsCreated) {
								if(linkWhere.CanCreateControls()) {
									linkWhere.CreateControls();
								}
							}
						}
						else {
							// A complex condition is split into simple WHERE links, and whatever
							// remains becomes one further WHERE link.
							expr = LoadWhereJoins(expr, ref haveWhereJoins);
							if(expr != null) {
								linkWhere = AddLinkAST(link.DatasourceOwner, expr, LinkPlace.Where, false);
								if(ControlsCreated) {
									if(linkWhere.CanCreateControls()) {
										linkWhere.CreateControls();
									}
								}
							}
						}
						links.Add(link);
						}
					}
					// The old links are disposed only after each has its WHERE replacement.
					for(int i = 0; i < links.Count; i++) {
						((Link)links[i]).Dispose();
					}
					for(int i = 0; i < Count; i++) {
						if(Items[i].FromSource.JoinKind != null) {
							Items[i].FromSource.JoinKind.Dispose();
							Items[i].FromSource.JoinKind = null;
						}
						Items[i].DestroyCachedResultASTs();
					}
				}
				finally {
					links.Clear();
				}
			}
			finally {
				Query.EndUpdate();
			}
		}
	}
	#endregion
}		//eof DatasourceGroup class
#endregion
}
