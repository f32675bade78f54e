/*
 * Hosts a visual builder for SQL SELECT statements as a WinForms user control. It owns an SQL
 * context, a metadata container and the root Query with its subquery tree, and, unless built in
 * non-visual mode, the tabs, structure tree and metadata tree. SQL text set through SQL, SyncSQL
 * or LayoutSQL is checked by IsSelectStatement when sleep mode is allowed, parsed by ParseSQL and
 * loaded into the Query either at once or through a posted window message. Other text puts the
 * control in sleep mode, where it is kept verbatim. SQLUpdated drops the cached result AST,
 * statistics and parameters, and the SQL, ResultQueryAST, Parameters and QueryStatistics getters
 * rebuild them on demand.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Collections;
using System.Drawing;
using System.Xml;
using System.Collections.Generic;

namespace lanleRa.PelroTec.QueryBuilder
{
	/// <summary>
	/// The Query Builder is a powerful and flexible SQL query object that fully supports
	/// the SELECT statement and includes visual design time features allowing create SQL
	/// queries with simple mouse point and click.
	/// </summary>
	[ToolboxBitmap(typeof(QueryBuilder)), ToolboxItem(true)]
    public class QueryBuilder : UserControl
	{
        #region Fields

        // Custom window messages
        private const int WM_APPLYSQL = 1025;
        /// <summary>
        /// Private window messages, numbered above the Win32 WM_USER base of 1024, the range Win32
        /// leaves to a window class for its own messages. WM_APPLYSQL makes WndProc apply the
        /// statement pending in fTmpSQL. This one makes WndProc dispose the controls queued in
        /// Helpers.ControlsToDestroy once the current call chain has returned.
        /// </summary>
        private const int WM_SQL_UPDATED = 1026;
        /// <summary>
        /// Posted by SQLUpdated while the control sleeps and a QueryAwake handler asked to ignore
        /// the change. WndProc answers it by clearing the query with fSleepModeSettingText set, so
        /// the clear does not wake the control.
        /// </summary>
        private const int WM_INVALIDATE_PARSER = 1027;

        // Current SQL state and analysis
        private BaseSQLContext fSQLContext;
        /// <summary>
        /// Root subquery of the whole statement. Initialize loads an empty AST into it and makes it
        /// the active subquery, and Dispose disposes it and sets it to null.
        /// </summary>
        private Query fQuery;
        /// <summary>
        /// Cached result AST built by GenerateResultQueryAST. Null means stale:
        /// SetResultQueryASTInvalid disposes it and then sets it to null.
        /// </summary>
        private SQLSelectStatement fResultQueryAST;
        /// <summary>
        /// Statement parsed by SetSQL or SetSyncSQL that is waiting to be loaded. SetSqlInternal
        /// hands it to fQuery.LoadFromAST and clears the field, and SetSyncSQL disposes any
        /// statement still pending before putting its own here.
        /// </summary>
        private SQLSelectStatement fTmpSQL;
        /// <summary>
        /// Parameters and statistics are derived from fResultQueryAST and set to null together with
        /// it. The Parameters and QueryStatistics getters recreate them through
        /// GenerateResultQueryAST.
        /// </summary>
        private ParameterList fParameters;
        private QueryStatistics fStatistics;

        // The root object of the chain of lists subqueries
        private readonly List<SubQuery> fSubQueries = new List<SubQuery>();

        // Visual controls state
        private bool fControlsCreated = false;

        // The current active subquery
        private SubQuery fActiveSubquery;

        // BeginUpdate/EndUpdate calls counter
        private int fUpdating;

        // The query builder sub-forms
        private ContextMenu fPopupMenu;
        /// <summary>
        /// Created on the first ShowAddObjectForm call and reused for every later call.
        /// </summary>
        internal Form fAddObjectForm = null;

        private bool fSnapDiagramObjects = false;
        /// <summary>
        /// Grid cell used when SnapDiagramObjects is on. SetSnapSize keeps each side between 0 and
        /// 20, and ShouldSerializeSnapSize treats 5x5 as the default.
        /// </summary>
        private Size fSnapSize = new Size(5, 5);
        private int fDefaultDiagramObjectWidth = 80;
        private int fMaxDiagramObjectHeight = -1;
        private Color fDiagramObjectColor = SystemColors.Window;
        private Font fDiagramObjectFont = Control.DefaultFont;
        private Font fTreeFont = Control.DefaultFont;
        /// <summary>
        /// Tab control holding the subquery pages. SetActiveSubquery and CreateControls select the
        /// active subquery's QueryPage in it.
        /// </summary>
        internal CustomTabControl fTabs;

        private QueryStructureTreeOptions fStructureTreeOptions;
        private QueryStructureTree fStructureTree;
        private PanelControl fStructurePanel;
        /// <summary>
        /// Outer panels docked at the left and right edges. DoUpdateControlParams hides them,
        /// together with their splitters, when the tree options turn a tree off.
        /// </summary>
        internal PanelControl fStructureSpacePanel;
        private System.Windows.Forms.Splitter fStructureSplitter;

        private MetadataTreeOptions fMetadataTreeOptions;
        internal MetadataTree fMetadataTree;
        private PanelControl fMetadataPanel;
        internal PanelControl fMetadataSpacePanel;
        private System.Windows.Forms.Splitter fMetadataSplitter;

        private CriteriaListOptions fCriteriaListOptions;

        private bool fCanReorderDatasources = true;
        private AddObjectFormOptions fAddObjectFormOptions;

        private bool fSortDiagramObjectFields = false;
        private bool fTableChecksCountInCaption = false;

        private LinkPainter fLinkStyle;
        private TabsAlignment fTabsAlignment;
        private TabAppearance fTabsAppearance;

        private MetadataFilter fMetadataFilter;
        private MetadataContainer fMetadataContainer;

        private int fExpressionColumnWidth = 100;

        private bool fQuoteAllIdentifiers = false;
        private ObjectPrefixSkippingEnum fObjectPrefixSkipping;

        /// <summary>
        /// Set by Dispose and by Application.ThreadExit. SQLUpdated, ReadSyntaxProviderCaps and
        /// SetSQL check it, so tree updates and message posting are skipped once teardown has
        /// begun.
        /// </summary>
        private bool fIsDisposing = false;
        private bool fParsingErrorOnUnknownObjects = false;
        private bool fUnionNavBarVisible = true;
        private CustomExpressionBuilderColumns fUseCustomExpressionBuilder;
        /// <summary>
        /// When false, SetSQL and SetSyncSQL send every text to the parser, so text other than
        /// SELECT raises a parse error instead of entering sleep mode.
        /// </summary>
        private bool fAllowSleepMode = true;
        /// <summary>
        /// True while fSleepModeText holds text other than SELECT verbatim. GetSQL then returns
        /// that text, and the query itself is kept empty.
        /// </summary>
        private bool fSleepMode = false;
        private string fSleepModeText;
        /// <summary>
        /// True while SetSleepModeText or the WM_INVALIDATE_PARSER handler is clearing the query.
        /// While it is set, SQLUpdated neither raises QueryAwake nor switches sleep mode off.
        /// </summary>
        private bool fSleepModeSettingText = false;

        internal bool IsDisposing
        {
            get { return fIsDisposing; }
        }

        internal bool ControlsCreated
        {
            get { return fControlsCreated; }
        }

        internal ContextMenu PopupMenu
        {
            get { return fPopupMenu; }
        }

        // Fires when on error in SQL statement
        public event SqlErrorEvenHandler SqlError;

        // Fires before the object is added to the diagram
        public event DiagramObjectAddingEventHandler DiagramObjectAdding;

        // Fires after the object is added to the diagram
        public event DiagramObjectAddedEventHandler DiagramObjectAdded;

        // Fires when context menu is popping up
        public event PopupMenuEventHandler ValidateContextMenu;

        // Table, View, Procedure, Synonym filters
        public event FilterDatabaseObjectEventHandler FilterTable;
        /// <summary>
        /// The filter events are raised by MetadataContainer_GetMetadataObjectVisible, one for each
        /// kind of metadata object. A handler hides an object by setting its ref flag to false.
        /// </summary>
        public event FilterDatabaseObjectEventHandler FilterView;
        public event FilterDatabaseObjectEventHandler FilterProcedure;
        public event FilterDatabaseObjectEventHandler FilterSynonym;

        /// <summary>
        /// Raised by SetActiveSubquery, and only when the active subquery really changes.
        /// </summary>
        public event EventHandler ActiveSubQueryChanged;
        /// <summary>
        /// Raised by SleepModeOn and SleepModeOff, which SetSleepMode calls only when the state
        /// really changes.
        /// </summary>
        public event EventHandler SleepModeChanged;
        /// <summary>
        /// Raised by SQLUpdated while the control sleeps. A handler that sets the ref flag to true
        /// keeps the sleep text, and the query is not recompiled.
        /// </summary>
        public event QueryAwakeEventHandler QueryAwake;

        /// <summary>
        /// Forwarded by CallCustomExpressionBuilder. Changing UseCustomExpressionBuilder rebuilds
        /// every criteria list control.
        /// </summary>
        public event CustomExpressionBuilderEventHandler CustomExpressionBuilder;

        #endregion

        #region Public properties

        [DefaultValue("Auto"), TypeConverter(typeof(LangTypeConverter))]
        public string Language
        {
            get { return Helpers.Localizer.Language; }
            // The localizer is switched first, so the query and the structure tree read the new
            // strings when they refresh.
            set { SetLanguage(value); }
        }

        // Parser supports an offline mode useful when metadata is not available
        // Set this property to "true" for strip the database metadata support
        [DefaultValue(false), Description("In the offline mode the query builder will don't try to retrieve information from a database.")]
        public bool OfflineMode
        {
            // Forwarded to the metadata container, so the value is stored there and not in this
            // control.
            get { return GetOfflineMode(); }
            set { SetOfflineMode(value); }
        }

        // The basic components of parser

        [Description("SQL dialect to use for query parsing.")]
        public BaseSyntaxProvider SyntaxProvider
        {
            // Stored in the SQL context. This control subscribes to the context's
            // SyntaxProviderChanged event in Initialize.
            get { return GetSyntaxProvider(); }
            set { SetSyntaxProvider(value); }
        }

        // Database object list provider
        [Description("Database connection provider.")]
        public BaseMetadataProvider MetadataProvider
        {
            get { return GetMetadataProvider(); }
            set { SetMetadataProvider(value); }
        }


        // Database object filter
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("Database object filter to use during the retrieving of database objects.")]
        public MetadataFilter MetadataFilter
        {
            get { return fMetadataFilter; }
            set { SetMetadataFilter(value); }
        }


        // The SQL components
        [Browsable(false)]
        public BaseSQLContext SQLContext
        {
            get { return fSQLContext; }
        }

        [Browsable(false)]
        public Query Query
        {
            get { return fQuery; }
        }

        [Browsable(false)]
        public SQLSelectStatement ResultQueryAST
        {
            // Generated on demand: a stale cache is rebuilt before it is returned.
            get { return GetResultQueryAST(); }
        }

        // Read/write ActiveSubQuery
        [Browsable(false)]
        public SubQuery ActiveSubQuery
        {
            get { return fActiveSubquery; }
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
            get { return fSubQueries; }
        }

        // Read/write SQL property

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SQL
        {
            // In sleep mode this returns the stored text other than SELECT. Otherwise it returns
            // the result SQL of the query.
            get { return GetSQL(); }
            // The setter may defer loading to a posted message. While the control has a parent and
            // a handle, reading SQL right after a change can still return the previous statement.
            set { SetSQL(value); }
        }

        // Read/write SQL property synchronously - useful for SQL editors
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SyncSQL
        {
            get { return GetSQL(); }
            // Loads the parsed statement before returning, with no posted message, so reading SQL
            // right afterwards reflects the new text.
            set { SetSyncSQL(value); }
        }


        // Database metadata container

        [Browsable(false)]
        public MetadataContainer MetadataContainer
        {
            get { return fMetadataContainer; }
        }

        // Some query object properties

        [Browsable(false)]
        public ParameterList Parameters
        {
            get
            {
                // Regenerates the result AST when it is stale. This also recreates fParameters
                // after SetResultQueryASTInvalid set it to null.
                if (!IsResultQueryASTGenerated())
                {
                    GenerateResultQueryAST();
                }
                return fParameters;
            }
        }

        [Browsable(false)]
        public QueryStatistics QueryStatistics
        {
            get { return GetQueryStatistics(); }
        }


        [Browsable(false)]
        public QueryStructureTree QueryStructureTree
        {
            get { return GetQueryStructureTree(); }
        }

        [Browsable(false)]
        public MetadataTree MetadataTree
        {
            get { return GetMetadataTree(); }
        }

        [Browsable(false)]
        public bool IsFreeVersion
        {
            get { return false; }
        }

        [DefaultValue(CustomExpressionBuilderColumns.Nowhere)]
        public CustomExpressionBuilderColumns UseCustomExpressionBuilder
        {
            set { SetUseCustomExpressionBuilder(value); }
            get { return fUseCustomExpressionBuilder; }
        }

        #endregion

        #region Public properties

        [Browsable(false)]
        public bool IsUpdating
        {
            // True while at least one BeginUpdate has no matching EndUpdate yet.
            get { return GetIsUpdating(); }
        }

        // Read/write CanReorderDatasources
		[Browsable(false), DefaultValue(true)]
        public bool CanReorderDatasources
        {
            get { return fCanReorderDatasources; }
            // Changing the value discards the current query through Clear.
            set { SetCanReorderDatasources(value); }
        }

        // Read/write SnapDiagramObjects
        [DefaultValue(false), Description("Snap objects on the diagram pane to a virtual grid.")]
        public bool SnapDiagramObjects
        {
            get { return fSnapDiagramObjects; }
            set { fSnapDiagramObjects = value; }
        }

        // Cell size of the snapping grid
        [Description("Cell size of an virtual grid to snap diagram objects to.")]
        public Size SnapSize
        {
            get { return fSnapSize; }
            // Each side is clamped to 0..20 before the size is stored.
            set { SetSnapSize(value); }
        }

        // Quote identifiers
        [DefaultValue(false), Description("Quote all identifiers.")]
        public bool QuoteAllIdentifiers
        {
            get { return fQuoteAllIdentifiers; }
            // Changing this discards the current query. GetQuoteAllIdentifiersInternal maps the
            // flag to IdentQuotation.All or IdentQuotation.IfNeed.
            set { SetQuoteAllIdentifiers(value); }
        }

        [DefaultValue(ObjectPrefixSkippingEnum.SkipAll)]
        public ObjectPrefixSkippingEnum ObjectPrefixSkipping
        {
            get { return fObjectPrefixSkipping; }
            set { SetObjectPrefixSkipping(value); }
        }

        // Links lines drawing style
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LinkPainter LinkStyle
        {
            get { return fLinkStyle; }
            set { SetLinkStyle(value); }
        }

        // Background color of the diagram objects
        [DefaultValue(typeof(SystemColors), "Window"), Description("The background color of the diagram objects.")]
        public Color DiagramObjectColor
        {
            get { return fDiagramObjectColor; }
            set { SetDiagramObjectColor(value); }
        }

        // For all diagram objects
        [Description("The font used to display text in the diagram objects.")]
        public Font DiagramObjectFont
        {
            get { return fDiagramObjectFont; }
            set { SetDiagramObjectFont(value); }
        }

        [Description("The font used to display text in the structure and metadata trees.")]
        public Font TreeFont
        {
            get { return fTreeFont; }
            set { SetTreeFont(value); }
        }

        // Align tabs to the left or right edge
        [DefaultValue(TabsAlignment.Left), Description("Align tabs to the left or right edge.")]
        public TabsAlignment TabsAlignment
        {
            get { return fTabsAlignment; }
            set { SetTabsAlignment(value); }
        }

        // Tab appearances
        [DefaultValue(TabAppearance.Normal), Description("Indicates whether the tabs are painted as buttons or regular tabs.")]
        public TabAppearance TabsAppearance
        {
            get { return fTabsAppearance; }
            set { SetTabsAppearance(value); }
        }

        // Options of the Add Object Form
        [Description("Options of the Add Object Form."), TypeConverter(typeof(ExpandableObjectConverter)), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AddObjectFormOptions AddObjectFormOptions
        {
            get { return fAddObjectFormOptions; }
            set { SetAddObjectFormOptions(value); }
        }

        // Options of the Query Structure Tree.
        [TypeConverter(typeof(ExpandableObjectConverter)), Description("Options of the Query Structure Tree."), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public QueryStructureTreeOptions QueryStructureTreeOptions
        {
            get { return fStructureTreeOptions; }
            set { SetQueryStructureTreeOptions(value); }
        }


        // Options of the Metadata Tree.
        [Description("Options of the Metadata Tree."), TypeConverter(typeof(ExpandableObjectConverter)), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public MetadataTreeOptions MetadataTreeOptions
        {
            get { return fMetadataTreeOptions; }
            set { SetMetadataTreeOptions(value); }
        }

        // Options of the Criteria List.
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("Options of the Criteria List."), TypeConverter(typeof(ExpandableObjectConverter))]
        public CriteriaListOptions CriteriListOptions
        {
            get { return fCriteriaListOptions; }
            set { SetCriteriListOptions(value); }
        }

        // Default width of the diagram object
        [DefaultValue(80), Description("Default width of the data source object placed on the diagram pane.")]
        public int DefaultDiagramObjectWidth
        {
            get { return fDefaultDiagramObjectWidth; }
            set { SetDefaultDiagramObjectWidth(value); }
        }

        // Max height of the diagram object
        [DefaultValue(-1), Description("Maximum height of a data source objects placed on the diagram pane. Default is -1 (auto height).")]
        public int MaxDiagramObjectHeight
        {
            get { return fMaxDiagramObjectHeight; }
            set { SetMaxDiagramObjectHeight(value); }
        }

        internal bool IsDesignMode
        {
            // True when this control or any of its ancestors sits on a site that is in design
            // mode.
            get { return IsControlDesignerHosted(this); }
        }

        // Gets/sets LayoutSQL
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Description("Using this property you can save or restore the SQL query and layout of data source objects on the diagram pane.")]
        public string LayoutSQL
        {
            // XML holding the SQL and each subquery's diagram layout, built by GetLayout and read
            // by SetLayout.
            get { return GetLayout(); }
            set { SetLayout(value); }
        }

        // Determines whether the Union Navigation Bar is visible or hidden
        [DefaultValue(true), Description("Determines whether the Union Navigation Bar is visible or hidden.")]
        public bool UnionNavBarVisible
        {
            get { return fUnionNavBarVisible; }
            set { SetUnionNavBarVisible(value); }
        }

        // Determines how parser will act in case of tables without metadata defined in FROM clause
        [DefaultValue(false), Description("Parser will throw an exception if found an unknown object in the FROM part of the query.")]
        public bool ParsingErrorOnUnknownObjects
        {
            get { return fParsingErrorOnUnknownObjects; }
            // Read by ParseSQL. When true, a FROM object found neither in metadata nor as a CTE
            // becomes an SQLError.
            set { fParsingErrorOnUnknownObjects = value; }
        }

		// Determines whether to sort diagram object fields alphabetically
		[DefaultValue(false), Description("Sort diagram object fields alphabetically.")]
        public bool SortDiagramObjectFields
        {
            get { return fSortDiagramObjectFields; }
            set { SetSortDiagramObjectFields(value); }
        }

        // Determines whether the number of checked fields will be shown in the diagram object caption
        [DefaultValue(false), Description("Show count of checked fields in the diagram object caption.")]
        public bool TableChecksCountInCaption
        {
            get { return fTableChecksCountInCaption; }
            set { SetTableChecksCountInCaption(value); }
        }

        // Determines whether to use or to ignore Alt names

        [DefaultValue(true), Description("Use alternative object names if available.")]
        public bool UseAltNames
        {
            get { return GetUseAltNames(); }
            set { SetUseAltNames(value); }
        }

        [DefaultValue(true)]
        public bool AllowSleepMode
        {
            get { return fAllowSleepMode; }
            set { fAllowSleepMode = value; }
        }

        [Browsable(false)]
        public bool SleepMode
        {
            get { return fSleepMode; }
        }

        [Browsable(false)]
        public string SleepModeText
        {
            get { return fSleepModeText; }
            // Setting the text replaces the query with an empty one and stores the text, but it
            // does not set SleepMode by itself.
            set { SetSleepModeText(value); }
        }

        internal ArrayList fSQLListeners = new ArrayList();

        #endregion

        #region Constructor and Destructor

        /// <summary>
        /// The default constructor also builds the visual parts. The overload called with true
        /// creates only the SQL context, the metadata and the query objects.
        /// </summary>
        public QueryBuilder()
            : base()
        {
            Initialize(false);
        }

        // Use nonVisualMode to create an instance without visual controls
        public QueryBuilder(bool nonVisualMode)
            : base()
        {
            Initialize(nonVisualMode);
        }

		/// <summary>
		/// Builds the non-visual core first: context, metadata container, query, parameters and
		/// statistics. In visual mode it then builds the panels, trees, splitters and tabs. Only
		/// after that is the query loaded with an empty statement, and in visual mode its controls
		/// are created. The context and container events are wired as each object is made, so later
		/// changes are seen.
		/// </summary>
		private void Initialize(bool nonVisualMode)
		{
            // Create SQL context
            fSQLContext = new BaseSQLContext(null);
            SQLContext.SyntaxProviderChanged += SQLContext_SyntaxProviderChanged;

            // Create Metadata Container
            fMetadataContainer = new MetadataContainer(null, SQLContext);
            fMetadataContainer.GetMetadataObjectVisible += MetadataContainer_GetMetadataObjectVisible;

            // The context and the container refer to each other: the container was built with the
            // context, and the context receives the container here.
            SQLContext.MetadataContainer = fMetadataContainer;

            // Initialize Metadata Filter
            fMetadataFilter = new MetadataFilter();

            // Create Query
            fQuery = new Query(this);

            // Create Parameters
            fParameters = new ParameterList(this);

            fStatistics = new QueryStatistics(this, SQLContext);

            if (!nonVisualMode)
            {
                // Create PopupMenu
                fPopupMenu = new ContextMenu();

                fLinkStyle = new LinkPainterAccess(this);

                fAddObjectFormOptions = new AddObjectFormOptions(this);
                fStructureTreeOptions = new QueryStructureTreeOptions(this);
                fMetadataTreeOptions = new MetadataTreeOptions(this);
                fCriteriaListOptions = new CriteriaListOptions(this);

                fStructureSpacePanel = new PanelControl();
                fStructurePanel = new PanelControl();
                fStructureTree = new QueryStructureTree(this);
                fStructureSplitter = new System.Windows.Forms.Splitter();

                fMetadataSpacePanel = new PanelControl();
                fMetadataPanel = new PanelControl();
                fMetadataTree = new MetadataTree(this);
                fMetadataSplitter = new System.Windows.Forms.Splitter();

                fTabs = new CustomTabControl();

                fStructureSpacePanel.SuspendLayout();
                fStructurePanel.SuspendLayout();
                fMetadataSpacePanel.SuspendLayout();
                fMetadataPanel.SuspendLayout();
                // Layout of every child is suspended while the docking and sizes below are set.
                // All of them resume together afterwards, without an immediate relayout.
                this.SuspendLayout();
                // 
                // fStructureSpacePanel
                // 
                this.fStructureSpacePanel.Controls.Add(this.fStructurePanel);
                this.fStructureSpacePanel.Dock = System.Windows.Forms.DockStyle.Left;
                this.fStructureSpacePanel.Location = new System.Drawing.Point(0, 0);
                this.fStructureSpacePanel.Name = "fStructureSpacePanel";
                this.fStructureSpacePanel.Size = new System.Drawing.Size(150, 344);
                this.fStructureSpacePanel.TabIndex = 0;
                // 
                // fStructurePanel
                // 
                this.fStructurePanel.Controls.Add(this.fStructureTree);
                this.fStructurePanel.Dock = System.Windows.Forms.DockStyle.Fill;
                this.fStructurePanel.Location = new System.Drawing.Point(0, 0);
                this.fStructurePanel.Name = "fStructurePanel";
                this.fStructurePanel.Size = new System.Drawing.Size(150, 344);
                this.fStructurePanel.TabIndex = 1;
                // 
                // fStructureTree
                // 
                this.fStructureTree.Dock = System.Windows.Forms.DockStyle.Fill;
                this.fStructureTree.HideSelection = false;
                this.fStructureTree.Location = new System.Drawing.Point(0, 0);
                this.fStructureTree.Name = "fStructureTree";
                // The back-references stay null during layout and are assigned only after
                // ResumeLayout further down.
                this.fStructureTree.QueryBuilder = null;
                this.fStructureTree.Size = new System.Drawing.Size(150, 344);
                this.fStructureTree.TabIndex = 2;
                // 
                // fStructureSplitter
                // 
                this.fStructureSplitter.Location = new System.Drawing.Point(150, 0);
                this.fStructureSplitter.Name = "fStructureSplitter";
                this.fStructureSplitter.Size = new System.Drawing.Size(3, 344);
                this.fStructureSplitter.TabIndex = 3;
                this.fStructureSplitter.TabStop = false;
                // 
                // fMetadataSpacePanel
                // 
                this.fMetadataSpacePanel.Controls.Add(this.fMetadataPanel);
                this.fMetadataSpacePanel.Dock = System.Windows.Forms.DockStyle.Right;
                this.fMetadataSpacePanel.Location = new System.Drawing.Point(298, 0);
                this.fMetadataSpacePanel.Name = "fMetadataSpacePanel";
                this.fMetadataSpacePanel.Size = new System.Drawing.Size(150, 344);
                this.fMetadataSpacePanel.TabIndex = 0;
                // 
                // fMetadataPanel
                // 
                this.fMetadataPanel.Controls.Add(this.fMetadataTree);
                this.fMetadataPanel.Dock = System.Windows.Forms.DockStyle.Fill;
                this.fMetadataPanel.Location = new System.Drawing.Point(0, 0);
                this.fMetadataPanel.Name = "fMetadataPanel";
                this.fMetadataPanel.Size = new System.Drawing.Size(150, 344);
                this.fMetadataPanel.TabIndex = 0;
                // 
                // fMetadataTree
                // 
                this.fMetadataTree.Dock = System.Windows.Forms.DockStyle.Fill;
                this.fMetadataTree.HideSelection = false;
                this.fMetadataTree.Location = new System.Drawing.Point(0, 0);
                this.fMetadataTree.Name = "fMetadataTree";
                this.fMetadataTree.QueryBuilder = null;
                this.fMetadataTree.Size = new System.Drawing.Size(150, 344);
                this.fMetadataTree.TabIndex = 1;
                // 
                // fMetadataSplitter
                // 
                this.fMetadataSplitter.Dock = System.Windows.Forms.DockStyle.Right;
                this.fMetadataSplitter.Location = new System.Drawing.Point(295, 0);
                this.fMetadataSplitter.Name = "fMetadataSplitter";
                this.fMetadataSplitter.Size = new System.Drawing.Size(3, 344);
                this.fMetadataSplitter.TabIndex = 1;
                this.fMetadataSplitter.TabStop = false;
                // 
                // fTabs
                // 
                this.fTabs.Dock = System.Windows.Forms.DockStyle.Fill;
                this.fTabs.Location = new System.Drawing.Point(153, 0);
                this.fTabs.Name = "fPages";
                this.fTabs.QueryBuilder = null;
                this.fTabs.SelectedIndex = 0;
                this.fTabs.Size = new System.Drawing.Size(142, 344);
                this.fTabs.TabIndex = 2;
                // 
                // QueryBuilder
                // 
                this.Controls.Add(this.fTabs);
                // fTabs, the Fill-docked control, is added before the side panels and splitters.
                // WinForms docks controls from the end of the collection backwards, so the Left
                // and Right children claim their edges first and fTabs fills what remains.
                this.Controls.Add(this.fStructureSplitter);
                this.Controls.Add(this.fStructureSpacePanel);
                this.Controls.Add(this.fMetadataSplitter);
                this.Controls.Add(this.fMetadataSpacePanel);
                this.Name = "QueryBuilder";
                this.Size = new System.Drawing.Size(448, 344);
                this.fStructureSpacePanel.ResumeLayout(false);
                this.fStructurePanel.ResumeLayout(false);
                this.fMetadataSpacePanel.ResumeLayout(false);
                this.fMetadataPanel.ResumeLayout(false);
                this.ResumeLayout(false);

                // Now that the children are laid out, each one is linked back to this control, and
                // the metadata tree also receives the shared metadata container.
                fTabs.QueryBuilder = this;
                fStructureTree.QueryBuilder = this;
                fMetadataTree.QueryBuilder = this;
                fMetadataTree.MetadataContainer = this.MetadataContainer;
            }

			// Clear all objects and subqueries
            BeginUpdate();
			try
			{
			    // Create empty query
                SQLSelectStatement ast = new SQLSelectStatement(SQLContext);
			    // Loading an empty SQLSelectStatement gives the query a defined, empty state
			    // before any SQL is set.
			    fQuery.LoadFromAST(ast);

			    fActiveSubquery = fQuery;
			    // Add creates the first union subquery, which becomes the one the root query
			    // edits.
			    fQuery.ActiveUnionSubquery = fQuery.Add();
			}
			finally
			{
				EndUpdate();
			}

            if (!nonVisualMode)
            {
                // Controls are created after the empty query exists, because CreateControls
                // selects the active subquery's QueryPage.
                CreateControls();
                // Pushes the current appearance settings, such as tabs, tree visibility and fonts,
                // into the newly created controls.
                DoUpdateControlParams();
            }

			// When the UI thread exits, the disposing flag is set, so later callbacks skip tree
			// updates and message posting.
			Application.ThreadExit += Application_ThreadExit;
        }

        private void Application_ThreadExit(object sender, EventArgs e)
        {
            fIsDisposing = true;
        }

        /// <summary>
        /// Sets the disposing flag first, so anything triggered during teardown skips UI work. It
        /// then frees the result AST, disposes the query, statistics and metadata container and
        /// sets each one to null, and finally lets the base control dispose its children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            fIsDisposing = true;

            SetResultQueryASTInvalid();

            // Destroy query object
            if (fQuery != null)
            {
                fQuery.Dispose();
                fQuery = null;
            }

            // Destroy statistics object
            if (fStatistics != null)
            {
                fStatistics.Dispose();
                fStatistics = null;
            }

            // Destroy Metadata container
            if (fMetadataContainer != null)
            {
                fMetadataContainer.Dispose();
                fMetadataContainer = null;
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Show Hide display and context menu methods

        #region Reset Should Serialize

        /// <summary>
        /// These Reset/ShouldSerialize pairs follow the designer naming convention: the property
        /// grid resets to, and does not save, the 5x5 snap size and Control.DefaultFont.
        /// </summary>
        private void ResetSnapSize()
        {
            SnapSize = new Size(5, 5);
        }

        private bool ShouldSerializeSnapSize()
        {
            return SnapSize != new Size(5, 5);
        }

        private void ResetDiagramObjectFont()
        {
            DiagramObjectFont = Control.DefaultFont;
        }

        private bool ShouldSerializeDiagramObjectFont()
        {
            return DiagramObjectFont != Control.DefaultFont;
        }

        private void ResetTreeFont()
        {
            TreeFont = Control.DefaultFont;
        }

        private bool ShouldSerializeTreeFont()
        {
            return TreeFont != Control.DefaultFont;
        }

        #endregion

        #region Properties R/W

        private BaseMetadataProvider GetMetadataProvider()
        {
            return SQLContext.MetadataProvider;
        }

        // Parser database object provider
        private void SetMetadataProvider(BaseMetadataProvider value)
        {
            // The context is only touched when a different provider is given.
            if (value != MetadataProvider)
            {
                SQLContext.MetadataProvider = value;
            }
        }

        private BaseSyntaxProvider GetSyntaxProvider()
        {
            return SQLContext.SyntaxProvider;
        }

        // Parser SQL providers
        private void SetSyntaxProvider(BaseSyntaxProvider value)
        {
            SQLContext.SyntaxProvider = value;
        }

        // Offline mode of the metadata container
        private bool GetOfflineMode()
        {
            return fMetadataContainer.OfflineMode;
        }

        private void SetOfflineMode(bool value)
        {
            fMetadataContainer.OfflineMode = value;
        }

        // Options of the Add Object Form
        private void SetAddObjectFormOptions(AddObjectFormOptions value)
        {
            // The stored options instance is kept and value is passed to its Assign, so references
            // obtained earlier still point at the live options.
            fAddObjectFormOptions.Assign(value);
        }

        // Diagram objects background color

        private void SetDiagramObjectColor(Color value)
        {
            // The controls are refreshed only when the color really changes.
            if (fDiagramObjectColor != value)
            {
                fDiagramObjectColor = value;
                DoUpdateControlParams();
            }
        }

        // Font for all diagram objects

        private void SetDiagramObjectFont(Font value)
        {
            // Refreshes every time, even when the same font is assigned again.
            fDiagramObjectFont = value;
            DoUpdateControlParams();
        }

        // Update appearance and positions after some changes in user interface
        internal void DoUpdateControlParams()
        {
            // Works on the visual controls: fTabs, the splitters and the trees exist only when
            // Initialize ran in visual mode.
            fTabs.Appearance = TabsAppearance;
            // Right-aligned tabs come from mirroring the tab control. RightToLeftLayout has an
            // effect only when RightToLeft is Yes, so both are set together.
            fTabs.RightToLeft = TabsAlignment == TabsAlignment.Right ? RightToLeft.Yes : RightToLeft.No;
            fTabs.RightToLeftLayout = TabsAlignment == TabsAlignment.Right;

            // Visible Trees

            if (fStructureTreeOptions.TreeVisible)
            {
                fStructureTree.Font = TreeFont;

                fStructureSplitter.Visible = true;
                fStructureSpacePanel.Visible = true;
                // The splitter is placed against the panel's right edge; for example, a panel 150
                // pixels wide puts it at x = 150.
                fStructureSplitter.Left = fStructureSpacePanel.Width;

                fStructureTree.ImageList = QueryStructureTreeOptions.ImageList;

                // The tree is rebuilt so that it matches the current query after being shown
                // again.
                UpdateQueryStructureTree();
            }
            else
            {
                fStructureSpacePanel.Visible = false;
                fStructureSplitter.Visible = false;
            }

            if (fMetadataTreeOptions.TreeVisible)
            {
                fMetadataTree.Font = TreeFont;

                fMetadataSplitter.Visible = true;
                fMetadataSpacePanel.Visible = true;
                fMetadataSplitter.Left = fMetadataSpacePanel.Width;

                fMetadataTree.ImageList = MetadataTreeOptions.ImageList;
                fMetadataTree.LabelEdit = MetadataTreeOptions.EnableEditing;
                // Reloads with false here, while OnVisibleChanged reloads with true, and only when
                // the tree is still empty.
                fMetadataTree.ReloadNodes(false);
            }
            else
            {
                fMetadataSpacePanel.Visible = false;
                fMetadataSplitter.Visible = false;
            }

            // Update Query Subpanels only if they are already created,
            // otherwise they will be created with actual values later

            if (ControlsCreated && fQuery.ControlsCreated)
            {
                fQuery.DoUpdateContolParams();
            }
        }

        // Display query object structure tree
        public void UpdateQueryStructureTree()
        {
            fStructureTree.UpdateTree();
        }

        public void RepaintDiagramPane()
        {
            // Invalidates only the diagram of the active union subquery, and only when its
            // controls exist.
            if (ActiveSubQuery != null
                && ActiveSubQuery.ActiveUnionSubquery != null
                && ActiveSubQuery.ActiveUnionSubquery.ControlsCreated)
            {
                ActiveSubQuery.ActiveUnionSubquery.UnionPage.DiagramPane.Invalidate();
            }
        }

        #endregion

        #region SQL get/set method

        // Return SQL statement
        private string GetSQL()
        {
            // The AST, statistics and parameters are regenerated when stale, before the SQL text
            // is produced.
            if (!SleepMode)
            {
                if (!IsResultQueryASTGenerated())
                {
                    GenerateResultQueryAST();
                }
                return fQuery.GetResultSQL(SQLContext.SQLBuilderExpressionForServer);
            }
            else
            {
                return SleepModeText;
            }
        }

        // Set SQL statement, raises onSQLError if syntax error encountered
        private void SetSQL(string value)
        {
            // Null is treated as empty text. Blank text parses to a statement with one empty
            // subquery, which clears the query.
            if (value == null)
            {
                value = "";
            }

            // Text is parsed when sleep mode is not allowed, when it is blank, or when
            // IsSelectStatement accepts it. For example, 'UPDATE t SET a=1' with AllowSleepMode
            // true goes to the sleep branch instead.
            if (!AllowSleepMode ||
                value.Trim() == "" ||
                IsSelectStatement(value))

            {
                // Leaving sleep mode also clears the stored sleep text (see SleepModeOff).
                SetSleepMode(false);

                // ParseSQL returns null when an SqlError handler has taken the parse error, and
                // the current query is then left untouched.
                fTmpSQL = ParseSQL(value);

                if (fTmpSQL != null)
                {
                    // Compare current and new statement values, exit on resemblance

                    string AOldSQL = fQuery.GetResultSQL(SQLContext.SQLBuilderExpressionForServer);

                    // Both sides are rendered with the same server expression builder. A text that
                    // renders to the same SQL as the current query causes no reload.
                    if (fTmpSQL.SimpleSQL(SQLContext.SQLBuilderExpressionForServer) != AOldSQL)
                    {
                        // When changes are expected its better to deffer the process
                        if (Parent != null)
                        {
                            // In full-featured environment
                            if (!IsDisposing && IsHandleCreated)
                            {
                                // Deferred: WndProc calls SetSqlInternal when the message arrives.
                                // If no handle exists yet, nothing is posted and the parsed
                                // statement stays in fTmpSQL.
                                Win32.PostMessage(Handle, WM_APPLYSQL, (IntPtr)0, (IntPtr)0);
                            }
                        }
                        else
                        {
                            // Designtime - not postponed
                            SetSqlInternal();
                        }
                    }
                    else
                    {
                        // The statement is unchanged, so the parsed copy is disposed and dropped.
                        fTmpSQL.Dispose();
                        fTmpSQL = null;
                    }
                }
            }
            else // Enter Sleep mode
            {
                // Sleep mode is switched on first, so SleepModeChanged fires before the query is
                // cleared and the text is stored.
                SetSleepMode(true);
                SetSleepModeText(value);
            }
        }

        // Set SQL statement, raises onSQLError if syntax error encountered
        private void SetSyncSQL(string value)
        {
            // Makes the same decision as SetSQL, but the statement is loaded before the method
            // returns instead of through WM_APPLYSQL.
            if (value == null)
            {
                value = "";
            }

            if (!AllowSleepMode ||
                value.Trim() == "" ||
                IsSelectStatement(value))
            {
                SetSleepMode(false);

                SQLSelectStatement tmpSQL = ParseSQL(value);

                if (tmpSQL != null)
                {
                    // Compare current and new statement values, exit on resemblance

                    string oldSQL = fQuery.GetResultSQL(SQLContext.SQLBuilderExpressionForServer);

                    if (tmpSQL.SimpleSQL(SQLContext.SQLBuilderExpressionForServer) != oldSQL)
                    {
                        // A statement still pending from an earlier deferred SetSQL is disposed,
                        // so the queued WM_APPLYSQL later finds nothing to apply.
                        if (fTmpSQL != null)
                        {
                            fTmpSQL.Dispose();
                        }

                        // Passed through fTmpSQL because SetSqlInternal only works on that field.
                        fTmpSQL = tmpSQL;
                        SetSqlInternal();

                        fTmpSQL = null;
                    }
                    else
                    {
                        // Unchanged statement: the parsed copy is discarded and the query stays as
                        // it is.
                        tmpSQL.Dispose();
                    }
                }
            }
            else
            {
                SetSleepMode(true);
                SetSleepModeText(value); // value contains sqlscript in this branch of code
            }
        }

        /// <summary>
        /// Does nothing when no statement is pending, for example when a WM_APPLYSQL arrives after
        /// SetSyncSQL has already taken the statement.
        /// </summary>
        private void SetSqlInternal()
        {
            if (fTmpSQL != null)
            {
                // Clearing and loading run inside one BeginUpdate/EndUpdate pair, and EndUpdate
                // runs even if loading throws.
                BeginUpdate();
                try
                {
                    ClearInternal();
                    fQuery.LoadFromAST(fTmpSQL);
                    // The field no longer refers to the loaded AST, so a later SetSyncSQL will not
                    // dispose it and a later WM_APPLYSQL will not load it again.
                    fTmpSQL = null;
                    if (Parent != null)
                    {
                        // The union navigation bar alignment is requested only when the control
                        // has a parent.
                        fQuery.RequestAlignUnionNavbar();
                    }
                }
                finally
                {
                    EndUpdate();
                }
            }
        }

        #endregion

        #region ActiveSubQuery get/set method

        // Read/write ActiveSubQuery

        // Sets current subquery in subquery tree and updates visual controls,
        // then fires OnActiveSubQueryChanged
        private void SetActiveSubquery(SubQuery value)
        {
            // Returns early when the same subquery is set again, so no event fires.
            if (ActiveSubQuery != value)
            {
                fActiveSubquery = value;
                if (fControlsCreated)
                {
                    // Selecting the tab needs the visual controls, hence the fControlsCreated
                    // check.
                    fTabs.SelectedTab = fActiveSubquery.QueryPage;
                    if (ActiveSubQuery != null && ActiveSubQuery.ActiveUnionSubquery != null)
                    {
                        ActiveSubQuery.UpdateActiveUnionSubQueryControls();
                    }
                }
                // The structure tree position and the event are updated even when no visual
                // controls exist.
                UpdateTreePosition(ActiveSubQuery);
                OnActiveSubQueryChanged();
            }
        }

        #endregion

        #region Linked Style get/set methods

        private int GetSubQueryCount()
        {
            return fSubQueries.Count;
        }

        private void SetLinkStyle(LinkPainter value)
        {
            if (fLinkStyle != value)
            {
                fLinkStyle = value;
            }
        }

        /// <summary>
        /// Returns the painter's type name, or an empty string when no painter is set.
        /// SetLinkPainterClassName creates a painter from such a name through
        /// Helpers.LinkPainterList.
        /// </summary>
        private string GetLinkPainterClassName()
        {
            if (fLinkStyle != null)
            {
                return fLinkStyle.GetType().ToString();
            }
            return "";
        }
        
        private void SetLinkPainterClassName(string value)
        {
            fLinkStyle = Helpers.LinkPainterList.CreateByName(value, this);
        }

        private Type GetLinkPainterClass()
        {
            if (fLinkStyle != null)
            {
                return fLinkStyle.GetType();
            }
            return null;
        }

        /// <summary>
        /// A new painter is created for the given type every time, even when the type matches the
        /// current one.
        /// </summary>
        private void SetLinkPainterClass(Type value)
        {
            if (fLinkStyle != null)
            {
                fLinkStyle = null;
            }
            fLinkStyle = Helpers.LinkPainterList.CreateByType(value, this);
        }

        /// <summary>
        /// The given filter object replaces the stored reference.
        /// </summary>
        private void SetMetadataFilter(MetadataFilter value)
        {
            fMetadataFilter = value;
        }

        private bool GetIsUpdating()
        {
            return fUpdating > 0;
        }

        private void SetQueryStructureTreeOptions(QueryStructureTreeOptions value)
        {
            fStructureTreeOptions = value;
        }

        /// <summary>
        /// Runs ReadSyntaxProviderCaps and then SQLUpdated, so after a dialect change the cached
        /// result AST is dropped and listeners are notified.
        /// </summary>
        public void SQLContext_SyntaxProviderChanged(object sender, EventArgs a)
        {
            ReadSyntaxProviderCaps();
            SQLUpdated();
        }

        private void SetDefaultDiagramObjectWidth(int value)
        {
            if (fDefaultDiagramObjectWidth != value)
            {
                fDefaultDiagramObjectWidth = value;
                DoUpdateControlParams();
            }
        }

        private void SetMaxDiagramObjectHeight(int value)
        {
            if (fMaxDiagramObjectHeight != value)
            {
                fMaxDiagramObjectHeight = value;
                DoUpdateControlParams();
            }
        }

        /// <summary>
        /// Changing the value discards the current query through Clear, which leaves one empty
        /// union subquery.
        /// </summary>
        private void SetCanReorderDatasources(bool value)
        {
            if (fCanReorderDatasources != value)
            {
                fCanReorderDatasources = value;
                Clear();
            }
        }

        internal IdentQuotation GetQuoteAllIdentifiersInternal()
        {
            if (fQuoteAllIdentifiers)
            {
                return IdentQuotation.All;
            }
            else
            {
                return IdentQuotation.IfNeed;
            }
        }

        private void SetQuoteAllIdentifiers(bool value)
        {
            if (value != fQuoteAllIdentifiers)
            {
                fQuoteAllIdentifiers = value;
                Clear();
            }
        }

        /// <summary>
        /// Unlike the other setters, this one clears the query even when the value is unchanged.
        /// </summary>
        private void SetObjectPrefixSkipping(ObjectPrefixSkippingEnum value)
        {
            fObjectPrefixSkipping = value;
            Clear();
        }

        private void SetColumnWidthExpression(int value)
        {
            if (fExpressionColumnWidth != value)
            {
                fExpressionColumnWidth = value;
                DoUpdateControlParams();
            }
        }

        private void SetUnionNavBarVisible(bool value)
        {
            if (fUnionNavBarVisible != value)
            {
                fUnionNavBarVisible = value;
                DoUpdateControlParams();
            }
        }

        private void SetSortDiagramObjectFields(bool value)
        {
            if (fSortDiagramObjectFields != value)
            {
                fSortDiagramObjectFields = value;
                DoUpdateControlParams();
            }
        }

        private void SetTableChecksCountInCaption(bool value)
        {
            if (fTableChecksCountInCaption != value)
            {
                fTableChecksCountInCaption = value;
                DoUpdateControlParams();
            }
        }

        /// <summary>
        /// Each side is clamped to 0..20 on its own; for example, (25, -3) becomes (20, 0).
        /// </summary>
        private void SetSnapSize(Size value)
        {
            if (value.Width < 0) value.Width = 0;

            if (value.Width > 20) value.Width = 20;

            if (value.Height < 0) value.Height = 0;

            if (value.Height > 20) value.Height = 20;

            if (fSnapSize != value)
            {
                fSnapSize = value;
            }
        }

        private void SetTabsAlignment(TabsAlignment value)
        {
            fTabsAlignment = value;
            DoUpdateControlParams();
        }

        private void SetTabsAppearance(TabAppearance value)
        {
            fTabsAppearance = value;
            DoUpdateControlParams();
        }

        private void SetTreeFont(Font value)
        {
            fTreeFont = value;
            DoUpdateControlParams();
        }

        /// <summary>
        /// The central reaction to a query change. In sleep mode it first asks QueryAwake whether
        /// to stay asleep. If not, it leaves sleep mode, drops the cached AST, statistics and
        /// parameters, rebuilds the structure tree, notifies fSQLListeners and posts
        /// WM_SQL_UPDATED. If a handler asks to ignore the change, the result SQL is rendered once
        /// and WM_INVALIDATE_PARSER is posted, so the query is cleared later while the sleep text
        /// stays.
        /// </summary>
        internal void SQLUpdated()
        {
            bool IgnoreRecompile = false;

            if (SleepMode)
            {
                // Skipped while fSleepModeSettingText is set, so storing sleep text does not ask
                // the handler whether to wake.
                if (!fSleepModeSettingText && QueryAwake != null)
                {
                    QueryAwake(this, ref IgnoreRecompile);
                }
            }

            if (!IgnoreRecompile)
            {
                // The same guard stops SetSleepModeText from switching sleep mode off right after
                // the sleep branch of SetSQL switched it on.
                if (!fSleepModeSettingText)
                {
                    SetSleepMode(false);
                }

                // After this, SQL, ResultQueryAST, Parameters and QueryStatistics are rebuilt on
                // their next read.
                SetResultQueryASTInvalid();

                if (!IsDisposing)
                {
                    // Update tree in any case
                    if (fStructureTree != null)
                    {
                        UpdateQueryStructureTree();
                    }

                    // Listeners are called in list order, and each entry is cast to
                    // BaseSQLBuilder; an entry of another type throws InvalidCastException here.
                    for (int I = 0; I < fSQLListeners.Count; I++)
                    {
                        ((BaseSQLBuilder)fSQLListeners[I]).OnSQLUpdated();
                    }

                    if (!IsDisposing && IsHandleCreated)
                    {
                        Win32.PostMessage(Handle, WM_SQL_UPDATED, (IntPtr)0, (IntPtr)0);
                    }
                }
            }
            else
            {
                fQuery.GetResultSQL(SQLContext.SQLBuilderExpressionForServer);

                // WM_INVALIDATE_PARSER clears the query later without leaving sleep mode.
                if (SleepMode && IsHandleCreated)
                {
                    Win32.PostMessage(Handle, WM_INVALIDATE_PARSER, (IntPtr)0, (IntPtr)0);
                }
            }
        }

        /// <summary>
        /// Disposes the AST and marks the statistics and parameters invalid, then sets all three to
        /// null. It can be called repeatedly, because each step checks for null first.
        /// </summary>
        private void SetResultQueryASTInvalid()
        {
            // Free AST

            if (fResultQueryAST != null)
            {
                fResultQueryAST.Dispose();
            }

            // Clear Statistics values
            if (fStatistics != null)
            {
                fStatistics.SetStatisticsInvalid();
            }

            // Free Parameter list
            if (fParameters != null)
            {
                fParameters.SetParametersInvalid();
            }

            fResultQueryAST = null;
            fStatistics = null;
            fParameters = null;
        }

        /// <summary>
        /// Takes the query's ResultAST, restores column prefixes, prepares and fixes it up, and
        /// then computes statistics. The statistics and parameter objects are recreated if
        /// invalidation set them to null, and both are reloaded from the new AST.
        /// </summary>
        internal void GenerateResultQueryAST()
        {
            ArrayList FromList = new ArrayList();
            ArrayList FromObjectList = new ArrayList();

            fResultQueryAST = (SQLSelectStatement)fQuery.ResultAST;

            fResultQueryAST.RestoreColumnPrefixRecursive(true);
            fResultQueryAST.PrepareAndFixupRecursive(FromList, FromObjectList);
            fResultQueryAST.PrepareCalcStatisticsRecursive();

            int readyCount;

            // Statistics are computed in repeated passes, and the loop stops only when a pass
            // returns 0. For example, passes returning 3, 1 and then 0 make three passes.
            do
            {
                readyCount = fResultQueryAST.CalcStatisticsRecursive();
            }
            while (readyCount != 0);

            if (fStatistics == null)
            {
                fStatistics = new QueryStatistics(this, SQLContext);
            }

            fStatistics.ReloadStatistics(fResultQueryAST);

            if (fParameters == null)
            {
                fParameters = new ParameterList(this);
            }

            fParameters.ReloadParameterListFromAST(fResultQueryAST);
        }

        /// <summary>
        /// Posts WM_SQL_UPDATED only when the control is not disposing and a handle exists.
        /// </summary>
        protected void ReadSyntaxProviderCaps()
        {
            // Update toolbar and dialogs

            if (!IsDisposing)
            {
                if (!IsDisposing && IsHandleCreated)
                {
                    Win32.PostMessage(Handle, WM_SQL_UPDATED, (IntPtr)0, (IntPtr)0);
                }
            }
        }


        /// <summary>
        /// Empty hook: the caption passed by reference comes back unchanged.
        /// </summary>
        internal void DoGetTabHeaderText(SubQuery forSubQuery, ref string caption)
        {
        }

        #endregion

		/// <summary>
		/// Find and highlight the selected SubQuery, UnionSubQuery, DataSource or Field in the tree
		/// </summary>
		/// <param name="ownerObject"></param>
		internal void UpdateTreePosition(ControlOwner ownerObject)
		{
            // Does nothing when the structure tree is hidden.
            if (fStructureTreeOptions.TreeVisible)
			{
				// BeginUpdate/EndUpdate hold back tree repainting between the lookup and the
				// selection, and EndUpdate runs even if the lookup throws.
				fStructureTree.BeginUpdate();
				try
				{
					TreeNode node = fStructureTree.FindTreePosition(ownerObject, fStructureTree.Nodes);
					if (node != null)
					{
						// If the node lies under a collapsed parent, the nearest visible ancestor
						// is selected instead. With no visible ancestor, the selection is left as
						// it was.
						if (node.IsVisible)
							fStructureTree.SelectedNode = node;
						else
						{
							for (TreeNode walker = node.Parent; walker != null; walker = walker.Parent)
								if (walker.IsVisible)
								{
									fStructureTree.SelectedNode = walker;
									break;
								}
						}
					}
				}
				finally
				{
					fStructureTree.EndUpdate();
				}
			}
		}

        public static void ShowAboutDialog()
        {
            using (AboutForm aboutForm = new AboutForm())
            {
                aboutForm.ShowDialog();
            }
        }

        protected void AboutEvent(object sender, EventArgs e)
        {
            ShowAboutDialog();
        }

        protected Form CreateAddObjectForm()
        {
            Form form = new AddObjectForm(this, MetadataContainer);
            // The options' Updated event is wired to the new form, so later option changes reach
            // it.
            fAddObjectFormOptions.Updated += ((AddObjectForm)form).NotifyOptionsChanged;
            return form;
        }

        // Parse and return SELECT statement, raises SQLError if syntax error encountered
        protected SQLSelectStatement ParseSQL(string sql)
        {
            // Needs a syntax provider, otherwise it throws QueryBuilderException. Null or blank
            // text yields a statement with one empty subquery rather than null. Parse errors,
            // including the unknown-object check, are SQLError: with an SqlError handler attached
            // they go to the handler and null is returned, otherwise they are rethrown.
            SQLSelectStatement result = null;
            if (SyntaxProvider != null)
            {
                {
                    result = null;
                    try
                    {
                        // Null, empty and whitespace-only text never reach the parser.
                        if (!(string.IsNullOrEmpty(sql)) && sql.Trim() != "")
                        {
                            result = SQLContext.ParseSelect(sql);
                        }

                        // Also taken whenever ParseSelect returns null.
                        if (result == null)
                        {
                            // Blank SQL statement: create an empty subquery manually
                            // and add it to the SELECT statement.
                            SQLSubQuerySelectExpression subQuery = new SQLSubQuerySelectExpression(SQLContext);
                            subQuery.SelectItems = new SQLSelectItems(SQLContext);
                            subQuery.From = new SQLFromClause(SQLContext);
                            result = new SQLSelectStatement(SQLContext);
                            result.Add(subQuery);
                        }

                        // Prepare AST for Query object structure tree
                        ArrayList FromObjectList = new ArrayList();
                        ArrayList FromList = new ArrayList();
                        // The unknown-object check below reads MetadataObject and CTEObject on the
                        // FROM objects after this preparation.
                        result.PrepareAndFixupRecursive(FromObjectList, FromList);

                        // Check the variant "Parse error on unknown objects"
                        // During analysis we get to know about any FROM object,
                        // not only registered in metadata container.
                        if (ParsingErrorOnUnknownObjects)
                        {
                            ArrayList analysedList = new ArrayList();
                            result.GetMyChildrenRecursive(ref analysedList);
                            for (int I = 0; I < analysedList.Count; I++)
                            {
                                // A FROM entry counts as unknown when it has a FromObj but neither
                                // a metadata object nor a CTE object. The first such entry found
                                // stops the check.
                                if (analysedList[I] is SQLFromObject
                                    && ((SQLFromObject)analysedList[I]).FromObj != null
                                    && ((SQLFromObject)analysedList[I]).MetadataObject == null
                                    && ((SQLFromObject)analysedList[I]).CTEObject == null)
                                {
                                    string objectName = ((SQLFromObject)analysedList[I]).FromObj.SimpleSQL(SQLContext.SQLBuilderExpression);
                                    // Thrown inside the try, so it goes through the same SqlError
                                    // handling as a syntax error, with the unknown object's name
                                    // as the error token.
                                    throw new SQLError(Helpers.Localizer.GetString("strBadSelectStatement", Helpers.strBadSelectStatement), objectName);
                                }
                            }
                        }
                    }
                    catch (SQLError sqlError)
                    {
                        // Free resources before re-raising the error
                        result = null;
                        if (SqlError != null)
                        {
                            SqlError(this, sql, sqlError.Message, sqlError.ErrorTokenValue, sqlError.ErrorPos);
                            // Handled errors return null, and callers such as SetSQL then leave
                            // the query unchanged.
                            return result;
                        }
                        // Rethrowing with 'throw sqlError' starts the stack trace again at this
                        // line.
                        throw sqlError;
                    }
                }
            }
            else
            {
                throw new QueryBuilderException(Helpers.Localizer.GetString("strNoSyntaxProvider", Helpers.strNoSyntaxProvider));
            }

            return result;
        }

        /// <summary>
        /// Empties the root query without adding a union subquery; Clear adds one afterwards. A
        /// full garbage collection is forced after each clear.
        /// </summary>
        protected void ClearInternal()
        {
            fQuery.Clear();
            GC.Collect();
        }

        internal void PopupMenuClear()
        {
            fPopupMenu.MenuItems.Clear();
        }

        /// <summary>
        /// The item goes into the shared popup menu when parent is null, otherwise under parent.
        /// Data is attached only when it is not null. The item is returned so callers can nest
        /// submenus under it.
        /// </summary>
        internal MenuItem PopupMenuAddItem(MenuItem parent, string caption, EventHandler handler, bool isDefault, bool isChecked, bool isEnabled, object data)
        {
            MenuItem result = new CustomMenuItem(caption, handler);
            result.DefaultItem = isDefault;
            result.Checked = isChecked;
            result.Enabled = isEnabled;
            if (data != null)
            {
                ((CustomMenuItem)result).Data = data;
            }
            if (parent == null)
            {
                fPopupMenu.MenuItems.Add(result);
            }
            else
            {
                parent.MenuItems.Add(result);
            }
            return result;
        }

        internal void PopupMenuCompleted()
        {
            // No custom actions here
        }

        internal void ValidatePopupMenu(Control control, ControlOwner owner, ContextMenu menu)
        {
            if (ValidateContextMenu != null)
            {
                ValidateContextMenu(control, owner, menu);
            }
        }

        /// <summary>
        /// ValidateContextMenu handlers receive the menu before it is shown, and an empty menu is
        /// not shown.
        /// </summary>
        internal void PopupMenuPopup(Control control, ControlOwner owner, Point AWhere)
        {
            ValidatePopupMenu(control, owner, PopupMenu);
            if (PopupMenu != null && PopupMenu.MenuItems.Count > 0)
            {
                PopupMenu.Show(control, AWhere);
            }
        }

        #endregion

        #region Public methods

        // Clear the SQL builder

        public void Clear()
        {
            // A fresh union subquery is added after clearing, so the query is left with one empty
            // union subquery.
            ClearInternal();
            fQuery.Add();
        }

        // Check the SQL parser status
        public bool IsSQLLoading()
        {
            return false;
        }

        // Create all visual controls, do not use this for design-time control creation
        public void CreateControls()
        {
            // A second call returns at once. This needs the visual parts from Initialize in visual
            // mode, because it selects a page in fTabs.
            if (fControlsCreated)
            {
                return;
            }
            fControlsCreated = true;

            fQuery.CreateControls();
            fTabs.SelectedTab = fActiveSubquery.QueryPage;
        }

        // Destroy all visual controls
        public void DestroyControls()
        {
            // Returns at once when no controls were created. Otherwise the flag is cleared before
            // destroying, so CreateControls can rebuild them later.
            if (!fControlsCreated)
            {
                return;
            }
            fControlsCreated = false;
            fQuery.DestroyControls();
        }

        // Show Add Object Form
        public void ShowAddObjectForm()
        {
            if (fAddObjectForm == null)
            {
                fAddObjectForm = CreateAddObjectForm();
            }
            fAddObjectForm.ShowDialog();
            // Called after the dialog closes, whatever its result, so the cached AST is dropped
            // and listeners are notified.
            SQLUpdated();
        }

        // Inrement update methods
        public void BeginUpdate()
        {
            // Calls must be paired with EndUpdate, because the counter and fQuery's update state
            // change together. EndUpdate does not check for zero, so an extra call makes the
            // counter negative and IsUpdating false.
            fUpdating++;
            fQuery.BeginUpdate();
        }

        public void EndUpdate()
        {
            fUpdating--;
            fQuery.EndUpdate();
        }

        // Reload Metadata Container from the metadata provider passing container metadata filter
        public void RefreshMetadata()
        {
            // Reloads the whole container. Both providers are required, and they are checked
            // inside the update block, so a missing provider throws after BeginUpdate yet still
            // reaches EndUpdate and restores the cursor.
            Cursor.Current = Cursors.WaitCursor;
            // Select the standard cursor after work finish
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
                    // Existing objects are removed before loading with MetadataFilter, and the
                    // result is then sorted by name.
                    MetadataContainer.Clear();
                    MetadataContainer.LoadMetadataByFilter(MetadataFilter, null);
                    MetadataContainer.SortByNames();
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
        /// The argument must be an SQLQualifiedName; otherwise the cast throws
        /// InvalidCastException.
        /// </summary>
        public bool IsNameOfTable(SQLDatabaseObject name)
        {
            return fMetadataContainer.FindTableByFullName((SQLQualifiedName)name) != null;
        }

        public bool IsNameOfView(SQLDatabaseObject name)
        {
            return fMetadataContainer.FindViewByFullName((SQLQualifiedName)name) != null;
        }

        public bool IsNameOfProcedure(SQLDatabaseObject name)
        {
            return fMetadataContainer.FindProcedureByFullName((SQLQualifiedName)name) != null;
        }

        // Return the list of databases available
        public void GetDatabaseList(SQLQualifiedNameList databaseList)
        {
            // Clear the list
            databaseList.Clear();
            // In offline mode the list is returned empty.
            if (!OfflineMode)
            {
                SQLContext.GetDatabasesList(databaseList);
            }
        }

        // Return the list of databases available DEPRECATED METHOD
        public void GetDatabaseList(List<string> databaseList)
        {
            // Queries the context without checking OfflineMode and copies each qualified name as
            // text.
            SQLQualifiedName sqlname;
            SQLQualifiedNameList databases = new SQLQualifiedNameList(SQLContext);

            SQLContext.GetDatabasesList(databases);

            databaseList.Clear();
            if (databases.Count > 0)
            {
                for (int I = 0; I < databases.Count; I++)
                {
                    sqlname = databases[I];
                    databaseList.Add(sqlname.QualifiedName);
                }
            }
        }

        // Selects database by its name and extracts the list of tables and fields
        public void LoadMetadata(SQLQualifiedName database)
        {
            // Unlike RefreshMetadata, this neither clears nor sorts the container.
            fMetadataContainer.LoadMetadataByFilter(MetadataFilter, database);
        }

        public void LoadMetadataByFilter(MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            fMetadataContainer.LoadMetadataByFilter(MetadataFilter, database);
        }

        public void LoadMetadataByMask(string objectMask, string schemaMask, SQLQualifiedName database)
        {
            fMetadataContainer.LoadMetadataByMask(objectMask, schemaMask, database);
        }

        public void LoadMetadataByMask(string objectMask, string schemaMask, string database)
        {
            fMetadataContainer.LoadMetadataByMask(objectMask, schemaMask, database);
        }

        public void ClearMetadataByMask(string AObjectMask, string ASchemaMask, SQLQualifiedName ADatabase)
        {
            fMetadataContainer.ClearMetadataByMask(AObjectMask, ASchemaMask, ADatabase);
        }

        /// <summary>
        /// Collects visible tables that are either only system or only non-system, depending on
        /// System; the condition is the same as System == metadataObject.System. Each entry pairs
        /// the unquoted name with the FullName object.
        /// </summary>
        public void GetTableNames(ArrayList Names, bool System)
        {
            Names.Clear();
            for (int i = 0; i < MetadataContainer.Count; i++)
            {
                MetadataObject metadataObject = MetadataContainer[i];
                if (metadataObject.Visible)
                {
                    if ((!System && !metadataObject.System) || (System && metadataObject.System))
                    {
                        if (metadataObject is MetadataTable)
                        {
                            Names.Add(new TextAndObject(metadataObject.FullName.QualifiedNameWithoutQuotes, metadataObject.FullName));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same selection as GetTableNames, applied to views.
        /// </summary>
        public void GetViewNames(ArrayList Names, bool System)
        {
            Names.Clear();
            for (int i = 0; i < MetadataContainer.Count; i++)
            {
                MetadataObject metadataObject = MetadataContainer[i];
                if (metadataObject.Visible)
                {
                    if ((!System && !metadataObject.System) || (System && metadataObject.System))
                    {
                        if (metadataObject is MetadataView)
                        {
                            Names.Add(new TextAndObject(metadataObject.FullName.QualifiedNameWithoutQuotes, metadataObject.FullName));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same selection as GetTableNames, applied to procedures.
        /// </summary>
        public void GetProcedureNames(ArrayList Names, bool System)
        {
            Names.Clear();
            for (int i = 0; i < MetadataContainer.Count; i++)
            {
                MetadataObject metadataObject = MetadataContainer[i];
                if (metadataObject.Visible)
                {
                    if ((!System && !metadataObject.System) || (System && metadataObject.System))
                    {
                        if (metadataObject is MetadataProcedure)
                        {
                            Names.Add(new TextAndObject(metadataObject.FullName.QualifiedNameWithoutQuotes, metadataObject.FullName));
                        }
                    }
                }
            }
        }

        private void SetMetadataTreeOptions(MetadataTreeOptions Value)
        {
            fMetadataTreeOptions.Assign(Value);
        }

        private void SetCriteriListOptions(CriteriaListOptions value)
        {
            fCriteriaListOptions.Assign(value);
        }

        /// <summary>
        /// Shows the editor modally and returns true only when it closes with OK.
        /// </summary>
        public static bool EditMetadataContainer(MetadataContainer metadataContainer, bool forceSaveResults, MetadataFilter metadataFilter)
        {
            using (MetadataContainerEditorForm frm = new MetadataContainerEditorForm(metadataContainer, false))
            {
                if (metadataFilter != null)
                {
                    frm.MetadataFilter = metadataFilter;
                }
                return frm.ShowDialog() == DialogResult.OK;
            }
        }

        /// <summary>
        /// Shows the load form modally and returns true only when it closes with OK.
        /// </summary>
        public static bool LoadMetadataContainer(MetadataContainer metadataContainer, MetadataFilter metadataFilter)
        {
            using (MetadataContainerLoadForm frm = new MetadataContainerLoadForm(metadataContainer, false))
            {
                if (metadataFilter != null)
                {
                    frm.MetadataFilter = metadataFilter;
                }
                return frm.ShowDialog() == DialogResult.OK;
            }
        }

        /// <summary>
        /// Uses a throwaway context and container, both disposed on return. On OK the chosen file
        /// name is passed out and true is returned; otherwise fileName is null and false is
        /// returned.
        /// </summary>
        public static bool FetchMetadataToFile(out string fileName)
        {
            using (BaseSQLContext SQLContext = new BaseSQLContext(null))
            {
                using (MetadataContainer container = new MetadataContainer(null, SQLContext))
                {
                    SQLContext.MetadataContainer = container;
                    using (MetadataContainerLoadForm frm = new MetadataContainerLoadForm(container, true))
                    {
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            fileName = frm.XMLFileName;
                            return true;
                        }
                        fileName = null;
                        return false;
                    }
                }
            }
        }

        public bool IsControlDesignerHosted(Control ctrl)
        {
            // This routine determines if a control is currently hosted
            // within Windows Forms Designer or in the actual code.
            //
            // This is determined by checking if the control's site is set and
            // if so, if the site's DesignMode is set to true -- is so we are
            // clearly inside the designer host.

            if (ctrl != null)
            {
                // Note if the site is null and it's the actual control the
                // site has never been hosted on a designer form:

                if (ctrl.Site != null)
                {
                    // site and DesignMode are set see if the site is really in design mode
                    if (ctrl.Site.DesignMode)
                        return true;
                    // The recursion climbs the Parent chain and ends with false at the top-level
                    // control.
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

        public void ShowQueryBuilderPropertiesForm(string title, QueryBuilderProperties flags, BaseSQLBuilder builder)
        {
            using (QueryBuilderPropertiesForm form = new QueryBuilderPropertiesForm(this, title, flags, builder))
            {
                form.ShowDialog();
            }
			// A forced collection and a wait for finalizers follow every close of the properties
			// form.
			GC.Collect();
			GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// The ref flag is passed to the DiagramObjectAdding handlers and comes back to the caller
        /// with their decision.
        /// </summary>
        public void OnQueryObjectAdding(SQLFromSource fromObject, Point pos, ref bool abort)
        {
            if (DiagramObjectAdding != null)
            {
                DiagramObjectAdding(fromObject, pos, ref abort);
            }
        }

        public void OnQueryObjectAdded(UnionSubQuery query, DataSource addedObject)
        {
            if (DiagramObjectAdded != null)
            {
                DiagramObjectAdded(query, addedObject);
            }
        }

        #endregion

        #region Events

        private void Verify()
        {
        }

        /// <summary>
        /// Each time the control becomes visible, the metadata tree is loaded if it is still empty,
        /// and the structure tree is rebuilt.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
            {
                Verify();
                if (fMetadataTree.Nodes.Count == 0)
                {
                    fMetadataTree.ReloadNodes(true);
                }
                UpdateQueryStructureTree();
            }
        }

        /// <summary>
        /// All three private messages are handled here, and every message then goes on to
        /// base.WndProc.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // Applies a statement deferred by SetSQL; nothing happens if it was already taken.
            if (m.Msg == WM_APPLYSQL)
            {
                SetSqlInternal();
            }
            // Free all controls to prevent AccessViolationExc-s ...

            else if (m.Msg == WM_SQL_UPDATED)
            {
                foreach (Control ctrl in Helpers.ControlsToDestroy)
                {
                    ctrl.Dispose();
                }
                // The list is emptied after disposing, so no control is disposed twice by a later
                // message.
                Helpers.ControlsToDestroy.Clear();
                GC.Collect();
            }
            else if (m.Msg == WM_INVALIDATE_PARSER)
            {
                // Clears the query while keeping sleep mode and its text, as SetSleepModeText
                // does.
                fSleepModeSettingText = true;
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
                    fSleepModeSettingText = false;
                }
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// Produces an ActiveQueryBuilderLayout root with an SQL element holding SQL and a
        /// SubQueries element that each subquery's SaveLayout fills. In sleep mode the SQL element
        /// holds the sleep text. Any exception yields an empty string.
        /// </summary>
        private string GetLayout()
        {
            try
            {
                XmlDocument XMLDoc = new XmlDocument();
                XmlElement RootNode = XMLDoc.CreateElement("ActiveQueryBuilderLayout");
                XMLDoc.AppendChild(RootNode);
                // Write SQL
                XmlElement SQLNode = XMLDoc.CreateElement("SQL");
                SQLNode.InnerText = SQL;
                RootNode.AppendChild(SQLNode);
                XmlElement SubQueriesNode = XMLDoc.CreateElement("SubQueries");
                RootNode.AppendChild(SubQueriesNode);
                for (int I = 0; I < SubQueryCount; I++)
                {
                    SubQueries[I].SaveLayout(XMLDoc, SubQueriesNode);
                }
                return XMLDoc.OuterXml;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Order matters: the SQL is applied synchronously through SyncSQL, so the subqueries exist
        /// before their layouts are read. The layout is read only when an SQL element exists.
        /// Malformed XML and any other error are swallowed, and whatever state was reached stays.
        /// </summary>
        private void SetLayout(string ALayout)
        {
            try
            {
                XmlDocument XMLDoc = new XmlDocument();
                XMLDoc.LoadXml(ALayout);
                XmlElement root = XMLDoc.DocumentElement;
                if (root != null)
                {
                    // Read SQL
                    XmlElement SQLNode = (XmlElement)Helpers.FindChildByName("SQL", root);
                    if (SQLNode != null)
                    {
                        SyncSQL = SQLNode.InnerText;

                        // Read layout data
                        XmlElement SubQueriesNode = (XmlElement)Helpers.FindChildByName("SubQueries", root);

                        if (SubQueriesNode != null)
                        {
                            for (int I = 0; I < SubQueryCount; I++)
                            {
                                SubQueries[I].LoadLayout(SubQueriesNode);
                            }
                        }
                    }
                }
            }
            catch { /*Silence error*/}
        }

        private void SetLanguage(string language)
        {
            Helpers.Localizer.Language = language;
            this.Query.LanguageChanged();
            fStructureTree.UpdateTree();
        }

        private QueryStructureTree GetQueryStructureTree()
        {
            return fStructureTree;
        }

        private QueryStatistics GetQueryStatistics()
        {
            if (!IsResultQueryASTGenerated())
            {
                GenerateResultQueryAST();
            }
            return fStatistics;
        }

        private MetadataTree GetMetadataTree()
        {
            return fMetadataTree;
        }

        internal void ForwardedDragOver(DragEventArgs e)
        {
            OnDragOver(e);
        }

        internal void ForwardedDragDrop(DragEventArgs e)
        {
            OnDragDrop(e);
        }

        /// <summary>
        /// Every object starts visible. Only the filter event matching its type may hide it, and
        /// objects of any other type stay visible.
        /// </summary>
        private void MetadataContainer_GetMetadataObjectVisible(MetadataContainer sender, MetadataObject metadataObject, ref bool visible)
        {
            visible = true;

            if (metadataObject is MetadataTable)
            {
                if (FilterTable != null)
                {
                    FilterTable(this, metadataObject.FullName.QualifiedName, ref visible);
                }
            }
            else if (metadataObject is MetadataView)
            {
                if (FilterView != null)
                {
                    FilterView(this, metadataObject.FullName.QualifiedName, ref visible);
                }
            }
            else if (metadataObject is MetadataProcedure)
            {
                if (FilterProcedure != null)
                {
                    FilterProcedure(this, metadataObject.FullName.QualifiedName, ref visible);
                }
            }
            else if (metadataObject is MetadataSynonym)
            {
                if (FilterSynonym != null)
                {
                    FilterSynonym(this, metadataObject.FullName.QualifiedName, ref visible);
                }
            }
        }
        #endregion

        #region Design-time available private methods

        /// <summary>
        /// A null cached AST is the only mark of staleness.
        /// </summary>
        internal bool IsResultQueryASTGenerated()
        {
            return fResultQueryAST != null;
        }

        private bool GetUseAltNames()
        {
            return SQLContext.SQLBuilderExpression.UseAltNames;
        }

        /// <summary>
        /// All four expression builders of the context get the same flag inside one
        /// BeginUpdate/EndUpdate pair, while reading uses SQLBuilderExpression only.
        /// </summary>
        private void SetUseAltNames(bool Value)
        {
            SQLContext.BeginUpdate();
            try
            {
                SQLContext.SQLBuilderExpression.UseAltNames = Value;
                SQLContext.SQLBuilderExpressionQuoted.UseAltNames = Value;
                SQLContext.SQLBuilderExpressionNonQuoted.UseAltNames = Value;
                SQLContext.SQLBuilderMetadata.UseAltNames = Value;
            }
            finally
            {
                SQLContext.EndUpdate();
            }
        }

        // Fires OnActiveSubQueryChanged event handler

        protected void OnActiveSubQueryChanged()
        {
            if (ActiveSubQueryChanged != null)
            {
                ActiveSubQueryChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Calls SleepModeOn or SleepModeOff only on a real change, so SleepModeChanged never fires
        /// twice for the same state.
        /// </summary>
        private void SetSleepMode(bool AValue)
        {
            if (AValue != fSleepMode)
            {
                if (AValue == true)
                {
                    SleepModeOn();
                }
                else
                {
                    SleepModeOff();
                }
            }
        }

        private void SleepModeOn()
        {
            fSleepMode = true;
            if (SleepModeChanged != null)
            {
                SleepModeChanged(this, EventArgs.Empty);
            }
        }

        private void SleepModeOff()
        {
            fSleepMode = false;
            // Waking discards the stored text, and GetSQL then renders the query again.
            fSleepModeText = "";
            if (SleepModeChanged != null)
            {
                SleepModeChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Scans the text with the dialect's scanner, skips leading '(' tokens and checks the first
        /// other token. SELECT is accepted. WITH is accepted unless INSERT or UPDATE appears among
        /// the tokens. Anything else, and text with no tokens, is rejected. For example, '((SELECT
        /// 1))' is accepted and 'WITH c AS (SELECT 1) UPDATE t SET a=1' is rejected. Throws when
        /// there is no syntax provider.
        /// </summary>
        private bool IsSelectStatement(string sql)
        {
            bool result = false;

            if (SyntaxProvider != null)
            {
                BaseScanner scn = SyntaxProvider.CreateScanner();
                scn.Init(sql);

                if (scn.Count > 0)
                {
                    int I = 0;
                    for (; I < scn.Count; I++)
                    {
                        if (scn.GetToken(I).val != "(")
                        {
                            break;
                        }
                    }

                    string tokenValue = scn.GetToken(I).val.ToUpper();
                    if (tokenValue == "SELECT")
                    {
                        result = true;
                    }
                    else if (tokenValue == "WITH")
                    {
                        result = true;
                        // The INSERT/UPDATE search starts again from the first token and covers
                        // every token of the text.
                        I = 0;
                        for (; I < scn.Count; I++)
                        {
                            tokenValue = scn.GetToken(I).val.ToUpper();
                            if (tokenValue == "INSERT" || tokenValue == "UPDATE")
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
        /// Runs only when the text changes. Under the fSleepModeSettingText guard it clears the
        /// query, stores the text and calls SQLUpdated, which drops cached results without raising
        /// QueryAwake or leaving sleep mode.
        /// </summary>
        private void SetSleepModeText(string AValue)
        {
            if (AValue != fSleepModeText)
            {
                fSleepModeSettingText = true;
                try
                {
                    BeginUpdate();
                    try
                    {
                        Clear();
                        fSleepModeText = AValue;
                        SQLUpdated();
                    }
                    finally
                    {
                        EndUpdate();
                    }
                }
                finally
                {
                    fSleepModeSettingText = false;
                }
            }
        }

        private SQLSelectStatement GetResultQueryAST()
        {
            if (!IsResultQueryASTGenerated())
            {
                GenerateResultQueryAST();
            }
            return fResultQueryAST;
        }

        #endregion

        #region Recursive digging queries for re-assiging the custom expression builders

        // To re-assign custom expression builder

        private void DigUnionSubQuery(UnionSubQuery u)
        {
            // Destroys and then recreates the criteria list controls of one union subquery.
            u.CriteriaList.DestroyControls();
            u.CriteriaList.CreateControls();
        }

        /// <summary>
        /// Walks a union group depth first: nested groups recurse, and each union subquery gets its
        /// criteria list rebuilt.
        /// </summary>
        private void DigUnionGroup(UnionGroup g)
        {
            for (int I = 0; I < g.Count; I++)
            {
                if (g.Items[I] is UnionGroup)
                {
                    DigUnionGroup((UnionGroup)g.Items[I]);
                }
                else if (g.Items[I] is UnionSubQuery)
                {
                    DigUnionSubQuery((UnionSubQuery)g.Items[I]);
                }
            }
        }

        /// <summary>
        /// A subquery with exactly one item that is a union subquery is handled directly; otherwise
        /// it is walked as a union group. Its nested subqueries are then processed recursively, so
        /// calling this on the root covers every subquery listed beneath it.
        /// </summary>
        public void DigQuery(SubQuery q)
        {
            if (q.Count == 1 && q.Items[0] is UnionSubQuery)
            {
                DigUnionSubQuery((UnionSubQuery)q.Items[0]);
            }
            else
            {
                DigUnionGroup(q);
            }
            for (int I = 0; I < q.SubQueryCount; I++)
            {
                DigQuery((SubQuery)q.SubQueries[I]);
            }
        }

        internal void RecreateCriteriaListControl()
        {
            DigQuery(Query);
        }

        /// <summary>
        /// Every criteria list is rebuilt, but only when the setting changes.
        /// </summary>
        private void SetUseCustomExpressionBuilder(CustomExpressionBuilderColumns value)
        {
            if (fUseCustomExpressionBuilder != value)
            {
                fUseCustomExpressionBuilder = value;
                RecreateCriteriaListControl();
            }
        }
        #endregion

        #region Public CallCustomExpressionBuilder method

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        public void CallCustomExpressionBuilder(QueryBuilder queryBuilder, CriteriaItem criteriaItem, int conditionIndex, string expression)
        {
            if (CustomExpressionBuilder != null)
            {
                CustomExpressionBuilder(queryBuilder, criteriaItem, conditionIndex, expression);
            }
        }
        #endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // QueryBuilder
            // 
            this.Name = "QueryBuilder";
            this.Load += new System.EventHandler(this.QueryBuilder_Load);
            this.ResumeLayout(false);

        }
        #endregion

        private void QueryBuilder_Load(object sender, EventArgs e)
        {
        }
    }
}
