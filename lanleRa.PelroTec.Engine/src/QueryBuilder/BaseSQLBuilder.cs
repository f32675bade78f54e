/*
 * Exposes a SQLBuilder as a Windows Forms component: each formatting property forwards to the
 * builder made by CreateSQLBuilder, and the SQL property renders text on demand from the attached
 * QueryBuilder's result query tree. The component adds itself to that QueryBuilder's _sqlListeners
 * and subscribes to the builder's Updated event, which leads to OnSQLUpdated. OnSQLUpdated
 * refreshes identifier quoting and raises SQLUpdated. Quoting follows QuoteAllIdentifiers: Yes
 * quotes every identifier, AsInQueryBuilder copies the QueryBuilder's setting, and anything else
 * quotes only where needed.
 */
using System;
using System.ComponentModel;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    [ToolboxItem(false)]
    public class BaseSQLBuilder : Component
    {
        /// <summary>
        /// Created once in the constructor and never replaced; every formatting property reads and
        /// writes it.
        /// </summary>
        private readonly SQLBuilder _builder;
        private QueryBuilder _queryBuilder;
        /// <summary>
        /// The component's own quoting choice. The builder's QuoteIdentifiers is derived from it,
        /// and for AsInQueryBuilder from the QueryBuilder, when a QueryBuilder is attached, when
        /// the choice is set, when the getter runs and when OnSQLUpdated runs.
        /// </summary>
        private QuoteAllIdentifiersChoices _quoteAllIdentifiers;

        public event EventHandler SQLUpdated;

        [DefaultValue(null)]
        public QueryBuilder QueryBuilder
        {
            get
            {
                return _queryBuilder;
            }
            set
            {
                SetQueryBuilder(value);
            }
        }

        [DefaultValue(80)]
        public int RightMargin
        {
            get
            {
                return GetRightMargin();
            }
            set
            {
                SetRightMargin(value);
            }
        }

        [DefaultValue(KeywordFormat.FirstUpper)]
        public KeywordFormat KeywordFormat
        {
            get
            {
                return GetKeywordFormat();
            }
            set
            {
                SetKeywordFormat(value);
            }
        }

        [DefaultValue(QuoteAllIdentifiersChoices.AsInQueryBuilder)]
        public QuoteAllIdentifiersChoices QuoteAllIdentifiers
        {
            get
            {
                return GetQuoteAllIdentifiers();
            }
            set
            {
                SetQuoteAllIdentifiers(value);
            }
        }

        [DefaultValue(ObjectPrefixSkippingEnum.SkipAll)]
        public ObjectPrefixSkippingEnum ObjectPrefixSkipping
        {
            get
            {
                return GetObjectPrefixSkipping();
            }
            set
            {
                SetObjectPrefixSkipping(value);
            }
        }

        /// <summary>
        /// The format properties appear as expandable nested objects in the property grid, and
        /// their values live on the builder.
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public SQLBuilderSelectFormat MainQueryFormat
        {
            get
            {
                return GetMainQueryFormat();
            }
            set
            {
                SetMainQueryFormat(value);
            }
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public SQLBuilderSelectFormat ExpressionSubqueryFormat
        {
            get
            {
                return GetExpressionSubqueryFormat();
            }
            set
            {
                SetExpressionSubqueryFormat(value);
            }
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public SQLBuilderSelectFormat DerievedQueryFormat
        {
            get
            {
                return GetDerievedQueryFormat();
            }
            set
            {
                SetDerievedQueryFormat(value);
            }
        }    
    
        [DefaultValue(true)]
        public bool UseAltNames
        {
            get
            {
                return GetUseAltNames();
            }
            set
            {
                SetUseAltNames(value);
            }
        }

        [DefaultValue(SkipKeywordMode.DontCare)]
        public SkipKeywordMode OuterKeywordInLinks
        {
            get
            {
                return GetOuterKeywordInLinks();
            }
            set
            {
                SetOuterKeywordInLinks(value);
            }
        }

        [DefaultValue(SkipKeywordMode.DontCare)]
        public SkipKeywordMode InnerKeywordInLinks
        {
            get
            {
                return GetInnerKeywordInLinks();
            }
            set
            {
                SetInnerKeywordInLinks(value);
            }
        }

        [DefaultValue(SkipKeywordMode.DontCare)]
        public SkipKeywordMode AsKeywordInExpressionAlias
        {
            get
            {
                return GetAsKeywordInExpressionAlias();
            }
            set
            {
                SetAsKeywordInExpressionAlias(value);
            }
        }

        [DefaultValue(SkipKeywordMode.DontCare)]
        public SkipKeywordMode AsKeywordInObjectAlias
        {
            get
            {
                return GetAsKeywordInObjectAlias();
            }
            set
            {
                SetAsKeywordInObjectAlias(value);
            }
        }

        [DefaultValue(true)]
        public bool ParenthesizeANDGroups
        {
            get
            {
                return GetParenthesizeANDGroups();
            }
            set
            {
                SetParenthesizeANDGroups(value);
            }
        }

        [DefaultValue(false)]
        public bool ParenthesizeSingleCriterion
        {
            get
            {
                return GetParenthesizeSingleCriterion();
            }
            set
            {
                SetParenthesizeSingleCriterion(value);
            }
        }

        [DefaultValue(false)]
        public bool ExpandVirtualFields
        {
            get
            {
                return GetExpandVirtualFields();
            }
            set
            {
                SetExpandVirtualFields(value);
            }
        }

        [DefaultValue(false)]
        public bool ExpandVirtualObjects
        {
            get
            {
                return GetExpandVirtualObjects();
            }
            set
            {
                SetExpandVirtualObjects(value);
            }
        }

        /// <summary>
        /// Hidden from the property grid; each read renders the query again.
        /// </summary>
        [Browsable(false)]
        public string SQL
        {
            get 
            {
                return GetSQL();
            }
        }

        [Browsable(false)]
        public SQLBuilder SQLBuilder
        {
            get
            {
                return _builder;
            }
        }

        /// <summary>
        /// CreateSQLBuilder is virtual and runs here, before a derived constructor body, so an
        /// override can't use fields that the derived constructor sets. Subscribing to Updated
        /// sends every setting change to OnSQLUpdated.
        /// </summary>
        public BaseSQLBuilder()
        {
            _builder = CreateSQLBuilder();
            _builder.Updated += SQLBuilder_FormatUpdated;
        }

        /// <summary>
        /// Removes the handler so the builder no longer references this component through its
        /// event.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _builder.Updated -= SQLBuilder_FormatUpdated;
            if (_queryBuilder != null)
                _queryBuilder._sqlListeners.Remove(this);
            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns quoting to AsInQueryBuilder and, when a QueryBuilder is attached, copies its
        /// setting at once; with none attached the builder keeps its current quoting.
        /// </summary>
        public void ResetQuoteAllIdentifiers()
        {
            _quoteAllIdentifiers = QuoteAllIdentifiersChoices.AsInQueryBuilder;
            if (QueryBuilder != null)
                _builder.QuoteIdentifiers = QueryBuilder.GetQuoteAllIdentifiersInternal();
        }

        /// <summary>
        /// In the AsInQueryBuilder case this getter also refreshes the builder's quoting from the
        /// QueryBuilder, so reading the property can change builder state and calls NotifyUpdated
        /// if the QueryBuilder's setting differs.
        /// </summary>
        private QuoteAllIdentifiersChoices GetQuoteAllIdentifiers()
        {
            if (QueryBuilder != null && _quoteAllIdentifiers == QuoteAllIdentifiersChoices.AsInQueryBuilder)
            {
                _builder.QuoteIdentifiers = QueryBuilder.GetQuoteAllIdentifiersInternal();
            }
            return _quoteAllIdentifiers;
        }

        private ObjectPrefixSkippingEnum GetObjectPrefixSkipping()
        {
            return _builder.ObjectPrefixSkipping;
        }

        private void SetObjectPrefixSkipping(ObjectPrefixSkippingEnum value)
        {
            _builder.ObjectPrefixSkipping = value;
        }

        /// <summary>
        /// Maps the choice onto the builder: Yes gives IdentQuotation.All, AsInQueryBuilder copies
        /// the QueryBuilder's setting, and any other value gives IfNeed. With AsInQueryBuilder and
        /// no QueryBuilder attached, the builder's quoting is left as it was.
        /// </summary>
        private void SetQuoteAllIdentifiers(QuoteAllIdentifiersChoices value)
        {
            _quoteAllIdentifiers = value;
            if (_quoteAllIdentifiers == QuoteAllIdentifiersChoices.AsInQueryBuilder)
            {
                if (QueryBuilder != null)
                    _builder.QuoteIdentifiers = QueryBuilder.GetQuoteAllIdentifiersInternal();
            }
            else if (_quoteAllIdentifiers == QuoteAllIdentifiersChoices.Yes)
            {
                _builder.QuoteIdentifiers = IdentQuotation.All;
            }
            else
            {
                _builder.QuoteIdentifiers = IdentQuotation.IfNeed;
            }
        }

        /// <summary>
        /// Returns empty text when there is no QueryBuilder or SyntaxProvider, or when the result
        /// query is empty. In sleep mode the QueryBuilder's own SQL is returned unchanged.
        /// Otherwise the result tree is generated if needed and rendered with the main query
        /// format; each call rebuilds from scratch because BeginBuild clears Result.
        /// </summary>
        private string GetSQL()
        {
            if (_queryBuilder != null && _queryBuilder.SyntaxProvider != null)
            {
                if (!_queryBuilder.SleepMode)
                {
                    if (!_queryBuilder.IsResultQueryASTGenerated())
                    {
                        _queryBuilder.GenerateResultQueryAST();
                    }
                    if (!Helpers.IsQueryEmpty(_queryBuilder.ResultQueryAST))
                    {
                        _builder.BeginBuild();
                        try
                        {
                            // EndBuild sits in finally, so the builder's end hook runs even when
                            // rendering throws, and the exception still propagates.
                            _queryBuilder.ResultQueryAST.BuildSQL(_builder, _builder.MainQueryFormat);
                        }
                        finally
                        {
                            _builder.EndBuild();
                        }
                        return _builder.Result;
                    }
                    return "";
                }
                return _queryBuilder.SQL;
            }
            return "";
        }

        /// <summary>
        /// Moves this component from the old QueryBuilder's _sqlListeners to the new one, applies
        /// the quoting rule against the new QueryBuilder, then calls OnSQLUpdated so subscribers
        /// learn the SQL may differ. Setting null only unregisters and raises nothing, and setting
        /// the same instance does nothing.
        /// </summary>
        private void SetQueryBuilder(QueryBuilder value)
        {
            if (!ReferenceEquals(_queryBuilder, value))
            {
                if (_queryBuilder != null)
                    _queryBuilder._sqlListeners.Remove(this);
                _queryBuilder = value;
                if (_queryBuilder != null)
                {
                    if (_quoteAllIdentifiers == QuoteAllIdentifiersChoices.AsInQueryBuilder)
                    {
                        _builder.QuoteIdentifiers = QueryBuilder.GetQuoteAllIdentifiersInternal();
                    }
                    else if (_quoteAllIdentifiers == QuoteAllIdentifiersChoices.Yes)
                    {
                        _builder.QuoteIdentifiers = IdentQuotation.All;
                    }
                    else
                    {
                        _builder.QuoteIdentifiers = IdentQuotation.IfNeed;
                    }
                    _queryBuilder._sqlListeners.Add(this);
                    OnSQLUpdated();
                }
            }
        }

        private SQLBuilderSelectFormat GetDerievedQueryFormat()
        {
            return _builder.FromSubQueryFormat;
        }

        private SQLBuilderSelectFormat GetMainQueryFormat()
        {
            return _builder.MainQueryFormat;
        }

        private int GetRightMargin()
        {
            return _builder.RightMargin;
        }

        private SQLBuilderSelectFormat GetExpressionSubqueryFormat()
        {
            return _builder.ExpressionsSubQueryFormat;
        }

        /// <summary>
        /// Passes the object straight to the builder, which keeps it instead of copying it as it
        /// does for the main and expression formats.
        /// </summary>
        private void SetDerievedQueryFormat(SQLBuilderSelectFormat value)
        {
            _builder.FromSubQueryFormat = value;
        }

        private void SetMainQueryFormat(SQLBuilderSelectFormat value)
        {
            _builder.MainQueryFormat = value;
        }

        private void SetRightMargin(int value)
        {
            _builder.RightMargin = value;
        }

        private void SetExpressionSubqueryFormat(SQLBuilderSelectFormat value)
        {
            _builder.ExpressionsSubQueryFormat = value;
        }

        private bool GetIsUpdating()
        {
            return _builder.IsUpdating;
        }

        private KeywordFormat GetKeywordFormat()
        {
            return _builder.KeywordFormat;
        }

        private void SetKeywordFormat(KeywordFormat value)
        {
            _builder.KeywordFormat = value;
        }

        [Browsable(false)]
        public bool IsUpdating => GetIsUpdating();

        /// <summary>
        /// Quoting is re-derived before SQLUpdated is raised, so handlers that read SQL get the
        /// current rule. Unlike SetQuoteAllIdentifiers, AsInQueryBuilder with no QueryBuilder
        /// attached falls to the last branch and sets IfNeed. The builder's setter notifies only
        /// when the value differs, so repeating the same setting adds no notification. Handlers run
        /// synchronously, and nothing is raised when none are subscribed.
        /// </summary>
        public void OnSQLUpdated()
        {
            if ((_quoteAllIdentifiers == QuoteAllIdentifiersChoices.AsInQueryBuilder) && (_queryBuilder != null))
            {
                _builder.QuoteIdentifiers = _queryBuilder.GetQuoteAllIdentifiersInternal();
            }
            else if (_quoteAllIdentifiers == QuoteAllIdentifiersChoices.Yes)
            {
                _builder.QuoteIdentifiers = IdentQuotation.All;
            }
            else
            {
                _builder.QuoteIdentifiers = IdentQuotation.IfNeed;
            }
            if (SQLUpdated != null)
            {
                SQLUpdated(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Handler for the builder's Updated event, subscribed in the constructor.
        /// </summary>
        protected void SQLBuilder_FormatUpdated(object Sender, EventArgs e)
        {
            OnSQLUpdated();
        }

        /// <summary>
        /// Forwards to the builder's update bracket; calls pair with EndUpdate, ideally in a
        /// finally as Assign does.
        /// </summary>
        public void BeginUpdate()
        {
            _builder.BeginUpdate();
        }

        public void EndUpdate()
        {
            _builder.EndUpdate();
        }

        /// <summary>
        /// The casts to SQLBuilder here and below only restate _builder's declared type.
        /// </summary>
        private bool GetUseAltNames()
        {
            return _builder.UseAltNames;
        }

        private void SetUseAltNames(bool value)
        {
            _builder.UseAltNames = value;
        }

        private SkipKeywordMode GetOuterKeywordInLinks()
        {
            return _builder.OuterKeywordInLinks;
        }

        private void SetOuterKeywordInLinks(SkipKeywordMode value)
        {
            _builder.OuterKeywordInLinks = value;
        }

        private SkipKeywordMode GetInnerKeywordInLinks()
        {
            return _builder.InnerKeywordInLinks;
        }

        private void SetInnerKeywordInLinks(SkipKeywordMode value)
        {
            _builder.InnerKeywordInLinks = value;
        }

        /// <summary>
        /// Factory for the builder this component wraps, called once from the constructor;
        /// PlainTextSQLBuilder overrides it to return a SQLBuilderPiped.
        /// </summary>
        protected virtual SQLBuilder CreateSQLBuilder()
        {
            return null;
        }

        private bool GetParenthesizeANDGroups()
        {
            return _builder.ParenthesizeANDGroups;
        }

        private bool GetParenthesizeSingleCriterion()
        {
            return _builder.ParenthesizeSingleCriterion;
        }

        private void SetParenthesizeANDGroups(bool value)
        {
            _builder.ParenthesizeANDGroups = value;
        }

        private void SetParenthesizeSingleCriterion(bool value)
        {
            _builder.ParenthesizeSingleCriterion = value;
        }

        private SkipKeywordMode GetAsKeywordInExpressionAlias()
        {
            return _builder.AsKeywordInExpressionAlias;
        }

        private void SetAsKeywordInExpressionAlias(SkipKeywordMode value)
        {
            _builder.AsKeywordInExpressionAlias = value;
        }

        private SkipKeywordMode GetAsKeywordInObjectAlias()
        {
            return _builder.AsKeywordInObjectAlias;
        }

        private void SetAsKeywordInObjectAlias(SkipKeywordMode value)
        {
            _builder.AsKeywordInObjectAlias = value;
        }

        private bool GetExpandVirtualFields()
        {
            return _builder.ExpandVirtualFields;
        }

        private void SetExpandVirtualFields(bool value)
        {
            _builder.ExpandVirtualFields = value;
        }

        private bool GetExpandVirtualObjects()
        {
            return _builder.ExpandVirtualObjects;
        }

        private void SetExpandVirtualObjects(bool value)
        {
            _builder.ExpandVirtualObjects = value;
        }
    }
}
