/*
 * Adapts the generic syntax layer to SQL Server. It registers T-SQL extenders for several AST node
 * types and supplies the scanner and parser types, bracket quoting, and the operator, aggregate
 * and built-in function lists. Metadata work goes first to LoadMetadataHelpers, and the base
 * provider is used whenever a helper reports failure or an unknown result. ServerVersion affects
 * parser settings and the available union operators; when it is Auto, LoadMetadataObjects resolves
 * it before loading. The default database name is cached after the first lookup and released by
 * ResetCachedDefaultDatabaseName or Dispose.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    
    /// <summary>
    /// Provides TSQL-specific operations for handling SQL syntax.
    /// </summary>
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(MSSQLSyntaxProvider))]
    public class MSSQLSyntaxProvider: BaseSyntaxProvider 
    {
        /// <summary>
        /// Starts as "dbo" and is copied by Clone. GetDefaultSchemaNames adds the literal "dbo"
        /// itself and does not read this field.
        /// </summary>
        private string fDefaultSchema = "dbo";

        public MSSQLSyntaxProvider()
            : base()
        {
            // Each call pairs a generic AST node type with the extender type that gives it SQL
            // Server handling. Doing this in the constructor puts the extenders in place before
            // any parsing goes through this provider.
            RegisterExtender(typeof(SQLExpressionItem), typeof(MSSQLExpressionItemExtender));        
            RegisterExtender(typeof(SQLSubQuerySelectExpression), typeof(MSSQLSubQuerySelectExpressionExtender));
            RegisterExtender(typeof(SQLGroupByList), typeof(MSSQLGroupByListExtender));
            RegisterExtender(typeof(SQLSelectStatement), typeof(MSSQLSelectStatementExtender));
            RegisterExtender(typeof(SQLFromSource), typeof(MSSQLFromSourceExtender));
        }

        /// <summary>
        /// Auto means the version is not fixed yet. The first LoadMetadataObjects call replaces it
        /// with a detected value, or with MSSQL2005 when there is no metadata provider.
        /// </summary>
        private MSSQLServerVersion fServerVersion = MSSQLServerVersion.Auto;
        /// <summary>
        /// Cache for GetDefaultDatabaseName, where null means not looked up yet. The provider
        /// disposes it when the cache is cleared or the provider is disposed.
        /// </summary>
        private SQLQualifiedName fDefaultDatabaseName;

        /// <summary>
        /// Current version of MSSQL Server.
        /// </summary>
        [DefaultValue(MSSQLServerVersion.Auto)]
        public MSSQLServerVersion ServerVersion
        { 
            get { return fServerVersion; }
            // Goes through SetServerVersion, so notifications are sent only when the value
            // actually changes.
            set { SetServerVersion(value); }
        }

        public string DefaultSchema
        {
            get { return fDefaultSchema; }
            set { fDefaultSchema = value; }
        }

        /// <summary>
        /// Case sensitivity of identifiers.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IdentCaseSensitivity IdentCaseSens
        {
            // Always Insensitive, because GetIdentCaseSens is overridden below. The property is
            // read-only, so it is hidden from designers and serialization.
            get { return GetIdentCaseSens(); }
        }
 
        protected override void Dispose(bool disposing)
        {
            // Releases the cached name before the base cleanup. Setting it to null makes a
            // repeated Dispose skip it.
            if (this.fDefaultDatabaseName != null)
            {
                this.fDefaultDatabaseName.Dispose();
                this.fDefaultDatabaseName = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates a copy of the provider.
        /// </summary>
        public override BaseSyntaxProvider Clone()
        {
            // The copy comes from base.Clone. Version and schema are then written straight to its
            // fields, so setting the version here bypasses SetServerVersion and raises no
            // notification.
            MSSQLSyntaxProvider newItem = (MSSQLSyntaxProvider)base.Clone();
            newItem.fServerVersion = this.ServerVersion;
            newItem.fDefaultSchema = this.DefaultSchema;
            return newItem;
        }

        internal override Type GetScannerClass()
        {
            return typeof(MSSQLScanner);
        }

        internal override Type GetParserClass()
        {
            return typeof(MSSQLParser);
        }

        public override string GetSyntaxProviderDescription()
        {
            return "Microsoft SQL Server";
        }

        private void SetServerVersion(MSSQLServerVersion value)
        {
           // Assigning the current value does nothing, so SendNotifications runs only on a real
           // change.
           if (this.fServerVersion != value)
            {
                this.fServerVersion = value;
                 this.SendNotifications();
            }
       }

        internal override void SetParserParams(BaseParser parser)
        {
            base.SetParserParams(parser);
            // Maps the enum to the numeric version the parser uses: MSSQL7 → 7, MSSQL2000 → 8,
            // MSSQL2005 → 9. Auto leaves whatever base.SetParserParams set. CalcServerVersion
            // decodes the same numbers in the other direction.
            switch (this.ServerVersion)
            {
                case MSSQLServerVersion.Auto:
                    break;
                case MSSQLServerVersion.MSSQL7:
                    parser.ServerVersion = 7;
                    break;
                case MSSQLServerVersion.MSSQL2000:
                    parser.ServerVersion = 8;
                    break;
                case MSSQLServerVersion.MSSQL2005:
                    parser.ServerVersion = 9;
                    break;
            }
        }

        protected override IdentCaseSensitivity GetIdentCaseSens()
        {
            return IdentCaseSensitivity.Insensitive;
        }

        protected MSSQLServerVersion CalcServerVersion(BaseMetadataProvider metadataProvider)
        {
            // Turns the helper's numeric version back into the enum, e.g. 8 → MSSQL2000. Any other
            // number throws QueryBuilderException, and that exception propagates out of
            // LoadMetadataObjects when the version is Auto.
            switch (LoadMetadataHelpers.CalcServerVersionMSSQL(metadataProvider))
            {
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

        internal override void ResetCachedDefaultDatabaseName()
        {
            // Disposes and forgets the cached name, so the next GetDefaultDatabaseName call looks
            // it up again.
            if (this.fDefaultDatabaseName !=  null)
                this.fDefaultDatabaseName.Dispose();
            this.fDefaultDatabaseName = null;
        }

        public override SQLQualifiedName GetDefaultDatabaseName(BaseSQLContext sqlContext)
        {
            // Returns the cache when it is set. Otherwise it asks the SQL Server helper and uses
            // the base provider only if the helper yields null. The result is cached, so later
            // calls with a different sqlContext get this first name until
            // ResetCachedDefaultDatabaseName runs.
            if (fDefaultDatabaseName != null)
                return fDefaultDatabaseName;
            fDefaultDatabaseName = LoadMetadataHelpers.GetDefaultDatabaseNameMSSQL(sqlContext);
            if (fDefaultDatabaseName == null)
                fDefaultDatabaseName = base.GetDefaultDatabaseName(sqlContext);
            return fDefaultDatabaseName;
        }

        public override void GetDefaultSchemaNames(BaseSQLContext sqlContext, SQLIdentifiersCollection defaultSchemaNames)
        {
            // The helper returns false when it could not fill the list, and then the base provider
            // fills it. Either way "dbo" is appended afterwards unless an identifier with the same
            // id string is already present, so the result always contains dbo.
            if (!LoadMetadataHelpers.GetDefaultSchemaNamesMSSQL(sqlContext, defaultSchemaNames))
                base.GetDefaultSchemaNames(sqlContext, defaultSchemaNames);

            if (!defaultSchemaNames.ContainsSameIdStr("dbo"))
                defaultSchemaNames.AddIdentifier("dbo");
        }


        public override void GetStarAggregateNames(SQLQualifiedNameList names)
        {
            // Clearing first means the caller's list ends up holding exactly Count and Count_Big.
            names.Clear();
            names.AddIdentifier(@"Count", false);
            names.AddIdentifier(@"Count_Big", false);
        }

        public override void Get1ParamAggregateNames(SQLQualifiedNameList names)
        {
            // Leaves the list empty, so this dialect reports no names in this category.
            names.Clear();
        }

        public override void GetPrefixed1ParamAggregateNames(SQLQualifiedNameList names)
        {
            // Clearing first discards anything the list held before, so the result is exactly the
            // eleven names below.
            names.Clear();
            names.AddIdentifier(@"Avg", false);
            names.AddIdentifier(@"Count", false);                           
            names.AddIdentifier(@"Count_Big", false);                        
            names.AddIdentifier(@"Checksum_Agg", false);                       
            names.AddIdentifier(@"Max", false);                          
            names.AddIdentifier(@"Min", false);                          
            names.AddIdentifier(@"Sum", false);                          
            names.AddIdentifier(@"StDev", false);                         
            names.AddIdentifier(@"StDevP", false);                        
            names.AddIdentifier(@"Var", false);                          
            names.AddIdentifier(@"VarP", false);
        }

        public override void GetComparisonOperators(IList list)
        {
            // Besides the standard operators, T-SQL accepts !=, !> and !<. Callers see the
            // operators in the order they are added here.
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

        public override string GetQuoteBegin()
        {
            // Square brackets are this dialect's identifier quotes. For example, a name that needs
            // quoting, such as Order Details, becomes [Order Details].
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

        public override bool IsSupportSchemas()
        {
            return true;
        }

        public override void GetUnionOperatorList(IList sl)
        {
            base.GetUnionOperatorList(sl);
            // Except and Intersect are appended after the base operators only from MSSQL2005 on.
            // The test uses the enum's underlying order, so whether Auto passes depends on where
            // Auto falls in that order.
            if (this.ServerVersion >= MSSQLServerVersion.MSSQL2005)
            {
                sl.Add("Except");
                sl.Add("Intersect");
            }
        }

        public override Type GetEditPropsFormClass(object forObj)
        {
            // The checks run in this order and the first match wins. Any other object falls
            // through to the base provider's choice.
            if (forObj is Link)
                return typeof(LinkPropertiesForm);
            if (forObj is DataSource)
                return typeof(DataSourcePropertiesForm);
            if (forObj is UnionSubQuery)
                return typeof(QueryPropertiesMSSQLForm);
            return base.GetEditPropsFormClass(forObj);
        }

        #region System Functions

        public override void GetBuiltinFunctionNames(SQLQualifiedNameList names)
        {
            // The base names come first, and the T-SQL functions are appended after them, grouped
            // by category and added with the casing shown.
            base.GetBuiltinFunctionNames(names);
            // Date and Time Functions
            names.AddBuiltin("DateAdd");            
            names.AddBuiltin("DateDiff");            
            names.AddBuiltin("DateName");            
            names.AddBuiltin("DatePart");            
            names.AddBuiltin("Day");            
            names.AddBuiltin("GetDate");            
            names.AddBuiltin("GetUTCDate");            
            names.AddBuiltin("Month");            
            names.AddBuiltin("Year");            
            // Mathematical Functions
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
            // Metadata Functions  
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
            // String Functions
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
            // System Functions  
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

        #endregion

        public override string GetQueryToLoadFieldsForObject(string fieldName, string objectExpression)
        {
            string newFieldName;
            // A null or empty field name selects all columns.
            if (String.IsNullOrEmpty(fieldName))
                newFieldName = "*";
            else
                newFieldName = fieldName;
            // TOP 0 together with the always-false 0<>0 returns no rows, so the query only exposes
            // the result's columns. For example, ("", "[dbo].[Orders]") gives "select top 0 * from
            // [dbo].[Orders] a where 0<>0". SQLFromSource.CalcFieldList calls it this way.
            return "select top 0 " + newFieldName +
                " from " + objectExpression + " a where 0<>0";
        }

        public override void GetDatabaseList(BaseSQLContext sqlContext, SQLQualifiedNameList databaseList)
        {
            // The base provider handles the request only when the SQL Server helper returns false.
            if (!LoadMetadataHelpers.GetDatabaseListMSSQL(sqlContext, databaseList))
                base.GetDatabaseList(sqlContext, databaseList);
        }

        public override void LoadMetadataObjects(BaseSQLContext sqlContext, 
            MetadataContainer metadataContainer,
            MetadataFilter metadataFilter, 
            SQLQualifiedName database)
        {
            // The version is resolved before any objects load. It is assigned through the
            // property, so notifications fire. CalcServerVersion can throw on an unrecognized
            // version, which aborts the whole load.
            if (this.ServerVersion == MSSQLServerVersion.Auto)
            {
                if (sqlContext.MetadataProvider != null)
                    this.ServerVersion = this.CalcServerVersion(sqlContext.MetadataProvider);
                else
                    this.ServerVersion = MSSQLServerVersion.MSSQL2005;
            }

            // Same fallback as GetDatabaseList: the base loader runs only when the helper returns
            // false.
            if (!LoadMetadataHelpers.LoadMetadataObjectsMSSQL(sqlContext, metadataContainer, metadataFilter, database))
                base.LoadMetadataObjects(sqlContext, metadataContainer, metadataFilter, database);
        }

        public override void LoadMetadataRelations(BaseSQLContext sqlContext, 
            MetadataContainer metadataContainer, MetadataFilter metadataFilter, 
            SQLQualifiedName database)
        {
            // The base loader runs only when the SQL Server helper returns false.
            if (!LoadMetadataHelpers.LoadMetadataRelationsMSSQL(sqlContext, metadataContainer, metadataFilter, database))
                base.LoadMetadataRelations(sqlContext, metadataContainer, metadataFilter, database); 
        }

        public override SyntaxSupportsConectedServer IsSupportConectedServer(BaseMetadataProvider metadataProvider)
        {
            // The helper decides first, and only an Unknown answer falls through to the base
            // provider.
            SyntaxSupportsConectedServer result = LoadMetadataHelpers.IsConnectedServerIsMSSQL(metadataProvider);
            if (result == SyntaxSupportsConectedServer.Unknown)
                result = base.IsSupportConectedServer(metadataProvider);
            return result;
        }
    }
}
