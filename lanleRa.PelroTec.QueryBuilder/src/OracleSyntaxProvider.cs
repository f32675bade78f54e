using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;

namespace lanleRa.PelroTec.QueryBuilder
{
 /// <summary>
 /// Provider of syntax specific for Oracle
 /// </summary>
 [ToolboxItem(true),ToolboxBitmap(typeof(OracleSyntaxProvider))]
 public class OracleSyntaxProvider : BaseSyntaxProvider
 {
  /// <summary>
  /// Oracle Server Version
  /// </summary> 
  private OracleServerVersion fServerVersion;
  /// <summary>
  /// Setter goes through SetServerVersion so that listeners are notified only when the version
  /// actually changes.
  /// </summary>
  public OracleServerVersion ServerVersion
  {
   get {return fServerVersion;}
   set {SetServerVersion(value);}
  }

  /// <summary>
  /// OracleSyntaxProvider constructor.
  /// </summary>
  public OracleSyntaxProvider(): base()
  {
   // New providers assume Oracle 10, which enables ANSI and cross joins; set ServerVersion below
   // Oracle9 to restrict generated joins to the WHERE style.
   fServerVersion=OracleServerVersion.Oracle10;
   // Each registration attaches an Oracle-specific extender to a generic query object type, so
   // Oracle-only clauses can hang off FROM items, subqueries and SELECT statements.
   RegisterExtender(typeof(SQLFromQuery),typeof(OracleSQLFromQueryExtender));
   RegisterExtender(typeof(SQLFromObject),typeof(OracleSQLFromObjectExtender));
   RegisterExtender(typeof(SQLSubQuerySelectExpression),typeof(OracleSQLSubQueryExtender));
   RegisterExtender(typeof(SQLSelectStatement),typeof(OracleSQLSelectStatementExtender));
  }
  
  /// <summary>
  /// The base clone does not know about fServerVersion, so it is copied here; without it a cloned
  /// provider would fall back to the constructor default of Oracle10.
  /// </summary>
  public override BaseSyntaxProvider Clone()
  {
   // The cast holds because base.Clone creates an instance of the runtime type.
   OracleSyntaxProvider Result=(OracleSyntaxProvider)base.Clone();
   Result.fServerVersion=ServerVersion;
   return Result;
  }

  /// <summary>
  /// Get Scanner type for Oracle DBMS.
  /// </summary>
  /// <returns>Scanner Class</returns>
  internal override Type GetScannerClass()
  {
   return typeof(OracleScanner);
  }

  /// <summary>
  /// Get Parser type for Oracle DBMS.
  /// </summary>
  /// <returns>Parser Class</returns>
  internal override Type GetParserClass()
  {
   return typeof(OracleParser);
  }

  /// <summary>
  /// Get Syntax Provider Description for this Syntax Provider.
  /// </summary>
  /// <returns>String</returns>
  public override string GetSyntaxProviderDescription()
  {
   return "Oracle";
  }

  /// <summary>
  /// Change Server version
  /// </summary>
  private void SetServerVersion(OracleServerVersion value)
  {
   // Skipping equal values avoids firing SendNotifications, and whatever reacts to it, when
   // nothing changed.
   if (fServerVersion!=value)
   {
    fServerVersion=value;
    // Notify after the field is updated, so handlers that read ServerVersion already see the new
    // value.
    SendNotifications();
   } //if
  }

  /// <summary>
  /// Maps the enum onto the integer version the parser expects, for example Oracle9 becomes 9.
  /// </summary>
  internal override void SetParserParams(BaseParser parser)
  {
   // Base parameters are applied first, so the version set below is the final value.
   base.SetParserParams(parser);
   switch (ServerVersion)
   {
    case OracleServerVersion.Oracle7: parser.ServerVersion=7;break;
    case OracleServerVersion.Oracle8: parser.ServerVersion=8;break;
    case OracleServerVersion.Oracle9: parser.ServerVersion=9;break;
    case OracleServerVersion.Oracle10: parser.ServerVersion=10;break;
    // Any enum value not listed, including ones added later, is parsed as version 10.
    default: parser.ServerVersion=10;break;
   }
  }

  /// <summary>
  /// Get list of union operators
  /// </summary>
  /// <param name="sl">IList</param>
  public override void GetUnionOperatorList(IList sl)
  {
   // The list is cleared first, so the caller's previous contents are always replaced, never
   // merged.
   sl.Clear();
   sl.Add("Union");
   sl.Add("Union All");
   sl.Add("Intersect");
   // Oracle spells set difference as Minus, not Except.
   sl.Add("Minus");
  }

