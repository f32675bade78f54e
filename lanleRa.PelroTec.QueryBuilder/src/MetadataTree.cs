/*
 * Shows the objects of a metadata container as a tree and lets the user put those objects into the
 * active union subquery; the tree's grouping levels (database, schema and object type), sort
 * order, labels and images come from the owning query builder's tree options. ReloadNodes rebuilds
 * the whole tree: it copies and sorts the container's objects, then LoadObject runs each one
 * through LoadNodes, whose ordered actions create or reuse group nodes via GetItemWithName before
 * a leaf tagged with the object is added. Container update notifications reload only when the
 * container reports changed objects, while option changes force a reload. A double-click on a leaf
 * adds its object through AddMetadataObjectAt, and a drag from a node offers the node as a copy
 * that the tree itself refuses to accept. Editing a leaf's label stores the new text as the
 * object's alternative name.
 */
namespace lanleRa.PelroTec.QueryBuilder;

using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// MetadataTree is used to represent a hierarchy of database
/// metadata objects in a form of hierarchical tree view component.
/// </summary>
/// <remarks>
/// The parameters of the hierarchical structure are taken from the
/// MetadataTreeOptions of the QueryBuilder that owns the MetadataTree.
/// </remarks>
[System.ComponentModel.ToolboxItem(false)]
public class MetadataTree : CustomTreeView
{
    /// <summary>
    /// Container whose objects are shown; it is set only through SetMetadataContainer, so the
    /// update subscription moves with it.
    /// </summary>
    private MetadataContainer fMetadataContainer;
    /// <summary>
    /// Delegate for container update notifications, kept in a field so the same instance is
    /// registered and unregistered; Dispose sets it to null.
    /// </summary>
    private System.EventHandler fUpdateEventHandler;

    /// <summary>
    /// Area around the last mouse-down point on a node; the mouse must leave it with the left
    /// button held before a drag begins. Rectangle.Empty means no drag is pending.
    /// </summary>
    private Rectangle fDragBoxFromMouseDown = Rectangle.Empty;

    /// <summary>
    /// The metadata container instance to be represented by the tree.
    /// </summary>
    internal MetadataContainer MetadataContainer
    {
        get => fMetadataContainer;
        set => SetMetadataContainer(value);
    }

    /// <summary>
    /// Subscribes to option notifications at once, so any later option change rebuilds the tree
    /// with a forced reload; the container subscription waits until a container is assigned.
    /// </summary>
    public MetadataTree(QueryBuilder qb) : base(qb)
    {
        fUpdateEventHandler = this.MetadataContainerUpdated;
        this.QueryBuilder.MetadataTreeOptions.RegisterUpdateNotification(this.MetadataTreeOptions_Update);

        this.ShowNodeToolTips = true;
    }

    /// <summary>
    /// Option changes leave the container's ObjectsUpdated flag untouched, so the reload has to be
    /// forced.
    /// </summary>
    private void MetadataTreeOptions_Update(object sender, System.EventArgs e)
    {
        this.ReloadNodes(true);
    }

    protected override void Dispose(bool disposing)
    {
        // The first Dispose call sets the stored delegate to null, so a second call skips both
        // unsubscriptions.
        if (this.fUpdateEventHandler != null)
        {
            if (this.MetadataContainer != null)
            {
                this.MetadataContainer.UnregisterUpdateNotification(fUpdateEventHandler);
            }
            this.QueryBuilder.MetadataTreeOptions.UnregisterUpdateNotification(this.MetadataTreeOptions_Update);
            this.fUpdateEventHandler = null;
        }
        base.Dispose(disposing);
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        // The node under the cursor is selected on any button press, so a drag starts from the
        // node that was pressed rather than from the previous selection.
        this.SelectedNode = GetNodeAt(e.X, e.Y);
        if (this.SelectedNode != null)
        {
            var dragSize = SystemInformation.DragSize;
            // Centres a box of the system drag size on the press point. With a 4x4 drag size and a
            // press at (100, 50), the box covers x 98 to 101 and y 48 to 51, so a move to (102,
            // 50) starts a drag.
            this.fDragBoxFromMouseDown = new Rectangle(new Point(e.X - dragSize.Width / 2,
                                                                 e.Y - dragSize.Height / 2), dragSize);
        }
        else
        {
            // A press on empty space clears the box, so moving the mouse afterwards cannot start a
            // drag.
            this.fDragBoxFromMouseDown = Rectangle.Empty;
        }

        base.OnMouseDown(e);
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        // Releasing the button ends any pending drag, so later moves start nothing until the next
        // press on a node.
        this.fDragBoxFromMouseDown = Rectangle.Empty;
        base.OnMouseUp(e);
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
        // A drag starts only when all four hold: a selected node, the left button down, a pending
        // box, and the cursor outside that box.
        if ((this.SelectedNode != null) &&
            ((e.Button & MouseButtons.Left) == MouseButtons.Left) &&
            (this.fDragBoxFromMouseDown != Rectangle.Empty) &&
            (!this.fDragBoxFromMouseDown.Contains(e.X, e.Y)))
        {
            // The TreeNode itself is the drag data, whether it is a group node or a leaf, and it
            // is offered only as a copy.
            this.DoDragDrop(this.SelectedNode, DragDropEffects.Copy);
        }

        base.OnMouseMove(e);
    }

