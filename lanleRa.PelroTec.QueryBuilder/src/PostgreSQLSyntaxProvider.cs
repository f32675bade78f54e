using System;
using System.Drawing;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;


namespace lanleRa.PelroTec.QueryBuilder
{
    /// <summary>
    /// PostgreSQL Syntax Provider  
    /// </summary>
    [ToolboxBitmap(typeof(PostgreSQLSyntaxProvider))]
    [ToolboxItem(true)]
    public class PostgreSQLSyntaxProvider : BaseSyntaxProvider
    {
        #region Properties
        /// <summary>
        /// Gets the comparison operators.
        /// </summary>
        /// <value>The comparison operators.</value>
        public List<string> ComparisonOperators
        {
            // Returns the live list, not a copy, so edits by a caller change the operators this
            // provider offers.
            get { return fComparisonOperators; }
            set { SetComparisonOperators(value); }
        }
        #endregion
        /// <summary>Initializes a new instance of the <see cref="PostgreSQLSyntaxProvider" /> class.</summary>
        public PostgreSQLSyntaxProvider() {
            fComparisonOperators = new List<string>();
            // Covers the standard comparisons plus PostgreSQL LIKE (~~, ~~* case-insensitive, with
            // ! negation) and regex match (~, ~*, with ! negation).
            fComparisonOperators.AddRange(new string[] { "=", ">", "<", ">=", "<=", "<>", "!=", "~~", "~~*", "!~~", "!~~*", "~", "~*", "!~", "!~*" });
            // Lets sub-selects carry LIMIT and OFFSET clauses, which are built by
            // PostgreSQLSubSelectStatementExtender.
            this.RegisterExtender(typeof(SQLSubSelectStatement), typeof(PostgreSQLSubSelectStatementExtender));
        }

