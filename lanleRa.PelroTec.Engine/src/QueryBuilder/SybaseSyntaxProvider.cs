/*
 * Defines the Sybase dialect for the query builder, covering the ASA and ASE server kinds chosen
 * by ServerVersion. It sets the functions, aggregates, operators, bracket quoting and union
 * operators that the builder offers. Metadata requests go first to Sybase helpers in
 * LoadMetadataHelpers and fall back to the base provider when a helper returns false, null or
 * Unknown. Column lists are read straight from the system catalog with a query that differs by
 * server kind. The default database name is cached on the provider until it is reset or disposed.
 */
using System;
using System.ComponentModel;
using System.Collections;

using System.Drawing;
using System.Windows.Forms;
using System.Reflection;


namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(SybaseSyntaxProvider), "Syntax.SybaseSyntaxProvider.bmp")]
    public class SybaseSyntaxProvider : BaseSyntaxProvider
    {
        /// <summary>
        /// Selects the catalog layout that LoadFieldsForObjectFromServer queries. The property
        /// setter changes it through SetServerVersion, so listeners are notified.
        /// </summary>
        private SybaseServerVersion fServerVersion;
        /// <summary>
        /// The constructor sets this to dbo. The setter stores any value, including null, without
        /// sending notifications.
        /// </summary>
        private string fDefaultSchema;
        /// <summary>
        /// Holds the cached result of GetDefaultDatabaseName. The provider owns it, and both
        /// ResetCachedDefaultDatabaseName and Dispose dispose it.
        /// </summary>
        private SQLQualifiedName fDefaultDatabaseName;

        /// <summary>
        /// The attribute matches the value the constructor assigns, so a designer treats ASA as the
        /// unchanged default.
        /// </summary>
        [DefaultValue(SybaseServerVersion.SybaseASA)]
        public SybaseServerVersion ServerVersion
        {
            get{return fServerVersion;}
            set{SetServerVersion(value);}
        }

        public string DefaultSchema
        {
            get{return fDefaultSchema;}
            set{fDefaultSchema = value;}
        }

        public SybaseSyntaxProvider() : base()
        {
            DefaultSchema = "dbo";
            fServerVersion = SybaseServerVersion.SybaseASA;
            // This extender lets a nested SELECT carry a TOP part, which
            // SybaseSubQuerySelectExpressionExtender below writes out.
            RegisterExtender(typeof(SQLSubQuerySelectExpression), typeof(SybaseSubQuerySelectExpressionExtender));
        }

        /// <summary>
        /// Disposes the cached default database name before the base class is disposed. The field
        /// is then nulled so that GetDefaultDatabaseName reloads the name instead of returning a
        /// disposed object.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(fDefaultDatabaseName != null)
            {
                fDefaultDatabaseName.Dispose();
                fDefaultDatabaseName = null;
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Copies the server version onto the base clone directly. This bypasses SetServerVersion,
        /// so the clone sends no notification.
        /// </summary>
        public override BaseSyntaxProvider Clone()
        {
            var provider = (SybaseSyntaxProvider)base.Clone();
            provider.fServerVersion = ServerVersion;
            return provider;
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
        /// Notifies only when the value actually changes; assigning the current version does
        /// nothing.
        /// </summary>
        private void SetServerVersion(SybaseServerVersion value)
        {
            if(fServerVersion != value)
            {
                fServerVersion = value;
                SendNotifications();
            }
        }
        protected override IdentCaseSensitivity GetIdentCaseSens() {return IdentCaseSensitivity.Insensitive;}

        /// <summary>
        /// Count and Count_Big accept *. Clearing first makes the list hold exactly these two
        /// names.
        /// </summary>
        public override void GetStarAggregateNames(SQLQualifiedNameList names)
        {
            names.Clear();
            names.AddIdentifier("Count");
            names.AddIdentifier("Count_Big");
        }

        /// <summary>
        /// These are the statistical aggregates. Avg, Max, Min and Sum are listed in
        /// GetPrefixed1ParamAggregateNames instead.
        /// </summary>
        public override void Get1ParamAggregateNames(SQLQualifiedNameList names)
        {
            names.Clear();
            names.AddIdentifier("StdDev");
            names.AddIdentifier("StdDev_Pop");
            names.AddIdentifier("StdDev_Samp");
            names.AddIdentifier("Var_Pop");
            names.AddIdentifier("Var_Samp");
            names.AddIdentifier("Variance");
        }

        /// <summary>
        /// Count and Count_Big appear here as well as in the star list, so both are listed for the
        /// * form and for this form.
        /// </summary>
        public override void GetPrefixed1ParamAggregateNames(SQLQualifiedNameList names)
        {
            names.Clear();
            names.AddIdentifier("Avg");
            names.AddIdentifier("Count");
            names.AddIdentifier("Count_Big");
            names.AddIdentifier("Max");
            names.AddIdentifier("Min");
            names.AddIdentifier("Sum");
        }

        /// <summary>
        /// Besides the usual six operators, the Transact-SQL forms !&gt; (not greater) and !&lt;
        /// (not less) are offered.
        /// </summary>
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
        /// Identifiers are quoted with square brackets, for example [Order Details].
        /// </summary>
        public override string GetQuoteBegin() {return "[";}
        public override string GetQuoteEnd() {return "]";}

        public override bool IsSupportProcedures() {return true;}

        /// <summary>
        /// Keeps the base operators and appends Except and Intersect after them.
        /// </summary>
        public override void GetUnionOperatorList(IList sl)
        {
            base.GetUnionOperatorList(sl);
            sl.Add("Except");
            sl.Add("Intersect");
        }

        public override bool IsSupportSchemas() {return true;}

        public override bool IsSupportTransactSQLJoins() {return true;}

        /// <summary>
        /// Only UnionSubQuery gets a Sybase-specific form. Links and data sources use the shared
        /// forms.
        /// </summary>
        public override Type GetEditPropsFormClass(object forObj)
        {
            if(forObj is Link)
                return ControlFactory.GetLinkPropertiesFormType();
            else if(forObj is DataSource)
                return ControlFactory.GetDataSourcePropertiesFormType();
            else if(forObj is UnionSubQuery)
                return ControlFactory.GetQueryPropertiesSybaseFormType();
            else
                return base.GetEditPropsFormClass(forObj);
        }

        /// <summary>
        /// Appends to the base list rather than clearing it, so the base built-ins stay available.
        /// </summary>
        public override void GetBuiltinFunctionNames(SQLQualifiedNameList names)
        {
            base.GetBuiltinFunctionNames(names);
            names.AddBuiltin("Cast");
            names.AddBuiltin("Convert");
            names.AddBuiltin("HexToInt");
            names.AddBuiltin("IntToHex");
            names.AddBuiltin("IsDate");
            names.AddBuiltin("IsNumeric");
            names.AddBuiltin("Date");
            names.AddBuiltin("DateAdd");
            names.AddBuiltin("DateDiff");
            names.AddBuiltin("DateFormat");
            names.AddBuiltin("DateName");
            names.AddBuiltin("DatePart");
            names.AddBuiltin("DateTime");
            names.AddBuiltin("Day");
            names.AddBuiltin("DayName");
            names.AddBuiltin("Days");
            names.AddBuiltin("DoW");
            names.AddBuiltin("GetDate");
            names.AddBuiltin("Hour");
            names.AddBuiltin("Hours");
            names.AddBuiltin("Minute");
            names.AddBuiltin("Minutes");
            names.AddBuiltin("Month");
            names.AddBuiltin("MonthName");
            names.AddBuiltin("Months");
            names.AddBuiltin("Now");
            names.AddBuiltin("Quarter");
            names.AddBuiltin("Second");
            names.AddBuiltin("Seconds");
            names.AddBuiltin("Today");
            names.AddBuiltin("Weeks");
            names.AddBuiltin("Year");
            names.AddBuiltin("Years");
            names.AddBuiltin("YMD");
            names.AddBuiltin("ArgN");
            names.AddBuiltin("Coalesce");
            names.AddBuiltin("Compress");
            names.AddBuiltin("Conflict");
            names.AddBuiltin("Decompress");
            names.AddBuiltin("Decrypt");
            names.AddBuiltin("Encrypt");
            names.AddBuiltin("ErrorMsg");
            names.AddBuiltin("Estimate");
            names.AddBuiltin("Estimate_Source");
            names.AddBuiltin("Expirience_Estimate");
            names.AddBuiltin("Explanation");
            names.AddBuiltin("ExprType");
            names.AddBuiltin("Get_Identity");
            names.AddBuiltin("Graphical_Plan");
            names.AddBuiltin("Graphical_ULPlan");
            names.AddBuiltin("Greather");
            names.AddBuiltin("Hash");
            names.AddBuiltin("Identity");
            names.AddBuiltin("IfNull");
            names.AddBuiltin("Index_Estimate");
            names.AddBuiltin("IsNull");
            names.AddBuiltin("Lesser");
            names.AddBuiltin("Long_ULPlan");
            names.AddBuiltin("NewId");
            names.AddBuiltin("NullIf");
            names.AddBuiltin("Number");
            names.AddBuiltin("Plan");
            names.AddBuiltin("ReWrite");
            names.AddBuiltin("Short_ULPlan");
            names.AddBuiltin("SQLDialect");
            names.AddBuiltin("TraceBack");
            names.AddBuiltin("TransactSQL");
            names.AddBuiltin("VarExists");
            names.AddBuiltin("WatcomSQL");
            names.AddBuiltin("Abs");
            names.AddBuiltin("ACos");
            names.AddBuiltin("ASin");
            names.AddBuiltin("ATan");
            names.AddBuiltin("ATn2");
            names.AddBuiltin("Ceiling");
            names.AddBuiltin("Cos");
            names.AddBuiltin("Cot");
            names.AddBuiltin("Degrees");
            names.AddBuiltin("Exp");
            names.AddBuiltin("Floor");
            names.AddBuiltin("Log");
            names.AddBuiltin("Log10");
            names.AddBuiltin("Mod");
            names.AddBuiltin("Pi");
            names.AddBuiltin("Power");
            names.AddBuiltin("Radians");
            names.AddBuiltin("Rand");
            names.AddBuiltin("Remainder");
            names.AddBuiltin("Round");
            names.AddBuiltin("Sign");
            names.AddBuiltin("Sin");
            names.AddBuiltin("SqRt");
            names.AddBuiltin("Tan");
            names.AddBuiltin("Truncate");
            names.AddBuiltin("TruncNum");
            names.AddBuiltin("HTML_Decode");
            names.AddBuiltin("HTML_Encode");
            names.AddBuiltin("HTTP_Decode");
            names.AddBuiltin("HTTP_Encode");
            names.AddBuiltin("HTTP_Variable");
            names.AddBuiltin("Next_HTTP_Header");
            names.AddBuiltin("Next_HTTP_Variable");
            names.AddBuiltin("ASCII");
            names.AddBuiltin("Base64_Decode");
            names.AddBuiltin("Base64_Encode");
            names.AddBuiltin("Byte_Length");
            names.AddBuiltin("Byte_Substr");
            names.AddBuiltin("Char");
            names.AddBuiltin("CharIndex");
            names.AddBuiltin("Char_Length");
            names.AddBuiltin("Compare");
            names.AddBuiltin("Compress");
            names.AddBuiltin("CSConvert");
            names.AddBuiltin("Decompress");
            names.AddBuiltin("Decrypt");
            names.AddBuiltin("Difference");
            names.AddBuiltin("Encrypt");
            names.AddBuiltin("Hash");
            names.AddBuiltin("InsertStr");
            names.AddBuiltin("LCase");
            names.AddBuiltin("Left");
            names.AddBuiltin("Length");
            names.AddBuiltin("Locate");
            names.AddBuiltin("Lower");
            names.AddBuiltin("LTrim");
            names.AddBuiltin("OpenXML");
            names.AddBuiltin("PatIndex");
            names.AddBuiltin("Repeat");
            names.AddBuiltin("Replace");
            names.AddBuiltin("Replicate");
            names.AddBuiltin("Right");
            names.AddBuiltin("RTrim");
            names.AddBuiltin("Similar");
            names.AddBuiltin("SortKey");
            names.AddBuiltin("SoundEx");
            names.AddBuiltin("Space");
            names.AddBuiltin("Str");
            names.AddBuiltin("String");
            names.AddBuiltin("StrToUUID");
            names.AddBuiltin("Stuff");
            names.AddBuiltin("SubString");
            names.AddBuiltin("Trim");
            names.AddBuiltin("UCase");
            names.AddBuiltin("Upper");
            names.AddBuiltin("UUIDToStr");
            names.AddBuiltin("XMLAgg");
            names.AddBuiltin("XMLConcat");
            names.AddBuiltin("XMLElement");
            names.AddBuiltin("XMLForest");
            names.AddBuiltin("XMLGen");
            names.AddBuiltin("Connection_Property");
            names.AddBuiltin("DataLength");
            names.AddBuiltin("Db_Id");
            names.AddBuiltin("Db_Name");
            names.AddBuiltin("Db_Extended_Property");
            names.AddBuiltin("Db_Property");
            names.AddBuiltin("Event_Condition");
            names.AddBuiltin("Event_Condition_Name");
            names.AddBuiltin("Event_Parameter");
            names.AddBuiltin("Next_Connection");
            names.AddBuiltin("Next_Database");
            names.AddBuiltin("Property");
            names.AddBuiltin("Property_Description");
            names.AddBuiltin("Property_Name");
            names.AddBuiltin("Property_Number");
            names.AddBuiltin("Col_Length");
            names.AddBuiltin("Col_Name");
            names.AddBuiltin("CurUnreservedPgs");
            names.AddBuiltin("Data_Pgs");
            names.AddBuiltin("DataLength");
            names.AddBuiltin("Db_Id");
            names.AddBuiltin("Db_Name");
            names.AddBuiltin("Host_Id");
            names.AddBuiltin("Host_Name");
            names.AddBuiltin("Index_Col");
            names.AddBuiltin("Lct_Admin");
            names.AddBuiltin("Object_Id");
            names.AddBuiltin("Object_Name");
            names.AddBuiltin("Proc_Role");
            names.AddBuiltin("Reserved_Pgs");
            names.AddBuiltin("RowCnt");
            names.AddBuiltin("Show_Role");
            names.AddBuiltin("SUser_Id");
            names.AddBuiltin("SUser_Name");
            names.AddBuiltin("TSEqual");
            names.AddBuiltin("Used_Pgs");
            names.AddBuiltin("User_Id");
            names.AddBuiltin("User_Name");
            names.AddBuiltin("Valid_Name");
            names.AddBuiltin("Valid_User");
            names.AddBuiltin("TextPtr");
        }

        /// <summary>
        /// Each metadata loader below tries its Sybase helper first and calls the base version only
        /// when that helper returns false.
        /// </summary>
        public override void GetDatabaseList(BaseSQLContext sqlContext, SQLQualifiedNameList databaseList)
        {
            if(!LoadMetadataHelpers.GetDatabaseListSybase(sqlContext, databaseList))
                base.GetDatabaseList(sqlContext, databaseList);
        }

        public override void LoadMetadataObjects(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            if(!LoadMetadataHelpers.LoadMetadataObjectsSybase(sqlContext, metadataContainer, metadataFilter, database))
                base.LoadMetadataObjects(sqlContext, metadataContainer, metadataFilter, database);
        }

        /// <summary>
        /// Unlike the SQLite provider, this provider does load relations, through the same
        /// helper-then-base fallback.
        /// </summary>
        public override void LoadMetadataRelations(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            if(!LoadMetadataHelpers.LoadMetadataRelationsSybase(sqlContext, metadataContainer, metadataFilter, database))
                base.LoadMetadataRelations(sqlContext, metadataContainer, metadataFilter, database);
        }

        /// <summary>
        /// Loads column metadata straight from the system catalog. The query and the column mapping
        /// depend on ServerVersion. For any other version, or when the catalog table is missing, no
        /// fields are loaded.
        /// </summary>
        public override void LoadFieldsForObjectFromServer(BaseSQLContext sqlContext, MetadataObject metadataObject)
          {
            // The name and schema are rendered without quotes because they are placed inside
            // string literals. The database keeps its quoting because it becomes part of a
            // qualified table reference.
            string objName = metadataObject.Name.SimpleSQL(sqlContext.SQLBuilderExpressionForServerWithoutQuotes);
            string objSchema = metadataObject.Schema.SimpleSQL(sqlContext.SQLBuilderExpressionForServerWithoutQuotes);
            string objDatabase = metadataObject.Database.SimpleSQL(sqlContext.SQLBuilderExpressionForServer);
            string objDbPrefix;
            // A null or empty database gives an empty prefix, so the catalog tables resolve in the
            // current database. Otherwise the database text plus a dot, for example sales., is
            // placed in front of dbo.syscolumns.
            if(!string.IsNullOrEmpty(objDatabase))
                objDbPrefix = objDatabase+".";
            else
                objDbPrefix = "";
            if(ServerVersion == SybaseServerVersion.SybaseASA)
            {
                // ASA: rows of sys.syscolumns are filtered by creator (the schema) and tname (the
                // table). Single quotes are doubled so that a name like a'b stays one literal, and
                // a null name becomes empty.
                if(sqlContext.IsTableExists("sys.syscolumns"))
                    new MetadataFieldsFetcherFromQuery(sqlContext)
                    {
                        Query = String.Format("select * from sys.syscolumns where creator='{0}' and tname='{1}'",
                            (objSchema ?? "").Replace("'", "''"), (objName ?? "").Replace("'", "''")),
                        NameFieldName = "cname",
                        ServerTypeFieldName = "coltype",
                        SizeFieldName = "length",
                        DefaultValueFieldName = "default_value",
                        NullableFieldName = "nulls",
                        NullableValue = "N",
                        PrimaryFieldName = "in_primary_key",
                        PrimaryValue = "Y"
                    }.LoadFields(metadataObject.Fields);
            }
            else if(ServerVersion == SybaseServerVersion.SybaseASE)
            {
                // ASE: column_type takes the extended type name, then get_xtypename, then the
                // systypes name, whichever is first not null. The nulls column is Y when bit 8 of
                // status is set. The *= joins are Transact-SQL outer joins, so columns with no
                // matching type row are still returned.
                if(sqlContext.IsTableExists("dbo.syscolumns"))
                    new MetadataFieldsFetcherFromQuery(sqlContext)
                    {
                        // For example, with prefix sales., schema dbo and table Orders, the id
                        // filter becomes object_id('sales.dbo.Orders'), and quotes are doubled
                        // inside it.
                        Query = String.Format("select *, column_type=isnull(X.xtname, isnull(get_xtypename(C.xtype,C.xdbid), T.name)), nulls=case when status&8=8 then 'Y' else 'N' end "+
                            "from {0}dbo.syscolumns C, {0}dbo.systypes T, {0}dbo.sysxtypes X where C.usertype *= T.usertype and C.xtype *= X.xtid and C.id = object_id('{1}')",
                            objDbPrefix, (objDbPrefix+objSchema+"."+objName).Replace("'", "''")),
                        NameFieldName = "name",
                        ServerTypeFieldName = "column_type",
                        SizeFieldName = "length",
                        PrecisionFieldName = "prec",
                        ScaleFieldName = "scale",
                        NullableFieldName = "nulls",
                        NullableValue = "N"
                    }.LoadFields(metadataObject.Fields);
            }
          }

        /// <summary>
        /// Disposes and forgets the cached name, so the next GetDefaultDatabaseName call asks the
        /// server again.
        /// </summary>
        internal override void ResetCachedDefaultDatabaseName()
        {
            if(fDefaultDatabaseName != null)
                fDefaultDatabaseName.Dispose();
            fDefaultDatabaseName = null;
        }

        /// <summary>
        /// Returns the cached name when there is one. Otherwise it asks the Sybase helper, then the
        /// base provider, and caches the result. A null result leaves nothing cached, so the lookup
        /// repeats on every call. The returned object remains owned by the provider.
        /// </summary>
        public override SQLQualifiedName GetDefaultDatabaseName(BaseSQLContext sqlContext)
        {
          if(fDefaultDatabaseName != null)
              return fDefaultDatabaseName;

            fDefaultDatabaseName = LoadMetadataHelpers.GetDefaultDatabaseNameSybase(sqlContext);
            if(fDefaultDatabaseName == null)
              fDefaultDatabaseName = base.GetDefaultDatabaseName(sqlContext);
            return fDefaultDatabaseName;
        }

        /// <summary>
        /// Fills defaultSchemaNames from the Sybase helper and uses the base provider only when the
        /// helper returns false.
        /// </summary>
        public override void GetDefaultSchemaNames(BaseSQLContext sqlContext, SQLIdentifiersCollection defaultSchemaNames)
        {
            if(!LoadMetadataHelpers.GetDefaultSchemaNamesSybase(sqlContext, defaultSchemaNames))
              base.GetDefaultSchemaNames(sqlContext, defaultSchemaNames);
        }

        /// <summary>
        /// Builds a query whose WHERE 0&lt;&gt;0 always fails, so it returns no rows and only the
        /// result's columns matter. For example, no field name and dbo.Orders give select top 1 *
        /// from dbo.Orders a where 0&lt;&gt;0. The alias a follows objectExpression, so that
        /// expression must be usable as a table reference.
        /// </summary>
        public override string GetQueryToLoadFieldsForObject(string fieldName, string objectExpression)
          {
          string fieldStr;
          if(string.IsNullOrEmpty(fieldName))
            fieldStr = "*";
          else
            fieldStr = fieldName;
          return "select top 1 " + fieldStr + " from " + objectExpression + " a where 0<>0";
          }

        /// <summary>
        /// A definite answer from the Sybase helper is final; only Unknown falls through to the
        /// base check.
        /// </summary>
        public override SyntaxSupportsConectedServer IsSupportConectedServer(BaseMetadataProvider metadataProvider)
        {
            var res = LoadMetadataHelpers.IsConnectedServerIsSybase(metadataProvider);
            if(res == SyntaxSupportsConectedServer.Unknown)
              res = base.IsSupportConectedServer(metadataProvider);
            return res;
        }

        /// <summary>
        /// Character and binary types are the only ones that are not fixed size, and the comparison
        /// ignores case. VarChar gives false, while int or Text gives true.
        /// </summary>
        public override bool IsFixedSizeType(string type)
        {
            return !(string.Compare(type, "char", true) == 0
              || string.Compare(type, "nchar", true) == 0
              || string.Compare(type, "varchar", true) == 0
              || string.Compare(type, "nvarchar", true) == 0
              || string.Compare(type, "binary", true) == 0
              || string.Compare(type, "varbinary", true) == 0
            );
        }

        /// <summary>
        /// Schema names come from the Sybase helper when it returns true, and from the base
        /// provider otherwise.
        /// </summary>
        public override void GetSchemaList(BaseSQLContext sqlContext, SQLIdentifiersCollection schemaList, SQLQualifiedName fromDatabase)
        {
            if(!LoadMetadataHelpers.GetSchemaListSybase(sqlContext, schemaList, fromDatabase))
                base.GetSchemaList(sqlContext, schemaList, fromDatabase);
        }

    }


    /// <summary>
    /// Gives a nested SELECT a TOP part and rewrites the whole SQL output of that node so the TOP
    /// is written in its place.
    /// </summary>
    public class SybaseSubQuerySelectExpressionExtender : AstExtender
    {
        public SybaseSubQuerySelectExpressionExtender(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SybaseSubQuerySelectExpressionExtender).GetField("Top", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance));
        }
        public SQLSubQueryTopPart Top = null;

        /// <summary>
        /// Writes Select, then the select mode and Top when present, as in Select Distinct followed
        /// by the TOP text. The select list goes inside the indent opened after Select. The FROM
        /// through ORDER BY clauses are written after that indent ends.
        /// </summary>
        public override void BuildSQLForNode(AstNode n, SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            var subSelect = (SQLSubQuerySelectExpression)n;
            builder.WriteKeyword("Select");
            builder.AddIndent(format.IndentInPart);
            if(subSelect.SelectMode != null)
            {
                builder.Space();
                subSelect.SelectMode.BuildSQL(builder, format);
            }
            if(Top != null)
            {
                builder.Space();
                Top.BuildSQL(builder, format);
            }
            // A line break after the keyword part is added only when the format asks for one.
            if(format.NewLineAfterPartKeywords)
                builder.NewLine();
            subSelect.BuildSelectListItems(builder, format);
            builder.EndIndent();
            subSelect.BuildFromClause(builder, format);
            subSelect.BuildWhereClause(builder, format);
            subSelect.BuildGroupByClause(builder, format);
            subSelect.BuildHavingClause(builder, format);
            subSelect.BuildOrderByClause(builder, format);
        }
    }

}
