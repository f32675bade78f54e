/*
 * Syntax provider for ANSI SQL-2003. It names the SQL2003 scanner and parser types, adds the
 * standard's built-in functions and the EXCEPT and INTERSECT set operators to the base lists, and
 * chooses property forms for links and data sources. When UseInformationSchema is on, the metadata
 * provider can run SQL and the needed INFORMATION_SCHEMA views exist, it reads tables, views and
 * foreign keys from those views; otherwise, or when a fetcher query does not validate, it defers
 * to the base provider. The default database name comes from the first catalog listed in
 * information_schema.tables and is cached until ResetCachedDefaultDatabaseName or Dispose releases
 * it. LoadMetadataObjects and LoadMetadataRelations use it to decide whether catalog views must be
 * prefixed with another database's name.
 */
#region Using directives

using System;
using System.Drawing;
using System.Collections;
using System.Data;
using System.ComponentModel;
using System.Data.Common;
using System.Windows.Forms;
using Microsoft.Win32;

#endregion

namespace lanleRa.PelroTec.QueryBuilder
{
    /// <summary>
    /// This provider support the ANSI/ISO SQL-2003 Syntax.
    /// </summary>
    [ToolboxBitmap(typeof(SQL2003SyntaxProvider))]
    [ToolboxItem(true)]
    public class SQL2003SyntaxProvider : BaseSyntaxProvider
    {
        private IdentCaseSensitivity fIdentCaseSens;
        private bool fUseInformationSchema;
        /// <summary>
        /// Cached result of GetDefaultDatabaseName; this provider owns it and disposes it on reset
        /// and on Dispose.
        /// </summary>
        private SQLQualifiedName fDefaultDatabaseName = null;

        /// <summary>
        /// <para>Informs parser whether to honor the case of identifiers</para>
        /// <para>Note : Quoted identifier is always case sensitif in SQL-2003,
        /// non-quoted identifier is always case insensitive and characters in
        /// undelimited identifier are always folded to upper case implicitly when
        /// the identifier is stored or compared.</para>
        /// </summary>
        [DefaultValue(IdentCaseSensitivity.Insensitive)]
        public IdentCaseSensitivity IdentCaseSens
        {
            get
            {
                return GetIdentCaseSens();
            }
            set
            {
                SetIdentCaseSens(value);
            }
        }

