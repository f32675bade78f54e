/*
 * Wraps one real syntax provider, chosen at runtime, and sends every call to it through
 * DetectedSyntaxProvider. Until a provider is detected or copied in by Clone, calls go to a
 * private SQL92SyntaxProvider instance. Detection runs lazily: the metadata-loading and
 * default-name methods that receive a BaseSQLContext call DetectSyntaxProvider on first use.
 * DetectSyntaxProvider can also be called directly to choose again. The rest of the methods
 * (parser and scanner setup, quoting, feature flags, the field-loading queries) never trigger
 * detection. Before detection they answer with SQL-92 behaviour.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;

namespace lanleRa.PelroTec.QueryBuilder
{
    #region Syntax provider that can detect syntax from data provider
    /// <summary>
    /// This syntax provider can detect actual using syntax provider 
    /// from current data provider the first time when it's need to do
    /// </summary>
    [ToolboxBitmap(typeof(AutoSyntaxProvider))]
    [ToolboxItem(true)]
    public class AutoSyntaxProvider : BaseSyntaxProvider
    {
        // Used while no syntax provider has been detected
        private SQL92SyntaxProvider DefaultSyntaxProvider;

        // Syntax provider detected from the data provider or set by Clone; null until detected
        private BaseSyntaxProvider fSyntaxProviderInternal;

        /// <summary>
        /// This is real syntax provider that do all work.
        /// It's equals to fSyntaxProviderInternal, but 
        /// DetectedSyntaxProvider is so fast if detected already
        /// </summary>
        public BaseSyntaxProvider DetectedSyntaxProvider
        {
            // Never null: it falls back to the default provider, which the constructor and Clone
            // always set. So callers can use the result without checking.
            get
            {
                return GetSyntaxProviderInternal();
            }
        }

        #region Constructor & destructor
        /// <summary>
        /// Starts undetected, so every call goes to the SQL92SyntaxProvider default until a
        /// metadata call or DetectSyntaxProvider installs a real provider.
        /// </summary>
        public AutoSyntaxProvider()
        {
            DefaultSyntaxProvider = new SQL92SyntaxProvider();
            fSyntaxProviderInternal = null;
        }

        #endregion

        #region Overridings

        /// <summary>
        /// The clone receives its own copies of the default and of the detected provider; if
        /// detection has not happened, the clone still detects on first metadata access.
        /// </summary>
        public override BaseSyntaxProvider Clone()
        {
            // Both provider fields are replaced with their own clones, so the copy and the
            // original never share a provider instance. A detected provider stays detected in the
            // copy.
            AutoSyntaxProvider clone = (AutoSyntaxProvider)base.Clone();
            clone.DefaultSyntaxProvider = (SQL92SyntaxProvider)DefaultSyntaxProvider.Clone();
            clone.fSyntaxProviderInternal = fSyntaxProviderInternal != null ? fSyntaxProviderInternal.Clone() : null;
            return clone;
        }

        /// <summary>
        /// The detected provider wins over the default whenever it is set. Nothing else chooses the
        /// target of the forwarded calls.
        /// </summary>
        private BaseSyntaxProvider GetSyntaxProviderInternal()
        {
            if (fSyntaxProviderInternal != null)
                return fSyntaxProviderInternal;
            else
                return DefaultSyntaxProvider;
        }

        /// <summary>
        /// Does not detect, so a scanner or parser built before the first metadata call uses the
        /// SQL-92 classes.
        /// </summary>
        internal override Type GetScannerClass()
        {
            return DetectedSyntaxProvider.GetScannerClass();
        }

        internal override Type GetParserClass()
        {
            return DetectedSyntaxProvider.GetParserClass();
        }

        internal override void SetParserParams(BaseParser parser)
        {
            DetectedSyntaxProvider.SetParserParams(parser);
        }

        internal override void SetScannerParams(BaseScanner scanner)
        {
            DetectedSyntaxProvider.SetScannerParams(scanner);
        }

        /// <summary>
        /// Reads and writes go to whichever provider is current at the time of the call.
        /// </summary>
        protected override IdentCaseSensitivity GetIdentCaseSens()
        {
            return DetectedSyntaxProvider.IdentCaseSens;
        }

        protected override void SetIdentCaseSens(IdentCaseSensitivity value)
        {
            DetectedSyntaxProvider.IdentCaseSens = value;
        }

        /// <summary>
        /// Quote strings come from the current provider. Before detection, identifiers are quoted
        /// the SQL-92 way.
        /// </summary>
        public override string GetQuoteBegin()
        {
            return DetectedSyntaxProvider.QuoteBegin;
        }

        public override string GetQuoteEnd()
        {
            return DetectedSyntaxProvider.QuoteEnd;
        }

        public override void GetStarAggregateNames(SQLQualifiedNameList names)
        {
            DetectedSyntaxProvider.GetStarAggregateNames(names);
        }

        public override void Get1ParamAggregateNames(SQLQualifiedNameList names)
        {
            DetectedSyntaxProvider.Get1ParamAggregateNames(names);
        }

        public override void GetPrefixed1ParamAggregateNames(SQLQualifiedNameList names)
        {
            DetectedSyntaxProvider.GetPrefixed1ParamAggregateNames(names);
        }

        public override void GetBuiltinFunctionNames(SQLQualifiedNameList names)
        {
            DetectedSyntaxProvider.GetBuiltinFunctionNames(names);
        }


        public override void GetComparisonOperators(IList sl)
        {
            DetectedSyntaxProvider.GetComparisonOperators(sl);
        }

        public override void GetUnionOperatorList(IList sl)
        {
            DetectedSyntaxProvider.GetUnionOperatorList(sl);
        }

        public override int FindFieldInFieldList(SQLObjectColumn field, MetadataFieldList fieldList)
        {
            return DetectedSyntaxProvider.FindFieldInFieldList(field, fieldList);
        }

        public override int IsColumnOfDBObject(SQLObjectColumn column, SQLDatabaseObject dbObject)
        {
            return DetectedSyntaxProvider.IsColumnOfDBObject(column, dbObject);
        }

        /// <summary>
        /// Forwards without detecting and without clearing an earlier detection. A connection
        /// change keeps the provider already chosen until DetectSyntaxProvider is called again.
        /// </summary>
        public override void ConnectionChanged(BaseMetadataProvider metadataProvider)
        {
            DetectedSyntaxProvider.ConnectionChanged(metadataProvider);
        }

        public override bool IsSupportANSIJoins()
        {
            return DetectedSyntaxProvider.IsSupportANSIJoins();
        }

        public override bool IsForceBinaryANSIJoins()
        {
            return DetectedSyntaxProvider.IsForceBinaryANSIJoins();
        }

        public override bool IsSupportOracleJoins()
        {
            return DetectedSyntaxProvider.IsSupportOracleJoins();
        }

        public override bool IsSupportCrossJoin()
        {
            return DetectedSyntaxProvider.IsSupportCrossJoin();
        }

        public override bool IsUniversalExpressions()
        {
            return DetectedSyntaxProvider.IsUniversalExpressions();
        }

        public override bool IsSupportAllTableFieldsSelection()
        {
            return DetectedSyntaxProvider.IsSupportAllTableFieldsSelection();
        }

        public override bool IsSupportViews()
        {
            return DetectedSyntaxProvider.IsSupportViews();
        }

        public override bool IsSupportProcedures()
        {
            return DetectedSyntaxProvider.IsSupportProcedures();
        }

        public override bool IsSupportSynonyms()
        {
            return DetectedSyntaxProvider.IsSupportSynonyms();
        }

        public override bool IsSupportUnions()
        {
            return DetectedSyntaxProvider.IsSupportUnions();
        }

        public override bool IsSupportBracketsInUnions()
        {
            return DetectedSyntaxProvider.IsSupportBracketsInUnions();
        }

        public override bool IsSupportDerivedTables()
        {
            return DetectedSyntaxProvider.IsSupportDerivedTables();
        }

        public override bool IsSupportSubQueryUnions()
        {
            return DetectedSyntaxProvider.IsSupportSubQueryUnions();
        }

        public override bool IsSupportSubQueryBracketsInUnions()
        {
            return DetectedSyntaxProvider.IsSupportSubQueryBracketsInUnions();
        }

        public override bool IsSupportSubQueryDerivedTables()
        {
            return DetectedSyntaxProvider.IsSupportSubQueryDerivedTables();
        }

        public override bool IsSupportDatabases()
        {
            return DetectedSyntaxProvider.IsSupportDatabases();
        }

        public override bool IsSupportSchemas()
        {
            return DetectedSyntaxProvider.IsSupportSchemas();
        }

        public override bool IsOuterKeywordInLinksMandatory()
        {
            return DetectedSyntaxProvider.IsOuterKeywordInLinksMandatory();
        }

        public override Type GetEditPropsFormClass(object ForObj)
        {
            return DetectedSyntaxProvider.GetEditPropsFormClass(ForObj);
        }

        //new for visual databse tools
        public override SyntaxSupportsConectedServer IsSupportConectedServer(BaseMetadataProvider metadataProvider)
        {
            return DetectedSyntaxProvider.IsSupportConectedServer(metadataProvider);
        }

        #endregion

        #region Detect SyntaxProvider
        /// <summary>
        /// Is syntax provider already detected by detecting
        /// syntax logic implemented here or syntax set manually.
        /// </summary>
        /// <returns> True if syntax provider set internally.</returns>
        public bool IsSyntaxProviderDetected()
        {
            // Also true after Clone copied a detected provider, and after an explicit
            // DetectSyntaxProvider call.
            return (fSyntaxProviderInternal != null);
        }

        /// <summary>
        /// Detect which syntax provider will be used internally,
        /// see description at fSyntaxProviderInternal field
        /// </summary>
        /// <param name="sqlContext">Actual <see cref="BaseSQLContext"/> class.</param>
        public void DetectSyntaxProvider(BaseSQLContext sqlContext)
        {
            // Cleared first so that, if autodetection or instance creation throws, the object is
            // back in the undetected state. Calls then use the default again, and the next
            // metadata call retries.
            fSyntaxProviderInternal = null;
            // sqlContext must not be null, because its MetadataProvider is read here.
            Type dSyntaxClass = Helpers.AutodetectSyntaxProvider(sqlContext.MetadataProvider);
            // When the helper cannot identify the server, a fresh SQL92SyntaxProvider is
            // installed. Detection still counts as done, so it is not retried.
            if (dSyntaxClass == null)
                dSyntaxClass = typeof(SQL92SyntaxProvider);

            // The chosen type must have a public parameterless constructor and derive from
            // BaseSyntaxProvider, or this line throws.
            fSyntaxProviderInternal = (BaseSyntaxProvider)Activator.CreateInstance(dSyntaxClass);
        }
        #endregion

        // Queries for getting metadata

        #region Queries for getting metadata

        public override string GetQueryToLoadFieldsForObject(string fieldName, string objectExpression)
        {
            // The query-building methods forward without detecting. Their SQL text depends on
            // whether a metadata call has already happened.
            return DetectedSyntaxProvider.GetQueryToLoadFieldsForObject(fieldName, objectExpression);
        }

        public override string GetQueryToLoadFieldsForTable(string fieldName, string tableName)
        {
            return DetectedSyntaxProvider.GetQueryToLoadFieldsForTable(fieldName, tableName);
        }

        public override string GetQueryToLoadFieldsForView(string fieldName, string viewName)
        {
            return DetectedSyntaxProvider.GetQueryToLoadFieldsForView(fieldName, viewName);
        }

        public override string GetQueryToLoadFieldsForProcedure(string fieldName, string procedureExpression, string parameters)
        {
            return DetectedSyntaxProvider.GetQueryToLoadFieldsForProcedure(fieldName, procedureExpression, parameters);
        }

        public override string GetQueryToLoadFieldsForSynonym(string fieldName, string synonymName)
        {
            return DetectedSyntaxProvider.GetQueryToLoadFieldsForSynonym(fieldName, synonymName);
        }
        #endregion

        // methods of loading metadata

        #region  methods that load metadata from server to syntax provider

        public override void GetDatabaseList(BaseSQLContext sqlContext, SQLQualifiedNameList databaseList)
        {
            // Same lazy pattern in each method that takes a BaseSQLContext: detect once on first
            // use, then forward. Later calls skip detection because the field is set.
            if (!IsSyntaxProviderDetected())
            {
                DetectSyntaxProvider(sqlContext);
            }
            DetectedSyntaxProvider.GetDatabaseList(sqlContext, databaseList);
        }

        public override void LoadMetadataObjects(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            if (!IsSyntaxProviderDetected())
            {
                DetectSyntaxProvider(sqlContext);
            }
            DetectedSyntaxProvider.LoadMetadataObjects(sqlContext, metadataContainer, metadataFilter, database);
        }

        public override void LoadMetadataRelations(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            if (!IsSyntaxProviderDetected())
            {
                DetectSyntaxProvider(sqlContext);
            }
            DetectedSyntaxProvider.LoadMetadataRelations(sqlContext, metadataContainer, metadataFilter, database);
        }
        #endregion    

        #region Default name definition methods

        // methods that define defaults for used in a query names, such as database or schema
        internal override void ResetCachedDefaultDatabaseName()
        {
            // Forwards the cache reset to the current provider, which is the default one when
            // nothing has been detected.
            if (DetectedSyntaxProvider != null)
            {
                DetectedSyntaxProvider.ResetCachedDefaultDatabaseName();
            }
        }

        /// <summary>
        /// The first call to this method may run detection, which queries the metadata provider.
        /// </summary>
        public override SQLQualifiedName GetDefaultDatabaseName(BaseSQLContext sqlContext)
        {
            if (!IsSyntaxProviderDetected())
            {
                DetectSyntaxProvider(sqlContext);
            }
            return DetectedSyntaxProvider.GetDefaultDatabaseName(sqlContext);
        }

        public override void GetDefaultSchemaNames(BaseSQLContext sqlContext, SQLIdentifiersCollection defaultSchemaNames)
        {
            if (!IsSyntaxProviderDetected())
            {
                DetectSyntaxProvider(sqlContext);
            }
            DetectedSyntaxProvider.GetDefaultSchemaNames(sqlContext, defaultSchemaNames);
        }

        #endregion

        public override AstTokenIdentifier GetEmptySchemaName(BaseSQLContext sqlContext)
        {
            if (!IsSyntaxProviderDetected())
            {
                DetectSyntaxProvider(sqlContext);
            }
            return DetectedSyntaxProvider.GetEmptySchemaName(sqlContext);
        }

        /// <summary>
        /// Forwards without detecting, like the other calls that have no BaseSQLContext.
        /// </summary>
        public override string CreateWrapperForStoredProc(string storedProcCallExpression)
        {
            return DetectedSyntaxProvider.CreateWrapperForStoredProc(storedProcCallExpression);
        }
    }
    #endregion
}
