/*
 * Shows a metadata container's tables, views, procedures and synonyms as a tree and lets the user
 * add them to the active union subquery. ReloadNodes copies and sorts the container's objects,
 * then LoadObject files each one under group nodes (database, schema, type) built by LoadNodes and
 * GetItemWithName. The tree reloads when the container reports updates or the tree options change.
 * Only object leaves carry a MetadataObject in Tag; group nodes keep Tag null, and the drag,
 * double-click and label-edit handlers rely on that.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraTreeList;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	/// <summary>
	/// Tree control behind IMetadataTree; it must be given a QueryBuilder whose MetadataTreeOptions
	/// exist, because the constructor subscribes to them at once.
	/// </summary>
	[ToolboxItem(false)]
	public sealed class MetadataTree : TreeView, IMetadataTree
	{


		private QueryBuilder _queryBuilder;
		public QueryBuilder QueryBuilder
		{
			get
			{
				return _queryBuilder;
			}
			set
			{
				_queryBuilder = value;
			}
		}
		private MetadataContainer _metadataContainer;
		/// <summary>
		/// Setting this moves the update subscription from the old container to the new one through
		/// SetMetadataContainer.
		/// </summary>
		public MetadataContainer MetadataContainer
		{
			get
			{
				return _metadataContainer;
			}
			set
			{
				SetMetadataContainer(value);
			}
		}

		public bool IsEmpty
		{
			get
			{
				return this.Nodes.Count == 0;
			}
		}

		#region Implementation of IMetadataTree

		/// <summary>
		/// Maps the interface's flat flag onto BorderStyle: FixedSingle when true, Fixed3D when
		/// false.
		/// </summary>
		bool IMetadataTree.FlatBorder
		{
			get
			{
				return this.BorderStyle == System.Windows.Forms.BorderStyle.FixedSingle;
			}
			set
			{
				this.BorderStyle = value ? System.Windows.Forms.BorderStyle.FixedSingle : System.Windows.Forms.BorderStyle.Fixed3D;
			}
		}

		#endregion

		public MetadataTree(QueryBuilder queryBuilder)
		{
			_queryBuilder = queryBuilder;
			HideSelection = false;
			LabelEdit = false;
			ShowNodeToolTips = true;
			this.Dock = System.Windows.Forms.DockStyle.Fill;
			// The handler is kept in a field so the same delegate can later be unregistered from
			// the container in SetMetadataContainer and Dispose.
			_updateEventHandler = new System.EventHandler(MetadataContainerUpdated);
			// Any change to the tree options forces a full rebuild through
			// MetadataTreeOptionsUpdate.
			this.QueryBuilder.MetadataTreeOptions.RegisterUpdateNotification(new System.EventHandler (MetadataTreeOptionsUpdate));
		}

		#region Implementation of IMetadataTree

		System.Windows.Forms.Control IMetadataTree.GetControl()
		{
			return this;
		}

		#endregion

		/// <summary>
		/// Перегрузка метода освобождения ресурсов
		/// </summary>
		/// <remarks>
		/// Необходимо удалить подписку на обновляемость контейнера метаданных
		/// </remarks>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// Unsubscribes from the container and the tree options so they no longer call into this
			// control once it is disposed; the field is cleared so a second Dispose skips this step.
			if (_updateEventHandler != null)
			{
				if (this.MetadataContainer != null)
					this.MetadataContainer.UnregisterUpdateNotification(_updateEventHandler);
				this.QueryBuilder.MetadataTreeOptions.UnregisterUpdateNotification(new System.EventHandler(MetadataTreeOptionsUpdate));
				_updateEventHandler = null;
			}
			base.Dispose(disposing);
		}


		
		private void MetadataTreeOptionsUpdate(object sender, System.EventArgs e)
		{
			// Forced, because option changes alter grouping, sorting or visibility even when the
			// container's objects are unchanged.
			ReloadNodes(true);
		}

		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			// Selects the node under the pointer on any button press, so the drag check in
			// OnMouseMove and the double-click handler work on that node.
			SelectedNode = GetNodeAt(e.X, e.Y);
			if (SelectedNode != null)
			{
				System.Drawing.Size dragSize = SystemInformation.DragSize;
				// Records a box of the system drag size centred on the press point; a drag starts
				// only after the pointer leaves it. With a drag size of 4x4 and a press at
				// (50,20), the box spans (48,18) to (52,22).
				_dragBoxFromMouseDown = new System.Drawing.Rectangle(new System.Drawing.Point(e.X - (dragSize.Width / 2), e.Y - (dragSize.Height / 2)), dragSize);
			}
			else
			{
				_dragBoxFromMouseDown = System.Drawing.Rectangle.Empty;
			}
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			// Clearing the box on release stops a later move from starting a drag without a new
			// press.
			_dragBoxFromMouseDown = System.Drawing.Rectangle.Empty;
			base.OnMouseUp(e);
		}

		protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			// Starts a drag only with the left button held, a press that landed on a node, the
			// pointer outside the drag box, and a node whose Tag is set, so group nodes cannot be
			// dragged.
			if ((SelectedNode != null) && ((e.Button & System.Windows.Forms.MouseButtons.Left) == System.Windows.Forms.MouseButtons.Left) && ((_dragBoxFromMouseDown != Rectangle.Empty) && !_dragBoxFromMouseDown.Contains(e.X, e.Y)) && (SelectedNode.Tag != null))
			{
				// The MetadataObject itself is the drag payload, offered as a copy.
				this.DoDragDrop(SelectedNode.Tag, DragDropEffects.Copy);
			}
			
			base.OnMouseMove(e);
		}

		protected override void OnDragOver(System.Windows.Forms.DragEventArgs e)
		{
			// The tree accepts no drops, whatever is dragged over it.
			e.Effect = DragDropEffects.None;
			base.OnDragOver(e);
		}

		#region Private

		private void SetMetadataContainer(MetadataContainer metadataContainer)
		{
			if (_metadataContainer != null)
				_metadataContainer.UnregisterUpdateNotification(_updateEventHandler);
			_metadataContainer = metadataContainer;
			// The new container must not be null, because it is subscribed without a check.
			_metadataContainer.RegisterUpdateNotification(_updateEventHandler);
		}

		/// <summary>
		/// Обработчик уведомления обновляемости контейнера метаданных
		/// </summary>
		private void MetadataContainerUpdated(object sender, System.EventArgs e)
		{
			// Not forced, so ReloadNodes rebuilds only when the container reports ObjectsUpdated.
			if (!this.Disposing)
				ReloadNodes(false);
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			// Only leaf nodes react; a double click on a group node only does the base handling.
			if (SelectedNode != null && SelectedNode.Nodes.Count == 0)
			{
				if (SelectedNode.Tag != null &&
					QueryBuilder.ActiveSubQuery != null &&
					QueryBuilder.ActiveSubQuery.ActiveUnionSubquery != null &&
					this.GetNodeAt(PointToClient(Control.MousePosition)) == SelectedNode
					)
				{
					Cursor.Current = Cursors.WaitCursor;
					try
					{
						AddMetadataObjectFromNode(SelectedNode);
					}
					finally
					{
						// Restored in finally so the wait cursor never sticks when adding throws.
						Cursor.Current = Cursors.Default;
					}
				}
			}
			base.OnDoubleClick(e);
		}

		private TreeNode GetItemWithName(TreeNode where,
			string name, int imageIndex, object obj)
		{
			// Group nodes (obj null) are looked up among the children of where, or among the roots
			// when where is null, and a matching node with null Tag is reused. For example, two
			// tables in schema dbo share one dbo node. Object leaves are always added anew, so
			// each object gets its own leaf.
			if (obj == null)
			{
				TreeNode n;
				if (where != null)
					n = where.FirstNode;
				else if (Nodes.Count > 0)
					n = Nodes[0];
				else n = null;
				while (n != null)
				{
					if (n.Tag == null && n.Text == name)
					{
						// The node found already has a null Tag and obj is null here, so this
						// keeps it a group node while the image indexes are refreshed.
						n.Tag = obj;
						n.ImageIndex = imageIndex;
						n.SelectedImageIndex = imageIndex;
						return n;
					}
					n = n.NextNode;
				}
			}
			TreeNode rn;
			if (where != null)
				rn = where.Nodes.Add(name);
			else
				rn = Nodes.Add(name);
			rn.Tag = obj;
			rn.ImageIndex = imageIndex;
			rn.SelectedImageIndex = imageIndex;
			return rn;
		}

		private TreeNode CreateOrAddDatabaseNode(TreeNode parent,
			MetadataObject obj, Parameters p, bool allObjectsFromOneDatabaseFlag)
		{
			// When every object shares one database, the database level is skipped and objects go
			// straight under parent.
			if (allObjectsFromOneDatabaseFlag)
				return parent;

			string s;
			// An empty database name shows the localized current-database label, or "@" plus the
			// link when there is one. A named database with a link gives text of the form
			// Sales@Remote.
			if (Helpers.IsQualifiedNameEmpty(obj.Database))
			{
				if (obj.DBLink.IsEmpty())
					s = Helpers.Localizer.GetString("strMetadataTreeCurrentDatabase", Helpers.strMetadataTreeCurrentDatabase);
				else
					s = "@" + obj.DBLink.SimpleSQL(obj.SQLContext.SQLBuilderMetadata);
			}
			else
			{
				s = obj.Database.SimpleSQL(this.QueryBuilder.SQLContext.SQLBuilderMetadata);
				if (!obj.DBLink.IsEmpty())
					s += "@" + obj.DBLink.SimpleSQL(obj.SQLContext.SQLBuilderMetadata);
			}
			return GetItemWithName(parent, s, p.DatabaseImageIndex, null);
		}

		private TreeNode CreateOrAddSchemaNode(TreeNode parent,
			MetadataObject obj, Parameters p)
		{
			// Objects without a schema go under the provider's empty-schema name when it supplies
			// one; otherwise they stay under parent with no schema level.
			if (!obj.Schema.IsEmpty())
			{
				return GetItemWithName(parent, obj.Schema.SimpleSQL(this.QueryBuilder.SQLContext.SQLBuilderMetadata), p.SchemaImageIndex, null);
			}
			else
			{
				if (this.QueryBuilder.SyntaxProvider.IsSupportSchemas())
				{
					AstTokenIdentifier emptySchemaName = this.QueryBuilder.SyntaxProvider.GetEmptySchemaName(this.QueryBuilder.SQLContext);
					if (emptySchemaName != null)
						return GetItemWithName(parent, emptySchemaName.SimpleSQL(this.QueryBuilder.SQLContext.SQLBuilderMetadata), p.SchemaImageIndex, null);
					else
						return parent;
				}
				else
					return parent;
			}
		}

		private TreeNode CreateOrAddTypeNode(TreeNode parent, Parameters p)
		{
			return GetItemWithName(parent, p.GroupName, p.TypeImageIndex, null);
		}

		/// <summary>
		/// Walks the actions in order, each creating or reusing a group node under the previous
		/// one, starting from the root (null). For Database then Schema the path is database, then
		/// schema within it. With no actions it returns null, so the object is added at root level.
		/// </summary>
		private TreeNode LoadNodes(MetadataObject obj, CreateNodeAction[] actions, Parameters p, bool allObjectsFromOneDatabaseFlag)
		{
			// Create tree node structure
			TreeNode currentNode = null;
			for (int i = actions.GetLowerBound(0); i <= actions.GetUpperBound(0); i++)
			{
				switch (actions[i])
				{
					case CreateNodeAction.Type:
						currentNode = CreateOrAddTypeNode(currentNode, p);
						break;
					case CreateNodeAction.Database:
						currentNode = CreateOrAddDatabaseNode(currentNode, obj, p, allObjectsFromOneDatabaseFlag);
						break;
					case CreateNodeAction.Schema:
						currentNode = CreateOrAddSchemaNode(currentNode, obj, p);
						break;
				}
			}
			return currentNode;
		}

		private void LoadObject(Parameters p, bool allObjectsFromOneDatabaseFlag)
		{
			// Hidden objects, user objects with ShowUserObjects off and system objects with
			// ShowSystemObjects off are left out of the tree.
			if (!p.Obj.Visible)
				return;

			if (!p.Obj.System && !p.ShowUserObjects || p.Obj.System && !p.ShowSystemObjects)
				return;

			TreeNode n;
			string nodeName;

			// Each grouping picks the chain of group levels and the leaf text. A non-empty AltName
			// wins when UseAltNames is on. Groupings with a schema level use the bare object name.
			// The others use GetNameAsString, whose first argument is true only where there is no
			// database level (Type and the default).
			switch(QueryBuilder.MetadataTreeOptions.GroupingType)
			{
				case ObjectsGroupingType.Database:
					n = LoadNodes(p.Obj, new CreateNodeAction[] { CreateNodeAction.Database}, p, allObjectsFromOneDatabaseFlag);
					if (QueryBuilder.SQLContext.SQLBuilderMetadata.UseAltNames && !String.IsNullOrEmpty(p.Obj.AltName))
						nodeName = p.Obj.AltName;
					else
						nodeName = p.Obj.GetNameAsString(false, true, true, QueryBuilder.SQLContext.SQLBuilderMetadata);
					break;
				case ObjectsGroupingType.Type:
					n = LoadNodes(p.Obj, new CreateNodeAction[] { CreateNodeAction.Type }, p, allObjectsFromOneDatabaseFlag);
					if (QueryBuilder.SQLContext.SQLBuilderMetadata.UseAltNames && !String.IsNullOrEmpty(p.Obj.AltName))
						nodeName = p.Obj.AltName;
					else
						nodeName = p.Obj.GetNameAsString(true, true, true, QueryBuilder.SQLContext.SQLBuilderMetadata);
					break;
				case ObjectsGroupingType.DatabaseType:
					n = LoadNodes(p.Obj, new CreateNodeAction[] { CreateNodeAction.Database, CreateNodeAction.Type }, p, allObjectsFromOneDatabaseFlag);
					if (QueryBuilder.SQLContext.SQLBuilderMetadata.UseAltNames && !String.IsNullOrEmpty(p.Obj.AltName))
						nodeName = p.Obj.AltName;
					else
						nodeName = p.Obj.GetNameAsString(false, true, true, QueryBuilder.SQLContext.SQLBuilderMetadata);
					break;
				case ObjectsGroupingType.DatabaseSchema:
					n = LoadNodes(p.Obj, new CreateNodeAction[] { CreateNodeAction.Database, CreateNodeAction.Schema }, p, allObjectsFromOneDatabaseFlag);
					if (QueryBuilder.SQLContext.SQLBuilderMetadata.UseAltNames && !String.IsNullOrEmpty(p.Obj.AltName))
						nodeName = p.Obj.AltName;
					else
						nodeName = p.Obj.Name.SimpleSQL(QueryBuilder.SQLContext.SQLBuilderMetadata);
					break;
				case ObjectsGroupingType.TypeDatabase:
					n = LoadNodes(p.Obj, new CreateNodeAction[] { CreateNodeAction.Type, CreateNodeAction.Database }, p, allObjectsFromOneDatabaseFlag);
					if (QueryBuilder.SQLContext.SQLBuilderMetadata.UseAltNames && !String.IsNullOrEmpty(p.Obj.AltName))
						nodeName = p.Obj.AltName;
					else
						nodeName = p.Obj.GetNameAsString(false, true, true, QueryBuilder.SQLContext.SQLBuilderMetadata);
					break;
				case ObjectsGroupingType.DatabaseSchemaType:
					n = LoadNodes(p.Obj, new CreateNodeAction[] { CreateNodeAction.Database, CreateNodeAction.Schema, CreateNodeAction.Type }, p, allObjectsFromOneDatabaseFlag);
					if (QueryBuilder.SQLContext.SQLBuilderMetadata.UseAltNames && !String.IsNullOrEmpty(p.Obj.AltName))
						nodeName = p.Obj.AltName;
					else
						nodeName = p.Obj.Name.SimpleSQL(QueryBuilder.SQLContext.SQLBuilderMetadata);
					break;
				case ObjectsGroupingType.DatabaseTypeSchema:
					n = LoadNodes(p.Obj, new CreateNodeAction[] { CreateNodeAction.Database, CreateNodeAction.Type, CreateNodeAction.Schema }, p, allObjectsFromOneDatabaseFlag);
					if (QueryBuilder.SQLContext.SQLBuilderMetadata.UseAltNames && !String.IsNullOrEmpty(p.Obj.AltName))
						nodeName = p.Obj.AltName;
					else
						nodeName = p.Obj.Name.SimpleSQL(QueryBuilder.SQLContext.SQLBuilderMetadata);
					break;
				case ObjectsGroupingType.TypeDatabaseSchema:
					n = LoadNodes(p.Obj, new CreateNodeAction[] { CreateNodeAction.Type, CreateNodeAction.Database, CreateNodeAction.Schema }, p, allObjectsFromOneDatabaseFlag);
					if (QueryBuilder.SQLContext.SQLBuilderMetadata.UseAltNames && !String.IsNullOrEmpty(p.Obj.AltName))
						nodeName = p.Obj.AltName;
					else
						nodeName = p.Obj.Name.SimpleSQL(QueryBuilder.SQLContext.SQLBuilderMetadata);
					break;
				default:
					n = LoadNodes(p.Obj, new CreateNodeAction[] { }, p, allObjectsFromOneDatabaseFlag);
					if (QueryBuilder.SQLContext.SQLBuilderMetadata.UseAltNames && !String.IsNullOrEmpty(p.Obj.AltName))
						nodeName = p.Obj.AltName;
					else
						nodeName = p.Obj.GetNameAsString(true, true, true, QueryBuilder.SQLContext.SQLBuilderMetadata);
					break;
			}

			// System and user objects differ only in the leaf image index.
			if (!p.Obj.System)
				GetItemWithName(n, nodeName, p.UserObjectImageIndex, p.Obj);
			else
				GetItemWithName(n, nodeName, p.SystemObjectImageIndex, p.Obj);
		}

		/// <summary>
		/// Bundles one object with the group label, visibility flags and image indexes for its
		/// kind, so LoadObject treats tables, views, procedures and synonyms the same way.
		/// </summary>
		private struct Parameters
		{
			public readonly MetadataObject Obj;
			public readonly string GroupName;
			public readonly bool ShowUserObjects;
			public readonly bool ShowSystemObjects;
			public readonly int DatabaseImageIndex;
			public readonly int SchemaImageIndex;
			public readonly int TypeImageIndex;
			public readonly int UserObjectImageIndex;
			public readonly int SystemObjectImageIndex;

			public Parameters(MetadataObject obj, string groupName, bool showUserObjects, bool showSystemObjects,
				int databaseImageIndex, int schemaImageIndex, int typeImageIndex, int userObjectImageIndex, int systemObjectImageIndex)
			{
				Obj = obj;
				GroupName = groupName;
				ShowUserObjects = showUserObjects;
				ShowSystemObjects = showSystemObjects;
				DatabaseImageIndex = databaseImageIndex;
				SchemaImageIndex = schemaImageIndex;
				TypeImageIndex = typeImageIndex;
				UserObjectImageIndex = userObjectImageIndex;
				SystemObjectImageIndex = systemObjectImageIndex;
			}
		}


		/// <summary>
		/// True for zero or one object, or when every object's Database equals the first one's by
		/// the SQL context's qualified-name comparison; used to hide a lone database node.
		/// </summary>
		private static bool AreAllObjectsFromOneDatabase(IList<MetadataObject> list)
		{
			if (list.Count > 1)
			{
				SQLQualifiedName current = list[0].Database;
				for (int i = 1; i < list.Count; i++)
				{
					if (!current.SQLContext.IsQualifiedNamesEqual(current, list[i].Database))
						return false;
				}
				return true;
			}
			else
				return true;
		}

		/// <summary>
		/// Непосредственная перегрузка узлов дерева
		/// </summary>
		public void ReloadNodes()
		{
			ReloadNodes(false);
		}

		/// <summary>
		/// Непосредственная перегрузка узлов дерева с опцией принудительного обновления
		/// </summary>
		/// <param name="forceReload">Флаг принудительного обновления</param>
		public void ReloadNodes(bool forceReload)
		{
			// Does nothing while the query builder or this control is being disposed.
			if (this.QueryBuilder.IsDisposing || this.Disposing)
				return;
			// Unforced reloads run only when the container reports changed objects.
			if ((!forceReload) && (!this.MetadataContainer.ObjectsUpdated))
				return;

			if (this.QueryBuilder.SyntaxProvider == null)
				return;

			// Works on a copy of the container's objects so sorting leaves the container's order
			// untouched; sorting types not listed keep that order. Group nodes appear in the order
			// their first object is reached, so the sort also orders the groups.
			List<MetadataObject> sl = new List<MetadataObject>();
			sl.Capacity = this.MetadataContainer.Count;
			for (int i = 0; i < this.MetadataContainer.Count; i ++)
				sl.Add(this.MetadataContainer[i]);
			switch (this.QueryBuilder.MetadataTreeOptions.SortingType)
			{
				case ObjectsSortingType.Name:
					sl.Sort(new SortByNameCompare());
					break;
				case ObjectsSortingType.TypeName:
					sl.Sort(new SortByTypeNameCompare());
					break;
				case ObjectsSortingType.SchemaTypeName:
					sl.Sort(new SortBySchemaTypeNameCompare());
					break;
			}

			bool allObjectsFromOneDatabaseFlag;
			// With HideSingleDatabaseNode on, CreateOrAddDatabaseNode skips the database level
			// when every object has the same database.
			if (this.QueryBuilder.MetadataTreeOptions.HideSingleDatabaseNode)
				allObjectsFromOneDatabaseFlag = AreAllObjectsFromOneDatabase(sl);
			else
				allObjectsFromOneDatabaseFlag = false;

			try
			{
				Cursor.Current = Cursors.WaitCursor;
				// BeginUpdate holds repainting until EndUpdate in finally, so the tree is redrawn
				// once after the rebuild, even when loading throws.
				BeginUpdate();

				// The selection is cleared before the nodes are dropped.
				SelectedNode = null;
				((IMetadataTree) this).Clear();

				string tablesNodeText;
				// An empty option text falls back to the localized default group name; the same
				// rule holds for the other three kinds below.
				if (string.IsNullOrEmpty(this.QueryBuilder.MetadataTreeOptions.TablesNodeText))
					tablesNodeText = Helpers.Localizer.GetString("strTables", "Tables");
				else
					tablesNodeText = this.QueryBuilder.MetadataTreeOptions.TablesNodeText;
				
				string viewsNodeText;
				if (string.IsNullOrEmpty(this.QueryBuilder.MetadataTreeOptions.ViewsNodeText))
					viewsNodeText = Helpers.Localizer.GetString("strViews", "Views");
				else
					viewsNodeText = this.QueryBuilder.MetadataTreeOptions.ViewsNodeText;

				string proceduresNodeText;
				if (string.IsNullOrEmpty(this.QueryBuilder.MetadataTreeOptions.ProceduresNodeText))
					proceduresNodeText = Helpers.Localizer.GetString("strProcedures", "Procedures");
				else
					proceduresNodeText = this.QueryBuilder.MetadataTreeOptions.ProceduresNodeText;

				string synonymsNodeText;
				if (string.IsNullOrEmpty(this.QueryBuilder.MetadataTreeOptions.SynonymsNodeText))
					synonymsNodeText = Helpers.Localizer.GetString("strSynonyms", "Synonyms");
				else
					synonymsNodeText = this.QueryBuilder.MetadataTreeOptions.SynonymsNodeText;


				for (int i = 0; i < sl.Count; i++)
				{
					// Objects that are none of the four kinds are never shown.
					if (sl[i] is MetadataTable)
						LoadObject(
							new Parameters(sl[i], tablesNodeText,
								this.QueryBuilder.MetadataTreeOptions.ShowUserTables,
								this.QueryBuilder.MetadataTreeOptions.ShowSystemTables,
								this.QueryBuilder.MetadataTreeOptions.DatabaseImageIndex,
								this.QueryBuilder.MetadataTreeOptions.SchemaImageIndex,
								this.QueryBuilder.MetadataTreeOptions.TablesNodeImageIndex,
								this.QueryBuilder.MetadataTreeOptions.UserTablesImageIndex,
								this.QueryBuilder.MetadataTreeOptions.SystemTablesImageIndex)
							, allObjectsFromOneDatabaseFlag);
					else if (sl[i] is MetadataView)
						LoadObject(
							new Parameters(sl[i], viewsNodeText,
								this.QueryBuilder.MetadataTreeOptions.ShowUserViews,
								this.QueryBuilder.MetadataTreeOptions.ShowSystemViews,
								this.QueryBuilder.MetadataTreeOptions.DatabaseImageIndex,
								this.QueryBuilder.MetadataTreeOptions.SchemaImageIndex,
								this.QueryBuilder.MetadataTreeOptions.ViewsNodeImageIndex,
								this.QueryBuilder.MetadataTreeOptions.UserViewsImageIndex,
								this.QueryBuilder.MetadataTreeOptions.SystemViewsImageIndex)
							, allObjectsFromOneDatabaseFlag);
					else if (sl[i] is MetadataProcedure)
						LoadObject(
							new Parameters(sl[i], proceduresNodeText,
								this.QueryBuilder.MetadataTreeOptions.ShowUserProcedures,
								this.QueryBuilder.MetadataTreeOptions.ShowSystemProcedures,
								this.QueryBuilder.MetadataTreeOptions.DatabaseImageIndex,
								this.QueryBuilder.MetadataTreeOptions.SchemaImageIndex,
								this.QueryBuilder.MetadataTreeOptions.ProceduresNodeImageIndex,
								this.QueryBuilder.MetadataTreeOptions.UserProceduresImageIndex,
								this.QueryBuilder.MetadataTreeOptions.SystemProceduresImageIndex)
							, allObjectsFromOneDatabaseFlag);
					else if (sl[i] is MetadataSynonym)
						LoadObject(
							new Parameters(sl[i], synonymsNodeText,
								this.QueryBuilder.MetadataTreeOptions.ShowUserSynonyms,
								this.QueryBuilder.MetadataTreeOptions.ShowSystemSynonyms,
								this.QueryBuilder.MetadataTreeOptions.DatabaseImageIndex,
								this.QueryBuilder.MetadataTreeOptions.SchemaImageIndex,
								this.QueryBuilder.MetadataTreeOptions.SynonymsNodeImageIndex,
								this.QueryBuilder.MetadataTreeOptions.UserSynonymsImageIndex,
								this.QueryBuilder.MetadataTreeOptions.SystemSynonymsImageIndex)
							, allObjectsFromOneDatabaseFlag);
				}
				if (Nodes.Count > 0)
				{
					// A negative DefaultExpandLevel expands everything; otherwise root nodes count
					// as level 1 and are expanded down to that level, so 0 leaves all collapsed.
					if (QueryBuilder.MetadataTreeOptions.DefaultExpandLevel < 0)
						ExpandAll();
					else
						for (TreeNode n = Nodes[0]; n != null; n = n.NextNode)
							ExpandNode(n, 1, QueryBuilder.MetadataTreeOptions.DefaultExpandLevel);
					// Scrolls back to the first root node after the rebuild.
					TopNode = Nodes[0];
				}
			}
			finally
			{
				EndUpdate();
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Рекурсивный метод принудительного расширения/схлопывания узлов определённого уровня
		/// </summary>
		/// <param name="root">Корневой узел для схлопывания/расширения</param>
		/// <param name="currentLevel">Текущий уровень</param>
		/// <param name="lastLevel">Последний уровень для расширения/схлопывания</param>
		private static void ExpandNode(TreeNode root, int currentLevel, int lastLevel)
		{
			// Expands root when it is within lastLevel and recurses into its children while deeper
			// levels remain. With lastLevel 2, roots and their children are expanded but
			// grandchildren are not.
			if (currentLevel <= lastLevel)
			{
				root.Expand();
				if (currentLevel < lastLevel)
					for (TreeNode n = root.FirstNode; n != null; n = n.NextNode)
						ExpandNode(n, currentLevel + 1, lastLevel);
			}
		}

		DataSource IMetadataTree.AddMetadataObject(MetadataObject metadataObject)
		{
			// Adds at point (0,0) of the query canvas.
			return ((IMetadataTree) this).AddMetadataObjectAt(metadataObject, new Point(0, 0));
		}

		DataSource IMetadataTree.AddMetadataObjectAt(MetadataObject metadataObject, System.Drawing.Point point)
		{
			DataSource s;
			// Requires an active subquery with an active union subquery, which OnDoubleClick
			// checks before calling.
			UnionSubQuery q = this.QueryBuilder.ActiveSubQuery.ActiveUnionSubquery;
			// BeginUpdate and EndUpdate bracket the additions so the object and its links are
			// applied as one update, with EndUpdate run even on failure.
			q.BeginUpdate();
			try
			{
                if (metadataObject is MetadataProcedure)
                {
                    // Procedures are added by full name, with the unquoted name plus "_" passed as
                    // the third argument; other objects go through AddObjectAt.
                    s = q.AddStoredProcAt(metadataObject.FullNameStr, point, metadataObject.NameStrNotQuoted + "_");
                }
                else
                {
                    s = q.AddObjectAt(metadataObject, point);
                }
                // Links from foreign-key relations are added only for object data sources and only
                // when CreateLinksFromRelations is on.
                if (s != null && s is DataSourceObject && QueryBuilder.LinkOptions.CreateLinksFromRelations)
                    q.AddFKLinksForObject((DataSourceObject)s);
			}
			finally
			{
				q.EndUpdate();
			}
			
				return s;
		}

		/// <summary>
		/// Добавление выбранного объекта на холст запроса
		/// </summary>
		/// <param name="node">Узел ветки, каждый из которых является источником данных</param>
		/// <returns>Тип источника данных, добавленного на поле</returns>
		private DataSource AddMetadataObjectFromNode(TreeNode node)
		{
			return AddMetadataObjectFromNodeAt(node, new Point(0, 0));
		}

		/// <summary>
		/// Добавление выбранного объекта с позиции мыши на холсте запроса в том месте, где киликнули
		/// </summary>
		/// <param name="node">Узел ветки, каждый из которых является источником данных</param>
		/// <param name="point">Точка курсора мыши на холсте запроса</param>
		/// <returns>Тип источника данных, добавленного на поле</returns>
		private DataSource AddMetadataObjectFromNodeAt(TreeNode node, Point point)
		{
			// Group nodes have no Tag, so nothing is added and null is returned.
			if (node.Tag != null)
				return ((IMetadataTree) this).AddMetadataObjectAt((MetadataObject) node.Tag, point);
			return null;
		}
		


		protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
		{
			// Only object leaves can be renamed; editing a group node is cancelled.
			if (e.Node.Tag != null)
			{
				// A null Label means the user made no change, so AltName is left alone.
				if (e.Label != null)
				{
					((MetadataObject) e.Node.Tag).AltName = e.Label;
					// An empty label sets an empty AltName, cancels the edit and shows the
					// object's SQL name again.
					if (String.IsNullOrEmpty(e.Label))
					{
						e.CancelEdit = true;
						e.Node.Text = ((MetadataObject) e.Node.Tag).Name.SimpleSQL(QueryBuilder.SQLContext.SQLBuilderMetadata);
					}
				}
			}
			else
				e.CancelEdit = true;
			base.OnAfterLabelEdit(e);
		}

		void IMetadataTree.Clear()
		{
			// Ignored while the query builder is missing or being disposed.
			if (QueryBuilder != null && !QueryBuilder.IsDisposing)
			{
				SelectedNode = null;
				Nodes.Clear();
			}
		}
		
		void IMetadataTree.AllowEditing(bool allow)
		{
			// Turns in-place renaming on or off; renames go to the object's AltName in
			// OnAfterLabelEdit.
			LabelEdit = allow;
		}

		ImageList IMetadataTree.ImageList
		{
			get
			{
				return ImageList;
			}
			set
			{
				ImageList = value;
			}
		}

		void IMetadataTree.BeginUpdate()
		{
			BeginUpdate();
		}

		void IMetadataTree.EndUpdate()
		{
			EndUpdate();
		}

		private System.EventHandler _updateEventHandler;
		/// <summary>
		/// Empty when no drag is pending, that is, before a press on a node or after the button is
		/// released.
		/// </summary>
		private System.Drawing.Rectangle _dragBoxFromMouseDown;


		#endregion
	}
}