        /// <summary>
        /// When true, use the INFORMATION_SCHEMA to retrieve objects and relations. 
        /// If INFORMATION_SCHEMA does not exists on the database server, then the INFORMATION_SCHEMA
        /// will be ignored. If false, the provider will not use INFORMATION_SCHEMA even if it exists.
        /// </summary>
        [DefaultValue(false)]
        public bool UseInformationSchema
        {
            get
            {
                return fUseInformationSchema;
            }
            set
            {
                fUseInformationSchema = value;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public SQL2003SyntaxProvider()
        {
            // Insensitive matches the DefaultValue attribute on IdentCaseSens; the field is set
            // directly so no notification is sent during construction.
            fIdentCaseSens = IdentCaseSensitivity.Insensitive;
            UseInformationSchema = false;
        }

        protected override void Dispose(bool disposing)
        {
            // The cached name is released and cleared before the base disposal runs.
            if (fDefaultDatabaseName != null)
            {
                fDefaultDatabaseName.Dispose();
                fDefaultDatabaseName = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// When implemented in a derived class, returns a copy of this object instance.
        /// </summary>
        /// <returns></returns>
        public override BaseSyntaxProvider Clone()
        {
            SQL2003SyntaxProvider Result;

            // The two settings are copied explicitly onto whatever base.Clone returns, so the copy
            // keeps this instance's case sensitivity and INFORMATION_SCHEMA choice.
            Result = (SQL2003SyntaxProvider)base.Clone();
            Result.fIdentCaseSens = this.IdentCaseSens;
            Result.fUseInformationSchema = this.UseInformationSchema;
            return Result;
        }

        /// <summary>
        /// Returns scanner for SQL-2003 syntax
        /// </summary>
        /// <returns></returns>
        internal override System.Type GetScannerClass()
        {
            return typeof(SQL2003Scanner);
        }

        /// <summary>
        /// Returns parser for SQL-2003 syntax
        /// </summary>
        /// <returns></returns>
        internal override System.Type GetParserClass()
        {
            return typeof(SQL2003Parser);
        }

        /// <summary>
        /// Return description of syntax provider
        /// </summary>
        /// <returns>description of syntax provider</returns>
        public override string GetSyntaxProviderDescription()
        {
            return "ANSI SQL-2003";
        }

        /// <summary>
        /// Implementation of GetIdentCaseSens method
        /// </summary>
        /// <returns>current value of IdentCaseSens property</returns>
        protected override IdentCaseSensitivity GetIdentCaseSens()
        {
            return fIdentCaseSens;
        }

        /// <summary>
        /// Implementation of SetIdentCaseSens method
        /// </summary>
        /// <param name="Value">new value of IdentCaseSens property</param>
        protected override void SetIdentCaseSens(IdentCaseSensitivity Value)
        {
            // Notifications go out only on a real change; setting the current value again does
            // nothing.
            if (IdentCaseSens != Value)
            {
                fIdentCaseSens = Value;
                SendNotifications();
            }
        }

        /// <summary>
        /// Retrieves list of builtin functions. Used internally.
        /// </summary>
        /// <param name="Names"></param>
        public override void GetBuiltinFunctionNames(SQLQualifiedNameList Names)
        {
            // The SQL-2003 function names are appended after the base list, so callers get both.
            base.GetBuiltinFunctionNames(Names);

            Names.AddBuiltin("Position");
            Names.AddBuiltin("Char_Length");
            Names.AddBuiltin("Character_Length");
            Names.AddBuiltin("Octet_Length");
            Names.AddBuiltin("Extract");
            Names.AddBuiltin("Cardinality");
            Names.AddBuiltin("Abs");
            Names.AddBuiltin("Mod");
            Names.AddBuiltin("Ln");
            Names.AddBuiltin("Exp");
            Names.AddBuiltin("Power");
            Names.AddBuiltin("SqRt");
            Names.AddBuiltin("Floor");
            Names.AddBuiltin("Ceil");
            Names.AddBuiltin("Ceiling");
            Names.AddBuiltin("Width_Bucket");
            Names.AddBuiltin("SubString");
            Names.AddBuiltin("Upper");
            Names.AddBuiltin("Lower");
            Names.AddBuiltin("Convert");
            Names.AddBuiltin("Translate");
            Names.AddBuiltin("Trim");
            Names.AddBuiltin("Overlay");
            Names.AddBuiltin("Normalize");
            Names.AddBuiltin("Current_Time");
            Names.AddBuiltin("LocalTime");
            Names.AddBuiltin("Current_Timestamp");
            Names.AddBuiltin("LocalTimestamp");
            Names.AddBuiltin("NullIf");
            Names.AddBuiltin("Coalesce");
            Names.AddBuiltin("Set");
        }

        public override bool IsSupportSchemas()
        {
            return true;
        }

        /// <summary>
        /// Append supported by syntax provider union operators to <paramref name="sl"/>
        /// </summary>
        /// <param name="sl">list of union operators supported by syntax provider</param>
        public override void GetUnionOperatorList(IList sl)
        {
            // EXCEPT and INTERSECT are appended after the operators the base provider adds.
            base.GetUnionOperatorList(sl);
            sl.Add("Except");
            sl.Add("Intersect");
        }

        public override Type GetEditPropsFormClass(object ForObj)
        {
            Type Result;

            // Links get LinkPropertiesForm and DataSource objects get DataSourcePropertiesForm;
            // every other object uses the form type chosen by the base provider.
            if (ForObj is Link)
                Result = typeof(LinkPropertiesForm);
            else
                if (ForObj is DataSource)
                    Result = typeof(DataSourcePropertiesForm);
                else
                    Result = base.GetEditPropsFormClass(ForObj);
            return Result;
        }

        public override void LoadMetadataObjects(BaseSQLContext ASQLContext, MetadataContainer AMetadataContainer, MetadataFilter AMetadataFilter, SQLQualifiedName ADatabase)
        {
            MetadataObjectFetcherFromQuery fetcher;
            SQLQualifiedName DefaultDatabase;
            string DbNameExpr;
            string Condition;

            // All four conditions must hold; if any of them fails, the base provider loads the
            // objects instead.
            if ((ASQLContext.MetadataProvider != null) &&
               (ASQLContext.MetadataProvider.CanExecSQL) &&
               (UseInformationSchema) &&
               (ASQLContext.IsTableExists("information_schema.tables")))
            {
                DefaultDatabase = GetDefaultDatabaseName(ASQLContext);
                // The catalog prefix and filter are used only when a database is given, the
                // default database is known, and the two differ, so objects of the current
                // database are queried without a prefix.
                if (!Helpers.IsQualifiedNameEmpty(ADatabase) && (!Helpers.IsQualifiedNameEmpty(DefaultDatabase)) && (!ASQLContext.IsQualifiedNamesEqual(ADatabase, DefaultDatabase)))
                {
                    DbNameExpr = ADatabase.SimpleSQL(ASQLContext.SQLBuilderExpressionForServer) + ".";
                    // The database name is embedded as a string literal with each single quote
                    // doubled, e.g. Q'1 becomes 'Q''1'.
                    Condition = " where TABLE_CATALOG='" + ADatabase.SimpleSQL(ASQLContext.SQLBuilderExpressionForServerWithoutQuotes).Replace("'", "''") + "'";
                }
                else
                {
                    DbNameExpr = "";
                    Condition = "";
                }

                fetcher = new MetadataObjectFetcherFromQuery(ASQLContext);
                fetcher.Query =
                 "select table_schema as TABLE_SCHEMA" +
                 ", table_name as TABLE_NAME" +
                 ", table_type as TABLE_TYPE" +
                 " from " +
                 DbNameExpr +
                 "information_schema.tables" +
                 Condition;
                fetcher.SchemaFieldName = "TABLE_SCHEMA";
                fetcher.NameFieldName = "TABLE_NAME";
                fetcher.TypeFieldName = "TABLE_TYPE";
                // Both TABLE and BASE TABLE are read as ordinary tables, and SYSTEM TABLE marks
                // system tables; other type values are not listed here.
                fetcher.TableType = new string[] { "TABLE", "BASE TABLE" };
                fetcher.SystemTableType = new string[] { "SYSTEM TABLE" };

                // If the built query does not validate, the whole load falls back to the base
                // provider and no views are fetched here.
                if (!fetcher.ValidateQuery())
                    base.LoadMetadataObjects(ASQLContext, AMetadataContainer, AMetadataFilter, ADatabase);
                else
                {
                    fetcher.LoadMetadata(AMetadataContainer, AMetadataFilter, ADatabase);

                    // Views are loaded by a second fetcher only after tables were loaded and only
                    // if information_schema.views exists, using the same prefix and catalog
                    // filter.
                    if (ASQLContext.IsTableExists("information_schema.views"))
                    {
                        fetcher = new MetadataObjectFetcherFromQuery(ASQLContext);
                        fetcher.Query =
                         "select table_schema as TABLE_SCHEMA" +
                         ", table_name as TABLE_NAME" +
                         " from " +
                         DbNameExpr +
                         "information_schema.views" +
                         Condition;

                        fetcher.SchemaFieldName = "TABLE_SCHEMA";
                        fetcher.NameFieldName = "TABLE_NAME";
                        // The views query has no type column, so every row becomes a MetadataView
                        // through the default object class.
                        fetcher.DefaultObjectClass = typeof(MetadataView);

                        fetcher.LoadMetadata(AMetadataContainer, AMetadataFilter, ADatabase);
                    }
                }
            }
            else
                base.LoadMetadataObjects(ASQLContext, AMetadataContainer, AMetadataFilter, ADatabase);
        }

        public override void LoadMetadataRelations(BaseSQLContext ASQLContext, MetadataContainer AMetadataContainer, MetadataFilter AMetadataFilter, SQLQualifiedName ADatabase)
        {
            MetadataRelationsFetcherFromQuery fetcher;
            SQLQualifiedName DefaultDatabase;
            string DbNameExpr;

            // Both referential_constraints and key_column_usage must exist, because the relation
            // query joins the two.
            if (
               (ASQLContext.MetadataProvider != null) &&
               (ASQLContext.MetadataProvider.CanExecSQL) &&
               (UseInformationSchema) &&
               (ASQLContext.IsTableExists("information_schema.referential_constraints")) &&
               (ASQLContext.IsTableExists("information_schema.key_column_usage"))
               )
            {
                DefaultDatabase = GetDefaultDatabaseName(ASQLContext);
                // Uses the same rule as LoadMetadataObjects for the database prefix, but adds no
                // catalog filter; the prefix alone selects the other database's catalog views.
                if (!Helpers.IsQualifiedNameEmpty(ADatabase) && (!Helpers.IsQualifiedNameEmpty(DefaultDatabase)) && (!ASQLContext.IsQualifiedNamesEqual(ADatabase, DefaultDatabase)))
                    DbNameExpr = ADatabase.SimpleSQL(ASQLContext.SQLBuilderExpressionForServer) + ".";
                else
                    DbNameExpr = "";
                fetcher = new MetadataRelationsFetcherFromQuery(ASQLContext);
                // Each referential constraint is joined to its own key columns (ff, the
                // referencing side) and to the columns of the unique constraint it references
                // (pf). Columns are paired by ORDINAL_POSITION, so a two-column key yields two
                // rows, ordinals 1 and 2. The {0} placeholder puts the database prefix before all
                // three catalog views.
                fetcher.Query = string.Format(
                   "select" +
                   "  pf.TABLE_CATALOG as PK_TABLE_DATABASE," +
                   "  pf.TABLE_SCHEMA as PK_SCHEMA_NAME," +
                   "  pf.TABLE_NAME as PK_TABLE_NAME," +
                   "  pf.COLUMN_NAME as PK_FIELD_NAME," +
                   "  ff.TABLE_CATALOG as FK_TABLE_DATABASE," +
                   "  ff.TABLE_SCHEMA as FK_SCHEMA_NAME," +
                   "  ff.TABLE_NAME as FK_TABLE_NAME," +
                   "  ff.COLUMN_NAME as FK_FIELD_NAME," +
                   "  pf.ORDINAL_POSITION as ORDINAL " +

                   "from {0}INFORMATION_SCHEMA.REFERENTIAL_CONSTRAINTS rc," +
                   "  {0}INFORMATION_SCHEMA.KEY_COLUMN_USAGE ff," +
                   "  {0}INFORMATION_SCHEMA.KEY_COLUMN_USAGE pf " +

                   "where (rc.CONSTRAINT_NAME = ff.CONSTRAINT_NAME) and" +
                   "  (rc.CONSTRAINT_SCHEMA = ff.CONSTRAINT_SCHEMA) and" +
                   "  (rc.CONSTRAINT_CATALOG = ff.CONSTRAINT_CATALOG) and" +
                   "  (rc.UNIQUE_CONSTRAINT_NAME = pf.CONSTRAINT_NAME) and" +
                   "  (rc.UNIQUE_CONSTRAINT_SCHEMA = pf.CONSTRAINT_SCHEMA) and" +
                   "  (rc.UNIQUE_CONSTRAINT_CATALOG = pf.CONSTRAINT_CATALOG) and" +
                   "  (ff.ORDINAL_POSITION = pf.ORDINAL_POSITION) " +
                   "order by pf.TABLE_SCHEMA, pf.TABLE_NAME, ff.TABLE_SCHEMA, ff.TABLE_NAME, pf.ORDINAL_POSITION", DbNameExpr);

                fetcher.PkDatabaseFieldName = "PK_TABLE_DATABASE";
                fetcher.PkSchemaFieldName = "PK_SCHEMA_NAME";
                fetcher.PkNameFieldName = "PK_TABLE_NAME";
                fetcher.PkFieldName = "PK_FIELD_NAME";
                fetcher.FkDatabaseFieldName = "FK_TABLE_DATABASE";
                fetcher.FkSchemaFieldName = "FK_SCHEMA_NAME";
                fetcher.FkNameFieldName = "FK_TABLE_NAME";
                fetcher.FkFieldName = "FK_FIELD_NAME";
                fetcher.OrdinalFieldName = "Ordinal";
                
                // A query that does not validate hands the whole load back to the base provider.
                if (!fetcher.ValidateQuery())
                    base.LoadMetadataRelations(ASQLContext, AMetadataContainer, AMetadataFilter, ADatabase);
                else
                    fetcher.LoadMetadata(AMetadataContainer, AMetadataFilter, ADatabase);
            }
            else
                base.LoadMetadataRelations(ASQLContext, AMetadataContainer, AMetadataFilter, ADatabase);
        }

        /// <summary>
        /// Drops the cached name so the next GetDefaultDatabaseName call queries the server again.
        /// </summary>
        internal override void ResetCachedDefaultDatabaseName()
        {
            if (fDefaultDatabaseName != null)
                fDefaultDatabaseName.Dispose();
            fDefaultDatabaseName = null;
        }
        
        public override SQLQualifiedName GetDefaultDatabaseName(BaseSQLContext ASQLContext)
        {
            IDataReader dataReader = null;
            // The cache is consulted only inside this branch; when the conditions fail, the base
            // provider's result is fetched again and stored on every call.
            if ((ASQLContext.MetadataProvider != null) &&
               (ASQLContext.MetadataProvider.CanExecSQL) &&
               (UseInformationSchema) &&
               (ASQLContext.IsTableExists("information_schema.schemata")))
            {
                if (fDefaultDatabaseName != null)
                    return fDefaultDatabaseName;

                // The provider is connected before the cached name object is created and the query
                // runs.
                ASQLContext.MetadataProvider.Connect();
                fDefaultDatabaseName = new SQLQualifiedName(ASQLContext);
                try
                {
                    // Only the first catalog returned is used; if the query returns no rows, the
                    // name stays empty.
                    dataReader = ASQLContext.MetadataProvider.ExecSQL(
                      "select distinct table_catalog from information_schema.tables",
                      false);
                    if (dataReader.Read())
                        fDefaultDatabaseName.AddName(Convert.ToString(dataReader.GetValue(0)), false);
                }
                catch
                {
                    // Any failure discards the partly built name and falls back to the base
                    // provider's default database name.
                    fDefaultDatabaseName.Dispose();
                    fDefaultDatabaseName = base.GetDefaultDatabaseName(ASQLContext);
                }
                finally
                {
                    // The reader is closed whether the query succeeded or threw, unless it was
                    // never created or is already closed.
                    if ((dataReader != null) && (!dataReader.IsClosed))
                        dataReader.Close();
                }
            }
            else
            {
                fDefaultDatabaseName = base.GetDefaultDatabaseName(ASQLContext);
            }
            return fDefaultDatabaseName;
        }
    }
}