    protected override void OnDragOver(DragEventArgs drgevent)
    {
        // Every drop is refused, including nodes dragged from this tree. The effect is set before
        // the base call, so handlers of the DragOver event can still change it.
        drgevent.Effect = DragDropEffects.None;
        base.OnDragOver(drgevent);
    }

    /// <summary>
    /// Unsubscribes from the previous container before subscribing to the new one, so the tree
    /// listens to at most one container. Nothing is reloaded here; the tree refreshes on the next
    /// update notification or ReloadNodes call.
    /// </summary>
    private void SetMetadataContainer(MetadataContainer metadataContainer)
    {
        if (this.fMetadataContainer != null)
        {
            this.fMetadataContainer.UnregisterUpdateNotification(fUpdateEventHandler);
        }

        this.fMetadataContainer = metadataContainer;
        this.fMetadataContainer.RegisterUpdateNotification(fUpdateEventHandler);
    }

    private void MetadataContainerUpdated(object sender, System.EventArgs e)
    {
        // Notifications that arrive while the control is disposing are ignored. Passing false
        // rebuilds only when the container reports changed objects.
        if (!this.Disposing)
        {
            this.ReloadNodes(false);
        }
    }

    protected override void OnDoubleClick(System.EventArgs e)
    {
        // Only a leaf that carries a metadata object is added, and only when there is an active
        // union subquery to receive it. The last test repeats the hit test at the cursor's current
        // position, so the object is added only when the double-click lands on the selected node
        // itself.
        if (
            (this.SelectedNode != null) &&
            (this.SelectedNode.Nodes.Count == 0) &&
            (this.SelectedNode.Tag != null) &&
            (this.QueryBuilder.ActiveSubQuery != null) &&
            (this.QueryBuilder.ActiveSubQuery.ActiveUnionSubquery != null) &&
            (this.GetNodeAt(this.PointToClient(Control.MousePosition)) == this.SelectedNode))
        {
            this.AddMetadataObjectFromNode(this.SelectedNode);
        }

        base.OnDoubleClick(e);
    }

    /// <summary>
    /// Returns a child of where, or a top-level node when where is null. For a group (obj null) it
    /// reuses the first sibling with no Tag and the same text, so objects sharing a database,
    /// schema or type collect under one node. An object (obj not null) always gets a new node, so
    /// two objects with equal labels appear as separate leaves. The image is applied to both reused
    /// and new nodes.
    /// </summary>
    private TreeNode GetItemWithName(TreeNode where, string name, int imageIndex, object obj)
    {
        if (obj == null)
        {
            TreeNode item;

            if (where != null)
                item = where.FirstNode;
            else if (this.Nodes.Count > 0)
                item = this.Nodes[0];
            else
                item = null;

            // Only direct children are walked, via NextNode; deeper nodes with the same text are
            // never matched.
            while (item != null)
            {
                // Requiring a null Tag keeps a leaf whose label equals a group name from being
                // taken as that group.
                if ((item.Tag == null) && (item.Text == name))
                {
                    item.Tag = obj;
                    item.ImageIndex = imageIndex;
                    item.SelectedImageIndex = imageIndex;

                    return item;
                }
                item = item.NextNode;
            }
        }

        // Reached for every object, and for a group name that has no matching sibling.
        TreeNode result;

        if (where != null)
            result = where.Nodes.Add(name);
        else
            result = this.Nodes.Add(name);

        result.Tag = obj;
        result.ImageIndex = imageIndex;
        result.SelectedImageIndex = imageIndex;

        return result;
    }

