/*
 * Adapts the generic query-builder syntax provider to Microsoft SQL Server: it supplies the
 * scanner and parser types, identifier quoting, operator, union, aggregate and built-in function
 * lists, and the queries that read catalog metadata from a connected server. Most metadata methods
 * first try a LoadMetadataHelpers routine and call the base implementation only when that routine
 * reports failure. The ServerVersion property is the shared state: it sets the parser's version
 * number, decides whether comma joins and EXCEPT/INTERSECT are offered, and selects the catalog
 * query used for fields, and LoadMetadataObjects replaces Auto with a detected version. The
 * current database name is cached after the first lookup and released by Dispose or
 * ResetCachedDefaultDatabaseName.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Data;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
  /// <summary>
  /// Specific syntax support for MS SQL Server(6.5+)
  /// </summary>
  [ToolboxItem(true)]
  [ToolboxBitmapAttribute(typeof(MSSQLSyntaxProvider), "Syntax.MSSQLSyntaxProvider.bmp")]
  public class MSSQLSyntaxProvider : BaseSyntaxProvider
  {
    /// <summary>
    /// Returned and set only through DefaultSchema and copied by Clone; GetDefaultSchemaNames adds
    /// its own literal "dbo" and does not read this field.
    /// </summary>
    private string _defaultSchema = "dbo";
    /// <summary>
    /// Comparisons such as &lt;= MSSQL2000 and &gt;= MSSQL2005 depend on the declared order of
    /// MSSQLServerVersion, so reordering that enum changes join, union and field-loading behaviour.
    /// </summary>
    private MSSQLServerVersion _serverVersion;
    /// <summary>
    /// Cached result of GetDefaultDatabaseName, owned by this provider; it is disposed and nulled
    /// in Dispose and ResetCachedDefaultDatabaseName, so the next lookup queries again.
    /// </summary>
    private SQLQualifiedName _defaultDatabaseName;
    private bool _denyIntoClause; 

    /// <summary>
    /// Init object
    /// </summary>
    public MSSQLSyntaxProvider()
    {
      // Each registration pairs an AST node type with an MS SQL extender type; for example,
      // expression items gain a trailing COLLATE and subquery selects gain TOP and INTO, as built
      // by the extenders in the syntax tree.
      RegisterExtender(typeof(SQLExpressionItem), typeof(MSSQLExpressionItemExtender));
      RegisterExtender(typeof(SQLSubQuerySelectExpression), typeof(MSSQLSubQuerySelectExpressionExtender));
      RegisterExtender(typeof(SQLGroupByList), typeof(MSSQLGroupByListExtender));
      RegisterExtender(typeof(SQLSelectStatement), typeof(MSSQLSelectStatementExtender));
      RegisterExtender(typeof(SQLFromSource), typeof(MSSQLFromSourceExtender));
    }

    /// <summary>
    /// Server version we are using
    /// </summary>
    [DefaultValue(MSSQLServerVersion.Auto)]
    public MSSQLServerVersion ServerVersion
    {
      get
      {
        return _serverVersion;
      }
      set
      {
        // Routed through SetServerVersion so that listeners are notified only when the value
        // actually changes.
        SetServerVersion(value);
      }
    }

    /// <summary>
    /// Default schema name
    /// </summary>
    public string DefaultSchema
    {
      get { return _defaultSchema; }
      set { _defaultSchema = value; }
    }


    /// <summary>
    /// Case sensitivity of the identifier
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override IdentCaseSensitivity IdentCaseSens
    {
      get
      {
        // Delegates to GetIdentCaseSens, so an override of that method changes this property as
        // well; here the result is always Insensitive.
        return GetIdentCaseSens();
      }
    }


    /// <summary>
    /// Plain flag with a false default; the attributes make this override visible and editable in
    /// the designer property grid.
    /// </summary>
    [Browsable(true)]
    [EditorBrowsable(EditorBrowsableState.Always)]
    [DefaultValue(false)]
    public override bool DenyIntoClause
    {
      get { return _denyIntoClause; }
      set { _denyIntoClause = value; }
    }

    /// <summary>
    /// Free object resources
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Free attached objects
      if (_defaultDatabaseName != null)
      {
        // Nulling after disposal means a second Dispose call, or a later
        // ResetCachedDefaultDatabaseName, does not dispose the same name twice.
        _defaultDatabaseName.Dispose();
        _defaultDatabaseName = null;
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Create a copy of the object
    /// </summary>
    public override BaseSyntaxProvider Clone()
    {
      // The version is written straight to the field instead of through the property, so the copy
      // sends no change notification.
      MSSQLSyntaxProvider res = (MSSQLSyntaxProvider)base.Clone();
      //copy all fields, working same as shallow copy (memiwise copy)
      res._serverVersion = ServerVersion;
      res._defaultSchema = DefaultSchema;
      return res;
    }

    /// <summary>
    /// Type of object splitting input stream to tokens
    /// </summary>
    internal override Type GetScannerClass()
    {
      return typeof(MSSQLScanner);
    }

    /// <summary>
    /// Type of object building AST from input stream
    /// </summary>
    internal override Type GetParserClass()
    {
      return typeof(MSSQLParser);
    }


    /// <summary>
    /// Textual description of the syntax provider
    /// </summary>
    public override string GetSyntaxProviderDescription()
    {
      return "Microsoft SQL Server";
    }

    /// <summary>
    /// Change ServerVersion
    /// </summary>
    private void SetServerVersion(MSSQLServerVersion value)
    {
      // The equality check suppresses notifications for no-op sets; for example,
      // LoadMetadataObjects moving Auto to MSSQL2005 fires exactly one.
      if (_serverVersion != value)
      {
        _serverVersion = value;
        SendNotifications();
      }
    }

    /// <summary>
    /// Setup parser params before parsing process
    /// </summary>
    internal override void SetParserParams(BaseParser parser)
    {
      base.SetParserParams(parser);
      // Maps the enum to the number the parser uses: MSSQL7 to 7, MSSQL2000 to 8, MSSQL2005 to 9
      // and MSSQL2008 to 10; Auto, before detection, and any other value take 9, the same as
      // MSSQL2005.
      switch (ServerVersion)
      {
        case MSSQLServerVersion.MSSQL7:
          parser.ServerVersion = 7;
          break;
        case MSSQLServerVersion.MSSQL2000:
          parser.ServerVersion = 8;
          break;
        case MSSQLServerVersion.MSSQL2005:
          parser.ServerVersion = 9;
          break;
        case MSSQLServerVersion.MSSQL2008:
          parser.ServerVersion = 10;
          break;
        default:
          parser.ServerVersion = 9;
          break;
      }
    }


    /// <summary>
    /// Case sensitivity of thr identifier
    /// </summary>
    protected override IdentCaseSensitivity GetIdentCaseSens()
    {
      return IdentCaseSensitivity.Insensitive;
    }

    /// <summary>
    /// Calculate our default server version
    /// </summary>
    protected MSSQLServerVersion CalcServerVersion(BaseMetadataProvider metadataProvider)
    {
      // Inverse of the SetParserParams mapping; any number other than 7 to 10 throws
      // QueryBuilderException, and LoadMetadataObjects calls this without catching it, so the
      // exception reaches its caller.
      switch (LoadMetadataHelpers.CalcServerVersionMSSQL(metadataProvider))
      {
        case 10:
          return MSSQLServerVersion.MSSQL2008;
        case 9:
          return MSSQLServerVersion.MSSQL2005;
        case 8:
          return MSSQLServerVersion.MSSQL2000;
        case 7:
          return MSSQLServerVersion.MSSQL7;
        default:
          throw new QueryBuilderException("Unknown Microsoft SQL Server version.");
      }
    }

    /// <summary>
    /// Called on disconnect from the server
    /// </summary>
    internal override void ResetCachedDefaultDatabaseName()
    {
      // Releasing the cache here makes the next GetDefaultDatabaseName ask the server again
      // instead of reusing a name from the previous connection.
      if (_defaultDatabaseName != null)
        _defaultDatabaseName.Dispose();
      _defaultDatabaseName = null;
    }

    /// <summary>
    /// Name of the current database
    /// </summary>
    public override SQLQualifiedName GetDefaultDatabaseName(BaseSQLContext sqlContext)
    {
      // The cache is filled lazily: the MS SQL helper is tried first and the base lookup is used
      // only if the helper returns null; if both return null nothing is cached and the next call
      // retries.
      if (_defaultDatabaseName != null)
        return _defaultDatabaseName;
      _defaultDatabaseName = LoadMetadataHelpers.GetDefaultDatabaseNameMSSQL(sqlContext);
      if (_defaultDatabaseName == null)
        _defaultDatabaseName = base.GetDefaultDatabaseName(sqlContext);
      return _defaultDatabaseName;
    }

    /// <summary>
    /// Get default schema name list
    /// </summary>
    /// <param name="sqlContext"></param>
    /// <param name="defaultSchemaNames">Result to put names to</param>
    public override void GetDefaultSchemaNames(BaseSQLContext sqlContext, SQLIdentifiersCollection defaultSchemaNames)
    {
      // The helper fills the collection when it can; on false the base implementation fills it
      // instead.
      if (!LoadMetadataHelpers.GetDefaultSchemaNamesMSSQL(sqlContext, defaultSchemaNames))
        base.GetDefaultSchemaNames(sqlContext, defaultSchemaNames);

      // Whichever source filled the list, "dbo" is always present afterwards; it is appended last
      // unless an identifier with the same id string is already there, so repeated calls add no
      // duplicate.
      if (!defaultSchemaNames.ContainsSameIdStr("dbo"))
        defaultSchemaNames.AddIdentifier("dbo");
    }

    /// <summary>
    /// Get list of aggregate names with star parameter
    /// </summary>
    public override void GetStarAggregateNames(SQLQualifiedNameList names)
    {
      // Count and Count_Big are the aggregates allowed a star argument, as in Count(*); the list
      // is cleared first, so earlier contents never survive.
      names.Clear();
      names.AddIdentifier("Count", false);
      names.AddIdentifier("Count_Big", false);
    }

    /// <summary>
    /// Get list of aggregate names with single parameter (no prefix or suffix!)
    /// </summary>
    /// <param name="names"></param>
    public override void Get1ParamAggregateNames(SQLQualifiedNameList names)
    {
      // Deliberately left empty: every single-parameter aggregate of this dialect is listed in
      // GetPrefixed1ParamAggregateNames instead.
      names.Clear();
    }

    /// <summary>
    /// Get list of aggregate names with single parameter with prefix
    /// </summary>
    public override void GetPrefixed1ParamAggregateNames(SQLQualifiedNameList names)
    {
      // Count and Count_Big appear here as well as in the star list, so they are accepted both
      // with * and with a single argument expression.
      names.Clear();

      names.AddIdentifier("Avg", false);
      names.AddIdentifier("Count", false);
      names.AddIdentifier("Count_Big", false);
      names.AddIdentifier("Checksum_Agg", false);
      names.AddIdentifier("Max", false);
      names.AddIdentifier("Min", false);
      names.AddIdentifier("Sum", false);
      names.AddIdentifier("StDev", false);
      names.AddIdentifier("StDevP", false);
      names.AddIdentifier("Var", false);
      names.AddIdentifier("VarP", false);
    }

    /// <summary>
    /// Get list of valid comparison operators
    /// MSSQL variant
    /// </summary>
    public override void GetComparisonOperators(IList list)
    {
      // Besides the standard operators, the list includes the T-SQL forms !=, !> and !<; the list
      // is cleared first, so the caller receives exactly these nine.
      list.Clear();
      list.Add("=");
      list.Add("<");
      list.Add("<=");
      list.Add(">");
      list.Add(">=");
      list.Add("<>");
      list.Add("!=");
      list.Add("!>");
      list.Add("!<");
    }

    /// <summary>
    /// Text of the opening identifier quote
    /// </summary>
    public override string GetQuoteBegin()
    {
      // Paired with GetQuoteEnd, so a quoted identifier is written as, for example, [Order
      // Details].
      return "[";
    }

    /// <summary>
    /// Text of the closing identifier quote
    /// </summary>
    public override string GetQuoteEnd()
    {
      return "]";
    }

    /// <summary>
    /// Is it SQL Database, MSSQL specific function
    /// </summary>
    public override bool IsSupportProcedures()
    {
      return true;
    }

    /// <summary>
    /// Is it SQL Schemas supported query
    /// </summary>
    public override bool IsSupportSchemas()
    {
      return true;
    }

    /// <summary>
    /// Is this syntax supports proprietary syntax joins syntax as: a, b where a.ID=b.ID ...
    /// </summary>
    public override bool IsSupportTransactSQLJoins()
    {
      // True for MSSQL2000 and for any value declared before it in MSSQLServerVersion, false for
      // MSSQL2005 and MSSQL2008; where Auto falls in that order decides the answer before the
      // version is detected.
      return (ServerVersion <= MSSQLServerVersion.MSSQL2000);
    }

    public override bool IsSupportCTE()
    {
      // Returns true regardless of ServerVersion.
      return true;
    }

    public override void GetUnionOperatorList(IList sl)
    {
      // The base operators come first; EXCEPT and INTERSECT are appended only for MSSQL2005 and
      // later in the enum order.
      base.GetUnionOperatorList(sl);
      if (ServerVersion >= MSSQLServerVersion.MSSQL2005)
      {
        sl.Add("Except");
        sl.Add("Intersect");
      }
    }

    /// <summary>
    /// Get dialog to edit the object properties
    /// </summary>
    /// <param name="forObj">Object to get editor for</param>
    /// <returns>Type of form to edit object. Must have constructor with parameters (object, BaseSyntaxProvider)</returns>
    public override Type GetEditPropsFormClass(object forObj)
    {
      // Links and data sources use the generic property forms, union subqueries use the MS SQL
      // query-properties form, and every other object gets the base choice; each returned type
      // must offer the (object, BaseSyntaxProvider) constructor.
      if (forObj is Link)
        return ControlFactory.GetLinkPropertiesFormType();
      else if (forObj is DataSource)
        return ControlFactory.GetDataSourcePropertiesFormType();
      else if (forObj is UnionSubQuery)
        return ControlFactory.GetQueryPropertiesMSSQLFormType();
      else
        return base.GetEditPropsFormClass(forObj);
    }

    /// <summary>
    /// Get list of system (scalar) function names definitions structure
    /// </summary>
    public override void GetBuiltinFunctionNames(SQLQualifiedNameList names)
    {
      // The base names are added first and these are appended after them; the category comments
      // below only group the list and have no effect on it.
      base.GetBuiltinFunctionNames(names);
      //Ranking Functions
      names.AddBuiltin("Rank");
      names.AddBuiltin("Dense_Rank");
      names.AddBuiltin("NTile");
      names.AddBuiltin("Row_Number");
      //Date and time functions
      names.AddBuiltin("DateAdd");
      names.AddBuiltin("DateDiff");
      names.AddBuiltin("DateName");
      names.AddBuiltin("DatePart");
      names.AddBuiltin("Day");
      names.AddBuiltin("GetDate");
      names.AddBuiltin("GetUTCDate");
      names.AddBuiltin("Month");
      names.AddBuiltin("Year");
      //Mathematical functions
      names.AddBuiltin("Abs");
      names.AddBuiltin("Degrees");
      names.AddBuiltin("Rand");
      names.AddBuiltin("ACos");
      names.AddBuiltin("Exp");
      names.AddBuiltin("Round");
      names.AddBuiltin("ASin");
      names.AddBuiltin("Floor");
      names.AddBuiltin("Sign");
      names.AddBuiltin("ATan");
      names.AddBuiltin("Log");
      names.AddBuiltin("Sin");
      names.AddBuiltin("ATn2");
      names.AddBuiltin("Log10");
      names.AddBuiltin("SqRt");
      names.AddBuiltin("Ceiling");
      names.AddBuiltin("Pi");
      names.AddBuiltin("Square");
      names.AddBuiltin("Cos");
      names.AddBuiltin("Power");
      names.AddBuiltin("Tan");
      names.AddBuiltin("Cot");
      names.AddBuiltin("Radians");
      //Metadata functions
      names.AddBuiltin("Col_Length");
      names.AddBuiltin("FullTextCatalogProperty");
      names.AddBuiltin("Col_Name");
      names.AddBuiltin("FullTextServiceProperty");
      names.AddBuiltin("ColumnProperty");
      names.AddBuiltin("Index_Col");
      names.AddBuiltin("DatabaseProperty");
      names.AddBuiltin("IndexKey_Property");
      names.AddBuiltin("DatabasePropertyEx");
      names.AddBuiltin("IndexProperty");
      names.AddBuiltin("Db_Id");
      names.AddBuiltin("Object_Id");
      names.AddBuiltin("Db_Name");
      names.AddBuiltin("Object_Name");
      names.AddBuiltin("File_Id");
      names.AddBuiltin("ObjectProperty");
      names.AddBuiltin("File_IdEx");
      names.AddBuiltin("ObjectPropertyEx");
      names.AddBuiltin("File_Name");
      names.AddBuiltin("SQL_Variant_Property");
      names.AddBuiltin("FileGroup_Id");
      names.AddBuiltin("Type_Id");
      names.AddBuiltin("FileGroup_Name");
      names.AddBuiltin("Type_Name");
      names.AddBuiltin("FileGroupProperty");
      names.AddBuiltin("TypeProperty");
      names.AddBuiltin("FileProperty");
      names.AddBuiltin("Has_Perms_By_Name");
      names.AddBuiltin("Is_Member");
      names.AddBuiltin("Is_SrvRoleMember");
      names.AddBuiltin("Permissions");
      names.AddBuiltin("Schema_Id");
      names.AddBuiltin("Schema_Name");
      names.AddBuiltin("SUser_Id");
      names.AddBuiltin("SUser_SId");
      names.AddBuiltin("SUser_SName");
      names.AddBuiltin("SUser_Name");
      names.AddBuiltin("User_Id");
      names.AddBuiltin("User_Name");
      //String functions
      names.AddBuiltin("ASCII");
      names.AddBuiltin("NChar");
      names.AddBuiltin("SoundEx");
      names.AddBuiltin("Char");
      names.AddBuiltin("PatIndex");
      names.AddBuiltin("Space");
      names.AddBuiltin("CharIndex");
      names.AddBuiltin("QuoteName");
      names.AddBuiltin("Str");
      names.AddBuiltin("Difference");
      names.AddBuiltin("Replace");
      names.AddBuiltin("Stuff");
      names.AddBuiltin("Left");
      names.AddBuiltin("Replicate");
      names.AddBuiltin("SubString");
      names.AddBuiltin("Len");
      names.AddBuiltin("Reverse");
      names.AddBuiltin("Unicode");
      names.AddBuiltin("Lower");
      names.AddBuiltin("Right");
      names.AddBuiltin("Upper");
      names.AddBuiltin("LTrim");
      names.AddBuiltin("RTrim");
      //System functions
      names.AddBuiltin("App_Name");
      names.AddBuiltin("Cast");
      names.AddBuiltin("Convert");
      names.AddBuiltin("Coalesce");
      names.AddBuiltin("CollationProperty");
      names.AddBuiltin("Columns_Updated");
      names.AddBuiltin("DataLength");
      names.AddBuiltin("Error_Line");
      names.AddBuiltin("Error_Message");
      names.AddBuiltin("Error_Number");
      names.AddBuiltin("Error_Procedure");
      names.AddBuiltin("Error_Severity");
      names.AddBuiltin("Error_State");
      names.AddBuiltin("FormatMessage");
      names.AddBuiltin("GetANSINull");
      names.AddBuiltin("Host_Id");
      names.AddBuiltin("Host_Name");
      names.AddBuiltin("Ident_Current");
      names.AddBuiltin("Ident_Incr");
      names.AddBuiltin("Ident_Seed");
      names.AddBuiltin("Identity");
      names.AddBuiltin("IsDate");
      names.AddBuiltin("IsNull");
      names.AddBuiltin("IsNumeric");
      names.AddBuiltin("NewId");
      names.AddBuiltin("NullIf");
      names.AddBuiltin("ParseName");
      names.AddBuiltin("RowCount_Big");
      names.AddBuiltin("Scope_Identity");
      names.AddBuiltin("ServerProperty");
      names.AddBuiltin("sessionProperty");
      names.AddBuiltin("Stats_Date");
      names.AddBuiltin("Update");

      names.AddBuiltin("User_Name");
      names.AddBuiltin("XAct_State");
      names.AddBuiltin("Patindex");
      names.AddBuiltin("TextValid");
      names.AddBuiltin("TextPtr");
    }

    /// <summary>
    /// Query to get fields for the object
    /// </summary>
    public override string GetQueryToLoadFieldsForObject(string fieldName, string objectExpression)
    {
      // A null or empty fieldName becomes *, so null with "T" yields "select top 0 * from T a
      // where 0<>0"; both TOP 0 and the always-false filter ensure that only the column shape
      // comes back, never rows.
      string sFieldsExp = (string.IsNullOrEmpty(fieldName)) ? "*" : fieldName;
      return "select top 0 " + sFieldsExp + " from " + objectExpression + " a where 0<>0";
    }


    /// <summary>
    /// Get list of databases on the server
    /// </summary>
    /// <param name="sqlContext">SQL execution context (MetadataProvider, etc.)</param>
    /// <param name="databaseList">List of databases (UNLIKE OTHER FUNCTIONS - LIST IS NOT CLEARED BEFORE FILLING!)</param>
    public override void GetDatabaseList(BaseSQLContext sqlContext, SQLQualifiedNameList databaseList)
    {
      // As the parameter note says, entries are appended, never cleared; the base lookup runs only
      // when the helper returns false.
      if (!LoadMetadataHelpers.GetDatabaseListMSSQL(sqlContext, databaseList))
        base.GetDatabaseList(sqlContext, databaseList);
    }

    /// <summary>
    /// Loads tables and views from metadata provider
    /// </summary>
    public override void LoadMetadataObjects(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter,
      SQLQualifiedName database)
    {
      // The first metadata load resolves Auto: the version is read from the server through
      // CalcServerVersion, or set to MSSQL2008 when there is no metadata provider; the assignment
      // goes through the property, so listeners are notified.
      if (ServerVersion == MSSQLServerVersion.Auto)
      {
        if (sqlContext.MetadataProvider != null)
          ServerVersion = CalcServerVersion(sqlContext.MetadataProvider);
        else
          ServerVersion = MSSQLServerVersion.MSSQL2008;
      }
      if (!LoadMetadataHelpers.LoadMetadataObjectsMSSQL(sqlContext, metadataContainer, metadataFilter, database))
        base.LoadMetadataObjects(sqlContext, metadataContainer, metadataFilter, database);
    }

    /// <summary>
    /// Loads relations from metadata provider
    /// </summary>
    public override void LoadMetadataRelations(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter,
      SQLQualifiedName database)
    {
      // Same helper-first, base-fallback pattern as object loading.
      if (!LoadMetadataHelpers.LoadMetadataRelationsMSSQL(sqlContext, metadataContainer, metadataFilter, database))
        base.LoadMetadataRelations(sqlContext, metadataContainer, metadataFilter, database);
    }


    /// <summary>
    /// Load user-defined aggregate functions
    /// </summary>
    public override void LoadMetadataCustomAggregateNames(BaseSQLContext sqlContext, MetadataContainer metadataContainer, SQLQualifiedName database)
    {
      // Runs only when the metadata provider can execute SQL; otherwise the container is left
      // untouched.
      IDataReader reader = null;
      if (sqlContext.MetadataProvider != null && sqlContext.MetadataProvider.CanExecSQL)
      {
        try
        {
          SQLQualifiedName sqnName;
          string dbName;
          // An empty database argument falls back to the current database; the prefix always ends
          // with a dot, so a server name "Sales" makes the query read Sales.sys.objects and so on.
          if (Helpers.IsQualifiedNameEmpty(database))
            dbName = GetDefaultDatabaseName(sqlContext).QualifiedNameForServer + ".";
          else
            dbName = database.QualifiedNameForServer + ".";
          // Type 'AF' limits the rows to aggregate function objects, and the join on is_output = 1
          // picks each aggregate's return parameter; only SCHEMA_NAME and OBJECT_NAME are read
          // below.
          string queryAggFunctions =
            string.Format("SELECT u.name AS SCHEMA_NAME, o.name AS OBJECT_NAME, rs.name AS RETURN_TYPE_SCHEMA, rt.name AS RETURN_TYPE, r.max_length AS RETURN_TYPE_LENGTH, r.precision AS RETURN_TYPE_PRECISION, r.scale AS RETURN_TYPE_SCALE FROM {0}sys.objects o INNER JOIN {0}sys.schemas u ON u.schema_id = o.schema_id " +
                          "INNER JOIN {0}sys.parameters r ON (r.object_id = o.object_id) AND (r.is_output = 1) " + 
                          "INNER JOIN {0}sys.types rt ON r.user_type_id = rt.user_type_id INNER JOIN {0}sys.schemas rs ON rs.schema_id = rt.schema_id WHERE o.type = 'AF' ",
                          dbName);

          try
          {
            reader = sqlContext.MetadataProvider.ExecSQL(queryAggFunctions, false);
            if (reader != null)
            {
              // Ordinals are looked up once, before the loop, rather than per row.
              int schemaNameIdx = reader.GetOrdinal("SCHEMA_NAME");
              int objectNameIdx = reader.GetOrdinal("OBJECT_NAME");
              while (reader.Read())
              {
                // The full name is database, schema and object, for example "Sales.dbo.MyAgg",
                // parsed into a qualified name; FindByName returning -1 means it is not yet in the
                // container, so repeated loads add no duplicates.
                string name = dbName + reader.GetString(schemaNameIdx) + "." + reader.GetString(objectNameIdx);
                sqnName = sqlContext.ParseQualifiedNameQuoteIfNeed(name);
                try
                {
                  if (sqnName != null && metadataContainer.CustomAggregateFunctions.FindByName(sqnName) == -1)
                    metadataContainer.CustomAggregateFunctions.Add(sqnName);
                }
                finally
                {
                  // The parsed name is disposed after the lookup whether or not it was added,
                  // including when Add throws.
                  if (sqnName != null) sqnName.Dispose();
                }
              }
            }
          }
          finally
          {
            // The reader is closed even when reading throws, before the outer empty catch swallows
            // the error; a failure part-way leaves the aggregates found so far in the container.
            if (reader != null && !reader.IsClosed)
              reader.Close();
          }
        }
        // Ignore Data Adapter loading error - it can be in Web Services
        catch { }
      }
    }

    /// <summary>
    /// Escape a value for use inside an N'...' string literal
    /// </summary>
    private static string EscapeLiteral(string value)
    {
      // Doubles each single quote so the value stays inside an N'...' literal, for example O'Brien
      // becomes O''Brien; null passes through unchanged.
      return value == null ? null : value.Replace("'", "''");
    }

    /// <summary>
    /// Loads fields for table or view
    /// Must fill all object fields
    /// </summary>
    public override void LoadFieldsForObjectFromServer(BaseSQLContext sqlContext, MetadataObject metadataObject)
    {
      MetadataFieldsFetcherFromQuery fetcher;
      // Table and schema names are rendered without identifier quotes and escaped because they are
      // compared as N'...' string literals; the database is rendered with quotes and a trailing
      // dot because it prefixes catalog view names.
      string tbName = EscapeLiteral(metadataObject.Name.SimpleSQL(sqlContext.SQLBuilderExpressionForServerWithoutQuotes));
      string tbSchema = EscapeLiteral(metadataObject.Schema.SimpleSQL(sqlContext.SQLBuilderExpressionForServerWithoutQuotes));
      string tbDatabase = metadataObject.Database.SimpleSQL(sqlContext.SQLBuilderExpressionForServer) + ".";

      // MS SQL Server 2005+
      if (((ServerVersion >= MSSQLServerVersion.MSSQL2005 && sqlContext.IsTableExists(tbDatabase + "sys.tables") &&
             sqlContext.IsTableExists(tbDatabase + "sys.indexes") && sqlContext.IsTableExists(tbDatabase + "sys.index_columns") &&
             sqlContext.IsTableExists(tbDatabase + "sys.types"))) ||
          //MS SQL Server 2000 and below
          (sqlContext.IsTableExists(tbDatabase + "dbo.sysobjects") && sqlContext.IsTableExists(tbDatabase + "dbo.syscolumns") &&
           sqlContext.IsTableExists(tbDatabase + "dbo.sysindexes") && sqlContext.IsTableExists(tbDatabase + "dbo.sysindexkeys") &&
           sqlContext.IsTableExists(tbDatabase + "dbo.systypes")))
      {
        // This point is reached only when either the server is MSSQL2005 or later and all four sys
        // views exist, or all five dbo system tables exist; otherwise nothing is loaded and the
        // object's fields are left as they were.
        fetcher = new MetadataFieldsFetcherFromQuery(sqlContext);

        string sQuery=null;
        // The query text follows ServerVersion alone, not which set of tables the check above
        // found; in the 2005 form, nchar and nvarchar lengths are halved from bytes, so
        // nvarchar(50) with max_length 100 reports 50, while -1 for max types is kept.
        if (ServerVersion >= MSSQLServerVersion.MSSQL2005)
          sQuery = @"SELECT clmns.name AS [Name]
        , CAST(ISNULL(cik.index_column_id, 0) AS bit) AS [InPrimaryKey]
        , CAST(ISNULL((select TOP 1 1 from " + tbDatabase + @"sys.foreign_key_columns AS colfk where colfk.parent_column_id = clmns.column_id and colfk.parent_object_id = clmns.object_id), 0) AS bit) AS [IsForeignKey]
        , usrt.name AS [DataType]
        , ISNULL(baset.name, N'') AS [SystemType]
        , CAST(CASE WHEN baset.name IN (N'nchar', N'nvarchar') AND clmns.max_length <> -1 THEN clmns.max_length/2 ELSE clmns.max_length END AS int) AS [Length]
        , CAST(clmns.precision AS int) AS [NumericPrecision]
        , CAST(clmns.scale AS int) AS [NumericScale]
        , clmns.is_nullable AS [Nullable]
        , clmns.is_computed AS [Computed]
        , CAST(xp.[value] AS nvarchar(4000)) AS [Description] ";
        else
          sQuery = @"SELECT clmns.name AS [Name]
        , CAST(ISNULL(cik.colid, 0) AS bit) AS [InPrimaryKey]
        , CAST(ISNULL((select top 1 1 from " + tbDatabase + @"dbo.sysforeignkeys AS colfk where colfk.fkey = clmns.colid and colfk.fkeyid = clmns.id), 0) AS bit) AS [IsForeignKey]
        , usrt.name AS [DataType]
        , ISNULL(baset.name, N'') AS [SystemType]
        , CAST(CASE WHEN baset.name IN (N'char', N'varchar', N'binary', N'varbinary', N'nchar', N'nvarchar') THEN clmns.prec ELSE clmns.length END AS int) AS [Length]
        , CAST(clmns.xprec AS int) AS [NumericPrecision]
        , CAST(clmns.xscale AS int) AS [NumericScale]
        , CAST(clmns.isnullable AS bit) AS [Nullable]
        , CAST(clmns.iscomputed AS bit) AS [Computed]
        , Null AS [Description] ";
        
        // In both forms a column counts as primary key when it matches a key column of the table's
        // primary index (the 2005 form ignores included columns), usrt gives the declared type and
        // baset the underlying system type; rows are filtered by the literal table and schema
        // names and returned in column order.
        if (ServerVersion >= MSSQLServerVersion.MSSQL2005)
          sQuery = sQuery + 
              "FROM " + tbDatabase + "sys.objects AS tbl INNER JOIN " + tbDatabase + "sys.all_columns AS clmns ON clmns.object_id=tbl.object_id " +
              "LEFT OUTER JOIN " + tbDatabase + "sys.indexes AS ik ON ik.object_id = clmns.object_id and 1=ik.is_primary_key " +
              "LEFT OUTER JOIN " + tbDatabase + "sys.index_columns AS cik ON cik.index_id = ik.index_id and cik.column_id = clmns.column_id and cik.object_id = clmns.object_id and 0 = cik.is_included_column " +
              "LEFT OUTER JOIN " + tbDatabase + "sys.types AS usrt ON usrt.user_type_id = clmns.user_type_id " +
              "LEFT OUTER JOIN " + tbDatabase + "sys.types AS baset ON baset.user_type_id = clmns.system_type_id and baset.user_type_id = baset.system_type_id "  +
              "LEFT OUTER JOIN " + tbDatabase + "sys.extended_properties AS xp ON tbl.object_id=xp.major_id and clmns.column_id=xp.minor_id " +
              "WHERE (tbl.name=N'" + tbName + "' and SCHEMA_NAME(tbl.schema_id)=N'" + tbSchema + "') ORDER BY clmns.column_id ASC";
        else
          sQuery = sQuery + 
              "FROM " + tbDatabase + "dbo.sysobjects AS tbl INNER JOIN " + tbDatabase + "dbo.sysusers AS stbl ON stbl.uid = tbl.uid INNER JOIN " + tbDatabase + "dbo.syscolumns AS clmns ON clmns.id=tbl.id " +
              "LEFT OUTER JOIN " + tbDatabase + "dbo.sysindexes AS ik ON ik.id = clmns.id and 0 != ik.status & 0x0800 " +
              "LEFT OUTER JOIN " + tbDatabase + "dbo.sysindexkeys AS cik ON cik.indid = ik.indid and cik.colid = clmns.colid and cik.id = clmns.id " +
              "LEFT OUTER JOIN " + tbDatabase + "dbo.systypes AS usrt ON usrt.xusertype = clmns.xusertype " +
              "LEFT OUTER JOIN " + tbDatabase + "dbo.systypes AS baset ON baset.xusertype = clmns.xtype and baset.xusertype = baset.xtype " +
              "WHERE ((tbl.type='U' or tbl.type='S'))and(tbl.name=N'" + tbName + "' and stbl.name=N'" + tbSchema + "') ORDER BY CAST(clmns.colid AS int) ASC";

        // Each mapped name must match a column alias in the query above; the value 1 marks a true
        // bit for Nullable, InPrimaryKey and Computed, with computed columns treated as read-only.
        fetcher.Query = sQuery;
        fetcher.NameFieldName = "Name";
        fetcher.ServerTypeFieldName = "SystemType";
        fetcher.SizeFieldName = "Length";
        fetcher.PrecisionFieldName = "NumericPrecision";
        fetcher.ScaleFieldName = "NumericScale";
        fetcher.NullableFieldName = "Nullable";
        fetcher.NullableValue = 1;
        fetcher.PrimaryFieldName = "InPrimaryKey";
        fetcher.PrimaryValue = 1;
        fetcher.ReadOnlyFieldName = "Computed";
        fetcher.ReadOnlyValue = 1;
        fetcher.LongDescriptionFieldName = "Description";

        // Field loading happens only here, after the query and the column mapping are both set.
        fetcher.LoadFields(metadataObject.Fields);
      }
    }

    /// <summary>
    /// Check connection to server for syntax flag support
    /// </summary>
    public override SyntaxSupportsConectedServer IsSupportConectedServer(BaseMetadataProvider metadataProvider)
    {
      // The helper decides first; the base check is consulted only when the helper returns
      // Unknown.
      SyntaxSupportsConectedServer res = LoadMetadataHelpers.IsConnectedServerIsMSSQL(metadataProvider);
      if (res == SyntaxSupportsConectedServer.Unknown)
        res = base.IsSupportConectedServer(metadataProvider);
      return res;
    }

    /// <summary>
    /// Check is this type is fixed size
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public override bool IsFixedSizeType(string type)
    {
      // The comparisons ignore case, so "NVarChar" gives false; only these six length-bearing
      // types give false, and any other name, including "int" or null, gives true.
      return (string.Compare(type, "char", true) != 0) && (string.Compare(type, "nchar", true) != 0) && 
        (string.Compare(type, "varchar", true) != 0) && (string.Compare(type, "nvarchar", true) != 0) && 
        (string.Compare(type, "binary", true) != 0) && (string.Compare(type, "varbinary", true) != 0);
    }

    /// <summary>
    /// Whether the inner keyword is mandatory when defining links in the FROM clause.
    /// </summary>
    /// <returns>True if the inner keyword is mandatory, false if it is optional</returns>
    public override bool IsInnerKeywordInLinksMandatory()
    {
      // INNER may be omitted, so a link can be written with JOIN alone.
      return false;
    }

    /// <summary>
    /// Get list of the schema names inside database
    /// </summary>
    /// <param name="fromDatabase">Get schemas from this database</param>
    /// <param name="schemaList">Result</param>
    /// <param name="sqlContext">SQL execution context (MetadataProvider, etc.)</param>
    public override void GetSchemaList(BaseSQLContext sqlContext, SQLIdentifiersCollection schemaList, SQLQualifiedName fromDatabase)
    {
      // Same helper-first, base-fallback pattern as the database list.
      if (!LoadMetadataHelpers.GetSchemaListMSSQL(sqlContext, schemaList, fromDatabase))
        base.GetSchemaList(sqlContext, schemaList, fromDatabase);
    }
  }

}