  /// <summary>
  /// Get list of aggregate function
  /// </summary>
  /// <param name="names">SQLQualifiedNameList</param>
  public override void GetStarAggregateNames(SQLQualifiedNameList names)
  {
   // Count is the only aggregate offered with a star argument, as in Count(*).
   names.Clear();
   names.AddIdentifier("Count",false);
  }

  /// <summary>
  /// Get Named Function with One Parameter
  /// </summary>
  /// <param name="names">SQLQualifiedNameList</param>
  public override void Get1ParamAggregateNames(SQLQualifiedNameList names)
  {
   // No aggregate is offered in the plain one-parameter form; the callers get an empty list.
   names.Clear();
  }

  /// <summary>
  /// Get Named Function with One Parameter and Prefix
  /// </summary>
  /// <param name="names">SQLQualifiedNameList</param>
  public override void GetPrefixed1ParamAggregateNames(SQLQualifiedNameList names)
  {
   // These aggregates also appear in the prefixed form; Count is listed both here and in the star
   // list.
   names.Clear();
   names.AddIdentifier("Avg",false);
   names.AddIdentifier("Count",false);
   names.AddIdentifier("Max",false);
   names.AddIdentifier("Min",false);
   names.AddIdentifier("Sum",false);
   names.AddIdentifier("StDev",false);
   names.AddIdentifier("StDevP",false);
   names.AddIdentifier("Var",false);
   names.AddIdentifier("VarP",false);
  }

  /// <summary>
  /// Return list of operators for Oracle
  /// </summary>
  /// <param name="sl">IList</param>
  public override void GetComparisonOperators(IList sl)
  {
   sl.Clear();
   sl.Add("=");
   sl.Add("<");
   sl.Add("<=");
   sl.Add(">");
   sl.Add(">=");
   sl.Add("<>");
   sl.Add("!=");
   sl.Add("!>");
   sl.Add("!<"); 
  }

  /// <summary>
  /// Check for ability table tables with ANSI JOINS syntax.
  /// </summary>
  /// <returns>true - allowed</returns>
  public override bool IsSupportANSIJoins()
  {
   // ANSI JOIN syntax is offered only from Oracle9; for Oracle7 and Oracle8 joins must be written
   // in the WHERE clause.
   return ServerVersion>=OracleServerVersion.Oracle9;
  }

  /// <summary>
  /// Check for ability table tables with Oracle style (WHERE) JOINS syntax.
  /// </summary>
  /// <returns>isSupportOracleStyleJoins</returns>
  public override bool IsSupportOracleJoins()
  {
   // WHERE-clause joins are allowed for every server version, so at least one join style is always
   // available.
   return true;
  }

  /// <summary>
  /// Check for ability table tables using Cross Join 
  /// </summary>
  /// <returns>true - allowed</returns>
  public override bool IsSupportCrossJoin()
  {
   // Cross join follows the same Oracle9 threshold as ANSI joins.
   return ServerVersion>=OracleServerVersion.Oracle9;
  }

  /// <summary>
  /// Check for ability Oracle schemas
  /// </summary>
  /// <returns>true - allowed</returns>
  public override bool IsSupportSchemas()
  {
   return true;
  }

  /// <summary>
  /// Check for ability Oracle catalogs
  /// </summary>
  /// <returns>true - allowed</returns>
  public override bool IsSupportDatabases()
  {
   // Names are qualified by schema only; a database or catalog part is never offered.
   return false;
  }

  /// <summary>
  /// Check for ability Oracle synonyms
  /// </summary>
  /// <returns>true - allowed</returns>  
  public override bool IsSupportSynonyms()
  {
   return true;
  }

  /// <summary>
  /// Return type of properties edit form for the given object.
  /// </summary>
  /// <param name="forObj">object to edit</param>
  /// <returns>Form Type</returns>
  public override Type GetEditPropsFormClass(object forObj)
  {
   // Links and data sources use the shared forms, while union subqueries get the Oracle-specific
   // query properties form; all other objects fall back to the base choice.
   if (forObj is Link)
    return typeof(LinkPropertiesForm);
   if (forObj is DataSource)
    return typeof(DataSourcePropertiesForm);
   if (forObj is UnionSubQuery)
    return typeof(QueryPropertiesOracleForm);
   return base.GetEditPropsFormClass(forObj);
  }

