/*
 * Represents one criteria-grid row as a group of AST nodes: the row expression, an optional
 * aggregate that wraps it, an alias, a list of condition slots and an ORDER BY template, plus
 * plain flags for output, grouping and condition type. Setters fed by the grid trim, parse or
 * match the typed text into those nodes inside BeginUpdate/EndUpdate and then call
 * NotifySQLUpdated. DoSQLUpdated afterwards drops select, alias, sort, grouping or conditions that
 * the current expression can no longer carry. GetExpression, GetSelectItem, GetOrderByItem and
 * GetGroupByItem hand out fresh clones, so the nodes kept here stay owned by the row and are
 * disposed in Clear and Dispose. Loading from a parsed query runs StartConditionsLoading, then
 * LoadFromAST, AddCondition and LoadOrderByItemFromAST, then FinalizeLoading.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// ToolboxItem(false) keeps this type out of the Windows Forms designer toolbox.
    /// </summary>
    [ToolboxItem(false)]
    public class CriteriaItem : ControlOwner
    {
        /// <summary>
        /// Owning list; this row edits the list's Items and OrderByItems directly when it sorts,
        /// unsorts or is disposed.
        /// </summary>
        private CriteriaList _criteriaList;
        /// <summary>
        /// Cached by CalcColumnAndDatasource; non-null only when there is no aggregate and the
        /// expression is a plain column (brackets ignored) or a table.* item.
        /// </summary>
        private SQLFromSource _expressionDatasourceAST;
        /// <summary>
        /// Cached with the datasource; set only for a plain column expression, so ExpressionField
        /// is null for anything else.
        /// </summary>
        private SQLObjectColumn _expressionColumnAST;
        private bool _select;
        /// <summary>
        /// Holds either an SQLExpressionItem (a value or logical expression) or an SQLSelectItem
        /// such as table.*; that split decides which of select, alias, sort, grouping and
        /// conditions are allowed. It is owned by the row and is disposed when replaced or cleared.
        /// </summary>
        internal AstNode astExpression;
        /// <summary>
        /// Aggregate stored without its argument; GetExpression clones it and inserts a clone of
        /// astExpression as its single parameter.
        /// </summary>
        internal SQLExpressionAggregate astAggregate;
        internal SQLAliasExpression astAlias;

        /// <summary>
        /// None means the row is not in CriteriaList.OrderByItems; any other value means it is
        /// listed there.
        /// </summary>
        private ItemSortType _sortType;
        private SQLOrderByNullOrdering _sortNullOrdering;
        /// <summary>
        /// ORDER BY template with an empty Expression; GetOrderByItem clones it and fills in the
        /// expression, direction and null ordering each time.
        /// </summary>
        private SQLOrderByItem _astOrderByItem;
        private bool _grouping;
        /// <summary>
        /// Where or Having in normal use; None only between StartConditionsLoading and
        /// FinalizeLoading.
        /// </summary>
        internal ConditionType fConditionType;

        /// <summary>
        /// One entry per condition column of the grid. Entries may be null holes in the middle,
        /// while trailing nulls are trimmed by ShrinkConditionList. Each stored condition has had
        /// the row expression removed from its left side by RemoveLExpression.
        /// </summary>
        internal ArrayList astConditions;

        /// <summary>
        /// Created in the constructor over this row, so it is always non-null.
        /// </summary>
        public readonly ConditionWrapper ConditionStrings;

        public CriteriaList CriteriaList
        {
            get
            {
                return _criteriaList;
            }
        }

        /// <summary>
        /// Programmatic setter: throws QueryBuilderException when turning output on for an
        /// expression that IsCanSelect rejects.
        /// </summary>
        public bool Select
        {
            get
            {
                return _select;
            }
            set
            {
                SetSelect(value);
            }
        }

        /// <summary>
        /// Grid setter for the same flag; it skips the IsCanSelect check and can also switch
        /// grouping on and create an alias, see SetSelectUI.
        /// </summary>
        public bool SelectUI
        {
            get
            {
                return _select;
            }
            set
            {
                SetSelectUI(value);
            }
        }

        public AstNode Expression
        {
            get
            {
                return astExpression;
            }
        }

        /// <summary>
        /// The getter renders the expression with SQLBuilderExpression and returns "" when there is
        /// none. The setter parses the text and ignores empty input.
        /// </summary>
        public string ExpressionString
        {
            get
            {
                return GetExpressionString();
            }
            set
            {
                SetExpressionString(value);
            }
        }

        /// <summary>
        /// The setter keeps its own copy of the aggregate (a clone, or the fields assigned into the
        /// existing node) and switches the row to non-grouped HAVING.
        /// </summary>
        public SQLExpressionAggregate Aggregate
        {
            get
            {
                return astAggregate;
            }
            set
            {
                SetAggregate(value);
            }
        }

        /// <summary>
        /// Null when there is no aggregate; setting a name only takes effect if it is found in one
        /// of the aggregate name lists for the current expression.
        /// </summary>
        public SQLQualifiedName AggregateName
        {
            get
            {
                return GetAggregateName();
            }
            set
            {
                SetAggregateName(value);
            }
        }

        /// <summary>
        /// Reads All when there is no aggregate; setting is ignored until an aggregate exists.
        /// </summary>
        public SQLAggregateParamPrefix AggregatePrefix
        {
            get
            {
                return GetAggregatePrefix();
            }
            set
            {
                SetAggregatePrefix(value);
            }
        }

        /// <summary>
        /// Text form "NAME" or "NAME Distinct"/"NAME Unique". The setter matches it
        /// case-insensitively against the allowed aggregate names.
        /// </summary>
        public string AggregateString
        {
            get
            {
                return GetAggregateString();
            }
            set
            {
                SetAggregateString(value);
            }
        }

        /// <summary>
        /// Same getter; the UI setter does the same matching but disposes its temporary aggregate
        /// and name lists after use.
        /// </summary>
        public string AggregateStringUI
        {
            get
            {
                return GetAggregateString();
            }
            set
            {
                SetAggregateStringUI(value);
            }
        }

        public SQLAliasExpression Alias
        {
            get
            {
                return astAlias;
            }
        }

        public string AliasString
        {
            get
            {
                return GetAliasString();
            }
            set
            {
                SetAliasString(value);
            }
        }

        /// <summary>
        /// Changing the value adds the row to, or removes it from, CriteriaList.OrderByItems.
        /// </summary>
        public ItemSortType SortType
        {
            get
            {
                return _sortType;
            }
            set
            {
                SetSortType(value);
            }
        }

        /// <summary>
        /// Combines the sort type name with an optional " Nulls First"/" Nulls Last"; the setter
        /// accepts abbreviations.
        /// </summary>
        public string SortTypeString
        {
            get
            {
                return GetSortTypeString();
            }
            set
            {
                SetSortTypeString(value);
            }
        }

        /// <summary>
        /// Zero-based index in CriteriaList.OrderByItems, -1 when the row is not sorted.
        /// </summary>
        public int SortOrder
        {
            get
            {
                return GetSortOrder();
            }
            set
            {
                SetSortOrder(value);
            }
        }

        /// <summary>
        /// One-based text form of SortOrder for the grid, "" when unsorted.
        /// </summary>
        public string SortOrderString
        {
            get
            {
                return GetSortOrderString();
            }
            set
            {
                SetSortOrderString(value);
            }
        }

        /// <summary>
        /// Programmatic setter: changes only this flag and notifies.
        /// </summary>
        public bool Grouping
        {
            get
            {
                return _grouping;
            }
            set
            {
                SetGrouping(value);
            }
        }

        /// <summary>
        /// Grid setter: also adjusts aggregate, condition type, output and other rows, see
        /// SetGroupingUI.
        /// </summary>
        public bool GroupingUI
        {
            get
            {
                return _grouping;
            }
            set
            {
                SetGroupingUI(value);
            }
        }

        public ConditionType ConditionType
        {
            get
            {
                return fConditionType;
            }
            set
            {
                SetConditionType(value);
            }
        }

        /// <summary>
        /// Grid setter: choosing Where also removes the aggregate.
        /// </summary>
        public ConditionType ConditionTypeUI
        {
            get
            {
                return fConditionType;
            }
            set
            {
                SetConditionTypeUI(value);
            }
        }

        /// <summary>
        /// Single grid column that shows Where, Group By, Having or the aggregate text, depending
        /// on the aggregate, grouping and condition type together.
        /// </summary>
        public string GroupingTypeString
        {
            get
            {
                return GetGroupingTypeString();
            }
            set
            {
                SetGroupingTypeString(value);
            }
        }

        /// <summary>
        /// Counts slots including null holes, so it can exceed the number of non-empty conditions.
        /// </summary>
        public int ConditionCount
        {
            get
            {
                return GetConditionCount();
            }
        }

        /// <summary>
        /// Metadata field of the plain column expression, or null for computed, aggregated or
        /// table.* rows.
        /// </summary>
        public MetadataField ExpressionField
        {
            get
            {
                return GetExpressionField();
            }
        }

        public SQLOrderByNullOrdering SortNullOrdering
        {
            get
            {
                return _sortNullOrdering;
            }
            set
            {
                SetSortNullOrdering(value);
            }
        }

        public SQLFromSource ExpressionDatasourceAST
        {
            get
            {
                return _expressionDatasourceAST;
            }
        }

        /// <summary>
        /// DataSource object stored in the Data of the cached from-source node.
        /// </summary>
        public DataSource ExpressionDatasource
        {
            get
            {
                return GetExpressionDatasource();
            }
        }

        public SQLObjectColumn ExpressionColumnAST
        {
            get
            {
                return _expressionColumnAST;
            }
        }

        /// <summary>
        /// A new row starts as an empty WHERE row with no conditions; owner is passed as both of
        /// the first two base arguments.
        /// </summary>
        public CriteriaItem(CriteriaList owner, QueryBuilder queryBuilder)
            : base(owner, owner, queryBuilder)
        {
            // Set before anything else uses CriteriaList, because almost every setter reads it.
            _criteriaList = owner;
            astConditions = new ArrayList();
            _grouping = false;
            fConditionType = ConditionType.Where;
            ConditionStrings = new ConditionWrapper(this);
        }

        /// <summary>
        /// Does nothing but the base dispose while the whole QueryBuilder is disposing. Otherwise
        /// it first removes the row from both owner lists in one update bracket, unless the list
        /// itself is being torn down, and then disposes every AST node the row owns.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
             if (disposing && !QueryBuilder.IsDisposing)
             {
                 if (!_criteriaList.IsDisposing)
                 {
                     // One BeginUpdate/EndUpdate pair makes removal from Items and OrderByItems
                     // and the notification count as a single change; the finally ensures
                     // EndUpdate runs even if removal throws.
                     CriteriaList.BeginUpdate();
                     try
                     {
                         CriteriaList.Items.Remove(this);
                         CriteriaList.OrderByItems.Remove(this);
                         CriteriaList.NotifySQLUpdated();

                     }
                     finally
                     {
                         CriteriaList.EndUpdate();
                     }
                 }
                 if (astExpression != null)
                 {
                     astExpression.Dispose();
                     astExpression = null;
                 }
                 if (astAggregate != null)
                 {
                     astAggregate.Dispose();
                     astAggregate = null;
                 }
                 if (astAlias != null)
                 {
                     astAlias.Dispose();
                     astAlias = null;
                 }
                 if (astConditions != null)
                 {
                     // Condition slots are walked from the end and null holes are skipped, since a
                     // slot may be empty.
                     for (int i = astConditions.Count - 1; i >= 0; i--)
                     {
                         if (astConditions[i] != null)
                         {
                             ((SQLExpressionItem)astConditions[i]).Dispose();
                         }
                     }
                     astConditions.Clear();
                 }
                 if (_astOrderByItem != null)
                 {
                     _astOrderByItem.Dispose();
                     _astOrderByItem = null;
                 }
             }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Never returns null; no alias node or an alias node without an identifier both read as
        /// "".
        /// </summary>
        private string GetAliasString()
        {
            if ((astAlias != null) && (astAlias.Alias != null))
            {
                return astAlias.Alias.Token;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Trims the input and turns empty or whitespace input into null. Null differs from the ""
        /// that AliasString returns, so clearing text still reaches the removal branch. A non-empty
        /// alias is kept only if IsSupportsAlias holds; otherwise any existing alias is dropped.
        /// Example: "  Total " is stored as the identifier Total.
        /// </summary>
        private void SetAliasString(string aliasString)
        {
            string trimmedAlias = null;

            // Alias edits from the grid are ignored while the owning list is loading.
            if (_criteriaList.IsListLoading)
                return;

            if (!String.IsNullOrEmpty(aliasString))
            {
                trimmedAlias = aliasString.Trim();
            }
            if (trimmedAlias != AliasString)
            {
                if ((IsSupportsAlias()) && (!String.IsNullOrEmpty(trimmedAlias)))
                {
                    BeginUpdate();
                    try
                    {
                        // The alias node is created once, with the AS keyword on; later edits
                        // replace only its identifier.
                        if (astAlias == null)
                        {
                            astAlias = new SQLAliasExpressionAlias(SQLContext);
                            ((SQLAliasExpressionAlias)astAlias).AsKeyword = true;
                        }
                        // The old identifier is disposed before ParseIdentifierQuoteIfNeed
                        // supplies the new, quoted-if-needed one.
                        if (astAlias.Alias != null)
                        {
                            astAlias.Alias.Dispose();
                        }
                        astAlias.Alias = SQLContext.ParseIdentifierQuoteIfNeed(trimmedAlias);
                        NotifySQLUpdated();
                    }
                    finally
                    {
                        EndUpdate();
                    }
                }
                else
                    if (astAlias != null)
                    {
                        BeginUpdate();
                        try
                        {
                            astAlias = null;
                            NotifySQLUpdated();
                        }
                        finally
                        {
                            EndUpdate();
                        }
                    }
            }
        }

        /// <summary>
        /// The IsCanSelect check is made inside the try, so EndUpdate still runs when the exception
        /// propagates; switching output off never throws.
        /// </summary>
        private void SetSelect(bool value)
        {
            if (value != Select)
            {
                BeginUpdate();
                try
                {
                    if ((value) && (!IsCanSelect()))
                    {
                        throw new QueryBuilderException(Helpers.Localizer.GetString("strCantSelectExpression", Helpers.strCantSelectExpression));
                    }
                    _select = value;
                    NotifySQLUpdated();
                }
                finally
                {
                    EndUpdate();
                }
            }
        }

        private String GetExpressionString()
        {
            if (astExpression != null)
            {

                // Rendered with the non-server builder, so it is the form shown in the grid and
                // compared in SetExpressionString.
                return astExpression.SimpleSQL(SQLContext.SQLBuilderExpression);
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Empty or whitespace input is ignored, so the expression is never cleared here, and text
        /// equal to the current ExpressionString changes nothing. The steps run in order: dispose
        /// the old expression, parse, apply any alias written in the text, fix up column
        /// references, re-validate the aggregate, recompute column and datasource, load subqueries
        /// and notify. Example: "a + b AS s" becomes the expression a + b with AliasString s.
        /// </summary>
        private void SetExpressionString(String expressionString)
        {
            string trimmedExpression = "";

            // Expression edits from the grid are ignored while the owning list is loading.
            if (CriteriaList.IsListLoading)
                return;

            if (!String.IsNullOrEmpty(expressionString))
            {
                trimmedExpression = expressionString.Trim();
            }

            if ((!String.IsNullOrEmpty(trimmedExpression)) && (trimmedExpression != ExpressionString))
            {
                if (QueryBuilder != null)
                {
                    // BeginUpdate is called before the try and the old expression is disposed
                    // immediately, so a failed parse below still leaves the row without its
                    // previous expression.
                    BeginUpdate();
                    if (astExpression != null)
                    {
                        astExpression.Dispose();
                        astExpression = null;
                    }
                    try
                    {
                        SQLAliasExpression newAlias;
                        // The astExpression field itself is passed as the out argument, so
                        // ParseNewExpression writes straight into the field.
                        if (this.ParseNewExpression(trimmedExpression, out this.astExpression, out newAlias))
                        {
                            // A successful parse that produced no node resets the whole row.
                            if (this.astExpression == null)
                            {
                                this.Clear();
                            }
                            else if (newAlias != null)
                            {
                                // The alias typed in the text goes through AliasString, so it is
                                // trimmed, quoted if needed and checked with IsSupportsAlias like
                                // a typed alias.
                                this.AliasString = newAlias.Alias.Token;
                                newAlias = null;
                            }
                            this.FixupExpression(this.astExpression);
                        }
                        else
                        {
                            // Nothing parsed, so the typed text is kept as a constant wrapped in
                            // double quotes and the row still shows what the user entered.
                            this.astExpression = new SQLExpressionConstant(this.SQLContext);
                            ((SQLExpressionConstant)this.astExpression).AddString("\"" + trimmedExpression + "\"");
                        }

                        // Re-validates an existing aggregate against the names the new expression
                        // allows. If the name is in none of the three lists, the aggregate is
                        // dropped. If it is found only among star or one-parameter names, the
                        // prefix is reset to All, because only prefixed functions keep Distinct or
                        // Unique. Example: for a table.* item only the star list is filled, so an
                        // aggregate found there has k == -1 and its prefix becomes All.
                        if (this.Aggregate != null)
                        {
                            var aggregateNames = new SQLQualifiedNameList(this.SQLContext);
                            var prefixed1ParamAggregateNames = new SQLQualifiedNameList(this.SQLContext);
                            var oneParamAggregateNames = new SQLQualifiedNameList(this.SQLContext);
                            this.GetAggregateNameList(aggregateNames, oneParamAggregateNames, prefixed1ParamAggregateNames);
                            int i = aggregateNames.FindByName(AggregateName);
                            int j = oneParamAggregateNames.FindByName(AggregateName);
                            int k = prefixed1ParamAggregateNames.FindByName(AggregateName);
                            // aggregate not found in list
                            if (((i == -1) && (j == -1) && (k == -1)))
                            {
                                Aggregate = null;
                            }
                            else
                                if ((k == -1) && ((i != -1) || (j != -1)))
                                {
                                    AggregatePrefix = SQLAggregateParamPrefix.All;
                                }
                        }
                        // Must follow the aggregate check, because a dropped aggregate turns the
                        // column and datasource caching back on.
                        CalcColumnAndDatasource();
                        LoadSubQueries(astExpression);
                        NotifySQLUpdated();
                    }
                    finally
                    {
                        EndUpdate();
                    }
                }
                else
                {
                    // Without a QueryBuilder nothing can be parsed, so a non-empty change raises
                    // QueryBuilderException.
                    throw new QueryBuilderException(Helpers.Localizer.GetString("strNoSyntaxProvider", Helpers.strNoSyntaxProvider));
                }
            }
        }

        /// <summary>
        /// The name comes from Helpers.SortTypeNames. A null-ordering suffix is added only when
        /// there is a non-empty sort name, so an unsorted row always shows "" even if a null
        /// ordering is stored.
        /// </summary>
        private String GetSortTypeString()
        {
            String fullSortTypeString;

            fullSortTypeString = SortTypeToString(SortType);
            if ((!String.IsNullOrEmpty(fullSortTypeString)) && (SortNullOrdering != SQLOrderByNullOrdering.Default))
            {
                if (SortNullOrdering == SQLOrderByNullOrdering.NullsFirst)
                    fullSortTypeString = fullSortTypeString + " Nulls First";
                else
                    fullSortTypeString = fullSortTypeString + " Nulls Last";
            }
            return fullSortTypeString;
        }

        /// <summary>
        /// Matches by prefix in both directions after upper-casing: the input may be an
        /// abbreviation of a sort name, or a sort name followed by more text such as a
        /// null-ordering phrase. The first enum value in declaration order whose non-empty name
        /// matches wins. Input that matches no name leaves SortType unchanged. Empty input turns
        /// sorting and null ordering off.
        /// </summary>
        private void SetSortTypeString(String value)
        {
            string trimmedValue = "";
            // Sort-type edits from the grid are ignored while the owning list is loading.
            if (CriteriaList.IsListLoading)
                return;

            if (!String.IsNullOrEmpty(value))
            {
                trimmedValue = value.Trim();
            }
            if (String.IsNullOrEmpty(trimmedValue))
            {
                SortType = ItemSortType.None;
                SortNullOrdering = SQLOrderByNullOrdering.Default;
                return;
            }
            String valueUpper = trimmedValue.ToUpper();
            foreach (ItemSortType sortType in Enum.GetValues(typeof(ItemSortType)))
            {
                String sortTypeString = SortTypeToString(sortType).ToUpper();
                if (sortTypeString.Length > 0)
                {
                    // Compares the shorter of the two strings against the start of the longer one.
                    // Example: input "DE" (length 2) against a name "DESC" (length 4) compares
                    // "DE" with "DE" and matches. Input "DESC NULLS FIRST" (length 16) cuts to
                    // "DESC" and matches too.
                    if ((String.Compare(sortTypeString.Substring(0, Math.Min(valueUpper.Length, sortTypeString.Length)), valueUpper) == 0) || (String.Compare(valueUpper.Substring(0, Math.Min(valueUpper.Length, sortTypeString.Length)), sortTypeString) == 0))
                    {
                        SortType = sortType;
                        break;
                    }
                }
            }

            // Null ordering is read only when the syntax provider supports it; otherwise the
            // stored value stays as it was. FIRST is searched anywhere in the text before LAST,
            // and text with neither resets it to Default.
            if ((SQLContext.SyntaxProvider != null) && (SQLContext.SyntaxProvider.IsSupportNullOrdering()))
            {
                if (valueUpper.IndexOf("FIRST") != -1)
                {
                    SortNullOrdering = SQLOrderByNullOrdering.NullsFirst;
                }
                else
                    if (valueUpper.IndexOf("LAST") != -1)
                    {
                        SortNullOrdering = SQLOrderByNullOrdering.NullsLast;
                    }
                    else
                    {
                        SortNullOrdering = SQLOrderByNullOrdering.Default;
                    }
            }
        }

        /// <summary>
        /// Shows the one-based position, so a row at index 0 of OrderByItems reads "1".
        /// </summary>
        private String GetSortOrderString()
        {
            if (SortType == ItemSortType.None)
            {
                return "";
            }
            else
            {
                return (SortOrder + 1).ToString();
            }
        }

        /// <summary>
        /// Empty text turns sorting off. Any other text first switches on ascending sort if needed,
        /// which appends the row to OrderByItems, and then moves the row to the requested one-based
        /// position, clamped to 1..Count. Example: with 3 sorted rows and this row at index 2, "9"
        /// clamps to 3, becomes index 2 and nothing moves; "0" becomes -1, is clamped to 0 and
        /// moves the row to the front. Non-integer text leaves the position unchanged.
        /// </summary>
        private void SetSortOrderString(String value)
        {
            // Sort-order edits from the grid are ignored while the owning list is loading.
            if (CriteriaList.IsListLoading)
                return;

            BeginUpdate();
            try
            {
                if (!String.IsNullOrEmpty(value))
                {
                    value = value.Trim();
                }
                if (String.IsNullOrEmpty(value))
                {
                    SortType = ItemSortType.None;
                    // This return is inside the try, so the finally still calls EndUpdate.
                    return;
                }
                if (SortType == ItemSortType.None)
                {
                    SortType = ItemSortType.Asc;
                }

                int oldValue = SortOrder;
                // Text already equal to the current one-based position is skipped without parsing.
                if (((oldValue + 1).ToString() != value))
                {
                    int newValue = 0;
                    if (Helpers.TryStrToInt(value, ref newValue))
                    {
                        if (newValue > _criteriaList.OrderByItems.Count)
                        {
                            newValue = _criteriaList.OrderByItems.Count;
                        }
                        newValue--;
                        if (newValue < 0)
                        {
                            newValue = 0;
                        }
                        if (newValue != oldValue)
                        {
                            Helpers.IListMove(CriteriaList.OrderByItems, oldValue, newValue);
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
        /// A non-None value appends the row to OrderByItems once and replaces the ORDER BY template
        /// with a fresh node, so switching between Asc and Desc also resets the template. None
        /// removes the row from OrderByItems and drops the template.
        /// </summary>
        private void SetSortType(ItemSortType value)
        {
            if (SortType != value)
            {
                BeginUpdate();
                try
                {
                    _sortType = value;
                    if (_sortType != ItemSortType.None)
                    {
                        if (CriteriaList.OrderByItems.IndexOf(this) == -1)
                        {
                            CriteriaList.OrderByItems.Add(this);
                        }
                        if (_astOrderByItem != null)
                        {
                            _astOrderByItem.Dispose();
                        }
                        _astOrderByItem = new SQLOrderByItem(SQLContext);
                    }
                    else
                    {
                        CriteriaList.OrderByItems.Remove(this);
                        _astOrderByItem.Dispose();
                        _astOrderByItem = null;
                    }
                    NotifySQLUpdated();
                }
                finally
                {
                    EndUpdate();
                }
            }
        }

        /// <summary>
        /// -1 when the row is not in OrderByItems.
        /// </summary>
        private int GetSortOrder()
        {
            return CriteriaList.OrderByItems.IndexOf(this);
        }

        /// <summary>
        /// Zero-based move within OrderByItems for rows that are sorted and listed. value goes
        /// straight to Helpers.IListMove without clamping, followed by NotifySQLUpdated.
        /// </summary>
        private void SetSortOrder(int value)
        {
            if (_sortType != ItemSortType.None)
            {
                int oldValue = CriteriaList.OrderByItems.IndexOf(this);
                if (oldValue != -1)
                {
                    Helpers.IListMove(this._criteriaList.OrderByItems, oldValue, value);
                    NotifySQLUpdated();
                }
            }
        }


        /// <summary>
        /// Counts raw slots, so a list holding only null holes still reads as having conditions;
        /// IsExpressionOnly trims those first.
        /// </summary>
        public bool ExpressionOnly()
        {
            return ConditionCount == 0;
        }


        /// <summary>
        /// An alias is allowed for a value expression, or for a logical one when the syntax
        /// provider accepts universal expressions. A select item such as table.* takes an alias
        /// only once an aggregate wraps it. IsCanSort uses the same rule.
        /// </summary>
        public bool IsSupportsAlias()
        {
            return ((astExpression != null) && (((astExpression is SQLExpressionItem) && (SQLContext.SyntaxProvider.IsUniversalExpressions() || !((SQLExpressionItem)astExpression).IsLogical())) || ((astExpression is SQLSelectItem) && (Aggregate != null))));
        }

        /// <summary>
        /// Trims trailing null slots first. Example: slots [null, null] shrink to [] and the result
        /// is true, where ExpressionOnly would report false.
        /// </summary>
        protected bool IsExpressionOnly()
        {
            ShrinkConditionList();
            return astConditions.Count == 0;
        }

        /// <summary>
        /// Same test as IsSupportsAlias, except that select items such as table.* may be output
        /// without an aggregate.
        /// </summary>
        public bool IsCanSelect()
        {
            return ((astExpression != null) && (((astExpression is SQLExpressionItem) && (SQLContext.SyntaxProvider.IsUniversalExpressions() || !((SQLExpressionItem)astExpression).IsLogical())) || (astExpression is SQLSelectItem)));
        }

        public bool IsCanSort()
        {
            return ((astExpression != null) && (((astExpression is SQLExpressionItem) && (SQLContext.SyntaxProvider.IsUniversalExpressions() || !((SQLExpressionItem)astExpression).IsLogical())) || ((astExpression is SQLSelectItem) && (Aggregate != null))));
        }

        /// <summary>
        /// Brackets are stripped first, so (t.col) still counts as the column t.col. A table.* item
        /// yields only its datasource. With an aggregate set, both caches are cleared, which also
        /// makes ExpressionField and ExpressionDatasource null for aggregated rows.
        /// </summary>
        protected void CalcColumnAndDatasource()
        {
            if ((astExpression != null) && (Aggregate == null))
            {
                if (astExpression is SQLExpressionItem)
                {
                    SQLExpressionItem exp = (SQLExpressionItem)astExpression;
                    exp = Helpers.ExpressionRemoveBrackets(exp);
                    if (exp is SQLExpressionColumn)
                    {
                        _expressionDatasourceAST = (((SQLExpressionColumn)exp).Column.Datasource);
                        _expressionColumnAST = ((SQLExpressionColumn)exp).Column;
                    }
                    else
                    {
                        _expressionColumnAST = null;
                        _expressionDatasourceAST = null;
                    }
                }
                else
                    if (astExpression is SQLSelectItemAllTableColumns)
                    {
                        _expressionDatasourceAST = ((SQLSelectItemAllTableColumns)astExpression).DatabaseObject.Datasource;
                        _expressionColumnAST = null;
                    }
                    else
                    {
                        _expressionColumnAST = null;
                        _expressionDatasourceAST = null;
                    }
            }
            else
            {
                _expressionColumnAST = null;
                _expressionDatasourceAST = null;
            }
        }

        /// <summary>
        /// Compares the server-form SQL of GetExpression, which includes any aggregate, with the
        /// server-form SQL of ast. A select-item expression or a null on either side never compares
        /// equal.
        /// </summary>
        public bool IsEqualExpression(SQLExpressionItem ast)
        {
            if ((astExpression == null) || (ast == null))
            {
                return false;
            }
            else
                return ((astExpression is SQLExpressionItem) && (GetExpression().SimpleSQL(SQLContext.SQLBuilderExpressionForServer) == ast.SimpleSQL(SQLContext.SQLBuilderExpressionForServer)));
        }

        /// <summary>
        /// Used while loading a parsed query. It strips the row expression from the condition's
        /// left side, grows the slot list with nulls up to index, and joins conditions that land in
        /// an occupied slot. Example: slot 1 holding "&gt; 5" plus a new "&lt; 10" becomes
        /// AND("&gt; 5", "&lt; 10"), and a third condition is appended to that same collection. Any
        /// existing logical collection in the slot is appended to, OR included.
        /// </summary>
        public void AddCondition(int index, SQLExpressionItem expression)
        {
            if (astExpression is SQLExpressionItem)
            {
                expression.RemoveLExpression((SQLExpressionItem)astExpression);
            }

            if (astConditions.Count <= index)
            {
                // Example: index 3 on an empty list grows it to 4 entries, with slots 0..2 left
                // null.
                Helpers.IListSetSize(astConditions, index + 1, false);
            }
            if (astConditions[index] == null)
            {
                astConditions[index] = expression;
            }
            else
            {
                SQLExpressionLogicalCollection e;
                if (astConditions[index] is SQLExpressionLogicalCollection)
                {
                    e = (SQLExpressionLogicalCollection)astConditions[index];
                    e.Add(expression);
                }
                else
                {
                    SQLExpressionItem conditionItem = (SQLExpressionItem)astConditions[index];
                    // Removing and inserting at the same index keeps the slot position while the
                    // existing condition moves into the new AND node.
                    astConditions.RemoveAt(index);
                    e = new SQLExpressionAnd(SQLContext);
                    e.Add(conditionItem);
                    astConditions.Insert(index, e);
                    e.Add(expression);
                }
            }

            // Subqueries inside the condition are loaded even when it was merged into an existing
            // collection.
            LoadSubQueries(expression);

        }

        /// <summary>
        /// Returns true, and changes nothing, when the row expression itself depends on the
        /// datasource being destroyed, either through the cached datasource or through any
        /// datasource referenced anywhere in its tree. Otherwise it deletes only the conditions
        /// that reference the datasource and returns false, so the row survives with its remaining
        /// conditions.
        /// </summary>
        protected override bool NotifyDatasourceDestroyingInternal(DataSource datasource)
        {
            AstNode conditionItem;
            bool result = ExpressionDatasourceAST == datasource.FromSource;
            if (result)
            {
                return result;
            }
            ArrayList datasources = new ArrayList();
            if (astExpression != null)
            {
                astExpression.GetReferencedDatasourcesRecursive(datasources);
                result = !(datasources.IndexOf(datasource.FromSource) == -1);
                if (result)
                {
                    return result;
                }
            }
            BeginUpdate();
            try
            {
                // Walks backwards because clearing a slot with SetASTCondition(i, null) trims
                // trailing nulls and shrinks ConditionCount.
                for (int i = ConditionCount - 1; i >= 0; i--)
                {
                    conditionItem = GetASTCondition(i);
                    if (conditionItem != null)
                    {
                        // The same ArrayList is reused for every condition, so it is emptied
                        // before each collection pass.
                        datasources.Clear();
                        conditionItem.GetReferencedDatasourcesRecursive(datasources);
                        if (datasources.IndexOf(datasource.FromSource) != -1)
                        {
                            SetASTCondition(i, null);
                        }
                    }
                }
                NotifySQLUpdated();
            }
            finally
            {
                EndUpdate();
            }
            return result;
        }

        /// <summary>
        /// Removes null slots only from the end and stops at the first non-null one. Example: [a,
        /// null, b, null, null] becomes [a, null, b].
        /// </summary>
        public void ShrinkConditionList()
        {
            for (int i = astConditions.Count - 1; i >= 0; i--)
            {
                if (astConditions[i] != null)
                {
                    break;
                }
                else
                {
                    astConditions.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Before/AfterCriteriaListChanges bracket the change so the grid control can prepare for
        /// and then take up the new rows.
        /// </summary>
        public void MenuHandlerRemove(Object sender, EventArgs e)
        {
            CriteriaList.CriteriaListControl.BeforeCriteriaListChanges();
            this.RemoveEvent(sender, e);
            CriteriaList.CriteriaListControl.AfterCriteriaListChanges();
        }

        public void MenuHandlerInsertEmpty(Object Sender, EventArgs e)
        {
            CriteriaList.CriteriaListControl.BeforeCriteriaListChanges();
            // The empty row is inserted at this row's own index in Items.
            int pos = CriteriaList.Items.IndexOf(this);
            CriteriaList.InsertEmptyRow(pos);
            CriteriaList.CriteriaListControl.AfterCriteriaListChanges();
        }

        /// <summary>
        /// Does nothing on the first row. When the moved row had the grid's current cell, the
        /// cursor follows it to its new row in the same column.
        /// </summary>
        public void MenuHandlerMoveUp(Object Sender, EventArgs e)
        {
            int itemIndex = _criteriaList.IndexOf(this);
            if (itemIndex > 0)
            {
                CriteriaList.CriteriaListControl.BeforeCriteriaListChanges();
                CriteriaList.Move(itemIndex, itemIndex - 1);
                if (CriteriaList.CriteriaListControl.CurrentRow == itemIndex)
                {
                    CriteriaList.CriteriaListControl.SetCurrentCell(CriteriaList.CriteriaListControl.CurrentColumn, itemIndex - 1);
                }
                CriteriaList.CriteriaListControl.AfterCriteriaListChanges();
            }
        }

        /// <summary>
        /// Does nothing on the last row; the cursor follows the moved row as in MenuHandlerMoveUp.
        /// </summary>
        public void MenuHandlerMoveDown(Object Sender, EventArgs e)
        {
            int itemIndex = CriteriaList.IndexOf(this);
            if (itemIndex < CriteriaList.Count - 1)
            {
                CriteriaList.CriteriaListControl.BeforeCriteriaListChanges();
                CriteriaList.Move(itemIndex, itemIndex + 1);
                if (CriteriaList.CriteriaListControl.CurrentRow == itemIndex)
                {
                    CriteriaList.CriteriaListControl.SetCurrentCell(CriteriaList.CriteriaListControl.CurrentColumn, itemIndex + 1);
                }
                CriteriaList.CriteriaListControl.AfterCriteriaListChanges();
            }
        }

        /// <summary>
        /// Lists the expression, alias and non-null conditions. The aggregate and the ORDER BY
        /// template are not reported as children.
        /// </summary>
        protected override void GetASTChildren(ArrayList l)
        {
            if (astExpression != null)
            {
                l.Add(astExpression);
            }
            if (astAlias != null)
            {
                l.Add(astAlias);
            }
            for (int i = 0; i < astConditions.Count; i++)
            {
                if (astConditions[i] != null)
                {
                    l.Add(astConditions[i]);
                }
            }
        }

        /// <summary>
        /// Returns null both past the end of the list and for a null hole inside it.
        /// </summary>
        public SQLExpressionItem GetASTCondition(int index)
        {
            if (index >= astConditions.Count)
            {
                return null;
            }
            else
            {
                return (SQLExpressionItem)astConditions[index];
            }
        }

        protected override AstNode CreateResultAST()
        {
            // A newly built select item, so the result can be handed on without affecting the
            // row's own nodes.
            return this.GetSelectItem();
        }

        /// <summary>
        /// Resets the row to an empty WHERE row: it disposes the expression, alias and ORDER BY
        /// template, empties the conditions, switches sort and grouping off and takes the row out
        /// of OrderByItems. The aggregate and the _select flag are not touched here.
        /// </summary>
        public void Clear()
        {
            BeginUpdate();
            try
            {
                if (astExpression != null)
                {
                    astExpression.Dispose();
                    astExpression = null;
                }
                if (astAlias != null)
                {
                    astAlias.Dispose();
                    astAlias = null;
                }
                astConditions.Clear();
                if (_astOrderByItem != null)
                {
                    _astOrderByItem.Dispose();
                    _astOrderByItem = null;
                }
                _expressionColumnAST = null;
                _expressionDatasourceAST = null;
                fConditionType = ConditionType.Where;
                _sortType = ItemSortType.None;
                _grouping = false;
                CriteriaList.OrderByItems.Remove(this);
                NotifySQLUpdated();
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// For an SQLSelectItemExpression the row takes over the source's expression and alias
        /// nodes and nulls them in the source, so the source can later be disposed without freeing
        /// what the row now holds. Other select items and bare expressions are cloned. Only bare
        /// expressions get their column prefixes restored and, when doFixup is set, the fixup pass.
        /// </summary>
        public void LoadFromAST(AstNode astNode, bool doFixup)
        {
            if (astNode is SQLSelectItem)
            {
                SQLSelectItem selectItem = (SQLSelectItem)astNode;
                if (selectItem is SQLSelectItemExpression)
                {
                    astExpression = ((SQLSelectItemExpression)selectItem).Expression;
                    ((SQLSelectItemExpression)selectItem).Expression = null;
                    astAlias = ((SQLSelectItemExpression)selectItem).Alias;
                    ((SQLSelectItemExpression)selectItem).Alias = null;
                }
                else
                {
                    // Select items other than an expression, such as table.* or *, are cloned
                    // whole and are never fixed up here.
                    astExpression = selectItem.Clone(SQLContext);
                }
            }
            else
                if (astNode is SQLExpressionItem)
                {
                    astExpression = astNode.Clone(SQLContext);
                    astExpression.RestoreColumnPrefixRecursive(true);
                    if (doFixup)
                    {
                        FixupExpression(astExpression);
                    }
                }
            // Subqueries are loaded and caches recomputed on every path, even when astNode matched
            // neither type and astExpression is unchanged.
            CalcColumnAndDatasource();
            LoadSubQueries(astExpression);
            this.NotifySQLUpdated();
        }

        /// <summary>
        /// Each call returns a new node owned by the caller. Direction is set only for Desc;
        /// otherwise the template's or the new node's own default is kept. The expression includes
        /// any aggregate, for example an aggregate over t.price, so the ORDER BY sorts by the
        /// aggregate.
        /// </summary>
        public SQLOrderByItem GetOrderByItem()
        {
            SQLOrderByItem result;

            if (_astOrderByItem != null)
            {
                result = (SQLOrderByItem)_astOrderByItem.Clone(SQLContext);
            }
            else
            {
                result = new SQLOrderByItem(SQLContext);
            }
            result.Expression = GetExpression();
            if (SortType == ItemSortType.Desc)
            {
                result.Sort = SQLOrderByOrders.Desc;
            }
            result.NullOrdering = SortNullOrdering;

            return result;
        }

        /// <summary>
        /// A fresh clone that includes any aggregate, or null for select items without an
        /// aggregate.
        /// </summary>
        public SQLExpressionItem GetGroupByItem()
        {
            return GetExpression();
        }

        /// <summary>
        /// A null fieldName puts ds.* into the row. Otherwise the row gets a column bound to ds,
        /// looked up in ds's field list by the syntax provider. When found, the name is replaced
        /// with the metadata field's own name and the field is linked. With
        /// CreateColumnAliasesFromAltNames, a non-empty AltName also becomes an AS alias made
        /// unique through CriteriaList.CreateUniqueAlias.
        /// </summary>
        public void SetFieldExpression(DataSource ds, SQLQualifiedName fieldName)
        {
            BeginUpdate();
            try
            {
                if (fieldName == null)
                {
                    SQLSelectItemAllTableColumns item = new SQLSelectItemAllTableColumns(this.SQLContext);
                    item.DatabaseObject = new SQLDatabaseObject(this.SQLContext);
                    item.DatabaseObject.Datasource = ds.FromSource;
                    this.LoadFromAST(item, true);
                }
                else
                {
                    var selectItemExpression = new SQLSelectItemExpression(SQLContext);
                    selectItemExpression.Expression = new SQLExpressionColumn(SQLContext);
                    ((SQLExpressionColumn)selectItemExpression.Expression).Column = new SQLObjectColumn(SQLContext);
                    ((SQLExpressionColumn)selectItemExpression.Expression).Column.Assign(fieldName);
                    ((SQLExpressionColumn)selectItemExpression.Expression).Column.Datasource = ds.FromSource;
                    int i = SQLContext.SyntaxProvider.FindFieldInFieldList(((SQLExpressionColumn)selectItemExpression.Expression).Column, ds.FromSource.FieldList);
                    if (i != -1)
                    {
                        MetadataField foundField = ((SQLExpressionColumn)selectItemExpression.Expression).Column.Datasource.FieldList[i];
                        ((SQLExpressionColumn)selectItemExpression.Expression).Column.Assign(foundField.Name);
                        ((SQLExpressionColumn)selectItemExpression.Expression).Column.MetadataField = foundField;
                        if ((this.QueryBuilder.CriteriaListOptions.CreateColumnAliasesFromAltNames) && (!String.IsNullOrEmpty(foundField.AltName)))
                        {
                            selectItemExpression.Alias = new SQLAliasExpressionAlias(SQLContext);
                            ((SQLAliasExpressionAlias)selectItemExpression.Alias).AsKeyword = true;
                            selectItemExpression.Alias.Alias = new AstTokenIdentifier(SQLContext, CriteriaList.CreateUniqueAlias(foundField.AltName));
                        }
                    }

                    // LoadFromAST takes the expression and alias nodes out of selectItemExpression
                    // rather than cloning them.
                    this.LoadFromAST(selectItemExpression, true);
                    // If any row is grouped or uses HAVING, the new column joins the grouping as a
                    // non-aggregated HAVING row. The loop also looks at this row's own current
                    // state.
                    for (i = 0; i < CriteriaList.Count; i++)
                    {
                        if ((this.CriteriaList[i].Grouping) || (this.CriteriaList[i].ConditionType == ConditionType.Having))
                        {
                            this.Grouping = true;
                            this.ConditionType = ConditionType.Having;
                            break;
                        }
                    }
                }

                NotifySQLUpdated();
            }
            finally
            {
                EndUpdate();
            }
        }


        /// <summary>
        /// Move Up is enabled for every row after the first. Move Down needs index &lt; Count - 2,
        /// while Remove and Insert need index &lt; Count - 1. Example: with 5 rows, Move Down is
        /// enabled for rows 0-2 and Remove/Insert for rows 0-3, so the last row gets none of them.
        /// The tab in each caption puts the shortcut text in the menu's right-hand column.
        /// </summary>
        public override ContextMenu GetPopupMenu()
        {
            QueryBuilder.PopupMenuClear();
            QueryBuilder.PopupMenuAddItem(null, Helpers.Localizer.GetString("strMoveUp", Helpers.strMoveUp) + "\tAlt-Up", new EventHandler(MenuHandlerMoveUp), false, false, (_criteriaList.Items.IndexOf(this) > 0), null);
            QueryBuilder.PopupMenuAddItem(null, Helpers.Localizer.GetString("strMoveDown", Helpers.strMoveDown) + "\tAlt-Down", new EventHandler(MenuHandlerMoveDown), false, false, (_criteriaList.Items.IndexOf(this) < _criteriaList.Count - 2), null);
            QueryBuilder.PopupMenuAddItem(null, "-", null, false, false, true, null);
            QueryBuilder.PopupMenuAddItem(null, Helpers.Localizer.GetString("strRemoveItem", Helpers.strRemoveItem) + "\tAlt-Delete", new EventHandler(MenuHandlerRemove), false, false, (_criteriaList.Items.IndexOf(this) < _criteriaList.Count - 1), null);
            QueryBuilder.PopupMenuAddItem(null, Helpers.Localizer.GetString("strInsertEmtyItem", Helpers.strInsertEmtyItem) + "\tAlt-Insert", new EventHandler(MenuHandlerInsertEmpty), false, false, (_criteriaList.Items.IndexOf(this) < _criteriaList.Count - 1), null);
            QueryBuilder.PopupMenuCompleted();
            return QueryBuilder.PopupMenu;
        }

        private String SortTypeToString(ItemSortType sortType)
        {
            // Indexes the name table by the enum's integer value, so the table order must follow
            // ItemSortType.
            return Helpers.SortTypeNames[(int)sortType];
        }

        /// <summary>
        /// Tries several readings in order. First, a plain identifier matched by name against the
        /// fields of the FROM clause datasources, searched from last to first, becomes a column of
        /// the first datasource that has it. Next comes a select item, whose alias is handed back
        /// separately. Last comes a logical expression. Empty input returns true with both outputs
        /// null; false comes back only when every attempt fails.
        /// </summary>
        private bool ParseNewExpression(string expression, out AstNode newExpression, out SQLAliasExpression newAlias)
        {
            newAlias = null;
            newExpression = null;
            if (string.IsNullOrEmpty(expression))
            {
                return true;
            }
            if (this.SQLContext.IsValidIdent(expression))
            {
                var datasources = new ArrayList();
                DatasourceGroup fromClause = this.CriteriaList.UnionSubQuery.FromClause;
                if (fromClause != null)
                {
                    fromClause.GetDatasources(datasources);
                }
                for (int i = datasources.Count - 1; i >= 0; i--)
                {
                    DataSource datasource = (DataSource)datasources[i];
                    if (datasource.FromSource.FieldList.FindFieldByName(expression) != -1)
                    {
                        // SetExpressionString passes its astExpression field as newExpression, so
                        // the node assigned here is the one reached through this.astExpression on
                        // the next lines.
                        newExpression = new SQLExpressionColumn(this.SQLContext);
                        ((SQLExpressionColumn)this.astExpression).Column = new SQLObjectColumn(this.SQLContext);
                        ((SQLExpressionColumn)this.astExpression).Column.Datasource = datasource.FromSource;
                        ((SQLExpressionColumn)this.astExpression).Column.AddName(expression);
                        return true;
                    }
                }
            }
            SQLSelectItem selectItem = this.SQLContext.ParseSelectItem(expression);
            if (selectItem != null)
            {
                if (selectItem is SQLSelectItemExpression)
                {
                    // The alias is detached from the parsed item so the caller can apply it
                    // through AliasString, and it is not disposed along with the item.
                    if (((SQLSelectItemExpression)selectItem).Alias != null)
                    {
                        newAlias = ((SQLSelectItemExpression)selectItem).Alias;
                        ((SQLSelectItemExpression)selectItem).Alias = null;
                    }
                    // The expression is detached the same way, so it now belongs to the caller.
                    newExpression = ((SQLSelectItemExpression)selectItem).Expression;
                    ((SQLSelectItemExpression)selectItem).Expression = null;
                    return true;
                }
                newExpression = selectItem;
                return true;
            }
            else
            {
                // Reached only when the text is not a select item, for example a comparison typed
                // into the expression cell.
                newExpression = this.SQLContext.ParseLogicalExpression(expression, true);
                if (newExpression != null)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A null expression is ignored. Otherwise the tree is simplified first, then prepared and
        /// fixed up with the table-alias and column-name context that GatherPrepareAndFixupContext
        /// collects.
        /// </summary>
        private void FixupExpression(AstNode expression)
        {
            if (expression != null)
            {
                expression.SimplifyTreeRecursive();
                ArrayList tableAliasPath = new ArrayList();
                ArrayList convertColumnNameArray = new ArrayList();
                GatherPrepareAndFixupContext(tableAliasPath, convertColumnNameArray, true);
                expression.PrepareAndFixupRecursive(tableAliasPath, convertColumnNameArray);
            }
        }

        /// <summary>
        /// Only value or logical expressions can be grouped; select items such as table.* cannot.
        /// </summary>
        public bool IsCanGrouping()
        {
            return ((astExpression != null) && (astExpression is SQLExpressionItem));
        }

        /// <summary>
        /// Any SQLExpressionItem, logical ones included, can take conditions; a select item can
        /// take them only under an aggregate.
        /// </summary>
        public bool IsSupportConditions()
        {
            return ((astExpression != null) && (((astExpression is SQLExpressionItem)) || ((astExpression is SQLSelectItem) && (Aggregate != null))));
        }

        /// <summary>
        /// Grows the list only for a non-null expression, so clearing a slot past the end does
        /// nothing. The previous node in the slot is disposed before it is replaced, and clearing
        /// then trims trailing nulls. Example: from [a, b], SetASTCondition(1, null) gives [a], and
        /// SetASTCondition(4, c) gives [a, b, null, null, c]. No notification is raised here;
        /// callers notify.
        /// </summary>
        protected void SetASTCondition(int index, SQLExpressionItem expression)
        {
            BeginUpdate();
            try
            {
                if ((expression != null) && (index >= astConditions.Count))
                {
                    Helpers.IListSetSize(astConditions, index + 1, false);
                }
                if (index < astConditions.Count)
                {
                    if (astConditions[index] != null)
                    {
                        ((SQLExpressionItem)astConditions[index]).Dispose();
                    }
                    astConditions[index] = expression;
                }

                if (expression == null)
                {
                    ShrinkConditionList();
                }
            }
            finally
            {
                EndUpdate();
            }
        }


        /// <summary>
        /// Runs after the base update and drops each feature the current expression no longer
        /// supports. Select and AliasString go through their setters, which skip unchanged values.
        /// Sort and grouping are reset directly on the fields. Example: replacing column a with a
        /// &gt; 1 on a provider without universal expressions clears select, alias and sort, but
        /// keeps grouping and conditions, because the expression is still an SQLExpressionItem.
        /// </summary>
        protected override void DoSQLUpdated()
        {
            base.DoSQLUpdated();
            if (!this.IsCanSelect())
            {
                this.Select = false;
            }
            if (!this.IsSupportsAlias())
            {
                this.AliasString = "";
            }
            if (!this.IsCanSort())
            {
                this.CriteriaList.OrderByItems.Remove(this);
                this._sortType = ItemSortType.None;
            }
            if (!this.IsCanGrouping())
            {
                this._grouping = false;
            }
            if (!this.IsSupportConditions())
            {
                this.astConditions.Clear();
            }
        }

        /// <summary>
        /// Each call returns a new tree owned by the caller. Without an aggregate it is a clone of
        /// the expression; with one, it is a clone of the aggregate holding a clone of the
        /// expression as its only parameter. Example: t.price with a SUM aggregate gives
        /// SUM(t.price). For a select item under an aggregate, the aggregate clone keeps its
        /// parameters as stored. A select item without an aggregate gives null.
        /// </summary>
        public SQLExpressionItem GetExpression()
        {
            SQLExpressionItem result;
            if (this.astExpression != null)
            {
                if (this.Aggregate != null)
                {
                    SQLExpressionAggregate aggregate;
                    result = (aggregate = (SQLExpressionAggregate)this.Aggregate.Clone(this.SQLContext));
                    if (this.astExpression is SQLExpressionItem)
                    {
                        aggregate.Params = new SQLExpressionList(this.SQLContext);
                        aggregate.Params.Add((SQLExpressionItem)this.astExpression.Clone(this.SQLContext));
                    }
                }
                else
                {
                    if (this.astExpression is SQLExpressionItem)
                    {
                        result = (SQLExpressionItem)this.astExpression.Clone(this.SQLContext);
                    }
                    else
                    {
                        result = null;
                    }
                }
            }
            else
            {
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Wraps GetExpression in a new select item and attaches a clone of the alias. A select
        /// item with no aggregate, such as table.*, is cloned as it stands and gets no alias.
        /// </summary>
        public SQLSelectItem GetSelectItem()
        {
            SQLSelectItem result;
            if (this.astExpression != null)
            {
                SQLExpressionItem expression = this.GetExpression();
                if (expression != null)
                {
                    SQLSelectItemExpression selectItemExpression;
                    result = (selectItemExpression = new SQLSelectItemExpression(this.SQLContext));
                    selectItemExpression.Expression = expression;
                    if (this.astAlias != null)
                    {
                        selectItemExpression.Alias = (SQLAliasExpression)this.astAlias.Clone(this.SQLContext);
                    }
                }
                else
                {
                    if (this.astExpression is SQLSelectItem)
                    {
                        result = (SQLSelectItem)((SQLSelectItem)this.astExpression).Clone(this.SQLContext);
                    }
                    else
                    {
                        result = null;
                    }
                }
            }
            else
            {
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Expects upper-cased text. It strips a trailing " DISTINCT", " ALL" or " UNIQUE" and
        /// returns the matching prefix, defaulting to All. Each length check requires at least one
        /// character before the suffix. Example: "COUNT DISTINCT" becomes "COUNT" with Distinct,
        /// while "DISTINCT" alone, having no leading space, stays as it is and yields All.
        /// </summary>
        private SQLAggregateParamPrefix CalcAggregatePrefixFromAggregateString(ref String aggregateString)
        {
            SQLAggregateParamPrefix resultPrefix;

            if ((aggregateString.Length > " DISTINCT".Length) && (aggregateString.Substring(aggregateString.Length - " DISTINCT".Length, " DISTINCT".Length) == " DISTINCT"))
            {
                resultPrefix = SQLAggregateParamPrefix.Distinct;
                aggregateString = aggregateString.Substring(0, aggregateString.Length - " DISTINCT".Length);
            }
            else
                if ((aggregateString.Length > " ALL".Length) && (aggregateString.Substring(aggregateString.Length - " ALL".Length, " ALL".Length) == " ALL"))
                {
                    resultPrefix = SQLAggregateParamPrefix.All;
                    aggregateString = aggregateString.Substring(0, aggregateString.Length - " ALL".Length);
                }
                else
                    if ((aggregateString.Length > " UNIQUE".Length) && (aggregateString.Substring(aggregateString.Length - " UNIQUE".Length, " UNIQUE".Length) == " UNIQUE"))
                    {
                        resultPrefix = SQLAggregateParamPrefix.Unique;
                        aggregateString = aggregateString.Substring(0, aggregateString.Length - " UNIQUE".Length);
                    }
                    else
                    {
                        resultPrefix = SQLAggregateParamPrefix.All;
                    }
            return resultPrefix;
        }

        /// <summary>
        /// Compares by reference only. The row keeps its own copy: a first aggregate is cloned, one
        /// of the same runtime type is assigned into the existing node, and one of a different type
        /// replaces the old node with a clone. A non-null aggregate forces Grouping off and HAVING,
        /// the one combination GetGroupingTypeString shows as an aggregate name.
        /// </summary>
        private void SetAggregate(SQLExpressionAggregate aggregate)
        {
            if (!Object.ReferenceEquals(aggregate, Aggregate))
            {
                BeginUpdate();
                try
                {
                    if (aggregate == null)
                    {
                        astAggregate = null;
                    }
                    else
                    {
                        // Dropping the old node first makes the next branch clone the new type
                        // rather than call Assign across different types.
                        if ((astAggregate != null) && (aggregate.GetType() != astAggregate.GetType()))
                        {
                            astAggregate = null;
                        }
                        if (Aggregate == null)
                        {
                            astAggregate = (SQLExpressionAggregate)aggregate.Clone(SQLContext);
                        }
                        else
                        {
                            astAggregate.Assign(aggregate);
                        }
                    }
                    if (Aggregate != null)
                    {
                        Grouping = false;
                        ConditionType = ConditionType.Having;
                    }

                    // Recomputed so the column and datasource caches clear when an aggregate is
                    // set and come back when it is removed.
                    CalcColumnAndDatasource();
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
            {
                return Aggregate.Name;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Looks the name up in the prefixed list first, then the one-parameter list, then the star
        /// list, and the first hit decides. On an existing aggregate, a one-parameter or star name
        /// resets the prefix to All, while a prefixed name keeps the current prefix. A name found
        /// in no list changes nothing. Each return sits inside the try, so EndUpdate still runs.
        /// </summary>
        private void SetAggregateName(SQLQualifiedName aggregateName)
        {
            if ((aggregateName != null) && (!Object.ReferenceEquals(aggregateName, AggregateName)) && (!SQLContext.IsQualifiedNamesEqual(aggregateName, AggregateName)))
            {
                SQLQualifiedNameList aggregateNames = new SQLQualifiedNameList(SQLContext);
                SQLQualifiedNameList oneParamAggregateNames = new SQLQualifiedNameList(SQLContext);
                SQLQualifiedNameList prefixed1ParamAggregateNames = new SQLQualifiedNameList(SQLContext);
                this.GetAggregateNameList(aggregateNames, oneParamAggregateNames, prefixed1ParamAggregateNames);
                SQLExpressionAggregate newAggregate;
                BeginUpdate();
                try
                {
                    for (int i = 0; i < prefixed1ParamAggregateNames.Count; i++)
                    {
                        if (SQLContext.IsQualifiedNamesEqual(aggregateName, prefixed1ParamAggregateNames[i]))
                        {
                            if (Aggregate != null)
                            {
                                Aggregate.Name.Assign(aggregateName);
                                NotifySQLUpdated();
                            }
                            else
                            {
                                // A new aggregate is handed to the Aggregate setter, which stores
                                // its own clone and switches the row to HAVING.
                                newAggregate = new SQLExpressionAggregate(SQLContext);
                                newAggregate.Name = aggregateName.Clone(SQLContext);
                                Aggregate = newAggregate;
                            }
                            return;
                        }
                    }
                    for (int i = 0; i < oneParamAggregateNames.Count; i++)
                    {
                        if (SQLContext.IsQualifiedNamesEqual(aggregateName, oneParamAggregateNames[i]))
                        {
                            if (Aggregate != null)
                            {
                                Aggregate.Name.Assign(aggregateName);
                                AggregatePrefix = SQLAggregateParamPrefix.All;
                                NotifySQLUpdated();
                            }
                            else
                            {
                                newAggregate = new SQLExpressionAggregate(SQLContext);
                                newAggregate.Name = aggregateName.Clone(SQLContext);
                                Aggregate = newAggregate;
                            }
                            return;
                        }
                    }
                    for (int i = 0; i < aggregateNames.Count; i++)
                    {
                        if (SQLContext.IsQualifiedNamesEqual(aggregateName, aggregateNames[i]))
                        {
                            if (Aggregate != null)
                            {
                                Aggregate.Name.Assign(aggregateName);
                                AggregatePrefix = SQLAggregateParamPrefix.All;
                                NotifySQLUpdated();
                            }
                            else
                            {
                                newAggregate = new SQLExpressionAggregate(SQLContext);
                                newAggregate.Name = aggregateName.Clone(SQLContext);
                                Aggregate = newAggregate;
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
            else if (aggregateName == null)
            {
                Aggregate = null;
            }
        }

        /// <summary>
        /// All when there is no aggregate, matching what the string form shows as no suffix.
        /// </summary>
        private SQLAggregateParamPrefix GetAggregatePrefix()
        {
            if (Aggregate != null)
            {
                return Aggregate.Prefix;
            }
            else
            {
                return SQLAggregateParamPrefix.All;
            }
        }

        private void SetAggregatePrefix(SQLAggregateParamPrefix prefix)
        {
            if ((Aggregate != null) && (prefix != AggregatePrefix))
            {
                BeginUpdate();
                try
                {
                    Aggregate.Prefix = prefix;
                    NotifySQLUpdated();
                }
                finally
                {
                    EndUpdate();
                }
            }
        }

        /// <summary>
        /// The name is rendered unquoted with SQLBuilderExpressionNonQuoted, and " Distinct" or "
        /// Unique" is appended; All adds nothing. SetAggregateString upper-cases the text and
        /// splits the suffix back off, so this string round-trips. Example: a prefixed aggregate
        /// with Distinct reads "NAME Distinct".
        /// </summary>
        private String GetAggregateString()
        {
            String result;

            if (AggregateName != null)
            {
                result = GetAggregateNameStrInternal(SQLContext.SQLBuilderExpressionNonQuoted, AggregateName);
                switch (AggregatePrefix)
                {
                    case SQLAggregateParamPrefix.Distinct:
                        {
                            result += " Distinct";
                            break;
                        }
                    case SQLAggregateParamPrefix.Unique:
                        {
                            result += " Unique";
                            break;
                        }
                    case SQLAggregateParamPrefix.All:
                        {
                            break;
                        }
                }
            }
            else
            {
                result = "";
            }

            return result;
        }

        /// <summary>
        /// Empty text clears the aggregate. Otherwise the text is upper-cased, the prefix suffix is
        /// split off, and the rest is compared case-insensitively with each allowed name rendered
        /// unquoted. Prefixed functions accept any prefix, while one-parameter and star aggregates
        /// match only when the prefix is All. Example: "X DISTINCT", where X is only a
        /// one-parameter name, matches nothing. Text that matches nothing leaves the aggregate as
        /// it was.
        /// </summary>
        private void SetAggregateString(String aggregateString)
        {
            String newAggregateString = "";

            if (!String.IsNullOrEmpty(aggregateString))
            {
                newAggregateString = aggregateString.Trim().ToUpper();
            }
            if (!String.IsNullOrEmpty(newAggregateString))
            {
                // Passed by ref so the suffix is removed from newAggregateString before the name
                // comparisons.
                SQLAggregateParamPrefix aggregatePrefix = CalcAggregatePrefixFromAggregateString(ref newAggregateString);
                SQLQualifiedNameList aggregateNames = new SQLQualifiedNameList(SQLContext);
                SQLQualifiedNameList oneParamAggregateNames = new SQLQualifiedNameList(SQLContext);
                SQLQualifiedNameList prefixed1ParamAggregateNames = new SQLQualifiedNameList(SQLContext);

                GetAggregateNameList(aggregateNames, oneParamAggregateNames, prefixed1ParamAggregateNames);
                String aggregateNameString;
                BeginUpdate();
                try
                {
                    SQLExpressionAggregate newAggregate;
                    for (int i = 0; i < prefixed1ParamAggregateNames.Count; i++)
                    {
                        aggregateNameString = GetAggregateNameStrInternal(SQLContext.SQLBuilderExpressionNonQuoted, prefixed1ParamAggregateNames[i]);
                        if (String.Compare(newAggregateString, aggregateNameString, true) == 0)
                        {
                            newAggregate = new SQLExpressionAggregate(SQLContext);
                            newAggregate.Name = prefixed1ParamAggregateNames[i].Clone(SQLContext);
                            newAggregate.Prefix = aggregatePrefix;
                            Aggregate = newAggregate;
                            return;
                        }
                    }
                    if (aggregatePrefix == SQLAggregateParamPrefix.All)
                    {
                        for (int i = 0; i < oneParamAggregateNames.Count; i++)
                        {
                            aggregateNameString = GetAggregateNameStrInternal(SQLContext.SQLBuilderExpressionNonQuoted, oneParamAggregateNames[i]);
                            if (String.Compare(newAggregateString, aggregateNameString, true) == 0)
                            {
                                newAggregate = new SQLExpressionAggregate(SQLContext);
                                newAggregate.Name = oneParamAggregateNames[i].Clone(SQLContext);
                                Aggregate = newAggregate;
                                return;
                            }
                        }
                        for (int i = 0; i < aggregateNames.Count; i++)
                        {
                            aggregateNameString = GetAggregateNameStrInternal(SQLContext.SQLBuilderExpressionNonQuoted, aggregateNames[i]);
                            if (String.Compare(newAggregateString, aggregateNameString, true) == 0)
                            {
                                newAggregate = new SQLExpressionAggregate(SQLContext);
                                newAggregate.Name = aggregateNames[i].Clone(SQLContext);
                                Aggregate = newAggregate;
                                return;
                            }
                        }
                    }
                }
                finally
                {
                    EndUpdate();
                }
            }
            else
            {
                Aggregate = null;
            }
        }

        /// <summary>
        /// Each list may be null to skip it, and each one passed in is cleared first. A value
        /// expression (non-logical, or any expression when universal expressions are on) gets
        /// one-parameter and prefixed names, the prefixed list extended with clones of the metadata
        /// container's custom aggregate functions. A select item gets only star names. With no
        /// expression, all lists stay empty.
        /// </summary>
        public void GetAggregateNameList(SQLQualifiedNameList starAggregates, SQLQualifiedNameList oneParamAggregates, SQLQualifiedNameList prefixed1ParamAggregates)
        {
            if (starAggregates != null)
            {
                starAggregates.Clear();
            }
            if (oneParamAggregates != null)
            {
                oneParamAggregates.Clear();
            }
            if (prefixed1ParamAggregates != null)
            {
                prefixed1ParamAggregates.Clear();
            }

            if (astExpression != null)
            {
                if (astExpression is SQLExpressionItem)
                {
                    if ((!((SQLExpressionItem)astExpression).IsLogical()) || (SQLContext.SyntaxProvider.IsUniversalExpressions()))
                    {
                        if (oneParamAggregates != null)
                        {
                            SQLContext.SyntaxProvider.Get1ParamAggregateNames(oneParamAggregates);
                        }
                        if (prefixed1ParamAggregates != null)
                        {
                            SQLContext.SyntaxProvider.GetPrefixed1ParamAggregateNames(prefixed1ParamAggregates);
                            for (int i = 0; i < QueryBuilder.MetadataContainer.CustomAggregateFunctions.Count; i++)
                            {
                                prefixed1ParamAggregates.Add(QueryBuilder.MetadataContainer.CustomAggregateFunctions[i].Clone(SQLContext));
                            }
                        }
                    }
                }
                else
                    if ((astExpression is SQLSelectItem) && (starAggregates != null))
                    {
                        SQLContext.SyntaxProvider.GetStarAggregateNames(starAggregates);
                    }
            }
        }

        /// <summary>
        /// Builds the aggregate dropdown: a leading empty entry for no aggregate, then every
        /// allowed name sorted, with each prefixed function followed by its " Distinct" variant.
        /// The combined list only borrows entries from the three source lists, so each entry is
        /// extracted before the combined list is disposed, and the using blocks dispose the entries
        /// once.
        /// </summary>
        public void GetAggregateStringList(List<String> list)
        {
            SQLQualifiedNameList aggregateNames;
            SQLQualifiedNameList oneParamAggregateNames;
            SQLQualifiedNameList prefixed1ParamAggregateNames;
            using (aggregateNames = new SQLQualifiedNameList(SQLContext))
            using (oneParamAggregateNames = new SQLQualifiedNameList(SQLContext))
            using (prefixed1ParamAggregateNames = new SQLQualifiedNameList(SQLContext))
            {
                GetAggregateNameList(aggregateNames, oneParamAggregateNames, prefixed1ParamAggregateNames);
                SQLQualifiedNameList names = new SQLQualifiedNameList(SQLContext);
                try
                {
                    for (int i = aggregateNames.Count - 1; i >= 0; i--)
                    {
                        names.Add(aggregateNames[i]);
                    }
                    for (int i = oneParamAggregateNames.Count - 1; i >= 0; i--)
                    {
                        names.Add(oneParamAggregateNames[i]);
                    }
                    for (int i = prefixed1ParamAggregateNames.Count - 1; i >= 0; i--)
                    {
                        names.Add(prefixed1ParamAggregateNames[i]);
                    }
                    names.SortByNames();
                    list.Clear();
                    list.Add("");
                    String nameString;
                    for (int i = 0; i < names.Count; i++)
                    {
                        nameString = GetAggregateNameStrInternal(SQLContext.SQLBuilderExpressionNonQuoted, names[i]);
                        list.Add(nameString);
                        // Checked with IndexOf on the source list, which works because names holds
                        // the same entries rather than copies.
                        if (prefixed1ParamAggregateNames.IndexOf(names[i]) != -1)
                        {
                            list.Add(nameString + " Distinct");
                        }
                    }
                }
                finally
                {
                    for (int i = names.Count - 1; i >= 0; i--)
                    {
                        names.Extract(names[i]);
                    }
                    names.Dispose();
                }
            }
        }

        /// <summary>
        /// Changes only the flag; SetGroupingUI adds the side effects on the aggregate, condition
        /// type and other rows.
        /// </summary>
        private void SetGrouping(bool grouping)
        {
            if (Grouping != grouping)
            {
                BeginUpdate();
                try
                {
                    _grouping = grouping;
                    NotifySQLUpdated();
                }
                finally
                {
                    EndUpdate();
                }
            }
        }

        /// <summary>
        /// Writes the field directly and notifies, without the aggregate removal that
        /// SetConditionTypeUI does for Where.
        /// </summary>
        private void SetConditionType(ConditionType conditionType)
        {
            if (ConditionType != conditionType)
            {
                BeginUpdate();
                try
                {
                    fConditionType = conditionType;
                    NotifySQLUpdated();
                }
                finally
                {
                    EndUpdate();
                }
            }
        }

        /// <summary>
        /// Maps four combinations of aggregate, grouping and condition type: none/off/Where gives
        /// "Where", none/on/Having gives "Group By", none/off/Having gives "Having", and
        /// aggregate/off/Having gives the aggregate text. Any other combination, or no expression,
        /// gives "".
        /// </summary>
        private String GetGroupingTypeString()
        {
            if (astExpression != null)
            {
                if ((Aggregate == null) && (!Grouping) && (ConditionType == ConditionType.Where))
                {
                    return "Where";
                }
                else
                    if ((Aggregate == null) && (Grouping) && (ConditionType == ConditionType.Having))
                    {
                        return "Group By";
                    }
                    else
                        if ((Aggregate == null) && (!Grouping) && (ConditionType == ConditionType.Having))
                        {
                            return "Having";
                        }
                        else
                            if ((Aggregate != null) && (!Grouping) && (ConditionType == ConditionType.Having))
                            {
                                return AggregateString;
                            }
                return "";
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Compared case-insensitively: WHERE, GROUP BY and HAVING go through the UI setters, and
        /// any other text is taken as aggregate text. The order matters: for WHERE,
        /// ConditionTypeUI(Where) already removes the aggregate before GroupingUI runs, and for
        /// GROUP BY, GroupingUI(true) also clears the aggregate and sets HAVING. Unmatched
        /// aggregate text still leaves the row as a non-grouped HAVING row with its aggregate
        /// unchanged. Empty text is ignored.
        /// </summary>
        private void SetGroupingTypeString(String groupingTypeString)
        {
            String trimmedGroupingTypeString = "";

            if (!String.IsNullOrEmpty(groupingTypeString))
            {
                trimmedGroupingTypeString = groupingTypeString.Trim();
            }
            if (!String.IsNullOrEmpty(trimmedGroupingTypeString))
            {
                BeginUpdate();
                try
                {
                    if (String.Compare(trimmedGroupingTypeString, "WHERE", true) == 0)
                    {
                        ConditionTypeUI = ConditionType.Where;
                        Aggregate = null;
                        GroupingUI = false;
                        return;
                    }
                    if (String.Compare(trimmedGroupingTypeString, "GROUP BY", true) == 0)
                    {
                        GroupingUI = true;
                        Aggregate = null;
                        ConditionTypeUI = ConditionType.Having;
                        return;
                    }
                    if (String.Compare(trimmedGroupingTypeString, "HAVING", true) == 0)
                    {
                        Aggregate = null;
                        GroupingUI = false;
                        ConditionTypeUI = ConditionType.Having;
                        return;
                    }
                    Grouping = false;
                    ConditionType = ConditionType.Having;
                    AggregateString = trimmedGroupingTypeString;
                }
                finally
                {
                    EndUpdate();
                }
            }
        }

        /// <summary>
        /// Produces the grid choices in this order: "Where" when conditions are supported, "Group
        /// By", "Having" when supported, then the aggregate names. The empty no-aggregate entry is
        /// removed. Example: for table.* without an aggregate, IsSupportConditions fails, so the
        /// list is "Group By" followed by the star aggregates.
        /// </summary>
        public void GetGroupingTypeStringList(List<String> list)
        {
            GetAggregateStringList(list);
            // Removes the leading empty entry that GetAggregateStringList always adds.
            if ((list.Count > 0) && String.IsNullOrEmpty((String)list[0]))
            {
                list.RemoveAt(0);
            }
            int i = 0;
            if (IsSupportConditions())
            {
                list.Insert(i, "Where");
                i++;
            }
            list.Insert(i, "Group By");
            i++;
            if (IsSupportConditions())
            {
                list.Insert(i, "Having");
            }
        }

        internal int GetConditionCount()
        {
            return this.astConditions.Count;
        }

        /// <summary>
        /// Gives "" for a null hole or an index past the end, so the grid can show any condition
        /// column.
        /// </summary>
        internal String GetConditionString(int index)
        {
            SQLExpressionItem condition = GetASTCondition(index);
            if (condition != null)
            {
                return condition.SimpleSQL(SQLContext.SQLBuilderExpression);
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Parsing is done by Helpers.TryStrToDouble, and the parsed value is discarded; only
        /// success matters.
        /// </summary>
        private bool IsNumber(string value)
        {
            var d = 0.0;
            return Helpers.TryStrToDouble(value, ref d);
        }

        /// <summary>
        /// Text containing % becomes a Like template; if it is already wrapped in single quotes it
        /// is unquoted first, so re-quoting does not double the quotes. Text without % becomes "=
        /// constant": text already in single quotes is used as typed, and anything else is quoted
        /// with Helpers.SQLQuoteString. Example: abc% and 'abc%' give the same Like template, and
        /// Smith becomes = 'Smith'.
        /// </summary>
        private SQLExpressionItem TreatAsStringLiteral(string value)
        {
            SQLExpressionConstant constant;

            if (value.IndexOf("%") != -1)
            {
                SQLExpressionLikeTemplate likeTemplate = new SQLExpressionLikeTemplate(this.SQLContext);
                constant = new SQLExpressionConstant(this.SQLContext);
                // The Length > 1 check keeps a lone quote character from being read as an opening
                // and closing pair.
                if (value.Length > 1 && value[0] == '\'' && value[value.Length - 1] == '\'')
                {
                    constant.AddString(Helpers.SQLQuoteString(Helpers.SQLUnquoteString(value)));
                }
                else
                {
                    constant.AddString(Helpers.SQLQuoteString(value));
                }
                likeTemplate.LikeOperator = "Like";
                likeTemplate.Like = constant;
                return likeTemplate;
            }
            var binaryExpression = new SQLExpressionOperatorBinary(this.SQLContext, "=");
            constant = new SQLExpressionConstant(this.SQLContext);
            if (!string.IsNullOrEmpty(value) && value[0] == '\'' && value[value.Length - 1] == '\'')
            {
                constant.AddString(value);
            }
            else
            {
                constant.AddString(Helpers.SQLQuoteString(value));
            }
            binaryExpression.RExpression = constant;
            return binaryExpression;
        }

        /// <summary>
        /// Builds only the right side, "= column of that datasource"; the row expression stays
        /// implied on the left.
        /// </summary>
        private SQLExpressionOperatorBinary TreatAsDatasourceColumn(DataSource datasource, String value)
        {
            SQLExpressionColumn column = new SQLExpressionColumn(this.SQLContext);
            var binaryExpression = new SQLExpressionOperatorBinary(this.SQLContext, "=");
            column.Column = new SQLObjectColumn(this.SQLContext);
            column.Column.Datasource = datasource.FromSource;
            column.Column.AddName(value);
            binaryExpression.RExpression = column;
            return binaryExpression;
        }

        /// <summary>
        /// The number is added to the constant exactly as typed, with no conversion.
        /// </summary>
        private SQLExpressionOperatorBinary TreatAsNumber(String value)
        {
            SQLExpressionConstant constant = new SQLExpressionConstant(this.SQLContext);
            var binaryExpression = new SQLExpressionOperatorBinary(this.SQLContext, "=");
            constant.AddNumber(value);
            binaryExpression.RExpression = constant;
            return binaryExpression;
        }

        /// <summary>
        /// The operator text is cut off the front and the rest trimmed, unquoted if wrapped and
        /// quoted again. Example: operator "&lt;&gt;" with value "&lt;&gt; 'abc'" gives s =
        /// "'abc'", then abc, and finally &lt;&gt; 'abc'. "&gt;= x" gives &gt;= 'x'.
        /// </summary>
        private SQLExpressionOperatorBinary TreatAsStringLiteralWithComparisonOperator(String oper, String value)
        {
            SQLExpressionConstant constant = new SQLExpressionConstant(this.SQLContext);
            var binaryExpression = new SQLExpressionOperatorBinary(this.SQLContext, oper);
            string s = value.Substring(oper.Length).Trim();
            if (s.Length > 1 && s[0] == '\'' && s[s.Length - 1] == '\'')
            {
                s = Helpers.SQLUnquoteString(s);
            }
            constant.AddString(Helpers.SQLQuoteString(s));
            binaryExpression.RExpression = constant;
            return binaryExpression;
        }

        /// <summary>
        /// The caller has checked that the value starts with "Like " in any case. The remainder is
        /// trimmed, unquoted if wrapped and quoted again. Example: "like a_b" becomes a Like
        /// template on 'a_b'.
        /// </summary>
        private SQLExpressionLikeTemplate TreatAsStringLiteralWithLikeOperator(String value)
        {
            SQLExpressionLikeTemplate likeTemplate;
            SQLExpressionConstant constant;

            likeTemplate = new SQLExpressionLikeTemplate(this.SQLContext);
            constant = new SQLExpressionConstant(this.SQLContext);
            likeTemplate.LikeOperator = "Like";
            string text = value.Substring("Like".Length).Trim();
            if (text.Length > 1 && text.StartsWith("'") && text.EndsWith("'"))
            {
                text = Helpers.SQLUnquoteString(text);
            }
            constant.AddString(Helpers.SQLQuoteString(text));
            likeTemplate.Like = constant;
            return likeTemplate;
        }


        /// <summary>
        /// Turns grid text into the condition for slot index. Empty text clears the slot. A number
        /// becomes "= number" unless the row's column has a string DbType, in which case the text
        /// goes through the remaining steps. A valid identifier becomes "= column" of the first
        /// FROM datasource that has such a field, or else a string literal. Any other text is
        /// parsed as a logical expression after the Null shortcuts are rewritten. Failing that, a
        /// leading Like, then a leading comparison operator, then a plain string literal.
        /// </summary>
        internal void SetConditionString(int index, String value)
        {
            var stringTypes = new List<DbType>(new[] { DbType.AnsiString, DbType.AnsiStringFixedLength, DbType.String, DbType.StringFixedLength });
            // Condition edits from the grid are ignored while the owning list is loading.
            if (CriteriaList.IsListLoading)
                return;

            if (!String.IsNullOrEmpty(value))
            {
                value = value.Trim();
            }
            // Null for anything that is not a plain column, so computed rows treat numeric text as
            // numbers.
            MetadataField field = ExpressionField;
            if (String.IsNullOrEmpty(value))
            {
                SetASTCondition(index, null);
            }
            else if (IsNumber(value) && (field == null || !stringTypes.Contains(field.FieldType)))
            {
                SetASTCondition(index, TreatAsNumber(value));
            }
            else
            {
                SQLExpressionItem treatedExpr = null;
                if (SQLContext.IsValidIdent(value))
                {
                    ArrayList lDatasources = new ArrayList();
                    DatasourceGroup union = CriteriaList.UnionSubQuery.FromClause;
                    if (union != null)
                    {
                        union.GetDatasources(lDatasources);
                    }
                    // Datasources are searched from last to first, and the first one that has the
                    // field wins.
                    for (int i = lDatasources.Count - 1; i >= 0; i--)
                    {
                        DataSource ds = (DataSource)lDatasources[i];
                        if (ds.FromSource.FieldList.FindFieldByName(value) != -1)
                        {
                            treatedExpr = TreatAsDatasourceColumn(ds, value);
                            break;
                        }

                    }
                    if (treatedExpr == null)
                    {
                        treatedExpr = TreatAsStringLiteral(value);
                    }
                }
                if (treatedExpr == null)
                {
                    // Only these exact spellings are rewritten, in any case: "Null", "=Null" and
                    // "= Null" become "Is Null", and "Not Null" or "<>"/"!=" followed by Null,
                    // with or without one space, become "Is Not Null". Other spacings are left for
                    // the parser.
                    if (String.Compare(value, "Null", true) == 0 || String.Compare(value, "=Null", true) == 0 || String.Compare(value, "= Null", true) == 0)
                    {
                        value = "Is Null";
                    }
                    else
                        if (String.Compare(value, "Not Null", true) == 0 || String.Compare(value, "<>Null", true) == 0 || String.Compare(value, "<> Null", true) == 0 || String.Compare(value, "!=Null", true) == 0 || String.Compare(value, "!= Null", true) == 0)
                        {
                            value = "Is Not Null";
                        }

                    bool oneBinaryBoolean;
                    // Passed as true to the parser when the row expression is itself logical.
                    if ((Expression != null) && (Expression is SQLExpressionItem))
                    {
                        oneBinaryBoolean = ((SQLExpressionItem)Expression).IsLogical();
                    }
                    else
                    {
                        oneBinaryBoolean = false;
                    }
                    treatedExpr = SQLContext.ParseLogicalExpression(value, false, oneBinaryBoolean);
                    if (treatedExpr != null)
                    {
                        // After simplification, brackets wrapping the whole condition are removed;
                        // if a different node comes back, the bracketed wrapper is disposed.
                        treatedExpr = Helpers.SimplifyLogicalExpression(treatedExpr);
                        SQLExpressionItem unbracketedExpr = Helpers.ExpressionExtractFromBrackets(treatedExpr);
                        if (!Object.ReferenceEquals(unbracketedExpr, treatedExpr))
                        {
                            treatedExpr.Dispose();
                            treatedExpr = unbracketedExpr;
                        }
                        // A non-logical result, or a binary operator that already has a left
                        // operand, is wrapped as "= result". Example: text 5 parsed as a constant
                        // becomes = 5. "> 5", parsed with no left operand, stays as it is, while
                        // "b > 5" becomes = (b > 5).
                        if ((!treatedExpr.IsLogical()) || ((treatedExpr is SQLExpressionOperatorBinary) && (((SQLExpressionOperatorBinary)treatedExpr).LExpression != null)))
                        {
                            SQLExpressionOperatorBinary newTreatedExpr = new SQLExpressionOperatorBinary(SQLContext, "=");
                            newTreatedExpr.RExpression = treatedExpr;
                            treatedExpr = newTreatedExpr;
                        }
                    }
                    else
                    {
                        // Requires exactly one space right after a case-insensitive "Like", so
                        // "Likely" and "Like" on its own do not match.
                        if ((value.Length > "Like".Length) && (value.StartsWith("Like", true, null)) && (value["Like".Length] == ' '))
                        {
                            treatedExpr = TreatAsStringLiteralWithLikeOperator(value);
                        }
                        else
                        {
                            List<String> oper = new List<string>();
                            SQLContext.SyntaxProvider.GetComparisonOperators(oper);
                            // Operators are tried from the end of the syntax provider's list, and
                            // the first one the text starts with wins. When both < and <> are
                            // present, whichever appears later in the list is tried first.
                            for (int i = oper.Count - 1; i >= 0; i--)
                            {
                                if (value.StartsWith((String)oper[i]))
                                {
                                    treatedExpr = TreatAsStringLiteralWithComparisonOperator((String)oper[i], value);
                                    break;
                                }
                            }
                            if (treatedExpr == null)
                            {
                                treatedExpr = TreatAsStringLiteral(value);
                            }
                        }
                    }
                }

                // Fixup runs before the row expression is stripped from the left side, so column
                // references in the whole condition are resolved.
                FixupExpression(treatedExpr);
                if (astExpression is SQLExpressionItem)
                {
                    treatedExpr.RemoveLExpression((SQLExpressionItem)astExpression);
                }

                // The store and the subquery loading form one update with the slot change.
                BeginUpdate();
                try
                {
                    SetASTCondition(index, treatedExpr);
                    this.LoadSubQueries(treatedExpr);
                }
                finally
                {
                    EndUpdate();
                }
            }
            // Runs on every path, including the clearing one, so trailing empty slots never remain
            // after a grid edit.
            ShrinkConditionList();

            NotifySQLUpdated();
        }

        public void SetASTExpression(SQLSelectItem expression)
        {
            BeginUpdate();
            try
            {
                // LoadFromAST always runs with fixup here, and the outer update bracket merges its
                // notification with the one below.
                LoadFromAST(expression, true);
                NotifySQLUpdated();
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Splits a loaded aggregate call into an aggregate plus its argument when the row is not
        /// grouped, is either HAVING or has no conditions with an unresolved type, and the call has
        /// no parameter list or exactly one parameter. Example: SUM(x) becomes expression x with a
        /// SUM aggregate whose Params is null. A call without a parameter list gets an all-columns
        /// select item as its expression. Afterwards an unresolved condition type becomes HAVING
        /// for grouped or aggregated rows and WHERE otherwise.
        /// </summary>
        public void FinalizeLoading()
        {
            if ((astExpression != null) && (astExpression is SQLExpressionAggregate) && (!Grouping))
            {
                if (((astConditions.Count == 0) && (fConditionType == ConditionType.None)) || (fConditionType == ConditionType.Having))
                {
                    if ((((SQLExpressionAggregate)astExpression).Params == null) || (((SQLExpressionAggregate)astExpression).Params.Count == 1))
                    {
                        astAggregate = (SQLExpressionAggregate)astExpression;
                        if (astAggregate.Params == null)
                        {
                            astExpression = new SQLSelectItemAllColumns(SQLContext);
                        }
                        else
                        {
                            // The parameter is taken out of the list with Extract before the
                            // emptied list is disposed, so the new expression survives.
                            astExpression = astAggregate.Params.Extract(0);
                            astAggregate.Params.Dispose();
                            astAggregate.Params = null;
                        }
                    }
                }
            }

            if (fConditionType == ConditionType.None)
            {
                if (Grouping)
                {
                    fConditionType = ConditionType.Having;
                }
                else if (Aggregate != null || astExpression is SQLExpressionAggregate)
                {
                    fConditionType = ConditionType.Having;
                }
                else
                {
                    fConditionType = ConditionType.Where;
                }
            }
        }

        /// <summary>
        /// Marks the condition type as unresolved so that FinalizeLoading can decide it from the
        /// loaded aggregate and grouping.
        /// </summary>
        public void StartConditionsLoading()
        {
            fConditionType = ConditionType.None;
        }


        /// <summary>
        /// Reads the DataSource stored in the Data of the cached from-source node, so it is null
        /// whenever CalcColumnAndDatasource cleared that cache.
        /// </summary>
        private DataSource GetExpressionDatasource()
        {
            if (ExpressionDatasourceAST != null)
            {
                return (DataSource)ExpressionDatasourceAST.Data;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// For each subquery proxy, a temporary AST is generated only to render a shortened SQL
        /// caption and is disposed right after. The proxy itself is attached to the menu item, and
        /// EditSubquery handles the click.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FillQueriesMenuItems(MenuItem parent, ArrayList subQueries)
        {
            for (int i = 0; i < subQueries.Count; i++) 
            {
                AstNode ast = ((SubSelectStatementProxy)subQueries[i]).GenerateASTTree(SQLContext);
                try
                {
                    String subQueryStr = ast.SimpleSQL(SQLContext.SQLBuilderExpression);
                    this.QueryBuilder.PopupMenuAddItem(null, Helpers.ShortenQuery(subQueryStr), EditSubquery, false, false, true, subQueries[i]);
                }
                finally
                {
                    ast.Dispose();
                }
            }
        }

        /// <summary>
        /// Any row counts, including this one in its current state.
        /// </summary>
        private bool IsQueryWithGrouping()
        {
            for (int i = 0; i < this.CriteriaList.Count; i++)
            {
                if (this.CriteriaList[i].Grouping)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Sets the flag without the IsCanSelect check that SetSelect performs. In a query that
        /// already groups, ticking output on a row without an aggregate also makes it a group-by
        /// column; unticking leaves grouping alone. In a subquery, showing a virtual calculated
        /// field that has no alias creates an alias from the field name.
        /// </summary>
        private void SetSelectUI(bool value)
        {
            if (Select != value)
            {
                BeginUpdate();
                try
                {
                    _select = value;
                    if ((IsQueryWithGrouping()) && (Select) && (Aggregate == null))
                    {
                        Grouping = Select;
                    }

                    if (this.CriteriaList.UnionSubQuery.RootQuery.IsSubQuery && Select && ExpressionField != null && ExpressionField.IsVirtualCalculatedField() && String.IsNullOrEmpty(this.AliasString))
                    {
                        this.CreateAliasFromFieldName();
                    }

                    NotifySQLUpdated();
                }
                finally
                {
                    EndUpdate();
                }
            }
        }

        /// <summary>
        /// Same matching as SetAggregateString. The temporary aggregate and the name lists are
        /// disposed by using blocks, because SetAggregate stores a clone of the aggregate or
        /// assigns into its existing node. Each return inside the loops still passes through the
        /// finally and calls EndUpdate.
        /// </summary>
        private void SetAggregateStringUI(String aggregateString)
        {
            String newAggregateString = null;

            if (!String.IsNullOrEmpty(aggregateString))
            {
                newAggregateString = aggregateString.Trim().ToUpper();
            }
            if (!String.IsNullOrEmpty(newAggregateString))
            {
                SQLAggregateParamPrefix aggregatePrefix = CalcAggregatePrefixFromAggregateString(ref newAggregateString);
                SQLQualifiedNameList aggregateNames;
                SQLQualifiedNameList oneParamAggregateNames;
                SQLQualifiedNameList prefixed1ParamAggregateNames;
                using (aggregateNames = new SQLQualifiedNameList(SQLContext))
                using (oneParamAggregateNames = new SQLQualifiedNameList(SQLContext))
                using (prefixed1ParamAggregateNames = new SQLQualifiedNameList(SQLContext))
                {
                    GetAggregateNameList(aggregateNames, oneParamAggregateNames, prefixed1ParamAggregateNames);
                    BeginUpdate();
                    try
                    {
                        SQLExpressionAggregate newAggregate;
                        String aggregateNameString;
                        for (int i = 0; i < prefixed1ParamAggregateNames.Count; i++)
                        {
                            aggregateNameString = GetAggregateNameStrInternal(SQLContext.SQLBuilderExpressionNonQuoted, (SQLQualifiedName)prefixed1ParamAggregateNames[i]);
                            if (String.Compare(newAggregateString, aggregateNameString, true) == 0)
                            {
                                using (newAggregate = new SQLExpressionAggregate(SQLContext))
                                {
                                    newAggregate.Name = ((SQLQualifiedName)prefixed1ParamAggregateNames[i]).Clone(SQLContext);
                                    newAggregate.Prefix = aggregatePrefix;
                                    Aggregate = newAggregate;
                                }
                                return;
                            }
                        }
                        if (aggregatePrefix == SQLAggregateParamPrefix.All)
                        {
                            for (int i = 0; i < oneParamAggregateNames.Count; i++)
                            {
                                aggregateNameString = GetAggregateNameStrInternal(SQLContext.SQLBuilderExpressionNonQuoted, (SQLQualifiedName)oneParamAggregateNames[i]);
                                if (String.Compare(newAggregateString, aggregateNameString, true) == 0)
                                {
                                    using (newAggregate = new SQLExpressionAggregate(SQLContext))
                                    {
                                        newAggregate.Name = ((SQLQualifiedName)oneParamAggregateNames[i]).Clone(SQLContext);
                                        Aggregate = newAggregate;
                                    }
                                    return;
                                }
                            }
                            for (int i = 0; i < aggregateNames.Count; i++)
                            {
                                aggregateNameString = GetAggregateNameStrInternal(SQLContext.SQLBuilderExpressionNonQuoted, (SQLQualifiedName)aggregateNames[i]);
                                if (String.Compare(newAggregateString, aggregateNameString, true) == 0)
                                {
                                    using (newAggregate = new SQLExpressionAggregate(SQLContext))
                                    {
                                        newAggregate.Name = ((SQLQualifiedName)aggregateNames[i]).Clone(SQLContext);
                                        Aggregate = newAggregate;
                                    }
                                    return;
                                }
                            }
                        }
                    }
                    finally
                    {
                        EndUpdate();
                    }
                }
            }
            else
            {
                Aggregate = null;
            }
        }

        /// <summary>
        /// Branches on whether any row is grouped before this change. In an already grouped query,
        /// turning grouping on drops the aggregate and sets HAVING, while turning it off sets WHERE
        /// with output off for plain rows, or HAVING for aggregated ones. In an ungrouped query,
        /// turning grouping on here also makes every output row without an aggregate a HAVING
        /// group-by row, so the whole SELECT list fits the GROUP BY.
        /// </summary>
        private void SetGroupingUI(bool grouping)
        {
            if (Grouping != grouping)
            {
                BeginUpdate();
                try
                {
                    if (IsQueryWithGrouping())
                    {
                        _grouping = grouping;
                        if (Grouping)
                        {
                            Aggregate = null;
                            ConditionType = ConditionType.Having;
                        }
                        else if (Aggregate == null)
                        {
                            ConditionType = ConditionType.Where;
                            Select = false;
                        }
                        else
                        {
                            ConditionType = ConditionType.Having;
                        }
                    }
                    else
                    {
                        _grouping = grouping;
                        if (Grouping)
                        {
                            Aggregate = null;
                            ConditionType = ConditionType.Having;
                            for (int i = 0; i < CriteriaList.Count; i++ )
                            {
                                CriteriaItem crit = CriteriaList[i];
                                // Rows with an aggregate are skipped, because they stay aggregated
                                // rather than grouped.
                                if ((crit.Select) && (!crit.IsAggregatedExpression()))
                                {
                                    crit.Grouping = true;
                                    crit.ConditionType = ConditionType.Having;
                                }
                            }
                        }
                        else if (!IsAggregatedExpression())
                        {
                            ConditionType = ConditionType.Where;
                        }
                        else
                        {
                            ConditionType = ConditionType.Having;
                        }
                    }
                    NotifySQLUpdated();
                }
                finally
                {
                    EndUpdate();
                }
            }
        }

        /// <summary>
        /// Choosing Where also removes the aggregate, since WHERE conditions apply to rows before
        /// aggregation.
        /// </summary>
        private void SetConditionTypeUI(ConditionType conditionType)
        {
            if (ConditionType != conditionType)
            {
                BeginUpdate();
                try
                {
                    fConditionType = conditionType;
                    if (ConditionType == ConditionType.Where)
                    {
                        Aggregate = null;
                    }
                    NotifySQLUpdated();
                }
                finally
                {
                    EndUpdate();
                }
            }
        }

        /// <summary>
        /// Looks the cached column up in the DataSource's Fields list; null when there is no
        /// datasource, no plain column, or no matching field.
        /// </summary>
        private MetadataField GetExpressionField()
        {
            DataSource ds = ExpressionDatasource;
            if (ds == null)
            {
                return null;
            }
            SQLObjectColumn column = ExpressionColumnAST;
            if (column == null)
            {
                return null;
            }
            int i = ds.Fields.FindFieldByName(column);
            if (i != -1)
            {
                return ds.Fields[i];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Takes ownership of orderByItem as the row's ORDER BY template. Anything other than Asc
        /// is treated as Desc. Sort type and null ordering are written to the fields directly, with
        /// no notification and without touching OrderByItems. The item's expression is disposed,
        /// because GetOrderByItem always fills in a fresh one.
        /// </summary>
        public void LoadOrderByItemFromAST(SQLOrderByItem orderByItem)
        {
            if (orderByItem.Sort == SQLOrderByOrders.Asc)
            {

                _sortType = ItemSortType.Asc;
            }
            else
            {
                _sortType = ItemSortType.Desc;
            }
            _sortNullOrdering = orderByItem.NullOrdering;
            if (_astOrderByItem != null)
            {
                _astOrderByItem.Dispose();
            }
            _astOrderByItem = orderByItem;
            if (_astOrderByItem.Expression != null)
            {
                _astOrderByItem.Expression.Dispose();
                _astOrderByItem.Expression = null;
            }
        }

        private void SetSortNullOrdering(SQLOrderByNullOrdering value)
        {
            if (value != SortNullOrdering)
            {
                BeginUpdate();
                try
                {
                    _sortNullOrdering = value;
                    NotifySQLUpdated();
                }
                finally
                {
                    EndUpdate();
                }
            }
        }

        public bool IsAggregatedExpression()
        {
            // True whether the aggregate is held separately or the expression itself is still an
            // aggregate call, such as one that FinalizeLoading did not split because it has
            // several parameters or the row is grouped.
            return ((this.Aggregate != null) || ((this.astExpression != null) && (this.astExpression is SQLExpressionAggregate)));
        }

        /// <summary>
        /// Renders a name by lending it to a temporary aggregate: the name is put in, built with
        /// the given builder between BeginBuild and EndBuild, and detached again in finally before
        /// the using block disposes the temporary. The result is the builder's text for the
        /// function name only.
        /// </summary>
        private String GetAggregateNameStrInternal(SQLBuilder builder, SQLQualifiedName name)
        {
            String result;
            using (SQLExpressionAggregate aggr = new SQLExpressionAggregate(SQLContext))
            {
                aggr.Name = name;
                try
                {
                    builder.BeginBuild();
                    try
                    {
                        aggr.BuildFunctionName(builder, builder.MainQueryFormat);
                    }
                    finally
                    {
                        builder.EndBuild();
                    }
                    result = builder.Result;
                }
                finally
                {
                    aggr.Name = null;
                }
            }
            return result;
        }

        /// <summary>
        /// Goes through AliasString, so the unquoted field name is trimmed, quoted if needed and
        /// kept only if IsSupportsAlias allows it.
        /// </summary>
        private void CreateAliasFromFieldName()
        {
            if (this.ExpressionField != null)
            {
                this.AliasString = this.ExpressionField.Name.QualifiedNameWithoutQuotes;
            }
        }
    }
}