    private TreeNode CreateOrAddDatabaseNode(TreeNode parent, MetadataObject obj, Parameters p,
                                                    bool allObjectsFromOneDatabaseFlag)
    {
        if (allObjectsFromOneDatabaseFlag)
            return parent;
        else
        {
            string database;

            if (Helpers.IsQualifiedNameEmpty(obj.Database))
            {
                if (obj.DBLink.IsEmpty())
                    database = Helpers.Localizer.GetString("strMetadataTreeCurrentDatabase", Helpers.strMetadataTreeCurrentDatabase);
                else
                    database = "@" + obj.DBLink.SimpleSQL(obj.SQLContext.SQLBuilderMetadata);
            }
            else
            {
                // The database part is formatted with the query builder's metadata settings, while
                // the link uses the object's own SQL context.
                database = obj.Database.SimpleSQL(this.QueryBuilder.SQLContext.SQLBuilderMetadata);

                if (!obj.DBLink.IsEmpty())
                    database += "@" + obj.DBLink.SimpleSQL(obj.SQLContext.SQLBuilderMetadata);
            }

            // Passing null as the object lets objects with the same database label share one node.
            return this.GetItemWithName(parent, database, p.DatabaseIndex, null);
        }
    }

    /// <summary>
    /// Returns the schema node under parent. An object without a schema goes under the syntax
    /// provider's empty-schema name when the syntax supports schemas and supplies one. Otherwise
    /// the schema level is skipped and parent is returned, so such objects sit directly under the
    /// previous level.
    /// </summary>
    private TreeNode CreateOrAddSchemaNode(TreeNode parent, MetadataObject obj, Parameters p)
    {
        if (!obj.Schema.IsEmpty())
        {
            return this.GetItemWithName(parent,
                obj.Schema.SimpleSQL(this.QueryBuilder.SQLContext.SQLBuilderMetadata),
                p.SchemaIndex, null);
        }
        else
        if (this.QueryBuilder.SyntaxProvider.IsSupportSchemas())
        {
            // Schema must be inherited from database component

            var schemaName = QueryBuilder.SyntaxProvider.GetEmptySchemaName(QueryBuilder.SQLContext);
            if (schemaName != null)
            {
                return this.GetItemWithName(parent, schemaName.SimpleSQL(this.QueryBuilder.SQLContext.SQLBuilderMetadata),
                    p.SchemaIndex, null);
            }
            else
            {
                return parent;
            }

        }
        else
            return parent;
    }

    private TreeNode CreateOrAddTypeNode(TreeNode parent, Parameters p)
    {
        // The type level is a group node labelled with the category text from Parameters, such as
        // the tables or views text.
        return this.GetItemWithName(parent, p.GroupName, p.TypeIndex, null);
    }

    /// <summary>
    /// Builds the group path for one object by applying the actions in array order, each step
    /// nesting under the node returned by the previous one; it starts from null, meaning the tree
    /// root. For Database then Schema, the object ends up under a database node and then a schema
    /// node. An empty array, or steps that all return their parent, leave null, so the object is
    /// added at the top level.
    /// </summary>
    private TreeNode LoadNodes(MetadataObject obj, CreateNodeAction[] actions, Parameters p,
                                      bool allObjectsFromOneDatabaseFlag)
    {
        TreeNode item = null;

        // The bounds of dimension 0 cover every element of the one-dimensional array; an empty
        // array runs no iterations.
        for (int f1 = actions.GetLowerBound(0); f1 <= actions.GetUpperBound(0); f1++)
            switch (actions[f1])
            {
                case CreateNodeAction.Type:
                    item = CreateOrAddTypeNode(item, p);
                    break;
                case CreateNodeAction.Database:
                    item = CreateOrAddDatabaseNode(item, obj, p, allObjectsFromOneDatabaseFlag);
                    break;
                case CreateNodeAction.Schema:
                    item = CreateOrAddSchemaNode(item, obj, p);
                    break;
            }

        return item;
    }

