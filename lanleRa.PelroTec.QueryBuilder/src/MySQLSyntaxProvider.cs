using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;

namespace lanleRa.PelroTec.QueryBuilder {
	/// <summary>
	/// Provides a SQL syntax provider for MySQL.
	/// </summary>
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(MySQLSyntaxProvider))]
	public class MySQLSyntaxProvider : BaseSyntaxProvider {
		// Fields.
		private IdentCaseSensitivity fIdentCaseSens;
		private int fServerVersionInt;
		private bool fAutoCalcServerVersion;
		private bool fAnsiQuotes;

		private SQLQualifiedName fDefaultDatabaseName;

		private bool fTryToSelectLinksViaDriver;


		#region Properties.
		/// <summary>
		/// Server version for the server selected for the query.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public int ServerVersionInt {
			get {
				return fServerVersionInt;
			}
			set {
				SetServerVersionInt(value);
			}
		}

		/// <summary>
		/// Determines whether Server version should be selected automatically (or manually)
		/// </summary>
		[DefaultValue(true)]
		public bool AutoCalcServerVersion {
			get {
				return fAutoCalcServerVersion;
			}
			set {
				fAutoCalcServerVersion = value;
			}
		}

		/// <summary>
		/// String representation of the server version.
		/// </summary>
		[DefaultValue("5.02")]
		public string ServerVersion {
			get {
				return GetServerVersion();
			}
			set {
				SetServerVersion(value);
			}
		}

		/// <summary>
		/// Determines whether the server allows the ANSI quotes mode.
		/// </summary>
		[DefaultValue(false)]
		public bool AnsiQuotes {
			get {
				return fAnsiQuotes;
			}
			set {
				fAnsiQuotes = value;
			}
		}

		/// <summary>
		/// Gets or sets if the provider falls back to the driver for loading
		/// links between tables when the MySQL-specific loading fails.
		/// </summary>
		[DefaultValue(false)]
		public bool TryToSelectLinksViaDriver {
			get {
				return fTryToSelectLinksViaDriver;
			}
			set {
				fTryToSelectLinksViaDriver = value;
			}
		}


		#region SQLSyntaxProvider members
		/// <summary>
		/// Determines how the qualified names are treated in the query.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IdentCaseSensitivity IdentCaseSens {
			get {
				return GetIdentCaseSens();
			}
		}
		#endregion
		#endregion


		#region Constructors and destructors.
		/// <summary>
		/// Constructor.
		/// </summary>
		public MySQLSyntaxProvider() {
			fIdentCaseSens = IdentCaseSensitivity.Insensitive;
			fAutoCalcServerVersion = true;
			// Versions are encoded as major*10000 + minor*100 + patch, so 50200 is shown as
			// "5.02", which matches the ServerVersion default.
			fServerVersionInt = 50200;				// Lowest common denominator for MySQL version 5 servers...
			fAnsiQuotes = false;

			fTryToSelectLinksViaDriver = false;

			// Extenders are registered here so that every instance, including clones, gets the
			// MySQL-specific handling of subquery selects, GROUP BY lists and string tokens.
			RegisterExtender(typeof(SQLSubQuerySelectExpression), typeof(MySQLSubQuerySelectExpressionExtender));
			RegisterExtender(typeof(SQLGroupByList), typeof(MySQLGroupByListExtender));
			RegisterExtender(typeof(AstTokenString), typeof(MySQLastTokenStringExtender));
		}

		/// <summary>
		/// On object destruction.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// The cached default database name is owned by this provider, so it is disposed here
			// before the base class tears the rest down.
			if (fDefaultDatabaseName != null) {
				fDefaultDatabaseName.Dispose();
				fDefaultDatabaseName = null;
			}

			base.Dispose(disposing);
		}
		#endregion

		#region SQLSyntaxProvider members
		/// <summary>
		/// Creates another copy of this object.
		/// </summary>
		/// <returns>SQLSyntaxProvider object with the same properties.</returns>
		public override BaseSyntaxProvider Clone() {
			MySQLSyntaxProvider newSyntaxProvider = (MySQLSyntaxProvider) base.Clone();
			newSyntaxProvider.fIdentCaseSens = fIdentCaseSens;
			// The cached default database name is not copied here, so the copy resolves it again
			// on its first request.
			newSyntaxProvider.fServerVersionInt = ServerVersionInt;
			newSyntaxProvider.fAutoCalcServerVersion = AutoCalcServerVersion;
			newSyntaxProvider.fAnsiQuotes = AnsiQuotes;
			newSyntaxProvider.fTryToSelectLinksViaDriver = TryToSelectLinksViaDriver;

			return newSyntaxProvider;
		}


		/// <summary>
		/// Returns which scanner should be used for this syntax provider.
		/// </summary>
		/// <returns>Scanner class.</returns>
		internal override Type GetScannerClass() {
			// In ANSI quotes mode, double quotes delimit identifiers as well as backticks, so a
			// different scanner is needed to tokenize them.
			if (AnsiQuotes) {
				return typeof(MySQLANSIScanner);
			} else {
				return typeof(MySQLScanner);
			}
		}


		/// <summary>
		/// Returns which parser should be used for this syntax provider.
		/// </summary>
		/// <returns>Parser class.</returns>
		internal override Type GetParserClass() {
			return typeof(MySQLParser);
		}


		/// <summary>
		/// Gets human-readable description of the syntax provider.
		/// </summary>
		/// <returns>Syntax provider description.</returns>
		public override string GetSyntaxProviderDescription() {
			return "MySQL";
		}


		#region Gets/Sets.
		/// <summary>
		/// Changes the server version for the server for this query.
		/// </summary>
		/// <param name="value">New server version.</param>
		private void SetServerVersionInt(int value) {
			// Notifications go out only on an actual change, so setting the same version again
			// does not trigger dependent refreshes.
			if (fServerVersionInt != value) {
				fServerVersionInt = value;
				SendNotifications();
			}
		}


		/// <summary>
		/// Gets string representation of the server version.
		/// </summary>
		/// <returns>String version.</returns>
		private string GetServerVersion() {
			return IntVersionToString(ServerVersionInt);
		}


		/// <summary>
		/// Sets string representation of the server version.
		/// </summary>
		/// <param name="value"></param>
		private void  SetServerVersion(string value) {
			// The parsed string goes through the ServerVersionInt setter, so a changed version
			// sends notifications just as an integer assignment does.
			ServerVersionInt = LoadMetadataHelpers.ParseServerVersionMySQL(value);
		}


		/// <summary>
		/// Gets identfier name case sensitivity.
		/// </summary>
		/// <returns>Identifier name case sensitivity.</returns>
		protected override IdentCaseSensitivity GetIdentCaseSens() {
			return fIdentCaseSens;
		}


		/// <summary>
		/// Sets identfier name case sensitivity.
		/// </summary>
		/// <param name="value"></param>
		protected override void SetIdentCaseSens(IdentCaseSensitivity value) {
			// This compares through the property rather than the field, so a derived override of
			// GetIdentCaseSens decides whether the value counts as changed.
			if (IdentCaseSens != value) {
				fIdentCaseSens = value;
				SendNotifications();
			}
		}
		#endregion

		/// <summary>
		/// Gets list of aggregate names that will be treated as aggregates if they don't have parenthesis.
		/// </summary>
		/// <returns>List of names.</returns>
		public override void GetStarAggregateNames(SQLQualifiedNameList names) {
			// *1 Docs: "8.3.2. Answering FAQ" (2005-09-21).
			// *2 Docs: "14.13 Built-In Function and Modifier Reference" (2005-09-21).
			// *3 Docs: "5.5 Expression Syntax" (2005-09-21).
			// *4 If we specify aggregrate when syntax provider doesn't support it, it's treated as column which is obviously wrong.
			// *5 Aggregates that need a keyword prefix (for example, distinct) are not listed since they are not supported.
			names.Clear();
			// Only Count is accepted in the star form, as in Count(*); other aggregates with a
			// star are not recognized as aggregates.
			names.AddIdentifier("Count", false);			// *2, *1
		}

		/// <summary>
		/// Gets list of aggregate names that will be treated as aggregates if they have only one argument and
		/// don't have parenthesis.
		/// </summary>
		/// <returns>List of names.</returns>
		public override void Get1ParamAggregateNames(SQLQualifiedNameList names) {
			// *1 Aggregates that need a keyword prefix (for example, distinct) are not listed since they are not supported.
			// *2 Docs: "14.13 Built-In Function and Modifier Reference" (2005-09-21).
			names.Clear();
			names.AddIdentifier("Bit_And", false);			// *2
			names.AddIdentifier("Bit_Or", false);			// *2
			names.AddIdentifier("Bit_XOr", false);			// *2
			names.AddIdentifier("Std", false);				// *2
			names.AddIdentifier("StdDev", false);			// *2
			names.AddIdentifier("StdDev_Pop", false);		// *2
			names.AddIdentifier("StdDev_Samp", false);		// *2
			names.AddIdentifier("Var_Pop", false);			// *2
			names.AddIdentifier("Var_Samp", false);			// *2
			names.AddIdentifier("Variance", false);			// *2
		}

		/// <summary>
		/// Gets list of aggregate names that will be treated as aggregates if they
		/// appear in format identifier (args) and identifier.identifier(args).
		/// </summary>
		/// <returns>List of names.</returns>
		public override void GetPrefixed1ParamAggregateNames(SQLQualifiedNameList names) {
			// *1 Docs: "8.3.2. Answering FAQ" (2005-09-21).
			// *2 Docs: "14.13 Built-In Function and Modifier Reference" (2005-09-21).
			// *3 Docs: "5.5 Expression Syntax" (2005-09-21).
			// *4 If we specify aggregrate when syntax provider doesn't support it, it's treated as column which is obviously wrong.
			// *5 Aggregates that need a keyword prefix (for example, distinct) are not listed since they are not supported.
			names.Clear();
			names.AddIdentifier("Avg", false);				// *2, *1
			names.AddIdentifier("Count", false);			// *2, *1
			names.AddIdentifier("Max", false);				// *3
			names.AddIdentifier("Min", false);				// *3
			names.AddIdentifier("Sum", false);				// *3
		}


		/// <summary>
		/// Get the list of symbols used by this syntax for comparisons.
		/// </summary>
		/// <param name="sl">Where to put the symbols.</param>
		public override void GetComparisonOperators(IList sl) {
			// *1 Docs: "5.2.4 Comparison Operators" (2005-09-21)
			sl.Clear();
			sl.Add("=");
			// "<=>" is the null-safe equality operator, which returns true when both sides are
			// NULL.
			sl.Add("<=>");		// *1
			sl.Add("<");
			sl.Add("<=");
			sl.Add(">");
			sl.Add(">=");
			sl.Add("<>");
			sl.Add("!=");
		}


		/// <summary>
		/// Gets a string that begins the quote for database quoted names.
		/// </summary>
		/// <returns>Quote string.</returns>
		public override string GetQuoteBegin() {
			// *1 Docs, "8.2. Database, Table, Index, Column and Alias Names" (2005-08-31)
			return "`";			// *1
		}


		/// <summary>
		/// Gets a string that ends the quote for database quoted names.
		/// </summary>
		/// <returns>Quote string.</returns>
		public override string GetQuoteEnd() {
			// *1 Docs, "8.2. Database, Table, Index, Column and Alias Names" (2005-08-31)
			return "`";			// *1
		}


		/// <summary>
		/// Gets a value indicating whether this SQL provider supports views.
		/// </summary>
		/// <returns>Value indicating whether this SQL provider supports views.</returns>
		public override bool IsSupportViews() {
			// 50010 decodes to "5.0.1". Servers below that version get no view support in the
			// builder.
			return (ServerVersionInt >= 50010);
		}


		/// <summary>
		/// Gets a value indicating whether this SQL provider supports unions.
		/// </summary>
		/// <returns>Value indicating whether this SQL provider supports unions.</returns>
		public override bool IsSupportUnions() {
			// *1 MySQL 3.x docs, "23.3 Roadmap" --- unions in version 4.
			return (ServerVersionInt >= 40000);
		}


		/// <summary>
		/// Gets a value indicating whether this SQL provider supports brackets in unions.
		/// </summary>
		/// <returns>Value indicating whether this SQL provider supports brackets in unions.</returns>
		public override bool IsSupportBracketsInUnions() {
			// *1 Docs: "3.3.4.3. Using FULL OUTER JOIN" (2005-09-20)
			return false;
		}


		/// <summary>
		/// Gets a value indicating whether this SQL provider supports derived table names.
		/// </summary>
		/// <returns>Value indicating whether this SQL provider supports derived table names.</returns>
		public override bool IsSupportDerivedTables() {
			// *1 Derived tables were introduced in 4.1
			return (ServerVersionInt >= 40100);
		}


		/// <summary>
		/// Gets a value indicating whether this SQL provider supports unions in subqueries.
		/// </summary>
		/// <returns>Value indicating whether this SQL provider supports unions in subqueries.</returns>
		public override bool IsSupportSubQueryUnions() {
			// MySQL 3.x docs, "23.3 Roadmap" --- unions in version 4.
			return (ServerVersionInt >= 40000);
		}


		/// <summary>
		/// Gets a value indicating whether this SQL provider supports brackets in subquery unions.
		/// </summary>
		/// <returns>Value indicating whether this SQL provider supports brackets in subquery unions.</returns>
		public override bool IsSupportSubQueryBracketsInUnions() {
			// *1 Docs: "3.3.4.3. Using FULL OUTER JOIN" (2005-09-20)
			return false;
		}


		/// <summary>
		/// Gets a value indicating whether this SQL provider supports derived tables in subqueries.
		/// </summary>
		/// <returns>Value indicating whether this SQL provider supports derived tables in subqueries.</returns>
		public override bool IsSupportSubQueryDerivedTables() {
			// *1 Derived tables were introduced in 4.1
			return (ServerVersionInt >= 40100);
		}


		/// <summary>
		/// Gets a value indicating whether this SQL provider supports schema.
		/// </summary>
		/// <returns>Value indicating whether this SQL provider supports schema.</returns>
		public override bool IsSupportSchemas() {
			// MySQL has no separate schema level, so qualified names stop at database.table.
			return false;
		}


		/// <summary>
		/// Return the type of the form that the syntax provider wants to
		/// use to get the properties for the object. This form is shown
		/// when the user oder to add this object to the query.
		/// </summary>
		/// <param name="forObj">The object we need to have the form for.</param>
		/// <returns>The form class.</returns>
		public override Type GetEditPropsFormClass(object forObj) {
			// The checks run in this order, and an object matching none of them falls through to
			// the base form selection.
			if (forObj is Link) {
				return typeof(LinkPropertiesForm);
			} else if (forObj is DataSource) {
				return typeof(DataSourcePropertiesForm);
			} else if (forObj is UnionSubQuery) {
				return typeof(QueryPropertiesMySQLForm);
			} else {
				return base.GetEditPropsFormClass(forObj);
			}
		}


		/// <summary>
		/// Enumerates all built-in functions understood by this provider.
		/// </summary>
		/// <returns>SQLQualifiedNameList of all functions.</returns>
		public override void GetBuiltinFunctionNames(SQLQualifiedNameList names) {
			// 1. *1 Docs: "13.2.1. String Comparison Functions" (2005-08-31)
			// 2. *2 Docs: "13.3. Numeric Functions" (2005-08-31)
			// 3. *3, *4 Docs: "13.2.2. Regular Expressions" (2005-08-31)
			// 4. *4 Docs: "13.2.2.2. Using Collation with Regular Expressions" (2005-08-31)
			// 5. *5 Docs: "13.2. String Functions" (2005-08-31)
			// 6. *6 Docs: "Cast Functions and Operators" (2005-08-31)
			// 7. *7 Docs: "XML Functions" (2005-08-31)
			// 8. *8 Docs: "Date and Time Functions" (2005-08-31)
			// 9. *9 Docs: "12.1. Control Flow Functions" (2005-08-31)
			// 10. *10 Docs: "Aggregate (GROUP BY) Functions" (2005-08-31)
			// 11. *11 Docs: "12.7. Miscellaneous Functions" (2005-08-31)
			// 12. *12 Docs: "Encryption and Compression Functions" (2005-08-31)
			// 13. *13 Docs: "Keywords Used in MySQL" (2005-08-31)
			base.GetBuiltinFunctionNames(names);

			// *9 Control flow.
			names.AddBuiltin("If");
			names.AddBuiltin("IfNull");
			names.AddBuiltin("NullIf");

			// *5 String functions.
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

			// *8 Date/time functions.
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

			// *6 Cast.
			names.AddBuiltin("Cast");

			// *7 XML functions.
			names.AddBuiltin("ExtractValue");
			names.AddBuiltin("UpdateXML");

			// *12 Encryption and compression.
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


		/// <summary>
		/// Returns SQL that can be used to get the list of field names for the given object.
		/// </summary>
		/// <param name="fieldName">Name of the field name column in the result set.</param>
		/// <param name="objectExpression">Expression returning the object to get the information about.</param>
		/// <returns>The SQL statement text.</returns>
		public override string GetQueryToLoadFieldsForObject(string fieldName, string objectExpression) {
			string fieldNameStarToUse;
			
			// A null or empty field name selects all columns.
			if (string.IsNullOrEmpty(fieldName)) {
				fieldNameStarToUse = "*";
			} else {
				fieldNameStarToUse = fieldName;
			}

			// "0<>0" and "limit 0" return no rows, so only the column metadata of the result comes
			// back. The alias "a" lets objectExpression be a derived table, which MySQL requires
			// to be aliased.
			return "select " + fieldNameStarToUse + " from " + objectExpression + " a where 0<>0 limit 0";
		}


		/// <summary>
		/// Gets list of database names from the metadata provider.
		/// </summary>
		/// <param name="sqlContext">Context object for this operation.</param>
		/// <param name="databaseList">Where to put list of metadata objects.</param>
		public override void GetDatabaseList(BaseSQLContext sqlContext, SQLQualifiedNameList databaseList) {
			// The generic driver listing is used only when the MySQL-specific load reports
			// failure.
			if (!LoadMetadataHelpers.GetDatabaseListMySQL(sqlContext, databaseList)) {
				base.GetDatabaseList(sqlContext, databaseList);
			}
		}


		/// <summary>
		/// Gets list of metadata objects from metadata provider.
		/// </summary>
		/// <param name="sqlContext">Context object for this operation.</param>
		/// <param name="metadataContainer">Where to put list of metadata objects.</param>
		/// <param name="metadataFilter">Helper class that limits the loaded metadata tables.</param>
		/// <param name="database">DB to load metadata for.</param>
		public override void LoadMetadataObjects(
			BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database
		) {
			// The version is refreshed before objects load, so the version-gated feature checks
			// reflect the connected server. This writes the field directly, so no change
			// notification is sent.
			if (AutoCalcServerVersion) {
				fServerVersionInt = CalcServerVersionInt(sqlContext.MetadataProvider);
			}
			// On failure of the MySQL-specific load, the generic base loader fills the container
			// instead.
			if (!LoadMetadataHelpers.LoadMetadataObjectsMySQL(sqlContext, metadataContainer, metadataFilter, database)) {
				base.LoadMetadataObjects(sqlContext, metadataContainer, metadataFilter, database);
			}
		}


		/// <summary>
		/// Gets list of metadata links from metadata provider.
		/// </summary>
		/// <param name="sqlContext">Context object for this operation.</param>
		/// <param name="metadataContainer">Where to put list of metadata objects.</param>
		/// <param name="metadataFilter">Helper class that limits the loaded links.</param>
		/// <param name="database">DB to load metadata for.</param>
		public override void LoadMetadataRelations(
			BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database
		) {
			if (!LoadMetadataHelpers.LoadMetadataRelationsMySQL(sqlContext, metadataContainer, metadataFilter, database)) {
				// Unlike objects, relations fall back to the driver only when this option is set.
				// Otherwise a failed load leaves the relations unfilled.
				if (TryToSelectLinksViaDriver) {
					base.LoadMetadataRelations(sqlContext, metadataContainer, metadataFilter, database);
				}
			}
		}


		/// <summary>
		/// Resets cached default db name value.
		/// </summary>
		internal override void ResetCachedDefaultDatabaseName() {
			// The cached instance may have been handed to callers by GetDefaultDatabaseName.
			// Disposing it here invalidates those references.
			if (fDefaultDatabaseName != null) {
				fDefaultDatabaseName.Dispose();
			}
			fDefaultDatabaseName = null;
		}


		/// <summary>
		/// Gets name of the database used by default.
		/// </summary>
		/// <param name="sqlContext">Context object for this operation.</param>
		/// <returns>Database name.</returns>
		public override SQLQualifiedName GetDefaultDatabaseName(BaseSQLContext sqlContext) {
			// The first resolved value is cached, and later calls return that same instance until
			// ResetCachedDefaultDatabaseName runs.
			if (fDefaultDatabaseName != null) {
				return fDefaultDatabaseName;
			}
			fDefaultDatabaseName = LoadMetadataHelpers.GetDefaultDatabaseNameMySQL(sqlContext);

			// When both the MySQL lookup and the base return null, nothing is cached, so the
			// lookup runs again on every call.
			if (fDefaultDatabaseName == null) {
				fDefaultDatabaseName = base.GetDefaultDatabaseName(sqlContext);
			}

			return fDefaultDatabaseName;
		}


		/// <summary>
		/// Calculates server version for the server.
		/// </summary>
		/// <param name="metadataProvider">Metadata provider for this operation.</param>
		/// <returns>Server version for the server.</returns>
		public int CalcServerVersionInt(BaseMetadataProvider metadataProvider) {
			int res = LoadMetadataHelpers.CalcServerVersionMySQL(metadataProvider);
			// A result of 0 means the server version could not be determined, so the configured
			// version is reported instead. The result is not stored.
			if (res == 0) {
				res = ServerVersionInt;
			}

			return res;
		}


		/// <summary>
		/// Calculates server version for the server.
		/// </summary>
		/// <param name="metadataProvider">Metadata provider for this operation.</param>
		/// <returns>Server version for the server.</returns>
		public string CalcServerVersion(BaseMetadataProvider metadataProvider) {
			return IntVersionToString(CalcServerVersionInt(metadataProvider));
		}


		/// <summary>
		/// Converts integer to string, prepending integer with "0"-s if necessary.
		/// </summary>
		/// <param name="i">Value to convert.</param>
		/// <returns>String value.</returns>
		private string IntToStr(int i) {
			string s = i.ToString();
			// Single-digit, non-zero values are padded: 7 becomes "07", while 0 stays "0" and 12
			// stays "12".
			if ((i != 0) && (s.Length == 1)) {
				s = "0" + s;
			}
			return s;
		}


		/// <summary>
		/// Converts integer version to string.
		/// </summary>
		/// <param name="version">Integer version.</param>
		/// <returns>String version.</returns>
		private string IntVersionToString(int version) {
			string res;

			// Example: 50010 gives hh=5, minor 0 ("0"), patch 10, which yields "5.0.1".
			int hh = version / 10000;
			res = hh.ToString();
			// A two-digit minor ending in zero drops the trailing zero: 51000 has minor 10 and
			// gives "5.1". Other minors are padded: 40100 gives "4.01".
			if ((((version % 10000) / 100) > 9) && ((((version % 10000) / 100) % 10) == 0)) {
				res = res + "." + ((version % 10000) / 1000).ToString();
			} else {
				res = res + "." + IntToStr((version % 10000) / 100);
			}
			// A zero patch is omitted entirely, so 50200 gives "5.02" rather than "5.02.0".
			if ((version % 100) != 0) {
				// Patch values follow the same trailing-zero rule as the minor: 20 gives "2" and 5
				// gives "05".
				if ((((version % 100)) > 9) && ((((version % 100)) % 10) == 0)) {
					res = res + "." + ((version % 100) / 10).ToString();
				} else {
					res = res + "." + IntToStr(version % 100);
				}
			}

			return res;
		}


		/// <summary>
		/// Returns the support level of the conected server.
		/// </summary>
		/// <param name="metadataProvider">Metadata provider used to access the connection.</param>
		/// <returns>Support level (full or unknown).</returns>
		public override SyntaxSupportsConectedServer IsSupportConectedServer(BaseMetadataProvider metadataProvider) {
			SyntaxSupportsConectedServer res;

			res = LoadMetadataHelpers.IsConnectedServerIsMySQL(metadataProvider);
			// A definite answer from the MySQL check wins. Only Unknown is passed on to the base
			// implementation.
			if (res == SyntaxSupportsConectedServer.Unknown) {
				res = base.IsSupportConectedServer(metadataProvider);
			}

			return res;
		}
		#endregion	//SQLSyntaxProvider members
	}	// MySQLSyntaxProvider
}	// lanleRa.PelroTec.QueryBuilder
