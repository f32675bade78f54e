/*
 * Holds the layout settings of the query builder's criteria grid and pushes every change back to
 * the owning QueryBuilder. Each property setter compares the new value with the stored one and
 * does nothing when they match, so repeating an assignment costs nothing. Settings that shape the
 * grid's columns (widths, font, auto-size, grouping style, initial Or columns, direct-editing
 * columns, row header width) make the QueryBuilder recreate the criteria list control. Visibility,
 * height and the sort and alias flags only call NotifyUpdated. DoUpdated then asks the
 * QueryBuilder to reapply control parameters, but only once its controls exist.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// Options that control the behavior of the TCriteriaList.
    /// </summary>
    public class CriteriaListOptions : UpdatablePersistent
    {
        /// <summary>
        /// Owner passed to the constructor and never reassigned. The rebuilding setters call into
        /// it without a null check, so they need a non-null owner; only DoUpdated tolerates null.
        /// </summary>
        private readonly QueryBuilder _queryBuilder;
        private bool _useMSStyleGrouping;

        //los column widths by default
        public int _outputColumnWidth = 45;
        /// <summary>
        /// Each starting value here, like the output width above, must stay equal to the
        /// DefaultValue attribute on its property, because the designer compares against that
        /// attribute to decide whether a value needs to be written out.
        /// </summary>
        public int _expressionColumnWidth = 100;
        public int _aggregateColumnWidth = 90;
        public int _aliasColumnWidth = 45;
        public int _sortTypeColumnWidth = 80;
        public int _sortOrderColumnWidth = 90;
        public int _groupingColumnWidth = 60;
        public int _groupingTypeColumnWidth = 90;
        public int _conditionTypeColumnWidth = 65;
        public int _conditionColumnWidth = 60;
        private bool _autoSizeColumns;
        /// <summary>
        /// Starts as Control.DefaultFont, the same value ResetCriteriaListFont assigns back.
        /// </summary>
        private Font _criteriaListFont = Control.DefaultFont;
        private CustomExpressionBuilderColumns _disableDirectEditingIn;
        private bool _criteriaListVisible = true;
        internal int _criteriaListHeight = 134;
        private int _initialOrColumnsCount = 2;
        private bool _showNullOrderingInSortTypeColumn;
        private bool _createColumnAliasesFromAltNames;
        private int _rowHeadersWidth = 10;

        /// <summary>
        /// Initializes a new instance of the CriteriaListOptions class.
        /// </summary>
        public CriteriaListOptions(QueryBuilder qb)
            : base(null)
        {
            // No parent options object is given to the base; the QueryBuilder reference is the
            // only link from these options to the surrounding component.
            _queryBuilder = qb;
        }

        /// <summary>
        /// Browsable(false) keeps this back reference to the owner out of the property grid, since
        /// it is not a setting.
        /// </summary>
        [Browsable(false)]
        public QueryBuilder QueryBuilder
        {
            get { return _queryBuilder; }
        }

        #region Property UseMSStyleGrouping

        [DefaultValue(false)]
        public bool UseMSStyleGrouping
        {
            get { return _useMSStyleGrouping; }
            set { SetUseMSStyleGrouping(value); }
        }

        /// <summary>
        /// Template for the rebuilding setters below. The value is stored first so that both
        /// NotifyUpdated and RecreateCriteriaListControl see it, and EndUpdate sits in finally so
        /// the BeginUpdate is always paired even if the rebuild throws. Setting the current value,
        /// e.g. false when it is already false, skips the whole block: no notification and no
        /// rebuild.
        /// </summary>
        private void SetUseMSStyleGrouping(bool useMSStyleGrouping)
        {
            if (_useMSStyleGrouping != useMSStyleGrouping)
            {
                BeginUpdate();
                try
                {
                    _useMSStyleGrouping = useMSStyleGrouping;
                    NotifyUpdated();
                    QueryBuilder.RecreateCriteriaListControl();
                }
                finally
                { EndUpdate(); }
            }
        }

        #endregion Property UseMSStyleGrouping

        #region Property OutputColumnWidth

        [DefaultValue(45)]
        public int OutputColumnWidth
        {
            get { return _outputColumnWidth; }
            set { SetOutputColumnWidth(value); }
        }

        /// <summary>
        /// Same store, notify and rebuild sequence as SetUseMSStyleGrouping. There is no range
        /// check, so 0 or a negative width is stored as given and the grid is rebuilt with it.
        /// </summary>
        private void SetOutputColumnWidth(int value)
        {
            if (_outputColumnWidth != value)
            {
                BeginUpdate();
                try
                {
                    _outputColumnWidth = value;
                    NotifyUpdated();
                    QueryBuilder.RecreateCriteriaListControl();
                }
                finally
                { EndUpdate(); }
            }
        }

        #endregion Property OutputColumnWidth

        #region Property ExpressionColumnWidth

        [DefaultValue(100)]
        public int ExpressionColumnWidth
        {
            get { return _expressionColumnWidth; }
            set { SetExpressionColumnWidth(value); }
        }

        private void SetExpressionColumnWidth(int value)
        {
            if (_expressionColumnWidth != value)
            {
                BeginUpdate();
                try
                {
                    _expressionColumnWidth = value;
                    NotifyUpdated();
                    QueryBuilder.RecreateCriteriaListControl();
                }
                finally
                { EndUpdate(); }
            }
        }

        #endregion Property ExpressionColumnWidth

        #region Property AggregateColumnWidth

        [DefaultValue(90)]
        public int AggregateColumnWidth
        {
            get { return _aggregateColumnWidth; }
            set { SetAggregateColumnWidth(value); }
        }

        private void SetAggregateColumnWidth(int value)
        {
            if (_aggregateColumnWidth != value)
            {
                BeginUpdate();
                try
                {
                    _aggregateColumnWidth = value;
                    NotifyUpdated();
                    QueryBuilder.RecreateCriteriaListControl();
                }
                finally
                { EndUpdate(); }
            }
        }

        #endregion Property AggregateColumnWidth

        #region Property AliasColumnWidth

        [DefaultValue(45)]
        public int AliasColumnWidth
        {
            get { return _aliasColumnWidth; }
            set { SetAliasColumnWidth(value); }
        }

        private void SetAliasColumnWidth(int value)
        {
            if (_aliasColumnWidth != value)
            {
                BeginUpdate();
                try
                {
                    _aliasColumnWidth = value;
                    NotifyUpdated();
                    QueryBuilder.RecreateCriteriaListControl();
                }
                finally
                { EndUpdate(); }
            }
        }

        #endregion Property AliasColumnWidth

        #region Property SortTypeColumnWidth

        [DefaultValue(80)]
        public int SortTypeColumnWidth
        {
            get { return _sortTypeColumnWidth; }
            set { SetSortTypeColumnWidth(value); }
        }

        private void SetSortTypeColumnWidth(int value)
        {
            if (_sortTypeColumnWidth != value)
            {
                BeginUpdate();
                try
                {
                    _sortTypeColumnWidth = value;
                    NotifyUpdated();
                    QueryBuilder.RecreateCriteriaListControl();
                }
                finally
                { EndUpdate(); }
            }
        }

        #endregion Property SortTypeColumnWidth

        #region Property SortOrderColumnWidth

        [DefaultValue(90)]
        public int SortOrderColumnWidth
        {
            get { return _sortOrderColumnWidth; }
            set { SetSortOrderColumnWidth(value); }
        }

        private void SetSortOrderColumnWidth(int value)
        {
            if (_sortOrderColumnWidth != value)
            {
                BeginUpdate();
                try
                {
                    _sortOrderColumnWidth = value;
                    NotifyUpdated();
                    QueryBuilder.RecreateCriteriaListControl();
                }
                finally
                { EndUpdate(); }
            }
        }

        #endregion Property SortOrderColumnWidth

        #region Property GroupingColumnWidth

        [DefaultValue(60)]
        public int GroupingColumnWidth
        {
            get { return _groupingColumnWidth; }
            set { SetGroupingColumnWidth(value); }
        }

        private void SetGroupingColumnWidth(int value)
        {
            if (_groupingColumnWidth != value)
            {
                BeginUpdate();
                try
                {
                    _groupingColumnWidth = value;
                    NotifyUpdated();
                    QueryBuilder.RecreateCriteriaListControl();
                }
                finally
                { EndUpdate(); }
            }
        }

        #endregion Property GroupingColumnWidth

        #region Property GroupingTypeColumnWidth

        [DefaultValue(90)]
        public int GroupingTypeColumnWidth
        {
            get { return _groupingTypeColumnWidth; }
            set { SetGroupingTypeColumnWidth(value); }
        }

        private void SetGroupingTypeColumnWidth(int value)
        {
            if (_groupingTypeColumnWidth != value)
            {
                BeginUpdate();
                try
                {
                    _groupingTypeColumnWidth = value;
                    NotifyUpdated();
                    QueryBuilder.RecreateCriteriaListControl();
                }
                finally
                { EndUpdate(); }
            }
        }

        #endregion Property GroupingTypeColumnWidth

        #region Property ConditionTypeColumnWidth

        [DefaultValue(65)]
        public int ConditionTypeColumnWidth
        {
            get { return _conditionTypeColumnWidth; }
            set { SetConditionTypeColumnWidth(value); }
        }

        private void SetConditionTypeColumnWidth(int value)
        {
            if (_conditionTypeColumnWidth != value)
            {
                BeginUpdate();
                try
                {
                    _conditionTypeColumnWidth = value;
                    NotifyUpdated();
                    QueryBuilder.RecreateCriteriaListControl();
                }
                finally
                { EndUpdate(); }
            }
        }

        #endregion Property ConditionTypeColumnWidth

        #region Property ConditionColumnWidth

        [DefaultValue(60)]
        public int ConditionColumnWidth
        {
            get { return _conditionColumnWidth; }
            set { SetConditionColumnWidth(value); }
        }

        private void SetConditionColumnWidth(int value)
        {
            if (_conditionColumnWidth != value)
            {
                BeginUpdate();
                try
                {
                    _conditionColumnWidth = value;
                    NotifyUpdated();
                    QueryBuilder.RecreateCriteriaListControl();
                }
                finally
                { EndUpdate(); }
            }
        }

        #endregion Property ConditionColumnWidth

        #region Property CriteriaListVisible

        [DefaultValue(true)]
        [Description("Show the criteria list.")]
        public bool CriteriaListVisible
        {
            get { return _criteriaListVisible; }
            set { SetCriteriaListVisible(value); }
        }

        /// <summary>
        /// Only calls NotifyUpdated: there is no BeginUpdate bracket and no control rebuild, unlike
        /// the width setters.
        /// </summary>
        private void SetCriteriaListVisible(bool value)
        {
            if (_criteriaListVisible != value)
            {
                _criteriaListVisible = value;
                NotifyUpdated();
            }
        }

        #endregion Property CriteriaListVisible

        #region Property CriteriaListFont

        [Description("The font used to display text in the criteria list.")]
        public Font CriteriaListFont
        {
            get { return _criteriaListFont; }
            set { SetCriteriaListFont(value); }
        }

        /// <summary>
        /// The designer's Reset command finds this private method by its ResetCriteriaListFont
        /// name. It goes through the property rather than the field, so a reset notifies and
        /// rebuilds the grid like any other font change.
        /// </summary>
        private void ResetCriteriaListFont()
        {
            CriteriaListFont = Control.DefaultFont;
        }

        #endregion Property CriteriaListFont

        #region Property CriteriaListHeight

        [DefaultValue(134)]
        [Description("Height of the criteria list.")]
        public int CriteriaListHeight
        {
            get { return _criteriaListHeight; }
            set { SetCriteriaListHeight(value); }
        }

        /// <summary>
        /// Notifies without rebuilding the grid. The field is internal, so other code in the
        /// assembly can also write it directly, with no notification at all.
        /// </summary>
        private void SetCriteriaListHeight(int value)
        {
            if (_criteriaListHeight != value)
            {
                _criteriaListHeight = value;
                NotifyUpdated();
            }
        }

        #endregion Property CriteriaListHeight

        #region Property AutoSizeColumns

        [DefaultValue(false)]
        [Description("Resize criteria list columns automatically.")]
        public bool AutoSizeColumns
        {
            get { return _autoSizeColumns; }
            set { SetAutoSizeCriteriaListColumns(value); }
        }

        /// <summary>
        /// Turning auto-size on or off rebuilds the whole grid, the same as a width change.
        /// </summary>
        private void SetAutoSizeCriteriaListColumns(bool value)
        {
            if (_autoSizeColumns != value)
            {
                BeginUpdate();
                try
                {
                    _autoSizeColumns = value;
                    NotifyUpdated();
                    QueryBuilder.RecreateCriteriaListControl();
                }
                finally
                { EndUpdate(); }
            }
        }

        #endregion Property AutoSizeColumns

        #region Criteria List Methods

        /// <summary>
        /// Font does not overload !=, so this compares references. Assigning a new Font with the
        /// same family, size and style still counts as a change and recreates the grid, while
        /// reassigning the same instance does nothing.
        /// </summary>
        private void SetCriteriaListFont(Font value)
        {
            if (_criteriaListFont != value)
            {
                BeginUpdate();
                try
                {
                    _criteriaListFont = value;
                    NotifyUpdated();
                    QueryBuilder.RecreateCriteriaListControl();
                }
                finally
                { EndUpdate(); }
            }
        }

        #endregion Criteria List Methods

        #region Property InitialOrColumnsCount

        [DefaultValue(2)]
        [Description("Number of initial \"Or...\" columns.")]
        public int InitialOrColumnsCount
        {
            get { return _initialOrColumnsCount; }
            set { SetInitialOrColumnsCount(value); }
        }

        /// <summary>
        /// Any int is stored as given, including 0 or a negative count, and the grid is rebuilt
        /// after each real change.
        /// </summary>
        private void SetInitialOrColumnsCount(int value)
        {
            if (_initialOrColumnsCount != value)
            {
                BeginUpdate();
                try
                {
                    _initialOrColumnsCount = value;
                    NotifyUpdated();
                    QueryBuilder.RecreateCriteriaListControl();
                }
                finally
                { EndUpdate(); }
            }
        }

        #endregion Property InitialOrColumnsCount

        /// <summary>
        /// Base handling runs first. The QueryBuilder is then asked to reapply control parameters
        /// only when it exists and reports ControlsCreated, so changes made before the controls are
        /// built are just stored.
        /// </summary>
        protected override void DoUpdated()
        {
            base.DoUpdated();
            if (QueryBuilder != null && QueryBuilder.ControlsCreated)
            {
                QueryBuilder.DoUpdateControlParams();
            }
        }

        #region Property DisableDirectEditingIn

        [DefaultValue(CustomExpressionBuilderColumns.Nowhere)]
        public CustomExpressionBuilderColumns DisableDirectEditingIn
        {
            get { return _disableDirectEditingIn; }
            set { SetDisableDirectEditingIn(value); }
        }

        /// <summary>
        /// Recreates the criteria list without calling NotifyUpdated and without a BeginUpdate
        /// bracket.
        /// </summary>
        private void SetDisableDirectEditingIn(CustomExpressionBuilderColumns value)
        {
            if (_disableDirectEditingIn != value)
            {
                _disableDirectEditingIn = value;
                QueryBuilder.RecreateCriteriaListControl();
            }
        }

        #endregion Property DisableDirectEditingIn

        [DefaultValue(false)]
        public bool ShowNullOrderingInSortTypeColumn
        {
            get { return _showNullOrderingInSortTypeColumn; }
            set { SetShowNullOrderingInSortTypeColumn(value); }
        }

        /// <summary>
        /// Notify-only setter like SetCriteriaListVisible; no rebuild follows.
        /// </summary>
        private void SetShowNullOrderingInSortTypeColumn(bool value)
        {
            if (_showNullOrderingInSortTypeColumn != value)
            {
                _showNullOrderingInSortTypeColumn = value;
                NotifyUpdated();
            }
        }

        [DefaultValue(false)]
        public bool CreateColumnAliasesFromAltNames
        {
            get { return _createColumnAliasesFromAltNames; }
            set { SetCreateColumnAliasesFromAltNames(value); }
        }

        private void SetCreateColumnAliasesFromAltNames(bool value)
        {
            if (_createColumnAliasesFromAltNames != value)
            {
                _createColumnAliasesFromAltNames = value;
                NotifyUpdated();
            }
        }

        [DefaultValue(10)]
        public int RowHeadersWidth
        {
            get { return _rowHeadersWidth; }
            set { SetRowHeadersWidth(value); }
        }

        /// <summary>
        /// Like SetDisableDirectEditingIn, this rebuilds the grid without calling NotifyUpdated.
        /// Any int width is taken as given.
        /// </summary>
        private void SetRowHeadersWidth(int value)
        {
            if (_rowHeadersWidth != value)
            {
                _rowHeadersWidth = value;
                QueryBuilder.RecreateCriteriaListControl();
            }
        }
    }
}