    private void LoadObject(Parameters p, bool allObjectsFromOneDatabaseFlag)
    {
        // The object is added, together with its group nodes, only when it is visible and its user
        // or system kind is enabled for its category.
        if (p.Obj.Visible)
        {
            // Because && binds tighter than ||, this reads: a user object when user objects are
            // shown, or a system object when system objects are shown.
            if (!p.Obj.System && p.ShowUserObjects || p.Obj.System && p.ShowSystemObjects)
            {
                TreeNode item;
                string text;

                ObjectsGroupingType lGroupingType;
                lGroupingType = this.QueryBuilder.MetadataTreeOptions.GroupingType;
                // Each grouping type picks the order of group levels passed to LoadNodes and the
                // form of the leaf label; an enabled, non-empty alternative name replaces the
                // label in every case. Groupings that include a schema level label the leaf with
                // the bare object name, with the schema appearing as a parent node, while the
                // others use GetNameAsString with differing first arguments.
                switch (lGroupingType)
                {
                    case ObjectsGroupingType.Database:
                        item = this.LoadNodes(p.Obj, new[] { CreateNodeAction.Database }, p, allObjectsFromOneDatabaseFlag);
                        if (this.QueryBuilder.SQLContext.SQLBuilderMetadata.UseAltNames
                            && !string.IsNullOrEmpty(p.Obj.AltName))
                            text = p.Obj.AltName;
                        else
                            text = p.Obj.GetNameAsString(false, true, true, this.QueryBuilder.SQLContext.SQLBuilderMetadata);
                        break;
                    case ObjectsGroupingType.Type:
                        item = this.LoadNodes(p.Obj, new[] { CreateNodeAction.Type }, p, allObjectsFromOneDatabaseFlag);
                        if (this.QueryBuilder.SQLContext.SQLBuilderMetadata.UseAltNames
                            && !string.IsNullOrEmpty(p.Obj.AltName))
                            text = p.Obj.AltName;
                        else
                            text = p.Obj.GetNameAsString(true, true, true, this.QueryBuilder.SQLContext.SQLBuilderMetadata);
                        break;
                    case ObjectsGroupingType.DatabaseType:
                        item = this.LoadNodes(p.Obj, new[] { CreateNodeAction.Database, CreateNodeAction.Type }, p, allObjectsFromOneDatabaseFlag);
                        if (this.QueryBuilder.SQLContext.SQLBuilderMetadata.UseAltNames
                            && !string.IsNullOrEmpty(p.Obj.AltName))
                            text = p.Obj.AltName;
                        else
                            text = p.Obj.GetNameAsString(false, true, true, this.QueryBuilder.SQLContext.SQLBuilderMetadata);
                        break;
                    case ObjectsGroupingType.DatabaseSchema:
                        item = this.LoadNodes(p.Obj, new[] { CreateNodeAction.Database, CreateNodeAction.Schema }, p, allObjectsFromOneDatabaseFlag);
                        if (this.QueryBuilder.SQLContext.SQLBuilderMetadata.UseAltNames
                            && !string.IsNullOrEmpty(p.Obj.AltName))
                            text = p.Obj.AltName;
                        else
                            text = p.Obj.Name.SimpleSQL(this.QueryBuilder.SQLContext.SQLBuilderMetadata);
                        break;
                    case ObjectsGroupingType.TypeDatabase:
                        item = this.LoadNodes(p.Obj, new[] { CreateNodeAction.Type, CreateNodeAction.Database }, p, allObjectsFromOneDatabaseFlag);
                        if (this.QueryBuilder.SQLContext.SQLBuilderMetadata.UseAltNames
                            && !string.IsNullOrEmpty(p.Obj.AltName))
                            text = p.Obj.AltName;
                        else
                            text = p.Obj.GetNameAsString(false, true, true, this.QueryBuilder.SQLContext.SQLBuilderMetadata);
                        break;
                    case ObjectsGroupingType.DatabaseSchemaType:
                        item = this.LoadNodes(p.Obj, new[] { CreateNodeAction.Database, CreateNodeAction.Schema, CreateNodeAction.Type }, p, allObjectsFromOneDatabaseFlag);
                        if (this.QueryBuilder.SQLContext.SQLBuilderMetadata.UseAltNames
                            && !string.IsNullOrEmpty(p.Obj.AltName))
                            text = p.Obj.AltName;
                        else
                            text = p.Obj.Name.SimpleSQL(this.QueryBuilder.SQLContext.SQLBuilderMetadata);
                        break;
                    case ObjectsGroupingType.DatabaseTypeSchema:
                        item = this.LoadNodes(p.Obj, new[] { CreateNodeAction.Database, CreateNodeAction.Type, CreateNodeAction.Schema }, p, allObjectsFromOneDatabaseFlag);
                        if (this.QueryBuilder.SQLContext.SQLBuilderMetadata.UseAltNames
                            && !string.IsNullOrEmpty(p.Obj.AltName))
                            text = p.Obj.AltName;
                        else
                            text = p.Obj.Name.SimpleSQL(this.QueryBuilder.SQLContext.SQLBuilderMetadata);
                        break;
                    case ObjectsGroupingType.TypeDatabaseSchema:
                        item = this.LoadNodes(p.Obj, new[] { CreateNodeAction.Type, CreateNodeAction.Database, CreateNodeAction.Schema }, p, allObjectsFromOneDatabaseFlag);
                        if (this.QueryBuilder.SQLContext.SQLBuilderMetadata.UseAltNames
                            && !string.IsNullOrEmpty(p.Obj.AltName))
                            text = p.Obj.AltName;
                        else
                            text = p.Obj.Name.SimpleSQL(this.QueryBuilder.SQLContext.SQLBuilderMetadata);
                        break;
                    default:
                        // A grouping type not listed above adds leaves at the top level, with no
                        // group nodes.
                        item = this.LoadNodes(p.Obj, new CreateNodeAction[0], p, allObjectsFromOneDatabaseFlag);
                        if (this.QueryBuilder.SQLContext.SQLBuilderMetadata.UseAltNames
                            && !string.IsNullOrEmpty(p.Obj.AltName))
                            text = p.Obj.AltName;
                        else
                            text = p.Obj.GetNameAsString(true, true, true, this.QueryBuilder.SQLContext.SQLBuilderMetadata);
                        break;
                }

                // Finally we can add item with object name and object itself.
                if (!p.Obj.System)
                {
                    // Passing the object makes GetItemWithName add a new leaf tagged with it;
                    // double-click, label editing and AddMetadataObjectFromNodeAt all read that
                    // tag back.
                    this.GetItemWithName(item, text, p.UserObjectIndex, p.Obj);
                }
                else
                {
                    // System objects use the category's system image.
                    this.GetItemWithName(item, text, p.SystemObjectIndex, p.Obj);
                }
            }
        }
    }

