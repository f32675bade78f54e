/*
 * Describes the Oracle dialect to the query designer. It reports which scanner and parser types to
 * use and which operators, aggregates and built-in functions to offer. It also reports which
 * features are available, many of them gated on ServerVersion; changing that version through the
 * property calls SendNotifications. Metadata requests go first to Oracle helpers in
 * LoadMetadataHelpers and fall back to the base provider whenever a helper returns false, while
 * column loading runs its own dictionary query. The constructor registers extenders that attach
 * Oracle behaviour to generic statement, subquery and FROM nodes.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	// --------------------------------------------------
	// OracleSyntaxProvider
	// --------------------------------------------------
	[ToolboxItem(true), ToolboxBitmap(typeof(OracleSyntaxProvider), "Syntax.OracleSyntaxProvider.bmp")]
	public class OracleSyntaxProvider : BaseSyntaxProvider
	{
		#region Variables
		/// <summary>
		/// Writing this field directly skips SendNotifications, which Clone relies on.
		/// </summary>
		private OracleServerVersion fServerVersion;
		#endregion

		#region Properties
		public OracleServerVersion ServerVersion
		{
			get { return fServerVersion; }
			set { SetServerVersion(value); }
		}
		#endregion

		#region Constructors
		public OracleSyntaxProvider() : base()
		{
			// Oracle10 is the starting version, and each RegisterExtender call pairs a generic
			// node type with the Oracle extender type that adds Oracle syntax to it.
			fServerVersion = OracleServerVersion.Oracle10;
			RegisterExtender(typeof(SQLFromQuery), typeof(OracleSQLFromQueryExtender));
			RegisterExtender(typeof(SQLFromObject), typeof(OracleSQLFromObjectExtender));
			RegisterExtender(typeof(SQLSubQuerySelectExpression), typeof(OracleSQLSubQueryExtender));
			RegisterExtender(typeof(SQLSelectStatement), typeof(OracleSQLSelectStatementExtender));
		}
		#endregion

		#region Methods
		public override BaseSyntaxProvider Clone()
		{
			// The version is copied straight into the field rather than through SetServerVersion,
			// so cloning raises no notifications.
			OracleSyntaxProvider res = (OracleSyntaxProvider)base.Clone();
			res.fServerVersion = ServerVersion;
			return res;
		}

		internal override Type GetScannerClass()
		{
			return typeof(OracleScanner);
		}

		internal override Type GetParserClass()
		{
			return typeof(OracleParser);
		}

		public override string GetSyntaxProviderDescription()
		{
			return "Oracle";
		}

		private void SetServerVersion(OracleServerVersion value)
		{
			// Notifies only on a real change; setting the same version again does nothing.
			if (fServerVersion != value)
			{
				fServerVersion = value;
				SendNotifications();
			}
		}

		internal override void SetParserParams(BaseParser parser)
		{
			base.SetParserParams(parser);
			// Maps the enum to the parser's number; any value without its own case, including
			// Oracle8i, reaches default and is parsed as 10.
			switch (ServerVersion)
			{
				case OracleServerVersion.Oracle7:
					parser.ServerVersion = 7;
					break;
				case OracleServerVersion.Oracle8:
					parser.ServerVersion = 8;
					break;
				case OracleServerVersion.Oracle9:
					parser.ServerVersion = 9;
					break;
				case OracleServerVersion.Oracle10:
					parser.ServerVersion = 10;
					break;
				default:
					parser.ServerVersion = 10;
					break;
			}
		}

		public override void GetUnionOperatorList(IList sl)
		{
			// Each list method here clears its target first, so the result replaces whatever the
			// caller put there; Minus is Oracle's set-difference operator.
			sl.Clear();
			sl.Add("Union");
			sl.Add("Union All");
			sl.Add("Intersect");
			sl.Add("Minus");
		}

		public override void GetStarAggregateNames(SQLQualifiedNameList names)
		{
			// Count is the only aggregate offered with a star argument.
			names.Clear();
			names.AddIdentifier("Count", false);
		}

		public override void Get1ParamAggregateNames(SQLQualifiedNameList names)
		{
			// Cleared and left empty, so this list offers no names for Oracle.
			names.Clear();
		}

		public override void GetPrefixed1ParamAggregateNames(SQLQualifiedNameList names)
		{
			names.Clear();
			names.AddIdentifier("Avg", false);
			names.AddIdentifier("Corr", false);
			names.AddIdentifier("Count", false);
			names.AddIdentifier("Covar_Pop", false);
			names.AddIdentifier("Covar_Samp", false);
			names.AddIdentifier("Grouping", false);
			names.AddIdentifier("Max", false);
			names.AddIdentifier("Min", false);
			names.AddIdentifier("Regr_", false);
			names.AddIdentifier("StdDev", false);
			names.AddIdentifier("StdDev_Pop", false);
			names.AddIdentifier("StdDev_Samp", false);
			names.AddIdentifier("Sum", false);
			names.AddIdentifier("Var_Pop", false);
			names.AddIdentifier("Var_Samp", false);
			names.AddIdentifier("Variance", false);
			// The version blocks add to the base set cumulatively and depend on the declared order
			// of OracleServerVersion members, because >= compares their underlying values.
			if (ServerVersion >= OracleServerVersion.Oracle8i)
			{
				names.AddIdentifier("Cume_Dist", false);
				names.AddIdentifier("Dense_Rank", false);
				names.AddIdentifier("First", false);
				names.AddIdentifier("Group_Id", false);
				names.AddIdentifier("Grouping_Id", false);
				names.AddIdentifier("Last", false);
				names.AddIdentifier("Percentile_Cont", false);
				names.AddIdentifier("Percentile_Disc", false);
				names.AddIdentifier("Percent_Rank", false);
				names.AddIdentifier("Rank", false);
			}
			if (ServerVersion >= OracleServerVersion.Oracle9)
			{
				names.AddIdentifier("Collect", false);
				names.AddIdentifier("Median", false);
				names.AddIdentifier("Stats_Binomial_Test", false);
				names.AddIdentifier("Stats_CrossTab", false);
				names.AddIdentifier("Stats_F_Test", false);
				names.AddIdentifier("Stats_KS_Test", false);
				names.AddIdentifier("Stats_Mode", false);
				names.AddIdentifier("Stats_MW_Test", false);
				names.AddIdentifier("Stats_One_Way_Anova", false);
				names.AddIdentifier("Stats_T_Test_", false);
				names.AddIdentifier("Stats_WSR_Test", false);
			}
		}

		public override void GetComparisonOperators(IList sl)
		{
			sl.Clear();
			// Besides the standard operators, the list offers the !=, !> and !< forms.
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
		/// ANSI joins and CROSS JOIN need Oracle9, procedures and CTEs share the Oracle8i threshold,
		/// while Oracle outer-join syntax is reported as supported at every version.
		/// </summary>
		public override bool IsSupportANSIJoins()
		{
			return (ServerVersion >= OracleServerVersion.Oracle9);
		}

		public override bool IsSupportOracleJoins()
		{
			return true;
		}

		public override bool IsSupportCrossJoin()
		{
			return (ServerVersion >= OracleServerVersion.Oracle9);
		}

		public override bool IsSupportProcedures()
		{
			return (ServerVersion >= OracleServerVersion.Oracle8i);
		}

		/// <summary>
		/// Objects are qualified by schema only; IsSupportDatabases returns false, so there is no
		/// database level above the schema.
		/// </summary>
		public override bool IsSupportSchemas()
		{
			return true;
		}

		public override bool IsSupportDatabases()
		{
			return false;
		}

		public override bool IsSupportSynonyms()
		{
			return true;
		}

		public override bool IsSupportNullOrdering()
		{
			return true;
		}

		public override bool IsSupportCTE()
		{
			return (ServerVersion >= OracleServerVersion.Oracle8i);
		}

		public override Type GetEditPropsFormClass(object forObj)
		{
			// The first matching type wins; only UnionSubQuery gets an Oracle-specific form, and
			// any other object goes to the base provider.
			if (forObj is Link)
				return ControlFactory.GetLinkPropertiesFormType();
			else if (forObj is DataSource)
				return ControlFactory.GetDataSourcePropertiesFormType();
			else if (forObj is UnionSubQuery)
				return ControlFactory.GetQueryPropertiesOracleFormType();
			else
				return base.GetEditPropsFormClass(forObj);
		}

		public override void GetBuiltinFunctionNames(SQLQualifiedNameList names)
		{
			// Unlike the other list methods, this one does not clear: base entries come first and
			// the Oracle names are appended. Some names, such as Round, Trunc, Extract and
			// To_Char, are added in more than one group.
			base.GetBuiltinFunctionNames(names);

			// Advises Function for Nums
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

			// Advises Function for Char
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

			// Advises Function Char/Num
			names.AddBuiltin("NLS_Charset_Decl_Len");
			names.AddBuiltin("NLS_Charset_Id");
			names.AddBuiltin("NLS_Charset_Name");
			names.AddBuiltin("ASCII");
			names.AddBuiltin("Instr");
			names.AddBuiltin("Length");
			names.AddBuiltin("RegExp_Instr");

			// Advises Function for Date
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

			// Advances Functions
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

			// Advanced Function Object
			names.AddBuiltin("BFileName");
			names.AddBuiltin("Empty_BLOB");
			names.AddBuiltin("Empty_CLOB");

			// Advanced Function Aggregation of Collection
			names.AddBuiltin("Cardinality");
			names.AddBuiltin("Collect");
			names.AddBuiltin("PowerMultiSet");
			names.AddBuiltin("PowerMultiSet_By_Cardinality");
			names.AddBuiltin("SET");
			names.AddBuiltin("Sys_Connect_By_Path");

			// Advanced Function - Data Mining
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

			// Advanced Function for XML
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

			// Advanced Different function
			names.AddBuiltin("Decode");
			names.AddBuiltin("Dump");
			names.AddBuiltin("Ora_Hash");
			names.AddBuiltin("VSize");

			// Advanced Null function
			names.AddBuiltin("Coalesce");
			names.AddBuiltin("LnNVL");
			names.AddBuiltin("NullIf");
			names.AddBuiltin("NVL");
			names.AddBuiltin("NVL2");

			// Advanced SystemVar
			names.AddBuiltin("Sys_Context");
			names.AddBuiltin("Sys_GUID");
			names.AddBuiltin("Sys_TypeId");
			names.AddBuiltin("UId");
			names.AddBuiltin("User");
			names.AddBuiltin("UserEnv");
			names.AddBuiltin("Value");
		}

		public override void LoadMetadataObjects(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
		{
			// Tries the Oracle loader first and uses the generic base loader only when it returns
			// false; relations, schema lists and default schema names follow the same pattern
			// below.
			if (!LoadMetadataHelpers.LoadMetadataObjectsOracle(sqlContext, metadataContainer, metadataFilter, database))
				base.LoadMetadataObjects(sqlContext, metadataContainer, metadataFilter, database);
		}

		public override void LoadMetadataRelations(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
		{
			if (!LoadMetadataHelpers.LoadMetadataRelationsOracle(sqlContext, metadataContainer, metadataFilter, database))
				base.LoadMetadataRelations(sqlContext, metadataContainer, metadataFilter, database);
		}

		private static string EscapeSQLLiteral(string value)
		{
			// Doubles each single quote so the value can sit inside a quoted SQL literal, for
			// example a'b becomes a''b; null passes through as null.
			return value == null ? null : value.Replace("'", "''");
		}

		public override void LoadFieldsForObjectFromServer(BaseSQLContext sqlContext, MetadataObject metadataObject)
		{
			// Names are rendered without identifier quotes, because the query compares them as
			// text values against dictionary columns, and are then quote-escaped.
			string sName = EscapeSQLLiteral(metadataObject.Name.SimpleSQL(sqlContext.SQLBuilderExpressionForServerWithoutQuotes));
			string sSchema = EscapeSQLLiteral(metadataObject.Schema.SimpleSQL(sqlContext.SQLBuilderExpressionForServerWithoutQuotes));

			// If any of the three dictionary views is missing, nothing is loaded and
			// metadataObject.Fields stays as it was.
			if (sqlContext.IsTableExists("ALL_TAB_COLUMNS") && sqlContext.IsTableExists("ALL_IND_COLUMNS") && sqlContext.IsTableExists("ALL_CONSTRAINTS"))
			{
				MetadataFieldsFetcherFromQuery fetcher = new MetadataFieldsFetcherFromQuery(sqlContext);
				// The (+) outer joins keep every column even when it is not in the primary key
				// index or has no comment, and such rows get a null PK or COMMENTS. Ordering by
				// SUB.COLUMN_POSITION puts key columns first in key order, since Oracle sorts
				// nulls last in ascending order, and COLUMN_ID orders the rest.
				fetcher.Query =
					"SELECT C.COLUMN_NAME, C.DATA_TYPE, C.CHAR_LENGTH, C.DATA_PRECISION, C.DATA_SCALE, C.NULLABLE, C.DATA_DEFAULT, SUB.COLUMN_POSITION PK, COM.COMMENTS COMMENTS " +
					"FROM ALL_TAB_COLUMNS C, " +
					"(SELECT COLUMN_NAME,COLUMN_POSITION FROM ALL_IND_COLUMNS WHERE (INDEX_OWNER,INDEX_NAME) = (SELECT OWNER,INDEX_NAME FROM ALL_CONSTRAINTS WHERE OWNER = '" + sSchema + "' AND TABLE_NAME = '" + sName + "' AND CONSTRAINT_TYPE = 'P')) SUB, " +
					"( SELECT COLUMN_NAME, COMMENTS FROM ALL_COL_COMMENTS WHERE OWNER='" + sSchema + "' AND TABLE_NAME='" + sName + "') COM " +
					"WHERE C.COLUMN_NAME = SUB.COLUMN_NAME(+) AND C.COLUMN_NAME = COM.COLUMN_NAME(+) " +
					"AND C.OWNER = '" + sSchema + "' AND C.TABLE_NAME = '" + sName + "' ORDER BY SUB.COLUMN_POSITION,COLUMN_ID";
				// Each property names the result column the fetcher reads for one field attribute;
				// NULLABLE counts as nullable when it equals "Y", and NonPrimaryValue null matches
				// the null PK that the outer join gives non-key columns.
				fetcher.NameFieldName = "COLUMN_NAME";
				fetcher.ServerTypeFieldName = "DATA_TYPE";
				fetcher.SizeFieldName = "CHAR_LENGTH";
				fetcher.PrecisionFieldName = "DATA_PRECISION";
				fetcher.ScaleFieldName = "DATA_SCALE";
				fetcher.DefaultValueFieldName = "DATA_DEFAULT";
				fetcher.NullableFieldName = "NULLABLE";
				fetcher.NullableValue = "Y";
				fetcher.PrimaryFieldName = "PK";
				fetcher.NonPrimaryValue = null;
				fetcher.LongDescriptionFieldName = "COMMENTS";

				fetcher.LoadFields(metadataObject.Fields);
			}
		}

		public override void GetDefaultSchemaNames(BaseSQLContext sqlContext, SQLIdentifiersCollection defaultSchemaNames)
		{
			if (!LoadMetadataHelpers.GetDefaultSchemaNamesOracle(sqlContext, defaultSchemaNames))
				base.GetDefaultSchemaNames(sqlContext, defaultSchemaNames);
		}

		public override AstTokenIdentifier GetEmptySchemaName(BaseSQLContext sqlContext)
		{
			return new AstTokenIdentifier(sqlContext, "PUBLIC", false);
		}

		public override string GetQueryToLoadFieldsForObject(string fieldName, string objectExpression)
		{
			string selectFields;
			if (string.IsNullOrEmpty(fieldName))
				selectFields = "*";
			else
				selectFields = fieldName;
			// The filter can never be true, so the query yields no rows whatever the object holds;
			// for example, a null fieldName and the objectExpression HR.EMP give "select * from
			// HR.EMP a where rownum<0 and 0<>0".
			return "select " + selectFields + " from " + objectExpression + " a where rownum<0 and 0<>0";
		}

		public override SyntaxSupportsConectedServer IsSupportConectedServer(BaseMetadataProvider metadataProvider)
		{
			SyntaxSupportsConectedServer res = LoadMetadataHelpers.IsConnectedServerIsOracle(metadataProvider);
			// Unknown means the helper could not decide, and only then is the base check asked;
			// any definite answer is returned as it is.
			if (res == SyntaxSupportsConectedServer.Unknown)
				return base.IsSupportConectedServer(metadataProvider);
			else
				return res;
		}

		public override bool IsFixedSizeType(string type)
		{
			// True unless the type name matches one of the listed character or raw types, ignoring
			// case; for example VARCHAR2 gives false and NUMBER gives true, and a null type also
			// gives true because it compares unequal to every name.
			return
				string.Compare(type, "char", true) != 0 &&
				string.Compare(type, "nchar", true) != 0 &&
				string.Compare(type, "varchar", true) != 0 &&
				string.Compare(type, "nvarchar", true) != 0 &&
				string.Compare(type, "varchar2", true) != 0 &&
				string.Compare(type, "nvarchar2", true) != 0 &&
				string.Compare(type, "raw", true) != 0;
		}

		public override void GetSchemaList(BaseSQLContext sqlContext, SQLIdentifiersCollection schemaList, SQLQualifiedName fromDatabase)
		{
			if (!LoadMetadataHelpers.GetSchemasListOracle(sqlContext, schemaList, fromDatabase))
				base.GetSchemaList(sqlContext, schemaList, fromDatabase);
		}

		public override string CreateWrapperForStoredProc(string storedProcCallExpression)
		{
			// Wraps a procedure call as a table source, so pkg.get_rows(1) becomes
			// TABLE(pkg.get_rows(1)).
			return "TABLE(" + storedProcCallExpression + ")";
		}
		#endregion
	}
}
