/*
 * Models one row of a query-builder criteria grid: an expression with an optional aggregate,
 * alias, sort, grouping and per-column filter conditions, all held as SQL syntax-tree nodes. Text
 * typed into grid cells goes through the string property setters, which parse it
 * (ParseNewExpression, SetConditionString, CalcAggregatePrefixFromAggregateString) into nodes.
 * GetExpression, GetSelectItem, GetOrderByItem and GetGroupByItem hand back cloned nodes for
 * building the query. The row shares its CriteriaList's Items and OrderByItems lists, and its sort
 * position is its index in OrderByItems. Changes are bracketed by BeginUpdate/EndUpdate and
 * announced with NotifySQLUpdated, and DoSQLUpdated drops settings the current expression can't
 * support. When a query is loaded, StartConditionsLoading comes before FinalizeLoading, which
 * splits aggregates out of loaded expressions and settles the condition type.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;

namespace lanleRa.PelroTec.QueryBuilder
{
    /// <summary>
    /// Kept out of the designer toolbox; rows are built by code with their owning list and
    /// QueryBuilder.
    /// </summary>
    [ToolboxItem (false)]
    public class CriteriaItem : ControlOwner
    {
        /// <summary>
        /// Owning list, internal so the list and this row read it directly. Every operation that
        /// adds, removes or moves the row, whether sorting, disposal or a menu action, goes through
        /// this list's Items and OrderByItems.
        /// </summary>
        internal CriteriaList fCriteriaList;

        public CriteriaList CriteriaList
        {
            get { return fCriteriaList; }
        }

        /// <summary>
        /// Datasource and column the expression refers to, cached by CalcColumnAndDatasource. Both
        /// stay null when an aggregate is set or when the expression is anything other than a plain
        /// column (brackets ignored) or a table-wide select item, which sets the datasource only.
        /// </summary>
        private SQLFromSource fExpressionDatasourceAST;
        private SQLObjectColumn fExpressionColumnAST;

        /// <summary>
        /// Whether the row's expression goes into the SELECT list. Select checks IsCanSelect and
        /// throws when selection is impossible; SelectUI skips that check and may also switch on
        /// grouping.
        /// </summary>
        private bool fSelect;
        public bool Select
        {
            get { return fSelect; }
            set { SetSelect (value); }
        }

        /// <summary>
        /// The UI variants share their backing fields with the plain properties, but their setters
        /// cascade to related settings (grouping, condition type, aggregate, other rows) as a grid
        /// edit needs. The plain setters change only their own value.
        /// </summary>
        public bool SelectUI
        {
            get { return fSelect; }
            set { SetSelectUI (value); }
        }

        /// <summary>
        /// The row's expression: either an SQLExpressionItem (a column or computed expression) or
        /// an SQLSelectItem such as an all-columns item. Many checks below branch on which of the
        /// two it is. The row owns the node and disposes it with itself.
        /// </summary>
        internal AstNode astExpression;

        public AstNode Expression
        { get { return astExpression; } }

        public string ExpressionString
        {
            get { return GetExpressionString (); }
            set { SetExpressionString (value); }
        }

        /// <summary>
        /// Aggregate function applied to the expression, stored apart from it. GetExpression clones
        /// it and gives the clone a copy of the expression as parameter, so SUM plus Price yields
        /// SUM(Price).
        /// </summary>
        internal SQLExpressionAggregate astAggregate;

        public SQLExpressionAggregate Aggregate
        {
            get { return astAggregate; }
            set { SetAggregate (value); }
        }

        public SQLQualifiedName AggregateName
        {
            get { return GetAggregateName (); }
            set { SetAggregateName (value); }
        }

        public SQLAggregateParamPrefix AggregatePrefix
        {
            get { return GetAggregatePrefix (); }
            set { SetAggregatePrefix (value); }
        }

        public string AggregateString
        {
            get { return GetAggregateString (); }
            set { SetAggregateString (value); }
        }

        public string AggregateStringUI
        {
            get { return GetAggregateString (); }
            set { SetAggregateStringUI (value); }
        }

        /// <summary>
        /// Alias node for the row. Only its identifier token is read back by AliasString, and
        /// SetAliasString reuses the node when changing the name.
        /// </summary>
        internal SQLAliasExpression astAlias;

        public SQLAliasExpression Alias
        {
            get { return astAlias; }
        }

        public string AliasString
        {
            get { return GetAliasString (); }
            set { SetAliasString (value); }
        }

        /// <summary>
        /// None means the row is absent from CriteriaList.OrderByItems. SetSortType keeps the field
        /// and the list in step, and the row's index there is its SortOrder.
        /// </summary>
        private ItemSortType fSortType;
        public ItemSortType SortType
        {
            get { return fSortType; }
            set { SetSortType (value); }
        }

        /// <summary>
        /// Text form of the sort type, matched by prefix in SetSortTypeString so abbreviations are
        /// accepted.
        /// </summary>
        public string SortTypeString
        {
            get { return GetSortTypeString (); }
            set { SetSortTypeString (value); }
        }

        /// <summary>
        /// Zero-based position among the sorted rows; SortOrderString shows and accepts the same
        /// position one-based.
        /// </summary>
        public int SortOrder
        {
            get { return GetSortOrder (); }
            set { SetSortOrder (value); }
        }

        public string SortOrderString
        {
            get { return GetSortOrderString (); }
            set { SetSortOrderString (value); }
        }

        private bool fGrouping;
        public bool Grouping
        {
            get { return fGrouping; }
            set { SetGrouping (value); }
        }

        public bool GroupingUI
        {
            get { return fGrouping; }
            set { SetGroupingUI (value); }
        }

        /// <summary>
        /// Whether the row's conditions go to WHERE or HAVING. None is a transient value set by
        /// StartConditionsLoading and resolved by FinalizeLoading.
        /// </summary>
        internal ConditionType fConditionType;
        public ConditionType ConditionType
        {
            get { return fConditionType; }
            set { SetConditionType (value); }
        }

        public ConditionType ConditionTypeUI
        {
            get { return fConditionType; }
            set { SetConditionTypeUI (value); }
        }

        /// <summary>
        /// Single text for the grouping column that combines Grouping, ConditionType and the
        /// aggregate, such as "Group By" or an aggregate name.
        /// </summary>
        public string GroupingTypeString
        {
            get { return GetGroupingTypeString (); }
            set { SetGroupingTypeString (value); }
        }

        /// <summary>
        /// One slot per condition column of the grid, holding an SQLExpressionItem or null. Inner
        /// nulls keep later conditions at their column index, and ShrinkConditionList trims
        /// trailing nulls. The row disposes the slots it replaces or holds at disposal.
        /// </summary>
        internal ArrayList astConditions;
        /// <summary>
        /// Created over this row in the constructor; being readonly, it can be assigned only there.
        /// </summary>
        public readonly ConditionWrapper ConditionStrings;

        /// <summary>
        /// Counts slots, including null gaps between conditions.
        /// </summary>
        public int ConditionCount
        { get { return GetConditionCount (); } }

        public SQLFromSource ExpressionDatasourceAST
        { get { return fExpressionDatasourceAST; } }

        public DataSource ExpressionDatasource
        { get { return GetExpressionDatasource (); } }

        public SQLObjectColumn ExpressionColumnAST
        { get { return fExpressionColumnAST; } }

        /// <summary>
        /// The owning list is passed to the base as both of its first two arguments. A new row
        /// starts unselected, ungrouped and unsorted, with no expression and with WHERE as its
        /// condition type.
        /// </summary>
        public CriteriaItem(CriteriaList owner, QueryBuilder queryBuilder)
            : base(owner, owner, queryBuilder)
        {
            fCriteriaList = owner;
            astConditions = new ArrayList ();
            fGrouping = false;
            fConditionType = ConditionType.Where;
            ConditionStrings = new ConditionWrapper (this);
        }

        protected override void Dispose(bool disposing)
        {
            // While the whole QueryBuilder is being torn down, none of this runs: the row neither
            // edits its list nor disposes its nodes, and only the base cleanup happens.
            if (! QueryBuilder.IsDisposing)
            {
                // Detaching is skipped when the list itself is being disposed. Removal from both
                // Items and OrderByItems is batched in one update so the SQL is rebuilt once.
                if (! fCriteriaList.IsDisposing)
                {
                    CriteriaList.BeginUpdate ();
                    try
                    {
                        CriteriaList.Items.Remove (this);
                        CriteriaList.OrderByItems.Remove (this);
                        CriteriaList.NotifySQLUpdated ();
                    }
                    finally
                    {
                        CriteriaList.EndUpdate ();
                    }
                }
                if (astExpression != null)
                {
                    astExpression.Dispose ();
                    astExpression = null;
                }
                if (astAggregate != null)
                {
                    astAggregate.Dispose ();
                    astAggregate = null;
                }
                if (astAlias != null)
                {
                    astAlias.Dispose ();
                    astAlias = null;
                }
                if (astConditions != null)
                {
                    // Walks backwards and skips the null gaps that astConditions may hold.
                    for (int Index = astConditions.Count - 1; Index >= 0; Index--)
                    {
                        if (astConditions[Index] != null)
                            ((SQLExpressionItem) astConditions[Index]).Dispose ();
                    }
                    astConditions.Clear ();
                }
            }
            base.Dispose (disposing);
        }

        /// <summary>
        /// Returns the alias identifier token, or an empty string when there is no alias or it has
        /// no identifier.
        /// </summary>
        private string GetAliasString()
        {
            if ((astAlias != null) && (astAlias.Alias != null))
                return astAlias.Alias.Token;
            else
                return "";
        }

        private void SetAliasString(string aliasString)
        {
            string VAlias = null;

            // Ignored while the list is loading, like the other setters that check IsListLoading.
            if (fCriteriaList.IsListLoading)
                return;
            if (!string.IsNullOrEmpty(aliasString))
                VAlias = aliasString.Trim();
            // Blank input leaves VAlias null, which differs from the empty string AliasString
            // returns when there is no alias. Control then falls to the else branch, where nothing
            // happens if no alias exists.
            if (VAlias != AliasString)
            {
                // A non-empty alias is applied only if IsSupportsAlias allows one; otherwise any
                // existing alias is dropped, so naming a row that can't carry an alias clears it.
                // An existing alias node is reused and only its identifier token is replaced.
                if (IsSupportsAlias() && (!string.IsNullOrEmpty(VAlias)))
                {
                    BeginUpdate ();
                    try
                    {
                        if (astAlias == null)
                            astAlias = new SQLAliasExpressionAsAlias (SQLContext);
                        astAlias.Alias = new AstTokenIdentifier(SQLContext, VAlias, false);
                        NotifySQLUpdated ();
                    }
                    finally
                    {
                        EndUpdate ();
                    }
                }
                else
                {
                    if (astAlias != null)
                    {
                        BeginUpdate ();
                        try
                        {
                            astAlias = null;
                            NotifySQLUpdated ();
                        }
                        finally
                        {
                            EndUpdate ();
                        }
                    }
                }
            }
        }

        private void SetSelect(bool value)
        {
            if (value != Select)
            {
                BeginUpdate ();
                try
                {
                    // The check sits inside try so EndUpdate still runs when the exception
                    // propagates. Deselecting never throws.
                    if (value && !IsCanSelect())
                        throw new QueryBuilderException(Helpers.Localizer.GetString("strCantSelectExpression", Helpers.strCantSelectExpression));
                    fSelect = value;
                    NotifySQLUpdated();
                }
                finally
                {
                    EndUpdate ();
                }
            }
        }

        /// <summary>
        /// Expression text as rendered by SQLBuilderExpression; an empty string when there is none.
        /// </summary>
        private string GetExpressionString()
        {
            if (astExpression != null)
                return astExpression.SimpleSQL(SQLContext.SQLBuilderExpression);
            else
                return "";
        }

        private void SetExpressionString(string expressionString)
        {
            string VString = "";

            if (CriteriaList.IsListLoading)
                return;
            if (! string.IsNullOrEmpty (expressionString))
                VString = expressionString.Trim();
            // Blank input is ignored rather than clearing the row, and text equal to the current
            // rendering changes nothing.
            if ((! string.IsNullOrEmpty(VString)) && (VString != ExpressionString))
            {			
                // Parsing needs the QueryBuilder's SQL context; without it the setter throws
                // instead of changing anything.
                if (QueryBuilder != null)
                {
                    BeginUpdate();
                    // The old expression is disposed before parsing. astExpression is passed as
                    // the out target of ParseNewExpression, so the parse writes the field
                    // directly.
                    if (astExpression != null)
                    {
                        astExpression.Dispose();
                        astExpression = null;
                    }
                    try
                    {
                        SQLAliasExpression newAlias;
                        // A successful parse without a result resets the row through Clear. An
                        // alias written in the text, e.g. "Price * 2 AS Total", is split off and
                        // applied through AliasString, which may still drop it if IsSupportsAlias
                        // refuses.
                        if (ParseNewExpression (VString, out astExpression, out newAlias))
                        {
                            if (astExpression == null)
                                Clear ();
                            else
                            {
                                if (newAlias != null)
                                {
                                    AliasString = newAlias.Alias.Token;
                                    newAlias = null;
                                }
                            }
                            FixupExpression (astExpression);
                        }
                        else
                        {
                            // Text that is neither a known field, a select item nor a logical
                            // expression is kept as a constant holding the text wrapped in double
                            // quotes.
                            astExpression = new SQLExpressionConstant (SQLContext);
                            ((SQLExpressionConstant) astExpression).AddString("\"" + VString + "\"");
                        }

                        // A kept aggregate must still suit the new expression, because
                        // GetAggregateNameList offers different names for expressions and select
                        // items. If its name is in none of the three lists it is removed. If it is
                        // only a star or one-parameter aggregate, the prefix is forced to All,
                        // since only prefixed aggregates take Distinct or Unique.
                        if (Aggregate != null)
                        {
                            var AStarAggregates = new SQLQualifiedNameList(SQLContext);
                            var A1ParamAggregates = new SQLQualifiedNameList(SQLContext);
                            var APrefixed1ParamAggregates = new SQLQualifiedNameList(SQLContext);
                            GetAggregateNameList(AStarAggregates, A1ParamAggregates, APrefixed1ParamAggregates);
                            int VIndex = AStarAggregates.FindByName(AggregateName);
                            int V1Index = A1ParamAggregates.FindByName(AggregateName);
                            int VPIndex = APrefixed1ParamAggregates.FindByName(AggregateName);
                            if (VIndex == -1 && V1Index == -1 && VPIndex == -1)
                                Aggregate = null;
                            else if (VPIndex == -1)
                            {
                                if (VIndex != -1 || V1Index != -1)
                                    AggregatePrefix = SQLAggregateParamPrefix.All;
                            }
                        }

                        // Recomputed after the aggregate check because the cached column and
                        // datasource depend on whether an aggregate remains.
                        CalcColumnAndDatasource();
                        LoadSubQueries (astExpression);
                        NotifySQLUpdated();
                    }
                    finally
                    {
                        EndUpdate();
                    }
                }
                else
                    throw new QueryBuilderException(Helpers.Localizer.GetString("strNoSyntaxProvider", Helpers.strNoSyntaxProvider));
            }
        }

        private string GetSortTypeString()
        {
            return SortTypeToString (SortType);
        }

        private void SetSortTypeString(string value)
        {
            string VString = "";
            if (CriteriaList.IsListLoading)
                return;
            if (! string.IsNullOrEmpty(value))
                VString = value.Trim ();
            // Blank input removes sorting.
            if (string.IsNullOrEmpty (VString))
                SortType = ItemSortType.None;
            else
            {
                VString = VString.ToUpper ();
                // Matches by prefix against each sort type name, upper-cased, in enum order, and
                // the first name that starts with the typed text wins. Text longer than a name
                // makes Substring throw ArgumentOutOfRangeException, which is caught as no match.
                // Text that matches no name leaves SortType unchanged.
                foreach (ItemSortType VSortType in Enum.GetValues (typeof(ItemSortType)))
                {
                    bool VFound;
                    string VSortTypeString = SortTypeToString (VSortType).ToUpper ();
                    VFound = false;
                    try
                    {
                        VFound = string.Compare (VSortTypeString.Substring (0, VString.Length), VString) == 0;
                    }
                    catch (System.ArgumentOutOfRangeException) {}
                    catch (System.FormatException) {}
                    if (VFound)
                    {
                        SortType = VSortType;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// One-based for display: index 0 in OrderByItems shows as "1". Unsorted rows show an empty
        /// string.
        /// </summary>
        private string GetSortOrderString()
        {
            if (fSortType != ItemSortType.None)
                return (SortOrder + 1).ToString ();
            else
                return "";
        }

        private void SetSortOrderString(string value)
        {
            int VIndex;
            int VOrder = 0;

            if (CriteriaList.IsListLoading)
                return;
            BeginUpdate();
            try
            {
                if (! string.IsNullOrEmpty (value))
                    value = value.Trim();
                // Blank text removes sorting. Any other text first makes an unsorted row
                // ascending, which appends it to the end of OrderByItems before the position is
                // applied.
                if (string.IsNullOrEmpty (value))
                    SortType = ItemSortType.None;
                else
                {
                    if (SortType == ItemSortType.None)
                        SortType = ItemSortType.Asc;
                    VIndex = SortOrder;
                    // Nothing moves when the text equals the current position or isn't an integer.
                    // Otherwise the number is clamped to 1..Count and turned into an index. E.g.
                    // with 3 sorted rows and this row at index 0, "5" clamps to 3, becomes index 2
                    // and moves the row to the end; "0" or a negative number becomes index 0.
                    if (((VIndex + 1).ToString () != value) &&
                        (Helpers.TryStrToInt(value, ref VOrder)))
                    {
                        if (VOrder > fCriteriaList.OrderByItems.Count)
                            VOrder = fCriteriaList.OrderByItems.Count;
                        VOrder--;
                        if (VOrder < 0)
                            VOrder = 0;
                        if (VOrder != VIndex)
                        {
                            Helpers.IListMove (CriteriaList.OrderByItems, VIndex, VOrder);
                            NotifySQLUpdated();
                        }
                    }
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Keeps OrderByItems in step with the sort type. A sorted row is appended only if not
        /// listed yet, so switching Asc to Desc keeps its position; an unsorted row is removed.
        /// </summary>
        private void SetSortType(ItemSortType value)
        {
            if (SortType != value)
            {
                BeginUpdate();
                try
                {
                    fSortType = value;
                    if (fSortType != ItemSortType.None)
                    {
                        if (CriteriaList.OrderByItems.IndexOf(this) == -1)
                            CriteriaList.OrderByItems.Add (this);
                    }
                    else
                        CriteriaList.OrderByItems.Remove (this);
                    NotifySQLUpdated();
                }
                finally
                {
                    EndUpdate();
                }
            }
        }

        /// <summary>
        /// Index in OrderByItems, or -1 when the row isn't sorted.
        /// </summary>
        private int GetSortOrder()
        {
            return CriteriaList.OrderByItems.IndexOf(this);
        }

        /// <summary>
        /// Takes a zero-based index and passes it to IListMove without clamping. Unsorted rows, or
        /// rows missing from OrderByItems, ignore it.
        /// </summary>
        private void SetSortOrder(int Value)
        {
            if (fSortType != ItemSortType.None)
            {
                int VIndex = CriteriaList.OrderByItems.IndexOf(this);
                if (VIndex != -1)
                {
                    Helpers.IListMove(fCriteriaList.OrderByItems, VIndex, Value);
                    NotifySQLUpdated();
                }
            }
        }

        /// <summary>
        /// True when the row has no condition slots. Unlike IsExpressionOnly, it doesn't trim
        /// trailing null slots first, so a list holding only nulls counts as having conditions.
        /// </summary>
        public bool ExpressionOnly()
        {
            return ConditionCount == 0;
        }

        /// <summary>
        /// An expression can carry an alias when it isn't logical, or when the syntax provider
        /// allows universal expressions. A select item can carry one only when an aggregate turns
        /// it into a single value, e.g. COUNT over all columns.
        /// </summary>
        internal bool IsSupportsAlias ()
        {
            return ((astExpression != null) &&
                     (((astExpression is SQLExpressionItem) &&
                          (SQLContext.SyntaxProvider.IsUniversalExpressions () || ! ((SQLExpressionItem) astExpression).IsLogical())) ||
                        ((astExpression is SQLSelectItem) &&
                          (Aggregate != null))));
        }

        /// <summary>
        /// Trims trailing null slots before counting, so a row whose condition cells were all
        /// cleared counts as expression only.
        /// </summary>
        protected bool IsExpressionOnly()
        {
            ShrinkConditionList();
            return astConditions.Count == 0;
        }

        /// <summary>
        /// Same rule as IsSupportsAlias, except that any select item can be selected even without
        /// an aggregate.
        /// </summary>
        public bool IsCanSelect()
        {
            return (astExpression != null) &&
                     (((astExpression is SQLExpressionItem) && (SQLContext.SyntaxProvider.IsUniversalExpressions() || !((SQLExpressionItem) astExpression).IsLogical())) ||
                      (astExpression is SQLSelectItem));
        }

        /// <summary>
        /// Sorting follows exactly the alias rule: logical expressions need universal expression
        /// support, and select items need an aggregate.
        /// </summary>
        internal bool IsCanSort()
        {
            return (astExpression != null) &&
                    (((astExpression is SQLExpressionItem) &&
                      (SQLContext.SyntaxProvider.IsUniversalExpressions() || ! ((SQLExpressionItem) astExpression).IsLogical())) ||
                     ((astExpression is SQLSelectItem) &&
                      (Aggregate != null)));
        }

        protected void CalcColumnAndDatasource()
        {
            // With an aggregate set, the row isn't a bare column, so both caches are cleared.
            if ((astExpression != null) && (Aggregate == null))
            {
                if (astExpression is SQLExpressionItem)
                {
                    SQLExpressionItem VExpression = (SQLExpressionItem) astExpression;
                    // Outer brackets are stripped first, so "(Price)" is still recognized as the
                    // column Price.
                    VExpression = Helpers.ExpressionRemoveBrackets(VExpression);
                    if (VExpression is SQLExpressionColumn)
                    {
                        fExpressionDatasourceAST = ((SQLExpressionColumn) VExpression).Column.Datasource;
                        fExpressionColumnAST = ((SQLExpressionColumn) VExpression).Column;
                    }
                    else
                    {
                        fExpressionColumnAST = null;
                        fExpressionDatasourceAST = null;
                    }
                }
                else if (astExpression is SQLSelectItemAllTableColumns)
                {
                    // A table-wide select item has a datasource but no single column.
                    fExpressionDatasourceAST = ((SQLSelectItemAllTableColumns) astExpression).DatabaseObject.Datasource;
                    fExpressionColumnAST = null;
                }
                else
                {
                    fExpressionColumnAST = null;
                    fExpressionDatasourceAST = null;
                }
            }
            else
            {
                fExpressionColumnAST = null;
                fExpressionDatasourceAST = null;
            }
        }

        /// <summary>
        /// Compares the server-form SQL text of GetExpression with that of ast. The comparison
        /// includes any aggregate, so SUM(Price) differs from Price. Rows with a select-item
        /// expression, and null inputs, never match.
        /// </summary>
        public bool IsEqualExpression(SQLExpressionItem ast)
        {
            if (astExpression != null && ast != null)
            {
                if (astExpression is SQLExpressionItem)
                {
                    SQLExpressionItem AstCloned = GetExpression ();
                    return AstCloned.SimpleSQL(SQLContext.SQLBuilderExpressionForServer) == ast.SimpleSQL(SQLContext.SQLBuilderExpressionForServer);
                }
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// Adds a condition into slot index, growing the list with null slots when index is past
        /// the end. An empty slot takes the expression as is. An occupied slot is combined: an
        /// existing logical collection gains the new condition, and any other expression is
        /// replaced by a new AND of the old one followed by the new one.
        /// </summary>
        public void AddCondition (int index, SQLExpressionItem expression)
        {
            SQLExpressionLogicalCollection VLogicalCollection;

            // When the row holds an expression, RemoveLExpression is called on the incoming
            // condition with it before the condition is stored.
            if (astExpression is SQLExpressionItem)
                expression.RemoveLExpression((SQLExpressionItem) astExpression);
            if (astConditions.Count <= index)
                Helpers.IListSetSize(astConditions, index + 1, false);
            if (astConditions[index] == null)
                astConditions[index] = expression;
            else
            {
                if (astConditions[index] is SQLExpressionLogicalCollection)
                {
                    VLogicalCollection = (SQLExpressionLogicalCollection) astConditions [index];
                    VLogicalCollection.Add (expression);
                }
                else
                {
                    SQLExpressionItem VItem0 = (SQLExpressionItem) astConditions [index];
                    astConditions.RemoveAt (index);
                    VLogicalCollection = new SQLExpressionAnd (SQLContext);
                    VLogicalCollection.Add(VItem0);
                    astConditions.Insert (index, VLogicalCollection);
                    VLogicalCollection.Add (expression);
                }
            }
            // Subqueries inside the new condition are loaded only after it is stored.
            LoadSubQueries (expression);
        }

        /// <summary>
        /// Returns true when the row's expression depends on the datasource being destroyed, either
        /// as the cached column source or anywhere in its tree; in that case the conditions are
        /// left alone. Otherwise only the conditions that reference the datasource are cleared, and
        /// false is returned.
        /// </summary>
        protected override bool NotifyDatasourceDestroyingInternal(DataSource datasource)
        {
            bool VHandled = this.ExpressionDatasourceAST == datasource.astFromSource;
            if (! VHandled)
            {
                ArrayList VDatasources = new ArrayList();
                if (astExpression != null)
                {
                    astExpression.GetReferencedDatasourcesRecursive(VDatasources);
                    VHandled = VDatasources.IndexOf(datasource.astFromSource) != -1;
                    if (VHandled)
                        return VHandled;
                }
                // Iterates backwards because clearing a slot with SetASTCondition(…, null) trims
                // trailing nulls, which can shrink ConditionCount while the loop runs.
                for (int I = ConditionCount - 1; I >= 0; I --)
                {
                    AstNode AST = GetASTCondition(I);
                    if (AST != null)
                    {
                        VDatasources.Clear();
                        AST.GetReferencedDatasourcesRecursive(VDatasources);
                        if (VDatasources.IndexOf(datasource.astFromSource) != -1)
                            SetASTCondition(I, null);
                    }
                }
            }
            return VHandled;
        }

        /// <summary>
        /// Removes trailing null slots only. E.g. [c0, null, c2, null, null] becomes [c0, null,
        /// c2], and the inner null stays so c2 remains at index 2.
        /// </summary>
        public void ShrinkConditionList()
        {
            for (int I = astConditions.Count - 1; I >= 0; I --)
            {
                if (astConditions[I] != null)
                    break;
                astConditions.RemoveAt(I);
            }
        }

        internal void MenuHandlerRemove(object sender, System.EventArgs e)
        {
            // Cancels the grid edit and hides the editing control before removing the row, then
            // refreshes and restarts editing. The other menu handlers follow the same sequence
            // around their change.
            CriteriaList.CriteriaListControl.CancelEdit();
            if (CriteriaList.CriteriaListControl.EditingControl != null)
                CriteriaList.CriteriaListControl.EditingControl.Hide();
            RemoveEvent(sender, e);
            CriteriaList.CriteriaListControl.RefreshEdit();
            CriteriaList.CriteriaListControl.BeginEdit (true);
        }

        public void MenuHandlerInsertEmpty(object Sender, System.EventArgs e)
        {
            CriteriaList.CriteriaListControl.CancelEdit();
            if (CriteriaList.CriteriaListControl.EditingControl != null)
                CriteriaList.CriteriaListControl.EditingControl.Hide();
            // The empty row is inserted at this row's index in Items.
            int VIndex = CriteriaList.Items.IndexOf(this);
            CriteriaList.InsertEmptyRow (VIndex);
            CriteriaList.CriteriaListControl.RefreshEdit();
            CriteriaList.CriteriaListControl.BeginEdit (true);
        }

        public void MenuHandlerMoveUp(object Sender, System.EventArgs e)
        {
            // Does nothing for the first row. After the move, if the current cell was on this row,
            // it follows the row to its new index in the same column.
            int Index = fCriteriaList.IndexOf(this);
            if (Index > 0)
            {
                CriteriaList.CriteriaListControl.CancelEdit();
                if (CriteriaList.CriteriaListControl.EditingControl != null)
                    CriteriaList.CriteriaListControl.EditingControl.Hide();
                CriteriaList.Move(Index, Index - 1);
                if (CriteriaList.CriteriaListControl.CurrentCell.RowIndex == Index)
                    CriteriaList.CriteriaListControl.CurrentCell =
                        CriteriaList.CriteriaListControl[CriteriaList.CriteriaListControl.CurrentCell.ColumnIndex, Index - 1];
                CriteriaList.CriteriaListControl.RefreshEdit();
                CriteriaList.CriteriaListControl.BeginEdit (true);
            }
        }

        public void MenuHandlerMoveDown(object Sender, System.EventArgs e)
        {
            int Index = CriteriaList.IndexOf(this);
            // Allowed for any row except the last in the list; the current cell follows the row as
            // in MenuHandlerMoveUp.
            if (Index < CriteriaList.Count - 1)
            {
                CriteriaList.CriteriaListControl.CancelEdit();
                if (CriteriaList.CriteriaListControl.EditingControl != null)
                    CriteriaList.CriteriaListControl.EditingControl.Hide();
                CriteriaList.Move(Index, Index + 1);
                if (CriteriaList.CriteriaListControl.CurrentCell.RowIndex == Index)
                    CriteriaList.CriteriaListControl.CurrentCell = 
                        CriteriaList.CriteriaListControl[CriteriaList.CriteriaListControl.CurrentCell.ColumnIndex, Index + 1];
                CriteriaList.CriteriaListControl.RefreshEdit();
                CriteriaList.CriteriaListControl.BeginEdit(true);
            }
        }

        /// <summary>
        /// Reports the expression, the alias and the non-null condition slots, in that order.
        /// astAggregate is not added.
        /// </summary>
        protected override void GetASTChildren(System.Collections.ArrayList l)
        {
            if (astExpression != null)
                l.Add(astExpression);
            if (astAlias != null)
                l.Add(astAlias);
            for (int I = 0; I < astConditions.Count; I++)
            {
                if (astConditions[I] != null)
                    l.Add(astConditions[I]);
            }
        }
    
        /// <summary>
        /// Returns null both for an empty slot and for an index past the end, so callers can probe
        /// any condition column.
        /// </summary>
        public SQLExpressionItem GetASTCondition(int index)
        {
            if (index >= astConditions.Count)
                return null;
            else
                return (SQLExpressionItem) astConditions[index];
        }

        protected override AstNode CreateResultAST()
        {
            // The row's result AST is its select item, built fresh by GetSelectItem.
            return GetSelectItem();
        }

        /// <summary>
        /// Drops the expression, alias, conditions and cached column, resets condition type, sort
        /// and grouping to their defaults, and removes the row from OrderByItems. Node references
        /// are released without Dispose, and Select and the aggregate are not touched here.
        /// </summary>
        public void Clear()
        {
            BeginUpdate ();
            try
            {
                astExpression = null;
                astAlias = null;
                astConditions.Clear();
                fExpressionColumnAST = null;
                fExpressionDatasourceAST = null;
                fConditionType = ConditionType.Where;
                fSortType = ItemSortType.None;
                fGrouping = false;
                CriteriaList.OrderByItems.Remove (this);
                NotifySQLUpdated();
            }
            finally
            {
                EndUpdate ();
            }
        }

        public void LoadFromAST (AstNode node)
        {
            if (node is SQLSelectItem)
            {
                SQLSelectItem selectItem = (SQLSelectItem) node;
                // For an SQLSelectItemExpression, the expression and alias nodes are moved rather
                // than copied: they are taken and the source's references are set to null, so
                // disposing the source later leaves them intact. Other select items are cloned.
                // Loading any select item marks the row selected.
                if (selectItem is SQLSelectItemExpression)
                {
                    astExpression = ((SQLSelectItemExpression) selectItem).Expression;
                    ((SQLSelectItemExpression) selectItem).Expression = null;
                    astAlias = ((SQLSelectItemExpression) selectItem).Alias;
                    ((SQLSelectItemExpression) selectItem).Alias = null;
                }
                else
                    astExpression = (AstNode) selectItem.Clone (SQLContext);
                fSelect = true;
            }
            else if (node is SQLExpressionItem)
            {
                // A plain expression is cloned, has its column prefixes restored and goes through
                // FixupExpression, and Select keeps its value. Any other node type leaves
                // astExpression unchanged, but the cache, subquery and notification steps below
                // still run.
                astExpression = (AstNode) node.Clone (SQLContext);
                astExpression.RestoreColumnPrefixRecursive(true);
                FixupExpression (astExpression);
            }
            CalcColumnAndDatasource();
            LoadSubQueries (astExpression);
            NotifySQLUpdated();
        }

        public SQLOrderByItem GetOrderByItem()
        {
            // Sorts on GetExpression, so an aggregated row orders by e.g. SUM(Price). Only Desc is
            // set explicitly; the other cases keep the SQLOrderByItem default.
            SQLOrderByItem VResult = new SQLOrderByItem (SQLContext);
            VResult.Expression = GetExpression();
            if (SortType == ItemSortType.Desc)
                VResult.Sort = SQLOrderByOrders.Desc;
            return VResult;
        }

        public SQLExpressionItem GetGroupByItem()
        {
            // Grouping uses the same cloned expression as sorting, including any aggregate.
            SQLExpressionItem VResult = GetExpression ();
            return VResult;
        }

        public void SetFieldExpression (DataSource ds, SQLQualifiedName fieldName)
        {
            BeginUpdate ();
            try
            {
                // A null fieldName makes the row a table-wide select item for ds; otherwise the
                // row becomes a column of ds.
                if (fieldName == null)
                {
                    SQLSelectItemAllTableColumns item = new SQLSelectItemAllTableColumns (SQLContext);
                    item.DatabaseObject = new SQLDatabaseObject (SQLContext);
                    item.DatabaseObject.Datasource = ds.astFromSource;
                    LoadFromAST (item);
                }
                else
                {
                    SQLSelectItemExpression VItem = new SQLSelectItemExpression (SQLContext);
                    VItem.Expression = new SQLExpressionColumn (SQLContext);
                    ((SQLExpressionColumn) VItem.Expression).Column = new SQLObjectColumn (SQLContext);
                    ((SQLExpressionColumn) VItem.Expression).Column.Assign (fieldName);
                    ((SQLExpressionColumn) VItem.Expression).Column.Datasource = ds.astFromSource;
                    MetadataField VField;
                    // When the syntax provider finds the field in the datasource's field list, the
                    // column takes the metadata spelling of the name and a link to the field. A
                    // field with an AltName also gets an alias made unique by
                    // CriteriaList.CreateUniqueAlias.
                    int VIndex = SQLContext.SyntaxProvider.FindFieldInFieldList(((SQLExpressionColumn) VItem.Expression).Column, ds.astFromSource.FieldList);
                    if (VIndex != -1)
                    {
                        VField = ((SQLExpressionColumn) VItem.Expression).Column.Datasource.FieldList[VIndex];
                        ((SQLExpressionColumn) VItem.Expression).Column.Assign (VField.Name);
                        ((SQLExpressionColumn) VItem.Expression).Column.MetadataField = VField;
                        if (! string.IsNullOrEmpty (VField.AltName))
                        {
                            VItem.Alias = new SQLAliasExpressionAsAlias (SQLContext);
                            VItem.Alias.Alias = new AstTokenIdentifier (SQLContext, CriteriaList.CreateUniqueAlias(VField.AltName));
                        }
                    }
                    LoadFromAST (VItem);
                    // If any row of the list already groups or uses HAVING, this column joins the
                    // grouping with HAVING conditions. One such row is enough, so the loop stops
                    // there.
                    VIndex = 0;
                    for (; VIndex < CriteriaList.Count; VIndex++)
                    {
                        if ((CriteriaList[VIndex].Grouping) ||
                             (CriteriaList[VIndex].ConditionType == ConditionType.Having))
                        {
                            Grouping = true;
                            ConditionType = ConditionType.Having;
                            break;
                        }
                    }
                }
                NotifySQLUpdated();
            }
            finally
            {
                EndUpdate ();
            }
        }

        public override ContextMenu GetPopupMenu()
        {
            // Rebuilds the shared QueryBuilder popup on each call. Move Up is enabled for every
            // row but the first, and Move Down only while the row is at least two from the end.
            // Remove and Insert Empty are enabled for every row but the last. Shortcut hints
            // follow a tab in each caption.
            QueryBuilder.PopupMenuClear();
            QueryBuilder.PopupMenuAddItem(null, Helpers.Localizer.GetString("strMoveUp", Helpers.strMoveUp) + "\tAlt-Up",
                                          new EventHandler(MenuHandlerMoveUp), false, false,
                                          fCriteriaList.Items.IndexOf(this) > 0, null);
            QueryBuilder.PopupMenuAddItem(null, Helpers.Localizer.GetString("strMoveDown", Helpers.strMoveDown) + "\tAlt-Down",
                                          new EventHandler(MenuHandlerMoveDown), false, false,
                                          fCriteriaList.Items.IndexOf(this) < fCriteriaList.Count - 2, null);
            QueryBuilder.PopupMenuAddItem(null, "-", null, false, false, true, null);
            QueryBuilder.PopupMenuAddItem(null, Helpers.Localizer.GetString("strRemoveItem", Helpers.strRemoveItem) + "\tAlt-Delete",
                                          new EventHandler(MenuHandlerRemove), false, false,
                                          fCriteriaList.Items.IndexOf(this) < fCriteriaList.Count - 1, null);
            QueryBuilder.PopupMenuAddItem(null, Helpers.Localizer.GetString("strInsertEmtyItem", Helpers.strInsertEmtyItem) + "\tAlt-Insert",
                                          new EventHandler(MenuHandlerInsertEmpty), false, false,
                                          fCriteriaList.Items.IndexOf(this) < fCriteriaList.Count - 1, null);
            QueryBuilder.PopupMenuCompleted();
            return QueryBuilder.PopupMenu;
        }

        private string SortTypeToString (ItemSortType sortType)
        {
            // Helpers.SortTypeNames is indexed by the enum's integer value, so its order must
            // follow ItemSortType.
            return Helpers.SortTypeNames [(int) sortType];
        }

        /// <summary>
        /// Tries these in order. Empty text succeeds with no expression. A bare identifier naming a
        /// field of a FROM-clause datasource becomes a column, with datasources searched from the
        /// last one back so the last one holding the field wins. Next comes a select item, with its
        /// alias split off, and then a logical expression. Returns false only when all of these
        /// fail, with both outputs null.
        /// </summary>
        private bool ParseNewExpression (string expression, out AstNode newExpression, out SQLAliasExpression newAlias)
        {
            newAlias = null;
            newExpression = null;
            if (string.IsNullOrEmpty (expression))
                return true;
            else
            {
                if (SQLContext.IsValidIdent (expression))
                {
                    ArrayList VDatasources = new ArrayList();
                    DatasourceGroup VFromClause = CriteriaList.UnionSubQuery.FromClause;
                    if (VFromClause != null)
                        VFromClause.GetDatasources (VDatasources);
                    for (int Index = VDatasources.Count - 1; Index >= 0; Index--)
                    {
                        DataSource VDatasource = (DataSource) VDatasources [Index];
                        if (VDatasource.astFromSource.FieldList.FindFieldByName (expression) != -1)
                        {
                            newExpression = new SQLExpressionColumn (SQLContext);
                            ((SQLExpressionColumn) astExpression).Column = new SQLObjectColumn (SQLContext);
                            ((SQLExpressionColumn) astExpression).Column.Datasource = VDatasource.astFromSource;
                            ((SQLExpressionColumn) astExpression).Column.AddName (expression);
                            return true;
                        }
                    }
                }

                SQLSelectItem VSelectItem = SQLContext.ParseSelectItem (expression);
                if (VSelectItem != null)
                {
                    // A select item with an expression gives up its expression and alias nodes,
                    // whose references are nulled in the item, rather than copies. Other select
                    // items are returned whole.
                    if (VSelectItem is SQLSelectItemExpression)
                    {
                        if (((SQLSelectItemExpression) VSelectItem).Alias != null)
                        {
                            newAlias = ((SQLSelectItemExpression) VSelectItem).Alias;
                            ((SQLSelectItemExpression) VSelectItem).Alias = null;
                        }
                        newExpression = ((SQLSelectItemExpression) VSelectItem).Expression;
                        ((SQLSelectItemExpression) VSelectItem).Expression = null;
                        return true;
                    }
                    else
                    {
                        newExpression = VSelectItem;
                        return true;
                    }
                }

                newExpression = SQLContext.ParseLogicalExpression (expression, true);
                if (newExpression != null)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Simplifies the tree first, then runs PrepareAndFixupRecursive with the node and type
        /// context gathered for this row. A null expression is ignored.
        /// </summary>
        private void FixupExpression (AstNode AExpression)
        {
            if (AExpression != null)
            {
                AExpression.SimplifyTreeRecursive ();
                ArrayList Nodes = new ArrayList();
                ArrayList TypeInfos = new ArrayList();
                GatherPrepareAndFixupContext (Nodes, TypeInfos, true);
                AExpression.PrepareAndFixupRecursive (Nodes, TypeInfos);
            }
        }

        /// <summary>
        /// Only expressions can be grouped; select items such as all-columns items can't, whatever
        /// their aggregate.
        /// </summary>
        public bool IsCanGrouping()
        {
            return (astExpression != null) && (astExpression is SQLExpressionItem);
        }

        /// <summary>
        /// Conditions need an expression, or a select item turned into one value by an aggregate.
        /// </summary>
        public bool IsSupportConditions()
        {
            return (astExpression != null) &&
                     ((astExpression is SQLExpressionItem) || ((astExpression is SQLSelectItem) && (Aggregate != null)));
        }

        /// <summary>
        /// Writes slot index, disposing whatever it held. A non-null expression grows the list as
        /// needed, while a null write past the end changes no slot. Every null write ends by
        /// trimming trailing null slots, which can lower ConditionCount.
        /// </summary>
        protected void SetASTCondition(int index, SQLExpressionItem expression)
        {
            if ((expression != null) && (index >= astConditions.Count))
                Helpers.IListSetSize(astConditions, index + 1, false);
            if (index < astConditions.Count)
            {
                if (astConditions[index] != null)
                    ((SQLExpressionItem) astConditions[index]).Dispose();
                astConditions[index] = expression;
            }
            if (expression == null)
                ShrinkConditionList();
        }

        /// <summary>
        /// After the base update, settings the current expression can't support are dropped.
        /// Selection and alias go through their setters; setting Select to false never throws.
        /// Sort, grouping and conditions are reset directly on their fields, and the conditions are
        /// cleared without disposing their nodes.
        /// </summary>
        protected override void DoSQLUpdated()
        {
            base.DoSQLUpdated();
            if (! IsCanSelect ())
                Select = false;
            if (! IsSupportsAlias ())
                AliasString = "";
            if (! IsCanSort ())
            {
                CriteriaList.OrderByItems.Remove(this);
                fSortType = ItemSortType.None;
            }
            if (! IsCanGrouping ())
                fGrouping = false;
            if (! IsSupportConditions ())
                astConditions.Clear();
        }

        /// <summary>
        /// Returns a new tree the caller owns, or null. With an aggregate, the result is a clone of
        /// it whose Param is a clone of the expression, e.g. SUM and Price give SUM(Price). For a
        /// select-item expression the aggregate clone keeps the Param it already holds. Without an
        /// aggregate, only expressions give a result, and select items give null.
        /// </summary>
        public SQLExpressionItem GetExpression()
        {
            if (astExpression != null)
            {
                if (Aggregate != null)
                {
                    SQLExpressionAggregate VResult = (SQLExpressionAggregate) Aggregate.Clone (SQLContext);
                    if (astExpression is SQLExpressionItem)
                        VResult.Param = ((SQLExpressionItem) astExpression).Clone (SQLContext);
                    return VResult;
                }
                else if (astExpression is SQLExpressionItem)
                    return ((SQLExpressionItem) astExpression).Clone (SQLContext);
                else
                    return null;
            }
            else
                return null;
        }

        /// <summary>
        /// Prefers the GetExpression form, wrapped in a new select item with a cloned alias. When
        /// that is null, as for a select item without an aggregate, the select item itself is
        /// cloned without an alias.
        /// </summary>
        public SQLSelectItem GetSelectItem ()
        {
            if (astExpression != null)
            {
                SQLExpressionItem VResult = GetExpression ();
                if (VResult != null)
                {
                    SQLSelectItemExpression VItem = new SQLSelectItemExpression (SQLContext);
                    VItem.Expression = VResult;
                    if (astAlias != null)
                        VItem.Alias = (SQLAliasExpression) astAlias.Clone (SQLContext);
                    return VItem;
                }
                else if (astExpression is SQLSelectItem)
                    return (SQLSelectItem) astExpression.Clone (SQLContext);
                else
                    return null;
            }
            else
                return null;
        }

        /// <summary>
        /// Strips a trailing DISTINCT, ALL or UNIQUE from upper-cased aggregate text and returns it
        /// as a prefix; the length checks require at least one character before the space. E.g.
        /// "COUNT DISTINCT" gives Distinct and leaves "COUNT", while "SUM" gives the default All
        /// and stays unchanged. Matching is case-sensitive, so callers upper-case first.
        /// </summary>
        private SQLAggregateParamPrefix CalcAggregatePrefixFromAggregateString(ref string AAggregateString)
        {
            SQLAggregateParamPrefix VResult;
            if (AAggregateString.Length >= 10 &&
                AAggregateString.Substring (AAggregateString.Length - 9, 9) == " DISTINCT")
            {
                VResult = SQLAggregateParamPrefix.Distinct;
                AAggregateString = AAggregateString.Substring (0, AAggregateString.Length - 9);
            }
            else if (AAggregateString.Length >= 5 &&
                     AAggregateString.Substring (AAggregateString.Length - 4, 4) == " ALL")
            {
                VResult = SQLAggregateParamPrefix.All;
                AAggregateString = AAggregateString.Substring (0, AAggregateString.Length - 4);
            }
            else if (AAggregateString.Length >= 8 &&
                     AAggregateString.Substring (AAggregateString.Length - 7, 7) == " UNIQUE")
            {
                VResult = SQLAggregateParamPrefix.Unique;
                AAggregateString = AAggregateString.Substring (0, AAggregateString.Length - 7);
            }
            else
                VResult = SQLAggregateParamPrefix.All;
            return VResult;
        }

        /// <summary>
        /// Only a different reference counts as a change. The argument is never kept: an aggregate
        /// of another class replaces the current one with a clone, and one of the same class is
        /// copied in with Assign. Callers may therefore dispose their instance afterwards.
        /// </summary>
        private void SetAggregate(SQLExpressionAggregate AAggregate)
        {
            if (AAggregate != Aggregate)
            {
                BeginUpdate ();
                try
                {
                    if (AAggregate == null)
                        astAggregate = null;
                    else
                    {
                        if (astAggregate != null)
                        {
                            if (AAggregate.GetType() != astAggregate.GetType())
                                astAggregate = null;
                        }
                        if (Aggregate == null)
                            astAggregate = (SQLExpressionAggregate) AAggregate.Clone (SQLContext);
                        else
                            astAggregate.Assign (AAggregate);
                    }
                    // Any aggregate ends grouping for this row and moves its conditions to HAVING.
                    // Removing the aggregate leaves the condition type as it is.
                    if (Aggregate != null)
                    {
                        Grouping = false;
                        ConditionType = ConditionType.Having;
                    }
                    CalcColumnAndDatasource ();
                    NotifySQLUpdated();
                }
                finally
                {
                    EndUpdate();
                }
            }
        }

        private SQLQualifiedName GetAggregateName()
        {
            if (Aggregate != null)
                return Aggregate.FuncName;
            else
                return null;
        }

        /// <summary>
        /// Looks the name up in the prefixed, then one-parameter, then star lists for the current
        /// expression, and ignores a name found in none of them. For an existing aggregate only the
        /// function name is replaced, and a non-prefixed name resets the prefix to All. Otherwise a
        /// new aggregate is created through Aggregate. Null removes the aggregate, and a name equal
        /// to the current one does nothing.
        /// </summary>
        private void SetAggregateName(SQLQualifiedName AAggregateName)
        {
            if (AAggregateName != null && AAggregateName != AggregateName && !SQLContext.IsQualifiedNamesEqual (AAggregateName, AggregateName))
            {
                // doing so to get AST aggregate list
                SQLQualifiedNameList VStarAggregates = new SQLQualifiedNameList(SQLContext);
                SQLQualifiedNameList V1ParamAggregates = new SQLQualifiedNameList(SQLContext);
                SQLQualifiedNameList VPrefixed1ParamAggregates = new SQLQualifiedNameList(SQLContext);
                GetAggregateNameList(VStarAggregates, V1ParamAggregates, VPrefixed1ParamAggregates);
                BeginUpdate ();
                try
                {
                    for (int I = 0; I < VPrefixed1ParamAggregates.Count; I ++)
                    {
                        if (SQLContext.IsQualifiedNamesEqual(AAggregateName, VPrefixed1ParamAggregates[I]))
                        {
                            if (Aggregate != null)
                            {
                                Aggregate.FuncName.Assign (AAggregateName);
                                NotifySQLUpdated ();
                            }
                            else
                            {
                                SQLExpressionAggregate VAggregate = new SQLExpressionAggregate (SQLContext);
                                VAggregate.FuncName = AAggregateName.Clone (SQLContext);
                                Aggregate = VAggregate;
                            }
                            return;
                        }
                    }
                    for (int I = 0; I < V1ParamAggregates.Count; I++)
                    {
                        if (SQLContext.IsQualifiedNamesEqual(AAggregateName, V1ParamAggregates[I]))
                        {
                            if (Aggregate != null)
                            {
                                Aggregate.FuncName.Assign(AAggregateName);
                                AggregatePrefix = SQLAggregateParamPrefix.All;
                                NotifySQLUpdated();
                            }
                            else
                            {
                                SQLExpressionAggregate VAggregate = new SQLExpressionAggregate(SQLContext);
                                VAggregate.FuncName = AAggregateName.Clone(SQLContext);
                                Aggregate = VAggregate;
                            }
                            return;
                        }
                    }
                    for (int I = 0; I < VStarAggregates.Count; I++)
                    {
                        if (SQLContext.IsQualifiedNamesEqual(AAggregateName, VStarAggregates[I]))
                        {
                            if (Aggregate != null)
                            {
                                Aggregate.FuncName.Assign(AAggregateName);
                                AggregatePrefix = SQLAggregateParamPrefix.All;
                                NotifySQLUpdated();
                            }
                            else
                            {
                                SQLExpressionAggregate VAggregate = new SQLExpressionAggregate(SQLContext);
                                VAggregate.FuncName = AAggregateName.Clone(SQLContext);
                                Aggregate = VAggregate;
                            }
                            return;
                        }
                    }
                }
                finally
                {
                    EndUpdate();
                }
            }
            else if (AAggregateName == null)
                Aggregate = null;
        }

        private SQLAggregateParamPrefix GetAggregatePrefix()
        {
            // All when there is no aggregate, the same as the default prefix.
            if (Aggregate != null)
                return Aggregate.Prefix;
            else
                return SQLAggregateParamPrefix.All;
        }

        private void SetAggregatePrefix(SQLAggregateParamPrefix APrefix)
        {
            if (Aggregate != null && APrefix != AggregatePrefix)
            {
                BeginUpdate();
                try
                {
                    Aggregate.Prefix = APrefix;
                    NotifySQLUpdated();
                }
                finally
                {
                    EndUpdate();
                }
            }
        }

        private string GetAggregateString()
        {
            // Unquoted name plus " Distinct" or " Unique" for those prefixes, with nothing added
            // for All; e.g. SUM with Distinct gives "SUM Distinct". The setters upper-case the
            // text before stripping the suffix, so this mixed-case form reads back.
            if (AggregateName != null)
            {
                string VResult = AggregateName.SimpleSQL(SQLContext.SQLBuilderExpressionNonQuoted);
                switch (AggregatePrefix)
                {
                    case SQLAggregateParamPrefix.Distinct:
                        VResult += " Distinct";
                        break;
                    case SQLAggregateParamPrefix.Unique:
                        VResult += " Unique";
                        break;
                }
                return VResult;
            }
            else
                return "";
        }

        /// <summary>
        /// Trims and upper-cases the text, splits off the prefix, and matches the rest against the
        /// unquoted names offered for the current expression, ignoring case. E.g. "count distinct"
        /// becomes Distinct plus "COUNT", found only if COUNT is a prefixed name. Distinct or
        /// Unique work only with prefixed aggregates, and one-parameter and star names are tried
        /// only with All. Unmatched text leaves the aggregate unchanged; blank text removes it.
        /// </summary>
        private void SetAggregateString(string aggregateString)
        {
            string VCheckedString = "";
            if (!string.IsNullOrEmpty(aggregateString))
                VCheckedString = aggregateString.Trim().ToUpper();
            if (! string.IsNullOrEmpty (VCheckedString))
            {
                string VStringValue;
                SQLAggregateParamPrefix VPrefix = CalcAggregatePrefixFromAggregateString (ref VCheckedString);
                SQLQualifiedNameList VStarAggregates = new SQLQualifiedNameList(SQLContext);
                SQLQualifiedNameList V1ParamAggregates = new SQLQualifiedNameList(SQLContext);
                SQLQualifiedNameList VPrefixed1ParamAggregates = new SQLQualifiedNameList(SQLContext);
                GetAggregateNameList(VStarAggregates, V1ParamAggregates, VPrefixed1ParamAggregates);
                BeginUpdate ();
                try 
                {
                    for (int I = 0; I < VPrefixed1ParamAggregates.Count; I++)
                    {
                        VStringValue = VPrefixed1ParamAggregates[I].SimpleSQL(SQLContext.SQLBuilderExpressionNonQuoted);
                        if (string.Compare (VCheckedString, VStringValue, true) == 0)
                        {
                            SQLExpressionAggregate VAggregate = new SQLExpressionAggregate (SQLContext);
                            VAggregate.FuncName = VPrefixed1ParamAggregates [I].Clone (SQLContext);
                            VAggregate.Prefix = VPrefix;
                            Aggregate = VAggregate;
                            return;
                        }
                    }
                    if (VPrefix == SQLAggregateParamPrefix.All)
                    {
                        for (int I = 0; I < V1ParamAggregates.Count; I++)
                        {
                            VStringValue = V1ParamAggregates[I].SimpleSQL(SQLContext.SQLBuilderExpressionNonQuoted);
                            if (string.Compare (VCheckedString, VStringValue, true) == 0)
                            {
                                SQLExpressionAggregate VAggregate = new SQLExpressionAggregate (SQLContext);
                                VAggregate.FuncName = V1ParamAggregates [I].Clone (SQLContext);
                                Aggregate = VAggregate;
                                return;
                            }
                        }
                        for (int I = 0; I < VStarAggregates.Count; I++)
                        {
                            VStringValue = VStarAggregates[I].SimpleSQL(SQLContext.SQLBuilderExpressionNonQuoted);
                            if (string.Compare (VCheckedString, VStringValue, true) == 0)
                            {
                                SQLExpressionAggregate VAggregate = new SQLExpressionAggregate (SQLContext);
                                VAggregate.FuncName = VStarAggregates [I].Clone (SQLContext);
                                Aggregate = VAggregate;
                                return;
                            }
                        }
                    }
                }
                finally
                {
                    EndUpdate ();
                }
            }
            else
                Aggregate = null;
        }

        /// <summary>
        /// Clears whichever lists aren't null and fills them from the syntax provider, so with no
        /// expression all come back empty. Non-logical expressions, or any expression under
        /// universal expressions, get one-parameter and prefixed names; select items get star names
        /// only.
        /// </summary>
        public void GetAggregateNameList(SQLQualifiedNameList AStarAggregates, SQLQualifiedNameList A1ParamAggregates, SQLQualifiedNameList APrefixed1ParamAggregates)
        {
            if (AStarAggregates != null)
                AStarAggregates.Clear();
            if (A1ParamAggregates != null)
                A1ParamAggregates.Clear();
            if (APrefixed1ParamAggregates != null)
                APrefixed1ParamAggregates.Clear();
            if (astExpression != null)
            {
                if (astExpression is SQLExpressionItem)
                {
                    if (! ((SQLExpressionItem) astExpression).IsLogical() || SQLContext.SyntaxProvider.IsUniversalExpressions())
                    {
                        if (A1ParamAggregates != null)
                            SQLContext.SyntaxProvider.Get1ParamAggregateNames(A1ParamAggregates);
                        if (APrefixed1ParamAggregates != null)
                            SQLContext.SyntaxProvider.GetPrefixed1ParamAggregateNames(APrefixed1ParamAggregates);
                    }
                }
                else if (astExpression is SQLSelectItem)
                {
                    if (AStarAggregates != null)
                        SQLContext.SyntaxProvider.GetStarAggregateNames(AStarAggregates);
                }
            }
        }

        /// <summary>
        /// Builds the aggregate choices: an empty first entry meaning no aggregate, then all names
        /// sorted. Each prefixed name is followed by a "Name Distinct" entry, the form
        /// SetAggregateString parses back.
        /// </summary>
        public void GetAggregateStringList(System.Collections.Generic.List<string> AList)
        {
            SQLQualifiedNameList VStarAggregates = new SQLQualifiedNameList(SQLContext);
            SQLQualifiedNameList V1ParamAggregates = new SQLQualifiedNameList(SQLContext);
            SQLQualifiedNameList VPrefixed1ParamAggregates = new SQLQualifiedNameList(SQLContext);
            GetAggregateNameList(VStarAggregates, V1ParamAggregates, VPrefixed1ParamAggregates);
            SQLQualifiedNameList VAllAggregates = new SQLQualifiedNameList(SQLContext);
            for (int I = VStarAggregates.Count - 1; I >= 0; I --)
                VAllAggregates.Add(VStarAggregates[I]);
            for (int I = V1ParamAggregates.Count - 1; I >= 0; I--)
                VAllAggregates.Add(V1ParamAggregates[I]);
            for (int I = VPrefixed1ParamAggregates.Count - 1; I >= 0; I--)
                VAllAggregates.Add(VPrefixed1ParamAggregates[I]);
            VAllAggregates.SortByNames();
            AList.Clear();
            AList.Add("");
            for (int Index = 0; Index < VAllAggregates.Count; Index++)
            {
                string VString = VAllAggregates[Index].SimpleSQL(SQLContext.SQLBuilderExpressionNonQuoted);
                AList.Add(VString);
                if (VPrefixed1ParamAggregates.IndexOf(VAllAggregates[Index]) != -1)
                    AList.Add(VString + " Distinct");
            }
        }

        /// <summary>
        /// Plain setter: unlike SetGroupingUI, it leaves the aggregate, the condition type and
        /// other rows untouched.
        /// </summary>
        private void SetGrouping(bool grouping)
        {
            if (Grouping != grouping)
            {
                BeginUpdate ();
                try
                {
                    fGrouping = grouping;
                    NotifySQLUpdated ();
                }
                finally
                {
                    EndUpdate ();
                }
            }
        }

        /// <summary>
        /// Plain setter: unlike SetConditionTypeUI, choosing WHERE here keeps any aggregate.
        /// </summary>
        private void SetConditionType(ConditionType conditionType)
        {
            if (ConditionType != conditionType)
            {
                BeginUpdate ();
                try
                {
                    fConditionType = conditionType;
                    NotifySQLUpdated();
                }
                finally
                {
                    EndUpdate ();
                }
            }
        }

        /// <summary>
        /// Sums up the row for the grouping column as "Where", "Group By", "Having" or, for an
        /// aggregated HAVING row, its AggregateString. Other combinations, and rows without an
        /// expression, give an empty string.
        /// </summary>
        private string GetGroupingTypeString()
        {
            if (astExpression != null)
            {
                if (Aggregate == null && !Grouping && ConditionType == ConditionType.Where)
                    return "Where";
                else if (Aggregate == null && Grouping && ConditionType == ConditionType.Having)
                    return "Group By";
                else if (Aggregate == null && !Grouping && ConditionType == ConditionType.Having)
                    return "Having";
                else if (Aggregate != null && !Grouping && ConditionType == ConditionType.Having)
                    return AggregateString;
                else
                    return "";
            }
            else
                return "";
        }

        /// <summary>
        /// Keywords are matched ignoring case and applied through the UI setters, so they cascade
        /// to the aggregate and to other rows. Any other text is taken as an aggregate: grouping is
        /// switched off and HAVING chosen before AggregateString runs. The aggregate itself stays
        /// unchanged when the name isn't offered.
        /// </summary>
        private void SetGroupingTypeString(string groupingTypeString)
        {
            string VCheckedString = "";
            if (! string.IsNullOrEmpty(groupingTypeString))
                VCheckedString = groupingTypeString.Trim();

            if (! string.IsNullOrEmpty (VCheckedString))
            {
                BeginUpdate ();
                try
                {
                    if (string.Compare(VCheckedString, "WHERE" , true) == 0)
                    {
                        ConditionTypeUI = ConditionType.Where;
                        Aggregate = null;
                        GroupingUI = false;
                    }
                    else if (string.Compare(VCheckedString, "GROUP BY", true) == 0)
                    {
                        GroupingUI = true;
                        Aggregate = null;
                        ConditionTypeUI = ConditionType.Having;
                    }
                    else if (string.Compare(VCheckedString, "HAVING", true) == 0)
                    {
                        Aggregate = null;
                        GroupingUI = false;
                        ConditionTypeUI = ConditionType.Having;
                    }
                    else
                    {
                        Grouping = false;
                        ConditionType = ConditionType.Having;
                        AggregateString = VCheckedString;
                    }
                }
                finally
                {
                    EndUpdate ();
                }
            }
        }

        /// <summary>
        /// Produces the grouping column choices: "Where", "Group By", "Having", then the aggregate
        /// strings without their empty entry. Where and Having are offered only when
        /// IsSupportConditions holds; Group By always is.
        /// </summary>
        public void GetGroupingTypeStringList(System.Collections.Generic.List<string> AList)
        {
            GetAggregateStringList(AList);
            if (AList.Count > 0 && AList [0] == "")
                AList.RemoveAt(0);
            int VIndex = 0;
            if (IsSupportConditions())
            {
                AList.Insert(VIndex, "Where");
                VIndex ++;
            }
            AList.Insert(VIndex, "Group By");
            VIndex ++;
            if (IsSupportConditions())
                AList.Insert(VIndex, "Having");
        }

        internal int GetConditionCount()
        {
            return astConditions.Count;
        }

        /// <summary>
        /// Condition text as rendered by SQLBuilderExpression, or an empty string for an empty or
        /// out-of-range slot.
        /// </summary>
        internal string GetConditionString(int AIndex)
        {
            SQLExpressionItem VItem = GetASTCondition(AIndex);
            if (VItem != null)
                return VItem.SimpleSQL(SQLContext.SQLBuilderExpression);
            else
                return "";
        }

        /// <summary>
        /// Turns cell text into condition slot index, trying these in order. Blank clears the slot
        /// and an integer gives = n. A field name of a FROM datasource gives = column, and a
        /// parseable logical expression is simplified. A leading comparison operator gives that
        /// operator with the rest as a string literal. Text containing % gives a LIKE template, and
        /// anything else gives = 'text'.
        /// </summary>
        internal void SetConditionString(int index, string value)
        {
            SQLExpressionItem VExpression;
            int VIntValue = 0;
            if (CriteriaList.IsListLoading)
                return;
            if (! string.IsNullOrEmpty (value))
                value = value.Trim();
            if (string.IsNullOrEmpty(value))
                SetASTCondition(index, null);
            else if (Helpers.TryStrToInt(value, ref VIntValue))
            {
                VExpression = new SQLExpressionOperatorBinary (SQLContext, "=");
                SQLExpressionConstant VFanche = new SQLExpressionConstant (SQLContext);
                VFanche.AddNumber(value, false, 2);
                ((SQLExpressionOperatorBinary) VExpression).RExpression = VFanche;
                SetASTCondition (index, VExpression);
            }
            else
            {
                VExpression = null;
                if (SQLContext.IsValidIdent (value))
                {
                    ArrayList VDatasources = new ArrayList();
                    DatasourceGroup VFromClause = CriteriaList.UnionSubQuery.FromClause;
                    if (VFromClause != null)
                        VFromClause.GetDatasources (VDatasources);
                    for (int I = VDatasources.Count - 1; I >= 0; I--)
                    {
                        DataSource VDataSource = (DataSource) VDatasources [I];
                        if (VDataSource.astFromSource.FieldList.FindFieldByName (value) != -1)
                        {
                            SQLExpressionItem VAST;
                            VAST = new SQLExpressionColumn (SQLContext);
                            ((SQLExpressionColumn) VAST).Column = new SQLObjectColumn (SQLContext);
                            ((SQLExpressionColumn) VAST).Column.Datasource = VDataSource.astFromSource;
                            ((SQLExpressionColumn) VAST).Column.AddName (value);
                            VExpression = new SQLExpressionOperatorBinary (SQLContext, "=");
                            ((SQLExpressionOperatorBinary) VExpression).RExpression = VAST;
                            break;
                        }
                    }
                }
                if (VExpression == null)
                {
                    VExpression = SQLContext.ParseLogicalExpression (value, false);
                    if (VExpression != null)
                        VExpression = Helpers.SimplifyLogicalExpression(VExpression);
                    else
                    {
                        // Operators are tried from the end of the provider's list, and the first
                        // one the text starts with wins; e.g. ">abc" with ">" in the list becomes
                        // > 'abc'. Single quotes in the remainder are doubled.
                        System.Collections.Generic.List<string> VOperators = new System.Collections.Generic.List<string>();
                        SQLContext.SyntaxProvider.GetComparisonOperators(VOperators);
                        for (int I = VOperators.Count - 1; I >= 0; I --)
                        {
                            if (value.StartsWith (VOperators [I]))
                            {
                                VExpression = new SQLExpressionOperatorBinary (SQLContext, VOperators [I]);
                                SQLExpressionItem VFanche = new SQLExpressionConstant (SQLContext);
                                ((SQLExpressionConstant) VFanche).AddString ("'" + value.Substring (VOperators [I].Length).Replace ("'", "''") + "'");
                                ((SQLExpressionOperatorBinary) VExpression).RExpression = VFanche;
                                break;
                            }
                        }
                        if (VExpression == null)
                        {
                            // E.g. "Sm%" becomes LIKE 'Sm%', and "O'Brien" with no % becomes =
                            // 'O''Brien'.
                            if (value.IndexOf ('%') != -1)
                            {
                                VExpression = new SQLExpressionLikeTemplate (SQLContext);
                                ((SQLExpressionLikeTemplate) VExpression).LikeOperator = "Like";
                                SQLExpressionItem VFanche = new SQLExpressionConstant (SQLContext);
                                ((SQLExpressionConstant) VFanche).AddString("'" + value.Replace ("'", "''") + "'", false, 2);
                                ((SQLExpressionLikeTemplate) VExpression).Like = VFanche;
                            }
                            else
                            {
                                VExpression = new SQLExpressionOperatorBinary (SQLContext, "=");
                                SQLExpressionItem VFanche = new SQLExpressionConstant(SQLContext);
                                ((SQLExpressionConstant) VFanche).AddString ("'" + value.Replace ("'", "''") + "'", false, 2);
                                ((SQLExpressionOperatorBinary) VExpression).RExpression = VFanche;
                            }
                        }
                    }
                }
                // Fixup runs on every non-blank result, not just parsed ones, before
                // RemoveLExpression is applied with the row's expression and the slot is written.
                FixupExpression (VExpression);

                if (astExpression is SQLExpressionItem)
                    VExpression.RemoveLExpression((SQLExpressionItem) astExpression);
                BeginUpdate ();
                try
                {
                    SetASTCondition (index, VExpression);
                    LoadSubQueries (VExpression);
                }
                finally
                {
                    EndUpdate ();
                }
            }
            // Trims trailing null slots and notifies on every path, including the blank and
            // integer ones that skipped the update block.
            ShrinkConditionList();
            NotifySQLUpdated ();
        }

        /// <summary>
        /// Wraps LoadFromAST in an update block, so its notification and this one give a single
        /// rebuild.
        /// </summary>
        public void SetASTExpression(SQLSelectItem expression)
        {
            BeginUpdate ();
            try
            {
                LoadFromAST(expression);
                NotifySQLUpdated ();
            }
            finally
            {
                EndUpdate ();
            }
        }

        /// <summary>
        /// Completes loading of a row whose conditions were read after StartConditionsLoading. A
        /// loaded aggregate call on an ungrouped row is split into astAggregate and its parameter
        /// when the row uses HAVING, or when it has no conditions and no condition type yet
        /// (&amp;&amp; binds before ||). A call whose Param is null gets an all-columns select item
        /// as its expression.
        /// </summary>
        public void FinalizeLoading()
        {
            if (astExpression != null)
            {
                if (astExpression is SQLExpressionAggregate && ! Grouping)
                {
                    if (astConditions.Count == 0 && ConditionType == ConditionType.None ||
                        ConditionType == ConditionType.Having)
                    {
                        astAggregate = (SQLExpressionAggregate) astExpression;
                        astExpression = astAggregate.Param;
                        if (astExpression == null)
                            astExpression = new SQLSelectItemAllColumns (SQLContext);
                        astAggregate.Param = null;
                    }
                }
            }
            // A condition type still None after loading is resolved: grouped or aggregated rows
            // use HAVING, and the rest use WHERE.
            if (fConditionType == ConditionType.None)
            {
                if (Grouping)
                    fConditionType = ConditionType.Having;
                else if (Aggregate == null)
                    fConditionType = ConditionType.Where;
                else
                    fConditionType = ConditionType.Having;
            }
        }

        /// <summary>
        /// Marks the condition type as unknown until FinalizeLoading resolves it.
        /// </summary>
        public void StartConditionsLoading ()
        {
            fConditionType = ConditionType.None;
        }

        private DataSource GetExpressionDatasource()
        {
            // The DataSource wrapper is read from the AST node's Data.
            if (ExpressionDatasourceAST != null)
                return (DataSource) ExpressionDatasourceAST.Data;
            else
                return null;
        }

        /// <summary>
        /// Adds one popup entry per subquery, labelled with shortened SQL taken from a temporary
        /// AST that is disposed right after. Each entry carries its proxy and opens it through
        /// EditSubquery.
        /// </summary>
        internal void FillQueriesMenuItems(MenuItem parent, ArrayList subQueries)
        {
            for (int VIndex = 0; VIndex < subQueries.Count; VIndex++)
            {
                AstNode VSubExpressionAST = (AstNode) ((SubSelectStatementProxy) subQueries [VIndex]).GenerateASTTree (SQLContext);
                try
                {
                    string VString = Helpers.ShortQuery (VSubExpressionAST.SimpleSQL(SQLContext.SQLBuilderExpression));
                    QueryBuilder.PopupMenuAddItem(null, VString, new EventHandler(EditSubquery), false, false, true,
                                                  subQueries [VIndex]);
                }
                finally
                {
                    VSubExpressionAST.Dispose();
                }
            }
        }

        /// <summary>
        /// True if any row of the list, this one included, is grouped.
        /// </summary>
        private bool IsQueryWithGrouping ()
        {
            for (int VIndex = 0; VIndex < CriteriaList.Count; VIndex++)
            {
                if (CriteriaList [VIndex].Grouping)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Unlike Select, performs no IsCanSelect check. When the query already groups, selecting a
        /// row without an aggregate also groups it, as SQL requires of non-aggregated selected
        /// columns in a grouped query. Deselecting doesn't ungroup.
        /// </summary>
        private void SetSelectUI(bool value)
        {
            if (Select != value)
            {
                BeginUpdate();
                try
                {
                    fSelect = value;
                    if (IsQueryWithGrouping () && Select && Aggregate == null)
                        Grouping = Select;
                    NotifySQLUpdated();
                }
                finally
                {
                    EndUpdate();
                }
            }
        }

        /// <summary>
        /// Same matching as SetAggregateString, but it disposes the three temporary name lists and
        /// each temporary aggregate. Disposal is possible because SetAggregate stores a clone or
        /// copies into its own node and never keeps the argument.
        /// </summary>
        private void SetAggregateStringUI(string aggregateString)
        {
            string VCheckedString = null;
            if (!string.IsNullOrEmpty(aggregateString))
                VCheckedString = aggregateString.Trim().ToUpper();
            if (! string.IsNullOrEmpty (VCheckedString))
            {
                string VStringValue;
                SQLAggregateParamPrefix VPrefix = CalcAggregatePrefixFromAggregateString (ref VCheckedString);
                SQLQualifiedNameList VStarAggregates = new SQLQualifiedNameList(SQLContext);
                try
                {
                    SQLQualifiedNameList V1ParamAggregates = new SQLQualifiedNameList(SQLContext);
                    try
                    {
                        SQLQualifiedNameList VPrefixed1ParamAggregates = new SQLQualifiedNameList(SQLContext);
                        try
                        {
                            GetAggregateNameList(VStarAggregates, V1ParamAggregates, VPrefixed1ParamAggregates);
                            BeginUpdate();
                            try 
                            {
                                for (int I = 0; I < VPrefixed1ParamAggregates.Count; I++)
                                {
                                    VStringValue = VPrefixed1ParamAggregates[I].SimpleSQL(SQLContext.SQLBuilderExpressionNonQuoted);
                                    if (string.Compare (VCheckedString, VStringValue, true) == 0)
                                    {
                                        SQLExpressionAggregate VAggregate = new SQLExpressionAggregate (SQLContext);
                                        try
                                        {
                                            VAggregate.FuncName = VPrefixed1ParamAggregates [I].Clone (SQLContext);
                                            VAggregate.Prefix = VPrefix;
                                            Aggregate = VAggregate;
                                            return;
                                        }
                                        finally
                                        {
                                            VAggregate.Dispose();
                                        }
                                    }
                                }
                                if (VPrefix == SQLAggregateParamPrefix.All)
                                {
                                    for (int I = 0; I < V1ParamAggregates.Count; I++)
                                    {
                                        VStringValue = V1ParamAggregates[I].SimpleSQL(SQLContext.SQLBuilderExpressionNonQuoted);
                                        if (string.Compare (VCheckedString, VStringValue, true) == 0)
                                        {
                                            SQLExpressionAggregate VAggregate = new SQLExpressionAggregate (SQLContext);
                                            try
                                            {
                                                VAggregate.FuncName = V1ParamAggregates [I].Clone (SQLContext);
                                                Aggregate = VAggregate;
                                                return;
                                            }
                                            finally
                                            {
                                                VAggregate.Dispose ();
                                            }
                                        }
                                    }
                                    for (int I = 0; I < VStarAggregates.Count; I++)
                                    {
                                        VStringValue = VStarAggregates[I].SimpleSQL(SQLContext.SQLBuilderExpressionNonQuoted);
                                        if (string.Compare (VCheckedString, VStringValue, true) == 0)
                                        {
                                            SQLExpressionAggregate VAggregate = new SQLExpressionAggregate (SQLContext);
                                            try
                                            {
                                                VAggregate.FuncName = VStarAggregates [I].Clone (SQLContext);
                                                Aggregate = VAggregate;
                                                return;
                                            }
                                            finally
                                            {
                                                VAggregate.Dispose ();
                                            }
                                        }
                                    }
                                }
                            }
                            finally
                            {
                                EndUpdate ();
                            }
                        }
                        finally
                        {
                            VPrefixed1ParamAggregates.Dispose ();
                        }
                    }
                    finally
                    {
                        V1ParamAggregates.Dispose ();
                    }
                }
                finally
                {
                    VStarAggregates.Dispose ();
                }
            }
            else
                Aggregate = null;
        }

        /// <summary>
        /// IsQueryWithGrouping is read before this row's flag changes. When the query already
        /// groups, grouping this row removes its aggregate and moves it to HAVING; ungrouping a row
        /// without an aggregate sends it to WHERE and deselects it. E.g. turning off the only
        /// grouped row takes this first branch, because the row still counts as grouped.
        /// </summary>
        private void SetGroupingUI(bool grouping)
        {
            if (Grouping != grouping)
            {
                BeginUpdate ();
                try
                {
                    if (IsQueryWithGrouping ())
                    {
                        fGrouping = grouping;
                        if (Grouping)
                        {
                            Aggregate = null;
                            ConditionType = ConditionType.Having;
                        }
                        else
                        {
                            if (Aggregate == null)
                            {
                                ConditionType = ConditionType.Where;
                                Select = false;
                            }
                            else
                                ConditionType = ConditionType.Having;
                        }
                    }
                    else
                    {
                        // Grouping the first row of the query also groups every selected row
                        // without an aggregate and puts it in HAVING, so all those selected
                        // columns end up grouped together.
                        fGrouping = grouping;
                        if (Grouping)
                        {
                            Aggregate = null;
                            ConditionType = ConditionType.Having;
                            for (int I = 0; I < CriteriaList.Count; I++)
                            {
                                CriteriaItem VItem = CriteriaList [I];
                                if (VItem.Select && VItem.Aggregate == null)
                                {
                                    VItem.Grouping = true;
                                    VItem.ConditionType = ConditionType.Having;
                                }
                            }
                        }
                        else
                        {
                            if (Aggregate == null)
                                ConditionType = ConditionType.Where;
                            else
                                ConditionType = ConditionType.Having;
                        }
                    }
                    NotifySQLUpdated();
                }
                finally
                {
                    EndUpdate ();
                }
            }
        }

        /// <summary>
        /// Choosing WHERE removes any aggregate, since SetAggregate keeps aggregated rows in
        /// HAVING.
        /// </summary>
        private void SetConditionTypeUI(ConditionType conditionType)
        {
            if (ConditionType != conditionType)
            {
                BeginUpdate ();
                try
                {
                    fConditionType = conditionType;
                    if (ConditionType == ConditionType.Where)
                        Aggregate = null;
                    NotifySQLUpdated();
                }
                finally
                {
                    EndUpdate ();
                }
            }
        }
    }
}
