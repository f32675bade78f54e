/*
 * Keeps the options of the metadata tree shown by one QueryBuilder. These cover tree visibility,
 * which user and system object groups are listed, grouping and sorting, an image index for each
 * node kind, group node captions, the default expand level and whether a lone database node is
 * hidden. Stored options live in private fields that change only through private setters; each
 * setter skips an equal value and otherwise calls NotifyUpdated, after which DoUpdated asks the
 * owner to refresh its control parameters once its controls exist. TreeWidth has no field of its
 * own and works on the owner's metadata panel directly. Assign copies another instance's options
 * inside a BeginUpdate/EndUpdate bracket.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Windows.Forms;

    /// <summary>
    /// Defaults come from assignments in the constructor rather than field initializers. Each
    /// DefaultValue attribute below must therefore be kept equal to the value the constructor
    /// assigns, or the designer will treat the wrong value as the default.
    /// </summary>
    public class MetadataTreeOptions : UpdatablePersistent
    {
        #region Properties

        #region BEHAVIOR

        /// <summary>
        /// Owner back-reference. GetTreeWidth and SetTreeWidth dereference it and its panel without
        /// a check, while DoUpdated tests it for null first.
        /// </summary>
        private QueryBuilder fQueryBuilder;
        /// <summary>
        /// fTreeVisible starts true and fEnableEditing starts false in the constructor, matching
        /// their DefaultValue attributes.
        /// </summary>
        private bool fTreeVisible;
        private bool fEnableEditing;

        [Browsable(false)]
        public QueryBuilder QueryBuilder
        {
            get
            {
                return fQueryBuilder;
            }
        }

        [DefaultValue(true)]
        public bool TreeVisible
        {
            get
            {
                return fTreeVisible;
            }
            set
            {
                this.SetTreeVisible(value);
            }
        }

        /// <summary>
        /// No backing field: the value is whatever width the owner's fMetadataSpacePanel has at the
        /// moment. Setting it changes the panel directly, with no equality guard and no
        /// NotifyUpdated. Both directions need the owner and its panel to exist. DefaultValue(150)
        /// is only what the designer compares against; this class never assigns 150 itself.
        /// </summary>
        [DefaultValue(150)]
        public int TreeWidth
        {
            get
            {
                return this.GetTreeWidth();
            }
            set
            {
                this.SetTreeWidth(value);
            }
        }

        #region GROUPS

        /// <summary>
        /// Visibility switches for eight object groups. The four user groups start true and the
        /// four system groups start false in the constructor, matching their DefaultValue
        /// attributes.
        /// </summary>
        private bool fShowUserTables;
        private bool fShowUserViews;
        private bool fShowUserProcedures;
        private bool fShowUserSynonyms;
        private bool fShowSystemTables;
        private bool fShowSystemViews;
        private bool fShowSystemProcedures;
        private bool fShowSystemSynonyms;

        [DefaultValue(true)]
        public bool ShowUserTables
        {
            get
            {
                return fShowUserTables;
            }
            set
            {
                this.SetShowUserTables(value);
            }
        }

        [DefaultValue(true)]
        public bool ShowUserViews
        {
            get
            {
                return fShowUserViews;
            }
            set
            {
                this.SetShowUserViews(value);
            }
        }

        [DefaultValue(true)]
        public bool ShowUserProcedures
        {
            get
            {
                return fShowUserProcedures;
            }
            set
            {
                this.SetShowUserProcedures(value);
            }
        }

        [DefaultValue(true)]
        public bool ShowUserSynonyms
        {
            get
            {
                return fShowUserSynonyms;
            }
            set
            {
                this.SetShowUserSynonyms(value);
            }
        }

        [DefaultValue(false)]
        public bool ShowSystemTables
        {
            get
            {
                return fShowSystemTables;
            }
            set
            {
                this.SetShowSystemTables(value);
            }
        }

        [DefaultValue(false)]
        public bool ShowSystemViews
        {
            get
            {
                return fShowSystemViews;
            }
            set
            {
                this.SetShowSystemViews(value);
            }
        }

        [DefaultValue(false)]
        public bool ShowSystemProcedures
        {
            get
            {
                return fShowSystemProcedures;
            }
            set
            {
                this.SetShowSystemProcedures(value);
            }
        }

        [DefaultValue(false)]
        public bool ShowSystemSynonyms
        {
            get
            {
                return fShowSystemSynonyms;
            }
            set
            {
                this.SetShowSystemSynonyms(value);
            }
        }

        #endregion

        #region ORDERING

        /// <summary>
        /// Initialized in the constructor to DatabaseSchema and Name, the values named in the
        /// DefaultValue attributes. A change only notifies.
        /// </summary>
        private ObjectsGroupingType fGroupingType;
        private ObjectsSortingType fSortingType;

        [Description("Metadata objects grouping.")]
        [DefaultValue(ObjectsGroupingType.DatabaseSchema)]
        public ObjectsGroupingType GroupingType
        {
            get
            {
                return fGroupingType;
            }
            set
            {
                this.SetGroupingType(value);
            }
        }

        [DefaultValue(ObjectsSortingType.Name)]
        [Description("Metadata objects sorting.")]
        public ObjectsSortingType SortingType
        {
            get
            {
                return fSortingType;
            }
            set
            {
                this.SetSortingType(value);
            }
        }

        #endregion

        [Description("Enable in-place editing metadata object names.")]
        [DefaultValue(false)]
        public bool EnableEditing
        {
            get
            {
                return fEnableEditing;
            }
            set
            {
                this.SetEnableEditing(value);
            }
        }

        #endregion

        #region APPEARANCE

        #region IMAGES

        /// <summary>
        /// The ImageList is held by reference, and the index fields below refer into it. Every
        /// index starts at -1 in the constructor, matching its DefaultValue(-1).
        /// </summary>
        private ImageList fImageList;
        private int fUserTablesImageIndex;
        private int fUserViewsImageIndex;
        private int fUserProceduresImageIndex;
        private int fUserSynonymsImageIndex;
        private int fSystemTablesImageIndex;
        private int fSystemViewsImageIndex;
        private int fSystemProceduresImageIndex;
        private int fSystemSynonymsImageIndex;
        private int fTablesNodeImageIndex;
        private int fDatabaseImageIndex;
        private int fSchemaImageIndex;
        private int fViewsNodeImageIndex;
        private int fProceduresNodeImageIndex;
        private int fSynonymsNodeImageIndex;

        public ImageList ImageList
        {
            get
            {
                return fImageList;
            }
            set
            {
                this.SetImageList(value);
            }
        }

        [DefaultValue(-1)]
        public int DatabaseImageIndex
        {
            get
            {
                return fDatabaseImageIndex;
            }
            set
            {
                this.SetDatabaseImageIndex(value);
            }
        }

        [DefaultValue(-1)]
        public int SchemaImageIndex
        {
            get
            {
                return fSchemaImageIndex;
            }
            set
            {
                this.SetSchemaImageIndex(value);
            }
        }

        [DefaultValue(-1)]
        public int TablesNodeImageIndex
        {
            get
            {
                return fTablesNodeImageIndex;
            }
            set
            {
                this.SetTablesNodeImageIndex(value);
            }
        }

        [DefaultValue(-1)]
        public int ViewsNodeImageIndex
        {
            get
            {
                return fViewsNodeImageIndex;
            }
            set
            {
                this.SetViewsNodeImageIndex(value);
            }
        }

        [DefaultValue(-1)]
        public int ProceduresNodeImageIndex
        {
            get
            {
                return fProceduresNodeImageIndex;
            }
            set
            {
                this.SetProceduresNodeImageIndex(value);
            }
        }

        [DefaultValue(-1)]
        public int SynonymsNodeImageIndex
        {
            get
            {
                return fSynonymsNodeImageIndex;
            }
            set
            {
                this.SetSynonymsNodeImageIndex(value);
            }
        }

        [DefaultValue(-1)]
        public int UserTablesImageIndex
        {
            get
            {
                return fUserTablesImageIndex;
            }
            set
            {
                this.SetUserTablesImageIndex(value);
            }
        }

        [DefaultValue(-1)]
        public int UserViewsImageIndex
        {
            get
            {
                return fUserViewsImageIndex;
            }
            set
            {
                this.SetUserViewsImageIndex(value);
            }
        }

        [DefaultValue(-1)]
        public int UserProceduresImageIndex
        {
            get
            {
                return fUserProceduresImageIndex;
            }
            set
            {
                this.SetUserProceduresImageIndex(value);
            }
        }

        [DefaultValue(-1)]
        public int UserSynonymsImageIndex
        {
            get
            {
                return fUserSynonymsImageIndex;
            }
            set
            {
                this.SetUserSynonymsImageIndex(value);
            }
        }

        [DefaultValue(-1)]
        public int SystemTablesImageIndex
        {
            get
            {
                return fSystemTablesImageIndex;
            }
            set
            {
                this.SetSystemTablesImageIndex(value);
            }
        }

        [DefaultValue(-1)]
        public int SystemViewsImageIndex
        {
            get
            {
                return fSystemViewsImageIndex;
            }
            set
            {
                this.SetSystemViewsImageIndex(value);
            }
        }

        [DefaultValue(-1)]
        public int SystemProceduresImageIndex
        {
            get
            {
                return fSystemProceduresImageIndex;
            }
            set
            {
                this.SetSystemProceduresImageIndex(value);
            }
        }

        [DefaultValue(-1)]
        public int SystemSynonymsImageIndex
        {
            get
            {
                return fSystemSynonymsImageIndex;
            }
            set
            {
                this.SetSystemSynonymsImageIndex(value);
            }
        }

        #endregion

        #region TREE NODES

        /// <summary>
        /// Captions for the four group nodes. Their setters compare with string !=, which tests
        /// content, so assigning an equal string with different identity does not notify.
        /// </summary>
        private string fTablesNodeText;
        private string fViewsNodeText;
        private string fProceduresNodeText;
        private string fSynonymsNodeText;
        /// <summary>
        /// Set by the constructor to -1 and true respectively, the values their DefaultValue
        /// attributes name.
        /// </summary>
        private int fDefaultExpandLevel;
        private bool fHideSingleDatabaseNode;

        [Description("Default is \"Tables\" or its localized counterpart.")]
        [DefaultValue("")]
        public string TablesNodeText
        {
            get
            {
                return fTablesNodeText;
            }
            set
            {
                this.SetTablesNodeText(value);
            }
        }

        [DefaultValue("")]
        [Description("Default is \"Views\" or its localized counterpart.")]
        public string ViewsNodeText
        {
            get
            {
                return fViewsNodeText;
            }
            set
            {
                this.SetViewsNodeText(value);
            }
        }

        [DefaultValue("")]
        [Description("Default is \"Procedures\" or its localized counterpart.")]
        public string ProceduresNodeText
        {
            get
            {
                return fProceduresNodeText;
            }
            set
            {
                this.SetProceduresNodeText(value);
            }
        }

        [DefaultValue("")]
        [Description("Default is \"Synonyms\" or its localized counterpart.")]
        public string SynonymsNodeText
        {
            get
            {
                return fSynonymsNodeText;
            }
            set
            {
                this.SetSynonymsNodeText(value);
            }
        }

        [DefaultValue(-1)]
        [Description("Level of tree nodes expanding. Default is -1 - expand all nodes.")]
        public int DefaultExpandLevel
        {
            get
            {
                return fDefaultExpandLevel;
            }
            set
            {
                this.SetDefaultExpandLevel(value);
            }
        }

        [Description("Hides the database node if only one database is loaded.")]
        [DefaultValue(true)]
        public bool HideSingleDatabaseNode
        {
            get
            {
                return fHideSingleDatabaseNode;
            }
            set
            {
                this.SetHideSingleDatabaseNode(value);
            }
        }

        #endregion

        #endregion

        #endregion


        #region Constructor

        /// <summary>
        /// Stores the owner and gives each stored option its default. TreeWidth is not set here
        /// because it belongs to the owner's panel, and ImageList is left unassigned.
        /// </summary>
        public MetadataTreeOptions(QueryBuilder queryBuilder) : base(null)
        {
            fQueryBuilder = queryBuilder;

            #region BEHAVIOR

            // Assigned directly to the fields rather than through the setters, so construction
            // raises no NotifyUpdated.
            fTreeVisible = true;
            fEnableEditing = false;

            #region GROUPS

            // User groups visible, system groups hidden: four true and four false, in the same
            // order as the fields are declared.
            fShowUserTables = true;
            fShowUserViews = true;
            fShowUserProcedures = true;
            fShowUserSynonyms = true;
            fShowSystemTables = false;
            fShowSystemViews = false;
            fShowSystemProcedures = false;
            fShowSystemSynonyms = false;

            #endregion

            #region ORDERING

            // Grouping by database and schema, and sorting by name, are the starting order.
            fGroupingType = ObjectsGroupingType.DatabaseSchema;
            fSortingType = ObjectsSortingType.Name;

            #endregion

            #endregion

            #region APPEARANCE

            #region IMAGES

            // All fourteen image indices start at -1, the value each DefaultValue(-1) attribute
            // advertises.
            fDatabaseImageIndex = -1;
            fSchemaImageIndex = -1;
            fTablesNodeImageIndex = -1;
            fViewsNodeImageIndex = -1;
            fProceduresNodeImageIndex = -1;
            fSynonymsNodeImageIndex = -1;
            fUserTablesImageIndex = -1;
            fUserViewsImageIndex = -1;
            fUserProceduresImageIndex = -1;
            fUserSynonymsImageIndex = -1;
            fSystemTablesImageIndex = -1;
            fSystemViewsImageIndex = -1;
            fSystemProceduresImageIndex = -1;
            fSystemSynonymsImageIndex = -1;

            #endregion

            #region TREE NODES

            // -1 here is the value the DefaultExpandLevel description calls expand-all.
            fDefaultExpandLevel = -1;
            fHideSingleDatabaseNode = true;

            #endregion

            #endregion
        }

        #endregion


        #region Setters

        #region BEHAVIOR

        /// <summary>
        /// This setter shows the pattern every setter in this class follows: compare with the
        /// stored value first, so an unchanged value sends nothing. Example: setting TreeVisible to
        /// true on a new instance does nothing; setting false stores false and calls NotifyUpdated
        /// once. None of these setters touch a control directly.
        /// </summary>
        private void SetTreeVisible(bool value)
        {
            if (fTreeVisible != value)
            {
                fTreeVisible = value;
                NotifyUpdated();
            }
        }

        #region GROUPS

        /// <summary>
        /// System groups start hidden. Turning one on stores true and notifies once, and turning it
        /// on again is stopped by the guard.
        /// </summary>
        private void SetShowSystemTables(bool value)
        {
            if (fShowSystemTables != value)
            {
                fShowSystemTables = value;
                NotifyUpdated();
            }
        }

        private void SetShowSystemViews(bool value)
        {
            if (fShowSystemViews != value)
            {
                fShowSystemViews = value;
                NotifyUpdated();
            }
        }

        /// <summary>
        /// Procedures and synonyms use the same guard as tables and views; each group flag notifies
        /// independently, so changing two flags sends two notifications unless the base batches
        /// them.
        /// </summary>
        private void SetShowSystemProcedures(bool value)
        {
            if (fShowSystemProcedures != value)
            {
                fShowSystemProcedures = value;
                NotifyUpdated();
            }
        }

        private void SetShowSystemSynonyms(bool value)
        {
            if (fShowSystemSynonyms != value)
            {
                fShowSystemSynonyms = value;
                NotifyUpdated();
            }
        }

        /// <summary>
        /// User groups mirror the system ones but start true, so on a new instance only an
        /// assignment of false changes anything.
        /// </summary>
        private void SetShowUserTables(bool value)
        {
            if (fShowUserTables != value)
            {
                fShowUserTables = value;
                NotifyUpdated();
            }
        }

        private void SetShowUserViews(bool value)
        {
            if (fShowUserViews != value)
            {
                fShowUserViews = value;
                NotifyUpdated();
            }
        }

        /// <summary>
        /// Example: ShowUserProcedures = false stores false and notifies; a second false is
        /// ignored.
        /// </summary>
        private void SetShowUserProcedures(bool value)
        {
            if (fShowUserProcedures != value)
            {
                fShowUserProcedures = value;
                NotifyUpdated();
            }
        }

        private void SetShowUserSynonyms(bool value)
        {
            if (fShowUserSynonyms != value)
            {
                fShowUserSynonyms = value;
                NotifyUpdated();
            }
        }

        #endregion

        #region ORDERING

        /// <summary>
        /// Enum values are compared by value. A numeric value cast to ObjectsGroupingType that
        /// names no member is stored like any other differing value.
        /// </summary>
        private void SetGroupingType(ObjectsGroupingType value)
        {
            if (fGroupingType != value)
            {
                fGroupingType = value;
                NotifyUpdated();
            }
        }

        /// <summary>
        /// Same guard for sorting: assigning Name on a new instance does nothing, because Name is
        /// the starting value.
        /// </summary>
        private void SetSortingType(ObjectsSortingType value)
        {
            if (fSortingType != value)
            {
                fSortingType = value;
                NotifyUpdated();
            }
        }

        #endregion

        #endregion

        #region APPEARANCE

        #region IMAGES

        /// <summary>
        /// Compares references, so assigning the same ImageList again is a no-op. A different list,
        /// or null, is stored and notified; the image indices are not touched and then refer into
        /// the new list.
        /// </summary>
        private void SetImageList(ImageList value)
        {
            if (fImageList != value)
            {
                fImageList = value;
                NotifyUpdated();
            }
        }

        /// <summary>
        /// Image index setters accept any int, including -1 and numbers past the end of the
        /// ImageList; no bound against the list is applied here.
        /// </summary>
        private void SetUserProceduresImageIndex(int value)
        {
            if (fUserProceduresImageIndex != value)
            {
                fUserProceduresImageIndex = value;
                NotifyUpdated();
            }
        }

        private void SetUserSynonymsImageIndex(int Value)
        {
            if (fUserSynonymsImageIndex != Value)
            {
                fUserSynonymsImageIndex = Value;
                NotifyUpdated();
            }
        }

        /// <summary>
        /// Example: UserTablesImageIndex goes from -1 to 3, storing 3 and notifying once; setting 3
        /// again is ignored.
        /// </summary>
        private void SetUserTablesImageIndex(int Value)
        {
            if (fUserTablesImageIndex != Value)
            {
                fUserTablesImageIndex = Value;
                NotifyUpdated();
            }
        }

        private void SetUserViewsImageIndex(int Value)
        {
            if (fUserViewsImageIndex != Value)
            {
                fUserViewsImageIndex = Value;
                NotifyUpdated();
            }
        }

        /// <summary>
        /// System object indices are separate from the user ones, so a system table and a user
        /// table can show different images.
        /// </summary>
        private void SetSystemProceduresImageIndex(int Value)
        {
            if (fSystemProceduresImageIndex != Value)
            {
                fSystemProceduresImageIndex = Value;
                NotifyUpdated();
            }
        }

        private void SetSystemSynonymsImageIndex(int Value)
        {
            if (fSystemSynonymsImageIndex != Value)
            {
                fSystemSynonymsImageIndex = Value;
                NotifyUpdated();
            }
        }

        private void SetSystemTablesImageIndex(int Value)
        {
            if (fSystemTablesImageIndex != Value)
            {
                fSystemTablesImageIndex = Value;
                NotifyUpdated();
            }
        }

        private void SetSystemViewsImageIndex(int Value)
        {
            if (fSystemViewsImageIndex != Value)
            {
                fSystemViewsImageIndex = Value;
                NotifyUpdated();
            }
        }

        /// <summary>
        /// Database and schema indices follow the same guard. Changing DatabaseImageIndex from -1
        /// to 0 stores 0 and calls NotifyUpdated once.
        /// </summary>
        private void SetDatabaseImageIndex(int Value)
        {
            if (fDatabaseImageIndex != Value)
            {
                fDatabaseImageIndex = Value;
                NotifyUpdated();
            }
        }

        private void SetSchemaImageIndex(int Value)
        {
            if (fSchemaImageIndex != Value)
            {
                fSchemaImageIndex = Value;
                NotifyUpdated();
            }
        }

        /// <summary>
        /// Indices for the group nodes themselves (tables, views, procedures, synonyms), kept apart
        /// from the indices of the objects listed under those nodes.
        /// </summary>
        private void SetTablesNodeImageIndex(int Value)
        {
            if (fTablesNodeImageIndex != Value)
            {
                fTablesNodeImageIndex = Value;
                NotifyUpdated();
            }
        }

        private void SetProceduresNodeImageIndex(int Value)
        {
            if (fProceduresNodeImageIndex != Value)
            {
                fProceduresNodeImageIndex = Value;
                NotifyUpdated();
            }
        }

        private void SetSynonymsNodeImageIndex(int Value)
        {
            if (fSynonymsNodeImageIndex != Value)
            {
                fSynonymsNodeImageIndex = Value;
                NotifyUpdated();
            }
        }

        private void SetViewsNodeImageIndex(int Value)
        {
            if (fViewsNodeImageIndex != Value)
            {
                fViewsNodeImageIndex = Value;
                NotifyUpdated();
            }
        }

        #endregion

        /// <summary>
        /// Runs the base behavior, then asks the owner to refresh its control parameters. This
        /// happens only when an owner is set and its controls exist, so option changes made earlier
        /// are just stored.
        /// </summary>
        protected override void DoUpdated()
        {
            base.DoUpdated();
            if (QueryBuilder != null && QueryBuilder.ControlsCreated)
                QueryBuilder.DoUpdateControlParams();
        }

        /// <summary>
        /// Copies every stored option from another MetadataTreeOptions. Any other source is handed
        /// to the base Assign.
        /// </summary>
        public override void Assign(object ASource)
        {
            // The type test admits MetadataTreeOptions and its subclasses; any other type, or
            // null, falls to base.Assign.
            if (ASource is MetadataTreeOptions)
            {
                // BeginUpdate here pairs with EndUpdate in the finally block, so the bracket is
                // closed even if a setter throws partway through the copy.
                this.BeginUpdate();
                try
                {
                    // Copies go through the public setters, so each property still passes its
                    // equality guard; only values that differ from the source call NotifyUpdated.
                    TreeVisible = ((MetadataTreeOptions) ASource).TreeVisible;
                    ShowUserTables = ((MetadataTreeOptions) ASource).ShowUserTables;
                    ShowUserViews = ((MetadataTreeOptions) ASource).ShowUserViews;
                    ShowUserProcedures = ((MetadataTreeOptions) ASource).ShowUserProcedures;
                    ShowUserSynonyms = ((MetadataTreeOptions) ASource).ShowUserSynonyms;
                    ShowSystemTables = ((MetadataTreeOptions) ASource).ShowSystemTables;
                    ShowSystemViews = ((MetadataTreeOptions) ASource).ShowSystemViews;
                    ShowSystemProcedures = ((MetadataTreeOptions) ASource).ShowSystemProcedures;
                    ShowSystemSynonyms = ((MetadataTreeOptions) ASource).ShowSystemSynonyms;
                    // Grouping and sorting are copied after the group switches; nothing here
                    // depends on that order.
                    GroupingType = ((MetadataTreeOptions) ASource).GroupingType;
                    SortingType = ((MetadataTreeOptions) ASource).SortingType;
                    // Copies the reference, so source and target then share one ImageList
                    // instance.
                    ImageList = ((MetadataTreeOptions) ASource).ImageList;
                    DatabaseImageIndex = ((MetadataTreeOptions) ASource).DatabaseImageIndex;
                    SchemaImageIndex = ((MetadataTreeOptions) ASource).SchemaImageIndex;
                    TablesNodeImageIndex = ((MetadataTreeOptions) ASource).TablesNodeImageIndex;
                    ViewsNodeImageIndex = ((MetadataTreeOptions) ASource).ViewsNodeImageIndex;
                    ProceduresNodeImageIndex = ((MetadataTreeOptions) ASource).ProceduresNodeImageIndex;
                    SynonymsNodeImageIndex = ((MetadataTreeOptions) ASource).SynonymsNodeImageIndex;
                    UserTablesImageIndex = ((MetadataTreeOptions) ASource).UserTablesImageIndex;
                    UserViewsImageIndex = ((MetadataTreeOptions) ASource).UserViewsImageIndex;
                    UserProceduresImageIndex = ((MetadataTreeOptions) ASource).UserProceduresImageIndex;
                    UserSynonymsImageIndex = ((MetadataTreeOptions) ASource).UserSynonymsImageIndex;
                    SystemTablesImageIndex = ((MetadataTreeOptions) ASource).SystemTablesImageIndex;
                    SystemViewsImageIndex = ((MetadataTreeOptions) ASource).SystemViewsImageIndex;
                    SystemProceduresImageIndex = ((MetadataTreeOptions) ASource).SystemProceduresImageIndex;
                    SystemSynonymsImageIndex = ((MetadataTreeOptions) ASource).SystemSynonymsImageIndex;
                    // Captions are compared by content in their setters, so equal text copied from
                    // the source raises no notification.
                    TablesNodeText = ((MetadataTreeOptions) ASource).TablesNodeText;
                    ViewsNodeText = ((MetadataTreeOptions) ASource).ViewsNodeText;
                    ProceduresNodeText = ((MetadataTreeOptions) ASource).ProceduresNodeText;
                    SynonymsNodeText = ((MetadataTreeOptions) ASource).SynonymsNodeText;
                    DefaultExpandLevel = ((MetadataTreeOptions) ASource).DefaultExpandLevel;
                    EnableEditing = ((MetadataTreeOptions) ASource).EnableEditing;
                    // TreeWidth is not among the copied properties, so the target keeps the width
                    // of its own owner's panel.
                    HideSingleDatabaseNode = ((MetadataTreeOptions) ASource).HideSingleDatabaseNode;
                } finally
                {
                    this.EndUpdate();
                }
            }
            else
                base.Assign(ASource);
        }
        /// <summary>
        /// Reads the panel width live on each call. Nothing is cached, so a user resizing the panel
        /// is reflected at once.
        /// </summary>
        private int GetTreeWidth()
        {
            return fQueryBuilder.fMetadataSpacePanel.Width;
        }

        /// <summary>
        /// Writes the panel width directly. Assigning the current width still sets it, because
        /// there is no guard, and no NotifyUpdated follows.
        /// </summary>
        private void SetTreeWidth(int Value)
        {
            fQueryBuilder.fMetadataSpacePanel.Width = Value;
        }

        /// <summary>
        /// Under string !=, a null caption differs from any non-null caption, so clearing a caption
        /// to null stores null and notifies.
        /// </summary>
        private void SetTablesNodeText(string Value)
        {
            if (fTablesNodeText != Value)
            {
                fTablesNodeText = Value;
                NotifyUpdated();
            }
        }

        private void SetViewsNodeText(string Value)
        {
            if (fViewsNodeText != Value)
            {
                fViewsNodeText = Value;
                NotifyUpdated();
            }
        }

        private void SetProceduresNodeText(string Value)
        {
            if (fProceduresNodeText != Value)
            {
                fProceduresNodeText = Value;
                NotifyUpdated();
            }
        }

        /// <summary>
        /// Same content comparison for synonyms: "Synonyms" assigned twice notifies only the first
        /// time.
        /// </summary>
        private void SetSynonymsNodeText(string Value)
        {
            if (fSynonymsNodeText != Value)
            {
                fSynonymsNodeText = Value;
                NotifyUpdated();
            }
        }

        /// <summary>
        /// Any int is stored. The description names -1 as expand-all; no other value gets special
        /// handling here.
        /// </summary>
        private void SetDefaultExpandLevel(int Value)
        {
            if (fDefaultExpandLevel != Value)
            {
                fDefaultExpandLevel = Value;
                NotifyUpdated();
            }
        }

        /// <summary>
        /// Only the flag is stored and notified; in-place editing is not switched on any control
        /// from here.
        /// </summary>
        private void SetEnableEditing(bool value)
        {
            if (fEnableEditing != value)
            {
                fEnableEditing = value;
                NotifyUpdated();
            }
        }

        private void SetHideSingleDatabaseNode(bool value)
        {
            // Compares through the HideSingleDatabaseNode getter, which returns
            // fHideSingleDatabaseNode, so this matches the field comparison the other setters
            // make.
            if (HideSingleDatabaseNode != value)
            {
                fHideSingleDatabaseNode = value;
                this.NotifyUpdated();
            }
        }

        #endregion

        #endregion
    }
}
