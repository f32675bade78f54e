/*
 * Models one SELECT branch of a union query, owning a FROM group of data sources and a criteria
 * list of columns, conditions and grouping. LoadFromAST splits a parsed select into those two
 * parts and detaches each clause from the kept AST. CreateResultAST clones the kept remainder and
 * reattaches freshly built clauses, and the clause string getters render that result. Data sources
 * enter through AddDatasourceHelper, which resolves each one against visible CTEs and FROM
 * sources, gives it a unique alias and lets the host cancel it. The branch also builds its page,
 * nav-bar button and operator controls and runs the menu commands that add, copy, bracket, move
 * and remove branches.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{

	[ToolboxItem(false)]
	public class UnionSubQuery : QueryBase
	{
		/// <summary>
		/// True when links go into FROM as ANSI joins, false when they become WHERE conditions; set
		/// from the syntax provider and by LoadFromAST.
		/// </summary>
		private bool _useANSIJoins;
		/// <summary>
		/// Only stored and returned here; nothing in this class reads it.
		/// </summary>
		private SQLSubQuerySelectMode _selectMode;
		/// <summary>
		/// List of a query fields
		/// </summary>
		private CriteriaList _criteriaList;
		/// <summary>
		/// FROM part of a query
		/// </summary>
		private DatasourceGroup _from;
		/// <summary>
		/// Original AST with select clause itself (SelectExpression)
		/// </summary>
		protected SQLSubQuerySelectExpression AstQuery = null;

		#region Public interface
		#region Public methods

		/// <summary>
		/// The first branch built under a root query becomes its active branch, and every branch
		/// registers itself with the root query.
		/// </summary>
		public UnionSubQuery(ControlOwner owner, QueryBuilder qb)
			: base(owner, qb)
		{
			// The handler is removed again in Dispose, so the context does not keep a disposed
			// branch alive.
			SQLContext.SyntaxProviderChanged += new EventHandler(this.SQLContext_SyntaxProviderChanged);
			// With no syntax provider yet, ANSI joins are assumed.
			if (SQLContext.SyntaxProvider != null)
				_useANSIJoins = SQLContext.SyntaxProvider.IsSupportANSIJoins();
			else
				_useANSIJoins = true;
			_from = new DatasourceGroup(this, this.QueryBuilder);
			_criteriaList = new CriteriaList(this, this.QueryBuilder);
			if (RootQuery.ActiveUnionSubquery == null)
				RootQuery.ActiveUnionSubquery = this;
			RootQuery.RegisterUnionSubQuery(this);
		}

		/// <summary>
		/// Before the branch leaves its owning group, the active branch is handed to a neighbour so
		/// the root never points at a disposed branch.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			SQLContext.SyntaxProviderChanged -= new EventHandler(this.SQLContext_SyntaxProviderChanged);
			if (Owner != null)
			{
				// A lone branch leaves no active branch at all.
				if (RootQuery.PlainUnionSubQueries.Count == 1)
					RootQuery.ActiveUnionSubquery = null;
				else
				{
					// The next sibling is preferred and the previous one is the fallback; with
					// three branches, disposing index 2 makes index 1 active, and disposing index
					// 0 makes index 1 active.
					int index = RootQuery.PlainUnionSubQueries.IndexOf(this);
					if (index + 1 < RootQuery.PlainUnionSubQueries.Count)
						RootQuery.ActiveUnionSubquery = (UnionSubQuery)RootQuery.PlainUnionSubQueries[index + 1];
					else if (index > 0)
						RootQuery.ActiveUnionSubquery = (UnionSubQuery)RootQuery.PlainUnionSubQueries[index - 1];
				}
				((UnionGroup)Owner).Items.Remove(this);
			}
			RootQuery.UnregisterUnionSubQuery(this);
			base.Dispose(disposing);
		}

		public UnionSubQueryPanel UnionPage
		{
			get { return GetUnionPage(); }
		}

		public IDiagramPane DiagramPane
		{
			get { return GetDiagramPane(); }
		}

		internal IUnionButton UnionButton
		{
			get	{ return GetUnionButton(); }
		}

		public SQLSubQuerySelectMode SelectMode
		{
			get	{ return _selectMode; }
			set	{ _selectMode = value; }
		}

		public CriteriaList CriteriaList
		{
			get	{ return _criteriaList; }
		}

		public DatasourceGroup FromClause
		{
			get	{ return _from; }
		}

		public bool UseANSIJoins
		{
			get	{ return _useANSIJoins; }
			internal set {_useANSIJoins = value;}
		}

		public SQLSubQuerySelectExpression QueryAST
		{
			get	{ return AstQuery; }
		}

		public SQLSubQuerySelectExpression ResultQueryAST
		{
			get	{ return GetResultQueryAST(); }
		}

		public string SelectListString
		{
			get { return GetSelectListString();}
		}

		public string FromClauseString
		{
			get { return GetFromClauseString();}
		}

		public string WhereClauseString
		{
			get { return GetWhereClauseString();}
		}

		public string GroupByClauseString
		{
			get { return GetGroupByClauseString();}
		}

		public string HavingClauseString
		{
			get { return GetHavingClauseString();}
		}

		public string OrderByClauseString
		{
			get { return GetOrderByClauseString();}
		}

		private UnionSubQueryPanel GetUnionPage()
		{
			// Controls[0] is the page panel created in CreateControlInternal; null until controls
			// exist.
			if (Controls.Count >= 1)
				return (UnionSubQueryPanel)Controls[0];
			else
				return null;
		}

		private IDiagramPane GetDiagramPane()
		{
			if (UnionPage!=null)
				return UnionPage.DiagramPane;
			else
				return null;
		}

		private IUnionButton GetUnionButton()
		{
			if (Controls.Count >= 1)
				return (IUnionButton)Controls[1];
			else
				return null;
		}

		/// <summary>
		/// The base ResultAST is typed as AstNode, but CreateResultAST always produces a select
		/// expression, so the cast holds.
		/// </summary>
		private SQLSubQuerySelectExpression GetResultQueryAST()
		{
			return (SQLSubQuerySelectExpression)base.ResultAST;
		}

		/// <summary>
		/// Three controls per branch: the page panel (0), the nav-bar button (1) and the union
		/// operator (2), matching the switch in CreateControlInternal.
		/// </summary>
		protected override int GetControlsCount()
		{
			return 3;
		}

		/// <summary>
		/// Each control is parented to a container owned by the root query's page, not to this
		/// branch, and stored in the slot that matches its index.
		/// </summary>
		protected override Control CreateControlInternal(int i)
		{
			switch (i)
			{
				case 0:
					UnionSubQueryPanel res = new UnionSubQueryPanel(this, this.QueryBuilder);
					RootQuery.QueryPage.GetControl().Controls.Add(res);
					Controls[i] = res;
					return res;
				case 1:
					// The button starts checked only when this branch is the root's active branch,
					// so exactly one button is checked at a time.
					IUnionButton button = ControlFactory.GetUnionButton(this);
					Control ctl = button.GetControl();
					RootQuery.QueryPage.UnionNavBar.Controls.Add(ctl);
					Controls[i] = ctl;
					button.Checked = UnionPage.UnionSubQuery.RootQuery.ActiveUnionSubquery == UnionPage.UnionSubQuery;
					button.ReAlign();
					return ctl;
				case 2:
					UnionOperator op = new UnionOperator(this);
					RootQuery.QueryPage.UnionNavBar.Controls.Add(op);
					Controls[i] = op;
					op.ReAlign();
					return op;
				default:
					return null;
			}
		}

		/// <summary>
		/// The panel is shown and brought to front only for the active branch; other branch pages
		/// stay hidden behind it.
		/// </summary>
		protected override void RestoreControlParams(int i)
		{
			if (i == 0)
			{
				UnionPage.Splitter.SetBottomPanelVisible(QueryBuilder.CriteriaListOptions.CriteriaListVisible);
				if (RootQuery.ActiveUnionSubquery == this)
				{
					UnionPage.Visible = true;
					UnionPage.BringToFront();
				}
			}
			else if (i == 2)
				UpdateUnionOperator();
		}

		/// <summary>
		/// Reapplies the query builder's border and criteria-list options to the page panel after
		/// the base update.
		/// </summary>
		protected override void UpdateContolParams(int i)
		{
			base.UpdateContolParams(i);
			if (i == 0)
			{
				UnionPage.DiagramPane.FlatBorder = QueryBuilder.FlatBorders;
				UnionPage.Splitter.SetBottomPanelVisible(QueryBuilder.CriteriaListOptions.CriteriaListVisible);
				// The splitter moves to the configured criteria-list height only when the splitter
				// control is taller than that height, so the diagram area keeps a positive size.
				if (UnionPage.Splitter.GetControl().Height - QueryBuilder.CriteriaListOptions.CriteriaListHeight > 0)
					UnionPage.Splitter.SetSplitterPosition(QueryBuilder.CriteriaListOptions.CriteriaListHeight);
			}
		}

		/// <summary>
		/// The page panel is not made visible by the base control setup; RestoreControlParams
		/// decides its visibility from the active branch.
		/// </summary>
		protected override bool MakeVisible(int i)
		{
			if (i == 0)
				return false;
			else
				return true;
		}

		internal override UnionOperator GetUnionOperatorControl()
		{
			if (Controls.Count >= 3)
				return (UnionOperator)Controls[2];
			else
				return null;
		}

		/// <summary>
		/// Fills the union commands either as top-level items (parent null) or under a submenu
		/// item. Each item is enabled according to what the syntax provider supports, with subquery
		/// rules used when the root query is itself a subquery.
		/// </summary>
		protected void CreateUnionPopupMenu(System.Windows.Forms.MenuItem parent)
		{
			bool val;
			if (SQLContext.SyntaxProvider != null)
				if (RootQuery.IsSubQuery)
					val = QueryBuilder.SyntaxProvider.IsSupportSubQueryUnions();
				else
					val = QueryBuilder.SyntaxProvider.IsSupportUnions();
			else val = false;
			QueryBuilder.PopupMenuAddItem(parent, Helpers.Localizer.GetString("strNewUnionSubQuery", Helpers.strNewUnionSubQuery),
				new EventHandler(this.NewEvent), false, false, val, null);
			QueryBuilder.PopupMenuAddItem(parent, Helpers.Localizer.GetString("strCopyToNewUnionSubQuery", Helpers.strCopyToNewUnionSubQuery),
				new EventHandler(this.CopyToNewEvent), false, false, val, null);
			// With no provider, val keeps the false set above, so brackets are disabled as well.
			if (SQLContext.SyntaxProvider != null)
				if (RootQuery.IsSubQuery)
					val = QueryBuilder.SyntaxProvider.IsSupportSubQueryBracketsInUnions();
				else
					val = QueryBuilder.SyntaxProvider.IsSupportBracketsInUnions();
			QueryBuilder.PopupMenuAddItem(parent, Helpers.Localizer.GetString("strEncloseWithBrackets", Helpers.strEncloseWithBrackets),
				new EventHandler(this.BracketsEvent), false, false, val, null);
			// Removing is offered only while the root has more than one plain branch, so the last
			// branch cannot be removed.
			val = RootQuery.PlainUnionSubQueries.Count > 1;
			QueryBuilder.PopupMenuAddItem(parent, Helpers.Localizer.GetString("strRemove", Helpers.strRemove),
				new EventHandler(this.RemoveEvent), false, false, val, null);
		}

		#endregion
		#region Events

		/// <summary>
		/// Adds an empty branch to the parent group inside a BeginUpdate/EndUpdate pair, then makes
		/// it active and asks for the nav bar to be realigned.
		/// </summary>
		protected void NewEvent(object sender, EventArgs e)
		{
			ParentQuery.BeginUpdate();
			try
			{
				RootQuery.ActiveUnionSubquery = ParentQuery.Add();
			}
			finally
			{
				ParentQuery.EndUpdate();
			}
			DiagramPane.PerformLayout();
			RootQuery.RequestAlignUnionNavbar();
		}

		/// <summary>
		/// Copies this branch by loading a clone of its result AST into a new sibling, then copying
		/// the diagram layout so tables keep their positions.
		/// </summary>
		protected void CopyToNewEvent(object sender, EventArgs e)
		{
			ParentQuery.BeginUpdate();
			try
			{
				UnionSubQuery unionQuery = ParentQuery.Add();
				// Works on ResultQueryAST, the rebuilt select, rather than QueryAST, which had its
				// clauses detached during loading.
				SQLSubQuerySelectExpression initialAST = (SQLSubQuerySelectExpression)this.ResultQueryAST.Clone(SQLContext);
				// Column prefixes are restored and names resolved against CTEs and outer FROM
				// sources before loading, as AddDatasourceHelper also does.
				initialAST.RestoreColumnPrefixRecursive(true);
				ArrayList cteList = new ArrayList();
				ArrayList fromSourceList = new ArrayList();
				// False keeps this branch's own FROM sources out of the context, so the copy
				// resolves only against outer queries.
				GatherPrepareAndFixupContext(cteList, fromSourceList, false);
				initialAST.PrepareAndFixupRecursive(cteList, fromSourceList);
				unionQuery.LoadFromAST(initialAST);
				XmlDocument doc = new XmlDocument();
				XmlElement root = doc.CreateElement("root");
				// The layout builder copies the server expression settings but turns off virtual
				// field and object expansion, so saved layout names match the copied AST.
				SQLBuilder sqlBuilder = new SQLBuilderFast(null);
				try
				{
					sqlBuilder.Assign(SQLContext.SQLBuilderExpressionForServer);
					sqlBuilder.ExpandVirtualFields = false;
					sqlBuilder.ExpandVirtualObjects = false;
					// to save table positions in non-ExpandVirtualFields mode
					SaveLayout(doc, root, sqlBuilder);
					// SaveLayout appended exactly one UnionSubQuery element under root, which is
					// the element the new branch reads back.
					XmlElement el = (XmlElement)root.FirstChild;
					unionQuery.LoadLayout(el, sqlBuilder);
				}
				finally
				{
					sqlBuilder.Dispose();
				}
				RootQuery.ActiveUnionSubquery = unionQuery;
			}
			finally
			{
				ParentQuery.EndUpdate();
			}
		}

		/// <summary>
		/// Wraps this branch in brackets: a new group is added to the parent, moved into this
		/// branch's slot, and this branch is then re-parented into it.
		/// </summary>
		protected void BracketsEvent(object sender, EventArgs e)
		{
			BeginUpdate();
			try
			{
				UnionGroup newGroup = ParentQuery.AddGroup();
				// Move takes the group's current index (the end, where AddGroup placed it) and
				// this branch's index, so the group takes over this branch's position.
				ParentQuery.Move(ParentQuery.Items.IndexOf(newGroup), ParentQuery.Items.IndexOf(this));
				ParentQuery = newGroup;
			}
			finally
			{
				EndUpdate();
			}
			DiagramPane.PerformLayout();
		}

		protected void AddObjectEvent(object sender, EventArgs e)
		{
			QueryBuilder.ShowAddObjectForm();
		}

		/// <summary>
		/// Adds an empty derived table aliased "Query" whose inner select has empty select and FROM
		/// lists; AddDatasourceHelper then makes the alias unique, for example "Query1" if "Query"
		/// is taken.
		/// </summary>
		protected void AddSubQueryEvent(object sender, EventArgs e)
		{
			FromClause.BeginUpdate();
			try
			{
				SQLFromQuery fromQueryAST = new SQLFromQuery(SQLContext);
				fromQueryAST.Alias = new SQLAliasObjectAlias(SQLContext);
				fromQueryAST.Alias.Alias = new AstTokenIdentifier(SQLContext, "Query", false);
				fromQueryAST.SubQuery = new SQLSubSelectStatement(SQLContext);
				SQLSubQuerySelectExpression query = new SQLSubQuerySelectExpression(SQLContext);
				fromQueryAST.SubQuery.Add(query);
				query.SelectItems = new SQLSelectItems(SQLContext);
				query.From = new SQLFromClause(SQLContext);
				AddDatasourceHelper(fromQueryAST, new Point(0,0), typeof(DataSourceQuery));
			}
			finally
			{
				FromClause.EndUpdate();
			}
		}

		/// <summary>
		/// Moving left joins the end of an adjacent bracket group when one precedes this branch;
		/// otherwise the branch swaps with its left neighbour. At the first position of a nested
		/// group, the branch leaves the group at its start; at the first position of the top group,
		/// nothing happens.
		/// </summary>
		protected void MoveLeftEvent(object sender, EventArgs e)
		{
			int index = ParentQuery.IndexOf(this);
			if (index > 0)
			{
				if (ParentQuery.Items[index - 1] is UnionGroup)
					((UnionGroup)ParentQuery.Items[index - 1]).AddToEnd(this);
				else
				{
					ParentQuery.BeginUpdate();
					try
					{
						ParentQuery.Move(index, index - 1);
					}
					finally
					{
						ParentQuery.EndUpdate();
					}
					// Only a swap reorders the root's flat branch list here; the group calls
					// handle their own reordering.
					RootQuery.UpdateUnionSubQueriesOrder();
				}
				RootQuery.RequestAlignUnionNavbar();
			}
			else
			{
				if (ParentQuery.ParentQuery != null)
				{
					ParentQuery.RemoveFromBegin(this);
					RootQuery.RequestAlignUnionNavbar();
				}
			}
		}

		/// <summary>
		/// Mirror of MoveLeftEvent: a following group is entered at its beginning, a plain
		/// neighbour is swapped, and the last branch of a nested group leaves it at the end.
		/// </summary>
		protected void MoveRightEvent(object sender, EventArgs e)
		{
			int index = ParentQuery.IndexOf(this);
			if (index < ParentQuery.Count - 1)
			{
				if (ParentQuery.Items[index + 1] is UnionGroup)
					((UnionGroup)ParentQuery.Items[index + 1]).AddToBegin(this);
				else
				{
					ParentQuery.BeginUpdate();
					try
					{
						ParentQuery.Move(index, index + 1);
					}
					finally
					{
						ParentQuery.EndUpdate();
					}
					RootQuery.UpdateUnionSubQueriesOrder();
				}
				RootQuery.RequestAlignUnionNavbar();
			}
			else
			{
				if (ParentQuery.ParentQuery != null)
				{
					ParentQuery.RemoveFromEnd(this);
					RootQuery.RequestAlignUnionNavbar();
				}
			}
		}
		#endregion
		#endregion

		#region Internal interface
		#region Persistence
		/// <summary>
		/// Writes one UnionSubQuery element under subQuery and lets the FROM group fill it with
		/// data-source layout.
		/// </summary>
		public void SaveLayout(XmlDocument document, XmlElement subQuery, SQLBuilder sqlBuilder)
		{
			XmlElement union = document.CreateElement("UnionSubQuery");
			subQuery.AppendChild(union);
			if (FromClause != null)
				FromClause.SaveLayout(document, union, sqlBuilder);
		}

		/// <summary>
		/// Expects the UnionSubQuery element written by SaveLayout, not its parent.
		/// </summary>
		public void LoadLayout(XmlElement unionSubQuery, SQLBuilder sqlBuilder)
		{
			if (FromClause != null)
				FromClause.LoadLayout(unionSubQuery, sqlBuilder);
		}
		#endregion

		/// <summary>
		/// Rebuilds the select from the current model. The kept AstQuery holds only what
		/// LoadFromAST did not detach, so select items, FROM, WHERE, GROUP BY and HAVING are all
		/// regenerated from the criteria list and FROM group.
		/// </summary>
		protected override AstNode CreateResultAST()
		{
			SQLSubQuerySelectExpression ast = (SQLSubQuerySelectExpression)AstQuery.Clone(SQLContext);
			ast.SelectItems = (SQLSelectItems)CriteriaList.ResultAST;
			ast.From = (SQLFromClause)FromClause.ResultAST;
			// We keep original conditions in "com" value
			ast.Where = CriteriaList.GetConditionTree(ConditionType.Where);
			// We should add to it join conditions from ANSIJoins in FromClause
			ast.Where = FromClause.AddWhereJoinConditions(ast.Where);
			ast.GroupBy = CriteriaList.GetGroupByTree();
			ast.Having = CriteriaList.GetConditionTree(ConditionType.Having);
			return ast;
		}

		/// <summary>
		/// Delegates to the FROM group, which appends every matching table to ts.
		/// </summary>
		public void FindTablesByDBName(SQLQualifiedName name, ArrayList ts)
		{
			_from.FindTablesByDBName(name, ts);
		}

		#region AddObject
		public Link FindLink(DataSourceBase left, SQLQualifiedName leftField, DataSourceBase right, SQLQualifiedName rightField)
		{
			return _from.FindLink(left, leftField, right, rightField);
		}

		public DataSourceObject AddObject(string name, string alias)
		{
			return AddObjectAt(name, new Point(0,0), alias);
		}

		public DataSourceObject AddObject(string name)
		{
			return AddObject(name, "");
		}

		public DataSourceObject AddObject(SQLQualifiedName name, AstTokenIdentifier alias)
		{
			return AddObjectAt(name, new Point(0,0), alias);
		}

		public DataSourceObject AddObject(SQLQualifiedName name)
		{
			return AddObject(name, null);
		}

		public DataSourceObject AddObject(MetadataObject metadataObject, AstTokenIdentifier alias)
		{
			return AddObjectAt(metadataObject, new Point(0,0), alias);
		}

		public DataSourceObject AddObject(MetadataObject metadataObject)
		{
			return AddObject(metadataObject, null);
		}

		/// <summary>
		/// Unlike AddFromExpressionAt, which returns null when there is no syntax provider, these
		/// overloads throw QueryBuilderException in that case.
		/// </summary>
		public DataSourceObject AddObjectAt(string name, Point pos, string alias)
		{
			DataSourceObject res;
			if (SQLContext.SyntaxProvider != null)
				res = (DataSourceObject)AddDatasourceHelper(SQLContext.CreateSQLFromObject(name, alias),
					pos, typeof(DataSourceObject));
			else
				throw new QueryBuilderException(Helpers.Localizer.GetString("strNoSyntaxProvider", Helpers.strNoSyntaxProvider));
			return res;
		}

		public DataSourceObject AddObjectAt(string name, Point pos)
		{
			return AddObjectAt(name, pos, "");
		}

		public DataSourceObject AddObjectAt(SQLQualifiedName name, Point pos, AstTokenIdentifier alias)
		{
			return (DataSourceObject)AddDatasourceHelper(SQLContext.CreateSQLFromObject(name, alias), pos, typeof(DataSourceObject));
		}

		public DataSourceObject AddObjectAt(SQLQualifiedName name, Point pos)
		{
			return AddObjectAt(name, pos, null);
		}

		public DataSourceObject AddObjectAt(MetadataObject metadataObject, Point pos, AstTokenIdentifier alias)
		{
			return (DataSourceObject)AddDatasourceHelper(SQLContext.CreateSQLFromObject(metadataObject, alias), pos, typeof(DataSourceObject));
		}

		public DataSourceObject AddObjectAt(MetadataObject metadataObject, Point pos)
		{
			return AddObjectAt(metadataObject, pos, null);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="fromSource">We own this object</param>
		/// <param name="pos"></param>
		/// <param name="datasourceClass"></param>
		/// <returns></returns>
		protected DataSource AddDatasourceHelper(SQLFromSource fromSource, Point pos, Type datasourceClass)
		{
			DataSource res;
			ArrayList cteList = new ArrayList();
			ArrayList fromSourceList = new ArrayList();
			if (QueryBuilder.SyntaxProvider != null)
			{
				// Names are resolved before the alias is picked, so MetadataObject and CTEObject
				// reflect what the name refers to.
				fromSource.RestoreColumnPrefixRecursive(true);
				// from outer subqueries CTE's and FromSources can be used here
				GatherPrepareAndFixupContext(cteList, fromSourceList, false);
				fromSource.PrepareAndFixupRecursive(cteList, fromSourceList);
				// set alias if needed
				AstTokenIdentifier newNameProposition;
				// The alias candidate comes from the metadata object's name, then a CTE's name,
				// then any alias already present; with none, the prefix "Object" is used.
				if (fromSource.MetadataObject != null)
					newNameProposition = fromSource.MetadataObject.Name;
				else if (fromSource is SQLFromObject && ((SQLFromObject)fromSource).CTEObject != null)
					newNameProposition = ((SQLFromObject)fromSource).CTEObject.Name;
				else if (fromSource.Alias != null && fromSource.Alias.Alias != null)
					newNameProposition = fromSource.Alias.Alias;
				else
					newNameProposition = null;
				// A clashing name gets a numeric suffix, so adding a second Orders table yields
				// the alias "Orders1".
				if (newNameProposition == null || !IsUniqueAlias(newNameProposition))
				{
					string prefix = newNameProposition != null ? newNameProposition.Token : "Object";
					AstTokenIdentifier newUniqueName = CreateUniqueAlias(prefix);
					// fromSource already can have alias, as by ANTLR syntax providers, so we delete it
					if (fromSource.Alias != null)
					{
						fromSource.Alias.Dispose();
						fromSource.Alias = null;
					}
					fromSource.Alias = new SQLAliasObjectAlias(SQLContext);
					fromSource.Alias.Alias = newUniqueName;
				}
				bool cancel = false;
				try
				{
					// The adding handler may change fromSource, so after it returns the prefixes
					// and name resolution run again on a freshly gathered context.
					QueryBuilder.OnDiagramObjectAdding(fromSource, pos, ref cancel);
					if (!cancel)
					{
						cteList = new ArrayList();
						fromSourceList = new ArrayList();
						fromSource.RestoreColumnPrefixRecursive(true);
						GatherPrepareAndFixupContext(cteList, fromSourceList, false);
						fromSource.PrepareAndFixupRecursive(cteList, fromSourceList);
					}
					if (!cancel)
					{
						FromClause.BeginUpdate();
						try
						{
							// The data source type is created by reflection with FromClause passed
							// as both owner and parent, plus the query builder.
							res = (DataSource)Activator.CreateInstance(datasourceClass, new object[] {FromClause,
																										  FromClause,
																										  QueryBuilder});
							res.LoadFromAST(fromSource);
							// Clearing the local hands ownership to the data source, so the
							// finally block does not dispose it.
							fromSource = null;
							// An empty point, which every non-At overload passes, places the
							// object at the diagram origin; any other point is read as screen
							// coordinates and converted to diagram client coordinates.
							if (pos.IsEmpty )
							{
								res.Left = 0;
								res.Top = 0;
							}
							else
							{
								res.Left = DiagramPane.GetControl().PointToClient(pos).X;
								res.Top = DiagramPane.GetControl().PointToClient(pos).Y;
							}
						}
						finally
						{
							FromClause.EndUpdate();
						}
						// Controls are built at once only if this branch already has controls;
						// otherwise they are built later with the branch's own controls.
						if (ControlsCreated && res.CanCreateControls())
							res.CreateControls();
						QueryBuilder.OnDiagramObjectAdded(this, res);
					}
					else
						res = null;
				}
				finally
				{
					if (fromSource != null)
						fromSource.Dispose();
				}
			}
			else
				throw new QueryBuilderException(Helpers.Localizer.GetString("strNoSyntaxProvider", Helpers.strNoSyntaxProvider));
			return res;
		}

		/// <summary>
		/// Determines if alias is unique among all DataSources (tables, queries, subqueries, cte's)
		/// </summary>
		/// <param name="alias"></param>
		/// <returns></returns>
		public bool IsUniqueAlias(AstTokenIdentifier alias)
		{
			bool res = true;
			if (FromClause != null)
			{
				ArrayList dsList = new ArrayList();
				FromClause.GetDatasourceByClass(typeof(DataSource), dsList);
				for (int i = 0; i < dsList.Count; i++)
				{
					DataSource ds = (DataSource)dsList[i];
					if (ds.AliasAST != null && ds.AliasAST.Alias != null)
						res = SQLContext.CompareIdentifiers(alias, ds.AliasAST.Alias) != 0;
					else if (ds.MetadataObject != null)
						res = SQLContext.CompareIdentifiers(alias, ds.MetadataObject.Name) != 0;
					else if (ds.DataSourceAST is SQLFromObject
						&& ((SQLFromObject)ds.DataSourceAST).CTEObject != null
						&& ((SQLFromObject)ds.DataSourceAST).CTEObject.Name != null)
						res = SQLContext.CompareIdentifiers(alias, ((SQLFromObject)ds.DataSourceAST).CTEObject.Name) != 0;
					if (!res)
						break;
				}
			}
			return res;
		}

		/// <summary>
		/// Creates AstTokenIdentifieer attached to SQLContext and calls IsUniqueAlias function
		/// appending numeric postfix to prefix if needed
		/// </summary>
		/// <param name="prefix"></param>
		/// <returns></returns>
		public AstTokenIdentifier CreateUniqueAlias(string prefix)
		{
			AstTokenIdentifier res = new AstTokenIdentifier(SQLContext);
			for (int try_i = 0; try_i < int.MaxValue; try_i++)
			{
				string try_alias;
				if (try_i > 0)
					try_alias = prefix + try_i.ToString();
				else
					try_alias = prefix;
				res.Token = try_alias;
				if (IsUniqueAlias(res))
					break;
			}
			return res;
		}

		public DataSource AddStoredProc(string name, string alias)
		{
			return AddStoredProcAt(name, new Point(0,0), alias);
		}

		public DataSource AddStoredProc(SQLQualifiedName name, AstTokenIdentifier alias)
		{
			return AddStoredProcAt(name, new Point(0,0), alias);
		}

		public DataSource AddStoredProcAt(string name, Point pos, string alias)
		{
			DataSource res;
			// Names that fail to parse throw a bad-object-name exception instead of returning
			// null.
			SQLQualifiedName nameAST = SQLContext.ParseQualifiedNameQuoteIfNeed(name);
			if (nameAST != null)
			{
				AstTokenIdentifier aliasAST;
				if (!String.IsNullOrEmpty(alias))
					aliasAST = SQLContext.ParseIdentifierQuoteIfNeed(alias);
				else
					aliasAST = null;
				res = AddStoredProcAt(nameAST, pos, aliasAST);
			}
			else
				throw new QueryBuilderException(Helpers.Localizer.GetString("strBadObjectName", Helpers.strBadObjectName));
			return res;
		}

		/// <summary>
		/// Adds Stored procedure to FROM clause
		/// </summary>
		/// <param name="name"></param>
		/// <param name="pos"></param>
		/// <param name="alias"></param>
		/// <returns>null if cancel pressed in parameter input dialog</returns>
		public DataSource AddStoredProcAt(SQLQualifiedName name, Point pos, AstTokenIdentifier alias)
		{
			DataSource res = null;
			using (ProcParamsForm form = new ProcParamsForm())
			{
				if (form.ShowDialog(name.QualifiedName) == DialogResult.OK)
					res = AddFromExpressionAt(
						SQLContext.SyntaxProvider.CreateWrapperForStoredProc(form.ResultExpression), pos,
						alias != null ? alias.SimpleSQL(SQLContext.SQLBuilderExpression) : null);
			}
			return res;
		}

		/// <summary>
		/// The object is added and linked by foreign key inside a single BeginUpdate/EndUpdate, so
		/// both show up as one update.
		/// </summary>
		public DataSourceObject AddObjectWithFK(string name, string alias)
		{
			DataSourceObject res = null;
			BeginUpdate();
			try {
				res = AddObject(name, alias);
				AddFKLinksForObject(res);
			}
			finally	{ EndUpdate(); }
			return res;
		}

		public DataSourceObject AddObjectWithFK(SQLQualifiedName name, AstTokenIdentifier alias)
		{
			BeginUpdate();
			DataSourceObject res;
			try {
				res = AddObject(name, alias);
				AddFKLinksForObject(res);
			}
			finally	{ EndUpdate(); }
			return res;
		}

		public DataSourceObject AddObjectWithFKAt(string name, Point pos, string alias)
		{
			BeginUpdate();
			DataSourceObject res;
			try {
				res = AddObjectAt(name, pos, alias);
				AddFKLinksForObject(res);
			} finally {
				EndUpdate();
			}
			return res;
		}

		public DataSourceObject AddObjectWithFKAt(SQLQualifiedName name, Point pos, AstTokenIdentifier alias)
		{
			BeginUpdate();
			DataSourceObject res;
			try {
				res = AddObjectAt(name, pos, alias);
				AddFKLinksForObject(res);
			} finally {
				EndUpdate();
			}
			return res;
		}

		public DataSource AddFromExpression(string expression, string alias)
		{
			return AddFromExpressionAt(expression, new Point(0,0), alias);
		}

		public DataSource AddFromExpressionAt(string expression, Point pos, string alias)
		{
			DataSource res;
			SQLFromSource nameAST = SQLContext.ParseDatasource(expression);
			if (nameAST != null)
			{
				AstTokenIdentifier aliasAST;
				if (!String.IsNullOrEmpty(alias))
					aliasAST = SQLContext.ParseIdentifierQuoteIfNeed(alias);
				else
					aliasAST = null;
				res = AddFromExpressionAt(nameAST, pos, aliasAST);
			}
			else
				throw new QueryBuilderException(Helpers.Localizer.GetString("strBadFromObjectExpression", Helpers.strBadFromObjectExpression));
			return res;
		}

		public DataSource AddFromExpression(SQLFromSource fromSource, AstTokenIdentifier alias)
		{
			return AddFromExpressionAt(fromSource, new Point(0,0), alias);
		}

		/// <summary>
		/// A given alias is cloned into the source, replacing any alias it already had, and the
		/// datasource class is chosen from the AST type: objects, derived queries, or the generic
		/// DataSource.
		/// </summary>
		public DataSource AddFromExpressionAt(SQLFromSource fromSource, Point pos, AstTokenIdentifier alias)
		{
			DataSource res;
			if (QueryBuilder!=null && QueryBuilder.SyntaxProvider != null)
			{
				// set alias if specified
				if (alias != null)
				{
					if (fromSource.Alias == null)
						fromSource.Alias = new SQLAliasObjectAlias(SQLContext);
					fromSource.Alias.Alias = (AstTokenIdentifier)alias.Clone(SQLContext);
				}
				if (fromSource is SQLFromObject)
					res = AddDatasourceHelper(fromSource, pos, typeof(DataSourceObject));
				else if (fromSource is SQLFromQuery)
					res = AddDatasourceHelper(fromSource, pos, typeof(DataSourceQuery));
				else
					res = AddDatasourceHelper(fromSource, pos, typeof(DataSource));
			}
			else
				res = null;
			return res;
		}

		// adds all links, based on foreign keys
		private int AddFKLinksInternal(DataSourceObject key, DataSourceObject child)
		{
			int res = 0;
			MetadataObject table = QueryBuilder.MetadataContainer.FindObjectByFullName((SQLQualifiedName)key.DatabaseObject);
			if (table == null) return res;
			for(int i = 0; i < table.Relations.Count; i ++)
			{
				MetadataRelation rel = table.Relations[i];
				// find all fk links, binded with child
				MetadataObject childtable = QueryBuilder.MetadataContainer.FindObjectByFullName((SQLQualifiedName)child.DatabaseObject);
				// Child matches when either its resolved metadata name or its own DatabaseObject
				// name equals the relation's child table, so unresolved names can still match.
				if (childtable != null && SQLContext.IsQualifiedNamesEqual(childtable.FullName, rel.ChildTable) ||
				  SQLContext.IsQualifiedNamesEqual(child.DatabaseObject, rel.ChildTable))
				{
					res ++;
					// and add 'em to the list
					for(int j = 0; j < rel.KeyFields.Count; j ++)
					{
						// KeyFields and ChildFields are paired by index; each pair becomes one
						// equality link.
						AddLink(key, rel.KeyFields[j], child, rel.ChildFields[j]);
						res ++;
					}
				}
			}
			return res;
		}

		/// <summary>
		/// Links the new object both ways against every other plain object in its query: first as
		/// the key side with each other object as child, then as the child of each. Returns the
		/// summed count from AddFKLinksInternal, or 0 with no query builder or no object (an add
		/// cancelled by the adding handler).
		/// </summary>
		public int AddFKLinksForObject(DataSourceObject datasource)
		{
			int res;
			if (QueryBuilder != null && datasource != null)
			{
				datasource.BeginUpdate();
				try
				{
					res = 0;
					// get the list of all DataSourceObject (non DataSourceQuery)
					ArrayList objects = new ArrayList();
					datasource.Query.FromClause.GetDatasourceByClass(typeof(DataSourceObject), objects);
					// The object is removed from the list so it is never linked to itself.
					objects.Remove(datasource);
					// build query for each
					for (int i = 0; i < objects.Count; i ++)
					{
						DataSourceObject obj = (DataSourceObject)objects[i];
						res += AddFKLinksInternal(datasource, obj);
					}
					for (int i = 0; i < objects.Count; i ++)
					{
						DataSourceObject obj = (DataSourceObject)objects[i];
						res += AddFKLinksInternal(obj, datasource);
					}
				}
				finally
				{
					datasource.EndUpdate();
				}
			}
			else
			{
				res = 0;
			}
			return res;
		}

		/// <summary>
		/// Creates an expression column from the specified name
		/// </summary>
		/// <param name="field">it can be qualified by owner</param>
		/// <returns>SQLExpressionColumn</returns>
		private SQLExpressionColumn CreateExpressionColumn(DataSource ds, SQLQualifiedName field)
		{
			SQLExpressionColumn expr = new SQLExpressionColumn(SQLContext);
			expr.Column = new SQLObjectColumn(SQLContext);
			expr.Column.Assign(field);
			expr.Column.Datasource = ds.FromSource;
			if (expr.Column.Datasource != null)
			{
				int findIndex = SQLContext.SyntaxProvider.FindFieldInFieldList(expr.Column,
					expr.Column.Datasource.FieldList);
				if (findIndex != -1)
				{
					expr.Column.Assign(expr.Column.Datasource.FieldList[findIndex].Name);
					expr.Column.MetadataField = expr.Column.Datasource.FieldList[findIndex];
				}
			}
			return expr;
		}

		/// <summary>
		/// Each field name must parse as a qualified name; a bad name throws with that name in the
		/// message.
		/// </summary>
		public Link AddLink(DataSource leftDatasource, string leftField, DataSource rightDatasource, string rightField)
		{
			SQLQualifiedName left = SQLContext.ParseQualifiedNameQuoteIfNeed(leftField);
			if (left == null)
				throw new QueryBuilderException(String.Format(Helpers.Localizer.GetString("strBadFieldName", Helpers.strBadFieldName),
					leftField));
			SQLQualifiedName right = SQLContext.ParseQualifiedNameQuoteIfNeed(rightField);
			if (right == null)
				throw new QueryBuilderException(String.Format(Helpers.Localizer.GetString("strBadFieldName", Helpers.strBadFieldName),
					rightField));
			return AddLink(leftDatasource, left, rightDatasource, right);
		}

		/// <summary>
		/// Builds "left = right" as a binary expression and stores it as a FROM join when ANSI
		/// joins are on, or as a WHERE condition otherwise.
		/// </summary>
		public Link AddLink(DataSource leftDatasource, SQLQualifiedName leftField, DataSource rightDatasource, SQLQualifiedName rightField)
		{
			LinkPlace linkType;
			SQLExpressionOperatorBinary expr = new SQLExpressionOperatorBinary(SQLContext, "=");
			expr.LExpression = CreateExpressionColumn(leftDatasource, leftField);
			expr.RExpression = CreateExpressionColumn(rightDatasource, rightField);
			if (UseANSIJoins)
				linkType = LinkPlace.From;
			else
				linkType = LinkPlace.Where;
			Link link = FromClause.AddLinkAST(null, expr, linkType, true);

			if (ControlsCreated && link.CanCreateControls())
				link.CreateControls();
			// The link control exists only when controls were created, so realigning and
			// repainting the diagram are skipped for branches without UI.
			if (link.LinkControl != null)
			{
				link.LinkControl.ReAlign();
				DiagramPane.GetControl().Invalidate();
			}
			return link;
		}
		#endregion

		/// <summary>
		/// Takes ownership of subQuery and keeps it as AstQuery. Each clause is loaded into the
		/// FROM group or criteria list and then set to null on the AST, so AstQuery ends up holding
		/// only the parts this class does not model.
		/// </summary>
		public void LoadFromAST(SQLSubQuerySelectExpression subQuery)
		{
			base.LoadFromAST(subQuery);
			AstQuery = subQuery;
			BeginUpdate();
			try
			{
				if (AstQuery.From != null)
				{
					// The return value says whether FROM used ANSI joins, which decides the join
					// mode below.
					bool hasANSIJoins = _from.LoadFromAST(AstQuery.From);
					// We should release FROM clause
					AstQuery.From = null;
					// Loading list of columns
					_criteriaList.LoadCriteriaListFromAST(AstQuery.SelectItems);
					// Conditions load between StartConditionsLoading here and FinalizeLoading
					// below, after the select list is in place.
					_criteriaList.StartConditionsLoading();
					AstQuery.SelectItems = null;
					if (SQLContext.SyntaxProvider != null)
					{
						// The join mode follows the provider. With ANSI support and ANSI joins
						// present, ANSI mode is kept and WHERE joins are optionally pulled into
						// links. Otherwise WHERE joins are loaded first; a provider that also
						// supports Oracle or Transact-SQL joins stays in ANSI mode only if no
						// WHERE joins were found.
						if (SQLContext.SyntaxProvider.IsSupportANSIJoins() && hasANSIJoins)
						{
							bool joinsLoaded = false;
							// Load ANSI joins
							_from.LoadJoins();
							_useANSIJoins = true;
							if (this.QueryBuilder.LoadJoinsFromWhereClause)
							{
								// Join conditions recognised in WHERE are turned into links and
								// the rest of the tree is returned, so only real filters reach the
								// criteria list.
								AstQuery.Where = _from.LoadWhereJoins(AstQuery.Where, ref joinsLoaded);
							}
						}
						else
						{
							bool joinsLoaded = false;
							if (this.QueryBuilder.LoadJoinsFromWhereClause)
							{
								AstQuery.Where = _from.LoadWhereJoins(AstQuery.Where, ref joinsLoaded);
							}
							if (SQLContext.SyntaxProvider.IsSupportANSIJoins())
							{
								if (SQLContext.SyntaxProvider.IsSupportOracleJoins() ||
									SQLContext.SyntaxProvider.IsSupportTransactSQLJoins())
									_useANSIJoins = !joinsLoaded;
								else
									_useANSIJoins = true;
							}
							else
								_useANSIJoins = false;
						}
					}
					else
						_useANSIJoins = true;
				}
				else
				{
					// A select without FROM still loads its column list and opens condition
					// loading.
					_criteriaList.LoadCriteriaListFromAST(AstQuery.SelectItems);
					_criteriaList.StartConditionsLoading();
					AstQuery.SelectItems = null;
				}
				_criteriaList.LoadGroupByListFromAST(AstQuery.GroupBy);
				AstQuery.GroupBy = null;
				if (AstQuery.Where != null)
				{
					_criteriaList.LoadConditionFromAST(AstQuery.Where, ConditionType.Where);
					// We should release WHERE clause
					AstQuery.Where = null;
				}
				if (AstQuery.Having != null)
				{
					_criteriaList.LoadConditionFromAST(AstQuery.Having, ConditionType.Having);
					// We should release HAVING clause
					AstQuery.Having = null;
				}
				_criteriaList.FinalizeLoading();
				NotifySQLUpdated();
			}
			finally
			{
				EndUpdate();
			}
		}

		/// <summary>
		/// Backward and forward are allowed when there is a neighbour in that direction or when the
		/// branch sits inside a bracket group it can leave.
		/// </summary>
		public override System.Windows.Forms.ContextMenu GetPopupMenu()
		{
			QueryBuilder.PopupMenuClear();
			bool permission = ParentQuery.ParentQuery != null || ParentQuery.IndexOf(this) > 0;
			QueryBuilder.PopupMenuAddItem(null, Helpers.Localizer.GetString("strMoveBackward", Helpers.strMoveBackward),
				new EventHandler(this.MoveLeftEvent), false, false, permission, null);
			permission = ParentQuery.ParentQuery != null || ParentQuery.IndexOf(this) < ParentQuery.Count - 1;
			QueryBuilder.PopupMenuAddItem(null, Helpers.Localizer.GetString("strMoveForward", Helpers.strMoveForward),
				new EventHandler(this.MoveRightEvent), false, false, permission, null);
			QueryBuilder.PopupMenuAddItem(null, "-", null, false, false, true, null);
			CreateUnionPopupMenu(null);
			QueryBuilder.PopupMenuCompleted();
			return QueryBuilder.PopupMenu;
		}

		/// <summary>
		/// Context menu for the diagram workspace. Subquery support is checked with main-query or
		/// subquery rules, and a CTE submenu lists every WITH item of the top query along with the
		/// new-CTE command.
		/// </summary>
		public System.Windows.Forms.ContextMenu GetPopupMenuWA()
		{
			QueryBuilder.PopupMenuClear();
			// Add Object
			QueryBuilder.PopupMenuAddItem(null, Helpers.Localizer.GetString("strAddObject", Helpers.strAddObject),
				new EventHandler(this.AddObjectEvent), false, false, true, null);
			// Add SubQuery
			bool val;
			if (QueryBuilder.SyntaxProvider != null)
				if (RootQuery.IsMainQuery)
					val = QueryBuilder.SyntaxProvider.IsSupportDerivedTables();
				else
					val = QueryBuilder.SyntaxProvider.IsSupportSubQueryDerivedTables();
			else
				val = false;
			QueryBuilder.PopupMenuAddItem(null, Helpers.Localizer.GetString("strAddSubQuery", Helpers.strAddSubQuery),
				new EventHandler(this.AddSubQueryEvent), false, false, val, null);
			// Add CTE
			if (SQLContext.SyntaxProvider != null)
				val = SQLContext.SyntaxProvider.IsSupportCTE() && QueryBuilder.AllowAddCommonTableExpression;
			else
				val = false;
			if (val)
			{
				MenuItem cteMenuItem = QueryBuilder.PopupMenuAddItem(null, Helpers.Localizer.GetString("strAddCTE", Helpers.strAddCTE),
					null, false, false, true, null);
				QueryBuilder.PopupMenuAddItem(cteMenuItem, Helpers.Localizer.GetString("strAddNewCTE", Helpers.strAddNewCTE),
					new EventHandler(this.AddNewCTEEvent), false, false, true, null);
				SQLWithClause with = QueryBuilder.Query.SubQueryAST.WithClause;
				if (with != null)
					for (int i = 0; i < with.Count; i++)
					{
						SQLWithClauseItem cte = (SQLWithClauseItem)with[i];
						string cteName = cte.Name.SimpleSQL(SQLContext.SQLBuilderExpression);
						// The WITH item is passed as the menu item's data, and AddExistingCTEEvent
						// reads it back from the sender's Tag.
						QueryBuilder.PopupMenuAddItem(cteMenuItem, cteName,
							new EventHandler(this.AddExistingCTEEvent), false, false, true, cte);
					}
			}
			// Union Submenu
			MenuItem unionMenuItem = QueryBuilder.PopupMenuAddItem(null, Helpers.Localizer.GetString("strUnionSubMenu", Helpers.strUnionSubMenu),
				null, false, false, true, null);
			CreateUnionPopupMenu(unionMenuItem);
			// Edit properties
			if (QueryBuilder.SyntaxProvider != null)
				val = QueryBuilder.SyntaxProvider.GetEditPropsFormClass(this) != null;
			else
				val = false;
			QueryBuilder.PopupMenuAddItem(null, "-", null, false, false, true, null);
			QueryBuilder.PopupMenuAddItem(null, Helpers.Localizer.GetString("strEdit", Helpers.strEdit),
				new EventHandler(this.OnEditPropsEvent), true, false, val, null);
			QueryBuilder.PopupMenuCompleted();
			return QueryBuilder.PopupMenu;
		}

		/// <summary>
		/// Iterating backwards while inserting at index 0 keeps FROM order and flattens nested
		/// groups. Group [A, [B, C], D] gives D, then C and B from the subgroup, then A, so the
		/// list reads A, B, C, D ahead of anything already in it.
		/// </summary>
		private void LoadDatasourceGroup(ArrayList fromSourceList, DatasourceGroup fromGroup)
		{
			// Add in reversed order to preserve original order in FROM clause
			for (int i = fromGroup.Count - 1; i >= 0; i--)
			{
				DataSourceBase ds = fromGroup[i];
				if (ds is DatasourceGroup)
					LoadDatasourceGroup(fromSourceList, (DatasourceGroup)ds);
				else
					fromSourceList.Insert(0, ds.FromSource);
			}
		}

		/// <summary>
		/// This branch's own FROM sources are added only when asked, but the base call always
		/// receives true regardless of the flag.
		/// </summary>
		public override void GatherPrepareAndFixupContext(ArrayList cteList, ArrayList fromSourceList, bool inclParentQueryFromSources)
		{
			if (inclParentQueryFromSources && FromClause != null)
			{
				LoadDatasourceGroup(fromSourceList, FromClause);
			}
			base.GatherPrepareAndFixupContext(cteList, fromSourceList, true);
		}

		/// <summary>
		/// Called when the context's syntax provider changes; resets the join mode to the new
		/// provider's ANSI support, or to ANSI when there is no provider.
		/// </summary>
		protected void SQLContext_SyntaxProviderChanged(object sender, EventArgs e)
		{
			if (SQLContext.SyntaxProvider != null)
				_useANSIJoins = SQLContext.SyntaxProvider.IsSupportANSIJoins();
			else
				_useANSIJoins = true;
		}

		/// <summary>
		/// These clause getters read the cached result AST and return empty strings when it is
		/// absent or has no such clause; none of them triggers a rebuild.
		/// </summary>
		private string GetSelectListString()
		{
			if (ResultASTInternal!=null)
			{
				SQLSubQuerySelectExpression unionquery = (SQLSubQuerySelectExpression)ResultASTInternal;
				if (unionquery.SelectItems != null)
					return unionquery.SelectItems.SimpleSQL(SQLContext.SQLBuilderExpression);
				else
					return "";
			}
			else
				return "";
		}

		private string GetFromClauseString()
		{
			if (ResultASTInternal != null)
			{
				SQLSubQuerySelectExpression unionquery = (SQLSubQuerySelectExpression)ResultASTInternal;
				if (unionquery.From != null)
					return unionquery.From.SimpleSQL(SQLContext.SQLBuilderExpression);
				else
					return "";
			}
			else
				return "";
		}

		private string GetWhereClauseString()
		{
			if (ResultASTInternal != null)
			{
				SQLSubQuerySelectExpression unionquery = (SQLSubQuerySelectExpression)ResultASTInternal;
				if (unionquery.Where != null)
					return unionquery.Where.SimpleSQL(SQLContext.SQLBuilderExpression);
				else
					return "";
			}
			else
				return "";
		}

		private string GetHavingClauseString()
		{
			if (ResultASTInternal != null)
			{
				SQLSubQuerySelectExpression unionquery = (SQLSubQuerySelectExpression)ResultASTInternal;
				if (unionquery.Having != null)
					return unionquery.Having.SimpleSQL(SQLContext.SQLBuilderExpression);
				else
					return "";
			}
			else
				return "";
		}

		private string GetGroupByClauseString()
		{
			if (ResultASTInternal != null)
			{
				SQLSubQuerySelectExpression unionquery = (SQLSubQuerySelectExpression)ResultASTInternal;
				if (unionquery.GroupBy != null)
					return unionquery.GroupBy.SimpleSQL(SQLContext.SQLBuilderExpression);
				else
					return "";
			}
			else
				return "";
		}

		/// <summary>
		/// ORDER BY is not part of the result select, so it is taken straight from the criteria
		/// list.
		/// </summary>
		private string GetOrderByClauseString()
		{
			AstNode ast = CriteriaList.GetOrderByClause();
			if (ast!=null)
				return ast.SimpleSQL(SQLContext.SQLBuilderExpression);
			else
				return "";
		}

		/// <summary>
		/// Creates a CTE named Query, or Query with a numeric suffix, in the top query's WITH
		/// clause and adds a reference to it here. If the name already clashes with an alias in
		/// this branch, a suffixed alias is used; the temporary name and alias are disposed once
		/// the add returns.
		/// </summary>
		protected void AddNewCTEEvent(object sender, EventArgs e)
		{
			SubQuery rootQuery = QueryBuilder.Query;
			SQLQualifiedName name = new SQLQualifiedName(SQLContext);
			try
			{
				AstTokenIdentifier nameTId = rootQuery.CreateUniqueCTEName("Query");
				name.Add(nameTId);
				rootQuery.AddNewCTE(null, nameTId);
				if (IsUniqueAlias(nameTId))
					AddObject(name);
				else
				{
					string tableName = nameTId.SimpleSQL(SQLContext.SQLBuilderExpression);
					AstTokenIdentifier alias = CreateUniqueAlias(tableName);
					try
					{
						AddObject(name, alias);
					}
					finally
					{
						alias.Dispose();
					}
				}
			}
			finally
			{
				name.Dispose();
			}
		}

		protected void AddExistingCTEEvent(object sender, EventArgs e)
		{
			// The Tag holds the WITH item attached in GetPopupMenuWA; its name is cloned into a
			// temporary qualified name that is disposed at the end.
			SQLWithClauseItem cte = (SQLWithClauseItem)((MenuItem)sender).Tag;
			AstTokenIdentifier nameTId = cte.Name;
			SQLQualifiedName name = new SQLQualifiedName(SQLContext);
			try
			{
				name.Add(nameTId.Clone(SQLContext));
				if (IsUniqueAlias(nameTId))
					AddObject(name);
				else
				{
					string tableName = cte.Name.SimpleSQL(SQLContext.SQLBuilderExpression);
					AstTokenIdentifier alias = CreateUniqueAlias(tableName);
					try
					{
						AddObject(name, alias);
					}
					finally
					{
						alias.Dispose();
					}
				}
			}
			finally
			{
				name.Dispose();
			}
		}
		#endregion
	}

}