  /// <summary>
  /// Get Oracle built-in function names
  /// </summary>
  /// <param name="names">destination - Names Container</param>  
  public override void GetBuiltinFunctionNames(SQLQualifiedNameList names)
  {
   // The base names are added first and the Oracle names are appended without clearing; some
   // names, for example Round, Trunc and To_Char, are added more than once.
   base.GetBuiltinFunctionNames(names);
   names.AddBuiltin("Abs");
   names.AddBuiltin("ACos");
   names.AddBuiltin("ASin");
   names.AddBuiltin("ATan");
   names.AddBuiltin("ATan2");
   names.AddBuiltin("BitAnd");
   names.AddBuiltin("Ceil");
   names.AddBuiltin("Cos");
   names.AddBuiltin("CosH");
   names.AddBuiltin("Exp");
   names.AddBuiltin("Floor");
   names.AddBuiltin("Ln");
   names.AddBuiltin("Log");
   names.AddBuiltin("Mod");
   names.AddBuiltin("NanVl");
   names.AddBuiltin("Power");
   names.AddBuiltin("Remainder");
   names.AddBuiltin("Round");
   names.AddBuiltin("Sign");
   names.AddBuiltin("Sin");
   names.AddBuiltin("SinH");
   names.AddBuiltin("SqRt");
   names.AddBuiltin("Tan");
   names.AddBuiltin("TanH");
   names.AddBuiltin("Trunc");
   names.AddBuiltin("Width_Bucket");
   names.AddBuiltin("Chr");
   names.AddBuiltin("Concat");
   names.AddBuiltin("InitCap");
   names.AddBuiltin("Lower");
   names.AddBuiltin("LPad");
   names.AddBuiltin("LTrim");
   names.AddBuiltin("NLS_InotCap");
   names.AddBuiltin("NLS_Lower");
   names.AddBuiltin("NLSSort");
   names.AddBuiltin("NLS_Upper");
   names.AddBuiltin("RegExp_Replace");
   names.AddBuiltin("RegExp_SubStr");
   names.AddBuiltin("Replace");
   names.AddBuiltin("RPad");
   names.AddBuiltin("RTrim");
   names.AddBuiltin("SoundEx");
   names.AddBuiltin("SubStr");
   names.AddBuiltin("Translate");
   names.AddBuiltin("Treat");
   names.AddBuiltin("Trim");
   names.AddBuiltin("Upper");
   names.AddBuiltin("NLS_Charset_Decl_Len");
   names.AddBuiltin("NLS_Charset_Id");
   names.AddBuiltin("NLS_Charset_Name");
   names.AddBuiltin("ASCII");
   names.AddBuiltin("Instr");
   names.AddBuiltin("Length");
   names.AddBuiltin("RegExp_Instr");
   names.AddBuiltin("Add_Months");
   names.AddBuiltin("Current_Timestamp");
   names.AddBuiltin("DbTimeZone");
   names.AddBuiltin("Extract");
   names.AddBuiltin("From_TZ");
   names.AddBuiltin("Last_Day");
   names.AddBuiltin("LocalTimestamp");
   names.AddBuiltin("Months_Between");
   names.AddBuiltin("New_Time");
   names.AddBuiltin("Next_Day");
   names.AddBuiltin("NumToDSInterval");
   names.AddBuiltin("NumToYMInterval");
   names.AddBuiltin("Round");
   names.AddBuiltin("SessionTimeZone");
   names.AddBuiltin("Sys_Extract_UTC");
   names.AddBuiltin("SysDate");
   names.AddBuiltin("SysTimestamp");
   names.AddBuiltin("To_Char");
   names.AddBuiltin("To_Timestamp");
   names.AddBuiltin("To_Timestamp_TZ");
   names.AddBuiltin("To_DSInterval");
   names.AddBuiltin("To_YMInterval");
   names.AddBuiltin("Trunc");
   names.AddBuiltin("TZ_Offset");
   names.AddBuiltin("Greatest");
   names.AddBuiltin("Least");
   names.AddBuiltin("ASCIIStr");
   names.AddBuiltin("Bin_To_Num");
   names.AddBuiltin("Cast");
   names.AddBuiltin("CharToRowId");
   names.AddBuiltin("Compose");
   names.AddBuiltin("Convert");
   names.AddBuiltin("Decompose");
   names.AddBuiltin("HexToRaw");
   names.AddBuiltin("NumToDSInterval");
   names.AddBuiltin("NumToYMInterval");
   names.AddBuiltin("RawToHex");
   names.AddBuiltin("RawToNHex");
   names.AddBuiltin("RowIdToChar");
   names.AddBuiltin("RowIdToNChar");
   names.AddBuiltin("SCN_To_Timestamp");
   names.AddBuiltin("Timestamp_To_SCN");
   names.AddBuiltin("To_Binary_Double");
   names.AddBuiltin("To_Binary_Float");
   names.AddBuiltin("To_Char");
   names.AddBuiltin("To_CLOB");
   names.AddBuiltin("To_Date");
   names.AddBuiltin("To_DSInterval");
   names.AddBuiltin("To_LOB");
   names.AddBuiltin("To_Multi_Byte");
   names.AddBuiltin("To_NChar");
   names.AddBuiltin("To_NCLOB");
   names.AddBuiltin("To_Number");
   names.AddBuiltin("To_DSInterval");
   names.AddBuiltin("To_Single_Byte");
   names.AddBuiltin("To_Timestamp");
   names.AddBuiltin("To_Timestamp_TZ");
   names.AddBuiltin("To_YMInterval");
   names.AddBuiltin("UniStr");
   names.AddBuiltin("BFileName");
   names.AddBuiltin("Empty_BLOB");
   names.AddBuiltin("Empty_CLOB");
   names.AddBuiltin("Cardinality");
   names.AddBuiltin("Collect");
   names.AddBuiltin("PowerMultiSet");
   names.AddBuiltin("PowerMultiSet_By_Cardinality");
   names.AddBuiltin("SET");
   names.AddBuiltin("Sys_Connect_By_Path");
   names.AddBuiltin("Cluster_Id");
   names.AddBuiltin("Cluster_Probability");
   names.AddBuiltin("Cluster_Set");
   names.AddBuiltin("Feature_Id");
   names.AddBuiltin("Feature_Set");
   names.AddBuiltin("Feature_Value");
   names.AddBuiltin("Prediction");
   names.AddBuiltin("Prediction_Bounds");
   names.AddBuiltin("Prediction_Cost");
   names.AddBuiltin("Prediction_Details");
   names.AddBuiltin("Prediction_Probability");
   names.AddBuiltin("Prediction_Set");
   names.AddBuiltin("AppendChildXML");
   names.AddBuiltin("DeleteXML");
   names.AddBuiltin("Depth");
   names.AddBuiltin("Extract");
   names.AddBuiltin("ExistsNode");
   names.AddBuiltin("ExtractValue");
   names.AddBuiltin("InsertChildXML");
   names.AddBuiltin("InsertXMLBefore");
   names.AddBuiltin("Path");
   names.AddBuiltin("Sys_DbURIGen");
   names.AddBuiltin("Sys_XMLAgg");
   names.AddBuiltin("Sys_XMLGen");
   names.AddBuiltin("UpdateXML");
   names.AddBuiltin("XMLAgg");
   names.AddBuiltin("XMLCast");
   names.AddBuiltin("XMLCData");
   names.AddBuiltin("XMLColAttVal");
   names.AddBuiltin("XMLComment");
   names.AddBuiltin("XMLConcat");
   names.AddBuiltin("XMLDiff");
   names.AddBuiltin("XMLElement");
   names.AddBuiltin("XMLExists");
   names.AddBuiltin("XMLForest");
   names.AddBuiltin("XMLParse");
   names.AddBuiltin("XMLPatch");
   names.AddBuiltin("XMLPi");
   names.AddBuiltin("XMLQuery");
   names.AddBuiltin("XMLRoot");
   names.AddBuiltin("XMLSequence");
   names.AddBuiltin("XMLSerialize");
   names.AddBuiltin("XMLTable");
   names.AddBuiltin("XMLTransform");
   names.AddBuiltin("Decode");
   names.AddBuiltin("Dump");
   names.AddBuiltin("Ora_Hash");
   names.AddBuiltin("VSize");
   names.AddBuiltin("Coalesce");
   names.AddBuiltin("LnNVL");
   names.AddBuiltin("NullIf");
   names.AddBuiltin("NVL");
   names.AddBuiltin("NVL2");
   names.AddBuiltin("Sys_Context");
   names.AddBuiltin("Sys_GUID");
   names.AddBuiltin("Sys_TypeId");
   names.AddBuiltin("UId");
   names.AddBuiltin("User");
   names.AddBuiltin("UserEnv");
   names.AddBuiltin("Value");
  }

