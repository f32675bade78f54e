/*
 * Holds the settings of a QueryBuilder's metadata tree panel: which user and system object groups
 * are shown, grouping and sorting, the ImageList with per-node image indexes, node captions,
 * expand level, single-database hiding and in-place editing. Almost every property has a private
 * field and a private Set method that stores the value and calls NotifyUpdated only when it
 * differs. The DoUpdated override hands changes to the owning QueryBuilder once its controls
 * exist. TreeWidth has no field and reads and writes the QueryBuilder's _metadataPanel width
 * directly. Assign copies settings from another MetadataTreeOptions inside one
 * BeginUpdate/EndUpdate bracket.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
  /// <summary>
  /// MetadataTreeOptions class contains options, that controls appearance and 
  /// behaviour of metadata tree window, which is placed in the left part of 
  /// QueryBuilderControl.
  /// </summary>
  public class MetadataTreeOptions : UpdatablePersistent
  {
    /// <summary>
    /// The owner is set once by the constructor and never reassigned; it may be null, in which case
    /// DoUpdated refreshes nothing, but TreeWidth needs it to be set.
    /// </summary>
    private QueryBuilder _queryBuilder;

    /// <summary>
    /// The boolean and enum fields start at the values their DefaultValue attributes declare; a
    /// Windows Forms designer compares a property against that attribute to decide whether to
    /// serialise it.
    /// </summary>
    private bool _treeVisible = true;

    /// <summary>
    /// <see cref="QueryBuilder">QueryBuilder</see> whom this object belongs to.
    /// </summary>
    [Browsable(false)]
    public QueryBuilder QueryBuilder { get { return _queryBuilder; } }
    /// <summary>
    /// Visibility of metadata tree.
    /// </summary>
    [DefaultValue(true)]
    public bool TreeVisible { get { return _treeVisible; } set { SetTreeVisible(value); } }
    /// <summary>
    /// Metadata tree width (get/set width of the tree window).
    /// </summary>
    [DefaultValue(150)]
    public int TreeWidth { get { return GetTreeWidth(); } set { SetTreeWidth(value); } }
    /// <summary>
    /// The four user object groups start visible, while the four system groups from
    /// _showSystemTables on start hidden.
    /// </summary>
    private bool _showUserTables = true;
    /// <summary>
    /// Visibility of user tables node in the tree.
    /// </summary>
    [DefaultValue(true)]
    public bool ShowUserTables { get { return _showUserTables; } set { SetShowUserTables(value); } }
    private bool _showUserViews = true;
    /// <summary>
    /// Visibility of user views node in the tree.
    /// </summary>
    [DefaultValue(true)]
    public bool ShowUserViews { get { return _showUserViews; } set { SetShowUserViews(value); } }
    private bool _showUserProcedures = true;
    /// <summary>
    /// Visibility of user procedures node in the tree.
    /// </summary>
    [DefaultValue(true)]
    public bool ShowUserProcedures { get { return _showUserProcedures; } set { SetShowUserProcedures(value); } }
    private bool _showUserSynonyms = true;
    /// <summary>
    /// Visibility of user synonyms node in the tree.
    /// </summary>
    [DefaultValue(true)]
    public bool ShowUserSynonyms { get { return _showUserSynonyms; } set { SetShowUserSynonyms(value); } }
    /// <summary>
    /// System tables, views, procedures and synonyms stay hidden until their Show property is set
    /// to true.
    /// </summary>
    private bool _showSystemTables = false;
    /// <summary>
    /// Visibility of system tables node in the tree.
    /// </summary>
    [DefaultValue(false)]
    public bool ShowSystemTables { get { return _showSystemTables; } set { SetShowSystemTables(value); } }
    private bool _showSystemViews = false;
    /// <summary>
    /// Visibility of system views node in the tree.
    /// </summary>
    [DefaultValue(false)]
    public bool ShowSystemViews { get { return _showSystemViews; } set { SetShowSystemViews(value); } }
    private bool _showSystemProcedures = false;
    /// <summary>
    /// Visibility of system procedures node in the tree.
    /// </summary>
    [DefaultValue(false)]
    public bool ShowSystemProcedures { get { return _showSystemProcedures; } set { SetShowSystemProcedures(value); } }
    private bool _showSystemSynonyms = false;
    /// <summary>
    /// Visibility of system synonyms node in the tree.
    /// </summary>
    [DefaultValue(false)]
    public bool ShowSystemSynonyms { get { return _showSystemSynonyms; } set { SetShowSystemSynonyms(value); } }
    /// <summary>
    /// Grouping starts at DatabaseSchema and sorting at Name; both setters store any enum value,
    /// including an undefined value cast from an integer.
    /// </summary>
    private ObjectsGroupingType _groupingType = ObjectsGroupingType.DatabaseSchema;
    /// <summary>
    /// Metadata objects grouping.
    /// </summary>
    [DefaultValue(ObjectsGroupingType.DatabaseSchema)]
    [Description("Metadata objects grouping.")]
    public ObjectsGroupingType GroupingType { get { return _groupingType; } set { SetGroupingType(value); } }

    private ObjectsSortingType _sortingType = ObjectsSortingType.Name;
    /// <summary>
    /// Metadata objects sorting.
    /// </summary>
    [DefaultValue(ObjectsSortingType.Name)]
    [Description("Metadata objects sorting.")]
    public ObjectsSortingType SortingType { get { return _sortingType; } set { SetSortingType(value); } }

    /// <summary>
    /// The ImageList is held by reference only; the image index properties below are plain integers
    /// that are never checked against this list, so an index beyond its image count is stored as
    /// given.
    /// </summary>
    private ImageList _imageList;
    /// <summary>
    /// ImageList component with images attached to tree nodes.
    /// </summary>
    public ImageList ImageList { get { return _imageList; } set { SetImageList(value); } }
    /// <summary>
    /// Every image index starts at -1, and every index setter accepts any int, including other
    /// negative numbers.
    /// </summary>
    private int _userTablesImageIndex = -1;
    /// <summary>
    /// ImageIndex for user tables node.
    /// </summary>
    [DefaultValue(-1)]
    public int UserTablesImageIndex { get { return _userTablesImageIndex; } set { SetUserTablesImageIndex(value); } }
    private int _userViewsImageIndex = -1;
    /// <summary>
    /// ImageIndex for user views node.
    /// </summary>
    [DefaultValue(-1)]
    public int UserViewsImageIndex { get { return _userViewsImageIndex; } set { SetUserViewsImageIndex(value); } }
    private int _userProceduresImageIndex = -1;
    /// <summary>
    /// ImageIndex for user procedures node.
    /// </summary>
    [DefaultValue(-1)]
    public int UserProceduresImageIndex { get { return _userProceduresImageIndex; } set { SetUserProceduresImageIndex(value); } }
    private int _userSynonymsImageIndex = -1;
    /// <summary>
    /// ImageIndex for user synonyms node.
    /// </summary>
    [DefaultValue(-1)]
    public int UserSynonymsImageIndex { get { return _userSynonymsImageIndex; } set { SetUserSynonymsImageIndex(value); } }
    private int _systemTablesImageIndex = -1;
    /// <summary>
    /// ImageIndex for system tables node.
    /// </summary>
    [DefaultValue(-1)]
    public int SystemTablesImageIndex { get { return _systemTablesImageIndex; } set { SetSystemTablesImageIndex(value); } }
    private int _systemViewsImageIndex = -1;
    /// <summary>
    /// ImageIndex for system views node.
    /// </summary>
    [DefaultValue(-1)]
    public int SystemViewsImageIndex { get { return _systemViewsImageIndex; } set { SetSystemViewsImageIndex(value); } }
    private int _systemProceduresImageIndex = -1;
    /// <summary>
    /// ImageIndex for system procedures node.
    /// </summary>
    [DefaultValue(-1)]
    public int SystemProceduresImageIndex { get { return _systemProceduresImageIndex; } set { SetSystemProceduresImageIndex(value); } }
    private int _systemSynonymsImageIndex = -1;
    /// <summary>
    /// ImageIndex for system synonyms node.
    /// </summary>
    [DefaultValue(-1)]
    public int SystemSynonymsImageIndex { get { return _systemSynonymsImageIndex; } set { SetSystemSynonymsImageIndex(value); } }
    private int _tablesNodeImageIndex = -1;
    /// <summary>
    /// ImageIndex for tables node (parent of other nodes such user tables node and
    /// system tables node).
    /// </summary>
    [DefaultValue(-1)]
    public int TablesNodeImageIndex { get { return _tablesNodeImageIndex; } set { SetTablesNodeImageIndex(value); } }
    private int _databaseImageIndex = -1;
    /// <summary>
    /// ImageIndex for database node.
    /// </summary>
    [DefaultValue(-1)]
    public int DatabaseImageIndex { get { return _databaseImageIndex; } set { SetDatabaseImageIndex(value); } }
    private int _schemaImageIndex = -1;
    /// <summary>
    /// ImageIndex for schema node.
    /// </summary>
    [DefaultValue(-1)]
    public int SchemaImageIndex { get { return _schemaImageIndex; } set { SetSchemaImageIndex(value); } }
    private int _viewsNodeImageIndex = -1;
    /// <summary>
    /// ImageIndex for views node.
    /// </summary>
    [DefaultValue(-1)]
    public int ViewsNodeImageIndex { get { return _viewsNodeImageIndex; } set { SetViewsNodeImageIndex(value); } }
    private int _proceduresNodeImageIndex = -1;
    /// <summary>
    /// ImageIndex for procedures node.
    /// </summary>
    [DefaultValue(-1)]
    public int ProceduresNodeImageIndex { get { return _proceduresNodeImageIndex; } set { SetProceduresNodeImageIndex(value); } }
    private int _synonymsNodeImageIndex = -1;
    /// <summary>
    /// ImageIndex for synonyms node.
    /// </summary>
    [DefaultValue(-1)]
    public int SynonymsNodeImageIndex { get { return _synonymsNodeImageIndex; } set { SetSynonymsNodeImageIndex(value); } }
    /// <summary>
    /// The caption fields have no initialiser and start null; their setters use string inequality,
    /// which is ordinal and case-sensitive, so changing only the letter case still counts as a
    /// change.
    /// </summary>
    private string _tablesNodeText;
    /// <summary>
    /// User tables node text.
    /// </summary>
    [DefaultValue("")]
    [Description("Default is \"Tables\" or its localized counterpart.")]
    public string TablesNodeText { get { return _tablesNodeText; } set { SetTablesNodeText(value); } }
    private string _viewsNodeText;
    /// <summary>
    /// User views node text.
    /// </summary>
    [DefaultValue("")]
    [Description("Default is \"Views\" or its localized counterpart.")]
    public string ViewsNodeText { get { return _viewsNodeText; } set { SetViewsNodeText(value); } }
    private string _proceduresNodeText;
    /// <summary>
    /// User procedures node text.
    /// </summary>
    [DefaultValue("")]
    [Description("Default is \"Procedures\" or its localized counterpart.")]
    public string ProceduresNodeText { get { return _proceduresNodeText; } set { SetProceduresNodeText(value); } }
    private string _synonymsNodeText;
    /// <summary>
    /// User synonyms node text.
    /// </summary>
    [DefaultValue("")]
    [Description("Default is \"Synonyms\" or its localized counterpart.")]
    public string SynonymsNodeText { get { return _synonymsNodeText; } set { SetSynonymsNodeText(value); } }
    /// <summary>
    /// Starts at -1, documented as expanding all nodes; the setter stores any int without a range
    /// check.
    /// </summary>
    private int _defaultExpandLevel = -1;
    /// <summary>
    /// Level of tree nodes expanding. Default is -1 - expand all nodes.
    /// </summary>
    [DefaultValue(-1)]
    [Description("Level of tree nodes expanding. Default is -1 - expand all nodes.")]
    public int DefaultExpandLevel { get { return _defaultExpandLevel; } set { SetDefaultExpandLevel(value); } }
    /// <summary>
    /// Starts true; its setter compares through the property, which returns this same field.
    /// </summary>
    private bool _hideSingleDatabaseNode = true;
    /// <summary>
    /// Hides the database node if only one database is loaded.
    /// </summary>
    [DefaultValue(true)]
    [Description("Hides the database node if only one database is loaded.")]
    public bool HideSingleDatabaseNode { get { return _hideSingleDatabaseNode; } set { SetHideSingleDatabaseNode(value); } }
    /// <summary>
    /// In-place editing starts off and is switched by SetEnableEditing with the same change check
    /// as the other settings.
    /// </summary>
    private bool _enableEditing = false;
    /// <summary>
    /// Enable in-place editing of metadata object names.
    /// </summary>
    [DefaultValue(false)]
    [Description("Enable in-place editing of metadata object names.")]
    public bool EnableEditing { get { return _enableEditing; } set { SetEnableEditing(value); } }

    /// <summary>
    /// Passing null to the base gives this object no parent UpdatablePersistent; the only link to
    /// the owner is _queryBuilder, which DoUpdated and TreeWidth rely on.
    /// </summary>
    public MetadataTreeOptions(QueryBuilder queryBuilder): 
      base(null)
    {
      _queryBuilder = queryBuilder;
    }

    private void SetTreeVisible(bool value)
    {
      // Every Set method below follows the same rule: store and call NotifyUpdated only when the
      // new value differs, so re-setting an unchanged value, as Assign often does, sends no
      // notification.
      if (_treeVisible != value)
      {
        _treeVisible = value;
        NotifyUpdated();
      }
    }

    private void SetShowSystemTables(bool value)
    {
      if (_showSystemTables != value)
      {
        _showSystemTables = value;
        NotifyUpdated();
      }
    }

    private void SetShowSystemViews(bool value)
    {
      if (_showSystemViews != value)
      {
        _showSystemViews = value;
        NotifyUpdated();
      }
    }

    private void SetShowSystemProcedures(bool value)
    {
      if (_showSystemProcedures != value)
      {
        _showSystemProcedures = value;
        NotifyUpdated();
      }
    }

    private void SetShowSystemSynonyms(bool value)
    {
      if (_showSystemSynonyms != value)
      {
        _showSystemSynonyms = value;
        NotifyUpdated();
      }
    }

    private void SetShowUserTables(bool value)
    {
      if (_showUserTables != value)
      {
        _showUserTables = value;
        NotifyUpdated();
      }
    }

    private void SetShowUserViews(bool value)
    {
      if (_showUserViews != value)
      {
        _showUserViews = value;
        NotifyUpdated();
      }
    }

    private void SetShowUserProcedures(bool value)
    {
      if (_showUserProcedures != value)
      {
        _showUserProcedures = value;
        NotifyUpdated();
      }
    }

    private void SetShowUserSynonyms(bool value)
    {
      if (_showUserSynonyms != value)
      {
        _showUserSynonyms = value;
        NotifyUpdated();
      }
    }

    /// <summary>
    /// The enum is compared by value, so switching away from DatabaseSchema and back again notifies
    /// twice.
    /// </summary>
    private void SetGroupingType(ObjectsGroupingType value)
    {
      if (_groupingType != value)
      {
        _groupingType = value;
        NotifyUpdated();
      }
    }

    private void SetSortingType(ObjectsSortingType value)
    {
      if (_sortingType != value)
      {
        _sortingType = value;
        NotifyUpdated();
      }
    }

    /// <summary>
    /// ImageList is compared by reference, so assigning a different ImageList object holding the
    /// same images still counts as a change, while changing images inside the current list does not
    /// pass through this setter at all.
    /// </summary>
    private void SetImageList(ImageList value)
    {
      if (_imageList != value)
      {
        _imageList = value;
        NotifyUpdated();
      }
    }

    /// <summary>
    /// The image index setters differ only in the field they write; each compares the int and
    /// notifies once per actual change, for example -1 to 3 notifies and 3 to 3 does not.
    /// </summary>
    private void SetUserProceduresImageIndex(int value)
    {
      if (_userProceduresImageIndex != value)
      {
        _userProceduresImageIndex = value;
        NotifyUpdated();
      }
    }

    private void SetUserSynonymsImageIndex(int value)
    {
      if (_userSynonymsImageIndex != value)
      {
        _userSynonymsImageIndex = value;
        NotifyUpdated();
      }
    }

    private void SetUserTablesImageIndex(int value)
    {
      if (_userTablesImageIndex != value)
      {
        _userTablesImageIndex = value;
        NotifyUpdated();
      }
    }

    private void SetUserViewsImageIndex(int value)
    {
      if (_userViewsImageIndex != value)
      {
        _userViewsImageIndex = value;
        NotifyUpdated();
      }
    }

    private void SetSystemProceduresImageIndex(int value)
    {
      if (_systemProceduresImageIndex != value)
      {
        _systemProceduresImageIndex = value;
        NotifyUpdated();
      }
    }

    private void SetSystemSynonymsImageIndex(int value)
    {
      if (_systemSynonymsImageIndex != value)
      {
        _systemSynonymsImageIndex = value;
        NotifyUpdated();
      }
    }

    private void SetSystemTablesImageIndex(int value)
    {
      if (_systemTablesImageIndex != value)
      {
        _systemTablesImageIndex = value;
        NotifyUpdated();
      }
    }

    private void SetSystemViewsImageIndex(int value)
    {
      if (_systemViewsImageIndex != value)
      {
        _systemViewsImageIndex = value;
        NotifyUpdated();
      }
    }

    /// <summary>
    /// The database and schema image indexes apply to the grouping nodes rather than to object
    /// nodes, but they follow the same store-and-notify rule.
    /// </summary>
    private void SetDatabaseImageIndex(int value)
    {
      if (_databaseImageIndex != value)
      {
        _databaseImageIndex = value;
        NotifyUpdated();
      }
    }

    private void SetSchemaImageIndex(int value)
    {
      if (_schemaImageIndex != value)
      {
        _schemaImageIndex = value;
        NotifyUpdated();
      }
    }

    private void SetTablesNodeImageIndex(int value)
    {
      if (_tablesNodeImageIndex != value)
      {
        _tablesNodeImageIndex = value;
        NotifyUpdated();
      }
    }

    private void SetProceduresNodeImageIndex(int value)
    {
      if (_proceduresNodeImageIndex != value)
      {
        _proceduresNodeImageIndex = value;
        NotifyUpdated();
      }
    }

    private void SetSynonymsNodeImageIndex(int value)
    {
      if (_synonymsNodeImageIndex != value)
      {
        _synonymsNodeImageIndex = value;
        NotifyUpdated();
      }
    }

    private void SetViewsNodeImageIndex(int value)
    {
      if (_viewsNodeImageIndex != value)
      {
        _viewsNodeImageIndex = value;
        NotifyUpdated();
      }
    }

    /// <summary>
    /// The base update handling runs first; the owner's controls are then refreshed through
    /// DoUpdateControlParams, but only when an owner exists and ControlsCreated is true, so changes
    /// made before the controls exist refresh nothing at that point.
    /// </summary>
    protected override void DoUpdated()
    {
      base.DoUpdated();
      if (QueryBuilder != null && QueryBuilder.ControlsCreated)
        QueryBuilder.DoUpdateControlParams();
    }

    /// <summary>
    /// Unlike LinkOptions, this Assign opens the BeginUpdate/EndUpdate bracket only for a
    /// MetadataTreeOptions source; any other source goes straight to the base Assign with no
    /// bracket.
    /// </summary>
    public override void Assign(object source)
    {
      if (source is MetadataTreeOptions)
      {
        BeginUpdate();
        try
        {
          // Each setting is copied through its public setter, so every value that differs from the
          // current one calls NotifyUpdated while the bracket is open.
          TreeVisible = ((MetadataTreeOptions)source).TreeVisible;
          ShowUserTables = ((MetadataTreeOptions)source).ShowUserTables;
          ShowUserViews = ((MetadataTreeOptions)source).ShowUserViews;
          ShowUserProcedures = ((MetadataTreeOptions)source).ShowUserProcedures;
          ShowUserSynonyms = ((MetadataTreeOptions)source).ShowUserSynonyms;
          ShowSystemTables = ((MetadataTreeOptions)source).ShowSystemTables;
          ShowSystemViews = ((MetadataTreeOptions)source).ShowSystemViews;
          ShowSystemProcedures = ((MetadataTreeOptions)source).ShowSystemProcedures;
          ShowSystemSynonyms = ((MetadataTreeOptions)source).ShowSystemSynonyms;
          GroupingType = ((MetadataTreeOptions)source).GroupingType;
          SortingType = ((MetadataTreeOptions)source).SortingType;
          // The ImageList is copied as a reference, so after Assign both option objects point to
          // the same ImageList instance.
          ImageList = ((MetadataTreeOptions)source).ImageList;
          DatabaseImageIndex = ((MetadataTreeOptions)source).DatabaseImageIndex;
          SchemaImageIndex = ((MetadataTreeOptions)source).SchemaImageIndex;
          TablesNodeImageIndex = ((MetadataTreeOptions)source).TablesNodeImageIndex;
          ViewsNodeImageIndex = ((MetadataTreeOptions)source).ViewsNodeImageIndex;
          ProceduresNodeImageIndex = ((MetadataTreeOptions)source).ProceduresNodeImageIndex;
          SynonymsNodeImageIndex = ((MetadataTreeOptions)source).SynonymsNodeImageIndex;
          UserTablesImageIndex = ((MetadataTreeOptions)source).UserTablesImageIndex;
          UserViewsImageIndex = ((MetadataTreeOptions)source).UserViewsImageIndex;
          UserProceduresImageIndex = ((MetadataTreeOptions)source).UserProceduresImageIndex;
          UserSynonymsImageIndex = ((MetadataTreeOptions)source).UserSynonymsImageIndex;
          SystemTablesImageIndex = ((MetadataTreeOptions)source).SystemTablesImageIndex;
          SystemViewsImageIndex = ((MetadataTreeOptions)source).SystemViewsImageIndex;
          SystemProceduresImageIndex = ((MetadataTreeOptions)source).SystemProceduresImageIndex;
          SystemSynonymsImageIndex = ((MetadataTreeOptions)source).SystemSynonymsImageIndex;
          TablesNodeText = ((MetadataTreeOptions)source).TablesNodeText;
          ViewsNodeText = ((MetadataTreeOptions)source).ViewsNodeText;
          ProceduresNodeText = ((MetadataTreeOptions)source).ProceduresNodeText;
          SynonymsNodeText = ((MetadataTreeOptions)source).SynonymsNodeText;
          DefaultExpandLevel = ((MetadataTreeOptions)source).DefaultExpandLevel;
          EnableEditing = ((MetadataTreeOptions)source).EnableEditing;
          HideSingleDatabaseNode = ((MetadataTreeOptions)source).HideSingleDatabaseNode;
        }
        finally
        {
          // Running EndUpdate in finally closes the bracket even if one of the setters above
          // throws partway through the copy.
          EndUpdate();
        }
      }
      else
        base.Assign(source);
    }

    /// <summary>
    /// The width is not stored here; it is whatever the owner's _metadataPanel currently has, so
    /// reading it with a null QueryBuilder fails.
    /// </summary>
    private int GetTreeWidth()
    {
      return QueryBuilder._metadataPanel.Width;
    }

    private void SetTreeWidth(int value)
    {
      // The panel width is written directly with no change check and no NotifyUpdated call; for
      // example, setting 200 resizes the panel at once without passing through DoUpdated.
      QueryBuilder._metadataPanel.Width = value;
    }

    private void SetTablesNodeText(string value)
    {
      // String inequality is ordinal, so null, an empty string and "Tables" are three different
      // values here, and changing null to empty still notifies.
      if (_tablesNodeText != value)
      {
        _tablesNodeText = value;
        NotifyUpdated();
      }
    }

    private void SetViewsNodeText(string value)
    {
      if (_viewsNodeText != value)
      {
        _viewsNodeText = value;
        NotifyUpdated();
      }
    }

    private void SetProceduresNodeText(string value)
    {
      if (_proceduresNodeText != value)
      {
        _proceduresNodeText = value;
        NotifyUpdated();
      }
    }

    private void SetSynonymsNodeText(string value)
    {
      if (_synonymsNodeText != value)
      {
        _synonymsNodeText = value;
        NotifyUpdated();
      }
    }

    /// <summary>
    /// No range check: 0, -1 or -5 are all stored, and only -1 has a documented meaning.
    /// </summary>
    private void SetDefaultExpandLevel(int value)
    {
      if (_defaultExpandLevel != value)
      {
        _defaultExpandLevel = value;
        NotifyUpdated();
      }
    }

    /// <summary>
    /// Same rule as the other setters: the flag is stored and NotifyUpdated is called only when it
    /// actually flips.
    /// </summary>
    private void SetEnableEditing(bool value)
    {
      if (_enableEditing != value)
      {
        _enableEditing = value;
        NotifyUpdated();
      }
    }
    
    /// <summary>
    /// This setter reads the old value through the HideSingleDatabaseNode property, which returns
    /// _hideSingleDatabaseNode, so it behaves like the field-based comparisons elsewhere.
    /// </summary>
    private void SetHideSingleDatabaseNode(bool value)
    {
      if (HideSingleDatabaseNode != value)
      {
        _hideSingleDatabaseNode = value;
        NotifyUpdated();
      }
    }
  }
}
