/*
 * Forwards every syntax call to another provider: the one detected for the current connection, or
 * a built-in SQL-92 provider until detection has run. Detection runs lazily, at the first metadata
 * call made while nothing is detected. It uses Helpers.AutodetectSyntaxProvider on the context's
 * metadata provider and falls back to the SQL-92 type. Parser and scanner selection, quoting,
 * feature flags and query text builders never start detection themselves. They answer from
 * whichever provider is current, so their results can change after the first metadata call.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
  /// <summary>
  /// ToolboxItem(true) offers the component in the Windows Forms designer toolbox, and
  /// ToolboxBitmap takes its icon from a resource embedded alongside this type.
  /// </summary>
  [ToolboxItem(true)]
  [ToolboxBitmapAttribute(typeof(AutoSyntaxProvider), "Syntax.AutoSyntaxProvider.bmp")]
  public class AutoSyntaxProvider : BaseSyntaxProvider
  {
    /// <summary>
    /// Created once in the constructor and used whenever no provider has been detected.
    /// </summary>
    readonly SQL92SyntaxProvider _defaultSyntaxProvider;

    /// <summary>
    /// Stays null until DetectSyntaxProvider runs; Clone copies it when set.
    /// IsSyntaxProviderDetected reports whether it is non-null.
    /// </summary>
    BaseSyntaxProvider _syntaxProviderInternal;

    /// <summary>
    /// Provider detected to current connection
    /// </summary>
    public BaseSyntaxProvider DetectedSyntaxProvider
    {
      get { return GetSyntaxProviderInternal(); }
    }

    public AutoSyntaxProvider()
    {
      _defaultSyntaxProvider = new SQL92SyntaxProvider();
      _syntaxProviderInternal = null;
    }

    public override BaseSyntaxProvider Clone()
    {
      AutoSyntaxProvider result;
      result = (AutoSyntaxProvider)base.Clone();
      // the clone gets its own copy of the detected provider, or detects on first metadata access
      result._syntaxProviderInternal = _syntaxProviderInternal != null ? _syntaxProviderInternal.Clone() : null;
      return result;
    }

    #region internal methods

    /// <summary>
    /// Never returns null, because the default is assigned in the constructor and is readonly.
    /// </summary>
    BaseSyntaxProvider GetSyntaxProviderInternal()
    {
      if (_syntaxProviderInternal != null)
        return _syntaxProviderInternal;
      else
        return _defaultSyntaxProvider;
    }

    /// <summary>
    /// Scanner and parser classes come from the current provider, so text handled before detection
    /// is scanned and parsed with the SQL-92 provider's classes.
    /// </summary>
    internal override Type GetScannerClass()
    {
      return DetectedSyntaxProvider.GetScannerClass();
    }

    internal override Type GetParserClass()
    {
      return DetectedSyntaxProvider.GetParserClass();
    }

    /// <summary>
    /// The settings come from the provider current at this call. That is the provider that supplied
    /// the parser class only if no detection ran in between.
    /// </summary>
    internal override void SetParserParams(BaseParser parser)
    {
      DetectedSyntaxProvider.SetParserParams(parser);
    }

    internal override void SetScannerParams(BaseScanner scanner)
    {
      DetectedSyntaxProvider.SetScannerParams(scanner);
    }
    #endregion

    protected override IdentCaseSensitivity GetIdentCaseSens()
    {
      return DetectedSyntaxProvider.IdentCaseSens;
    }

    /// <summary>
    /// The value is stored on the current provider only. DetectSyntaxProvider creates a fresh
    /// instance, so a value set before detection is not carried over to the detected provider.
    /// </summary>
    protected override void SetIdentCaseSens(IdentCaseSensitivity value)
    {
      DetectedSyntaxProvider.IdentCaseSens = value;
    }

    /// <summary>
    /// Return quote begin string
    /// </summary>
    public override string GetQuoteBegin()
    {
      // Before detection, this returns the SQL-92 provider's quote strings.
      return DetectedSyntaxProvider.QuoteBegin;
    }

    /// <summary>
    /// Return quote end string
    /// </summary>
    public override string GetQuoteEnd()
    {
      return DetectedSyntaxProvider.QuoteEnd;
    }

    /// <summary>
    /// Return list of agregate function names, which has * parameter
    /// </summary>
    public override void GetStarAggregateNames(SQLQualifiedNameList names)
    {
      DetectedSyntaxProvider.GetStarAggregateNames(names);
    }

    /// <summary>
    /// Return list of agregate function names, which has single parameter
    /// </summary>
    public override void Get1ParamAggregateNames(SQLQualifiedNameList names)
    {
      DetectedSyntaxProvider.Get1ParamAggregateNames(names);
    }

    public override void GetPrefixed1ParamAggregateNames(SQLQualifiedNameList names)
    {
      DetectedSyntaxProvider.GetPrefixed1ParamAggregateNames(names);
    }

    /// <summary>
    /// Return list of builtin function names, which must be parsed in tree
    /// </summary>
    public override void GetBuiltinFunctionNames(SQLQualifiedNameList names)
    {
      DetectedSyntaxProvider.GetBuiltinFunctionNames(names);
    }

    /// <summary>
    /// Return list of comparison operators
    /// </summary>
    public override void GetComparisonOperators(IList sl)
    {
      DetectedSyntaxProvider.GetComparisonOperators(sl);
    }

    /// <summary>
    /// Return list of union operators
    /// </summary>
    public override void GetUnionOperatorList(IList sl)
    {
      DetectedSyntaxProvider.GetUnionOperatorList(sl);
    }

    /// <summary>
    /// Searches field by name in field list
    /// </summary>
    public override int FindFieldInFieldList(SQLObjectColumn field, MetadataFieldList fieldList)
    {
      return DetectedSyntaxProvider.FindFieldInFieldList(field, fieldList);
    }

    /// <summary>
    /// Returns whether the column belongs to dataset and index of field in this dataset
    /// </summary>
    /// <returns>All results are incremented by 1 because of execution speed optimization, 0 - is not found</returns>
    public override int IsColumnOfDBObject(SQLObjectColumn column, SQLDatabaseObject dbObject)
    {
      // The offset-by-one result is passed through unchanged, so 0 still means not found and 3
      // means field index 2.
      return DetectedSyntaxProvider.IsColumnOfDBObject(column, dbObject);
    }

    /// <summary>
    /// Method called when connection is changed and metadata reloaded
    /// </summary>
    public override void ConnectionChanged(BaseMetadataProvider metadataProvider)
    {
      // Forwards to the current provider only and keeps it. _syntaxProviderInternal is not
      // cleared, so a provider detected for an earlier connection stays in use until
      // DetectSyntaxProvider is called again.
      DetectedSyntaxProvider.ConnectionChanged(metadataProvider);
    }

    #region feature flags
    /// <summary>
    /// Whether is support ANSI JOINs, e.g. "A inner join B on (A.X = B.X)" or "A left outer join B using (X)"
    /// </summary>
    public override bool IsSupportANSIJoins()
    {
      // Like every feature flag below, this is answered by the current provider without starting
      // detection, so before the first metadata call the flags reflect SQL-92.
      return DetectedSyntaxProvider.IsSupportANSIJoins();
    }

    /// <summary>
    /// Whether is must be forced binaryANSIJoins
    /// </summary>
    public override bool IsForceBinaryANSIJoins()
    {
      return DetectedSyntaxProvider.IsForceBinaryANSIJoins();
    }

    /// <summary>
    /// Whether is support Oracle JOINs, e.g. "A, B where A.X = B.X(+)"
    /// </summary>
    public override bool IsSupportOracleJoins()
    {
      return DetectedSyntaxProvider.IsSupportOracleJoins();
    }

    /// <summary>
    /// Whether is support cross join, e.g. "A cross join B"
    /// </summary>
    public override bool IsSupportCrossJoin()
    {
      return DetectedSyntaxProvider.IsSupportCrossJoin();
    }

    /// <summary>
    /// Whether is universal expressions: This is experimental feature, which 
    /// dinamically loads extenders for all build-in functions and expressions, so
    /// they may be parsed without knowing desired syntax.
    /// Note: This is not implement yet, since control, which should be used for node, is unknown untile
    /// the node is parsed, but control creation must be passed as params to all node values.
    /// </summary>
    public override bool IsUniversalExpressions()
    {
      return DetectedSyntaxProvider.IsUniversalExpressions();
    }

    /// <summary>
    /// Whether is support special syntax to select all fields in table, e.g. "select emp.* from emp"
    /// </summary>
    public override bool IsSupportAllTableFieldsSelection()
    {
      return DetectedSyntaxProvider.IsSupportAllTableFieldsSelection();
    }

    /// <summary>
    /// Whether syntax supports views
    /// </summary>
    public override bool IsSupportViews()
    {
      return DetectedSyntaxProvider.IsSupportViews();
    }

    /// <summary>
    /// Whether syntax supports stored procedures
    /// </summary>
    public override bool IsSupportProcedures()
    {
      return DetectedSyntaxProvider.IsSupportProcedures();
    }

    /// <summary>
    /// Whether syntax supports synonyms
    /// </summary>
    public override bool IsSupportSynonyms()
    {
      return DetectedSyntaxProvider.IsSupportSynonyms();
    }

    /// <summary>
    /// Whether is support union queries, e.g. "SELECT...UNION ALL SELECT..." 
    /// </summary>
    public override bool IsSupportUnions()
    {
      return DetectedSyntaxProvider.IsSupportUnions();
    }

    /// <summary>
    /// Whether is support brackets around queries in unions, e.g. "(SELECT...)
    /// </summary>
    public override bool IsSupportBracketsInUnions()
    {
      return DetectedSyntaxProvider.IsSupportBracketsInUnions();
    }

    /// <summary>
    /// Whether is support derived tables in from expression list, e.g. "from (select * from T) AAA"
    /// </summary>
    public override bool IsSupportDerivedTables()
    {
      return DetectedSyntaxProvider.IsSupportDerivedTables();
    }
    #endregion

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

    public override bool IsAsKeywordInExpressionAliasMandatory()
    {
      return DetectedSyntaxProvider.IsAsKeywordInExpressionAliasMandatory();
    }

    public override bool IsAsKeywordInObjectAliasMandatory()
    {
      return DetectedSyntaxProvider.IsAsKeywordInObjectAliasMandatory();
    }

    public override bool IsOuterKeywordInLinksMandatory()
    {
      return DetectedSyntaxProvider.IsOuterKeywordInLinksMandatory();
    }

    public override bool IsSupportNullOrdering()
    {
      return DetectedSyntaxProvider.IsSupportNullOrdering();
    }

    /// <summary>
    /// Returns function name, which must be used for upper case conversion.
    /// Empty string means that no function need be used.
    /// </summary>
    /// <returns></returns>
    public override string GetUpperCaseFunctionName()
    {
      return DetectedSyntaxProvider.GetUpperCaseFunctionName();
    }

    /// <summary>
    /// Return class of additional properties form class by passed object
    /// </summary>
    public override Type GetEditPropsFormClass(object forObj)
    {
      return DetectedSyntaxProvider.GetEditPropsFormClass(forObj);
    }

    /// <summary>
    /// Takes a metadata provider as an argument but still asks the current provider, and does not
    /// run detection.
    /// </summary>
    public override SyntaxSupportsConectedServer IsSupportConectedServer(BaseMetadataProvider metadataProvider)
    {
      return DetectedSyntaxProvider.IsSupportConectedServer(metadataProvider);
    }

    #region internal stuff
    /// <summary>
    /// True once DetectSyntaxProvider has assigned a provider, and also on a copy Clone made of it.
    /// </summary>
    public bool IsSyntaxProviderDetected()
    {
      return _syntaxProviderInternal != null;
    }

    /// <summary>
    /// Always replaces the current provider, even when one was already detected. The field is
    /// cleared first, so while Helpers.AutodetectSyntaxProvider runs, every call on this object
    /// answers from the SQL-92 default. If detection throws, the field stays null and the next
    /// metadata call tries again.
    /// </summary>
    public void DetectSyntaxProvider(BaseSQLContext sqlContext)
    {
      _syntaxProviderInternal = null;
      Type detectedSyntaxClass = Helpers.AutodetectSyntaxProvider(sqlContext.MetadataProvider);
      // A null result means no dialect was recognized. SQL-92 is then used, but unlike the
      // constructor default it counts as detected.
      if (detectedSyntaxClass == null)
        detectedSyntaxClass = typeof(SQL92SyntaxProvider);
      // Activator.CreateInstance needs a public parameterless constructor on the detected type.
      // Each detection makes a new instance, so settings on the previous provider are dropped.
      _syntaxProviderInternal = (BaseSyntaxProvider)Activator.CreateInstance(detectedSyntaxClass);
      // Notifications are sent only after the new provider is assigned, so anything they trigger
      // reads the detected dialect.
      SendNotifications();
    }

    /// <summary>
    /// These query text builders do not detect first, so before any metadata call they return the
    /// SQL-92 provider's text.
    /// </summary>
    public override string GetQueryToLoadFieldsForObject(string fieldName, string objectExpression)
    {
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

    /// <summary>
    /// Metadata calls share one pattern: if nothing is detected yet, detect through the given
    /// context's metadata provider, then forward. These calls are the only place where detection
    /// starts on its own.
    /// </summary>
    public override void GetDatabaseList(BaseSQLContext sqlContext, SQLQualifiedNameList databaseList)
    {
      if (!IsSyntaxProviderDetected())
        DetectSyntaxProvider(sqlContext);
      DetectedSyntaxProvider.GetDatabaseList(sqlContext, databaseList);
    }

    public override void LoadMetadataObjects(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
    {
      if (!IsSyntaxProviderDetected())
        DetectSyntaxProvider(sqlContext);
      DetectedSyntaxProvider.LoadMetadataObjects(sqlContext, metadataContainer, metadataFilter, database);
    }

    public override void LoadMetadataRelations(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
    {
      if (!IsSyntaxProviderDetected())
        DetectSyntaxProvider(sqlContext);
      DetectedSyntaxProvider.LoadMetadataRelations(sqlContext, metadataContainer, metadataFilter, database);
    }

    internal override void ResetCachedDefaultDatabaseName()
    {
      // Resets the cache of the current provider only, and starts no detection.
      if (DetectedSyntaxProvider != null)
        DetectedSyntaxProvider.ResetCachedDefaultDatabaseName();
    }

    /// <summary>
    /// Detection runs here first if needed, so the default database name always comes from a
    /// detected provider.
    /// </summary>
    public override SQLQualifiedName GetDefaultDatabaseName(BaseSQLContext sqlContext)
    {
      if (!IsSyntaxProviderDetected())
        DetectSyntaxProvider(sqlContext);
      return DetectedSyntaxProvider.GetDefaultDatabaseName(sqlContext);
    }

    public override void GetDefaultSchemaNames(BaseSQLContext sqlContext, SQLIdentifiersCollection defaultSchemaNames)
    {
      if (!IsSyntaxProviderDetected())
        DetectSyntaxProvider(sqlContext);
      DetectedSyntaxProvider.GetDefaultSchemaNames(sqlContext, defaultSchemaNames);
    }

    public override AstTokenIdentifier GetEmptySchemaName(BaseSQLContext sqlContext)
    {
      if (!IsSyntaxProviderDetected())
        DetectSyntaxProvider(sqlContext);
      return DetectedSyntaxProvider.GetEmptySchemaName(sqlContext);
    }

    /// <summary>
    /// Does not detect, so the wrapper text comes from whichever provider is current.
    /// </summary>
    public override string CreateWrapperForStoredProc(string storedProcCallExpression)
    {
      return DetectedSyntaxProvider.CreateWrapperForStoredProc(storedProcCallExpression);
    }

    public override bool IsFixedSizeType(string type)
    {
      return DetectedSyntaxProvider.IsFixedSizeType(type);
    }

    /// <summary>
    /// Per-object metadata loads follow the same detect-then-forward order. The first of them on a
    /// new instance fixes the dialect for all later calls.
    /// </summary>
    public override void LoadMetadataForTable(BaseSQLContext sqlContext, MetadataTable metadataTable)
    {
      if (!IsSyntaxProviderDetected())
        DetectSyntaxProvider(sqlContext);
      DetectedSyntaxProvider.LoadMetadataForTable(sqlContext, metadataTable);
    }

    public override void LoadMetadataForView(BaseSQLContext sqlContext, MetadataView metadataView)
    {
      if (!IsSyntaxProviderDetected())
        DetectSyntaxProvider(sqlContext);
      DetectedSyntaxProvider.LoadMetadataForView(sqlContext, metadataView);
    }

    public override void LoadMetadataForProcedure(BaseSQLContext sqlContext, MetadataProcedure metadataProcedure)
    {
      if (!IsSyntaxProviderDetected())
        DetectSyntaxProvider(sqlContext);
      DetectedSyntaxProvider.LoadMetadataForProcedure(sqlContext, metadataProcedure);
    }

    public override void LoadMetadataForSynonym(BaseSQLContext sqlContext, MetadataSynonym metadataSynonym)
    {
      if (!IsSyntaxProviderDetected())
        DetectSyntaxProvider(sqlContext);
      DetectedSyntaxProvider.LoadMetadataForSynonym(sqlContext, metadataSynonym);
    }

    /// <summary>
    /// Loading fields for an arbitrary query also detects first, so the detected provider handles
    /// the query.
    /// </summary>
    public override void LoadFieldsForQuery(BaseSQLContext sqlContext, string query, MetadataFieldList fieldList)
    {
      if (!IsSyntaxProviderDetected())
        DetectSyntaxProvider(sqlContext);
      DetectedSyntaxProvider.LoadFieldsForQuery(sqlContext, query, fieldList);
    }

    public override void LoadFieldsForObjectFromServer(BaseSQLContext sqlContext, MetadataObject metadataObject)
    {
      if (!IsSyntaxProviderDetected())
        DetectSyntaxProvider(sqlContext);
      DetectedSyntaxProvider.LoadFieldsForObjectFromServer(sqlContext, metadataObject);
    }

    public override void LoadFieldsForTableFromServer(BaseSQLContext sqlContext, MetadataTable metadataTable)
    {
      if (!IsSyntaxProviderDetected())
        DetectSyntaxProvider(sqlContext);
      DetectedSyntaxProvider.LoadFieldsForTableFromServer(sqlContext, metadataTable);
    }

    public override void LoadFieldsForViewFromServer(BaseSQLContext sqlContext, MetadataView metadataView)
    {
      if (!IsSyntaxProviderDetected())
        DetectSyntaxProvider(sqlContext);
      DetectedSyntaxProvider.LoadFieldsForViewFromServer(sqlContext, metadataView);
    }

    public override void LoadParamsForProcedureFromServer(BaseSQLContext sqlContext, MetadataProcedure metadataProcedure)
    {
      if (!IsSyntaxProviderDetected())
        DetectSyntaxProvider(sqlContext);
      DetectedSyntaxProvider.LoadParamsForProcedureFromServer(sqlContext, metadataProcedure);
    }

    public override void LoadFieldsForProcedureFromServer(BaseSQLContext sqlContext, MetadataProcedure metadataProcedure)
    {
      if (!IsSyntaxProviderDetected())
        DetectSyntaxProvider(sqlContext);
      DetectedSyntaxProvider.LoadFieldsForProcedureFromServer(sqlContext, metadataProcedure);
    }

    public override void LoadFieldsForSynonymFromServer(BaseSQLContext sqlContext, MetadataSynonym metadataSynonym)
    {
      if (!IsSyntaxProviderDetected())
        DetectSyntaxProvider(sqlContext);
      DetectedSyntaxProvider.LoadFieldsForSynonymFromServer(sqlContext, metadataSynonym);
    }

    /// <summary>
    /// Extender classes are looked up on the current provider without detection, so before the
    /// first metadata call they come from the SQL-92 provider.
    /// </summary>
    public override Type FindExtenderClass(Type nodeClass, bool fromParent)
    {
      return DetectedSyntaxProvider.FindExtenderClass(nodeClass, fromParent);
    }

    public override bool IsSupportCTE()
    {
      return DetectedSyntaxProvider.IsSupportCTE();
    }

    public override bool IsSupportSubQueryCTE()
    {
      return DetectedSyntaxProvider.IsSupportSubQueryCTE();
    }

    public override bool IsSupportEmptyBracketsInStoredProcs()
    {
      return DetectedSyntaxProvider.IsSupportEmptyBracketsInStoredProcs();
    }

    public override bool IsVariablePrecisionType(string typeName)
    {
      return DetectedSyntaxProvider.IsVariablePrecisionType(typeName);
    }

    public override bool IsInnerKeywordInLinksMandatory()
    {
      return DetectedSyntaxProvider.IsInnerKeywordInLinksMandatory();
    }

    /// <summary>
    /// Like the earlier flags, the remaining ones never start detection.
    /// </summary>
    public override bool IsSupportTransactSQLJoins()
    {
      return DetectedSyntaxProvider.IsSupportTransactSQLJoins();
    }

    #endregion

  }
}