    /// <summary>
    /// Appends the nodes of tnc and all their descendants to nodelist in pre-order: each node, then
    /// its subtree, then its next sibling.
    /// </summary>
    private void CollectNodesRecursive(TreeNodeCollection tnc, ref List<TreeNode> nodelist)
    {
        foreach (TreeNode node in tnc)
        {
            nodelist.Add(node);
            this.CollectNodesRecursive(node.Nodes, ref nodelist);
        }
    }

    /// <summary>
    /// Searches every subtree below tnc first and then removes node from tnc itself, so removal is
    /// attempted in every collection of the subtree, deepest first.
    /// </summary>
    private void RemoveNodeRecursive(TreeNodeCollection tnc, TreeNode node)
    {
        foreach (TreeNode node2 in tnc)
        {
            if (node2 != null)
            {
                this.RemoveNodeRecursive(node2.Nodes, node);
            }
        }
        tnc.Remove(node);
    }

    /// <summary>
    /// A list of zero or one object counts as one database. Otherwise each object's Database is
    /// compared with the first object's, using the first one's SQL context, and the method stops at
    /// the first mismatch.
    /// </summary>
    private bool AreAllObjectsFromOneDatabase(List<MetadataObject> list)
    {
        if (list.Count > 1)
        {
            var dbName = list[0].Database;
            for (int f1 = 1; f1 < list.Count; f1++)
            {
                if (!dbName.SQLContext.IsQualifiedNamesEqual(dbName, list[f1].Database))
                {
                    return false;
                }
            }
            return true;
        }

        return true;
    }

