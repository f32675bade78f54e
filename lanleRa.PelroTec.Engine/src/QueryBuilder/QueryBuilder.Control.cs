/*
 * Hosts a visual SELECT designer as a Windows Forms user control that owns the SQL context, the
 * metadata container and the root Query tree, and places a structure tree, a metadata tree and a
 * tab control around them. Text given to SQL or SyncSQL is sorted first: with sleep mode allowed,
 * non-SELECT text is kept as it is, while SELECT text is parsed into an AST and loaded into the
 * Query, either at once or through a window message the control posts to itself and handles in
 * WndProc. Any change to the query goes through FireSQLUpdated, which drops the cached result AST,
 * statistics and parameters; the SQL, Parameters and QueryStatistics getters rebuild them on
 * demand. BeginUpdate and EndUpdate keep a nesting counter and are always paired through
 * try/finally here. Layouts are saved and restored as XML holding the SQL plus what each subquery
 * writes, and the many On... methods pass notifications from child objects to the public events.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    #region QueryBuilder Class

    /// <summary>
    /// The control defers some work by posting numbered messages to its own window handle (loading
    /// parsed SQL, destroying queued controls, clearing after a refused wake-up). Those steps run
    /// only once the handle exists and the message loop reaches them, which is why IsHandleCreated
    /// and IsDisposing are checked before each post.
    /// </summary>
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(QueryBuilder), "Query_Builder.QueryBuilder.bmp")]
    public class QueryBuilder : DevExpress.XtraEditors.XtraUserControl
    {
        #region Declarations

        /// <summary>
        /// Shared context that is handed to the metadata container, statistics and parser; created
        /// in Initialize, disposed and set to null in Dispose.
        /// </summary>
        private BaseSQLContext _sqlContext = null;
        /// <summary>
        /// Root of the query tree; Initialize also makes it the first active subquery.
        /// </summary>
        private Query _query = null;
        /// <summary>
        /// Cached result AST; null means stale. GenerateResultQueryAST fills it and
        /// SetResultQueryASTInvalid disposes it, so readers should go through GetResultQueryAST
        /// instead of reading this field.
        /// </summary>
        private SQLSelectStatement _resultQueryAST = null;
        /// <summary>
        /// Parsed statement waiting to be loaded into the Query; SetSqlInternal consumes it and
        /// sets it back to null, and IsSQLLoading reports whether it is set.
        /// </summary>
        private SQLSelectStatement _pendingStatement = null;
        /// <summary>
        /// Parameter list rebuilt from the result AST by GenerateResultQueryAST and marked invalid
        /// whenever that AST is dropped.
        /// </summary>
        private ParameterList _parameters = null;
        /// <summary>
        /// Statistics rebuilt from the result AST; they are also marked invalid when the metadata
        /// container reports an update.
        /// </summary>
        private QueryStatistics _statistics = null;
        /// <summary>
        /// Guard that makes CreateControls and DestroyControls return early when the controls are
        /// already in the requested state.
        /// </summary>
        private bool _isControlsCreated = false;
        private SubQuery _activeSubquery = null;
        /// <summary>
        /// GetLayout and SetLayout walk this list by index, and every entry saves into and loads
        /// from the same SubQueries XML element.
        /// </summary>
        private readonly List<SubQuery> _subQueries = new List<SubQuery>();
        /// <summary>
        /// Nesting depth of BeginUpdate calls; IsUpdating is true while it is above zero.
        /// </summary>
        private int _updating = 0;
        /// <summary>
        /// Created only in visual mode, so the popup-menu helpers need the control to have been
        /// built with visual components.
        /// </summary>
        private ContextMenu _popupMenu = null;
        /// <summary>
        /// Built lazily by the first ShowAddObjectForm call and reused after that, so its
        /// subscription to the options' Updated event is made once.
        /// </summary>
        internal IAddObjectForm _addObjectForm = null;
        private bool _snapDiagramObjects = false;
        /// <summary>
        /// SetSnapSize keeps each side within 0 to 20; this starting value of 5 by 5 is also what
        /// ResetSnapSize restores.
        /// </summary>
        private Size _snapSize = new Size(5, 5);
        /// <summary>
        /// Static, so the setting is shared by every QueryBuilder instance in the process.
        /// </summary>
        private static bool _useDevExpressControls = false;

        /// <summary>
        /// This and the panels, trees and splitters below stay null when the control is built in
        /// non-visual mode.
        /// </summary>
        private ICustomTabControl _tabControl = null;
        private TabsAlignment _tabsAlignment;
        private TabAppearance _tabsAppearance = TabAppearance.Normal;

        private QueryStructureTreeOptions _queryStructureTreeOptions = null;
        private IQueryStructureTree _queryStructureTree = null;
        internal Panel _queryStructurePanel = null;
        private ICustomSplitter _leftSplitter = null;

        private MetadataTreeOptions _metadataTreeOptions = null;
        private IMetadataTree _metadataTree = null;
        internal Panel _metadataPanel = null;
        private ICustomSplitter _rightSplitter = null;

        private CriteriaListOptions _criteriaListOptions = null;
        private FieldListOptions _fieldListOptions = null;
        private LinkOptions _linkOptions = null;
        private AddObjectFormOptions _addObjectFormOptions = null;

        /// <summary>
        /// -1 is the value the MaxDiagramObjectHeight property treats as automatic height;
        /// SetMaxDiagramObjectHeight refreshes the controls only when the value really changes.
        /// </summary>
        private int _maxDiagramObjectHeight = -1;
        private bool _sortDiagramObjectFields = false;
        private bool _checkedFieldsCountInCaption = false;
        private Color _diagramObjectColor = SystemColors.Window;
        private Font _diagramObjectFont = DefaultFont;
        private Font _treeFont = DefaultFont;
        /// <summary>
        /// Link painter created only in visual mode; SetLinkPainterClassName and
        /// SetLinkPainterClass replace it with one built by the painter list.
        /// </summary>
        private LinkPainter _linkStyle = null;
        private MetadataFilter _metadataFilter = null;
        private MetadataContainer _metadataContainer = null;

        private bool _quoteAllIdentifiers = false;
        private ObjectPrefixSkippingEnum _objectPrefixSkipping;

        /// <summary>
        /// Set by Dispose and by Application.ThreadExit; checked before posting window messages and
        /// before the listener and tree updates in FireSQLUpdated.
        /// </summary>
        private bool _isDisposing = false;

        private bool _canReorderDatasources = true;

        private bool _parsingErrorOnUnknownObjects = false;

        private CustomExpressionBuilderColumns _useCustomExpressionBuilder;

        private bool _unionNavBarVisible = true;

        /// <summary>
        /// True while the control holds non-SELECT text; GetSQL then returns _sleepModeText instead
        /// of generating SQL from the query.
        /// </summary>
        private bool _sleepMode = false;

        /// <summary>
        /// When false, SetSQL and SetSyncSQL send every non-blank text to the parser, non-SELECT
        /// text included.
        /// </summary>
        private bool _allowSleepMode = true;

        private string _sleepModeText;

        /// <summary>
        /// Re-entrancy flag raised while sleep-mode text is stored or the query is cleared after a
        /// refused wake-up; while it is set, FireSQLUpdated neither raises QueryAwake nor leaves
        /// sleep mode.
        /// </summary>
        private bool _sleepModeSettingText = false;

        private bool _allowSelectTop = true;

        private bool _allowCommonTableExpressions = false;

        private string _mapDetails = string.Empty;

        private bool _flatBorders = false;

        private bool _distinguishJoinsFromWhereClause = true;

        /// <summary>
        /// Set to true at the start of SetSQL and SetSyncSQL.
        /// </summary>
        internal bool SQLChanging;

        /// <summary>
        /// FireSQLUpdated casts every element to BaseSQLBuilder and calls OnSQLUpdated on it, so
        /// only objects of that type can be added here.
        /// </summary>
        internal ArrayList _sqlListeners = new ArrayList();
        #endregion

        #region QueryBuilder Events

        /// <summary>
        /// When a handler is attached, ParseSQL reports SQLError through this event and returns
        /// null; without one the error is rethrown to the caller.
        /// </summary>
        public event SqlErrorEvenHandler SqlError;

        public event DiagramObjectAddingEventHandler DiagramObjectAdding;

        public event DiagramObjectAddedEventHandler DiagramObjectAdded;

        public event DiagramObjectDeletingEventHandler DiagramObjectDeleting;

        public event PopupMenuEventHandler ValidateContextMenu;

        /// <summary>
        /// This and the three events below are raised from
        /// MetadataContainer_GetMetadataObjectVisible with visible already true; a handler hides an
        /// object by setting it to false.
        /// </summary>
        public event FilterDatabaseObjectEventHandler FilterTable;

        public event FilterDatabaseObjectEventHandler FilterView;

        public event FilterDatabaseObjectEventHandler FilterProcedure;

        public event FilterDatabaseObjectEventHandler FilterSynonym;

        public event EventHandler ActiveSubQueryChanged;

        /// <summary>
        /// Raised on each real change of sleep mode, both entering and leaving, because
        /// SetSleepMode ignores calls that do not change the state.
        /// </summary>
        public event EventHandler SleepModeChanged;

        /// <summary>
        /// Raised by FireSQLUpdated while the control is sleeping; a handler that sets the ref flag
        /// keeps the stored text and makes the control clear the diagram edit.
        /// </summary>
        public event QueryAwakeEventHandler QueryAwake;

        public event CustomExpressionBuilderEventHandler CustomExpressionBuilder;

        public event CustomizeDatasourceFieldListEventHandler CustomizeDatasourceFieldList;

        public event FieldListDrawItemEventHandler FieldListDrawItem;

        public event CriteriaListControlInitializationEventHandler CriteriaListControlInitialization;

        public event LinkDeletingEventHandler LinkDeleting;

        public event LinkCreatedEventhandler LinkCreated;

        public event LinkCreatingEventhandler LinkDragOver;

        public event LinkCreatingEventhandler LinkCreating;

        public event BeforeDatasourceFieldDragEventHandler BeforeDatasourceFieldDrag;

        public event GridCellValueChangingEventHandler GridCellValueChanging;

        public event GridCellValueChangedEventHandler GridCellValueChanged;

        public event CustomizeDatasourceCaptionEventHandler CustomizeDatasourceCaption;

        public event BeforePropertiesDialogEventHandler BeforePropertiesDialog;

        public event AfterPropertiesDialogEventHandler AfterPropertiesDialog;

        public event DatasourceFieldAddingEventHandler DatasourceFieldAdding;

        public event DatasourceFieldAddedEventHandler DatasourceFieldAdded;

        public event DatasourceFieldRemovingEventHandler DatasourceFieldRemoving;

        public event DatasourceFieldRemovedEventHandler DatasourceFieldRemoved;

        /// <summary>
        /// Raised at the end of every FireSQLUpdated that is not refused and not running during
        /// disposal, after the caches are dropped and the listeners are told.
        /// </summary>
        public event EventHandler SQLUpdated;

        #endregion

        #region QueryBuilder Properties

        public bool IsDisposing
        {
            get { return _isDisposing; }
        }

        internal bool ControlsCreated
        {
            get { return _isControlsCreated; }
        }

        internal ContextMenu PopupMenu
        {
            get { return _popupMenu; }
        }

        /// <summary>
        /// Determines the language of the Query Builder static texts.
        /// </summary>
        [DefaultValue("Auto"), TypeConverter(typeof(LangTypeConverter))]
        public string Language
        {
            // Reading returns the localizer's current language; setting it also reloads the
            // query's texts and the structure tree through SetLanguage.
            get { return Helpers.Localizer.Language; }
            set { SetLanguage(value); }
        }

        /// <summary>
        /// TRUE - Query Builder will unable to retrieve a metadata from a database server.
        /// In this mode, metadata you may manually load using the LoadMetadata or LoadMetadataByMask methods.
        /// /// </summary>
        [DefaultValue(false), Description("In the offline mode the query builder will don't try to retrieve information from a database.")]
        public bool OfflineMode
        {
            get { return GetOfflineMode(); }
            set { SetOfflineMode(value); }
        }

        /// <summary>
        /// The BaseSyntaxProvider object that contains the description of a specific SQL dialect and related options.
        /// </summary>
        [Description("SQL dialect to use for query parsing.")]
        public BaseSyntaxProvider SyntaxProvider
        {
            get { return GetSyntaxProvider(); }
            set { SetSyntaxProvider(value); }
        }

        /// <summary>
        /// The BaseMetadataProvider object that is realizing the connection to an SQL database server
        /// and retrieving the database structure.
        /// </summary>
        [Description("Database connection provider.")]
        public BaseMetadataProvider MetadataProvider
        {
            get { return GetMetadataProvider(); }
            set { SetMetadataProvider(value); }
        }

        /// <summary>
        /// An internal filter object that is specifying a list of database objects to retrieve from a database server.
        /// </summary>
        [Description("Database object filter to use during the retrieving of database objects.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public MetadataFilter MetadataFilter
        {
            get { return _metadataFilter; }
            set { SetMetadataFilter(value); }
        }

        /// <summary>
        /// An object that represents the right and left border options of a SQL object name and provides some 
        /// additional methods related to the SQL object name parsing.
        /// </summary>
        [Browsable(false)]
        public BaseSQLContext SQLContext
        {
            get { return _sqlContext; }
        }

        /// <summary>
        /// Provides access to internal Query object together with its subqueries, datasources, criterias and links.
        /// </summary>
        [Browsable(false)]
        public Query Query
        {
            get { return _query; }
        }

        /// <summary>
        /// The ResultQueryAST property stores an internal Query Builder AST object.
        /// </summary>
        [Browsable(false)]
        public SQLSelectStatement ResultQueryAST
        {
            // Built on first read after any change, because SetResultQueryASTInvalid sets the
            // cached field to null.
            get { return GetResultQueryAST(); }
        }

        /// <summary>
        /// Subquery object that is currently specified as the active subquery.
        /// </summary>
        [Browsable(false)]
        public SubQuery ActiveSubQuery
        {
            get { return _activeSubquery; }
            // Setting a different subquery switches the tab, updates the structure tree position
            // and raises ActiveSubQueryChanged.
            set { SetActiveSubquery(value); }
        }

        [Browsable(false)]
        public int SubQueryCount
        {
            get { return GetSubQueryCount(); }
        }

        [Browsable(false)]
        public List<SubQuery> SubQueries
        {
            get { return _subQueries; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SQL
        {
            // In sleep mode this returns the stored text unchanged; otherwise it returns generated
            // SQL, or an empty string for an empty query.
            get { return GetSQL(); }
            set { SetSQL(value); }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SyncSQL
        {
            get { return GetSQL(); }
            // Reads the same as SQL, but the setter loads changed SQL right away instead of
            // through a posted message.
            set { SetSyncSQL(value); }
        }

        /// <summary>
        /// An object that represents a database structure. It is the container that holds
        /// the database objects (tables, views, procedures), which were loaded from
        /// the connection to an SQL database server.
        /// </summary>
        [Browsable(false)]
        public MetadataContainer MetadataContainer
        {
            get { return _metadataContainer; }
        }

        /// <summary>
        /// An object that represents a list parameters of a query.
        /// </summary>
        [Browsable(false)]
        public ParameterList Parameters
        {
            get { return GetParameters(); }
        }

        /// <summary>
        /// An expanded object QueryBuilder.Statistics that accepts the more fine data gathering options
        /// regarding the query components.
        /// </summary>
        [Browsable(false)]
        public QueryStatistics QueryStatistics
        {
            get { return GetQueryStatistics(); }
        }

        [Browsable(false)]
        public bool IsFreeVersion
        {
            // Fixed at false.
            get { return false; }
        }

        [DefaultValue(CustomExpressionBuilderColumns.Nowhere)]
        public CustomExpressionBuilderColumns UseCustomExpressionBuilder
        {
            get { return _useCustomExpressionBuilder; }
            set { SetUseCustomExpressionBuilder(value); }
        }

        [Browsable(false)]
        public IQueryStructureTree QueryStructureTree
        {
            get { return _queryStructureTree; }
        }

        [Browsable(false)]
        public IMetadataTree MetadataTree
        {
            get { return _metadataTree; }
        }


        [Browsable(false)]
        public bool IsUpdating
        {
            get { return GetIsUpdating(); }
        }

        [Browsable(false), DefaultValue(true)]
        public bool CanReorderDatasources
        {
            get { return _canReorderDatasources; }
            // Changing this clears the whole query, because SetCanReorderDatasources calls Clear.
            set { SetCanReorderDatasources(value); }
        }

        [DefaultValue(false), Description("Snap objects on the diagram pane to a virtual grid.")]
        public bool SnapDiagramObjects
        {
            get { return _snapDiagramObjects; }
            // Stored only; nothing here repaints the diagram when it changes.
            set { _snapDiagramObjects = value; }
        }

        [Description("Cell size of an virtual grid to snap diagram objects to.")]
        public Size SnapSize
        {
            get { return _snapSize; }
            set { SetSnapSize(value); }
        }

        [DefaultValue(false), Description("Quote all identifiers.")]
        public bool QuoteAllIdentifiers
        {
            get { return _quoteAllIdentifiers; }
            // Changing this clears the whole query; GetQuoteAllIdentifiersInternal turns it into
            // All or IfNeed quotation.
            set { SetQuoteAllIdentifiers(value); }
        }


        [DefaultValue(ObjectPrefixSkippingEnum.SkipAll)]
        public ObjectPrefixSkippingEnum ObjectPrefixSkipping
        {
            get { return _objectPrefixSkipping; }
            // Every assignment clears the query, even when the value is the same.
            set { SetObjectPrefixSkipping(value); }
        }
        /// <summary>
        /// The painter used to draw links (JOIN conditions).
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LinkPainter LinkStyle
        {
            get { return _linkStyle; }
            // Stored only when it is a different painter instance.
            set { SetLinkStyle(value); }
        }

        [Description("The background color of the diagram objects.")]
        public Color DiagramObjectColor
        {
            get { return _diagramObjectColor; }
            set { SetDiagramObjectColor(value); }
        }

        [Description("The font used to display text in the diagram objects.")]
        public Font DiagramObjectFont
        {
            get { return _diagramObjectFont; }
            set { SetDiagramObjectFont(value); }
        }

        [Description("The font used to display text in the structure and metadata trees.")]
        public Font TreeFont
        {
            get { return _treeFont; }
            set { SetTreeFont(value); }
        }

        public ICustomTabControl Tabs
        {
            get { return _tabControl; }
        }

        /// <summary>
        /// Gets or sets the TabsAlignment object.
        /// </summary>
        [DefaultValue(TabsAlignment.Left), Description("Align tabs to the left or right edge.")]
        public TabsAlignment TabsAlignment
        {
            get { return _tabsAlignment; }
            set { SetTabsAlignment(value); }
        }


        [DefaultValue(TabAppearance.Normal), Description("Indicates whether the tabs are painted as buttons or regular tabs.")]
        public TabAppearance TabsAppearance
        {
            get { return _tabsAppearance; }
            set { SetTabsAppearance(value); }
        }


        [TypeConverter(typeof(ExpandableObjectConverter)), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Options of the Add Object Form.")]
        public AddObjectFormOptions AddObjectFormOptions
        {
            get { return _addObjectFormOptions; }
            set { SetAddObjectFormOptions(value); }
        }

        [TypeConverter(typeof(ExpandableObjectConverter)), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Options of the Query Structure Tree.")]
        public QueryStructureTreeOptions QueryStructureTreeOptions
        {
            get { return _queryStructureTreeOptions; }
            set { SetQueryStructureTreeOptions(value); }
        }

        [TypeConverter(typeof(ExpandableObjectConverter)), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Options of the Metadata Tree.")]
        public MetadataTreeOptions MetadataTreeOptions
        {
            get { return _metadataTreeOptions; }
            set { SetMetadataTreeOptions(value); }
        }

        [TypeConverter(typeof(ExpandableObjectConverter)), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Options of the Criteria List.")]
        public CriteriaListOptions CriteriaListOptions
        {
            get { return _criteriaListOptions; }
            set { SetCriteriListOptions(value); }
        }

        [TypeConverter(typeof(ExpandableObjectConverter)), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Options of field lists placed on the diagram pane.")]
        public FieldListOptions FieldListOptions
        {
            get { return _fieldListOptions; }
            set { SetFieldListOptions(value); }
        }
        [TypeConverter(typeof(ExpandableObjectConverter)), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Options of links (relations).")]
        public LinkOptions LinkOptions
        {
            get { return _linkOptions; }
            set { SetLinkOptions(value); }
        }
        [DefaultValue(140), Description("Default width of the data source object placed on the diagram pane.")]
        public int DefaultDiagramObjectWidth
        {
            get { return GetDefaultDiagramObjectWidth(); }
            // The value lives in FieldListOptions.DefaultFieldListWidth rather than in a field of
            // this class.
            set { SetDefaultDiagramObjectWidth(value); }
        }

        [DefaultValue(-1), Description("Maximum height of a data source objects placed on the diagram pane. Default is -1 (auto height).")]
        public int MaxDiagramObjectHeight
        {
            get { return _maxDiagramObjectHeight; }
            set { SetMaxDiagramObjectHeight(value); }
        }

        internal bool IsDesignMode
        {
            // Walks the parent chain through IsControlDesignerHosted, so it is true when any
            // ancestor is sited in design mode.
            get { return IsControlDesignerHosted(this); }
        }

        [Description("Using this property you can save or restore the SQL query and layout of data source objects on the diagram pane."), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string LayoutSQL
        {
            get { return GetLayout(); }
            // Reading builds XML from the current SQL and subquery layouts; writing reloads SQL
            // synchronously and then applies each subquery's saved layout.
            set { SetLayout(value); }
        }

        [DefaultValue(true), Description("Determines whether the Union Navigation Bar is visible or hidden.")]
        public bool UnionNavBarVisible
        {
            get { return _unionNavBarVisible; }
            set { SetUnionNavBarVisible(value); }
        }

        [DefaultValue(false), Description("Parser will throw an exception if found an unknown object in the FROM part of the query.")]
        public bool ParsingErrorOnUnknownObjects
        {
            get { return _parsingErrorOnUnknownObjects; }
            // Read by ParseSQL, which then throws for FROM names that match neither metadata nor a
            // common table expression.
            set { _parsingErrorOnUnknownObjects = value; }
        }

        [DefaultValue(false), Description("Sort diagram object fields alphabetically.")]
        public bool SortDiagramObjectFields
        {
            get { return _sortDiagramObjectFields; }
            set { SetSortDiagramObjectFields(value); }
        }

        [DefaultValue(false), Description("Show count of checked fields in the diagram object caption.")]
        public bool CheckedFieldsCountInCaption
        {
            get { return _checkedFieldsCountInCaption; }
            set { SetTableChecksCountInCaption(value); }
        }

        [DefaultValue(true), Description("Use alternative object names if available.")]
        public bool UseAltNames
        {
            get { return GetUseAltNames(); }
            // Reading uses only SQLBuilderExpression; writing sets the flag on four builders and
            // reloads the metadata tree.
            set { SetUseAltNames(value); }
        }

        [DefaultValue(true), Description("Allow select top x")]
        public bool AllowSelectTop
        {
            get { return _allowSelectTop; }
            set { _allowSelectTop = value; }
        }

        [DefaultValue(false), Description("Allow add common table expression")]
        public bool AllowAddCommonTableExpression
        {
            get { return _allowCommonTableExpressions; }
            set { _allowCommonTableExpressions = value; }
        }
        
        [DefaultValue(""), Description("Map Details")]
        public string MapDetails
        {
            get { return _mapDetails; }
            set { _mapDetails = value; }
        }

        [DefaultValue(true)]
        public bool AllowSleepMode
        {
            get { return _allowSleepMode; }
            set { _allowSleepMode = value; }
        }

        [Browsable(false)]
        public bool SleepMode
        {
            get { return _sleepMode; }
        }

        [Browsable(false)]
        public string SleepModeText
        {
            get { return _sleepModeText; }
            // Setting different text clears the query and stores the text without leaving sleep
            // mode.
            set { SetSleepModeText(value); }
        }

        [DefaultValue(false), Description("Use flat control borders where possible.")]
        public bool FlatBorders
        {
            get { return _flatBorders; }
            set { SetFlatBorders(value); }
        }

        [DefaultValue(SkipKeywordMode.DontCare)]
        public SkipKeywordMode OuterKeywordInLinks
        {
            get { return GetOuterKeywordInLinks(); }
            // This and the three keyword properties below read one builder but write all six
            // builders held by the context, so every output form uses the same keyword rule.
            set { SetOuterKeywordInLinks(value); }
        }

        [DefaultValue(SkipKeywordMode.DontCare)]
        public SkipKeywordMode InnerKeywordInLinks
        {
            get { return GetInnerKeywordInLinks(); }
            set { SetInnerKeywordInLinks(value); }
        }

        [DefaultValue(SkipKeywordMode.DontCare)]
        public SkipKeywordMode AsKeywordInExpressionAlias
        {
            get { return GetAsKeywordInExpressionAlias(); }
            set { SetAsKeywordInExpressionAlias(value); }
        }

        [DefaultValue(SkipKeywordMode.DontCare)]
        public SkipKeywordMode AsKeywordInObjectAlias
        {
            get { return GetAsKeywordInObjectAlias(); }
            set { SetAsKeywordInObjectAlias(value); }
        }
        
        [DefaultValue(true)]
        public bool LoadJoinsFromWhereClause
        {
            get { return _distinguishJoinsFromWhereClause; }
            // Stored only; no code shown here reads this flag.
            set { _distinguishJoinsFromWhereClause = value; }
        }


        public static bool UseDevExpressControls
        {
            get { return _useDevExpressControls; }
            set { _useDevExpressControls = value; }
        }

        #endregion

        #region QueryBuilder Constructor/Destructor

        public QueryBuilder()
        {
            // Builds the full visual control; the overload below can skip the trees, tabs,
            // splitters and popup menu.
            Initialize(false);
        }

        /// <summary>
        /// TRUE - Initialize QueryBuilder without visual components.
        /// </summary>
        public QueryBuilder(bool nonVisualMode)
        {
            Initialize(nonVisualMode);
        }

        /// <summary>
        /// Order matters: the context and metadata container must exist before the Query and
        /// options objects that take them, the empty query must exist before CreateControls selects
        /// its tab, and DoUpdateControlParams needs the tab control built in the visual branch.
        /// </summary>
        private void Initialize(bool nonVisualMode)
        {
            #region Initialize Objects

            _sqlContext = new BaseSQLContext(null);
            // Changing the syntax provider later posts a cleanup message and drops the cached SQL
            // results through SQLContext_SyntaxProviderChanged.
            SQLContext.SyntaxProviderChanged += new EventHandler(this.SQLContext_SyntaxProviderChanged);
            // The container and the context refer to each other: the container is built with the
            // context and then assigned back to it.
            _metadataContainer = new MetadataContainer((MetadataBase)null, SQLContext);
            _metadataContainer.GetMetadataObjectVisible += new MetadataObjectVisibleEventHandler(this.MetadataContainer_GetMetadataObjectVisible);
            SQLContext.MetadataContainer = _metadataContainer;
            _metadataFilter = new MetadataFilter();

            _query = new Query(this);
            _parameters = new ParameterList(this);

            _statistics = new QueryStatistics(this, SQLContext);
            _addObjectFormOptions = new AddObjectFormOptions(this);
            _queryStructureTreeOptions = new QueryStructureTreeOptions(this);
            _metadataTreeOptions = new MetadataTreeOptions(this);
            _criteriaListOptions = new CriteriaListOptions(this);
            _fieldListOptions = new FieldListOptions(this);
            // Unlike the other option objects, LinkOptions is built with a null owner.
            _linkOptions = new LinkOptions(null);
            #endregion

            if (!nonVisualMode)
            {
                #region Initialize QueryBuilder Components

                _popupMenu = new ContextMenu();
                _linkStyle = new LinkPainterAccess(this);


                this._queryStructurePanel = new System.Windows.Forms.Panel();
                this._queryStructureTree = ControlFactory.GetQueryStructureTree(this);
                this._leftSplitter = ControlFactory.GetSplitter();
                this._metadataPanel = new System.Windows.Forms.Panel();
                this._metadataTree = ControlFactory.GetMetadataTree(this);
                this._rightSplitter = ControlFactory.GetSplitter();
                this._tabControl = ControlFactory.GetTabControl(this);
                // Layout is suspended on both panels and on the control while children are added,
                // and resumed at the end without forcing an immediate layout pass.
                this._queryStructurePanel.SuspendLayout();
                this._metadataPanel.SuspendLayout();
                this.SuspendLayout();


                //
                // _queryStructurePanel
                //
                this._queryStructurePanel.Controls.Add(this._queryStructureTree.GetControl());
                // Both side panels start 150 pixels wide, docked to the left and right edges.
                this._queryStructurePanel.Dock = System.Windows.Forms.DockStyle.Left;
                this._queryStructurePanel.Size = new System.Drawing.Size(150, 150);
                this._queryStructureTree.FlatBorder = this._flatBorders;

                //
                // _metadataPanel
                //
                this._metadataPanel.Controls.Add(this._metadataTree.GetControl());
                this._metadataPanel.Dock = System.Windows.Forms.DockStyle.Right;
                this._metadataPanel.Size = new System.Drawing.Size(150, 150);
                this._metadataTree.FlatBorder = this._flatBorders;

                //
                // _rightSplitter
                //
                this._rightSplitter.Dock = System.Windows.Forms.DockStyle.Right;

                //
                // _tabControl
                //

                this._tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
                // Windows Forms docks the controls added last first, so the Fill tab control added
                // first gets whatever space remains after the side panels and splitters.
                this.Controls.Add(_tabControl.GetControl());

                //
                // QueryBuilder
                //
                this.Controls.Add(this._leftSplitter.GetControl());
                this.Controls.Add(this._queryStructurePanel);
                this.Controls.Add(this._rightSplitter.GetControl());
                this.Controls.Add(this._metadataPanel);
                this.Name = "Query Builder";
                this.Size = new System.Drawing.Size(448, 344);
                this._queryStructurePanel.ResumeLayout(false);
                this._metadataPanel.ResumeLayout(false);
                this.ResumeLayout(false);

                // Binds the metadata tree to the same container that the context uses.
                _metadataTree.MetadataContainer = this.MetadataContainer;
                #endregion
            }

            #region Build empty query

            // Builds an empty statement inside an update block so the load does not trigger
            // per-step refreshes, and makes the root query active with one new union subquery as
            // its active part; EndUpdate runs even if the load throws.
            BeginUpdate();
            try
            {
                SQLSelectStatement selectStatement = new SQLSelectStatement(SQLContext);
                this._query.LoadFromAST(selectStatement);

                _activeSubquery = _query;

                _query.ActiveUnionSubquery = _query.Add();
            }
            finally
            {
                EndUpdate();
            }
            #endregion

            if (!nonVisualMode)
            {
                // CreateControls reads _activeSubquery.QueryPage, so it must come after the empty
                // query above has set the active subquery.
                CreateControls();
                DoUpdateControlParams();
            }
            // Subscribed after construction, so metadata updates from then on mark the statistics
            // invalid.
            _metadataContainer.Updated += new EventHandler(MetadataContainer_Updated);

            // Application.ThreadExit is static, so this subscription keeps the control referenced
            // until Dispose removes it; when the thread exits, the flag stops later message
            // posting.
            Application.ThreadExit += new EventHandler(this.Application_ThreadExit);
        }

        private void Application_ThreadExit(object sender, EventArgs e)
        {
            _isDisposing = true;
        }

        /// <summary>
        /// Raises the disposing flag first so callbacks fired during teardown skip message posting;
        /// the result AST is dropped while _statistics and _parameters still exist, because
        /// SetResultQueryASTInvalid calls into them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _isDisposing = true;
            // Removing a newly created delegate works because delegates compare equal when they
            // share target and method.
            Application.ThreadExit -= new EventHandler(this.Application_ThreadExit);

            SetResultQueryASTInvalid();

            if (_query != null)
            {
                _query.Dispose();
                _query = null;
            }
            if (_statistics != null)
            {
                _statistics.Dispose();
                _statistics = null;
            }
            if (_metadataContainer != null)
            {
                // The handler is detached before the container is disposed, so disposal cannot
                // reach MetadataContainer_Updated.
                _metadataContainer.Updated -= new EventHandler(MetadataContainer_Updated);
                _metadataContainer.Dispose();
                _metadataContainer = null;
            }

            if (_sqlContext != null)
            {
                this.SQLContext.SyntaxProviderChanged -= new EventHandler(SQLContext_SyntaxProviderChanged);
                _sqlContext.Dispose();
                _sqlContext = null;
            }

            if (_metadataTree != null)
            {
                _metadataTree.Clear();
                _metadataTree = null;
            }
            if (_linkOptions != null)
            {
                _linkOptions.Dispose();
                _linkOptions = null;
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Follows the Reset&lt;Property&gt; naming used by the Windows Forms property grid, and
        /// goes through the setter so clamping applies.
        /// </summary>
        void ResetSnapSize()
        {
            SnapSize = new Size(5, 5);
        }


        /// <summary>
        /// Restores the control's default font and refreshes the controls through
        /// SetDiagramObjectFont.
        /// </summary>
        void ResetDiagramObjectFont()
        {
            DiagramObjectFont = DefaultFont;
        }


        void ResetTreeFont()
        {
            TreeFont = DefaultFont;
        }
        #endregion

        #region Setters And Getters Are Not EBS-Injectible

        private BaseMetadataProvider GetMetadataProvider()
        {
            return this.SQLContext.MetadataProvider;
        }

        /// <summary>
        /// Assigning the provider that is already set leaves the context untouched.
        /// </summary>
        private void SetMetadataProvider(BaseMetadataProvider value)
        {
            if (value != this.MetadataProvider)
            {
                this.SQLContext.MetadataProvider = value;
            }
        }

        private BaseSyntaxProvider GetSyntaxProvider()
        {
            // Returns null once Dispose has set _sqlContext to null, instead of throwing.
            if (SQLContext == null)
            {
                return null;
            }
            return SQLContext.SyntaxProvider;
        }

        private void SetSyntaxProvider(BaseSyntaxProvider value)
        {
            this.SQLContext.SyntaxProvider = value;
        }



        /// <summary>
        /// Offline mode is kept on the metadata container rather than on this class.
        /// </summary>
        private bool GetOfflineMode()
        {
            return this._metadataContainer.OfflineMode;
        }

        private void SetOfflineMode(bool value)
        {
            this._metadataContainer.OfflineMode = value;
        }

        /// <summary>
        /// Keeps the existing options instance, which the add-object form subscribes to in
        /// CreateAddObjectForm, and passes the new value to its Assign.
        /// </summary>
        private void SetAddObjectFormOptions(AddObjectFormOptions value)
        {
            _addObjectFormOptions.Assign(value);
        }

        /// <summary>
        /// Refreshes the controls only when the color really changes.
        /// </summary>
        private void SetDiagramObjectColor(Color value)
        {
            if (_diagramObjectColor != value)
            {
                _diagramObjectColor = value;
                DoUpdateControlParams();
            }
        }
        /// <summary>
        /// Refreshes the controls on every assignment, even with the same font.
        /// </summary>
        private void SetDiagramObjectFont(Font value)
        {
            _diagramObjectFont = value;
            DoUpdateControlParams();
        }

        #endregion

        #region Internal

        /// <summary>
        /// Pushes the tab and tree settings onto the child controls; it uses _tabControl and the
        /// panels directly, so it expects the visual components, which is why the constructor calls
        /// it only in visual mode.
        /// </summary>
        internal void DoUpdateControlParams()
        {
            this._tabControl.TabsAppearance = this.TabsAppearance;
            // Right alignment needs both RightToLeft and RightToLeftLayout, because Windows Forms
            // uses RightToLeftLayout only when RightToLeft is Yes.
            this._tabControl.RightToLeft = this.TabsAlignment == TabsAlignment.Right ? RightToLeft.Yes : RightToLeft.No;
            this._tabControl.RightToLeftLayout = this.TabsAlignment == TabsAlignment.Right;

            if (_queryStructureTreeOptions.TreeVisible)
            {
                this._queryStructureTree.Font = this.TreeFont;
                this._leftSplitter.Visible = true;
                this._queryStructurePanel.Visible = true;
                // Puts the splitter at the panel's right edge; the right splitter below gets the
                // same treatment with the metadata panel's width.
                this._leftSplitter.Left = this._queryStructurePanel.Width;
                this._queryStructureTree.ImageList = this.QueryStructureTreeOptions.ImageList;
                this._queryStructureTree.FlatBorder = this._flatBorders;
                UpdateQueryStructureTree();
            }
            else
            {
                this._queryStructurePanel.Visible = false;
                this._leftSplitter.Visible = false;
            }

            if (_metadataTreeOptions.TreeVisible)
            {
                this._metadataTree.Font = this.TreeFont;
                this._rightSplitter.Visible = true;
                this._metadataPanel.Visible = true;
                this._rightSplitter.Left = this._metadataPanel.Width;
                this._metadataTree.ImageList = this.MetadataTreeOptions.ImageList;
                this._metadataTree.AllowEditing(this.MetadataTreeOptions.EnableEditing);
                this._metadataTree.FlatBorder = this._flatBorders;
                // The metadata tree is reloaded on every refresh while it is visible, so options
                // such as the font and editing mode take effect at once.
                this._metadataTree.ReloadNodes();
            }
            else
            {
                this._metadataPanel.Visible = false;
                this._rightSplitter.Visible = false;
            }

            // Both flags are checked, so a call made before CreateControls updates only the side
            // panels and tabs.
            if (ControlsCreated && _query.ControlsCreated)
            {
                _query.DoUpdateContolParams();
            }
        }


        /// <summary>
        /// Needs the visual components, because it calls the structure tree directly.
        /// </summary>
        public void UpdateQueryStructureTree()
        {
            _queryStructureTree.UpdateTree();
        }


        /// <summary>
        /// Repaints only when the active subquery has an active union part whose controls exist;
        /// otherwise it does nothing.
        /// </summary>
        public void RepaintDiagramPane()
        {
            if ((ActiveSubQuery != null) && (ActiveSubQuery.ActiveUnionSubquery != null)
                && (ActiveSubQuery.ActiveUnionSubquery.ControlsCreated))
            {
                ActiveSubQuery.ActiveUnionSubquery.UnionPage.DiagramPane.GetControl().Invalidate();
            }
        }

        /// <summary>
        /// Outside sleep mode the result AST is built only to test whether the query is empty; the
        /// returned text itself comes from the Query with the server builder. Example: right after
        /// Clear, IsQueryEmpty is true and an empty string is returned.
        /// </summary>
        private string GetSQL()
        {
            if (!SleepMode)
            {
                if (!IsResultQueryASTGenerated())
                {
                    GenerateResultQueryAST();
                }

                if (!Helpers.IsQueryEmpty(ResultQueryAST))
                {
                    return _query.GetResultSQL(SQLContext.SQLBuilderExpressionForServer);
                }
                else
                {
                    return "";
                }
            }
            else
            {
                return SleepModeText;
            }
        }

        /// <summary>
        /// Blank or null text always goes through the parser, which yields an empty statement.
        /// Example: "UPDATE t SET a = 1" with AllowSleepMode on fails IsSelectStatement, so the
        /// control sleeps and keeps that text; "SELECT a FROM t" is parsed and loaded only if its
        /// generated SQL differs from the current query's.
        /// </summary>
        private void SetSQL(string value)
        {
            SQLChanging = true;
            if (value == null)
            {
                value = "";
            }
            if (AllowSleepMode && (value.Trim() != "") && !IsSelectStatement(value))
            {
                SetSleepMode(true);
                SetSleepModeText(value);                
            }
            else
            {
                SetSleepMode(false);
                // If parsing fails and SqlError handles it, ParseSQL returns null and the current
                // query is left as it is.
                _pendingStatement = ParseSQL(value);

                if (_pendingStatement != null)
                {
                    string sql = _query.GetResultSQL(SQLContext.SQLBuilderExpressionForServer);
                    // Parsed and current SQL are compared in the same server form, so text that
                    // differs only in spacing or quoting does not rebuild the diagram.
                    if (_pendingStatement.SimpleSQL(SQLContext.SQLBuilderExpressionForServer) != sql)
                    {
                        // With a parent and a live handle, loading is deferred to WndProc through
                        // message 1025; without a parent it loads at once. With a parent but no
                        // handle, nothing is posted and the parsed statement stays in _pendingStatement.
                        if (Parent != null)
                        {
                            if (!IsDisposing && IsHandleCreated)
                            {
                                Win32.PostMessage(Handle, 1025, IntPtr.Zero, IntPtr.Zero);
                            }
                        }
                        else
                        {
                            SetSqlInternal();
                        }      
                    }
                    else
                    {
                        // Equal SQL: the pending statement is dropped and the diagram is left as
                        // it is.
                        _pendingStatement.Dispose();
                        _pendingStatement = null;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Same classification as SetSQL, but a changed statement is loaded synchronously, so the
        /// caller (SetLayout, for one) sees the new subqueries as soon as the call returns.
        /// </summary>
        private void SetSyncSQL(string value)
        {
            SQLChanging = true;
            if (value == null)
            {
                value = "";
            }
            if (AllowSleepMode && (value.Trim() != "") && !IsSelectStatement(value))
            {
                SetSleepMode(true);
                SetSleepModeText(value);
            }
            else
            {
                SetSleepMode(false);
                SQLSelectStatement ast = ParseSQL(value);

                if (ast != null)
                {
                    string sql = _query.GetResultSQL(SQLContext.SQLBuilderExpressionForServer);
                    if (ast.SimpleSQL(SQLContext.SQLBuilderExpressionForServer) != sql)
                    {
                        // Disposes any statement still waiting from a deferred SetSQL before
                        // replacing it, so a later message 1025 finds nothing to load.
                        if (_pendingStatement != null)
                        {
                            _pendingStatement.Dispose();
                        }
                        _pendingStatement = ast;
                        SetSqlInternal();
                        _pendingStatement = null;
                        return;
                    }
                    else
                    {
                        // When nothing changed, the freshly parsed statement is disposed here,
                        // since nothing else holds it.
                        ast.Dispose();
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing when no statement is pending, so a message 1025 that arrives after a
        /// synchronous load, or one posted by RecreateCriteriaListControl, is harmless.
        /// </summary>
        private void SetSqlInternal()
        {
            if (_pendingStatement != null)
            {
                BeginUpdate();
                try
                {
                    // ClearInternal rather than Clear is used because LoadFromAST rebuilds the
                    // union parts itself, and Clear would add an extra empty one.
                    ClearInternal();
                    _query.LoadFromAST(_pendingStatement);
                    _pendingStatement = null;
                    if (Parent != null)
                    {
                        // The union navigation bar is aligned only when the control sits in a
                        // parent.
                        _query.RequestAlignUnionNavbar();
                    }
                }
                finally
                {
                    EndUpdate();
                }
            }
        }

        /// <summary>
        /// With controls created, the new subquery's tab is selected and its active union part
        /// refreshed before the tree position moves and ActiveSubQueryChanged is raised.
        /// </summary>
        private void SetActiveSubquery(SubQuery value)
        {
            if (this.ActiveSubQuery != value)
            {
                _activeSubquery = value;
                if (_isControlsCreated)
                {
                    _tabControl.SelectedTab = _activeSubquery.QueryPage;
                    if ((ActiveSubQuery != null) && (ActiveSubQuery.ActiveUnionSubquery != null))
                    {
                        ActiveSubQuery.UpdateActiveUnionSubQueryControls();
                    }
                }

                UpdateTreePosition(ActiveSubQuery);
                OnActiveSubQueryChanged();
            }
        }

        private int GetSubQueryCount()
        {
            return _subQueries.Count;
        }

        private void SetLinkStyle(LinkPainter value)
        {
            if (_linkStyle != value)
            {
                _linkStyle = value;
            }
        }

        private string GetLinkPainterClassName()
        {
            if (_linkStyle != null)
            {
                // GetType().ToString() gives the namespace-qualified type name, which is the form
                // SetLinkPainterClassName passes to the painter list.
                return _linkStyle.GetType().ToString();
            }
            else
            {
                return "";
            }
        }

        private void SetLinkPainterClassName(string value)
        {
            _linkStyle = Helpers.LinkPainterList.CreateByName(value, this);
        }

        private Type GetLinkPainterClass()
        {
            if (_linkStyle != null)
            {
                return _linkStyle.GetType();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Always builds a new painter from the given type through the painter list, replacing any
        /// existing one.
        /// </summary>
        private void SetLinkPainterClass(Type value)
        {
            if (_linkStyle != null)
            {
                _linkStyle = null;
            }
            _linkStyle = Helpers.LinkPainterList.CreateByType(value, this);
        }

        void SetMetadataFilter(MetadataFilter value)
        {
            _metadataFilter = value;
        }

        private bool GetIsUpdating()
        {
            return _updating > 0;
        }

        private void SetQueryStructureTreeOptions(QueryStructureTreeOptions value)
        {
            _queryStructureTreeOptions = value;
        }

        /// <summary>
        /// The dialect shapes the generated SQL, so the caches are dropped and the listeners told;
        /// the posted cleanup happens first through ReadSyntaxProviderCaps.
        /// </summary>
        void SQLContext_SyntaxProviderChanged(object sender, EventArgs a)
        {
            ReadSyntaxProviderCaps();

            FireSQLUpdated();
        }

        int GetDefaultDiagramObjectWidth()
        {
            return FieldListOptions.DefaultFieldListWidth;
        }

        void SetDefaultDiagramObjectWidth(int value)
        {
            FieldListOptions.DefaultFieldListWidth = value;
        }

        /// <summary>
        /// A refresh runs only on a real change; -1 is the automatic-height value.
        /// </summary>
        private void SetMaxDiagramObjectHeight(int value)
        {
            if (_maxDiagramObjectHeight != value)
            {
                _maxDiagramObjectHeight = value;
                DoUpdateControlParams();
            }
        }

        /// <summary>
        /// A real change discards the user's current query through Clear.
        /// </summary>
        private void SetCanReorderDatasources(bool value)
        {
            if (_canReorderDatasources != value)
            {
                _canReorderDatasources = value;
                Clear();
            }
        }


        /// <summary>
        /// Maps the boolean onto the quotation mode: true gives All, false gives IfNeed.
        /// </summary>
        internal IdentQuotation GetQuoteAllIdentifiersInternal()
        {
            if (_quoteAllIdentifiers)
            {
                return IdentQuotation.All;
            }
            else
            {
                return IdentQuotation.IfNeed;
            }
        }

        void SetQuoteAllIdentifiers(bool value)
        {
            if (value != _quoteAllIdentifiers)
            {
                _quoteAllIdentifiers = value;
                Clear();
            }
        }

        /// <summary>
        /// Clears the query even when the value has not changed.
        /// </summary>
        void SetObjectPrefixSkipping(ObjectPrefixSkippingEnum value)
        {
            _objectPrefixSkipping = value;
            Clear();
        }

        void SetUnionNavBarVisible(bool value)
        {
            if (_unionNavBarVisible != value)
            {
                _unionNavBarVisible = value;
                DoUpdateControlParams();
            }
        }

        void SetSortDiagramObjectFields(bool value)
        {
            if (_sortDiagramObjectFields != value)
            {
                _sortDiagramObjectFields = value;
                DoUpdateControlParams();
            }
        }

        void SetTableChecksCountInCaption(bool value)
        {
            if (_checkedFieldsCountInCaption != value)
            {
                _checkedFieldsCountInCaption = value;
                DoUpdateControlParams();
            }
        }

        /// <summary>
        /// Clamps each side into 0 to 20 before storing. Example: (25, -3) becomes (20, 0). Nothing
        /// is repainted here.
        /// </summary>
        void SetSnapSize(Size value)
        {
            if (value.Width < 0)
            {
                value.Width = 0;
            }
            if (value.Width > 20)
            {
                value.Width = 20;
            }
            if (value.Height < 0)
            {
                value.Height = 0;
            }
            if (value.Height > 20)
            {
                value.Height = 20;
            }
            if (_snapSize != value)
            {
                _snapSize = value;
            }
        }

        /// <summary>
        /// Both tab setters refresh unconditionally, because the tab control reads alignment and
        /// appearance only inside DoUpdateControlParams.
        /// </summary>
        void SetTabsAlignment(TabsAlignment value)
        {
            _tabsAlignment = value;
            DoUpdateControlParams();
        }

        void SetTabsAppearance(TabAppearance value)
        {
            _tabsAppearance = value;
            DoUpdateControlParams();
        }

        void SetTreeFont(Font value)
        {
            _treeFont = value;
            DoUpdateControlParams();
        }

        /// <summary>
        /// Central change notification. While sleeping, QueryAwake can refuse to wake; if refused,
        /// message 1027 is posted so WndProc clears the diagram edit and keeps the stored text.
        /// Otherwise the control leaves sleep mode, except while sleep text is being stored, drops
        /// the cached AST, refreshes the tree, tells the listeners, raises SQLUpdated and posts
        /// 1026. Example: with "DELETE FROM t" stored, a user adds a table; a handler that sets
        /// aborted keeps that text.
        /// </summary>
        internal void FireSQLUpdated()
        {
            bool aborted = false;
            
            if ((SleepMode) && (!_sleepModeSettingText) && (QueryAwake != null))
            {                
                QueryAwake(this, ref aborted);
            }

            if (!aborted)
            {
                // During SetSleepModeText this call is expected while sleeping, so sleep mode must
                // not be switched off here.
                if (!_sleepModeSettingText)
                {
                    SetSleepMode(false);
                }

                SetResultQueryASTInvalid();
                if (!IsDisposing)
                {
                    if (_queryStructureTree != null)
                    {
                        UpdateQueryStructureTree();
                    }
                    // Listeners are walked by index and each one is cast to BaseSQLBuilder.
                    for (int i = 0; i < _sqlListeners.Count; ++i)
                    {
                        ((BaseSQLBuilder)_sqlListeners[i]).OnSQLUpdated();
                    }

                    OnSQLUpdated();
                    // The flag and the handle are checked again because the listener and
                    // SQLUpdated handlers above run first.
                    if (!IsDisposing && IsHandleCreated)
                    {
                        Win32.PostMessage(Handle, 1026, IntPtr.Zero, IntPtr.Zero);
                    }
                }
            }
            else
            {
                if ((SleepMode) && (IsHandleCreated))
                {
                    Win32.PostMessage(Handle, 1027, IntPtr.Zero, IntPtr.Zero);
                }
            }
        }


        /// <summary>
        /// Disposes the cached AST and marks statistics and parameters invalid; setting the field
        /// to null is what makes the next getter regenerate everything.
        /// </summary>
        void SetResultQueryASTInvalid()
        {
            if (_resultQueryAST != null)
            {
                _resultQueryAST.Dispose();
            }

            if (_statistics != null)
            {
                _statistics.SetStatisticsInvalid();
            }

            if (_parameters != null)
            {
                _parameters.SetParametersInvalid();
            }

            _resultQueryAST = null;
        }

        /// <summary>
        /// Takes the Query's result AST, restores column prefixes, and runs the prepare and fixup
        /// pass (the object lists it fills are not used afterwards). Statistics are then computed
        /// by repeating CalcStatisticsRecursive until it returns 0; the loop body is empty because
        /// all the work is in its condition. Statistics and parameters are recreated if Dispose had
        /// released them, then reloaded from the new AST.
        /// </summary>
        internal void GenerateResultQueryAST()
        {
            ArrayList innerObjs = new ArrayList();
            ArrayList outerObjs = new ArrayList();

            _resultQueryAST = (SQLSelectStatement)_query.ResultAST;
            _resultQueryAST.RestoreColumnPrefixRecursive(true);
            _resultQueryAST.PrepareAndFixupRecursive(innerObjs, outerObjs);

            _resultQueryAST.PrepareCalcStatisticsRecursive();
            do
            {
            }
            while (_resultQueryAST.CalcStatisticsRecursive() != 0);


            if (_statistics == null)
            {
                _statistics = new QueryStatistics(this, SQLContext);
            }
            _statistics.ReloadStatistics(_resultQueryAST);

            if (_parameters == null)
            {
                _parameters = new ParameterList(this);
            }
            _parameters.ReloadParameterListFromAST(_resultQueryAST);
        }

        /// <summary>
        /// Posts message 1026 so WndProc disposes the queued controls, but only while a live handle
        /// exists.
        /// </summary>
        protected void ReadSyntaxProviderCaps()
        {
            if (!IsDisposing && !IsDisposing && IsHandleCreated)
            {
                Win32.PostMessage(Handle, 1026, IntPtr.Zero, IntPtr.Zero);
            }
        }

        internal void DoGetTabHeaderText(SubQuery forSubQuery, ref string caption)
        {
        }


        /// <summary>
        /// Updates the position of the corresponding tree according to the currently active subquery.
        /// </summary>
        /// <param name="ownerObject">The subquery?</param>
        public void UpdateTreePosition(ControlOwner ownerObject)
        {
            // Needs the visual components, because it calls the structure tree directly.
            _queryStructureTree.UpdateTreePosition(ownerObject);
        }

        /// <summary>
        /// Shows the dialog modally; the using block disposes it when the dialog closes.
        /// </summary>
        public static void ShowAboutDialog()
        {
            using (AboutForm dlg = new AboutForm())
            {
                dlg.ShowDialog();
            }
        }

        protected void AboutEvent(object sender, EventArgs e)
        {
            ShowAboutDialog();
        }



        /// <summary>
        /// Subscribes the new form to the options' Updated event so later option changes reach it;
        /// ShowAddObjectForm caches the form, so this subscription is made once.
        /// </summary>
        protected IAddObjectForm CreateAddObjectForm()
        {
            IAddObjectForm dlg = ControlFactory.GetAddObjectForm(this, MetadataContainer);
            _addObjectFormOptions.Updated += new System.EventHandler(dlg.OptionsUpdatedEventHandler);
            return dlg;
        }


        /// <summary>
        /// Needs a syntax provider, or it throws QueryBuilderException. Null or blank text skips
        /// the parser, and a null parse result is also turned into an empty statement: one subquery
        /// with an empty select list and FROM clause. Example: "SELECT * FROM x" with
        /// ParsingErrorOnUnknownObjects on and no metadata or CTE named x throws SQLError with x's
        /// text as the token. SQLError goes to SqlError when a handler exists, else it is rethrown;
        /// other exceptions pass through.
        /// </summary>
        protected SQLSelectStatement ParseSQL(string sql)
        {
            SQLSelectStatement ast = null;
            SQLSubQuerySelectExpression subQuery;
            if (SyntaxProvider != null)
            {
                ArrayList innerObjs = new ArrayList();
                ArrayList outerObjs = new ArrayList();

                ast = null;
                try
                {
                    if ((sql != null) && (sql.Trim() != ""))
                    {
                        ast = SQLContext.ParseSelect(sql);
                    }

                    if (ast == null)
                    {
                        subQuery = new SQLSubQuerySelectExpression(SQLContext);
                        subQuery.SelectItems = new SQLSelectItems(SQLContext);
                        subQuery.From = new SQLFromClause(SQLContext);
                        ast = new SQLSelectStatement(SQLContext);
                        ast.Add(subQuery);
                    }

                    // Prepares and fixes up the statement before the unknown-object check, because
                    // that check relies on MetadataObject and CTEObject being resolved.
                    ast.PrepareAndFixupRecursive(innerObjs, outerObjs);

                    if (ParsingErrorOnUnknownObjects)
                    {
                        ArrayList arrObjs = new ArrayList();
                        ast.GetMyChildrenRecursive(ref arrObjs);
                        for (int i = 0; i < arrObjs.Count; ++i) 
                        {
                            // A FROM object counts as unknown only when it names something and
                            // that name matched neither a metadata object nor a common table
                            // expression; the first such object stops the check.
                            if ((arrObjs[i] is SQLFromObject) && (((SQLFromObject)arrObjs[i]).FromObj != null) && (((SQLFromObject)arrObjs[i]).MetadataObject == null) && (((SQLFromObject)arrObjs[i]).CTEObject == null))
                            {
                                string tables = ((SQLFromObject)arrObjs[i]).FromObj.SimpleSQL(SQLContext.SQLBuilderExpression);
                                throw new SQLError(Helpers.Localizer.GetString("strBadSelectStatement", Helpers.strBadSelectStatement), tables);
                            }
                        }
                    }

                }
                catch (SQLError e)
                {
                    ast = null;
                    if (SqlError != null)
                    {
                        SqlError(this, sql, e.Message, e.ErrorTokenValue, e.ErrorPos);
                    }
                    else
                    {
                        throw e;
                    }
                }
            }
            else
            {
                throw new QueryBuilderException(Helpers.Localizer.GetString("strNoSyntaxProvider", Helpers.strNoSyntaxProvider));
            }
            return ast;
        }

        /// <summary>
        /// Disposes every control queued in Helpers.ControlsToDestroy, empties the queue and forces
        /// a garbage collection; reached through message 1026 and when the handle is destroyed.
        /// </summary>
        internal void DestroyOrphanedControls()
        {
            foreach (Control control in Helpers.ControlsToDestroy)
            {
                control.Dispose();
            }
            Helpers.ControlsToDestroy.Clear();
            GC.Collect();
        }

        /// <summary>
        /// Empties the queue when the handle goes away, because messages posted to that handle can
        /// no longer arrive.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            DestroyOrphanedControls();
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Empties the query completely and forces a collection; Clear and SetSqlInternal build on
        /// it.
        /// </summary>
        protected void ClearInternal()
        {
            _query.Clear();
            GC.Collect();
        }
        #endregion

        #region Public

        /// <summary>
        /// This and the popup-menu helpers below use _popupMenu, which exists only in visual mode.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void PopupMenuClear()
        {
            _popupMenu.MenuItems.Clear();
        }


        /// <summary>
        /// A null parent puts the item at the menu's top level; data goes into Tag only when it is
        /// not null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public MenuItem PopupMenuAddItem(MenuItem parent, string caption, EventHandler handler, bool isDefault,
            bool isChecked, bool isEnabled, object data)
        {
            MenuItem item = new MenuItem(caption, handler);
            item.DefaultItem = isDefault;
            item.Checked = isChecked;
            item.Enabled = isEnabled;
            if (data != null)
            {
                item.Tag = data;
            }
            if (parent == null)
            {
                _popupMenu.MenuItems.Add(item);
            }
            else
            {
                parent.MenuItems.Add(item);
            }
            return item;
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        public void PopupMenuCompleted()
        {
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ValidatePopupMenu(Control control, ControlOwner owner, ContextMenu menu)
        {
            if (ValidateContextMenu != null)
            {
                ValidateContextMenu(control, owner, menu);
            }
        }


        /// <summary>
        /// ValidateContextMenu handlers run first and may change the items; the menu opens only if
        /// at least one item remains.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void PopupMenuPopup(Control control, ControlOwner owner, Point where)
        {
            ValidatePopupMenu(control, owner, PopupMenu);
            if ((PopupMenu != null) && (PopupMenu.MenuItems.Count > 0))
            {
                PopupMenu.Show(control, where);
            }
        }

        /// <summary>
        /// After emptying, one union subquery is added back so the query still has a part to edit.
        /// </summary>
        public void Clear()
        {
            ClearInternal();
            _query.Add();
        }

        /// <summary>
        /// True from a deferred SetSQL until WndProc handles message 1025, or while a synchronous
        /// load is running.
        /// </summary>
        public bool IsSQLLoading()
        {
            return _pendingStatement != null;
        }

        /// <summary>
        /// Calling it twice is harmless; it selects the active subquery's tab, so an active
        /// subquery must already exist.
        /// </summary>
        public void CreateControls()
        {
            if (_isControlsCreated)
            {
                return;
            }
            _isControlsCreated = true;
            _query.CreateControls();
            _tabControl.SelectedTab = _activeSubquery.QueryPage;
        }


        public void DestroyControls()
        {
            if (!_isControlsCreated)
            {
                return;
            }
            _isControlsCreated = false;
            _query.DestroyControls();
        }


        /// <summary>
        /// Shows the form modally and then calls FireSQLUpdated, whatever the dialog changed.
        /// </summary>
        public void ShowAddObjectForm()
        {
            if (_addObjectForm == null)
            {
                _addObjectForm = CreateAddObjectForm();
            }
            _addObjectForm.ShowDialog();
            FireSQLUpdated();
        }


        /// <summary>
        /// Increments this control's counter and the Query's; always pair with EndUpdate, in a
        /// finally block as the rest of this class does.
        /// </summary>
        public void BeginUpdate()
        {
            _updating++;
            _query.BeginUpdate();
        }

        public void EndUpdate()
        {
            _updating--;
            _query.EndUpdate();
        }

        /// <summary>
        /// Both providers are checked before anything is cleared, so a missing provider throws
        /// while the loaded metadata is still intact. The container is then cleared and reloaded
        /// through MetadataFilter across all databases (null), and every datasource in the query
        /// tree is refreshed against the new metadata. The container's EndUpdate and the cursor
        /// reset run in finally blocks.
        /// </summary>
        public void RefreshMetadata()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                MetadataContainer.BeginUpdate();
                try
                {
                    if (SyntaxProvider == null)
                    {
                        throw new QueryBuilderException(Helpers.Localizer.GetString("strNoSyntaxProvider", Helpers.strNoSyntaxProvider));
                    }
                    if (MetadataProvider == null)
                    {
                        throw new QueryBuilderException(Helpers.Localizer.GetString("strNoMetadataProvider", Helpers.strNoMetadataProvider));
                    }
                    MetadataContainer.Clear();
                    MetadataContainer.LoadMetadataByFilter(MetadataFilter, null);
                    RefreshDatasourcesMetadata(Query);
                }
                finally
                {
                    MetadataContainer.EndUpdate();
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// These three checks cast the name to SQLQualifiedName, so a name of another type throws
        /// InvalidCastException.
        /// </summary>
        public bool IsNameOfTable(SQLDatabaseObject name)
        {
            return _metadataContainer.FindTableByFullName((SQLQualifiedName)name) != null;
        }

        public bool IsNameOfView(SQLDatabaseObject name)
        {
            return _metadataContainer.FindViewByFullName((SQLQualifiedName)name) != null;
        }

        public bool IsNameOfProcedure(SQLDatabaseObject name)
        {
            return _metadataContainer.FindProcedureByFullName((SQLQualifiedName)name) != null;
        }

        /// <summary>
        /// The list is always cleared; in offline mode it stays empty.
        /// </summary>
        public void GetDatabaseList(SQLQualifiedNameList databaseList)
        {
            databaseList.Clear();
            if (!OfflineMode)
            {
                SQLContext.GetDatabasesList(databaseList);
            }
        }


        /// <summary>
        /// Unlike the overload above, this one asks the context even in offline mode, and returns
        /// each name's QualifiedName text in list order.
        /// </summary>
        public void GetDatabaseList(List<string> databaseList)
        {
            SQLQualifiedName item;
            SQLQualifiedNameList list = new SQLQualifiedNameList(SQLContext);

            SQLContext.GetDatabasesList(list);
            databaseList.Clear();
            if (list.Count > 0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    item = list[i] as SQLQualifiedName;
                    databaseList.Add(item.QualifiedName);
                }
            }
        }


        /// <summary>
        /// Adds one database's metadata on top of what is already loaded (nothing is cleared
        /// first), then rebinds the datasources.
        /// </summary>
        public void LoadMetadata(SQLQualifiedName database)
        {
            MetadataContainer.LoadMetadataByFilter(MetadataFilter, database);
            RefreshDatasourcesMetadata(Query);
        }

        /// <summary>
        /// The name is parsed with quoting applied where needed, and the parsed object is disposed
        /// in the finally block after loading.
        /// </summary>
        public void LoadMetadata(string database)
        {
            SQLQualifiedName db = SQLContext.ParseQualifiedNameQuoteIfNeed(database) as SQLQualifiedName;
            try
            {
                MetadataContainer.LoadMetadataByFilter(MetadataFilter, db);
                RefreshDatasourcesMetadata(Query);
            }
            finally
            {
                db.Dispose();
            }
        }

        public void LoadMetadataByFilter(MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            // A null filter falls back to the control's own MetadataFilter.
            MetadataContainer.LoadMetadataByFilter(metadataFilter != null ? metadataFilter : MetadataFilter, database);
            RefreshDatasourcesMetadata(Query);
        }

        public void LoadMetadataByMask(string objectMask, string schemaMask, SQLQualifiedName database)
        {
            MetadataContainer.LoadMetadataByMask(objectMask, schemaMask, database);
            RefreshDatasourcesMetadata(Query);
        }

        public void LoadMetadataByMask(string objectMask, string schemaMask, string database)
        {
            MetadataContainer.LoadMetadataByMask(objectMask, schemaMask, database);
            RefreshDatasourcesMetadata(Query);
        }

        public void ClearMetadataByMask(string objectMask, string schemaMask, SQLQualifiedName database)
        {
            // Datasources are refreshed after the removal so diagram objects stop pointing at
            // metadata that was cleared.
            MetadataContainer.ClearMetadataByMask(objectMask, schemaMask, database);
            RefreshDatasourcesMetadata(Query);
        }

        /// <summary>
        /// The output list is cleared first; only visible objects count, and the system test keeps
        /// objects whose System flag equals the argument. Example: system=false returns only user
        /// tables, each as its unquoted qualified name paired with its FullName object; the view
        /// and procedure versions below work the same way.
        /// </summary>
        public void GetTableNames(ArrayList names, bool system)
        {
            names.Clear();
            for (int i = 0; i < MetadataContainer.Count; i++)
            {
                MetadataObject obj = MetadataContainer[i];
                if (obj.Visible)
                {
                    if (((!system) && (!obj.System)) || ((system) && (obj.System)))
                    {
                        if ((obj is MetadataTable))
                        {
                            names.Add(new TextAndObject(obj.FullName.QualifiedNameWithoutQuotes, obj.FullName));
                        }
                    }
                }
            }
        }
        public void GetViewNames(ArrayList names, bool system)
        {
            names.Clear();
            for (int i = 0; i < MetadataContainer.Count; i++)
            {
                MetadataObject obj = MetadataContainer[i];
                if (obj.Visible)
                {
                    if (((!system) && (!obj.System)) || ((system) && (obj.System)))
                    {
                        if ((obj is MetadataView))
                        {
                            names.Add(new TextAndObject(obj.FullName.QualifiedNameWithoutQuotes, obj.FullName));
                        }
                    }
                }
            }
        }

        public void GetProcedureNames(ArrayList names, bool system)
        {
            names.Clear();
            for (int i = 0; i < MetadataContainer.Count; i++)
            {
                MetadataObject obj = (MetadataObject)MetadataContainer[i];
                if (obj.Visible)
                {
                    if (((!system) && (!obj.System)) || ((system) && (obj.System)))
                    {
                        if ((obj is MetadataProcedure))
                        {
                            names.Add(new TextAndObject(obj.FullName.QualifiedNameWithoutQuotes, obj.FullName));
                        }
                    }
                }
            }
        }

        private void SetMetadataTreeOptions(MetadataTreeOptions value)
        {
            _metadataTreeOptions.Assign(value);
        }

        private void SetCriteriListOptions(CriteriaListOptions value)
        {
            _criteriaListOptions.Assign(value);
        }

        /// <summary>
        /// Displays the MetadataContainer editor form.
        /// </summary>
        /// <param name="metadataContainer">The MetadataContainer object to be edited.</param>
        /// <param name="forceSaveResults">Reserved.</param>
        /// <returns>TRUE if the OK button was clicked, otherwise FALSE.</returns>
        public static bool EditMetadataContainer(MetadataContainer metadataContainer, bool forceSaveResults, MetadataFilter metadataFilter)
        {
            // Throws on a null container; the filter is optional and applied to the editor only
            // when given.
            if (metadataContainer == null)
            {
                throw new QueryBuilderException("metadataContainer parameter must be not null.");
            }
            using (MetadataContainerEditorForm dlg = new MetadataContainerEditorForm(metadataContainer, false))
            {
                if (metadataFilter != null)
                {
                    dlg.MetadataFilter = metadataFilter;
                }
                return dlg.ShowDialog() == DialogResult.OK;
            }
        }

        /// <summary>
        /// Displays the MetadataContainer editor form.
        /// </summary>
        /// <param name="metadataContainer">The MetadataContainer object to be edited.</param>
        /// <returns>TRUE if the OK button was clicked, otherwise FALSE.</returns>
        public static bool EditMetadataContainerStandalone(MetadataContainer metadataContainer)
        {
            if (metadataContainer == null)
            {
                throw new QueryBuilderException("metadataContainer parameter must be not null.");
            }
            using (MetadataContainerEditorForm dlg = new MetadataContainerEditorForm(metadataContainer, true))
            {
                return dlg.ShowDialog() == DialogResult.OK;
            }
        }

        /// <summary>
        /// Displays the MetadataContainer load form.
        /// </summary>
        /// <param name="metadataContainer">The MetadataContainer object to load.</param>
        /// <returns>TRUE if the Load button was clicked, otherwise FALSE.</returns>
        public static bool LoadMetadataContainer(MetadataContainer metadataContainer, MetadataFilter metadataFilter)
        {
            // Opens the load form in its non-standalone mode and applies the filter only when one
            // is passed.
            using (MetadataContainerLoadForm dlg = new MetadataContainerLoadForm(metadataContainer, false))
            {
                if (metadataFilter != null)
                {
                    dlg.MetadataFilter = metadataFilter;
                }
                return dlg.ShowDialog() == DialogResult.OK;
            }
        }

        /// <summary>
        /// Displays the MetadataContainer load form. Saves the retrieved metadata to the specified-below file.
        /// </summary>
        /// <param name="fileName">The filename metadata must be saved to.</param>
        /// <returns>TRUE if the Load button was clicked, otherwise FALSE.</returns>
        public static bool FetchMetadataToFile(out string fileName)
        {
            // Builds a temporary context and container wired to each other as in Initialize; all
            // three objects are disposed on return, so only the file name outlives the call.
            using (BaseSQLContext sqlContext = new BaseSQLContext(null))
            {
                using (MetadataContainer mc = new MetadataContainer((MetadataBase)null, sqlContext))
                {
                    sqlContext.MetadataContainer = mc;
                    using (MetadataContainerLoadForm dlg = new MetadataContainerLoadForm(mc, true))
                    {
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            fileName = dlg.XMLFileName;
                            return true;
                        }
                        // On cancel the out parameter is set to null, since every path must assign
                        // it.
                        fileName = null;
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// Returns a value indicating whether the specified control is design-time hosted.
        /// </summary>
        /// <param name="ctrl">A Control object to get the designer host from.</param>
        /// <returns>TRUE if design-time host is found, otherwise FALSE.</returns>
        public bool IsControlDesignerHosted(Control ctrl)
        {
            // Recurses up the parent chain and stops at the first sited control in design mode; a
            // chain with none returns false once it passes the top-level parent.
            if (ctrl != null)
            {
                if (ctrl.Site != null)
                {
                    if (ctrl.Site.DesignMode)
                    {
                        return true;
                    }

                    return IsControlDesignerHosted(ctrl.Parent);
                }
                return IsControlDesignerHosted(ctrl.Parent);
            }

            return false;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }
        /// <summary>
        /// Shows the Query Builder properties window as a dialog.
        /// </summary>
        public void ShowQueryBuilderPropertiesForm(string title, QueryBuilderProperties flags, BaseSQLBuilder builder)
        {
            // After the dialog is disposed, a garbage collection is forced and pending finalizers
            // are waited for.
            using (QueryBuilderPropertiesForm dlg = new QueryBuilderPropertiesForm(this, title, flags, builder))
            {
                dlg.ShowDialog();
            }
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
        #endregion

        #region Events Fired From Nested Objects

        /// <summary>
        /// [INTERNAL]
        /// </summary>
        internal void OnDiagramObjectAdding(SQLFromSource fromObject, Point pos, ref bool abort)
        {
            // Handlers of this and the other ref-abort events below cancel the action by setting
            // abort to true; with no handler the flag is left as the caller passed it.
            if (DiagramObjectAdding != null)
            {
                DiagramObjectAdding(fromObject, pos, ref abort);
            }
        }

        /// <summary>
        /// [INTERNAL]
        /// </summary>
        internal void OnDiagramObjectAdded(UnionSubQuery query, DataSource addedObject)
        {
            if (DiagramObjectAdded != null)
            {
                DiagramObjectAdded(query, addedObject);
            }
        }

        /// <summary>
        /// [INTERNAL]
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void OnDiagramObjectDeleting(UnionSubQuery query, DataSource datasource, ref bool abort)
        {
            if (DiagramObjectDeleting != null)
            {
                DiagramObjectDeleting(query, datasource, ref abort);
            }
        }
        #endregion

        private void Verify()
        {
        }

        /// <summary>
        /// On becoming visible, the metadata tree is reloaded only if it is empty, and the
        /// structure tree is always refreshed; both need the visual components.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
            {
                Verify();
                if ((_metadataTree != null) && (_metadataTree.IsEmpty))
                {
                    _metadataTree.ReloadNodes(true);
                }
                UpdateQueryStructureTree();
            }
        }

        /// <summary>
        /// Handles the three message numbers this class posts to itself: 1025 loads pending SQL
        /// (from SetSQL and RecreateCriteriaListControl), 1026 disposes queued controls (from
        /// FireSQLUpdated and ReadSyntaxProviderCaps), and 1027 clears the query after QueryAwake
        /// refused to wake. Every message, these included, still goes on to the base WndProc.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 1025)
            {
                SetSqlInternal();
            }
            else
                if (m.Msg == 1026)
                {
                    DestroyOrphanedControls();
                }
                else
                    if (m.Msg == 1027)
                    {
                        // The flag keeps any FireSQLUpdated reached during this Clear from asking
                        // QueryAwake again or leaving sleep mode, so the stored text survives.
                        _sleepModeSettingText = true;
                        try
                        {
                            BeginUpdate();
                            try
                            {
                                Clear();
                            }
                            finally
                            {
                                EndUpdate();
                            }
                        }
                        finally
                        {
                            _sleepModeSettingText = false;
                        }
                    }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Uses a private builder that copies the server builder but keeps virtual fields and
        /// objects unexpanded. The XML has a root element with an SQL child holding the result
        /// AST's text and a SubQueries child that each subquery writes into. Reading ResultQueryAST
        /// may rebuild the cached AST. Any exception returns an empty string, and the builder is
        /// disposed either way.
        /// </summary>
        private string GetLayout()
        {
            SQLBuilder sqlbld = (SQLBuilder)new SQLBuilderFast(null);
            try
            {
                sqlbld.Assign(SQLContext.SQLBuilderExpressionForServer);
                sqlbld.ExpandVirtualFields = false;
                sqlbld.ExpandVirtualObjects = false;

                System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                System.Xml.XmlElement xmlRoot = xmlDoc.CreateElement("ActiveQueryBuilderLayout");
                xmlDoc.AppendChild(xmlRoot);
                System.Xml.XmlElement xmlSQL = xmlDoc.CreateElement("SQL");
                xmlSQL.InnerText = this.ResultQueryAST.SimpleSQL(sqlbld);
                xmlRoot.AppendChild(xmlSQL);
                System.Xml.XmlElement xmlSubQueries = xmlDoc.CreateElement("SubQueries");
                xmlRoot.AppendChild(xmlSubQueries);
                for (int i = 0; i < SubQueryCount; i++)
                {
                    SubQueries[i].SaveLayout(xmlDoc, xmlSubQueries, sqlbld);
                }
                return xmlDoc.OuterXml;
            }
            catch
            {
                return "";
            }
            finally
            {
                sqlbld.Dispose();
            }
        }

        /// <summary>
        /// Reverse of GetLayout with the same builder settings. The SQL goes through SyncSQL so it
        /// loads synchronously and the subqueries exist before their layouts are applied; without
        /// an SQL element nothing changes. Any exception, including malformed or empty XML, is
        /// caught and ignored, leaving whatever state was reached.
        /// </summary>
        private void SetLayout(string layout)
        {
            SQLBuilder sqlbld = (SQLBuilder)new SQLBuilderFast(null);
            try
            {
                sqlbld.Assign(SQLContext.SQLBuilderExpressionForServer);
                sqlbld.ExpandVirtualFields = false;
                sqlbld.ExpandVirtualObjects = false;

                System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                xmlDoc.LoadXml(layout);
                System.Xml.XmlElement xmlRoot = xmlDoc.DocumentElement;
                if (xmlRoot != null)
                {
                    System.Xml.XmlElement xmlSQL = (System.Xml.XmlElement)Helpers.FindChildByName("SQL", xmlRoot);
                    if (xmlSQL != null)
                    {
                        this.SyncSQL = xmlSQL.InnerText;
                        System.Xml.XmlElement xmlSubQueries = (System.Xml.XmlElement)Helpers.FindChildByName("SubQueries", xmlRoot);
                        if (xmlSubQueries != null)
                        {
                            for (int i = 0; i < SubQueryCount; i++)
                            {
                                SubQueries[i].LoadLayout(xmlSubQueries, sqlbld);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                sqlbld.Dispose();
            }
        }

        /// <summary>
        /// Needs the visual components, because the structure tree is updated directly after the
        /// query's texts.
        /// </summary>
        private void SetLanguage(string language)
        {
            Helpers.Localizer.Language = language;
            this.Query.LanguageChanged();

            _queryStructureTree.UpdateTree();
        }

        /// <summary>
        /// Regenerates the result AST first if it is stale, so the statistics match the current
        /// query.
        /// </summary>
        private QueryStatistics GetQueryStatistics()
        {
            if (!IsResultQueryASTGenerated())
            {
                GenerateResultQueryAST();
            }
            return _statistics;
        }

        /// <summary>
        /// Child controls call this pair so drag events raise the DragOver and DragDrop events of
        /// the QueryBuilder itself.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ForwardedDragOver(DragEventArgs e)
        {
            OnDragOver(e);
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ForwardedDragDrop(DragEventArgs e)
        {
            OnDragDrop(e);
        }


        /// <summary>
        /// Visibility starts as true and is passed to the filter event for the object's type;
        /// objects of other types, or types with no handler, stay visible.
        /// </summary>
        void MetadataContainer_GetMetadataObjectVisible(MetadataContainer sender, MetadataObject metadataObject, ref bool visible)
        {
            visible = true;
            if (metadataObject is MetadataTable)
            {
                if (FilterTable != null)
                {
                    FilterTable(this, metadataObject.FullName.QualifiedName, ref visible);
                }
            }
            else
                if (metadataObject is MetadataView)
                {
                    if (FilterView != null)
                    {
                        FilterView(this, metadataObject.FullName.QualifiedName, ref visible);
                    }
                }
                else
                    if (metadataObject is MetadataProcedure)
                    {
                        if (FilterProcedure != null)
                        {
                            FilterProcedure(this, metadataObject.FullName.QualifiedName, ref visible);
                        }
                    }
                    else
                        if (metadataObject is MetadataSynonym)
                        {
                            if (FilterSynonym != null)
                            {
                                FilterSynonym(this, metadataObject.FullName.QualifiedName, ref visible);
                            }
                        }
        }

        internal bool IsResultQueryASTGenerated()
        {
            return _resultQueryAST != null;
        }

        bool GetUseAltNames()
        {
            return SQLContext.SQLBuilderExpression.UseAltNames;
        }

        /// <summary>
        /// Sets the flag on the expression, quoted, non-quoted and metadata builders inside one
        /// context update, reloads the metadata tree so its nodes show the chosen names, and
        /// refreshes the controls.
        /// </summary>
        void SetUseAltNames(bool value)
        {
            SQLContext.BeginUpdate();
            try
            {
                SQLContext.SQLBuilderExpression.UseAltNames = value;
                SQLContext.SQLBuilderExpressionQuoted.UseAltNames = value;
                SQLContext.SQLBuilderExpressionNonQuoted.UseAltNames = value;
                SQLContext.SQLBuilderMetadata.UseAltNames = value;
                if (_metadataTree != null)
                {
                    _metadataTree.ReloadNodes(true);
                }
                this.DoUpdateControlParams();
            }
            finally
            {
                SQLContext.EndUpdate();
            }
        }

        protected void OnActiveSubQueryChanged()
        {
            if (ActiveSubQueryChanged != null)
            {
                ActiveSubQueryChanged(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Ignores calls that do not change the state, so SleepModeChanged fires once per
        /// transition.
        /// </summary>
        private void SetSleepMode(bool value)
        {
            if (value != SleepMode)
            {
                if (value)
                {
                    SleepModeOn();
                }
                else
                {
                    SleepModeOff();
                }
            }
        }


        /// <summary>
        /// Leaves the stored text alone; the setters store it right after through SetSleepModeText.
        /// </summary>
        private void SleepModeOn()
        {
            _sleepMode = true;
            if (SleepModeChanged != null)
            {            
                SleepModeChanged(this, EventArgs.Empty);
            }
        }


        /// <summary>
        /// Clears the stored text so GetSQL goes back to generating SQL from the query.
        /// </summary>
        private void SleepModeOff()
        {
            _sleepMode = false;
            _sleepModeText = "";

            if (SleepModeChanged != null)
            {
                SleepModeChanged(this, EventArgs.Empty);
            }
        }


        /// <summary>
        /// Tokenizes with the dialect's scanner and skips leading "(" tokens. A first real token of
        /// SELECT gives true; WITH gives true unless any token is INSERT or UPDATE; anything else,
        /// or no tokens, gives false. Tokens are compared upper-cased. Example: "((SELECT 1))" is
        /// true, "WITH c AS (SELECT 1) UPDATE t SET a = 1" is false. Needs a syntax provider, or it
        /// throws.
        /// </summary>
        private bool IsSelectStatement(string sql)
        {
            bool result = false;
            if (SyntaxProvider != null)
            {
                BaseScanner syntaxProviderLexer = SyntaxProvider.CreateScanner();
                syntaxProviderLexer.Init(sql);
                if (syntaxProviderLexer.Count > 0)
                {
                    int i = 0;
                    for (; i < syntaxProviderLexer.Count; ++i)
                    {
                        if (syntaxProviderLexer.GetToken(i).val != "(")
                        {
                            break;
                        }
                    }

                    string str = syntaxProviderLexer.GetToken(i).val.ToUpper();

                    if (str == "SELECT")
                    {
                        result = true;
                    }
                    else
                        if (str == "WITH")
                        {
                            result = true;
                            // The INSERT/UPDATE search restarts at the first token, so it scans
                            // the whole statement, leading parentheses included.
                            i = 0;
                            for (; i < syntaxProviderLexer.Count; ++i)
                            {
                                str = syntaxProviderLexer.GetToken(i).val.ToUpper();
                                if ((str == "INSERT") || (str == "UPDATE"))
                                {
                                    result = false;
                                    break;
                                }
                            }

                        }
                        else
                        {
                            result = false;
                        }

                }
                else
                {
                    result = false;
                }

            }
            else
            {
                throw new QueryBuilderException(Helpers.Localizer.GetString("strNoSyntaxProvider", Helpers.strNoSyntaxProvider));
            }
            return result;
        }

        /// <summary>
        /// Runs only for new text. Under the flag and an update block, it clears the query, stores
        /// the text and fires the update; the flag keeps FireSQLUpdated from calling SleepModeOff,
        /// which would wipe the text just stored.
        /// </summary>
        private void SetSleepModeText(string value)
        {
            if (value != SleepModeText)
            {                
                _sleepModeSettingText = true;
                try
                {
                    BeginUpdate();
                    try
                    {
                        Clear();
                        _sleepModeText = value;
                        FireSQLUpdated();
                    }
                    finally
                    {
                        EndUpdate();
                    }
                }
                finally
                {
                    _sleepModeSettingText = false;
                }                
            }
        }

        /// <summary>
        /// Builds the AST on demand, so callers always get an up-to-date statement.
        /// </summary>
        private SQLSelectStatement GetResultQueryAST()
        {
            if (!IsResultQueryASTGenerated())
            {
                GenerateResultQueryAST();
            }
            return _resultQueryAST;
        }

        /// <summary>
        /// This and the Dig methods below walk the whole query tree and rebuild each union part's
        /// criteria list controls. A subquery holding a single union subquery is handled directly,
        /// otherwise as a union group, nested groups recursively, and then every child subquery.
        /// </summary>
        private void DigUnionSubQuery(UnionSubQuery u)
        {
            u.CriteriaList.DestroyControls();
            u.CriteriaList.CreateControls();
        }

        private void DigUnionGroup(UnionGroup g)
        {
            for (int i = 0; i < g.Count; i++)
            {
                if (g.Items[i] is UnionGroup)
                {
                    DigUnionGroup((UnionGroup)g.Items[i]);
                }
                else
                    if (g.Items[i] is UnionSubQuery)
                    {
                        DigUnionSubQuery((UnionSubQuery)g.Items[i]);
                    }
            }
        }

        private void DigQuery(SubQuery q)
        {
            if ((q.Count == 1) && (q.Items[0] is UnionSubQuery))
            {
                DigUnionSubQuery((UnionSubQuery)q.Items[0]);
            }
            else
            {
                DigUnionGroup(q);
            }
            for (int i = 0; i < q.SubQueryCount; i++)
            {
                DigQuery((SubQuery)q.SubQueries[i]);
            }
        }

        /// <summary>
        /// Rebuilds every criteria list and then posts message 1025; reading Handle creates the
        /// handle if needed, and the message loads SQL only if a parsed statement is still pending.
        /// </summary>
        internal void RecreateCriteriaListControl()
        {
            DigQuery(this.Query);
            Win32.PostMessage(Handle, 1025, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// A real change rebuilds every criteria list control so the new setting reaches them.
        /// </summary>
        private void SetUseCustomExpressionBuilder(CustomExpressionBuilderColumns value)
        {
            if (_useCustomExpressionBuilder != value)
            {
                _useCustomExpressionBuilder = value;
                RecreateCriteriaListControl();
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void OnCustomExpressionBuilder(QueryBuilder queryBuilder, CriteriaItem criteriaItem, int conditionIndex, string expression)
        {
            if (CustomExpressionBuilder != null)
            {
                CustomExpressionBuilder(queryBuilder, criteriaItem, conditionIndex, expression);
            }
        }

        /// <summary>
        /// Assigning the same instance is skipped; otherwise the existing options object stays and
        /// takes the new values through Assign.
        /// </summary>
        private void SetFieldListOptions(FieldListOptions options)
        {
            if (_fieldListOptions != options)
            {
                _fieldListOptions.Assign(options);
            }
        }

        /// <summary>
        /// A null group returns at once; datasources refresh their metadata and nested groups are
        /// walked recursively.
        /// </summary>
        private void RefreshDatasourcesMetadataInDatasourceGroup(DatasourceGroup group)
        {
            if (group == null)
            {
                return;
            }
            for (int i = 0; i < group.Count; i++)
            {
                if (group[i] is DataSource)
                {
                    ((DataSource)group[i]).RefreshMetadata();
                }
                else
                    if (group[i] is DatasourceGroup)
                    {
                        RefreshDatasourcesMetadataInDatasourceGroup((DatasourceGroup)group[i]);
                    }
            }
        }

        /// <summary>
        /// Descends through nested union groups to each union subquery's FROM clause.
        /// </summary>
        private void RefreshDatasourcesMetadataInUnionGroup(UnionGroup group)
        {
            for (int i = 0; i < group.Count; i++)
            {
                if (group[i] is UnionGroup)
                {
                    RefreshDatasourcesMetadataInUnionGroup((UnionGroup)group[i]);
                }
                else
                    if (group[i] is UnionSubQuery)
                    {
                        RefreshDatasourcesMetadataInDatasourceGroup(((UnionSubQuery)group[i]).FromClause);
                    }
            }
        }

        /// <summary>
        /// Each recursion level opens its own update block, so the counter nests and refreshes are
        /// batched until the outermost EndUpdate.
        /// </summary>
        private void RefreshDatasourcesMetadata(SubQuery subQuery)
        {
            BeginUpdate();
            try
            {
                RefreshDatasourcesMetadataInUnionGroup(subQuery);
                for (int i = 0; i < subQuery.SubQueryCount; i++)
                {
                    RefreshDatasourcesMetadata((SubQuery)subQuery.SubQueries[i]);
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Lets handlers change the field list shown for a datasource before it is used.
        /// </summary>
        internal void OnCustomizeDatasourceFieldList(DataSource datasource, MetadataFieldList fieldList)
        {
            if (CustomizeDatasourceFieldList != null)
            {
                CustomizeDatasourceFieldList(this, datasource, fieldList);
            }
        }

        /// <summary>
        /// Handlers that draw the item themselves set handled to true.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void OnFieldListDrawItem(Graphics g, Rectangle rect, DrawItemState state, MetadataField field, ref bool handled)
        {
            if (FieldListDrawItem != null)
            {
                FieldListDrawItem(g, rect, state, field, ref handled);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void OnCriteriaListControlInitialization(QueryBuilder sender, Control control)
        {
            if (CriteriaListControlInitialization != null)
            {
                CriteriaListControlInitialization(sender, control);
            }
        }

        /// <summary>
        /// Sets the field directly, unlike the DiagramObjectColor setter, so the controls are not
        /// refreshed here.
        /// </summary>
        void ResetDiagramObjectColor()
        {
            _diagramObjectColor = SystemColors.Window;
        }

        /// <summary>
        /// Regenerates the result AST first if needed, so the parameters come from the current
        /// query.
        /// </summary>
        ParameterList GetParameters()
        {
            if (!IsResultQueryASTGenerated())
            {
                GenerateResultQueryAST();
            }
            return _parameters;
        }


        private void SetLinkOptions(LinkOptions options)
        {
            if (_linkOptions != options)
            {
                _linkOptions.Assign(options);
            }
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        public void OnLinkDeleting(QueryBuilder sender, UnionSubQuery unionSubQuery, Link link, ref bool abort)
        {
            if (LinkDeleting != null)
            {
                LinkDeleting(sender, unionSubQuery, link, ref abort);
            }
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        public void OnLinkCreated(QueryBuilder sender, Link link)
        {
            if (LinkCreated != null)
            {
                LinkCreated(sender, link);
            }
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        public void OnLinkDragOver(QueryBuilder sender, UnionSubQuery unionSubQuery, DataSource fromDatasource, MetadataField fromField, DataSource toDatasource, MetadataField toField, MetadataRelation correspondingMetadataRelation, ref bool abort)
        {
            if (LinkDragOver != null)
            {
                LinkDragOver(sender, unionSubQuery, fromDatasource, fromField, toDatasource, toField, correspondingMetadataRelation, ref abort);
            }
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        public void OnLinkCreating(QueryBuilder sender, UnionSubQuery unionSubQuery, DataSource fromDatasource, MetadataField fromField, DataSource toDatasource, MetadataField toField, MetadataRelation correspondingMetadataRelation, ref bool abort)
        {
            if (LinkCreating != null)
            {
                LinkCreating(sender, unionSubQuery, fromDatasource, fromField, toDatasource, toField, correspondingMetadataRelation, ref abort);
            }
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        public void OnBeforeDatasourceFieldDrag(QueryBuilder sender, UnionSubQuery unionSubQuery, DataSource datasource, MetadataField field, ref bool abort)
        {
            if (BeforeDatasourceFieldDrag != null)
            {
                BeforeDatasourceFieldDrag(sender, unionSubQuery, datasource, field, ref abort);
            }
        }

        /// <summary>
        /// Handlers may replace newValue through the ref argument or cancel the edit through abort.
        /// </summary>
        public void OnGridCellValueChanging(QueryBuilder sender, UnionSubQuery unionSubQuery, CriteriaList criteriaList, CriteriaItem criteriaItem, int column, int row, object oldValue, ref object newValue, ref bool abort)
        {
            if (GridCellValueChanging != null)
            {
                GridCellValueChanging(sender, unionSubQuery, criteriaList, criteriaItem, column, row, oldValue, ref newValue, ref abort);
            }
        }


        public void OnGridCellValueChanged(QueryBuilder sender, UnionSubQuery unionSubQuery, CriteriaList criteriaList, CriteriaItem criteriaItem, int column, int row, object oldValue, object newValue)
        {
            if (GridCellValueChanged != null)
            {
                GridCellValueChanged(sender, unionSubQuery, criteriaList, criteriaItem, column, row, oldValue, newValue);
            }
        }

        /// <summary>
        /// Handlers may rewrite the caption through the ref argument.
        /// </summary>
        internal void OnCustomizeDatasourceCaption(QueryBuilder sender, UnionSubQuery unionSubQuery, DataSource datasource, ref string caption)
        {
            if (CustomizeDatasourceCaption != null)
            {
                CustomizeDatasourceCaption(sender, unionSubQuery, datasource, ref caption);
            }
        }
        internal void OnBeforePropertiesDialog(QueryBuilder sender, ControlOwner controlOwner, ref bool abort)
        {
            if (BeforePropertiesDialog != null)
            {
                BeforePropertiesDialog(sender, controlOwner, ref abort);
            }
        }

        internal void OnAfterPropertiesDialog(QueryBuilder sender, ControlOwner controlOwner)
        {
            if (AfterPropertiesDialog != null)
            {
                AfterPropertiesDialog(sender, controlOwner);
            }
        }

        /// <summary>
        /// A real change refreshes the side panels and then rebuilds every criteria list control
        /// with the new border style.
        /// </summary>
        private void SetFlatBorders(bool value)
        {
            if (_flatBorders != value)
            {
                _flatBorders = value;
                DoUpdateControlParams();
                RecreateCriteriaListControl();
            }
        }

        /// <summary>
        /// Metadata changes invalidate only the statistics; the cached AST and parameters are kept.
        /// </summary>
        private void MetadataContainer_Updated(object sender, EventArgs e)
        {
            if (_statistics != null)
            {
                _statistics.SetStatisticsInvalid();
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void OnDatasourceFieldAdding(QueryBuilder sender, UnionSubQuery unionSubQuery, DataSource datasource, MetadataField field, ref bool abort)
        {
            if (DatasourceFieldAdding != null)
            {
                DatasourceFieldAdding(sender, unionSubQuery, datasource, field, ref abort);
            }
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        public void OnDatasourceFieldAdded(QueryBuilder sender, UnionSubQuery unionSubQuery, DataSource datasource, MetadataField field, CriteriaItem criteriaItem)
        {
            if (DatasourceFieldAdded != null)
            {
                DatasourceFieldAdded(sender, unionSubQuery, datasource, field, criteriaItem);
            }
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        public void OnDatasourceFieldRemoving(QueryBuilder sender, UnionSubQuery unionSubQuery, DataSource datasource, MetadataField field, ref bool abort)
        {
            if (DatasourceFieldRemoving != null)
            {
                DatasourceFieldRemoving(sender, unionSubQuery, datasource, field, ref abort);
            }
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        public void OnDatasourceFieldRemoved(QueryBuilder sender, UnionSubQuery unionSubQuery, DataSource datasource, MetadataField field)
        {
            if (DatasourceFieldRemoved != null)
            {
                DatasourceFieldRemoved(sender, unionSubQuery, datasource, field);
            }
        }

        /// <summary>
        /// Public so this notification can be raised directly, as FireSQLUpdated does after its
        /// listeners.
        /// </summary>
        public void OnSQLUpdated()
        {
            if (SQLUpdated != null)
            {
                SQLUpdated(this, EventArgs.Empty);
            }
        }

        private SkipKeywordMode GetOuterKeywordInLinks()
        {
            return SQLContext.SQLBuilderExpression.OuterKeywordInLinks;
        }

        /// <summary>
        /// Writes all six builders inside one context update so the display, quoted, metadata and
        /// server forms of the SQL stay consistent; the three keyword setters below follow the same
        /// pattern.
        /// </summary>
        private void SetOuterKeywordInLinks(SkipKeywordMode value)
        {
            SQLContext.BeginUpdate();
            try
            {
                SQLContext.SQLBuilderExpression.OuterKeywordInLinks = value;
                SQLContext.SQLBuilderExpressionQuoted.OuterKeywordInLinks = value;
                SQLContext.SQLBuilderExpressionNonQuoted.OuterKeywordInLinks = value;
                SQLContext.SQLBuilderMetadata.OuterKeywordInLinks = value;
                SQLContext.SQLBuilderExpressionForServer.OuterKeywordInLinks = value;
                SQLContext.SQLBuilderExpressionForServerWithoutQuotes.OuterKeywordInLinks = value;
            }
            finally
            {
                SQLContext.EndUpdate();
            }
        }

        private SkipKeywordMode GetInnerKeywordInLinks()
        {
            return SQLContext.SQLBuilderExpression.InnerKeywordInLinks;
        }

        private void SetInnerKeywordInLinks(SkipKeywordMode value)
        {
            SQLContext.BeginUpdate();
            try
            {
                SQLContext.SQLBuilderExpression.InnerKeywordInLinks = value;
                SQLContext.SQLBuilderExpressionQuoted.InnerKeywordInLinks = value;
                SQLContext.SQLBuilderExpressionNonQuoted.InnerKeywordInLinks = value;
                SQLContext.SQLBuilderMetadata.InnerKeywordInLinks = value;
                SQLContext.SQLBuilderExpressionForServer.InnerKeywordInLinks = value;
                SQLContext.SQLBuilderExpressionForServerWithoutQuotes.InnerKeywordInLinks = value;
            }
            finally
            {
                SQLContext.EndUpdate();
            }
        }

        private SkipKeywordMode GetAsKeywordInExpressionAlias()
        {
            return SQLContext.SQLBuilderExpression.AsKeywordInExpressionAlias;
        }

        private void SetAsKeywordInExpressionAlias(SkipKeywordMode value)
        {
            SQLContext.BeginUpdate();
            try
            {
                SQLContext.SQLBuilderExpression.AsKeywordInExpressionAlias = value;
                SQLContext.SQLBuilderExpressionQuoted.AsKeywordInExpressionAlias = value;
                SQLContext.SQLBuilderExpressionNonQuoted.AsKeywordInExpressionAlias = value;
                SQLContext.SQLBuilderMetadata.AsKeywordInExpressionAlias = value;
                SQLContext.SQLBuilderExpressionForServer.AsKeywordInExpressionAlias = value;
                SQLContext.SQLBuilderExpressionForServerWithoutQuotes.AsKeywordInExpressionAlias = value;
            }
            finally
            {
                SQLContext.EndUpdate();
            }
        }

        private SkipKeywordMode GetAsKeywordInObjectAlias()
        {
            return SQLContext.SQLBuilderExpression.AsKeywordInObjectAlias;
        }

        private void SetAsKeywordInObjectAlias(SkipKeywordMode value)
        {
            SQLContext.BeginUpdate();
            try
            {
                SQLContext.SQLBuilderExpression.AsKeywordInObjectAlias = value;
                SQLContext.SQLBuilderExpressionQuoted.AsKeywordInObjectAlias = value;
                SQLContext.SQLBuilderExpressionNonQuoted.AsKeywordInObjectAlias = value;
                SQLContext.SQLBuilderMetadata.AsKeywordInObjectAlias = value;
                SQLContext.SQLBuilderExpressionForServer.AsKeywordInObjectAlias = value;
                SQLContext.SQLBuilderExpressionForServerWithoutQuotes.AsKeywordInObjectAlias = value;
            }
            finally
            {
                SQLContext.EndUpdate();
            }
        }
    }
    #endregion
}