        #region Methods
        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing) {
            // The cached name is disposed and cleared before the base dispose runs, so a second
            // Dispose call does not dispose it again.
            if (fDefaultDatabaseName != null) {
                fDefaultDatabaseName.Dispose();
                fDefaultDatabaseName = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public override BaseSyntaxProvider Clone() {
            PostgreSQLSyntaxProvider result = (PostgreSQLSyntaxProvider)base.Clone();
            // The clone is given its own copy of the list, so editing operators on one provider
            // does not affect the other.
            result.fComparisonOperators = fComparisonOperators == null ? null : new List<string>(fComparisonOperators);
            return result;
        }

        /// <summary>
        /// Gets the scanner class.
        /// </summary>
        /// <returns>The scanner class.</returns>
        internal override Type GetScannerClass() {
            return typeof(PostgreSQLScanner);
        }
        /// <summary>
        /// Gets the parser class.
        /// </summary>
        /// <returns>The parser class.</returns>
        internal override Type GetParserClass() {
            return typeof(PostgreSQLParser);
        }
        /// <summary>
        /// Gets the name of the syntax provider of the description.
        /// </summary>
        /// <returns>
        /// The name of the syntax provider of the description
        /// </returns>
        public override string GetSyntaxProviderDescription() {
            return "PostgreSQL";
        }
        #endregion
        #region Internal Property Setters
        /// <summary>
        /// Stores the caller's list by reference; a null value would make GetComparisonOperators
        /// throw on enumeration.
        /// </summary>
        private void SetComparisonOperators(List<string> value) { fComparisonOperators = value; }
        private List<string> fComparisonOperators;
        #endregion
        #region overrides BaseSyntaxProvider
        /// <summary>
        /// Sets the parser params.
        /// </summary>
        /// <param name="parser">The parser.</param>
        internal override void SetParserParams(BaseParser parser) {
            // Base parameters are applied first, then the PostgreSQL-only operator list; the cast
            // requires the parser to be a PostgreSQLParser.
            base.SetParserParams(parser);
            ((PostgreSQLParser)parser).ComparisonOperators = this.ComparisonOperators;
        }
        /// <devdoc >Overrides<see cref="GetIdentCaseSens" /> IdentCaseSensitivity.SensitiveLowerCased for Postgre SQL.</devdoc>
        protected override IdentCaseSensitivity GetIdentCaseSens() { return IdentCaseSensitivity.SensitiveLowerCase; }
        /// <summary>Overrides <see cref="GetStarAggregateNames" /> Count. </summary>
        public override void GetStarAggregateNames(SQLQualifiedNameList names) {
            // The list is cleared first so names left by an earlier call are not kept alongside
            // Count.
            names.Clear();
            names.AddIdentifier("Count", false);
        }
        /// <summary>Overrides <see cref="Get1ParamAggregateNames" /> empty names list. </summary>
        public override void Get1ParamAggregateNames(SQLQualifiedNameList names) {
            // Cleared and left empty, so no plain one-argument aggregates are offered for this
            // dialect.
            names.Clear();
        }
        /// <summary>Overrides <see cref="GetPrefixed1ParamAggregateNames" /> agregate names.</summary>
        public override void GetPrefixed1ParamAggregateNames(SQLQualifiedNameList names) {
            // The list is replaced rather than appended to, so repeated calls never produce
            // duplicate names.
            names.Clear();
            names.AddIdentifier("Avg", false);
            names.AddIdentifier("Bit_And", false);
            names.AddIdentifier("Bit_Or", false);
            names.AddIdentifier("Bool_And", false);
            names.AddIdentifier("Bool_Or", false);
            names.AddIdentifier("Count", false);
            names.AddIdentifier("Every", false);
            names.AddIdentifier("Max", false);
            names.AddIdentifier("Min", false);
            names.AddIdentifier("StdDev", false);
            names.AddIdentifier("Sum", false);
            names.AddIdentifier("Variance", false);
        }
        /// <summary>Overrides <see cref="GetComparisonOperators" /> ComparisonOperators.</summary>
        /// <param name="sl">The values are assigned.</param>
        public override void GetComparisonOperators(IList sl) {
            // Appends to sl without clearing it, so a caller reusing a list gets the operators
            // added a second time.
            foreach (string s in fComparisonOperators) {
                sl.Add(s);
            }
        }
        /// <summary>Uses universal expressions.</summary>
        public override bool IsUniversalExpressions() {
            return true;
        }
        /// <summary>Overrides <see cref="IsSupportSchemas" /> Server Supports Schemas.</summary>
        public override bool IsSupportSchemas() {
            return true;
        }
        /// <summary>Gets the EditPropsFormClass.</summary>
        /// <param name="forObj">For obj.</param>
        public override System.Type GetEditPropsFormClass(object forObj) {
            // Each object type maps to its own properties form; a sub-query union gets the
            // PostgreSQL-specific form.
            if (forObj is Link) {
                return typeof(LinkPropertiesForm);
            }
            else if (forObj is DataSource) {
                return typeof(DataSourcePropertiesForm);
            }
            else if (forObj is UnionSubQuery) {
                return typeof(QueryPropsPostgreSQLForm);
            }
            return base.GetEditPropsFormClass(forObj);
        }
        /// <summary>
        /// Is Connection with db server supported?
        /// </summary>
        /// <param name="metadataProvider">The metadata provider.</param>
        /// <returns>Yes, No or Unknown.</returns>
        public override SyntaxSupportsConectedServer IsSupportConectedServer(BaseMetadataProvider metadataProvider) {
            // Unknown from the PostgreSQL check falls through to the base test, while a definite
            // Yes or No is returned as is.
            SyntaxSupportsConectedServer result = LoadMetadataHelpers.IsConnectedServerIsPostgreSQL(metadataProvider);
            if (result == SyntaxSupportsConectedServer.Unknown) {
                result = base.IsSupportConectedServer(metadataProvider);
            }
            return result;
        }

        /// <summary>
        /// Query to load fields for object.
        /// </summary>
        /// <param name="fieldName">Field name.</param>
        /// <param name="objectExpression">Object expression.</param>
        /// <returns>Query to load fields for object.</returns>
        public override string GetQueryToLoadFieldsForObject(string fieldName, string objectExpression) {
            string fieldNames = null;
            // Null or empty fieldName selects every column, so "" and null behave the same.
            if (String.IsNullOrEmpty(fieldName)) {
                fieldNames = "*";
            }
            else {
                fieldNames = fieldName;
            }
            // The condition 0<>0 is always false, so the query returns column shape with no rows;
            // e.g. fieldName null and objectExpression t gives "select * from t a where 0<>0".
            return "select " + fieldNames + " from " + objectExpression + " a where 0<>0";
        }
        /// <summary>Loads the objects from the server.</summary>
        /// <param name="sqlContext">The SQL context.</param>
        /// <param name="metadataContainer">The metadata container.</param>
        /// <param name="metadataFilter">The metadata filter.</param>
        /// <param name="database">The database.</param>
        public override void LoadMetadataObjects(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database) {
            // The base loader is used only when the PostgreSQL-specific load reports failure.
            if (!LoadMetadataHelpers.LoadMetadataObjectsPostgreSQL(sqlContext, metadataContainer, metadataFilter, database)) {
                base.LoadMetadataObjects(sqlContext, metadataContainer, metadataFilter, database);
            }
        }

        /// <summary>
        /// Loads the relations from the server.
        /// </summary>
        /// <param name="sqlContext">The SQL context.</param>
        /// <param name="metadataContainer">The metadata container.</param>
        /// <param name="metadataFilter">The metadata filter.</param>
        /// <param name="database">The database.</param>
        public override void LoadMetadataRelations(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database) {
            // Same fallback as object loading: the base loader runs only if the PostgreSQL query
            // reports failure.
            if (!LoadMetadataHelpers.LoadMetadataRelationsPostgreSQL(sqlContext, metadataContainer, metadataFilter, database)) {
                base.LoadMetadataRelations(sqlContext, metadataContainer, metadataFilter, database);
            }
        }
        /// <summary>Resets the cached name of the default database.</summary>
        internal override void ResetCachedDefaultDatabaseName() {
            // The old name is disposed before the reference is dropped; the next
            // GetDefaultDatabaseName call reloads it from the server.
            if (fDefaultDatabaseName != null) {
                fDefaultDatabaseName.Dispose();
            }
            fDefaultDatabaseName = null;
        }
        /// <summary>Gets the name of the default database.</summary>
        /// <param name="sqlContext">The SQL context.</param>
        /// <returns>Name of the default database.</returns>
        public override SQLQualifiedName GetDefaultDatabaseName(BaseSQLContext sqlContext) {
            // A cached value is returned without querying, so the result stays stale until
            // ResetCachedDefaultDatabaseName is called.
            if (fDefaultDatabaseName != null) {
                return fDefaultDatabaseName;
            }
            // The PostgreSQL query goes first; the base lookup runs only if it yields null, and
            // whichever result wins is cached and owned by this provider.
            fDefaultDatabaseName = LoadMetadataHelpers.GetDefaultDatabaseNamePostgreSQL(sqlContext);
            if (fDefaultDatabaseName == null) {
                fDefaultDatabaseName = base.GetDefaultDatabaseName(sqlContext);
            }
            return fDefaultDatabaseName;
        }

        /// <summary>
        /// Gets the default schema names.
        /// </summary>
        /// <param name="sqlContext">The SQL context.</param>
        /// <param name="defaultSchemaNames">Default schema names.</param>
        public override void GetDefaultSchemaNames(BaseSQLContext sqlContext, SQLIdentifiersCollection defaultSchemaNames) {
            // Falls back to the base default schemas only when the PostgreSQL lookup returns
            // false.
            if (!LoadMetadataHelpers.GetDefaultSchemaNamesPostgreSQL(sqlContext, defaultSchemaNames)) {
                base.GetDefaultSchemaNames(sqlContext, defaultSchemaNames);
            }
        }
        #endregion
        #region Internal Property Setters
        /// <summary>
        /// Holds the value for database.
        /// </summary>
        private SQLQualifiedName fDefaultDatabaseName = null;
        #endregion
    }
}
