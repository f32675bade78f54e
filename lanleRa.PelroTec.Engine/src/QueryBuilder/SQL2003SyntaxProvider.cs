/*
 * Describes the ANSI SQL-2003 dialect to the query builder: its scanner and parser, built-in
 * function names, EXCEPT/INTERSECT, schema and NULL-ordering support, and which column types take
 * a size. Object and relation metadata come from the base provider. When UseInformationSchema is
 * set, the INFORMATION_SCHEMA loaders are tried first and the base provider is the fallback.
 * Column details for one object are read by a query on INFORMATION_SCHEMA.COLUMNS joined to
 * primary-key constraints. The default database name is looked up once and cached until
 * ResetCachedDefaultDatabaseName or Dispose releases it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    // Syntax provider for SQL2003
    [ToolboxItem(true), ToolboxBitmap(typeof(SQL2003SyntaxProvider), "Syntax.SQL2003SyntaxProvider.bmp")]
    public class SQL2003SyntaxProvider : BaseSyntaxProvider
    {

        /// <summary>
        /// Backs IdentCaseSens. It changes only through SetIdentCaseSens, so listeners are told of
        /// every change.
        /// </summary>
        private IdentCaseSensitivity fIdentCaseSens;

        private bool fUseInformationSchema;

        /// <summary>
        /// Cache for GetDefaultDatabaseName, owned by this provider and disposed on reset or
        /// Dispose. Callers should not keep the returned name past those calls.
        /// </summary>
        private SQLQualifiedName fDefaultDatabaseName;

        // Identifier case-sensitive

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

        [DefaultValue(false)]
        public bool UseInformationSchema
        {
            get
            {
                return fUseInformationSchema;
            }
            set
            {
                // Affects only later metadata loads and lookups. A default database name that is
                // already cached is kept.
                fUseInformationSchema = value;
            }
        }
        /// <summary>
        /// These defaults match the DefaultValue attributes, so the Windows Forms designer does not
        /// serialize unchanged settings.
        /// </summary>
        public SQL2003SyntaxProvider()
        {
            fIdentCaseSens = IdentCaseSensitivity.Insensitive;
            fUseInformationSchema = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (fDefaultDatabaseName != null)
            {
                fDefaultDatabaseName.Dispose();
                fDefaultDatabaseName = null;
            }
            base.Dispose(disposing);
        }

        public override BaseSyntaxProvider Clone()
        {
            // base.Clone makes the copy, and then the two settings held by this class are copied
            // onto it.
            SQL2003SyntaxProvider provider = (SQL2003SyntaxProvider)base.Clone();
            provider.fIdentCaseSens = IdentCaseSens;
            provider.fUseInformationSchema = UseInformationSchema;
            return provider;
        }

        internal override Type GetScannerClass()
        {
            return typeof(SQL2003Scanner);
        }

        internal override Type GetParserClass()
        {
            return typeof(SQL2003Parser);
        }

        public override string GetSyntaxProviderDescription()
        {
            return ("ANSI SQL-2003");
        }

        protected override IdentCaseSensitivity GetIdentCaseSens()
        {
            return fIdentCaseSens;
        }

        protected override void SetIdentCaseSens(IdentCaseSensitivity value)
        {
            // Sends notifications only on a real change, so assigning the current value does
            // nothing.
            if (IdentCaseSens != value)
            {
                fIdentCaseSens = value;
                SendNotifications();
            }
        }

        public override void GetBuiltinFunctionNames(SQLQualifiedNameList names)
        {
            // The base names are added first, and the SQL-2003 names are added on top of them.
            base.GetBuiltinFunctionNames(names);
            names.AddBuiltin("Position");
            names.AddBuiltin("Char_Length");
            names.AddBuiltin("Character_Length");
            names.AddBuiltin("Octet_Length");
            names.AddBuiltin("Extract");
            names.AddBuiltin("Cardinality");
            names.AddBuiltin("Abs");
            names.AddBuiltin("Mod");
            names.AddBuiltin("Ln");
            names.AddBuiltin("Exp");
            names.AddBuiltin("Power");
            names.AddBuiltin("SqRt");
            names.AddBuiltin("Floor");
            names.AddBuiltin("Ceil");
            names.AddBuiltin("Ceiling");
            names.AddBuiltin("Width_Bucket");
            names.AddBuiltin("SubString");
            names.AddBuiltin("Upper");
            names.AddBuiltin("Lower");
            names.AddBuiltin("Convert");
            names.AddBuiltin("Translate");
            names.AddBuiltin("Trim");
            names.AddBuiltin("Overlay");
            names.AddBuiltin("Normalize");
            names.AddBuiltin("Current_Time");
            names.AddBuiltin("LocalTime");
            names.AddBuiltin("Current_Timestamp");
            names.AddBuiltin("LocalTimestamp");
            names.AddBuiltin("NullIf");
            names.AddBuiltin("Coalesce");
            names.AddBuiltin("Set");
        }

        public override bool IsSupportSchemas()
        {
            return true;
        }

        public override void GetUnionOperatorList(System.Collections.IList sl)
        {
            // Adds EXCEPT and INTERSECT after whatever set operators the base provider lists.
            base.GetUnionOperatorList(sl);
            sl.Add("Except");
            sl.Add("Intersect");
        }

        public override bool IsSupportNullOrdering()
        {
            return true;
        }

        public override Type GetEditPropsFormClass(object forObj)
        {
            // Links and data sources get the shared property forms; any other object type is
            // resolved by the base provider.
            if (forObj is Link)
            {
                return ControlFactory.GetLinkPropertiesFormType();
            }
            if (forObj is DataSource)
            {
                return ControlFactory.GetDataSourcePropertiesFormType();
            }
            return base.GetEditPropsFormClass(forObj);
        }

        // Load schema metadata
        public override void LoadMetadataObjects(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            // With the flag set, a false return from the INFORMATION_SCHEMA helper falls back to
            // the base loader. With it clear, the helper is never tried.
            if (UseInformationSchema)
            {
                // Try to load using INFORMATION_SCHEMA
                if (!LoadMetadataHelpers.LoadMetadataObjectsSQL92(sqlContext, metadataContainer, metadataFilter, database))
                {
                    base.LoadMetadataObjects(sqlContext, metadataContainer, metadataFilter, database);
                }
            }
            else
            {
                base.LoadMetadataObjects(sqlContext, metadataContainer, metadataFilter, database);
            }
        }

        // Load relations metadata
        public override void LoadMetadataRelations(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            // Relations follow the same rule: the INFORMATION_SCHEMA helper is tried first only
            // when the flag is set, and the base loader runs if it returns false.
            if (UseInformationSchema)
            {
                // Try to load using INFORMATION_SCHEMA
                if (!LoadMetadataHelpers.LoadMetadataRelationsSQL92(sqlContext, metadataContainer, metadataFilter, database))
                {
                    base.LoadMetadataRelations(sqlContext, metadataContainer, metadataFilter, database);
                }
            }
            else
            {
                base.LoadMetadataRelations(sqlContext, metadataContainer, metadataFilter, database);
            }
        }

        /// <summary>
        /// Doubles single quotes so a name can sit inside a quoted SQL literal, e.g. O'Hara becomes
        /// O''Hara. Null stays null, and concatenating null adds nothing, so the query then
        /// compares against ''.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            if (value == null)
            {
                return null;
            }
            return value.Replace("'", "''");
        }

        // Load fields for a metadata object from server
        public override void LoadFieldsForObjectFromServer(BaseSQLContext sqlContext, MetadataObject metadataObject)
        {
            MetadataFieldsFetcherFromQuery fieldsLoader;
            // Table and schema come from the builder without quotes and are used only inside
            // string literals. The database name comes from the server builder for the view
            // prefix, and without quotes for the TABLE_CATALOG value.
            string xtable = metadataObject.Name.SimpleSQL(sqlContext.SQLBuilderExpressionForServerWithoutQuotes);
            string xschema = metadataObject.Schema.SimpleSQL(sqlContext.SQLBuilderExpressionForServerWithoutQuotes);
            string xdb = metadataObject.Database.SimpleSQL(sqlContext.SQLBuilderExpressionForServerWithoutQuotes);
            string xdbQuoted = metadataObject.Database.SimpleSQL(sqlContext.SQLBuilderExpressionForServer);
            string xdbNameDot;
            if (!string.IsNullOrEmpty(xdb))
            {
                xdbNameDot = xdbQuoted + ".";
            }
            else
            {
                xdbNameDot = "";
            }
            // Because && binds tighter than ||, this holds when a database is named and all three
            // views exist under it, or when all three exist unqualified. If neither holds, no
            // query runs and metadataObject.Fields is left as it was.
            bool useDbViews = !string.IsNullOrEmpty(xdb) && sqlContext.IsTableExists(xdbNameDot + "INFORMATION_SCHEMA.COLUMNS") && sqlContext.IsTableExists(xdbNameDot + "INFORMATION_SCHEMA.TABLE_CONSTRAINTS") && sqlContext.IsTableExists(xdbNameDot + "INFORMATION_SCHEMA.CONSTRAINT_COLUMN_USAGE");
            if (useDbViews || sqlContext.IsTableExists("INFORMATION_SCHEMA.COLUMNS") && sqlContext.IsTableExists("INFORMATION_SCHEMA.TABLE_CONSTRAINTS") && sqlContext.IsTableExists("INFORMATION_SCHEMA.CONSTRAINT_COLUMN_USAGE"))
            {
                //Try using INFORMATION_SCHEMA
                fieldsLoader = new MetadataFieldsFetcherFromQuery(sqlContext);
                // A named database whose views exist qualifies every view and adds a TABLE_CATALOG
                // filter. Otherwise the unqualified views are filtered only by schema and table.
                if (useDbViews)
                {
                    // The left join keeps every column of the table. PRIMARY_KEY holds the
                    // column's own name when it is part of the PRIMARY KEY constraint and is null
                    // otherwise. Rows come back in ORDINAL_POSITION order.
                    fieldsLoader.Query = "select c.TABLE_CATALOG, c.TABLE_SCHEMA, c.TABLE_NAME, c.COLUMN_NAME, c.DATA_TYPE, c.CHARACTER_MAXIMUM_LENGTH, c.NUMERIC_PRECISION, c.IS_NULLABLE, c.COLUMN_DEFAULT, ccu.COLUMN_NAME as PRIMARY_KEY from " + xdbNameDot + "INFORMATION_SCHEMA.COLUMNS c left join (" + xdbNameDot + "INFORMATION_SCHEMA.TABLE_CONSTRAINTS tc inner join  " + xdbNameDot + "INFORMATION_SCHEMA.CONSTRAINT_COLUMN_USAGE ccu on " + "	ccu.CONSTRAINT_NAME=tc.CONSTRAINT_NAME and ccu.CONSTRAINT_SCHEMA=tc.CONSTRAINT_SCHEMA and " + "	ccu.CONSTRAINT_CATALOG=tc.CONSTRAINT_CATALOG and tc.CONSTRAINT_TYPE='PRIMARY KEY') on c.TABLE_NAME=tc.TABLE_NAME and c.TABLE_SCHEMA=tc.TABLE_SCHEMA and c.TABLE_CATALOG=tc.TABLE_CATALOG and c.COLUMN_NAME=ccu.COLUMN_NAME" + " where c.TABLE_CATALOG='" + EscapeLiteral(xdb) + "' and c.TABLE_SCHEMA='" + EscapeLiteral(xschema) + "' and c.TABLE_NAME='" + EscapeLiteral(xtable) + "' order by c.ORDINAL_POSITION";
                }
                else
                {
                    fieldsLoader.Query = "select c.TABLE_CATALOG, c.TABLE_SCHEMA, c.TABLE_NAME, c.COLUMN_NAME, c.DATA_TYPE, c.CHARACTER_MAXIMUM_LENGTH, c.NUMERIC_PRECISION, c.IS_NULLABLE, c.COLUMN_DEFAULT, ccu.COLUMN_NAME as PRIMARY_KEY from INFORMATION_SCHEMA.COLUMNS c left join (INFORMATION_SCHEMA.TABLE_CONSTRAINTS tc inner join  INFORMATION_SCHEMA.CONSTRAINT_COLUMN_USAGE ccu on " + "	ccu.CONSTRAINT_NAME=tc.CONSTRAINT_NAME and ccu.CONSTRAINT_SCHEMA=tc.CONSTRAINT_SCHEMA and " + "	ccu.CONSTRAINT_CATALOG=tc.CONSTRAINT_CATALOG and tc.CONSTRAINT_TYPE='PRIMARY KEY') on c.TABLE_NAME=tc.TABLE_NAME and c.TABLE_SCHEMA=tc.TABLE_SCHEMA and c.TABLE_CATALOG=tc.TABLE_CATALOG and c.COLUMN_NAME=ccu.COLUMN_NAME" + " where c.TABLE_SCHEMA='" + EscapeLiteral(xschema) + "' and c.TABLE_NAME='" + EscapeLiteral(xtable) + "' order by c.ORDINAL_POSITION";
                }
                // These names map result columns onto field properties, so they must match the
                // selected column names and the PRIMARY_KEY alias.
                fieldsLoader.NameFieldName = "COLUMN_NAME";
                fieldsLoader.ServerTypeFieldName = "DATA_TYPE";
                fieldsLoader.SizeFieldName = "CHARACTER_MAXIMUM_LENGTH";
                fieldsLoader.PrecisionFieldName = "NUMERIC_PRECISION";
                fieldsLoader.DefaultValueFieldName = "COLUMN_DEFAULT";
                fieldsLoader.NullableFieldName = "IS_NULLABLE";
                fieldsLoader.NonNullableValue = null;
                fieldsLoader.PrimaryFieldName = "PRIMARY_KEY";
                fieldsLoader.NonPrimaryValue = null;
                fieldsLoader.LoadFields(metadataObject.Fields);
            }
        }

        // Force reset of default database name
        // Call it after database property appear in SQL builder, to correctly use default one
        internal override void ResetCachedDefaultDatabaseName()
        {
            // Disposes the cached name so the next GetDefaultDatabaseName call resolves a fresh
            // one; any name returned earlier is now disposed.
            if (fDefaultDatabaseName != null)
            {
                fDefaultDatabaseName.Dispose();
            }
            fDefaultDatabaseName = null;
        }

        // Determine default database name
        public override SQLQualifiedName GetDefaultDatabaseName(BaseSQLContext sqlContext)
        {
            // A cached name is returned as is. A null result is never kept, so the lookup is
            // repeated on the next call.
            if (fDefaultDatabaseName != null)
            {
                return fDefaultDatabaseName;
            }
            if (UseInformationSchema)
            {
                // The INFORMATION_SCHEMA lookup may return null, and then the base provider's
                // answer is stored instead.
                fDefaultDatabaseName = LoadMetadataHelpers.GetDefaultDatabaseNameSQL92(sqlContext);
                if (fDefaultDatabaseName == null)
                {
                    fDefaultDatabaseName = base.GetDefaultDatabaseName(sqlContext);
                }
            }
            else
            {
                fDefaultDatabaseName = base.GetDefaultDatabaseName(sqlContext);
            }
            return fDefaultDatabaseName;
        }

        /// <summary>
        /// Returns false for the listed character and binary type names and true for anything else,
        /// comparing without case. For example, VARCHAR gives false and integer gives true. A null
        /// type differs from every name and so gives true. The single &amp; evaluates every
        /// comparison.
        /// </summary>
        public override bool IsFixedSizeType(string type)
        {
            // Common for all SQL
            return (string.Compare(type, "char", true) != 0) & (string.Compare(type, "character", true) != 0) & (string.Compare(type, "nchar", true) != 0) & (string.Compare(type, "national char", true) != 0) & (string.Compare(type, "national character", true) != 0) & (string.Compare(type, "varchar", true) != 0) & (string.Compare(type, "char varying", true) != 0) & (string.Compare(type, "character varying", true) != 0) & (string.Compare(type, "nvarchar", true) != 0) & (string.Compare(type, "national char varying", true) != 0) & (string.Compare(type, "national character varying", true) != 0) & (string.Compare(type, "binary", true) != 0) & (string.Compare(type, "varbinary", true) != 0);
        }
    }
}
