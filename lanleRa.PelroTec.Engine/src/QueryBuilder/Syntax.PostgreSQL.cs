/*
 * Supplies the PostgreSQL dialect to the query builder: comparison operators, aggregate names,
 * identifier case rules, feature flags and type rules, plus the scanner, parser and extender
 * types. Metadata calls first try the PostgreSQL helpers in LoadMetadataHelpers and fall back to
 * the base provider when a helper reports failure or returns nothing. Column metadata for an
 * object is read straight from the system catalogs through one query, and the default database
 * name is cached in a field that Dispose and ResetCachedDefaultDatabaseName clear. Two small nodes
 * write the OPERATOR(schema.op) form and $n positional parameters, and an object fetcher flags
 * names starting with pg_ as system objects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;


namespace lanleRa.PelroTec.Engine.QueryBuilder {

    /// <summary>
    /// These attributes make the provider a designer toolbox item whose bitmap is taken from an
    /// embedded resource.
    /// </summary>
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(PostgreSQLSyntaxProvider), "Syntax.PostgreSQLSyntaxProvider.bmp")]
    public class PostgreSQLSyntaxProvider : BaseSyntaxProvider {
        /// <summary>
        /// Operator list handed to the parser and to GetComparisonOperators; the setter replaces
        /// the reference rather than copying the list.
        /// </summary>
        private List<string> fComparisonOperators;
        /// <summary>
        /// Cached result of GetDefaultDatabaseName; null means it has not been loaded yet.
        /// </summary>
        private SQLQualifiedName fDefaultDatabaseName;
        private bool fDenyIntoClause = false;

        public List<string> ComparisonOperators {
            get { return fComparisonOperators; }
            set { this.SetComparisonOperators(value); }
        }

        /// <summary>
        /// Deny/allow "into" clause
        /// </summary>
        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always), DefaultValue(false)]
        public override bool DenyIntoClause {
            get { return fDenyIntoClause; }
            set { fDenyIntoClause = value; }
        }

        /// <summary>
        /// The default operators include the LIKE forms (~~, ~~*, !~~, !~~*) and the regular
        /// expression matches (~, ~*, !~, !~*); the extenders registered here take over writing
        /// sub-select statements and subquery select expressions.
        /// </summary>
        public PostgreSQLSyntaxProvider() : base() {
            fComparisonOperators = new List<string>();
            fComparisonOperators.AddRange(new string[] {"=", ">", "<", ">=", "<=", "<>", "!=", "~~", "~~*", "!~~", "!~~*", "~", "~*", "!~", "!~*"});
            this.RegisterExtender(typeof(SQLSubSelectStatement), typeof(PostgreSQLSubSelectStatementExtender));
            this.RegisterExtender(typeof(SQLSubQuerySelectExpression), typeof(PostgreSQLSubQuerySelectExpressionExtender));
        }
        protected override void Dispose(bool disposing) {
            if (fDefaultDatabaseName != null) {
                fDefaultDatabaseName.Dispose();
                fDefaultDatabaseName = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The clone gets its own copy of the list, so a later Add on either list does not show
        /// in the other.
        /// </summary>
        public override BaseSyntaxProvider Clone() {
            PostgreSQLSyntaxProvider newProvider = (PostgreSQLSyntaxProvider)base.Clone();
            newProvider.fComparisonOperators = fComparisonOperators == null ? null : new List<string>(fComparisonOperators);
            return newProvider;
        }

        internal override System.Type GetScannerClass() {
            return typeof(PostgreSQLScanner);
        }

        internal override System.Type GetParserClass() {
            return typeof(PostgreSQLParser);
        }

        public override string GetSyntaxProviderDescription() {
            return "PostgreSQL";
        }

        private void SetComparisonOperators(List<string> value) {
            fComparisonOperators = value;
        }

        /// <summary>
        /// Hands the current operator list to the parser; the cast requires a PostgreSQLParser,
        /// which is the type GetParserClass returns.
        /// </summary>
        internal override void SetParserParams(BaseParser parser) {
            base.SetParserParams(parser);
            ((PostgreSQLParser)parser).ComparisonOperators = this.ComparisonOperators;
        }

        /// <summary>
        /// SensitiveLowerCase matches PostgreSQL folding unquoted identifiers to lower case.
        /// </summary>
        protected override IdentCaseSensitivity GetIdentCaseSens() {
            return IdentCaseSensitivity.SensitiveLowerCase;
        }

        /// <summary>
        /// Only Count is accepted with a star argument.
        /// </summary>
        public override void GetStarAggregateNames(SQLQualifiedNameList names) {
            names.Clear();
            names.AddIdentifier("Count", false);
        }

        /// <summary>
        /// The list is cleared and left empty, so no aggregate is reported through it.
        /// </summary>
        public override void Get1ParamAggregateNames(SQLQualifiedNameList names) {
            names.Clear();
        }

        public override void GetPrefixed1ParamAggregateNames(SQLQualifiedNameList names) {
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

        /// <summary>
        /// Appends to sl without clearing it, so entries already in sl are kept and duplicates can
        /// appear.
        /// </summary>
        public override void GetComparisonOperators(System.Collections.IList sl) {
            foreach (string s in fComparisonOperators) {
                sl.Add(s);
            }
        }

        public override bool IsUniversalExpressions() {
            return true;
        }

        public override bool IsSupportSchemas() {
            return true;
        }

        public override bool IsSupportNullOrdering() {
            return true;
        }

        public override bool IsAsKeywordInExpressionAliasMandatory() {
            return true;
        }

        /// <summary>
        /// Picks the properties form by the first type that matches; any other object goes to the
        /// base provider.
        /// </summary>
        public override System.Type GetEditPropsFormClass(object forObj) {
            if (forObj is Link) {
                return ControlFactory.GetLinkPropertiesFormType();
            }
            if (forObj is DataSource) {
                return ControlFactory.GetDataSourcePropertiesFormType();
            }
            if (forObj is UnionSubQuery) {
                return ControlFactory.GetQueryPropertiesPostgreSQLFormType();
            }

            return base.GetEditPropsFormClass(forObj);
        }

        /// <summary>
        /// Asks the helper whether the connected server is PostgreSQL, and defers to the base check
        /// only when the helper answers Unknown.
        /// </summary>
        public override SyntaxSupportsConectedServer IsSupportConectedServer(BaseMetadataProvider metadataProvider) {
            SyntaxSupportsConectedServer res = LoadMetadataHelpers.IsConnectedServerIsPostgreSQL(metadataProvider);
            if (res == SyntaxSupportsConectedServer.Unknown) {
                res = base.IsSupportConectedServer(metadataProvider);
            }
            return res;
        }

        /// <summary>
        /// Builds a query that returns no rows but exposes the column set; for example, no field
        /// name and object public.t give select * from public.t a where 0&lt;&gt;0.
        /// </summary>
        public override string GetQueryToLoadFieldsForObject(string fieldName, string objectExpression) {
            string fieldExpression;
            if (String.IsNullOrEmpty(fieldName)) {
                fieldExpression = "*";
            }
            else {
                fieldExpression = fieldName;
            }
            return "select " + fieldExpression + " from " + objectExpression + " a where 0<>0";
        }

        /// <summary>
        /// The helper returns false when it could not load, and the generic loader then runs.
        /// </summary>
        public override void LoadMetadataObjects(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database) {
            if (!LoadMetadataHelpers.LoadMetadataObjectsPostgreSQL(sqlContext, metadataContainer, metadataFilter, database)) {
                base.LoadMetadataObjects(sqlContext, metadataContainer, metadataFilter, database);
            }
        }

        public override void LoadMetadataRelations(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database) {
            if (!LoadMetadataHelpers.LoadMetadataRelationsPostgreSQL(sqlContext, metadataContainer, metadataFilter, database)) {
                base.LoadMetadataRelations(sqlContext, metadataContainer, metadataFilter, database);
            }
        }

        /// <summary>
        /// Reads column details for one object from the system catalogs, matching on its unquoted
        /// name and schema.
        /// </summary>
        public override void LoadFieldsForObjectFromServer(BaseSQLContext sqlContext, MetadataObject metadataObject) {
            string name = metadataObject.Name.SimpleSQL(sqlContext.SQLBuilderExpressionForServerWithoutQuotes);
            string schema = metadataObject.Schema.SimpleSQL(sqlContext.SQLBuilderExpressionForServerWithoutQuotes);
            // The catalog query runs only when all the catalog tables it reads exist; otherwise no
            // fields are loaded.
            if (sqlContext.IsTableExists("pg_attribute") && sqlContext.IsTableExists("pg_type") && sqlContext.IsTableExists("pg_namespace") && sqlContext.IsTableExists("pg_class") && sqlContext.IsTableExists("pg_namespace") && sqlContext.IsTableExists("pg_type") && sqlContext.IsTableExists("pg_attrdef") && sqlContext.IsTableExists("pg_description")) {


                MetadataFieldsFetcherFromQuery fetcher = new MetadataFieldsFetcherFromQuery(sqlContext);
                // size subtracts 4 from atttypmod, so varchar(20) with atttypmod 24 gives 20.
                // attnum > 0 skips system columns, and dropped columns are excluded. isfk and ispk
                // test whether the column number is in a foreign or primary key constraint.
                fetcher.Query = "SELECT cl.relname, na.nspname, attname, format_type(ty.oid,NULL) AS typname, " +
                    "case when atttypmod>0 then atttypmod-4 else 0 end as size, attnotnull, " +
                    "pg_catalog.pg_get_expr(def.adbin, def.adrelid) AS defval, " +
                    "EXISTS(SELECT 1 FROM  pg_constraint WHERE conrelid=att.attrelid AND contype='f' AND att.attnum=ANY(conkey)) As isfk, " +
                    "EXISTS(SELECT 1 FROM  pg_constraint WHERE conrelid=att.attrelid AND contype='p' AND att.attnum=ANY(conkey)) As ispk, " +
                    "description " +
                    "FROM pg_attribute att " +
                    "JOIN pg_type ty ON ty.oid=atttypid " +
                    "JOIN pg_namespace tn ON tn.oid=ty.typnamespace " +
                    "JOIN pg_class cl ON cl.oid=attrelid " +
                    "JOIN pg_namespace na ON na.oid=cl.relnamespace " +
                    "LEFT OUTER JOIN pg_type et ON et.oid=ty.typelem " +
                    "LEFT OUTER JOIN pg_attrdef def ON adrelid=attrelid AND adnum=attnum " +
                    "LEFT OUTER JOIN pg_description des ON des.objoid=attrelid AND des.objsubid=attnum " +
                    "WHERE cl.relname='" + EscapeLiteral(name) + "' AND na.nspname='" + EscapeLiteral(schema) + "' AND attnum > 0 AND attisdropped IS FALSE " +
                    "ORDER BY attnum";

                fetcher.NameFieldName = "attname";
                fetcher.ServerTypeFieldName = "typname";
                fetcher.SizeFieldName = "size";
                fetcher.DefaultValueFieldName = "defval";
                // attnotnull is true for columns that reject null, which is why NonNullableValue
                // is true.
                fetcher.NullableFieldName = "attnotnull";
                fetcher.NonNullableValue = true;
                fetcher.PrimaryFieldName = "ispk";
                fetcher.PrimaryValue = true;
                fetcher.LongDescriptionFieldName = "description";
                fetcher.LoadFields(metadataObject.Fields);
            }
        }

        /// <summary>
        /// Doubles single quotes so the value fits inside the quoted literals of the query, so a'b
        /// becomes a''b; null becomes an empty string.
        /// </summary>
        private static string EscapeLiteral(string value) {
            return (value ?? String.Empty).Replace("'", "''");
        }

        /// <summary>
        /// Disposes and clears the cache so the next GetDefaultDatabaseName call loads the name
        /// again.
        /// </summary>
        internal override void ResetCachedDefaultDatabaseName() {
            if (fDefaultDatabaseName != null) {
                fDefaultDatabaseName.Dispose();
            }
            fDefaultDatabaseName = null;
        }

        /// <summary>
        /// Loads once and caches the result; if the helper finds nothing, the base result is cached
        /// instead, so later calls return it without asking the server.
        /// </summary>
        public override SQLQualifiedName GetDefaultDatabaseName(BaseSQLContext sqlContext) {
            if (fDefaultDatabaseName != null) {
                return fDefaultDatabaseName;
            }

            fDefaultDatabaseName = LoadMetadataHelpers.GetDefaultDatabaseNamePostgreSQL(sqlContext);
            if (fDefaultDatabaseName == null) {
                fDefaultDatabaseName = base.GetDefaultDatabaseName(sqlContext);
            }
            return fDefaultDatabaseName;
        }

        public override void GetDefaultSchemaNames(BaseSQLContext sqlContext, SQLIdentifiersCollection defaultSchemaNames) {
            if (!LoadMetadataHelpers.GetDefaultSchemaNamesPostgreSQL(sqlContext, defaultSchemaNames)) {
                base.GetDefaultSchemaNames(sqlContext, defaultSchemaNames);
            }
        }

        /// <summary>
        /// True for every type except the listed character and bit types, compared
        /// case-insensitively; for example, VARCHAR gives false and integer gives true.
        /// </summary>
        public override bool IsFixedSizeType(string type) {
            return string.Compare(type, "char", true) != 0
                   && string.Compare(type, "character", true) != 0
                   && string.Compare(type, "varchar", true) != 0
                   && string.Compare(type, "character varying", true) != 0
                   && string.Compare(type, "bit", true) != 0
                   && string.Compare(type, "varbit", true) != 0
                   && string.Compare(type, "bit varying", true) != 0;
        }

        public override void GetSchemaList(BaseSQLContext sqlContext, SQLIdentifiersCollection schemaList, SQLQualifiedName fromDatabase) {
            if (!LoadMetadataHelpers.GetSchemaListPostgreSQL(sqlContext, schemaList, fromDatabase)) {
                base.GetSchemaList(sqlContext, schemaList, fromDatabase);
            }
        }
    }
    
    /// <summary>
    /// Object fetcher that marks objects whose name begins with pg_ as system objects.
    /// </summary>
    internal class PostgreSQLMetadataObjectFetcherFromQuery : MetadataObjectFetcherFromQuery {

        public PostgreSQLMetadataObjectFetcherFromQuery(BaseSQLContext sqlContext) : base(sqlContext) {
        }

        protected override bool CalcSystemFlag() {
            bool res = false;
            try {
                // NameField -1 means there is no name column. A name shorter than three characters
                // makes Substring throw ArgumentOutOfRangeException, which is caught, so a name
                // like ab stays non-system.
                if (NameField != -1) {
                    res = Convert.ToString(DataReader.GetValue(NameField)).Substring(0, 3) == "pg_";
                }
            }
            catch (ArgumentOutOfRangeException) { }
            return res;
        }

    }

    /// <summary>
    /// Operator written in the OPERATOR(schema.op) form, such as Operator(pg_catalog.+) when a
    /// schema is set and Operator(+) otherwise.
    /// </summary>
    public class PostgreSQLOperator : SQLOperator {
        public AstTokenIdentifier SchemaName;

        public PostgreSQLOperator(BaseSQLContext sqlContext) : base(sqlContext) {
        }

        protected override void GetASTFields(AstFieldList l) {
            base.GetASTFields(l);
            l.Add(this.GetType().GetField("SchemaName", lanleRa.PelroTec.Engine.QueryBuilder.Helpers.FieldFlags));
        }

        public override void  BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format) {
            builder.WriteKeyword("Operator");
            builder.WriteSymbol("(");
            if (this.SchemaName != null) {
                SchemaName.BuildSQL(builder, format);
                builder.WriteSymbol(".");
            }
            base.BuildSQLDirect(builder, format);
            builder.WriteSymbol(")");
        }
    }
    
    /// <summary>
    /// Positional parameter such as $1, written as a dollar sign followed by ParamNum.
    /// </summary>
    public class PostgreSQLPositionalParam : SQLExpressionItem {
        public int ParamNum;

        public PostgreSQLPositionalParam(BaseSQLContext sqlContext) : base(sqlContext) {
        }

        public override void Assign(object source) {
            base.Assign(source);
            if (source is PostgreSQLPositionalParam) {
                this.ParamNum = ((PostgreSQLPositionalParam)source).ParamNum;
            }
        }

        public override void  BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format) {
            builder.WriteSymbol("$");
            builder.WriteNumber(ParamNum.ToString());
        }
    }
}
