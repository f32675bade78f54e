/*
 * Describes the Sybase dialect to the query builder. It supplies the scanner and parser types,
 * bracket quoting, the lists of aggregates, operators and builtin functions, and the property
 * forms used for editing. It also routes metadata loading through Sybase-specific helpers with a
 * fallback to the base class. The default database name is loaded once and cached in a field that
 * the provider disposes. Changing ServerVersion raises notifications through SendNotifications.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace lanleRa.PelroTec.QueryBuilder
{
    /// <summary>
    /// ToolboxItem(true) makes the component available in the designer toolbox, and its toolbox
    /// icon is looked up for this type.
    /// </summary>
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(SybaseSyntaxProvider))]
    public class SybaseSyntaxProvider : BaseSyntaxProvider
    {
        SybaseServerVersion fServerVersion;
        /// <summary>
        /// The DefaultValue matches the value set in the constructor, so a designer treats
        /// SybaseASA as unchanged and does not serialize it.
        /// </summary>
        [DefaultValue(SybaseServerVersion.SybaseASA)]
        public SybaseServerVersion ServerVersion
        {
            get { return fServerVersion; }
            set { SetServerVersion(value); }
        }

        string fDefaultSchema;
        public string DefaultSchema
        {
            get { return fDefaultSchema; }
            set { fDefaultSchema = value; }
        }

        public SybaseSyntaxProvider()
        {
            // The constructor sets the backing fields directly. Because it does not go through the
            // ServerVersion setter, construction raises no notifications.
            fDefaultSchema = @"dbo";
            fServerVersion = SybaseServerVersion.SybaseASA;
            // Each SQLSubQuerySelectExpression node handled by this provider gets a
            // SybaseSubQuerySelectExpressionExtender, which carries the Top part and writes the
            // SELECT header.
            RegisterExtender(typeof(SQLSubQuerySelectExpression), typeof(SybaseSubQuerySelectExpressionExtender));
        }
        
        /// <summary>
        /// This is the cache for GetDefaultDatabaseName, and the provider owns it: it is disposed
        /// both here in Dispose and in ResetCachedDefaultDatabaseName. Callers that receive it
        /// should not dispose it themselves.
        /// </summary>
        private SQLQualifiedName fDefaultDatabaseName;
        protected override void Dispose(bool disposing)
        {
            // The cached name is released and the field cleared before base disposal. A later call
            // to GetDefaultDatabaseName would then reload the name rather than return a disposed
            // object.
            if (fDefaultDatabaseName != null)
            {
                fDefaultDatabaseName.Dispose();
                fDefaultDatabaseName = null;
            }
            base.Dispose(disposing);
        }

        public override BaseSyntaxProvider Clone()
        {
            SybaseSyntaxProvider lResult = (SybaseSyntaxProvider)base.Clone();
            // The server version is copied onto the clone explicitly, through the field, so
            // setting it does not fire SendNotifications on the new instance.
            lResult.fServerVersion = this.ServerVersion;
            return lResult;
        }

        internal override Type GetScannerClass()
        {
            return typeof(SybaseScanner);
        }

        internal override Type GetParserClass()
        {
            return typeof(SybaseParser);
        }

        public override string GetSyntaxProviderDescription()
        {
            return "Sybase";
        }

        /// <summary>
        /// A notification goes out only when the version actually changes. Assigning the current
        /// value again does nothing.
        /// </summary>
        private void SetServerVersion(SybaseServerVersion Value)
        {
            if (fServerVersion != Value)
            {
                fServerVersion = Value;
                SendNotifications();
            }
        }

        /// <summary>
        /// Identifiers are compared without regard to case, so names such as Orders and ORDERS
        /// refer to the same object.
        /// </summary>
        protected override IdentCaseSensitivity GetIdentCaseSens()
        {
            return IdentCaseSensitivity.Insensitive;
        }

        /// <summary>
        /// The list is cleared first, so afterwards it holds exactly these two names: Count and
        /// Count_Big.
        /// </summary>
        public override void GetStarAggregateNames(SQLQualifiedNameList Names)
        {
            Names.Clear();
            Names.AddIdentifier("Count", false);
            Names.AddIdentifier("Count_Big", false);
        }

        /// <summary>
        /// Any previous contents are replaced with the six statistical aggregates.
        /// </summary>
        public override void Get1ParamAggregateNames(SQLQualifiedNameList Names)
        {
            Names.Clear();
            Names.AddIdentifier("StdDev", false);
            Names.AddIdentifier("StdDev_Pop", false);
            Names.AddIdentifier("StdDev_Samp", false);
            Names.AddIdentifier("Var_Pop", false);
            Names.AddIdentifier("Var_Samp", false);
            Names.AddIdentifier("Variance", false);
        }

        /// <summary>
        /// The list is cleared and refilled with six names. Count and Count_Big appear here as well
        /// as in the star list.
        /// </summary>
        public override void GetPrefixed1ParamAggregateNames(SQLQualifiedNameList Names)
        {
            Names.Clear();
            Names.AddIdentifier("Avg", false);
            Names.AddIdentifier("Count", false);
            Names.AddIdentifier("Count_Big", false);
            Names.AddIdentifier("Max", false);
            Names.AddIdentifier("Min", false);
            Names.AddIdentifier("Sum", false);
        }

        /// <summary>
        /// The list is replaced rather than extended. It holds nine operators, including the !=
        /// form and the Sybase !&gt; and !&lt; forms alongside the standard ones.
        /// </summary>
        public override void GetComparisonOperators(System.Collections.IList sl)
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
        /// Together with GetQuoteEnd, this makes quoted identifiers take the form [Order Details].
        /// </summary>
        public override string GetQuoteBegin()
        {
            return "[";
        }

        public override string GetQuoteEnd()
        {
            return "]";
        }

        public override bool IsSupportProcedures()
        {
            return true;
        }

        /// <summary>
        /// The base class entries are kept, and Except and Intersect are appended after them.
        /// </summary>
        public override void GetUnionOperatorList(System.Collections.IList sl)
        {
            base.GetUnionOperatorList(sl);
            sl.Add("Except");
            sl.Add("Intersect");
        }

        public override bool IsSupportSchemas()
        {
            return true;
        }

        /// <summary>
        /// The object's type is tested in the order shown, and the first match decides the form.
        /// Links, data sources and union subqueries get dedicated form types; any other object gets
        /// whatever the base class returns.
        /// </summary>
        public override Type GetEditPropsFormClass(object ForObj)
        {
            if (ForObj is Link)
            {
                return typeof(LinkPropertiesForm);
            }
            else if (ForObj is DataSource)
            {
                return typeof(DataSourcePropertiesForm);
            }
            else if (ForObj is UnionSubQuery)
            {
                return typeof(QueryPropertiesSybaseForm);
            }
            else
            {
                return base.GetEditPropsFormClass(ForObj);
            }
        }

        public override void GetBuiltinFunctionNames(SQLQualifiedNameList Names)
        {
            // The base class names come first and the Sybase names are appended to them, grouped
            // by category under the headings below.
            base.GetBuiltinFunctionNames(Names);
            // Конверсии в ТИПЫ
            Names.AddBuiltin("Cast");
            Names.AddBuiltin("Convert");
            Names.AddBuiltin("HexToInt");
            Names.AddBuiltin("IntToHex");
            Names.AddBuiltin("IsDate");
            Names.AddBuiltin("IsNumeric");
            // Дата-время
            Names.AddBuiltin("Date");
            Names.AddBuiltin("DateAdd");
            Names.AddBuiltin("DateDiff");
            Names.AddBuiltin("DateFormat");
            Names.AddBuiltin("DateName");
            Names.AddBuiltin("DatePart");
            Names.AddBuiltin("DateTime");
            Names.AddBuiltin("Day");
            Names.AddBuiltin("DayName");
            Names.AddBuiltin("Days");
            Names.AddBuiltin("DoW");
            Names.AddBuiltin("GetDate");
            Names.AddBuiltin("Hour");
            Names.AddBuiltin("Hours");
            Names.AddBuiltin("Minute");
            Names.AddBuiltin("Minutes");
            Names.AddBuiltin("Month");
            Names.AddBuiltin("MonthName");
            Names.AddBuiltin("Months");
            Names.AddBuiltin("Now");
            Names.AddBuiltin("Quarter");
            Names.AddBuiltin("Second");
            Names.AddBuiltin("Seconds");
            Names.AddBuiltin("Today");
            Names.AddBuiltin("Weeks");
            Names.AddBuiltin("Year");
            Names.AddBuiltin("Years");
            Names.AddBuiltin("YMD");
            // Системные
            Names.AddBuiltin("ArgN");
            Names.AddBuiltin("Coalesce");
            Names.AddBuiltin("Compress");
            Names.AddBuiltin("Conflict");
            Names.AddBuiltin("Decompress");
            Names.AddBuiltin("Decrypt");
            Names.AddBuiltin("Encrypt");
            Names.AddBuiltin("ErrorMsg");
            Names.AddBuiltin("Estimate");
            Names.AddBuiltin("Estimate_Source");
            Names.AddBuiltin("Expirience_Estimate");
            Names.AddBuiltin("Explanation");
            Names.AddBuiltin("ExprType");
            Names.AddBuiltin("Get_Identity");
            Names.AddBuiltin("Graphical_Plan");
            Names.AddBuiltin("Graphical_ULPlan");
            Names.AddBuiltin("Greather");
            Names.AddBuiltin("Hash");
            Names.AddBuiltin("Identity");
            Names.AddBuiltin("IfNull");
            Names.AddBuiltin("Index_Estimate");
            Names.AddBuiltin("IsNull");
            Names.AddBuiltin("Lesser");
            Names.AddBuiltin("Long_ULPlan");
            Names.AddBuiltin("NewId");
            Names.AddBuiltin("NullIf");
            Names.AddBuiltin("Number");
            Names.AddBuiltin("Plan");
            Names.AddBuiltin("ReWrite");
            Names.AddBuiltin("Short_ULPlan");
            Names.AddBuiltin("SQLDialect");
            Names.AddBuiltin("TraceBack");
            Names.AddBuiltin("TransactSQL");
            Names.AddBuiltin("VarExists");
            Names.AddBuiltin("WatcomSQL");
            // Числовые
            Names.AddBuiltin("Abs");
            Names.AddBuiltin("ACos");
            Names.AddBuiltin("ASin");
            Names.AddBuiltin("ATan");
            Names.AddBuiltin("ATn2");
            Names.AddBuiltin("Ceiling");
            Names.AddBuiltin("Cos");
            Names.AddBuiltin("Cot");
            Names.AddBuiltin("Degrees");
            Names.AddBuiltin("Exp");
            Names.AddBuiltin("Floor");
            Names.AddBuiltin("Log");
            Names.AddBuiltin("Log10");
            Names.AddBuiltin("Mod");
            Names.AddBuiltin("Pi");
            Names.AddBuiltin("Power");
            Names.AddBuiltin("Radians");
            Names.AddBuiltin("Rand");
            Names.AddBuiltin("Remainder");
            Names.AddBuiltin("Round");
            Names.AddBuiltin("Sign");
            Names.AddBuiltin("Sin");
            Names.AddBuiltin("SqRt");
            Names.AddBuiltin("Tan");
            Names.AddBuiltin("Truncate");
            Names.AddBuiltin("TruncNum");
            // HTML, HTTP
            Names.AddBuiltin("HTML_Decode");
            Names.AddBuiltin("HTML_Encode");
            Names.AddBuiltin("HTTP_Decode");
            Names.AddBuiltin("HTTP_Encode");
            Names.AddBuiltin("HTTP_Variable");
            Names.AddBuiltin("Next_HTTP_Header");
            Names.AddBuiltin("Next_HTTP_Variable");
            // Строковые
            Names.AddBuiltin("ASCII");
            Names.AddBuiltin("Base64_Decode");
            Names.AddBuiltin("Base64_Encode");
            Names.AddBuiltin("Byte_Length");
            Names.AddBuiltin("Byte_Substr");
            Names.AddBuiltin("Char");
            Names.AddBuiltin("CharIndex");
            Names.AddBuiltin("Char_Length");
            Names.AddBuiltin("Compare");
            Names.AddBuiltin("Compress");
            Names.AddBuiltin("CSConvert");
            Names.AddBuiltin("Decompress");
            Names.AddBuiltin("Decrypt");
            Names.AddBuiltin("Difference");
            Names.AddBuiltin("Encrypt");
            Names.AddBuiltin("Hash");
            Names.AddBuiltin("InsertStr");
            Names.AddBuiltin("LCase");
            Names.AddBuiltin("Left");
            Names.AddBuiltin("Length");
            Names.AddBuiltin("Locate");
            Names.AddBuiltin("Lower");
            Names.AddBuiltin("LTrim");
            Names.AddBuiltin("OpenXML");
            Names.AddBuiltin("PatIndex");
            Names.AddBuiltin("Repeat");
            Names.AddBuiltin("Replace");
            Names.AddBuiltin("Replicate");
            Names.AddBuiltin("Right");
            Names.AddBuiltin("RTrim");
            Names.AddBuiltin("Similar");
            Names.AddBuiltin("SortKey");
            Names.AddBuiltin("SoundEx");
            Names.AddBuiltin("Space");
            Names.AddBuiltin("Str");
            Names.AddBuiltin("String");
            Names.AddBuiltin("StrToUUID");
            Names.AddBuiltin("Stuff");
            Names.AddBuiltin("SubString");
            Names.AddBuiltin("Trim");
            Names.AddBuiltin("UCase");
            Names.AddBuiltin("Upper");
            Names.AddBuiltin("UUIDToStr");
            Names.AddBuiltin("XMLAgg");
            Names.AddBuiltin("XMLConcat");
            Names.AddBuiltin("XMLElement");
            Names.AddBuiltin("XMLForest");
            Names.AddBuiltin("XMLGen");
            // Зависящие от соединения
            Names.AddBuiltin("Connection_Property");
            Names.AddBuiltin("DataLength");
            Names.AddBuiltin("Db_Id");
            Names.AddBuiltin("Db_Name");
            Names.AddBuiltin("Db_Extended_Property");
            Names.AddBuiltin("Db_Property");
            Names.AddBuiltin("Event_Condition");
            Names.AddBuiltin("Event_Condition_Name");
            Names.AddBuiltin("Event_Parameter");
            Names.AddBuiltin("Next_Connection");
            Names.AddBuiltin("Next_Database");
            Names.AddBuiltin("Property");
            Names.AddBuiltin("Property_Description");
            Names.AddBuiltin("Property_Name");
            Names.AddBuiltin("Property_Number");
            Names.AddBuiltin("Col_Length");
            Names.AddBuiltin("Col_Name");
            Names.AddBuiltin("CurUnreservedPgs");
            Names.AddBuiltin("Data_Pgs");
            Names.AddBuiltin("DataLength");
            Names.AddBuiltin("Db_Id");
            Names.AddBuiltin("Db_Name");
            Names.AddBuiltin("Host_Id");
            Names.AddBuiltin("Host_Name");
            Names.AddBuiltin("Index_Col");
            Names.AddBuiltin("Lct_Admin");
            Names.AddBuiltin("Object_Id");
            Names.AddBuiltin("Object_Name");
            Names.AddBuiltin("Proc_Role");
            Names.AddBuiltin("Reserved_Pgs");
            Names.AddBuiltin("RowCnt");
            Names.AddBuiltin("Show_Role");
            Names.AddBuiltin("SUser_Id");
            Names.AddBuiltin("SUser_Name");
            Names.AddBuiltin("TSEqual");
            Names.AddBuiltin("Used_Pgs");
            Names.AddBuiltin("User_Id");
            Names.AddBuiltin("User_Name");
            Names.AddBuiltin("Valid_Name");
            Names.AddBuiltin("Valid_User");
            // Полнотекстовые
            Names.AddBuiltin("TextPtr");
        }

        public override void GetDatabaseList(BaseSQLContext sqlContext, SQLQualifiedNameList databaseList)
        {
            // Each metadata method follows the same pattern: the Sybase helper is tried first, and
            // a false result means it did not handle the request. In that case the generic base
            // implementation fills the same list instead.
            if (!LoadMetadataHelpers.GetDatabaseListSybase(sqlContext, databaseList))
                base.GetDatabaseList(sqlContext, databaseList);
        }

        public override void LoadMetadataObjects(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            if (!LoadMetadataHelpers.LoadMetadataObjectsSybase(sqlContext, metadataContainer, metadataFilter, database))
                base.LoadMetadataObjects(sqlContext, metadataContainer, metadataFilter, database);
        }

        public override void LoadMetadataRelations(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            if (!LoadMetadataHelpers.LoadMetadataRelationsSybase(sqlContext, metadataContainer, metadataFilter, database))
                base.LoadMetadataRelations(sqlContext, metadataContainer, metadataFilter, database);
        }

        /// <summary>
        /// Disposes and clears the cache, so the next GetDefaultDatabaseName call queries the
        /// helper again.
        /// </summary>
        internal override void ResetCachedDefaultDatabaseName()
        {
            if (fDefaultDatabaseName != null)
            {
                fDefaultDatabaseName.Dispose();
            }
            fDefaultDatabaseName = null;
        }

        /// <summary>
        /// The name is loaded lazily and reused on later calls. If both the Sybase helper and the
        /// base class return null, nothing is cached, and the next call tries again.
        /// </summary>
        public override SQLQualifiedName GetDefaultDatabaseName(BaseSQLContext sqlContext)
        {
            if (fDefaultDatabaseName != null)
                return fDefaultDatabaseName;

            // The Sybase helper is asked first, and the base class is used only when the helper
            // returns null.
            fDefaultDatabaseName = LoadMetadataHelpers.GetDefaultDatabaseNameSybase(sqlContext);
            if (fDefaultDatabaseName == null)
                fDefaultDatabaseName = base.GetDefaultDatabaseName(sqlContext);

            return fDefaultDatabaseName;
        }

        public override void GetDefaultSchemaNames(BaseSQLContext sqlContext, SQLIdentifiersCollection ADefaultSchemaNames)
        {
            if (!LoadMetadataHelpers.GetDefaultSchemaNamesSybase(sqlContext, ADefaultSchemaNames))
                base.GetDefaultSchemaNames(sqlContext, ADefaultSchemaNames);
        }

        /// <summary>
        /// Builds a query that returns column structure but no rows. A null or empty field name
        /// becomes *. For example, a null name with object expression dbo.T gives "select top 1 *
        /// from dbo.T a where 0&lt;&gt;0".
        /// </summary>
        public override string GetQueryToLoadFieldsForObject(string AFieldName, string AObjectExpression)
        {
            string lFieldName;
            if (string.IsNullOrEmpty(AFieldName))
                lFieldName = "*";
            else
                lFieldName = AFieldName;
            // The condition 0<>0 is always false, so the query returns no rows, and the alias a is
            // appended after the object expression.
            return "select top 1 "+ lFieldName +" from "+ AObjectExpression + " a where 0<>0";
        }

        /// <summary>
        /// An Unknown answer from the Sybase check passes the decision to the base class. Any other
        /// answer is returned as it is.
        /// </summary>
        public override SyntaxSupportsConectedServer IsSupportConectedServer(BaseMetadataProvider AMetadataProvider)
        {
            SyntaxSupportsConectedServer lResult = LoadMetadataHelpers.IsConnectedServerIsSybase(AMetadataProvider);
            if (lResult == SyntaxSupportsConectedServer.Unknown)
                lResult = base.IsSupportConectedServer(AMetadataProvider);
            return lResult;
        }
    
    }
}
