/*
 * Holds the layout and display settings of the criteria list owned by one QueryBuilder: column
 * widths, grouping style, visibility, font, height and the starting number of "Or..." columns.
 * Each public property reads its backing field and writes through a private setter. That setter
 * returns early on an equal value; otherwise it stores the value, calls NotifyUpdated and, for
 * most properties, asks the owner to rebuild its criteria list control. The DoUpdated override
 * pushes the changed parameters to the owner, but only once the owner's controls exist. The owner
 * is fixed in the constructor and never replaced.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Windows.Forms;

    /// <summary>
    /// NotifyUpdated, which every setter here calls, and the DoUpdated hook overridden at the end
    /// both come from the UpdatablePersistent base.
    /// </summary>
    public class CriteriaListOptions : UpdatablePersistent
    {
        #region Properties

        /// <summary>
        /// Owner back-reference, assigned once in the constructor. Setters call
        /// RecreateCriteriaListControl on it, and DoUpdated pushes control parameters to it.
        /// </summary>
        private QueryBuilder fQueryBuilder;

        /// <summary>
        /// Browsable(false) keeps the owner out of the property grid, so it is neither shown nor
        /// edited as one of the options.
        /// </summary>
        [Browsable(false)]
        public QueryBuilder QueryBuilder
        {
            get
            {
                return fQueryBuilder;
            }
        }

        /// <summary>
        /// Each DefaultValue attribute in this class must equal its field initializer, because the
        /// designer writes out only values that differ from the attribute. Suppose this initializer
        /// became true while the attribute stayed false: a user's choice of false would then not be
        /// written out, and it would load back as true.
        /// </summary>
        private bool fUseMSStyleGrouping = false;

        [DefaultValue(false)]
        public bool UseMSStyleGrouping
        {
            get
            {
                return fUseMSStyleGrouping;
            }
            set
            {
                this.SetUseMSStyleGrouping(value);
            }
        }

        /// <summary>
        /// Starts at 45, the same number as the DefaultValue attribute below. Widths are stored
        /// exactly as given, with no range applied, so zero or negative numbers are kept as they
        /// are.
        /// </summary>
        private int fOutputColumnWidth = 45;

        [DefaultValue(45)]
        public int OutputColumnWidth
        {
            get
            {
                return fOutputColumnWidth;
            }
            set
            {
                this.SetOutputColumnWidth(value);
            }
        }

        private int fExpressionColumnWidth = 100;

        [DefaultValue(100)]
        public int ExpressionColumnWidth
        {
            get
            {
                return fExpressionColumnWidth;
            }
            set
            {
                this.SetExpressionColumnWidth(value);
            }
        }

        private int fAggregateColumnWidth = 90;

        [DefaultValue(90)]
        public int AggregateColumnWidth
        {
            get
            {
                return fAggregateColumnWidth;
            }
            set
            {
                this.SetAggregateColumnWidth(value);
            }
        }

        private int fAliasColumnWidth = 45;

        [DefaultValue(45)]
        public int AliasColumnWidth
        {
            get
            {
                return fAliasColumnWidth;
            }
            set
            {
                this.SetAliasColumnWidth(value);
            }
        }

        private int fSortTypeColumnWidth = 80;

        [DefaultValue(80)]
        public int SortTypeColumnWidth
        {
            get
            {
                return fSortTypeColumnWidth;
            }
            set
            {
                this.SetSortTypeColumnWidth(value);
            }
        }

        private int fSortOrderColumnWidth = 90;

        [DefaultValue(90)]
        public int SortOrderColumnWidth
        {
            get
            {
                return fSortOrderColumnWidth;
            }
            set
            {
                this.SetSortOrderColumnWidth(value);
            }
        }

        private int fGroupingColumnWidth = 60;

        [DefaultValue(60)]
        public int GroupingColumnWidth
        {
            get
            {
                return fGroupingColumnWidth;
            }
            set
            {
                this.SetGroupingColumnWidth(value);
            }
        }

        private int fGroupingTypeColumnWidth = 90;

        [DefaultValue(90)]
        public int GroupingTypeColumnWidth
        {
            get
            {
                return fGroupingTypeColumnWidth;
            }
            set
            {
                this.SetGroupingTypeColumnWidth(value);
            }
        }

        private int fConditionTypeColumnWidth = 65;

        [DefaultValue(65)]
        public int ConditionTypeColumnWidth
        {
            get
            {
                return fConditionTypeColumnWidth;
            }
            set
            {
                this.SetConditionTypeColumnWidth(value);
            }
        }

        private int fConditionColumnWidth = 60;

        [DefaultValue(60)]
        public int ConditionColumnWidth
        {
            get
            {
                return fConditionColumnWidth;
            }
            set
            {
                this.SetConditionColumnWidth(value);
            }
        }

        private bool fCriteriaListVisible = true;

        [DefaultValue(true)]
        [Description("Show the criteria list.")]
        public bool CriteriaListVisible
        {
            get
            {
                return fCriteriaListVisible;
            }
            set
            {
                this.SetCriteriaListVisible(value);
            }
        }

        /// <summary>
        /// There is no DefaultValue attribute here because a Font cannot be an attribute constant.
        /// ResetCriteriaListFont and ShouldSerializeCriteriaListFont tell the designer the default
        /// instead.
        /// </summary>
        private Font fCriteriaListFont = Control.DefaultFont;

        [Description("The font used to display text in the criteria list.")]
        public Font CriteriaListFont
        {
            get
            {
                return fCriteriaListFont;
            }
            set
            {
                this.SetCriteriaListFont(value);
            }
        }

        /// <summary>
        /// Internal rather than private, so other code in the assembly can write the height
        /// directly. Such writes bypass SetCriteriaListHeight and therefore raise no NotifyUpdated.
        /// </summary>
        internal int fCriteriaListHeight = 134;

        [DefaultValue(134)]
        [Description("Height of the criteria list.")]
        public int CriteriaListHeight
        {
            get
            {
                return fCriteriaListHeight;
            }
            set
            {
                this.SetCriteriaListHeight(value);
            }
        }

        /// <summary>
        /// Backed by fAutoSizeColumns, which is declared further down next to its setter; member
        /// order within a C# class does not affect access.
        /// </summary>
        [DefaultValue(false)]
        [Description("Resize criteria list columns automatically.")]
        public bool AutoSizeColumns
        {
            get
            {
                return fAutoSizeColumns;
            }
            set
            {
                this.SetAutoSizeCriteriaListColumns(value);
            }
        }

        /// <summary>
        /// Starts at 2. A change goes through SetInitialOrColumnsCount, which asks the owner to
        /// rebuild the criteria list control just as the width setters do.
        /// </summary>
        private int fInitialOrColumnsCount = 2;

        [Description("Number of initial \"Or...\" columns.")]
        [DefaultValue(2)]
        public int InitialOrColumnsCount
        {
            get
            {
                return fInitialOrColumnsCount;
            }
            set
            {
                this.SetInitialOrColumnsCount(value);
            }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// The base receives null, and qb is stored without a check. The setters that rebuild call
        /// the owner without a null test, so properties should only be changed when an owner was
        /// passed; DoUpdated alone tests for null.
        /// </summary>
        public CriteriaListOptions(QueryBuilder qb) : base(null)
        {
            fQueryBuilder = qb;
        }
        #endregion

        #region Setters

        /// <summary>
        /// This is the pattern all setters share. An equal value returns at once, so setting false
        /// on a new instance neither notifies nor rebuilds. Otherwise the field is written before
        /// NotifyUpdated, so anything that reads the property during notification already sees the
        /// new value, and the rebuild request comes last.
        /// </summary>
        private void SetUseMSStyleGrouping(bool AUseMSStyleGrouping)
        {
            if (fUseMSStyleGrouping != AUseMSStyleGrouping)
            {
                fUseMSStyleGrouping = AUseMSStyleGrouping;
                NotifyUpdated();
                QueryBuilder.RecreateCriteriaListControl();
            }
        }

        /// <summary>
        /// Example: with the width at 45, assigning 45 does nothing. Assigning 60 stores 60,
        /// notifies, then requests one rebuild of the criteria list control.
        /// </summary>
        private void SetOutputColumnWidth(int value)
        {
            if (fOutputColumnWidth != value)
            {
                fOutputColumnWidth = value;
                NotifyUpdated();
                QueryBuilder.RecreateCriteriaListControl();
            }
        }

        /// <summary>
        /// RecreateCriteriaListControl is called directly rather than through the notification, so
        /// three widths changed one after another cause three separate rebuilds.
        /// </summary>
        private void SetExpressionColumnWidth(int value)
        {
            if (fExpressionColumnWidth != value)
            {
                fExpressionColumnWidth = value;
                NotifyUpdated();
                QueryBuilder.RecreateCriteriaListControl();
            }
        }

        private void SetAggregateColumnWidth(int value)
        {
            if (fAggregateColumnWidth != value)
            {
                fAggregateColumnWidth = value;
                NotifyUpdated();
                QueryBuilder.RecreateCriteriaListControl();
            }
        }

        /// <summary>
        /// Alias width starts at 45, the same as the output width; the two are independent fields
        /// and are compared separately.
        /// </summary>
        private void SetAliasColumnWidth(int value)
        {
            if (fAliasColumnWidth != value)
            {
                fAliasColumnWidth = value;
                NotifyUpdated();
                QueryBuilder.RecreateCriteriaListControl();
            }
        }

        /// <summary>
        /// Sort type and sort order widths default to 80 and 90. Each has its own guard, so
        /// changing one leaves the other's stored value untouched.
        /// </summary>
        private void SetSortTypeColumnWidth(int value)
        {
            if (fSortTypeColumnWidth != value)
            {
                fSortTypeColumnWidth = value;
                NotifyUpdated();
                QueryBuilder.RecreateCriteriaListControl();
            }
        }

        private void SetSortOrderColumnWidth(int value)
        {
            if (fSortOrderColumnWidth != value)
            {
                fSortOrderColumnWidth = value;
                NotifyUpdated();
                QueryBuilder.RecreateCriteriaListControl();
            }
        }

        private void SetGroupingColumnWidth(int value)
        {
            if (fGroupingColumnWidth != value)
            {
                fGroupingColumnWidth = value;
                NotifyUpdated();
            }
        }

        private void SetGroupingTypeColumnWidth(int value)
        {
            if (fGroupingTypeColumnWidth != value)
            {
                fGroupingTypeColumnWidth = value;
                NotifyUpdated();
                QueryBuilder.RecreateCriteriaListControl();
            }
        }

        private void SetConditionTypeColumnWidth(int value)
        {
            if (fConditionTypeColumnWidth != value)
            {
                fConditionTypeColumnWidth = value;
                NotifyUpdated();
                QueryBuilder.RecreateCriteriaListControl();
            }
        }

        private void SetConditionColumnWidth(int value)
        {
            if (fConditionColumnWidth != value)
            {
                fConditionColumnWidth = value;
                NotifyUpdated();
                QueryBuilder.RecreateCriteriaListControl();
            }
        }

        /// <summary>
        /// Visibility, and height below, only notify and never call RecreateCriteriaListControl.
        /// These two changes reach the owner only through the DoUpdated path.
        /// </summary>
        private void SetCriteriaListVisible(bool value)
        {
            if (fCriteriaListVisible != value)
            {
                fCriteriaListVisible = value;
                NotifyUpdated();
            }
        }

        /// <summary>
        /// The Windows Forms designer and property grid find Reset&lt;Name&gt; by reflection. It
        /// assigns through the public property, so restoring the default font notifies and rebuilds
        /// like any other font change.
        /// </summary>
        private void ResetCriteriaListFont()
        {
            CriteriaListFont = Control.DefaultFont;
        }

        /// <summary>
        /// The designer's ShouldSerialize&lt;Name&gt; hook: it returns true when the current font
        /// compares unequal to Control.DefaultFont, so a font left at the default is not written
        /// out.
        /// </summary>
        private bool ShouldSerializeCriteriaListFont()
        {
            return CriteriaListFont != Control.DefaultFont;
        }

        /// <summary>
        /// Example: setting 134 on a fresh instance is ignored; setting 200 stores 200 and
        /// notifies, with no rebuild request.
        /// </summary>
        private void SetCriteriaListHeight(int Value)
        {
            if (fCriteriaListHeight != Value)
            {
                fCriteriaListHeight = Value;
                NotifyUpdated();
            }
        }

        /// <summary>
        /// Initialized to false, to match the DefaultValue(false) on AutoSizeColumns.
        /// </summary>
        private bool fAutoSizeColumns = false;

        /// <summary>
        /// Named after the list's columns but backs the AutoSizeColumns property. A change notifies
        /// and then rebuilds, like the width setters.
        /// </summary>
        private void SetAutoSizeCriteriaListColumns(bool value)
        {
            if (fAutoSizeColumns != value)
            {
                fAutoSizeColumns = value;
                NotifyUpdated();
                QueryBuilder.RecreateCriteriaListControl();
            }
        }

        /// <summary>
        /// Any font that compares different is stored, including null, and then the list is rebuilt
        /// through the owner.
        /// </summary>
        private void SetCriteriaListFont(Font value)
        {
            if (fCriteriaListFont != value)
            {
                fCriteriaListFont = value;
                NotifyUpdated();
                QueryBuilder.RecreateCriteriaListControl();
            }
        }

        /// <summary>
        /// Any int is accepted, including zero or a negative count; no bound is applied before the
        /// rebuild request.
        /// </summary>
        private void SetInitialOrColumnsCount(int value)
        {
            if (fInitialOrColumnsCount != value)
            {
                fInitialOrColumnsCount = value;
                NotifyUpdated();
                QueryBuilder.RecreateCriteriaListControl();
            }
        }

        /// <summary>
        /// Runs the base behavior first, then calls DoUpdateControlParams on the owner. It does so
        /// only when an owner is set and its controls have been created, so changes made before
        /// that are just stored.
        /// </summary>
        protected override void DoUpdated()
        {
            base.DoUpdated();
            if (fQueryBuilder != null && QueryBuilder.ControlsCreated)
                QueryBuilder.DoUpdateControlParams();
        }
        #endregion
    }
}
