/*
 * Describes the ANSI SQL-92 dialect to the query builder: its scanner and parser, built-in
 * functions, EXCEPT and INTERSECT, and support for both databases and schemas as name qualifiers.
 * Object and relation metadata come from the base provider, or from INFORMATION_SCHEMA first when
 * UseInformationSchema is on. Column details for one object are read by an INFORMATION_SCHEMA
 * query whenever the needed views exist. The default database name is resolved lazily and cached
 * in a field that this provider owns and disposes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    // Syntax provider for SQL2
    [ToolboxItem(true), ToolboxBitmap(typeof(SQL92SyntaxProvider), "Syntax.SQL92SyntaxProvider.bmp")]
    public class SQL92SyntaxProvider : BaseSyntaxProvider
    {

        /// <summary>
        /// Filled lazily by GetDefaultDatabaseName, then cleared and disposed by
        /// ResetCachedDefaultDatabaseName and Dispose.
        /// </summary>
        private SQLQualifiedName fDefaultDatabaseName;

        private IdentCaseSensitivity fIdentCaseSens;

        /// <summary>
        /// Chooses INFORMATION_SCHEMA for object, relation and default-database lookups.
        /// LoadFieldsForObjectFromServer does not read it.
        /// </summary>
        private bool fUseInformationSchema;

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
                fUseInformationSchema = value;
            }
        }

        /// <summary>
        /// The defaults match the DefaultValue attributes, so designer serialization skips
        /// unchanged settings.
        /// </summary>
        public SQL92SyntaxProvider()
        {
            fIdentCaseSens = IdentCaseSensitivity.Insensitive;
            fUseInformationSchema = false;
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the cached name before base disposal. Setting the field to null means a
            // second Dispose call skips it.
            if (fDefaultDatabaseName != null)
            {
                fDefaultDatabaseName.Dispose();
                fDefaultDatabaseName = null;
            }
            base.Dispose(disposing);
        }

        public override BaseSyntaxProvider Clone()
        {
            SQL92SyntaxProvider provider;
            provider = (SQL92SyntaxProvider)base.Clone();
            // Only the case setting and the INFORMATION_SCHEMA flag are copied after the base
            // clone.
            provider.fIdentCaseSens = IdentCaseSens;
            provider.fUseInformationSchema = UseInformationSchema;
            return provider;
        }

        internal override Type GetScannerClass()
        {
            return typeof(SQL92Scanner);
        }

        internal override Type GetParserClass()
        {
            return typeof(SQL92Parser);
        }

        protected override IdentCaseSensitivity GetIdentCaseSens()
        {
            return fIdentCaseSens;
        }

        protected override void SetIdentCaseSens(IdentCaseSensitivity Value)
        {
            // Reads through the property getter. Repeating the current value changes nothing and
            // sends no notification.
            if (IdentCaseSens != Value)
            {
                fIdentCaseSens = Value;
                SendNotifications();
            }
        }

        public override bool IsSupportDatabases()
        {
            // Unlike the SQL-89 provider, names may be qualified by database as well as by schema.
            return true;
        }

        public override bool IsSupportSchemas()
        {
            return true;
        }

        public override string GetSyntaxProviderDescription()
        {
            return ("ANSI SQL-92");
        }

        public override void GetUnionOperatorList(System.Collections.IList sl)
        {
            base.GetUnionOperatorList(sl);
            sl.Add("Except");
            sl.Add("Intersect");
        }

        public override Type GetEditPropsFormClass(object forObj)
        {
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

        public override void GetBuiltinFunctionNames(SQLQualifiedNameList names)
        {
            // Adds the SQL-92 names on top of the base list. Bit_Length is included here, though
            // the SQL-2003 list leaves it out.
            base.GetBuiltinFunctionNames(names);
            names.AddBuiltin("Position");
            names.AddBuiltin("Char_Length");
            names.AddBuiltin("Character_Length");
            names.AddBuiltin("Octet_Length");
            names.AddBuiltin("Bit_Length");
            names.AddBuiltin("Extract");
            names.AddBuiltin("SubString");
            names.AddBuiltin("Upper");
            names.AddBuiltin("Lower");
            names.AddBuiltin("Convert");
            names.AddBuiltin("Translate");
            names.AddBuiltin("Trim");
            names.AddBuiltin("Current_Date");
            names.AddBuiltin("Current_Time");
            names.AddBuiltin("Current_Timestamp");
            names.AddBuiltin("NullIf");
            names.AddBuiltin("Coalesce");
        }

        // Force reset of default database name
        // Call it after database property appear in SQL builder, to correctly use default one
        internal override void ResetCachedDefaultDatabaseName()
        {
            // After this call, any name returned earlier has been disposed, and the next
            // GetDefaultDatabaseName call resolves a fresh one.
            if (fDefaultDatabaseName != null)
            {
                fDefaultDatabaseName.Dispose();
            }
            fDefaultDatabaseName = null;
        }

        // Determine default database name
        public override SQLQualifiedName GetDefaultDatabaseName(BaseSQLContext sqlContext)
        {
            // Example: with the flag on, the first call queries INFORMATION_SCHEMA; if that gives
            // null, the base answer is stored. A second call returns the stored object without
            // querying again.
            if (fDefaultDatabaseName != null)
            {
                return fDefaultDatabaseName;
            }
            if (UseInformationSchema)
            {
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

        // Load schema metadata
        public override void LoadMetadataObjects(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            // A false return from the SQL-92 helper means it could not load, and the base loader
            // runs instead. With the flag off, the helper is never tried.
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
            // Same fallback rule as for objects, applied to relations.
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
        /// Doubles quotes for values placed between single quotes, e.g. a'b becomes a''b; null
        /// passes through unchanged.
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
            string xtable = metadataObject.Name.SimpleSQL(sqlContext.SQLBuilderExpressionForServerWithoutQuotes);
            string xschema = metadataObject.Schema.SimpleSQL(sqlContext.SQLBuilderExpressionForServerWithoutQuotes);
            // The database name, when present, is used twice: as a prefix such as
            // db.INFORMATION_SCHEMA.COLUMNS and as the TABLE_CATALOG value in the filter.
            string xdb = metadataObject.Database.SimpleSQL(sqlContext.SQLBuilderExpressionForServerWithoutQuotes);
            string xdbNameDot;
            if (!string.IsNullOrEmpty(xdb))
            {
                xdbNameDot = metadataObject.Database.SimpleSQL(sqlContext.SQLBuilderExpressionForServer) + ".";
            }
            else
            {
                xdbNameDot = "";
            }
            // && binds tighter than ||: the query path is taken when all three views exist under
            // the named database or all three exist unqualified. Otherwise nothing is loaded.
            bool useDbViews = !string.IsNullOrEmpty(xdb) && sqlContext.IsTableExists(xdbNameDot + "INFORMATION_SCHEMA.COLUMNS") && sqlContext.IsTableExists(xdbNameDot + "INFORMATION_SCHEMA.TABLE_CONSTRAINTS") && sqlContext.IsTableExists(xdbNameDot + "INFORMATION_SCHEMA.CONSTRAINT_COLUMN_USAGE");
            if (useDbViews || sqlContext.IsTableExists("INFORMATION_SCHEMA.COLUMNS") && sqlContext.IsTableExists("INFORMATION_SCHEMA.TABLE_CONSTRAINTS") && sqlContext.IsTableExists("INFORMATION_SCHEMA.CONSTRAINT_COLUMN_USAGE"))
            {
                //Try using INFORMATION_SCHEMA
                fieldsLoader = new MetadataFieldsFetcherFromQuery(sqlContext);
                if (useDbViews)
                {
                    // Key columns are found by joining PRIMARY KEY rows of TABLE_CONSTRAINTS to
                    // CONSTRAINT_COLUMN_USAGE on name, schema and catalog, then left-joining that
                    // result to COLUMNS. PRIMARY_KEY is the column name for key columns and null
                    // for the rest.
                    fieldsLoader.Query = "select c.TABLE_CATALOG, c.TABLE_SCHEMA, c.TABLE_NAME, c.COLUMN_NAME, c.DATA_TYPE, c.CHARACTER_MAXIMUM_LENGTH, c.NUMERIC_PRECISION, c.IS_NULLABLE, c.COLUMN_DEFAULT, ccu.COLUMN_NAME as PRIMARY_KEY from " + xdbNameDot + "INFORMATION_SCHEMA.COLUMNS c left join (" + xdbNameDot + "INFORMATION_SCHEMA.TABLE_CONSTRAINTS tc inner join  " + xdbNameDot + "INFORMATION_SCHEMA.CONSTRAINT_COLUMN_USAGE ccu on " + "	ccu.CONSTRAINT_NAME=tc.CONSTRAINT_NAME and ccu.CONSTRAINT_SCHEMA=tc.CONSTRAINT_SCHEMA and " + "	ccu.CONSTRAINT_CATALOG=tc.CONSTRAINT_CATALOG and tc.CONSTRAINT_TYPE='PRIMARY KEY') on c.TABLE_NAME=tc.TABLE_NAME and c.TABLE_SCHEMA=tc.TABLE_SCHEMA and c.TABLE_CATALOG=tc.TABLE_CATALOG and c.COLUMN_NAME=ccu.COLUMN_NAME" + " where c.TABLE_CATALOG='" + EscapeLiteral(xdb) + "' and c.TABLE_SCHEMA='" + EscapeLiteral(xschema) + "' and c.TABLE_NAME='" + EscapeLiteral(xtable) + "' order by c.ORDINAL_POSITION";
                }
                else
                {
                    // Without a database, the unqualified views are used and only schema and table
                    // are filtered.
                    fieldsLoader.Query = "select c.TABLE_CATALOG, c.TABLE_SCHEMA, c.TABLE_NAME, c.COLUMN_NAME, c.DATA_TYPE, c.CHARACTER_MAXIMUM_LENGTH, c.NUMERIC_PRECISION, c.IS_NULLABLE, c.COLUMN_DEFAULT, ccu.COLUMN_NAME as PRIMARY_KEY from INFORMATION_SCHEMA.COLUMNS c left join (INFORMATION_SCHEMA.TABLE_CONSTRAINTS tc inner join  INFORMATION_SCHEMA.CONSTRAINT_COLUMN_USAGE ccu on " + "	ccu.CONSTRAINT_NAME=tc.CONSTRAINT_NAME and ccu.CONSTRAINT_SCHEMA=tc.CONSTRAINT_SCHEMA and " + "	ccu.CONSTRAINT_CATALOG=tc.CONSTRAINT_CATALOG and tc.CONSTRAINT_TYPE='PRIMARY KEY') on c.TABLE_NAME=tc.TABLE_NAME and c.TABLE_SCHEMA=tc.TABLE_SCHEMA and c.TABLE_CATALOG=tc.TABLE_CATALOG and c.COLUMN_NAME=ccu.COLUMN_NAME" + " where c.TABLE_SCHEMA='" + EscapeLiteral(xschema) + "' and c.TABLE_NAME='" + EscapeLiteral(xtable) + "' order by c.ORDINAL_POSITION";
                }
                // The property names given to the fetcher must match the selected column names and
                // the PRIMARY_KEY alias.
                fieldsLoader.NameFieldName = "COLUMN_NAME";
                fieldsLoader.ServerTypeFieldName = "DATA_TYPE";
                fieldsLoader.SizeFieldName = "CHARACTER_MAXIMUM_LENGTH";
                fieldsLoader.PrecisionFieldName = "NUMERIC_PRECISION";
                fieldsLoader.DefaultValueFieldName = "COLUMN_DEFAULT";
                fieldsLoader.NullableFieldName = "IS_NULLABLE";
                fieldsLoader.NonNullableValue = null;
                fieldsLoader.PrimaryFieldName = "PRIMARY_KEY";
                fieldsLoader.NonPrimaryValue = null;
                // Fields are loaded only on this path. When the views are missing, the object's
                // field list stays as it was.
                fieldsLoader.LoadFields(metadataObject.Fields);
            }
        }

        /// <summary>
        /// Case-insensitive check: listed sized character and binary types, e.g. CHARACTER VARYING,
        /// give false, and any other name gives true. All comparisons run because of the single
        /// &amp;.
        /// </summary>
        public override bool IsFixedSizeType(string type)
        {
            // Common for all SQL
            return (string.Compare(type, "char", true) != 0) & (string.Compare(type, "character", true) != 0) & (string.Compare(type, "nchar", true) != 0) & (string.Compare(type, "national char", true) != 0) & (string.Compare(type, "national character", true) != 0) & (string.Compare(type, "varchar", true) != 0) & (string.Compare(type, "char varying", true) != 0) & (string.Compare(type, "character varying", true) != 0) & (string.Compare(type, "nvarchar", true) != 0) & (string.Compare(type, "national char varying", true) != 0) & (string.Compare(type, "national character varying", true) != 0) & (string.Compare(type, "binary", true) != 0) & (string.Compare(type, "varbinary", true) != 0);
        }
    }
}