    /// <summary>
    /// Forces the treeview to reload the objects.
    /// </summary>
    /// <remarks>
    /// The MetadataTree subscribes to MetadataContainer (which it represents)
    /// to be notified if objects in the container are changed.
    /// However, if the options of the tree are changed, this
    /// notification isn't triggered. In this case it is necessary
    /// to call this method and to set the forceReload parameter to
    /// True.
    /// </remarks>
    /// <param name="forceReload">
    /// True if to reload the objects even if the MetadataContainer
    /// reported no changes in the metadata objects.
    /// </param>
    public void ReloadNodes(bool forceReload)
    {
        // Nothing is rebuilt while the control is disposing, when the call is neither forced nor
        // flagged as updated by the container, before the window handle exists, or with no syntax
        // provider; the current nodes then stay as they are. A container must be assigned, because
        // its flag, count and items are read.
        if (!this.Disposing)
        {
            if (forceReload || this.MetadataContainer.ObjectsUpdated)
            {
                if (this.IsHandleCreated && (this.QueryBuilder.SyntaxProvider != null))
                {
                    // The objects are copied into a list so they can be sorted without reordering
                    // the container. Sorting types other than the three handled keep the
                    // container's order.
                    var list = new List<MetadataObject>();

                    list.Capacity = this.MetadataContainer.Count;

                    for (int i = 0; i < this.MetadataContainer.Count; i++)
                        list.Add(this.MetadataContainer[i]);

                    switch (this.QueryBuilder.MetadataTreeOptions.SortingType)
                    {
                        case ObjectsSortingType.Name:
                            list.Sort(new SortByNameCompare());
                            break;
                        case ObjectsSortingType.TypeName:
                            list.Sort(new SortByTypeNameCompare());
                            break;
                        case ObjectsSortingType.SchemaTypeName:
                            list.Sort(new SortBySchemaTypeNameCompare());
                            break;
                    }
                    bool allObjectsFromOneDatabase;
                    // With HideSingleDatabaseNode on and every object in one database,
                    // CreateOrAddDatabaseNode skips the database level.
                    if (this.QueryBuilder.MetadataTreeOptions.HideSingleDatabaseNode)
                        allObjectsFromOneDatabase = AreAllObjectsFromOneDatabase(list);
                    else
                        allObjectsFromOneDatabase = false;

                    try
                    {
                        // Painting is suspended while all nodes are cleared and rebuilt. The
                        // finally block calls EndUpdate even if loading throws, so painting always
                        // resumes.
                        this.BeginUpdate();
                        this.Nodes.Clear();

                        string tableGroupName;
                        // Each category label is the option text when it is set, otherwise a
                        // localized default.
                        if (string.IsNullOrEmpty(this.QueryBuilder.MetadataTreeOptions.TablesNodeText))
                        {
                            tableGroupName = Helpers.Localizer.GetString("strTables", "Tables");
                        }
                        else
                        {
                            tableGroupName = this.QueryBuilder.MetadataTreeOptions.TablesNodeText;
                        }

                        string viewGroupName;
                        if (string.IsNullOrEmpty(this.QueryBuilder.MetadataTreeOptions.ViewsNodeText))
                        {
                            viewGroupName = Helpers.Localizer.GetString("strViews", "Views");
                        }
                        else
                        {
                            viewGroupName = this.QueryBuilder.MetadataTreeOptions.ViewsNodeText;
                        }

                        string procGroupName;
                        if (string.IsNullOrEmpty(this.QueryBuilder.MetadataTreeOptions.ProceduresNodeText))
                        {
                            procGroupName = Helpers.Localizer.GetString("strProcedures", "Procedures");
                        }
                        else
                        {
                            procGroupName = this.QueryBuilder.MetadataTreeOptions.ProceduresNodeText;
                        }

                        string synonymGroupName;
                        if (string.IsNullOrEmpty(this.QueryBuilder.MetadataTreeOptions.SynonymsNodeText))
                        {
                            synonymGroupName = Helpers.Localizer.GetString("strSynonyms", "Synonyms");
                        }
                        else
                        {
                            synonymGroupName = this.QueryBuilder.MetadataTreeOptions.SynonymsNodeText;
                        }

                        // Each object is passed by type to LoadObject with its category's
                        // visibility switches and images; objects of none of these four types are
                        // not shown.
                        for (int i = 0; i < list.Count; i++)
                        {
                            if (list[i] is MetadataTable)
                                this.LoadObject(new Parameters(list[i], tableGroupName, this.QueryBuilder.MetadataTreeOptions.ShowUserTables, this.QueryBuilder.MetadataTreeOptions.ShowSystemTables,
                                                               this.QueryBuilder.MetadataTreeOptions.DatabaseImageIndex, this.QueryBuilder.MetadataTreeOptions.SchemaImageIndex, this.QueryBuilder.MetadataTreeOptions.TablesNodeImageIndex, this.QueryBuilder.MetadataTreeOptions.UserTablesImageIndex,
                                                               this.QueryBuilder.MetadataTreeOptions.SystemTablesImageIndex), allObjectsFromOneDatabase);
                            else
                            if (list[i] is MetadataView)
                                this.LoadObject(new Parameters(list[i], viewGroupName, this.QueryBuilder.MetadataTreeOptions.ShowUserViews, this.QueryBuilder.MetadataTreeOptions.ShowSystemViews,
                                                               this.QueryBuilder.MetadataTreeOptions.DatabaseImageIndex, this.QueryBuilder.MetadataTreeOptions.SchemaImageIndex, this.QueryBuilder.MetadataTreeOptions.ViewsNodeImageIndex, this.QueryBuilder.MetadataTreeOptions.UserViewsImageIndex,
                                                               this.QueryBuilder.MetadataTreeOptions.SystemViewsImageIndex), allObjectsFromOneDatabase);
                            else
                            if (list[i] is MetadataProcedure)
                                this.LoadObject(new Parameters(list[i], procGroupName, this.QueryBuilder.MetadataTreeOptions.ShowUserProcedures, this.QueryBuilder.MetadataTreeOptions.ShowSystemProcedures,
                                                               this.QueryBuilder.MetadataTreeOptions.DatabaseImageIndex, this.QueryBuilder.MetadataTreeOptions.SchemaImageIndex, this.QueryBuilder.MetadataTreeOptions.ProceduresNodeImageIndex, this.QueryBuilder.MetadataTreeOptions.UserProceduresImageIndex,
                                                               this.QueryBuilder.MetadataTreeOptions.SystemProceduresImageIndex), allObjectsFromOneDatabase);
                            else
                            if (list[i] is MetadataSynonym)
                            {
                                this.LoadObject(new Parameters(list[i], synonymGroupName, this.QueryBuilder.MetadataTreeOptions.ShowUserSynonyms, this.QueryBuilder.MetadataTreeOptions.ShowSystemSynonyms,
                                                               this.QueryBuilder.MetadataTreeOptions.DatabaseImageIndex, this.QueryBuilder.MetadataTreeOptions.SchemaImageIndex, this.QueryBuilder.MetadataTreeOptions.SynonymsNodeImageIndex, this.QueryBuilder.MetadataTreeOptions.UserSynonymsImageIndex,
                                                               this.QueryBuilder.MetadataTreeOptions.SystemSynonymsImageIndex), allObjectsFromOneDatabase);
                            }
                        }

                        if (this.Nodes.Count > 0)
                        {
                            // A negative DefaultExpandLevel expands everything; otherwise each
                            // top-level node starts at level 1. Level 0 expands nothing, and level
                            // 1 expands only the top-level nodes.
                            if (this.QueryBuilder.MetadataTreeOptions.DefaultExpandLevel < 0)
                            {
                                this.ExpandAll();
                            }
                            else
                            {
                                for (var item = this.Nodes[0]; item != null; item = item.NextNode)
                                    this.ExpandNode(item, 1, this.QueryBuilder.MetadataTreeOptions.DefaultExpandLevel);
                            }
                            // Scrolls the view back to the first node after the rebuild.
                            this.TopNode = this.Nodes[0];
                        }
                    }
                    finally
                    {
                        this.EndUpdate();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Expands the node up to the specified level.
    /// <param name="root">
    /// An expanded node.
    /// </param>
    /// <param name="currentLevel">
    /// Level of expanded node.
    /// </param>
    /// <param name="lastLevel">
    /// Last visible level.
    /// </param>
    /// </summary>
    private void ExpandNode(TreeNode root, int currentLevel, int lastLevel)
    {
        // Expands root when currentLevel is within lastLevel, and recurses into its children only
        // while currentLevel is below it. For lastLevel 2, a top-level node (level 1) and its
        // children (level 2) are expanded, while grandchildren stay collapsed.
        if (currentLevel <= lastLevel)
        {
            root.Expand();

            if (currentLevel < lastLevel)
            {
                for (var item = root.FirstNode; item != null; item = item.NextNode)
                    this.ExpandNode(item, currentLevel + 1, lastLevel);
            }
        }
    }

    /// <summary>
    /// Adds a MetadataObject to the current UnionSubQuery.
    /// </summary>
    /// <param name="metadataObject">
    /// A MetadataObject to be added to the UnionSubQuery.
    /// </param>
    /// <returns>
    /// The result of a DataSource constructed by adding a MetadataObject.
    /// In the case of creating a DataSourceObject, the addition
    /// to the UnionSubQuery occurs automatically inside the
    /// UnionSubQuery.AddObject method. The result of the addition
    /// of a StoredProcedure is the DataSource itself.
    /// </returns>
    public DataSource AddMetadataObject(MetadataObject metadataObject)
    {
        // The object is placed at position (0, 0).
        return this.AddMetadataObjectAt(metadataObject, new Point(0, 0));
    }

    /// <summary>
    /// Adds the MetadataObject to the current UnionSubQuery at the specified position.
    /// </summary>
    /// <param name="metadataObject">
    /// A MetadataObject to be added to the UnionSubQuery.
    /// </param>
    /// <param name="point">
    /// A position as a Point structure.
    /// </param>
    /// <returns>
    /// The result of a DataSource constructed by adding a MetadataObject.
    /// In the case of creating a DataSourceObject, the addition
    /// to the UnionSubQuery occurs automatically inside the
    /// UnionSubQuery.AddObjectAt method. The result of the addition
    /// of a StoredProcedure is the DataSource itself.
    /// </returns>
    public DataSource AddMetadataObjectAt(MetadataObject metadataObject, Point point)
    {
        DataSource obj = null;

        // ActiveSubQuery and its ActiveUnionSubquery must be non-null here; OnDoubleClick checks
        // both before calling, but this method does not.
        var unionSubQuery = this.QueryBuilder.ActiveSubQuery.ActiveUnionSubquery;

        // Changes to the union subquery are batched, and EndUpdate runs in the finally block so it
        // is paired with BeginUpdate even if adding fails.
        unionSubQuery.BeginUpdate();

        try
        {
            // Procedures go through AddStoredProcAt with the full name string and a third argument
            // made of the unquoted name plus an underscore, so a procedure named GetOrders passes
            // GetOrders_. All other objects go through AddObjectAt with the full name.
            if (metadataObject is MetadataProcedure)
                obj = unionSubQuery.AddStoredProcAt(metadataObject.FullNameStr, point, metadataObject.NameStrNotQuoted + "_");
            else
                obj = unionSubQuery.AddObjectAt(metadataObject.FullName, point);

            // Foreign key links are added only for DataSourceObject results; other results are
            // returned as they are.
            if (obj is DataSourceObject)
                unionSubQuery.AddFKLinksForObject((DataSourceObject)obj);
        }
        finally
        {
            unionSubQuery.EndUpdate();
        }

        return obj;
    }

    /// <summary>
    /// Adds a MetadataObject to the current UnionSubQuery, selected in the tree.
    /// </summary>
    /// <param name="ANode">
    /// The tree node with the metadata object.
    /// </param>
    /// <returns>
    /// The result of a DataSource constructed by adding a MetadataObject.
    /// In the case of creating a DataSourceObject, the addition
    /// to the UnionSubQuery occurs automatically inside the
    /// UnionSubQuery.AddObject method. The result of the addition
    /// of a StoredProcedure is the DataSource itself.
    /// </returns>
    public DataSource AddMetadataObjectFromNode(TreeNode ANode)
    {
        // The object is placed at position (0, 0).
        return this.AddMetadataObjectFromNodeAt(ANode, new Point(0, 0));
    }

    /// <summary>
    /// Adds a MetadataObject to the current UnionSubQuery at the specified position.
    /// </summary>
    /// <param name="APoint">
    /// A position as a Point structure.
    /// </param>
    /// <param name="ANode">
    /// The tree node with the metadata object.
    /// </param>
    /// <returns>
    /// The result of a DataSource constructed by adding a MetadataObject.
    /// In the case of creating a DataSourceObject, the addition
    /// to the UnionSubQuery occurs automatically inside the
    /// UnionSubQuery.AddObjectAt method. The result of the addition
    /// of a StoredProcedure is the DataSource itself.
    /// </returns>
    public DataSource AddMetadataObjectFromNodeAt(TreeNode ANode, Point APoint)
    {
        // Group nodes carry no Tag and yield null. Leaf tags are the MetadataObject set by
        // LoadObject, so the cast holds for nodes of this tree.
        if (ANode.Tag != null)
            return this.AddMetadataObjectAt((MetadataObject)ANode.Tag, APoint);
        else
            return null;
    }

    /// <summary>
    /// Label edits apply only to leaves. The typed text becomes the object's AltName, which
    /// ReloadNodes shows as the label when alternative names are in use.
    /// </summary>
    protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
    {
        if (e.Node.Tag != null)
        {
            // A null label means the user cancelled the edit or left the text unchanged, so the
            // alternative name is not touched.
            if (e.Label != null)
            {
                ((MetadataObject)e.Node.Tag).AltName = e.Label;

                // An empty label clears the alternative name, cancels the edit and shows the
                // object's plain name instead.
                if (string.IsNullOrEmpty(e.Label))
                {
                    e.CancelEdit = true;
                    e.Node.Text = ((MetadataObject)e.Node.Tag).Name.SimpleSQL(this.QueryBuilder.SQLContext.SQLBuilderMetadata);
                }
            }
        }
        else
        {
            // Editing a group node is always cancelled, because there is no object to store the
            // text on.
            e.CancelEdit = true;
        }

        base.OnAfterLabelEdit(e);
    }

    /// <summary>
    /// Bundles one object with its category's settings: the group label used at the type level, the
    /// user and system visibility switches, and the image indexes for database, schema, type,
    /// user-object and system-object nodes. ReloadNodes builds one per object, and LoadObject and
    /// the node builders read it.
    /// </summary>
    private struct Parameters
    {
        public MetadataObject Obj;
        public string GroupName;
        public bool ShowUserObjects;
        public bool ShowSystemObjects;

        /// <summary>
        /// Each index is set as both ImageIndex and SelectedImageIndex, so a node shows the same
        /// image whether or not it is selected.
        /// </summary>
        public int DatabaseIndex;
        public int SchemaIndex;
        public int TypeIndex;
        public int UserObjectIndex;
        public int SystemObjectIndex;

        public Parameters(MetadataObject obj,
                                   string groupName,
                                   bool showUserObjects,
                                   bool showSystemObjects,
                                   int databaseIndex,
                                   int schemaIndex,
                                   int typeIndex,
                                   int userObjectIndex,
                                   int systemObjectIndex)
        {
            Obj = obj;
            GroupName = groupName;
            ShowUserObjects = showUserObjects;
            ShowSystemObjects = showSystemObjects;

            DatabaseIndex = databaseIndex;
            SchemaIndex = schemaIndex;
            TypeIndex = typeIndex;
            UserObjectIndex = userObjectIndex;
            SystemObjectIndex = systemObjectIndex;
        }
    }
}