  /// <summary>
  /// Load Object Names from database server.
  /// </summary>
  /// <param name="sqlContext">SQL parsing context</param>
  /// <param name="metadataContainer">Container of metadata object</param> 
  /// <param name="metadataFilter">metadata filter</param> 
  /// <param name="database">database name</param>   
  public override void LoadMetadataObjects(BaseSQLContext sqlContext,MetadataContainer metadataContainer,MetadataFilter metadataFilter,SQLQualifiedName database)
  {
   // The Oracle-specific loader runs first, and the generic loader is used only when it returns
   // false.
   if (!LoadMetadataHelpers.LoadMetadataObjectsOracle(sqlContext,metadataContainer,metadataFilter,database))
    base.LoadMetadataObjects(sqlContext,metadataContainer,metadataFilter,database);
  }

  /// <summary>
  /// Load Object Names from database server.
  /// </summary>
  /// <param name="sqlContext">SQL parsing context</param>
  /// <param name="metadataContainer">Container of metadata object</param>
  /// <param name="metadataFilter">metadata filter</param> 
  /// <param name="database">database name</param>  
  public override void LoadMetadataRelations(BaseSQLContext sqlContext,MetadataContainer metadataContainer,MetadataFilter metadataFilter,SQLQualifiedName database)
  {
   // Relations follow the same pattern: the Oracle query runs first, with the generic loading as
   // the fallback.
   if (!LoadMetadataHelpers.LoadMetadataRelationsOracle(sqlContext,metadataContainer,metadataFilter,database))
    base.LoadMetadataRelations(sqlContext,metadataContainer,metadataFilter,database);
  }

