/*
 * Describes the IBM Informix dialect to the query builder. It names the scanner and parser
 * classes, lists the aggregate and built-in function names to recognise, reports what the dialect
 * supports, and reads schemas, tables, relations and columns from a connected server. Catalog
 * loading first tries the Informix-specific helpers in LoadMetadataHelpers and falls back to the
 * base provider's generic loading when a helper returns false. Column loading instead queries
 * SYSCOLUMNS joined to SYSTABLES and passes the rows to MetadataFieldsFetcherFromQueryInformix,
 * which decodes COLTYPE. Changing ServerVersion notifies listeners only when the value actually
 * changes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(InformixSyntaxProvider), "Syntax.InformixSyntaxProvider.bmp")]
    public class InformixSyntaxProvider : BaseSyntaxProvider
    {
        /// <summary>
        /// Backing field for ServerVersion. The constructor and Clone assign it directly, so
        /// neither sends a notification.
        /// </summary>
        private InformixVersion fServerVersion;

        public InformixVersion ServerVersion {
            get {
                return fServerVersion;
            }
            set {
                SetServerVersion(value);
            }
        }

        /// <summary>
        /// Read-only here and hidden from designers. It always reports SensitiveLowerCase through
        /// GetIdentCaseSens.
        /// </summary>
        [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),DefaultValue(IdentCaseSensitivity.SensitiveLowerCase)]
        public override IdentCaseSensitivity IdentCaseSens {
            get {
                return GetIdentCaseSens();
            }
        }

        public InformixSyntaxProvider()
        {
            // A new provider starts at DS10. Assigning the field instead of the property avoids a
            // notification during construction.
            fServerVersion = InformixVersion.DS10;
            // Extenders
            RegisterExtender(typeof(SQLSubQuerySelectExpression), typeof(InformixSQLSubQuerySelectExpressionExtender));
            // These registrations route the rendering of single selects and whole select
            // statements through the Informix extenders, which add Skip, row limits and a trailing
            // clause.
            RegisterExtender(typeof(SQLSelectStatement), typeof(InformixSQLSelectStatementExtender));
        }

        #region Clone

        public override BaseSyntaxProvider Clone()
        {
            InformixSyntaxProvider Result;
            // base.Clone creates the copy, and the version is then written to the copy's backing
            // field, so the clone sends no notification.
            Result = (InformixSyntaxProvider)base.Clone();
            Result.fServerVersion = ServerVersion;
            return Result;
        }
        #endregion

        internal override System.Type GetScannerClass()
        {
            return typeof(InformixScanner);
        }

        internal override System.Type GetParserClass()
        {
            return typeof(InformixParser);
        }

        public override string GetSyntaxProviderDescription()
        {
            return "IBM Informix";
        }

        protected override IdentCaseSensitivity GetIdentCaseSens()
        {
            return IdentCaseSensitivity.SensitiveLowerCase;
        }

        void SetServerVersion(InformixVersion value)
        {
            // Because the values are compared first, assigning the same version twice sends no
            // second notification. The field is written either way.
            bool needNotify;
            needNotify = fServerVersion != value;
            fServerVersion = value;
            if (needNotify) {
                SendNotifications();
            }
        }

        internal override void SetParserParams(BaseParser parser)
        {
            base.SetParserParams(parser);
        }
        /// <summary>
        /// Each aggregate list starts with Clear, which drops any names the base provider added.
        /// Count is the only aggregate accepted with a star argument.
        /// </summary>
        public override void GetStarAggregateNames(SQLQualifiedNameList names)
        {
            names.Clear();
            names.AddIdentifier("Count");
        }

        /// <summary>
        /// Left empty. Every one-argument aggregate, Count included, is listed in
        /// GetPrefixed1ParamAggregateNames instead.
        /// </summary>
        public override void Get1ParamAggregateNames(SQLQualifiedNameList names)
        {
            names.Clear();
        }

        public override void GetPrefixed1ParamAggregateNames(SQLQualifiedNameList names)
        {
            names.Clear();
            names.AddIdentifier("Avg");
            names.AddIdentifier("Count");
            names.AddIdentifier("Max");
            names.AddIdentifier("Min");
            names.AddIdentifier("Sum");
            names.AddIdentifier("Range");
            names.AddIdentifier("StdEv");
            names.AddIdentifier("Variance");
        }

        /// <summary>
        /// Unlike the aggregate lists, this keeps the base names and appends the Informix names
        /// after them.
        /// </summary>
        public override void GetBuiltinFunctionNames(SQLQualifiedNameList names)
        {
            base.GetBuiltinFunctionNames(names);
            names.AddBuiltin("Abs");
            names.AddBuiltin("Ceil");
            names.AddBuiltin("Floor");
            names.AddBuiltin("Mod");
            names.AddBuiltin("Pow");
            names.AddBuiltin("Power");
            names.AddBuiltin("Root");
            names.AddBuiltin("Round");
            names.AddBuiltin("Trunc");
            names.AddBuiltin("SqRt");
            names.AddBuiltin("Exp");
            names.AddBuiltin("LogN");
            names.AddBuiltin("Log10");
            names.AddBuiltin("Cos");
            names.AddBuiltin("Sin");
            names.AddBuiltin("Tan");
            names.AddBuiltin("ASin");
            names.AddBuiltin("ACos");
            names.AddBuiltin("ATan");
            names.AddBuiltin("ATan2");
            names.AddBuiltin("Cardinality");
            names.AddBuiltin("DBInfo");
            names.AddBuiltin("Encrypt_AES");
            names.AddBuiltin("Encrypt_TDES");
            names.AddBuiltin("Decrypt_Char");
            names.AddBuiltin("Decrypt_Binary");
            names.AddBuiltin("GetHint");
            names.AddBuiltin("Hex");
            names.AddBuiltin("Length");
            names.AddBuiltin("Char_Length");
            names.AddBuiltin("Character_Length");
            names.AddBuiltin("Octet_Length");
            names.AddBuiltin("SecLabel_To_Char");
            names.AddBuiltin("SecLabel_By_Comp");
            names.AddBuiltin("SecLabel_By_Name");
            names.AddBuiltin("FileToBlob");
            names.AddBuiltin("FileToClob");
            names.AddBuiltin("LoToFile");
            names.AddBuiltin("LoCopy");
            names.AddBuiltin("Date");
            names.AddBuiltin("Day");
            names.AddBuiltin("Month");
            names.AddBuiltin("WeekDay");
            names.AddBuiltin("Year");
            names.AddBuiltin("Last_Day");
            names.AddBuiltin("Extend");
            names.AddBuiltin("MDY");
            names.AddBuiltin("Add_Months");
            names.AddBuiltin("Months_Between");
            names.AddBuiltin("Next_Day");
            names.AddBuiltin("To_Char");
            names.AddBuiltin("To_Date");
            names.AddBuiltin("To_Number");
            names.AddBuiltin("ASCII");
            names.AddBuiltin("Trim");
            names.AddBuiltin("LTrim");
            names.AddBuiltin("RTrim");
            names.AddBuiltin("SubString");
            names.AddBuiltin("SubStr");
            names.AddBuiltin("Replace");
            names.AddBuiltin("LPad");
            names.AddBuiltin("RPad");
            names.AddBuiltin("Upper");
            names.AddBuiltin("Lower");
            names.AddBuiltin("InitCap");
            names.AddBuiltin("Format_Units");
            names.AddBuiltin("Ifx_Allow_NewLine");

        }

        /// <summary>
        /// Schemas are supported, and LoadFieldsForObjectFromServer filters columns by schema owner
        /// as well as by table name.
        /// </summary>
        public override bool IsSupportSchemas()
        {
            return true;
        }

        /// <summary>
        /// Derived tables in From are reported unsupported for this dialect, and so are sub-query
        /// derived tables (next method).
        /// </summary>
        public override bool IsSupportDerivedTables()
        {
            return false;
        }

        public override bool IsSupportSubQueryDerivedTables()
        {
            return false;
        }

        /// <summary>
        /// Links and data sources get the shared property forms from ControlFactory. Anything else
        /// is resolved by the base provider.
        /// </summary>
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



        /// <summary>
        /// The Informix check decides when it can. Only an Unknown answer is passed on to the base
        /// provider.
        /// </summary>
        public override SyntaxSupportsConectedServer IsSupportConectedServer(BaseMetadataProvider metadataProvider)
        {
            SyntaxSupportsConectedServer Result;
            Result = LoadMetadataHelpers.IsConnectedServerIsInformix(metadataProvider);
            if (Result == SyntaxSupportsConectedServer.Unknown)
            {
                Result = base.IsSupportConectedServer(metadataProvider);
            }
            return Result;
        }

        public override void LoadMetadataObjects(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            // The helper returns false when it did not load the objects, and then the generic base
            // loading runs instead.
            if (!LoadMetadataHelpers.LoadMetadataObjectsInformix(sqlContext, metadataContainer, metadataFilter, database))
            {
                base.LoadMetadataObjects(sqlContext, metadataContainer, metadataFilter, database);
            }
        }

        public override void LoadMetadataRelations(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            // Relations follow the same pattern: the base loading runs only when the Informix
            // helper returns false.
            if (!LoadMetadataHelpers.LoadMetadataRelationsInformix(sqlContext, metadataContainer, metadataFilter, database))
            {
                base.LoadMetadataRelations(sqlContext, metadataContainer, metadataFilter, database);
            }
        }

        public override void LoadFieldsForObjectFromServer(BaseSQLContext sqlContext, MetadataObject metadataObject)
        {

            // Both catalog tables must exist. Otherwise the method returns without loading any
            // fields and without falling back to the base provider.
            if (sqlContext.IsTableExists("SYSCOLUMNS") && sqlContext.IsTableExists("SYSTABLES"))
            {
                string s;
                string sOwner;
                MetadataFieldsFetcherFromQueryInformix fetcher;
                // Names are taken without quotes because they are compared as string literals
                // against catalog values.
                s = metadataObject.Name.SimpleSQL(sqlContext.SQLBuilderExpressionForServerWithoutQuotes);
                sOwner = metadataObject.Schema.SimpleSQL(sqlContext.SQLBuilderExpressionForServerWithoutQuotes);

                fetcher = new MetadataFieldsFetcherFromQueryInformix(sqlContext);
                // Single quotes are doubled, so a name a'b becomes 'a''b' in the literal, and a
                // null name becomes an empty literal. Ordering by TABID and COLNO keeps the
                // columns in table order.
                fetcher.Query = "Select " +
                    "\tc.COLNAME, " +
                    "\tc.COLTYPE, " +
                    "\tc.COLLENGTH " +
                    "From " +
                    "\tSYSCOLUMNS c " +
                    "Inner Join " +
                    "\tSYSTABLES t " +
                    "On " +
                    "t.TABID = c.TABID " +
                    "Where " +
                    "\tt.OWNER = '" + (sOwner ?? string.Empty).Replace("'", "''") + "' " +
                    "And " +
                    "\tt.TABNAME = '" + (s ?? string.Empty).Replace("'", "''") + "' " +
                    "Order By " +
                    "\tt.TABID, c.COLNO";

                // COLTYPE is the source of both type and nullability. The Informix fetcher reads
                // the type from its low byte and reads the 0x100 bit in GetNullable, and this
                // setup pairs that with a NonNullableValue of true.
                fetcher.NameFieldName = "COLNAME";
                fetcher.ServerTypeFieldName = "COLTYPE";
                fetcher.NullableFieldName = "COLTYPE";
                fetcher.NonNullableValue = true;
                fetcher.LoadFields(metadataObject.Fields);

            }
        }

        /// <summary>
        /// Returns false only for the listed character types, compared case-insensitively, so CHAR
        /// or Varchar give false and Integer gives true. A null type also gives true because it
        /// never compares equal to any entry.
        /// </summary>
        public override bool IsFixedSizeType(string type)
        {
            return
                string.Compare(type, "char", true) != 0 &&
                string.Compare(type, "character", true) != 0 &&
                string.Compare(type, "nchar", true) != 0 &&
                string.Compare(type, "national char", true) != 0 &&
                string.Compare(type, "national character", true) != 0 &&
                string.Compare(type, "nvarchar", true) != 0 &&
                string.Compare(type, "varchar", true) != 0 &&
                string.Compare(type, "char varying", true) != 0 &&
                string.Compare(type, "character varying", true) != 0;
        }

        /// <summary>
        /// Same fallback pattern as the metadata loaders: the base schema listing runs only when
        /// the Informix helper returns false.
        /// </summary>
        public override void GetSchemaList(BaseSQLContext sqlContext, SQLIdentifiersCollection schemaList, SQLQualifiedName fromDatabase)
        {
            if (!LoadMetadataHelpers.GetSchemaListInformix(sqlContext, schemaList, fromDatabase))
            {
                base.GetSchemaList(sqlContext, schemaList, fromDatabase);
            }
        }

    }
}
