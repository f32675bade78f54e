/*
 * Describes the MySQL dialect to the query builder: scanner and parser types, backtick quoting,
 * aggregate, comparison and builtin function names, and which features exist at the configured
 * server version. The version is held as one integer, major times 10000 plus minor times 100 plus
 * patch. It can be set directly, parsed from a string, or recalculated from the server when
 * metadata objects load, and every feature check compares against it. Metadata loading tries
 * MySQL-specific helpers first and falls back to the base provider when they report failure. The
 * default database name is cached until it is reset or the provider is disposed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// Syntax provider for MySQL.
    /// </summary>
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(MySQLSyntaxProvider), @"Syntax.MySQLSyntaxProvider.bmp")]
    public class MySQLSyntaxProvider : BaseSyntaxProvider
    {
        /// <summary>
        /// IdentCaseSens and the overrides below read and write only this field.
        /// </summary>
        private IdentCaseSensitivity fIdentCaseSens;
        /// <summary>
        /// Encoded version; 50200 renders as 5.02 through IntVersionToString.
        /// </summary>
        private int fServerVersionInt;
        private bool fAutoCalcServerVersion;
        private bool fAnsiQuotes;
        private SQLQualifiedName fDefaultDatabaseName;
        private bool fTryToSelectLinksViaDriver;
        private bool fDenyIntoClause;

        /// <summary>
        /// Int type Server version.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ServerVersionInt
        {
            get { return fServerVersionInt; }
            // Goes through SetServerVersionInt, so listeners are notified only when the value
            // actually changes.
            set { SetServerVersionInt(value); }
        }

        /// <summary>
        /// Whether recalculates ServerVersion on load metadata.
        /// </summary>
        [DefaultValue(true)]
        public bool AutoCalcServerVersion
        {
            get { return fAutoCalcServerVersion; }
            set { fAutoCalcServerVersion = value; }
        }

        /// <summary>
        /// Server version.
        /// </summary>
        [DefaultValue("5.02")]
        public string ServerVersion
        {
            get { return GetServerVersion(); }
            set { SetServerVersion(value); }
        }

        /// <summary>
        /// Whether use "ANSI_QUOTES" sql mode.
        /// </summary>
        [DefaultValue(false)]
        public bool AnsiQuotes
        {
            get { return fAnsiQuotes; }
            set { fAnsiQuotes = value; }
        }

        /// <summary>
        /// Whether SELECT from I_S for metadata, or via driver.
        /// </summary>
        [DefaultValue(false)]
        public bool TryToSelectLinksViaDriver
        {
            get { return fTryToSelectLinksViaDriver; }
            set { fTryToSelectLinksViaDriver = value; }
        }

        /// <summary>
        /// Identifier case sensitivity. MySQL is thought to be insensitive.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new IdentCaseSensitivity IdentCaseSens
        {
            // Read-only here; changes go through the protected SetIdentCaseSens override.
            get { return GetIdentCaseSens(); }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(false)]
        public override bool DenyIntoClause
        {
            get { return fDenyIntoClause; }
            set { fDenyIntoClause = value; }
        }

        #region Construct
        public MySQLSyntaxProvider()
            : base()
        {
            // Starts case-insensitive at version 50200, shown as 5.02, with automatic version
            // recalculation on, and then pairs each AST node type below with the MySQL extender
            // type used for it.
            fIdentCaseSens = IdentCaseSensitivity.Insensitive;
            fAutoCalcServerVersion = true;
            fServerVersionInt = 50200;
            fAnsiQuotes = false;
            fTryToSelectLinksViaDriver = false;

            // Register MySQL specific extenders
            RegisterExtender(typeof(SQLSubQuerySelectExpression), typeof(MySQLSubQuerySelectExpressionExtender));
            RegisterExtender(typeof(SQLGroupByList), typeof(MySQLGroupByListExtender));
            RegisterExtender(typeof(AstTokenString), typeof(MySQLastTokenStringExtender));
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the cached default database name, if one was loaded, before the base class
            // disposes.
            if (fDefaultDatabaseName != null)
            {
                fDefaultDatabaseName.Dispose();
                fDefaultDatabaseName = null;
            }
            base.Dispose(disposing);
        }

        public override BaseSyntaxProvider Clone()
        {
            // Copies case sensitivity, version, automatic recalculation, ANSI quotes and the
            // driver fallback for links onto the clone made by the base class.
            MySQLSyntaxProvider result = (MySQLSyntaxProvider)base.Clone();
            result.fIdentCaseSens = fIdentCaseSens;
            result.fServerVersionInt = this.ServerVersionInt;
            result.fAutoCalcServerVersion = this.AutoCalcServerVersion;
            result.fAnsiQuotes = this.AnsiQuotes;
            result.fTryToSelectLinksViaDriver = this.TryToSelectLinksViaDriver;

            return result;
        }
        #endregion

        #region Parsing
        internal override Type GetScannerClass()
        {
            // AnsiQuotes picks the scanner type each time this is called; the parser type is the
            // same either way.
            if (AnsiQuotes)
                return typeof(MySQLANSIScanner);
            else
                return typeof(MySQLScanner);
        }

        internal override Type GetParserClass()
        {
            return typeof(MySQLParser);
        }

        public override string GetSyntaxProviderDescription()
        {
            return "MySQL";
        }
        #endregion

        #region Identifier, aggregate names and operators
        private void SetServerVersionInt(int value)
        {
            // The equality check skips SendNotifications when the value is unchanged.
            if (fServerVersionInt != value)
            {
                fServerVersionInt = value;
                SendNotifications();
            }
        }

        private string GetServerVersion()
        {
            return IntVersionToString(ServerVersionInt);
        }

        private void SetServerVersion(string value)
        {
            // The MySQL helper parses the string into the encoded integer, which is then stored
            // through ServerVersionInt so the change check and notification apply; a string that
            // parses to the current value sends nothing.
            ServerVersionInt = LoadMetadataHelpers.ParseServerVersionMySQL(value);
        }

        protected override IdentCaseSensitivity GetIdentCaseSens()
        {
            return fIdentCaseSens;
        }

        protected override void SetIdentCaseSens(IdentCaseSensitivity value)
        {
            // Compares with the current value first, so notifications go out only on a real
            // change.
            if (this.IdentCaseSens != value)
            {
                fIdentCaseSens = value;
                SendNotifications();
            }
        }

        /// <summary>
        /// Clears the list first, so the caller receives Count as the only star-form aggregate
        /// name.
        /// </summary>
        public override void GetStarAggregateNames(SQLQualifiedNameList names)
        {
            names.Clear();
            names.AddIdentifier("Count", false);
        }

        /// <summary>
        /// Like the other aggregate lists, this replaces rather than appends to whatever names the
        /// caller passed in.
        /// </summary>
        public override void Get1ParamAggregateNames(SQLQualifiedNameList names)
        {
            names.Clear();
            names.AddIdentifier("Bit_And", false);
            names.AddIdentifier("Bit_Or", false);
            names.AddIdentifier("Bit_XOr", false);
            names.AddIdentifier("Std", false);
            names.AddIdentifier("StdDev", false);
            names.AddIdentifier("StdDev_Pop", false);
            names.AddIdentifier("StdDev_Samp", false);
            names.AddIdentifier("Var_Pop", false);
            names.AddIdentifier("Var_Samp", false);
            names.AddIdentifier("Variance", false);
        }

        public override void GetPrefixed1ParamAggregateNames(SQLQualifiedNameList names)
        {
            names.Clear();
            names.AddIdentifier("Avg", false);
            names.AddIdentifier("Count", false);
            names.AddIdentifier("Max", false);
            names.AddIdentifier("Min", false);
            names.AddIdentifier("Sum", false);
        }

        /// <summary>
        /// Replaces the list with MySQL's operators, including the null-safe equality &lt;=&gt; and
        /// both spellings of not-equal, &lt;&gt; and !=.
        /// </summary>
        public override void GetComparisonOperators(System.Collections.IList sl)
        {
            sl.Clear();
            sl.Add("=");
            sl.Add("<=>");
            sl.Add("<");
            sl.Add("<=");
            sl.Add(">");
            sl.Add(">=");
            sl.Add("<>");
            sl.Add("!=");
        }

        #endregion

        /// <summary>
        /// Backticks on both sides quote identifiers.
        /// </summary>
        public override string GetQuoteBegin()
        {
            return "`";
        }

        public override string GetQuoteEnd()
        {
            return "`";
        }

        #region Support

        /// <summary>
        /// Each feature check compares ServerVersionInt with an encoded threshold; views need at
        /// least 50010, which IntVersionToString renders as 5.0.1.
        /// </summary>
        public override bool IsSupportViews()
        {
            return ServerVersionInt >= 50010;
        }

        public override bool IsSupportUnions()
        {
            // Unions need at least 40000, rendered as 4.0 by the same encoding.
            return ServerVersionInt >= 40000;
        }

        public override bool IsSupportBracketsInUnions()
        {
            return false;
        }

        public override bool IsSupportDerivedTables()
        {
            return ServerVersionInt >= 40100;
        }

        public override bool IsSupportSubQueryUnions()
        {
            return ServerVersionInt >= 40000;
        }

        public override bool IsSupportSubQueryBracketsInUnions()
        {
            return false;
        }

        public override bool IsSupportSubQueryDerivedTables()
        {
            return ServerVersionInt >= 40100;
        }

        /// <summary>
        /// Independent of the server version.
        /// </summary>
        public override bool IsSupportSchemas()
        {
            return false;
        }
        #endregion

        /// <summary>
        /// Picks a dialog type from the object's runtime type, checked in the order Link,
        /// DataSource, UnionSubQuery; anything else gets the base choice.
        /// </summary>
        public override Type GetEditPropsFormClass(object forObj)
        {
            if (forObj is Link)
                return ControlFactory.GetLinkPropertiesFormType();
            else if (forObj is DataSource)
                return ControlFactory.GetDataSourcePropertiesFormType();
            else if (forObj is UnionSubQuery)
                return ControlFactory.GetQueryPropertiesMySQLFormType();
            else
                return base.GetEditPropsFormClass(forObj);
        }

        /// <summary>
        /// Unlike the aggregate lists, this appends the MySQL names after the base class has filled
        /// the list instead of clearing it.
        /// </summary>
        public override void GetBuiltinFunctionNames(SQLQualifiedNameList names)
        {
            base.GetBuiltinFunctionNames(names);

            names.AddBuiltin("If");
            names.AddBuiltin("IfNull");
            names.AddBuiltin("NullIf");
            names.AddBuiltin("ASCII");
            names.AddBuiltin("Bin");
            names.AddBuiltin("Bit_Length");
            names.AddBuiltin("Char_Length");
            names.AddBuiltin("Char");
            names.AddBuiltin("Character_Length");
            names.AddBuiltin("Concat_Ws");
            names.AddBuiltin("Concat");
            names.AddBuiltin("Conv");
            names.AddBuiltin("ELT");
            names.AddBuiltin("Export_Set");
            names.AddBuiltin("Field");
            names.AddBuiltin("Find_In_Set");
            names.AddBuiltin("Format");
            names.AddBuiltin("Hex");
            names.AddBuiltin("Insert");
            names.AddBuiltin("Instr");
            names.AddBuiltin("LCase");
            names.AddBuiltin("Left");
            names.AddBuiltin("Length");
            names.AddBuiltin("Load_File");
            names.AddBuiltin("Locate");
            names.AddBuiltin("Lower");
            names.AddBuiltin("LPad");
            names.AddBuiltin("LTrim");
            names.AddBuiltin("Make_Set");
            names.AddBuiltin("Mid");
            names.AddBuiltin("Oct");
            names.AddBuiltin("Octet_Length");
            names.AddBuiltin("Ord");
            names.AddBuiltin("Position");
            names.AddBuiltin("Quote");
            names.AddBuiltin("Repeat");
            names.AddBuiltin("Replace");
            names.AddBuiltin("Reverse");
            names.AddBuiltin("Right");
            names.AddBuiltin("RPad");
            names.AddBuiltin("RTrim");
            names.AddBuiltin("SoundEx");
            names.AddBuiltin("Space");
            names.AddBuiltin("StrCmp");
            names.AddBuiltin("SubString_Index");
            names.AddBuiltin("SubString");
            names.AddBuiltin("SubStr");
            names.AddBuiltin("Trim");
            names.AddBuiltin("UCase");
            names.AddBuiltin("UnHex");
            names.AddBuiltin("Upper");
            names.AddBuiltin("AddDate");
            names.AddBuiltin("AddTime");
            names.AddBuiltin("Convert_TZ");
            names.AddBuiltin("CurDate");
            names.AddBuiltin("Current_Date");
            names.AddBuiltin("Current_Time");
            names.AddBuiltin("Current_TimeStamp");
            names.AddBuiltin("CurTime");
            names.AddBuiltin("Date_Add");
            names.AddBuiltin("Date_Format");
            names.AddBuiltin("Date_Sub");
            names.AddBuiltin("Date");
            names.AddBuiltin("DateDiff");
            names.AddBuiltin("Day");
            names.AddBuiltin("DayName");
            names.AddBuiltin("DayOfMonth");
            names.AddBuiltin("DayOfWeek");
            names.AddBuiltin("DayOfYear");
            names.AddBuiltin("Extract");
            names.AddBuiltin("From_Days");
            names.AddBuiltin("From_UnixTime");
            names.AddBuiltin("Get_Format");
            names.AddBuiltin("Hour");
            names.AddBuiltin("Last_Day");
            names.AddBuiltin("LocalTime");
            names.AddBuiltin("LocalTimestamp");
            names.AddBuiltin("MakeDate");
            names.AddBuiltin("MakeTime");
            names.AddBuiltin("Microsecond");
            names.AddBuiltin("Minute");
            names.AddBuiltin("Month");
            names.AddBuiltin("MonthName");
            names.AddBuiltin("Now");
            names.AddBuiltin("Period_Add");
            names.AddBuiltin("Period_Diff");
            names.AddBuiltin("Quarter");
            names.AddBuiltin("Sec_To_Time");
            names.AddBuiltin("Second");
            names.AddBuiltin("Str_To_Date");
            names.AddBuiltin("SubDate");
            names.AddBuiltin("SubTime");
            names.AddBuiltin("SysDate");
            names.AddBuiltin("Time_Format");
            names.AddBuiltin("Time_To_Sec");
            names.AddBuiltin("Time");
            names.AddBuiltin("TimeDiff");
            names.AddBuiltin("Timestamp");
            names.AddBuiltin("TimestampAdd");
            names.AddBuiltin("TimestampDiff");
            names.AddBuiltin("To_Days");
            names.AddBuiltin("Unix_Timestamp");
            names.AddBuiltin("UTC_Date");
            names.AddBuiltin("UTC_Time");
            names.AddBuiltin("UTC_Timestamp");
            names.AddBuiltin("Week");
            names.AddBuiltin("WeekDay");
            names.AddBuiltin("WeekOfYear");
            names.AddBuiltin("Year");
            names.AddBuiltin("YearWeek");
            names.AddBuiltin("Cast");
            names.AddBuiltin("ExtractValue");
            names.AddBuiltin("UpdateXML");
            names.AddBuiltin("AES_Decrypt");
            names.AddBuiltin("AES_Encrypt");
            names.AddBuiltin("Benchmark");
            names.AddBuiltin("Bit_Count");
            names.AddBuiltin("Charset");
            names.AddBuiltin("Coercibility");
            names.AddBuiltin("Collation");
            names.AddBuiltin("Compress");
            names.AddBuiltin("Connection_Id");
            names.AddBuiltin("Current_User");
            names.AddBuiltin("Database");
            names.AddBuiltin("Decode");
            names.AddBuiltin("Default");
            names.AddBuiltin("DES_Decrypt");
            names.AddBuiltin("DES_Encrypt");
            names.AddBuiltin("Encode");
            names.AddBuiltin("Encrypt");
            names.AddBuiltin("Found_Rows");
            names.AddBuiltin("Get_Lock");
            names.AddBuiltin("INet_AToN");
            names.AddBuiltin("INet_NToA");
            names.AddBuiltin("Is_Free_Lock");
            names.AddBuiltin("Is_Used_Lock");
            names.AddBuiltin("Last_Insert_Id");
            names.AddBuiltin("Master_Pos_Wait");
            names.AddBuiltin("MD5");
            names.AddBuiltin("Name_Const");
            names.AddBuiltin("Old_Password");
            names.AddBuiltin("Password");
            names.AddBuiltin("Release_Lock");
            names.AddBuiltin("Row_Count");
            names.AddBuiltin("Schema");
            names.AddBuiltin("Session_User");
            names.AddBuiltin("SHA1");
            names.AddBuiltin("SHA");
            names.AddBuiltin("Sleep");
            names.AddBuiltin("System_User");
            names.AddBuiltin("Uncompress");
            names.AddBuiltin("Uncompressed_Length");
            names.AddBuiltin("User");
            names.AddBuiltin("UUID");
            names.AddBuiltin("Values");
            names.AddBuiltin("Version");
        }

        public override string GetQueryToLoadFieldsForObject(string fieldName, string objectExpression)
        {
            string s;
            // A null or empty field name selects every column.
            if (string.IsNullOrEmpty(fieldName))
                s = "*";
            else
                s = fieldName;
            // The predicate 0<>0 is never true and limit 0 returns no rows, so the query yields
            // only the column shape; a null field and object db.t give select * from db.t a where
            // 0<>0 limit 0.
            return "select " + s + " from " + objectExpression + " a where 0<>0 limit 0";
        }

        #region Metadata Load

        public override void GetDatabaseList(BaseSQLContext sqlContext, SQLQualifiedNameList databaseList)
        {
            // The MySQL helper reports whether it handled the request; on false the base loader
            // fills the list instead.
            if (!LoadMetadataHelpers.GetDatabaseListMySQL(sqlContext, databaseList))
                base.GetDatabaseList(sqlContext, databaseList);
        }

        public override void LoadMetadataObjects(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            // Assigns the field directly rather than through ServerVersionInt, so a version found
            // here sends no notification.
            if (AutoCalcServerVersion)
                fServerVersionInt = CalcServerVersionInt(sqlContext.MetadataProvider);
            if (!LoadMetadataHelpers.LoadMetadataObjectsMySQL(sqlContext, metadataContainer, metadataFilter, database))
                base.LoadMetadataObjects(sqlContext, metadataContainer, metadataFilter, database);
        }

        public override void LoadMetadataRelations(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            // When the MySQL helper fails, the base loader runs only if TryToSelectLinksViaDriver
            // is set; otherwise relations stay as the helper left them.
            if (!LoadMetadataHelpers.LoadMetadataRelationsMySQL(sqlContext, metadataContainer, metadataFilter, database))
                if (TryToSelectLinksViaDriver)
                    base.LoadMetadataRelations(sqlContext, metadataContainer, metadataFilter, database);
        }

        public override void LoadFieldsForObjectFromServer(BaseSQLContext sqlContext, MetadataObject metadataObject)
        {
            // Both names are rendered with the context's server-side builder, and the database
            // part carries a trailing dot so the two join as db.object.
            string objectNameStr = metadataObject.Name.SimpleSQL(sqlContext.SQLBuilderExpressionForServer);
            string dbNameStr = metadataObject.Database.SimpleSQL(sqlContext.SQLBuilderExpressionForServer) + ".";

            MetadataFieldsFetcherFromQuery fetcher = new MetadataFieldsFetcherFromQuery(sqlContext);
            // SHOW COLUMNS returns one row per column. The settings below map its Field, Type,
            // Default, Null and Key columns, treating Null equal to NO as not nullable and Key
            // equal to PRI as a primary key.
            fetcher.Query = "show columns from " + dbNameStr + objectNameStr;
            fetcher.NameFieldName = "Field";
            fetcher.ServerTypeFieldName = "Type";
            fetcher.DefaultValueFieldName = "Default";
            fetcher.NullableFieldName = "Null";
            fetcher.NonNullableValue = "NO";
            fetcher.PrimaryFieldName = "Key";
            fetcher.PrimaryValue = "PRI";

            // Fills the object's existing Fields collection from the query result.
            fetcher.LoadFields(metadataObject.Fields);
        }

        internal override void ResetCachedDefaultDatabaseName()
        {
            // Disposes the cached name and drops the reference, so the next GetDefaultDatabaseName
            // call looks it up again.
            if (fDefaultDatabaseName != null)
                fDefaultDatabaseName.Dispose();
            fDefaultDatabaseName = null;
        }

        public override SQLQualifiedName GetDefaultDatabaseName(BaseSQLContext sqlContext)
        {
            // The MySQL helper is asked first and the base lookup only if that returns null; the
            // result is kept until ResetCachedDefaultDatabaseName or Dispose.
            if (fDefaultDatabaseName != null)
                return fDefaultDatabaseName;
            fDefaultDatabaseName = LoadMetadataHelpers.GetDefaultDatabaseNameMySQL(sqlContext);
            if (fDefaultDatabaseName == null)
                fDefaultDatabaseName = base.GetDefaultDatabaseName(sqlContext);
            return fDefaultDatabaseName;
        }

        /// <summary>
        /// Extracts server version from metadataProvider by querying the server.
        /// </summary>
        /// <param name="metadataProvider">Metadata provider.</param>
        /// <returns>Datbase server version.</returns>
        public int CalcServerVersionInt(BaseMetadataProvider metadataProvider)
        {
            // A zero from the helper means no version was found, so the configured
            // ServerVersionInt is returned instead; the stored value itself is not changed.
            int vint = LoadMetadataHelpers.CalcServerVersionMySQL(metadataProvider);
            if (vint == 0)
                vint = ServerVersionInt;
            return vint;
        }

        /// <summary>
        /// Extracts server version from metadataProvider by querying the server.
        /// </summary>
        /// <param name="metadataProvider">Metadata provider.</param>
        /// <returns>Datbase server version.</returns>
        public string CalcServerVersion(BaseMetadataProvider metadataProvider)
        {
            return IntVersionToString(CalcServerVersionInt(metadataProvider));
        }

        private string IntToStr(int i)
        {
            // Pads a single nonzero digit to two places: 2 gives 02, 12 stays 12, and 0 stays 0.
            string s = i.ToString();
            if (i != 0 && s.Length == 1)
                s = "0" + s;
            return s;
        }

        private string IntVersionToString(int version)
        {
            // Splits the encoded version into major, minor and patch. A minor of 10 or more ending
            // in zero loses its last digit, so 51000 gives 5.1, while other minors are padded, so
            // 50200 gives 5.02.
            string result = (version / 10000).ToString();
            if (((version % 10000) / 100 > 9) && ((((version % 10000) / 100) % 10) == 0))
                result += "." + ((version % 10000) / 1000).ToString();
            else
                result += "." + IntToStr((version % 10000) / 100);

            // The patch part appears only when nonzero and is shortened or padded the same way:
            // 50010 gives 5.0.1, and 50105 gives 5.01.05.
            if (version % 100 != 0)
            {
                if (((version % 100) > 9) && ((version % 100) % 10 == 0))
                    result += "." + ((version % 100) / 10).ToString();
                else
                    result += "." + IntToStr(version % 100);
            }
            return result;
        }

        #region IsSupportConectedServer
        public override SyntaxSupportsConectedServer IsSupportConectedServer(BaseMetadataProvider metadataProvider)
        {
            // The helper answers Unknown when it cannot tell, and only then is the base check
            // consulted.
            SyntaxSupportsConectedServer result = LoadMetadataHelpers.IsConnectedServerIsMySQL(metadataProvider);

            if (result == SyntaxSupportsConectedServer.Unknown)
                result = base.IsSupportConectedServer(metadataProvider);

            return result;
        }
        #endregion

        public override bool IsFixedSizeType(string type)
        {
            // Every type except char, varchar, binary and varbinary counts as fixed size, compared
            // case-insensitively; VARCHAR gives false and int gives true.
            return (string.Compare(type, "char", true) != 0) &&
                (string.Compare(type, "varchar", true) != 0) && 
                (string.Compare(type, "binary", true) != 0) &&
                (string.Compare(type, "varbinary", true) != 0);
        }
        #endregion

        public override bool IsInnerKeywordInLinksMandatory()
        {
            return false;
        }
    }

    /// <summary>
    /// Differs from the base fetcher only in reading object names from column 0.
    /// </summary>
    internal class MySQLMetadataObjectFetcherFromQuery : MetadataObjectFetcherFromQuery
    {
        public MySQLMetadataObjectFetcherFromQuery(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        public override void Init()
        {
            base.Init();

            // Set after base.Init so it overrides whatever column index the base initialization
            // chose.
            NameField = 0;
        }
    }
}