  /// <summary>
  /// Get Default Schema Names
  /// </summary>
  /// <param name="sqlContext">SQL parsing context</param>
  /// <param name="defaultSchemaNames">List of default schema names</param>
  public override void GetDefaultSchemaNames(BaseSQLContext sqlContext,SQLIdentifiersCollection defaultSchemaNames)
  {
   // The base default schema lookup runs only when the Oracle lookup reports failure.
   if (!LoadMetadataHelpers.GetDefaultSchemaNamesOracle(sqlContext,defaultSchemaNames))
    base.GetDefaultSchemaNames(sqlContext,defaultSchemaNames);
  }

  /// <summary>
  /// Get Empty Schema Name
  /// </summary>
  /// <param name="sqlContext">SQL parsing context</param>
  /// <returns>Identifier - Empty Schema Name</returns>
  public override AstTokenIdentifier GetEmptySchemaName(BaseSQLContext sqlContext)
  {
   // Objects without an owner are placed under the schema name PUBLIC.
   return new AstTokenIdentifier(sqlContext,"PUBLIC",false);
  }

  /// <summary>
  /// Get Query To Load Fields For Object
  /// </summary>
  /// <param name="fieldName">field name expression</param>
  /// <param name="objectExpression">object name expression</param>
  /// <returns>SQL Query expression</returns>
  public override string GetQueryToLoadFieldsForObject(string fieldName,string objectExpression)
  {
   string AFieldName;
   // A null or empty field name selects all columns.
   if (string.IsNullOrEmpty(fieldName))
    AFieldName="*";
   else
    AFieldName=fieldName;
   // The rownum<0 and 0<>0 conditions can never be true, so the query returns no rows and is only
   // used to learn the result columns. Example: field empty, object T gives "select * from T a
   // where rownum<0 and 0<>0".
   return "select "+AFieldName+" from "+objectExpression+" a where rownum<0 and 0<>0";
  }

  /// <summary>
  /// Checking connection to system server
  /// </summary>
  /// <param name="metadataProvider">Metadata Provider</param>
  /// <returns>SyntaxSupportsConectedServer - is support for connected server check</returns>
  public override SyntaxSupportsConectedServer IsSupportConectedServer(BaseMetadataProvider metadataProvider)
  {
   // Unknown means the Oracle check could not decide, so the base check is asked instead.
   SyntaxSupportsConectedServer Result=LoadMetadataHelpers.IsConnectedServerIsOracle(metadataProvider);
   if (Result==SyntaxSupportsConectedServer.Unknown)
    return base.IsSupportConectedServer(metadataProvider);
   else 
    return Result;
  }
 }
}
