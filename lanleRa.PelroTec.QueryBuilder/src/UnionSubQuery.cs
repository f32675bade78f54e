/*
 * Represents one SELECT branch of a UNION query: its FROM datasources live in a DatasourceGroup,
 * and its select list and conditions live in a CriteriaList. LoadFromAST splits an
 * SQLSubQuerySelectExpression into those two objects and nulls each part it consumes, so astQuery
 * keeps only the leftovers. CreateResultAST later clones those leftovers and fills the parts back
 * in from the two objects. Every way of adding a datasource funnels into AddDatasourceHelper,
 * which prepares the node, gives it a unique alias and raises the builder's adding and added
 * events. The page, nav-bar button and union operator controls are parented to the root query
 * page, while the root's subquery list and active subquery are kept in step by the constructor and
 * Dispose.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.Xml;
using System.ComponentModel;

namespace lanleRa.PelroTec.QueryBuilder
{
	/// <summary>
	/// Hidden from the Windows Forms designer toolbox; instances are created by code with an owner
	/// and a QueryBuilder.
	/// </summary>
	[ToolboxItem(false)]
	public class UnionSubQuery : QueryBase
	{
		/// <summary>
		/// Chooses where AddLink puts new join conditions: in FROM when true, in WHERE when false.
		/// It is written by the constructor, by the syntax-provider change handler and by
		/// LoadFromAST.
		/// </summary>
		internal bool fUseANSIJoins;
		
		/// <summary>
		/// Plain storage behind SelectMode.
		/// </summary>
		private SQLSubQuerySelectMode fSelectMode;
		/// <summary>
		/// Created in the constructor and never reassigned here, so CriteriaList is non-null once
		/// construction finishes.
		/// </summary>
		private CriteriaList fCriteriaList;
		/// <summary>
		/// Created in the constructor together with fCriteriaList; it holds every datasource and
		/// link of this branch.
		/// </summary>
		private DatasourceGroup fFrom;
		/// <summary>
		/// Set by LoadFromAST. Its From, SelectItems, GroupBy, Where and Having are nulled as they
		/// are loaded, and CreateResultAST clones the remainder as a template.
		/// </summary>
		protected SQLSubQuerySelectExpression astQuery;
		
		/// <summary>
		/// Resolves to Controls[0], the panel built by CreateControlInternal(0).
		/// </summary>
		internal UnionSubQueryPanel UnionPage
		{
			get { return GetUnionPage(); }
		}
		
		/// <summary>
		/// Null whenever UnionPage is null, so callers that lay out or invalidate the diagram need
		/// controls to exist.
		/// </summary>
		internal DiagramPane DiagramPane
		{
			get { return GetDiagramPane(); }
		}
		
		internal UnionButton UnionButton
		{
			get { return GetUnionButton(); }
		}
		
		public SQLSubQuerySelectMode SelectMode
		{
			get { return fSelectMode; }
			set { fSelectMode = value; }
		}
		
		public CriteriaList CriteriaList
		{
			get	{ return fCriteriaList;	}
		}
		
		public DatasourceGroup FromClause
		{
			get { return fFrom; }
		}

        public bool UseANSIJoins
		{
			get { return fUseANSIJoins; }
		}
		
		/// <summary>
		/// Returns the loaded template with its consumed parts removed, not the generated query;
		/// ResultQueryAST gives the full statement.
		/// </summary>
		public SQLSubQuerySelectExpression QueryAST
		{
			get { return astQuery; }
		}
		
		/// <summary>
		/// Casts the base ResultAST to the select-expression type that CreateResultAST returns.
		/// </summary>
		public SQLSubQuerySelectExpression ResultQueryAST
		{
			get { return GetResultQueryAST();}
		}
		
		/// <summary>
		/// This and the following clause getters render the cached ResultASTInternal and return ""
		/// when it or the clause is null. ORDER BY is the exception and comes from CriteriaList.
		/// </summary>
		public string SelectListString
		{
			get { return GetSelectListString();	}
		}
		
		public string FromClauseString	
		{
			get { return GetFromClauseString();}
		}
		
		public string WhereClauseString	
		{
			get { return GetWhereClauseString(); }
		}
		
		public string GroupByClauseString	
		{
			get { return GetGroupByClauseString(); }
		}
		
		public string HavingClauseString	
		{
			get { return GetHavingClauseString(); }
		}
		
		public string OrderByClauseString	
		{
			get { return GetOrderByClauseString();}
		}


		/// <summary>
		/// Constructs the branch, sets the join mode from the current syntax provider and registers
		/// with the root. The first branch registered becomes the root's active one.
		/// </summary>
		public UnionSubQuery(ControlOwner owner,
		                     QueryBuilder qb)
		               : base(owner, qb)
		{
			  // Detached again in Dispose; a handler left attached would keep the context calling
			  // into this object after disposal.
			  SQLContext.SyntaxProviderChanged += SQLContext_SyntaxProviderChanged;	
				
				// With no syntax provider set, ANSI joins are assumed.
				if (SQLContext.SyntaxProvider != null)
					fUseANSIJoins = SQLContext.SyntaxProvider.IsSupportANSIJoins();
				else
				 	fUseANSIJoins = true;
				
				// The FROM group and criteria list are both built before RegisterUnionSubQuery
				// runs.
				fFrom = new DatasourceGroup(this, QueryBuilder);
				fCriteriaList = new CriteriaList(this, QueryBuilder);
			
			    // Only the first branch claims the active slot; later branches leave the current
			    // active one in place.
			    if (RootQuery.ActiveUnionSubquery == null)
	    			RootQuery.ActiveUnionSubquery = this;
	    			
				RootQuery.RegisterUnionSubQuery(this);
		}
		
		/// <summary>
		/// Before leaving its UnionGroup, an owned branch hands the active role to the next branch
		/// in the root's flat list, or to the previous one if it is last. A sole branch clears it.
		/// Example: with [A, B, C], disposing C (idx 2) fails 3 &lt; 3, so B becomes active;
		/// disposing A makes B active.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (Owner != null)
			{
			    // Count 1 means this is the only branch, so no successor exists.
			    if (RootQuery.fPlainUnionSubQueries.Count == 1)
    			    RootQuery.ActiveUnionSubquery = null;
    			else
    			{
					// Position in the root's flat, bracket-ignoring order of branches.
					int idx = RootQuery.fPlainUnionSubQueries.IndexOf(this);
					
					if (idx + 1 < RootQuery.fPlainUnionSubQueries.Count)
						RootQuery.ActiveUnionSubquery = (UnionSubQuery) RootQuery.fPlainUnionSubQueries[idx+1];
					else
					    if (idx > 0)
					    	RootQuery.ActiveUnionSubquery = (UnionSubQuery) RootQuery.fPlainUnionSubQueries[idx-1];
    			}
    			
    			// remove subquery from union group
    			((UnionGroup) Owner).Items.Remove(this);
			}
			
	    	// Unregistration and unsubscription run even when there is no owner.
	    	RootQuery.UnregisterUnionSubQuery(this);
			SQLContext.SyntaxProviderChanged -= SQLContext_SyntaxProviderChanged;
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Returns null before CreateControlInternal has produced any control.
		/// </summary>
		private UnionSubQueryPanel GetUnionPage() 
		{
			if (Controls.Count >= 1) 
				return (UnionSubQueryPanel) Controls[0];
			else
				return null;
		}

		/// <summary>
		/// Reaches the diagram through the page, so it tracks the page's lifetime.
		/// </summary>
		private DiagramPane GetDiagramPane() 
		{
			if (UnionPage != null)
				return UnionPage.DiagramPane;
			else
				return null;
		}

		/// <summary>
		/// Returns the nav-bar button stored at Controls[1] by CreateControlInternal(1).
		/// </summary>
		private UnionButton GetUnionButton() 
		{
			if (Controls.Count >= 1) 
				return (UnionButton) Controls[1];
			else
				return null;
		}
		
    	/// <summary>
    	/// Typed view of the base ResultAST.
    	/// </summary>
    	private SQLSubQuerySelectExpression GetResultQueryAST()
		{
			return (SQLSubQuerySelectExpression) ResultAST;
		}

		/// <summary>
		/// Index 0 is the page, 1 is the nav-bar button and 2 is the union operator.
		/// </summary>
		protected override int GetControlsCount()
		{
			return 3;
		}

		/// <summary>
		/// Builds control i and stores it in Controls[i]. Each control is added to the root's query
		/// page or union nav bar rather than to this object, so it is laid out there.
		/// </summary>
		protected override Control CreateControlInternal( int i )
		{
			switch (i)
			{
				case 0:
					{
						UnionSubQueryPanel anUnionPage = new UnionSubQueryPanel(this, QueryBuilder);
						// Fill docking makes the page cover the whole query page; pages of other
						// branches are stacked beneath it and ordered by BringToFront.
						anUnionPage.Dock = DockStyle.Fill;
						anUnionPage.Location = new Point(0,0);
						anUnionPage.BorderStyle = BorderStyle.None;
						RootQuery.QueryPage.Controls.Add(anUnionPage);
						Controls[i] = anUnionPage;
						return anUnionPage;
					}

				case 1:
					{
	                    UnionButton aUnionButton = new UnionButton(this);
						// Reads UnionPage, so control 0 must already exist. The button starts
						// checked only for the root's active branch.
						aUnionButton.Checked = (UnionPage.UnionSubQuery.RootQuery.ActiveUnionSubquery == UnionPage.UnionSubQuery);
						RootQuery.QueryPage.UnionNavBar.Controls.Add(aUnionButton);
						Controls[i] = aUnionButton;
						// Realigned after insertion so the button takes its place among the
						// nav-bar items.
						aUnionButton.ReAlign();
						return aUnionButton;
					}

				case 2:
					{
						// The operator control goes into the same nav bar as the buttons.
						UnionOperator anUnionOperator = new UnionOperator(this);
						RootQuery.QueryPage.UnionNavBar.Controls.Add(anUnionOperator);
						Controls[i] = anUnionOperator;
						anUnionOperator.ReAlign();
						return anUnionOperator;
					}

			}
			
			// Indices outside 0 to 2 produce no control.
			return null;
		}
		
		
		/// <summary>
		/// For the page, collapses the criteria panel when options hide it, and shows and raises
		/// the page only for the active branch. For the operator, it refreshes the operator through
		/// UpdateUnionOperator.
		/// </summary>
		protected override void RestoreControlParams( int i )
		{
			if (i == 0)
			{
    			UnionPage.Splitter.Panel2Collapsed = !QueryBuilder.CriteriListOptions.CriteriaListVisible;
    			if (RootQuery.ActiveUnionSubquery == this) 
    			{
					UnionPage.Visible = true;
					UnionPage.BringToFront();
				}
    		}
    	else
    		if (i == 2)
    			UpdateUnionOperator();
		}

		/// <summary>
		/// After the base update, resizes the page splitter so the bottom criteria panel gets
		/// CriteriaListHeight. Example: height 400 and list height 150 give SplitterDistance 250;
		/// height 100 gives -50, so the distance is left unchanged.
		/// </summary>
		protected override void UpdateContolParams( int i )
		{
			base.UpdateContolParams(i);
			
			if (i == 0)
			{
				UnionPage.Splitter.Panel2Collapsed = !QueryBuilder.CriteriListOptions.CriteriaListVisible;
				
				if (UnionPage.Splitter.Height - QueryBuilder.CriteriListOptions.CriteriaListHeight > 0)
					UnionPage.Splitter.SplitterDistance = UnionPage.Splitter.Height - QueryBuilder.CriteriListOptions.CriteriaListHeight;
			}
			
		}

		/// <summary>
		/// The page starts hidden so that only RestoreControlParams shows it, and only for the
		/// active branch; the button and operator are always visible.
		/// </summary>
		protected override bool MakeVisible( int i )
		{
			if (i == 0)
				return false;
			else
				return true;
		}

		/// <summary>
		/// Null until all three controls exist.
		/// </summary>
		internal override UnionOperator GetUnionOperator()
		{
			if (Controls.Count >= 3)
				return (UnionOperator) Controls[2];

			return null;
		}

		/// <summary>
		/// Appends New, Enclose-with-brackets and Remove under Parent, where null means the top
		/// level. The first two follow provider capabilities, using the subquery variants when the
		/// root is itself a subquery, and are disabled when no provider is set.
		/// </summary>
		protected void CreateUnionPopupMenu(MenuItem Parent)
		{
			bool enabled;
			
			if (SQLContext.SyntaxProvider != null)
			{
				if (RootQuery.IsSubQuery)
					enabled = QueryBuilder.SyntaxProvider.IsSupportSubQueryUnions();
				else
					enabled = QueryBuilder.SyntaxProvider.IsSupportUnions();
			}
			else
				enabled = false;
			
			QueryBuilder.PopupMenuAddItem(Parent, Helpers.Localizer.GetString("strNewUnionSubQuery", Helpers.strNewUnionSubQuery), new EventHandler(NewEvent), false, false, enabled, null);
			
			if (SQLContext.SyntaxProvider != null)
			{
				if (RootQuery.IsSubQuery)
					enabled = QueryBuilder.SyntaxProvider.IsSupportSubQueryBracketsInUnions();
				else
			 		enabled = QueryBuilder.SyntaxProvider.IsSupportBracketsInUnions();
			}
			else
				enabled = false;
			
			QueryBuilder.PopupMenuAddItem(Parent, Helpers.Localizer.GetString("strEncloseWithBrackets", Helpers.strEncloseWithBrackets), new EventHandler(BracketsEvent), false, false, enabled, null);
			
			// Remove is offered only while the root has more than one branch, so the last branch
			// cannot be removed from this menu.
			enabled = RootQuery.fPlainUnionSubQueries.Count > 1;
			QueryBuilder.PopupMenuAddItem(Parent, Helpers.Localizer.GetString("strRemove", Helpers.strRemove), new EventHandler(RemoveEvent), false, false, enabled, null);
		}

		/// <summary>
		/// Adds a sibling in the same parent group and makes it active inside one update batch.
		/// Layout and nav-bar alignment run after EndUpdate, once the batch is applied.
		/// </summary>
		protected void NewEvent(object Sender, EventArgs e)
		{
			ParentQuery.BeginUpdate();
			try
			{
				UnionSubQuery anUnionSubQuery = ParentQuery.Add();
				RootQuery.ActiveUnionSubquery = anUnionSubQuery;
			}
			finally
			{
				ParentQuery.EndUpdate();
			}
			DiagramPane.PerformLayout();
			RootQuery.RequestAlignUnionNavbar();
		}

		/// <summary>
		/// Wraps this branch in a new bracket group at its current position. The group is moved to
		/// this branch's index, then reassigning ParentQuery moves the branch into it.
		/// </summary>
		protected void BracketsEvent(object Sender, EventArgs e)
		{
			BeginUpdate();
			try
			{
				//  Create Bracket
				UnionGroup aGr = ParentQuery.AddGroup();
			
				//  Move subquery to group
				ParentQuery.Move(ParentQuery.Items.IndexOf(aGr), 
			                     ParentQuery.Items.IndexOf(this));
				ParentQuery = aGr;
			}
			finally
			{
				EndUpdate();
			}
			
			// Relayout after EndUpdate so it sees the new grouping.
			DiagramPane.PerformLayout();
		}

		/// <summary>
		/// Defers to the builder's add-object form.
		/// </summary>
		protected void AddObjectEvent(object Sender, EventArgs e)
		{
			QueryBuilder.ShowAddObjectForm();
		}

		/// <summary>
		/// Inserts an empty derived table, FROM (SELECT with an empty select list and FROM) with
		/// alias "Query". AddDatasourceHelper makes the alias unique, so a second one becomes
		/// "Query1".
		/// </summary>
		protected void AddSubQueryEvent(object Sender, EventArgs e)
		{
			FromClause.BeginUpdate();
			try
			{
				////  Prepare From Query
				SQLFromQuery fromQuery			 = new SQLFromQuery(SQLContext);
				fromQuery.Alias					 = new SQLAliasObjectAlias(SQLContext);
				fromQuery.Alias.Alias			 = new AstTokenIdentifier(SQLContext, "Query", false);
				fromQuery.SubQuery				 = new SQLSubSelectStatement(SQLContext);
				SQLSubQuerySelectExpression subQuery		 = new SQLSubQuerySelectExpression(SQLContext);
				fromQuery.SubQuery.Add(subQuery);
				subQuery.SelectItems			 = new SQLSelectItems(SQLContext);
				subQuery.From					 = new SQLFromClause(SQLContext);
			
				////  Add From Query to group
				AddDatasourceHelper(fromQuery, new Point(), typeof(DataSourceQuery));
			}
			finally 
			{
				FromClause.EndUpdate();
			}
		}

		/// <summary>
		/// There are three cases. If the previous sibling is a group, this branch joins it at its
		/// end. If it is a plain item, the two swap and the root's flat order is rebuilt. At index
		/// 0 inside a nested group, the branch steps out through the group's front; at index 0 of
		/// the top-level group nothing happens.
		/// </summary>
		protected void MoveLeftEvent(object Sender, EventArgs e)
		{
			int index;
			UnionGroup aGr;
			
			index   = ParentQuery.IndexOf(this);
			
			if (index > 0)
			{
				if (ParentQuery.Items[index-1] is UnionGroup)
				{
					aGr = (UnionGroup) ParentQuery.Items[index-1];
					aGr.AddToEnd(this);
				}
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
					
					// Only the swap path calls UpdateUnionSubQueriesOrder here; the group paths go
					// through AddToEnd or RemoveFromBegin.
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
		/// Mirror of MoveLeftEvent: joins a following group at its start, swaps with a plain next
		/// sibling, or steps out through the end of a nested group when last.
		/// </summary>
		protected void MoveRightEvent(object Sender, EventArgs e)
		{
			int index;
			UnionGroup aGr;

			index   = ParentQuery.IndexOf(this);
			
			if (index < ParentQuery.Count - 1)
			{
				if (ParentQuery.Items[index+1] is UnionGroup)
				{
					aGr = (UnionGroup) ParentQuery.Items[index+1];
					aGr.AddToBegin(this);
				}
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

		/// <summary>
		/// Writes a child UnionSubQuery element that holds only the FROM layout, meaning datasource
		/// and link placement.
		/// </summary>
		public void SaveLayout(XmlDocument ADocument, XmlElement ASubQuery) 
		{
			XmlElement anUnionSubQuery;

			anUnionSubQuery = ADocument.CreateElement("UnionSubQuery");
			ASubQuery.AppendChild(anUnionSubQuery);

			if (FromClause != null)
				FromClause.SaveLayout(ADocument,anUnionSubQuery);
			
			anUnionSubQuery = null;
		}		

		/// <summary>
		/// Expects the element that SaveLayout created and hands it straight to the FROM group.
		/// </summary>
		public void LoadLayout(XmlElement AUnionSubQuery)
		{
			if (FromClause != null)
				FromClause.LoadLayout(AUnionSubQuery);
		}


		/// <summary>
		/// Builds the output from a clone, so astQuery stays a reusable template. WHERE is first
		/// built from criteria conditions and only then extended by FromClause with join conditions
		/// kept in WHERE, so both kinds end up in one tree.
		/// </summary>
		protected override AstNode CreateResultAST()
		{
			SQLSubQuerySelectExpression aSubQuery	= (SQLSubQuerySelectExpression) astQuery.Clone(SQLContext);
			aSubQuery.SelectItems 					= (SQLSelectItems) CriteriaList.ResultAST;
			aSubQuery.From							= (SQLFromClause) FromClause.ResultAST;
			aSubQuery.Where							= CriteriaList.GetConditionTree(new ConditionType[] { ConditionType.Where } );
			aSubQuery.Where                         = FromClause.AddWhereJoinConditions(aSubQuery.Where);
			aSubQuery.GroupBy						= CriteriaList.GetGroupByTree();
			aSubQuery.Having						= CriteriaList.GetConditionTree(new ConditionType[] { ConditionType.Having } );
			
			return aSubQuery;
		}

		/// <summary>
		/// Appends to ts the FROM datasources that match name.
		/// </summary>
		public void FindTablesByDBName(SQLQualifiedName name, ArrayList ts)
		{
			fFrom.FindTablesByDBName(name,ts);
		}

		/// <summary>
		/// Searches only this branch's FROM group for the link.
		/// </summary>
		public Link FindLink(DataSourceBase left, SQLQualifiedName leftField, DataSourceBase right, SQLQualifiedName rightField)
		{
			return fFrom.FindLink(left, leftField, right, rightField);
		}
		
		/// <summary>
		/// The overloads without a position pass new Point(), which is empty and places the
		/// datasource at 0,0. A null or empty alias lets the name be used.
		/// </summary>
		public DataSourceObject AddObject(string name, string alias)
		{
			return AddObjectAt(name, new Point(), alias);
		}
		
		public DataSourceObject AddObject(string name)
		{
			return AddObject(name, "");
		}

		public DataSourceObject AddObject(SQLQualifiedName name, AstTokenIdentifier alias)
		{
			return AddObjectAt(name, new Point(), alias);
		}

		public DataSourceObject AddObject(SQLQualifiedName name)
		{
			return AddObject(name, (AstTokenIdentifier) null);
		}

		public DataSourceObject AddObject(MetadataObject metadataObject, AstTokenIdentifier alias)
		{
			return AddObjectAt(metadataObject, new Point(), alias);
		}

		public DataSourceObject AddObject(MetadataObject metadataObject)
		{
			return AddObject(metadataObject, (AstTokenIdentifier) null);
		}


		/// <summary>
		/// Only this overload checks for a syntax provider before building the node; the others
		/// rely on the check in AddDatasourceHelper.
		/// </summary>
		public DataSourceObject AddObjectAt(string name, Point pos, string alias)
		{
			DataSourceObject objDS;

			if (SQLContext.SyntaxProvider != null)
				objDS = (DataSourceObject) AddDatasourceHelper(SQLContext.CreateSQLFromObject(name, alias), pos, typeof(DataSourceObject));
		    else
        	    throw new QueryBuilderException(Helpers.Localizer.GetString("strNoSyntaxProvider", Helpers.strNoSyntaxProvider));

			return objDS;
		}

		public DataSourceObject AddObjectAt(string name, Point pos)
		{
			return AddObjectAt(name, pos, "");
		}

		public DataSourceObject AddObjectAt(SQLQualifiedName name, Point pos, AstTokenIdentifier alias)
		{
			return (DataSourceObject) AddDatasourceHelper(SQLContext.CreateSQLFromObject(name, alias), pos, typeof(DataSourceObject));
		}

		public DataSourceObject AddObjectAt(SQLQualifiedName name, Point pos)
		{
			return AddObjectAt(name, pos, (AstTokenIdentifier) null);
		}


		public DataSourceObject AddObjectAt(MetadataObject metadataObject, Point pos, AstTokenIdentifier alias)
		{
			return (DataSourceObject) AddDatasourceHelper(SQLContext.CreateSQLFromObject(metadataObject, alias), pos, typeof(DataSourceObject));
		}

		public DataSourceObject AddObjectAt(MetadataObject metadataObject, Point pos)
		{
			return AddObjectAt(metadataObject, pos, (AstTokenIdentifier) null);
		}

		/// <summary>
		/// Takes ownership of fromSource and either turns it into a datasource of datasourceClass
		/// or disposes it. Returns null when the adding event cancels, and throws when no syntax
		/// provider is set.
		/// </summary>
		protected DataSource AddDatasourceHelper(SQLFromSource fromSource, Point pos, Type datasourceClass)
		{
			DataSource aDatasource			  = null;
			ArrayList aCTEList				  = new ArrayList();
			ArrayList aFromList 	          = new ArrayList();
			string alias					  = "";
			
			//////////////    Syntax
			if (QueryBuilder.SyntaxProvider != null)
			{
				// Fixed up against the CTEs and the sources of enclosing queries. Passing false
				// keeps this branch's own FROM sources out of the list.
				fromSource.RestoreColumnPrefixRecursive(true);
			
        		GatherPrepareAndFixupContext(aCTEList, aFromList, false);
				fromSource.PrepareAndFixupRecursive(aCTEList, aFromList);
	
				////////////   Calculate Alias for datasource
				if (fromSource.Alias != null && fromSource.Alias.Alias != null)
					alias = fromSource.Alias.Alias.Token;
				if (String.IsNullOrEmpty(alias)
				    && (fromSource.MetadataObject != null))
					alias = fromSource.MetadataObject.Name.Token;
				
				alias = CreateUniqueAlias(alias);

                // An alias equal to the object name, compared case-insensitively, is dropped. The
                // first "Orders" is therefore written bare, while a second one keeps the alias
                // "Orders1".
                if (fromSource.MetadataObject != null && String.Compare(alias,fromSource.MetadataObject.Name.Token,true) == 0)
		    	    alias = "";
    		    // The old alias node is disposed and replaced only when a non-empty alias remains.
    		    if (fromSource.Alias != null)
	    	    {
                    fromSource.Alias.Dispose();
				    fromSource.Alias = null;
				}
				
				/////////////  Setup alias
                if (!String.IsNullOrEmpty(alias))
				{
					// create new alias if necessary
		        	fromSource.Alias = new SQLAliasObjectAlias(SQLContext);
	     		    fromSource.Alias.Alias = new AstTokenIdentifier(SQLContext, alias, false);
		        }
		        
				bool cancel = false;
				
				try
				{
					// A handler can set cancel. If not cancelled, preparation runs again with
					// fresh lists, so the node is fixed up in its state after the handler ran.
					QueryBuilder.OnQueryObjectAdding(fromSource, pos, ref cancel);
	    	    
					if (!cancel)
					{
					    aCTEList = new ArrayList();
						aFromList = new ArrayList();
						fromSource.RestoreColumnPrefixRecursive(true);
			
						GatherPrepareAndFixupContext(aCTEList, aFromList, false);
						fromSource.PrepareAndFixupRecursive(aCTEList, aFromList);
					}

					if (!cancel)
					{
	            		FromClause.BeginUpdate();
	                	try
	                	{
        	            	// datasourceClass must have a constructor taking (FromClause,
        	            	// FromClause, QueryBuilder); otherwise Activator throws
        	            	// MissingMethodException.
        	            	aDatasource = (DataSource) Activator.CreateInstance(datasourceClass, FromClause, FromClause, QueryBuilder);
	            	    	aDatasource.LoadFromAST(fromSource);
		                	// Once LoadFromAST holds the node, the reference is cleared so the
		                	// finally block does not dispose it. On cancel or an earlier exception
		                	// it is disposed there.
		                	fromSource = null;               
    
		                	// pos is in screen coordinates and is converted to diagram client
		                	// coordinates; an empty point means the top-left corner.
		                	if (pos.IsEmpty)
		                   	{
		                   		aDatasource.Left = 0;
		                   		aDatasource.Top = 0;
		                   	}
		                   	else
		                   	{
		                   		aDatasource.Left = DiagramPane.PointToClient(pos).X;
		                   		aDatasource.Top = DiagramPane.PointToClient(pos).Y;
		                   	}
		                   	
		                }
		                finally
		                {
	                    	FromClause.EndUpdate();
			            }

				     	// Controls are created only if this branch already has its own controls.
				     	if (ControlsCreated && aDatasource.CanCreateControls()) 
					    	aDatasource.CreateControls();

						QueryBuilder.OnQueryObjectAdded(this, aDatasource);
                    }
                    else
						aDatasource = null; // Add Cancelled
                }
                finally 
                {
					if (fromSource != null)
						fromSource.Dispose();
				}
			}
            else
        	    throw new QueryBuilderException(Helpers.Localizer.GetString("strNoSyntaxProvider", Helpers.strNoSyntaxProvider));
					
			return aDatasource;
		}

		/// <summary>
		/// Returns prefix, or prefix followed by 1, 2 and so on, whichever first differs
		/// case-insensitively from every datasource's alias, or from its object name when it has no
		/// alias. Example: with "Orders" and "orders1" present, "Orders" and "Orders1" clash and
		/// "Orders2" is returned.
		/// </summary>
		private string CreateUniqueAlias(string prefix)
		{
			string result = "";
			bool dublicate = false;

			ArrayList lst = new ArrayList();
			this.FromClause.GetDatasourceByClass(typeof(DataSource), lst);

			for (int i = 0; i < int.MaxValue; i++)
			{
				if (i > 0)
					result = prefix + i.ToString();
				else
					result = prefix;
					
				dublicate = false;
				
				for (int j = 0; j < lst.Count; j++)
				{
					DataSource ds = (DataSource) lst[j];
					
					// An explicit alias hides the object name for this check.
					if (!String.IsNullOrEmpty(ds.Alias))
						dublicate = string.Compare(ds.Alias, result, true) == 0;
					else
						if (ds.MetadataObject != null)
							dublicate = string.Compare(ds.MetadataObject.Name.Token, result, true) == 0;
						else
							dublicate = false;
							
					if (dublicate)
						break;
				}
				
				if (!dublicate)
					break;
			}
			
			return result;
		}

		/// <summary>
		/// These overloads add at the empty point, so the datasource is placed at the top-left.
		/// </summary>
		public DataSource AddStoredProc(string AName, string AAlias)
		{
			return AddStoredProcAt(AName, new Point(), AAlias);
		}

		public DataSource AddStoredProc(SQLQualifiedName AName, AstTokenIdentifier AAlias)
		{
			return AddStoredProcAt(AName, new Point(), AAlias);
		}

		/// <summary>
		/// Parses the name, quoting it if needed, and throws when it cannot be parsed. A non-empty
		/// alias is parsed the same way.
		/// </summary>
		public DataSource AddStoredProcAt(string AName, Point APos, string AAlias)
		{
			DataSource ds;

			SQLQualifiedName name = SQLContext.ParseQualifiedNameQuoteIfNeed(AName);

			if (name != null)
			{
				AstTokenIdentifier alias;

				if (!String.IsNullOrEmpty(AAlias))
					alias = SQLContext.ParseIdentifierQuoteIfNeed(AAlias);
				else
					alias = null;


				ds = AddStoredProcAt(name, APos, alias);
	    	}
		    else
				throw new QueryBuilderException(Helpers.Localizer.GetString("strBadObjectName", Helpers.strBadObjectName));

			return ds;
		}

		/// <summary>
		/// Shows a modal parameters form. Only when it closes with OK is the entered call wrapped
		/// by the syntax provider and added as a FROM expression; otherwise the result is null. The
		/// alias is turned back into SQL text for the string overload.
		/// </summary>
		public DataSource AddStoredProcAt(SQLQualifiedName name, Point pos, AstTokenIdentifier alias)
		{
			DataSource res = null;

			using (ProcParamsForm paramsForm = new ProcParamsForm())
			{
				if (paramsForm.ShowDialog(name.QualifiedName) == DialogResult.OK)
		           	res = AddFromExpressionAt(SQLContext.SyntaxProvider.CreateWrapperForStoredProc(paramsForm.ResultExpression), pos, alias != null ? alias.SimpleSQL(SQLContext.SQLBuilderExpression) : "");
			}

			return res;
		}

		/// <summary>
		/// The add and the foreign-key links share one BeginUpdate/EndUpdate batch; a null result
		/// skips the links.
		/// </summary>
		public DataSourceObject AddObjectWithFK(string name, string alias)
		{
			DataSourceObject res = null;
			
      	    BeginUpdate();
      	    try
     	    {
				res = AddObject(name, alias);
				if (res != null)
	           		AddFKLinksForObject(res);
	        }
	        finally 
	        {
	        	EndUpdate();
			}
				
			return res;
		}

		public DataSourceObject AddObjectWithFK(SQLQualifiedName name, AstTokenIdentifier alias)
		{
			DataSourceObject res;

			BeginUpdate();
			try
			{
				res = AddObject(name, alias);
				if (res != null)
					AddFKLinksForObject(res);
			}
			finally
			{
				EndUpdate();
			}
				
			return res;
		}

		public DataSourceObject AddObjectWithFKAt(string name, Point pos, string alias)
		{
			DataSourceObject res;
	
			BeginUpdate();
			try
			{
				res = AddObjectAt(name, pos, alias);
				if (res != null)
	           		AddFKLinksForObject(res);
			}
			finally
			{
				EndUpdate();
			}
	                
			return res;
		}

		public DataSourceObject AddObjectWithFKAt(SQLQualifiedName name, Point pos, AstTokenIdentifier alias)
		{
			DataSourceObject res;
	
			BeginUpdate();
			try
			{
				res = AddObjectAt(name, pos, alias);
				if (res != null)
					AddFKLinksForObject(res);
			}
			finally
			{
				EndUpdate();
			}
	                
			return res;
		}

		/// <summary>
		/// Uses the empty point, so the datasource lands at the top-left.
		/// </summary>
		public DataSource AddFromExpression(string expression, string alias)
		{
			return AddFromExpressionAt(expression, new Point(), alias);
		}

		/// <summary>
		/// Throws when the text does not parse as a datasource.
		/// </summary>
		public DataSource AddFromExpressionAt(string expression, Point pos, string alias)
		{
			DataSource ds;

			SQLFromSource fromSource = SQLContext.ParseDatasource(expression);
			if (fromSource != null)
			{
				AstTokenIdentifier aliasTI;
                
                if (!String.IsNullOrEmpty(alias))
					aliasTI = SQLContext.ParseIdentifierQuoteIfNeed(alias);
				else
					aliasTI = null;
					
	    		ds = AddFromExpressionAt(fromSource, pos, aliasTI);
			}
		    else
				throw new QueryBuilderException(Helpers.Localizer.GetString("strBadFromObjectExpression", Helpers.strBadFromObjectExpression));

			return ds;
		}

		public DataSource AddFromExpression(SQLFromSource fromSource, AstTokenIdentifier alias)
		{
			return AddFromExpressionAt(fromSource, new Point(), alias);
		}

		/// <summary>
		/// Returns null rather than throwing when there is no builder or provider. A given alias is
		/// cloned onto the node, and the node type picks the datasource class: object, query, or
		/// plain DataSource.
		/// </summary>
		public DataSource AddFromExpressionAt(SQLFromSource fromSource, Point pos, AstTokenIdentifier alias)
		{
			DataSource ds;

			if (QueryBuilder != null && QueryBuilder.SyntaxProvider != null)
			{
				if (alias != null)
				{
					if (fromSource.Alias == null)
						fromSource.Alias = new SQLAliasObjectAlias(SQLContext);
						
					fromSource.Alias.Alias = alias.Clone(SQLContext);
        		}
				if (fromSource is SQLFromObject)
					ds = AddDatasourceHelper(fromSource, pos, typeof(DataSourceObject));
				else if (fromSource is SQLFromQuery)
					ds =AddDatasourceHelper(fromSource, pos, typeof(DataSourceQuery));
				else
					ds = AddDatasourceHelper(fromSource, pos, typeof(DataSource));
			}
			else
				ds = null;

			return ds;
		}

		/// <summary>
		/// Links key to child along every metadata relation whose child table matches child,
		/// pairing KeyFields[i] with ChildFields[i]. The count is one per matching relation plus
		/// one per field pair, so one relation with two key fields adds 3. It returns 0 when key
		/// has no metadata.
		/// </summary>
		private int AddFKLinksInternal(DataSourceObject key, DataSourceObject child)
		{
			MetadataObject keyMetaData;
			int idx, idx2;
			int links = 0;

			keyMetaData = QueryBuilder.MetadataContainer.FindObjectByFullName((SQLQualifiedName) key.DatabaseObject);
			
			if (keyMetaData == null)
				return links;
			
			for (idx = 0; idx < keyMetaData.Relations.Count; idx++)
			{
				MetadataRelation rel = keyMetaData.Relations[idx];

				MetadataObject childMetaData = QueryBuilder.MetadataContainer.FindObjectByFullName((SQLQualifiedName) child.DatabaseObject);
				// The child matches either by its resolved metadata full name or by its raw
				// database name.
				if (((childMetaData != null) && (SQLContext.IsQualifiedNamesEqual(childMetaData.FullName, rel.ChildTable)))
				   || SQLContext.IsQualifiedNamesEqual(child.DatabaseObject, rel.ChildTable)
				  )
				{
					links = links + 1;
					
			        for (idx2 = 0; idx2 < rel.KeyFields.Count; idx2++)
			        {
                       	AddLink(key, rel.KeyFields[idx2], child, rel.ChildFields[idx2]);   
              			links = links + 1;
					}
				}
			}

			return links;
		}

		/// <summary>
		/// Links the datasource in both directions against every other DataSourceObject in its FROM
		/// group: first as key, then as child. It returns the summed counts, or 0 without a
		/// QueryBuilder.
		/// </summary>
		public int AddFKLinksForObject(DataSourceObject datasource)
		{
			int idx, l;

			if (QueryBuilder != null)
			{
				datasource.BeginUpdate();
				try
				{
					l = 0;
					
					ArrayList lst = new ArrayList();
					datasource.Query.FromClause.GetDatasourceByClass(typeof(DataSourceObject), lst);
					// Excluded so that no object is linked to itself.
					lst.Remove(datasource);
	
					for (idx = 0; idx < lst.Count; idx++)
					{
					    DataSourceObject obj = (DataSourceObject) lst[idx];
						l = l + AddFKLinksInternal(datasource, obj); 
					}
	
					for (idx = 0; idx < lst.Count; idx++)
					{
					    DataSourceObject obj = (DataSourceObject) lst[idx];
						l = l + AddFKLinksInternal(obj, datasource); 
					}
				}
				finally 
				{
					datasource.EndUpdate();
				}
			}
			else
				l = 0;
			
			return l;
		}

		/// <summary>
		/// Builds a column reference bound to ds's FROM node. When the field is found in that
		/// node's field list, the name is replaced by the listed field's name and its metadata is
		/// attached; otherwise the given name stays.
		/// </summary>
		private SQLExpressionColumn CreateExpressionColumn(DataSource ds, SQLQualifiedName field)
		{
			SQLExpressionColumn result = new SQLExpressionColumn(SQLContext);
    		
			result.Column 					 	= new SQLObjectColumn(SQLContext);
		    result.Column.Assign(field);
		    result.Column.Datasource            = ds.astFromSource;

	        if (result.Column.Datasource != null)
	        {
		        int idx = SQLContext.SyntaxProvider.FindFieldInFieldList(result.Column, result.Column.Datasource.FieldList);

		        if (idx != -1)
    		    {
					result.Column.Assign(result.Column.Datasource.FieldList[idx].Name);
					result.Column.MetadataField 	= result.Column.Datasource.FieldList[idx];
		        }
	        }
	        
	        return result;
		}

		/// <summary>
		/// Throws with the offending text when either field name does not parse.
		/// </summary>
		public Link AddLink(DataSource leftDatasource, string leftField, DataSource rightDatasource, string rightField)
		{
    	    SQLQualifiedName left  = SQLContext.ParseQualifiedNameQuoteIfNeed(leftField);
	        if (left == null)
	        	throw new QueryBuilderException(String.Format(Helpers.Localizer.GetString("strBadFieldName", Helpers.strBadFieldName), leftField));
    		
    	    SQLQualifiedName right = SQLContext.ParseQualifiedNameQuoteIfNeed(rightField);
	        if (right == null)
	        	throw new QueryBuilderException(String.Format(Helpers.Localizer.GetString("strBadFieldName", Helpers.strBadFieldName), rightField));

			return AddLink(leftDatasource, left, rightDatasource, right);
		}

		/// <summary>
		/// Builds the condition left = right and registers it in FROM or WHERE according to
		/// UseANSIJoins.
		/// </summary>
		public Link AddLink(DataSource LeftDatasource, SQLQualifiedName LeftField, DataSource RightDatasource, SQLQualifiedName RightField)
		{
			SQLExpressionOperatorBinary condition = new SQLExpressionOperatorBinary(SQLContext, @"=");
			condition.LExpression = CreateExpressionColumn(LeftDatasource,  LeftField);
			condition.RExpression = CreateExpressionColumn(RightDatasource, RightField);
			
			LinkPlace optLinkPlace;
			
			if (UseANSIJoins)
				optLinkPlace = LinkPlace.From;
			else
				optLinkPlace = LinkPlace.Where;

			Link aLink = FromClause.AddLinkAST(null, condition, optLinkPlace, true);

    		// A control is created only when this branch's controls exist; an existing link
    		// control is realigned and the diagram repainted.
    		if (ControlsCreated && aLink.CanCreateControls()) 
	    		aLink.CreateControls();

			if (aLink.LinkControl != null)
			{
				aLink.LinkControl.ReAlign();
				DiagramPane.Invalidate();
			}

			return aLink;
		}

		/// <summary>
		/// Loads the base first, then moves each part of SubQuery into FROM or criteria and nulls
		/// it, all inside one update batch.
		/// </summary>
		public void LoadFromAST(SQLSubQuerySelectExpression SubQuery)
		{
			base.LoadFromAST(SubQuery);
			
			astQuery = SubQuery;
			BeginUpdate();
			try
			{
				if (astQuery.From != null)
				{
					// PassJoins reports whether the FROM contained joins; it decides which join
					// mode is used below.
					bool PassJoins = FromClause.LoadFromAST(astQuery.From);
					
					astQuery.From = null;
					// Select items are loaded before StartConditionsLoading and before any
					// condition.
					CriteriaList.LoadCriteriaListFromAST(astQuery.SelectItems);
					CriteriaList.StartConditionsLoading();
					astQuery.SelectItems = null;
					
					if (SQLContext.SyntaxProvider != null)
					    if (SQLContext.SyntaxProvider.IsSupportANSIJoins() && (PassJoins))
					    {
						    FromClause.LoadJoins();
						    fUseANSIJoins = true;
						    bool bBadOraJoin = false;
						    astQuery.Where = FromClause.LoadWhereJoins(astQuery.Where, ref bBadOraJoin);
					    }
					    else
					    {
					    	// Otherwise join conditions are lifted out of WHERE. With ANSI and
					    	// Oracle joins both supported, ANSI mode turns off only when an
					    	// Oracle-style join could not be converted.
					    	bool bBadOraJoin = false;
					    	astQuery.Where = FromClause.LoadWhereJoins(astQuery.Where, ref bBadOraJoin);
						    if (SQLContext.SyntaxProvider.IsSupportANSIJoins())
						    {
						        if (SQLContext.SyntaxProvider.IsSupportOracleJoins())
    		    			        fUseANSIJoins = !bBadOraJoin;
    		    			    else
    		    			        fUseANSIJoins = true;
						    }
    				 		else	
		    					fUseANSIJoins = false;
					    }
					else
						fUseANSIJoins = true;
    					   
				}
				else
				{
					// A branch without FROM loads only its select list.
					CriteriaList.LoadCriteriaListFromAST(astQuery.SelectItems);
					CriteriaList.StartConditionsLoading();
					astQuery.SelectItems = null;
				}
				
				CriteriaList.LoadGroupByListFromAST(astQuery.GroupBy);
				astQuery.GroupBy = null;

				// Only the WHERE that remains after join extraction becomes criteria conditions.
				if (astQuery.Where != null)
				{
					CriteriaList.LoadConditionFromAST(astQuery.Where, ConditionType.Where);
					astQuery.Where = null;
				}
				
    			if (astQuery.Having != null)
				{
					CriteriaList.LoadConditionFromAST(astQuery.Having, ConditionType.Having);
					astQuery.Having = null;
				}
				
				// Finishing and the SQL notification run before EndUpdate.
				CriteriaList.FinalizeLoading();
				NotifySQLUpdated();
	    	}
			finally
			{
				EndUpdate();
			}
		}


    	/// <summary>
    	/// Move Backward and Move Forward are enabled when a move is possible: the branch is not
    	/// first or last in its group, or it sits in a nested group it can step out of. This
    	/// matches MoveLeftEvent and MoveRightEvent.
    	/// </summary>
    	public override ContextMenu GetPopupMenu()
    	{
    		bool				bEnabled;
    		
	    	QueryBuilder.PopupMenuClear();

			bEnabled = ParentQuery.ParentQuery != null || ParentQuery.IndexOf(this) > 0;
			QueryBuilder.PopupMenuAddItem(null, Helpers.Localizer.GetString("strMoveBackward", Helpers.strMoveBackward), new EventHandler(MoveLeftEvent), false, false, bEnabled, null);
			
			bEnabled = ParentQuery.ParentQuery != null || ParentQuery.IndexOf(this) < ParentQuery.Count - 1;
			QueryBuilder.PopupMenuAddItem(null, Helpers.Localizer.GetString("strMoveForward", Helpers.strMoveForward), new EventHandler(MoveRightEvent), false, false, bEnabled, null);
		
			// The text "-" produces a separator.
			QueryBuilder.PopupMenuAddItem(null, "-", null, false, false, true, null);
			
    		CreateUnionPopupMenu(null);
    		
    		QueryBuilder.PopupMenuCompleted();
		    return QueryBuilder.PopupMenu;
		}
		
		/// <summary>
		/// Builds the menu with Add Object always enabled, Add Subquery enabled by derived-table
		/// support (main-query or subquery variant), a union submenu and Edit. Edit is enabled only
		/// when the provider gives a properties-form class for this branch.
		/// </summary>
		public ContextMenu GetPopupMenuWA()
    	{
	    	MenuItem    anUnionPopupMenuItem;
	    	bool		enabled;
	    	
	    	QueryBuilder.PopupMenuClear();
	    	QueryBuilder.PopupMenuAddItem(null, Helpers.Localizer.GetString("strAddObject", Helpers.strAddObject), new EventHandler(AddObjectEvent), false, false, true, null);
			
			if (QueryBuilder.SyntaxProvider != null)
				if (RootQuery.IsMainQuery)
					enabled = QueryBuilder.SyntaxProvider.IsSupportDerivedTables();
				else
					enabled = QueryBuilder.SyntaxProvider.IsSupportSubQueryDerivedTables();
			else
				enabled = false;

	    	QueryBuilder.PopupMenuAddItem(null, Helpers.Localizer.GetString("strAddSubQuery", Helpers.strAddSubQuery), new EventHandler(AddSubQueryEvent), false, false, enabled, null);

    		anUnionPopupMenuItem = QueryBuilder.PopupMenuAddItem(null, Helpers.Localizer.GetString("strUnionSubMenu", Helpers.strUnionSubMenu), null, false, false, true, null);
    		CreateUnionPopupMenu(anUnionPopupMenuItem);
    		
			enabled = !(QueryBuilder.SyntaxProvider == null);
			
       		if (enabled)
					enabled = !(QueryBuilder.SyntaxProvider.GetEditPropsFormClass(this) == null);
	        QueryBuilder.PopupMenuAddItem(null, Helpers.Localizer.GetString("strEdit", Helpers.strEdit), new EventHandler(OnEditPropsEvent), true, false, enabled, null);			

    		QueryBuilder.PopupMenuCompleted();
		    return QueryBuilder.PopupMenu;
		}
            
		/// <summary>
		/// Flattens nested groups into leaf FROM nodes and keeps their order by walking backwards
		/// and inserting at 0. Example: [A, G[B, C], D] yields A, B, C, D ahead of any existing
		/// entries.
		/// </summary>
		private void LoadDatasourceGroup(ArrayList AFromSourceList, DatasourceGroup AFromGroup)
		{
			for (int idx = AFromGroup.Count-1; idx >= 0; idx--)
			{
				DataSourceBase DS = AFromGroup[idx];

				if (DS is DatasourceGroup) 
					LoadDatasourceGroup(AFromSourceList, (DatasourceGroup) DS);
				else
					AFromSourceList.Insert(0, DS.astFromSource);
			}
		}

		/// <summary>
		/// This branch's own FROM nodes are added only on request, while the base is always asked
		/// to include parent sources.
		/// </summary>
		public override void GatherPrepareAndFixupContext(ArrayList ACTEList, ArrayList AFromSourceList, bool AInclParentQueryFromSources)
		{
			if (AInclParentQueryFromSources && FromClause != null)
				LoadDatasourceGroup(AFromSourceList, FromClause);

			base.GatherPrepareAndFixupContext(ACTEList, AFromSourceList, true);
		}
		
      	/// <summary>
      	/// Resets the join mode whenever the provider changes, using the same rule as the
      	/// constructor.
      	/// </summary>
      	protected void SQLContext_SyntaxProviderChanged(object sender, EventArgs a) {
	    	
	    	if (SQLContext.SyntaxProvider != null)
				fUseANSIJoins = SQLContext.SyntaxProvider.IsSupportANSIJoins();
			else
			 	fUseANSIJoins = true;
      	}
		
		/// <summary>
		/// Renders the select list of the cached result AST, or "" when none exists.
		/// </summary>
		private string GetSelectListString()
		{
			if (ResultASTInternal != null)
			{
				SQLSubQuerySelectExpression res = (SQLSubQuerySelectExpression) ResultASTInternal;
			
				if (res.SelectItems != null)
					return res.SelectItems.SimpleSQL(SQLContext.SQLBuilderExpression);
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
				SQLSubQuerySelectExpression res = (SQLSubQuerySelectExpression) ResultASTInternal;

				if (res.From != null)
					return res.From.SimpleSQL(SQLContext.SQLBuilderExpression);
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
				SQLSubQuerySelectExpression res = (SQLSubQuerySelectExpression) ResultASTInternal;

				if (res.Where != null)
					return res.Where.SimpleSQL(SQLContext.SQLBuilderExpression);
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
				SQLSubQuerySelectExpression res = (SQLSubQuerySelectExpression) ResultASTInternal;

				if (res.GroupBy != null)
					return res.GroupBy.SimpleSQL(SQLContext.SQLBuilderExpression);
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
				SQLSubQuerySelectExpression res = (SQLSubQuerySelectExpression) ResultASTInternal;

				if (res.Having != null)
					return res.Having.SimpleSQL(SQLContext.SQLBuilderExpression);
				else
					return "";
			}
		    else
		    	return "";
		}

		/// <summary>
		/// ORDER BY comes straight from CriteriaList, because CreateResultAST never sets it on the
		/// result AST.
		/// </summary>
		private string GetOrderByClauseString()
		{
			AstNode res = CriteriaList.GetOrderByClause();

			if (res != null)
				return res.SimpleSQL(SQLContext.SQLBuilderExpression);
			else
				return "";
		}
	}
}
