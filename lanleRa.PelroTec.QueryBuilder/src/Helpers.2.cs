/*
 * Holds process-wide shared state and small utilities for the query builder: lexer and parser
 * constants, layout numbers, XML tag names, default English message texts, registries of syntax
 * providers and link painters, and caches. A static constructor registers 16 syntax provider types
 * and three link painter types, fills the localized sort and condition captions, and loads two
 * cardinality images; it runs once, before any member of Helpers is first used. The parser helpers
 * rewrite logical expression trees in place: they unwrap brackets, fold comparisons with
 * TRUE/FALSE, cancel NOT pairs and flatten nested AND/OR collections, so results share nodes with
 * the input and peeled wrappers lose their operands. Other helpers do set operations on lists, XML
 * child lookup and creation, tree view selection moves, LIKE-style mask matching, DbType/CLR type
 * mapping, and ordering of qualified names and metadata objects. NicePanel is a Panel that paints
 * an optional extra border.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Resources;
using System.Xml;
using System.Text;
using System.Reflection;
using System.ComponentModel;
using System.Data;
using System.Text.RegularExpressions;


namespace lanleRa.PelroTec.QueryBuilder
{
    #pragma warning disable 169
    /// <summary>
    /// Every member is static, so each value, list and cache here is one copy shared by all code in
    /// the process.
    /// </summary>
    public static class Helpers
    {
        #region Lexer
        /// <summary>
        /// Negative so it cannot equal any char value, all of which are 0 or greater.
        /// </summary>
        public const int EOF = -1;
        public const int EOL = 13;
        public const int eofSym = 0;
        #endregion

        #region Parser

        /// <summary>
        /// Wildcard for any run of characters, including none, in name filter masks; MatchesMask
        /// turns it into the regex '.*'.
        /// </summary>
        public const char chrFilterManyChars = '%';
        /// <summary>
        /// Wildcard for exactly one character; MatchesMask turns it into the regex '.'.
        /// </summary>
        public const char chrFilterSingleChar = '_';

        /// <summary>
        /// Bitwise OR of all four object kinds, so a filter carrying this value applies to tables,
        /// views, procedures and synonyms alike.
        /// </summary>
        public const MetadataFilterApplyFor MetadataFilterApplyForAll = MetadataFilterApplyFor.Tables |
                                                                        MetadataFilterApplyFor.Views |
                                                                        MetadataFilterApplyFor.Procedures |
                                                                        MetadataFilterApplyFor.Synonyms;

        /// <summary>
        /// Reflection flags that select instance fields of any visibility; static fields are left
        /// out because BindingFlags.Static is not set.
        /// </summary>
        internal const BindingFlags FieldFlags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        public const int queryBuilderEnterLineSize = 16;

        #endregion

        #region DesignHelpers


        public const int msize = 7;

        public const int btnX = 12;

        public const int btnY = 12;

        /// <summary>
        /// Theme variants are two units larger in each direction than btnX and btnY.
        /// </summary>
        public const int btnXtheme = 14;

        public const int btnYtheme = 14;

        public const int btnXSpace = 2;

        public const int btnYSpace = 1;

        /// <summary>
        /// 0x0400 is the first value Win32 reserves for application-defined window messages
        /// (WM_USER), so this custom message cannot collide with system messages.
        /// </summary>
        public const int WM_LOADSQL = 0x0400;

        /// <summary>
        /// Same numeric value as the Win32 message sent when the visual theme changes; a window
        /// procedure compares incoming message numbers against it.
        /// </summary>
        public const int WM_THEMECHANGED = 0x031A;

        #endregion

        #region Helper Constants

        /// <summary>
        /// SQL condition that holds for every row, usable wherever a condition is required but
        /// nothing should be filtered out.
        /// </summary>
        public static string strSQLTrue = "(0=0)";

        /// <summary>
        /// Each of the four macro strings is a fixed brace-enclosed value distinct from the other
        /// three, so searching for one never matches another.
        /// </summary>
        public static string strTableFilterMacro = "{D2A96EA6-30C3-45CB-9C88-C71927284386}";

        public static string strViewFilterMacro = "{ECDC625C-F3BD-4A65-AC25-828D3C06DAD0}";

        public static string strProcedureFilterMacro = "{C9B6D410-A51F-4FD8-9A70-F947D847697A}";

        public static string strSynonymFilterMacro = "{9A785FEF-8428-4D8A-8059-21AA7B87C31E}";

        /// <summary>
        /// Created once when Helpers is first touched; anything stored in these caches lives as
        /// long as the process, not as long as a single query.
        /// </summary>
        public static WayPointsCache WayPointCache = new WayPointsCache();
        public static WayPointListsCache WayPointListCache = new WayPointListsCache();
	    /// <summary>
	    /// Keyed by runtime Type, so each node class has at most one delegate; Dictionary.Add with
	    /// a Type already present throws ArgumentException.
	    /// </summary>
	    public static Dictionary<Type, AstNodeBaseDelegate> NodeTypesCache = new Dictionary<Type, AstNodeBaseDelegate>();
        public static Dictionary<Type, MetadataBaseDelegate> MetadataTypesCache = new Dictionary<Type, MetadataBaseDelegate>();

        #endregion

        #region Helper Variables

        /// <summary>
        /// Static list: any control added here stays referenced, and so cannot be collected, until
        /// it is removed.
        /// </summary>
        internal static List<Control> ControlsToDestroy = new List<Control>();

        /// <summary>
        /// Built by its field initializer, which runs before the static constructor body, so the
        /// constructor can already call Localizer.GetString.
        /// </summary>
        public static Localizer Localizer = new Localizer();

        #endregion

        #region Internal Identifiers

        /// <summary>
        /// Element and attribute names of the metadata XML format; changing a value changes both
        /// what is written and what is looked up, so XML written with the old name would no longer
        /// match.
        /// </summary>
        internal static string
            xmlMetadataTag = "metadata",
            xmlDefaultDatabaseTag = "default_database",
            xmlDefaultSchemasTag = "default_schemas",
            xmlTableTag = "table",
            xmlViewTag = "view",
            xmlProcedureTag = "procedure",
            xmlSynonymTag = "synonym",
            xmlDBLinkTag = "dblink",
            xmlDatabaseTag = "database",
            xmlItemTag = "item",
            xmlNameAttr = "name",
            xmlCaseSensAttr = "case_sens",
            xmlSchemaTag = "schema",
            xmlNameTag = "name",
            xmlSystemTag = "system",
            xmlVisibleTag = "visible",
            xmlDescriptionTag = "descr",
            xmlLongDescriptionTag = "long_descr",
            xmlFieldsTag = "fields",
            xmlFieldTag = "field",
            xmlParametersTag = "parameters",
            xmlParameterTag = "parameter",
            xmlTypeTag = "type",
            xmlTypeNameTag = "type_name",
            xmlSizeTag = "size",
            xmlPrecisionTag = "precision",
            xmlScaleTag = "scale",
            xmlPrimaryKeyTag = "primary_key",
            xmlNullableTag = "nullable",
            xmlReadOnlyTag = "readonly",
            xmlAltNameTag = "alt_name",
            xmlParamTypeTag = "param_type",
            xmlRelationsTag = "relations",
            xmlRelationTag = "relation",
            xmlKeyFieldsTag = "key_fields",
            xmlFieldNameTag = "field_name",
            xmlChildDatabaseTag = "child_database",
            xmlChildSchemaTag = "child_schema",
            xmlChildNameTag = "child_name",
            xmlChildFieldsTag = "child_fields",
            xmlReferencedDatabaseTag = "ref_database",
            xmlReferencedSchemaTag = "ref_schema",
            xmlReferencedNameTag = "ref_name";

        #endregion

        #region Localization resources

        internal static SQLBuilderFast InternalSQLBuilder = new SQLBuilderFast(null);

        /// <summary>
        /// Left null by the declaration and assigned near the end of the static constructor from
        /// the embedded resources.
        /// </summary>
        internal static System.Drawing.Image AccessLinkCardinality1;
        internal static System.Drawing.Image AccessLinkCardinalityMany;
        #endregion

        #region Variables
	    /// <summary>
	    /// A standalone painter instance, separate from the painter types registered in
	    /// LinkPainterList by the static constructor.
	    /// </summary>
	    internal static LinkPainter DefaultLinkPainter = new LinkPainterAccess(null);
        internal static LinkPainters LinkPainterList = new LinkPainters();

        /// <summary>
        /// Filled by the static constructor; the registration order there is the order in which
        /// AutodetectSyntaxProvider probes the providers.
        /// </summary>
        public static SyntaxProviderList SyntaxProviderList = new SyntaxProviderList();
        public static MetadataProviderList MetadataProviderList = new MetadataProviderList();

        /// <summary>
        /// Three slots filled in the static constructor: slot 0 stays empty, slots 1 and 2 get the
        /// localized ascending and descending captions.
        /// </summary>
        internal static string[] SortTypeNames = new string[3];
        /// <summary>
        /// Same layout as SortTypeNames: slot 0 empty, then the localized texts for the Where and
        /// Having condition kinds.
        /// </summary>
        internal static string[] ConditionTypes = new string[3];

        /// <summary>
        /// Pairs Undefined with Where; ConditionsHavingCompatible pairs Undefined with Having, and
        /// ConditionsAll holds all three values.
        /// </summary>
        public static ConditionType[] ConditionsWhereCompatible = new ConditionType[2] {
		    ConditionType.Undefined, 
            ConditionType.Where
        };

        public static ConditionType[] ConditionsHavingCompatible = new ConditionType[2] {
		    ConditionType.Undefined, 
            ConditionType.Having
        };

        public static ConditionType[] ConditionsAll = new ConditionType[3] {
		    ConditionType.Undefined,
 		    ConditionType.Where,
            ConditionType.Having 
        };
        #endregion

        #region Constants

        /// <summary>
        /// Indexed by position: entry n maps the field type named in its trailing comment to a
        /// DbType, e.g. index 3 (ftInteger) gives Int32. There are 38 entries (0 to 37); inserting
        /// or removing one shifts every later mapping. Several kinds collapse: all blob, memo and
        /// byte kinds give Binary, and kinds without a counterpart give Object.
        /// </summary>
        internal static DbType[] TFieldTypeConversionHelper = new System.Data.DbType[] {
                                                        System.Data.DbType.Object, //ftUnknown,
		                                                System.Data.DbType.AnsiString, //ftString,
		                                                System.Data.DbType.Int16, //ftSmallint,
                                                        System.Data.DbType.Int32, //ftInteger,
                                                        System.Data.DbType.UInt16, //ftWord,
                                                        System.Data.DbType.Boolean, //ftBoolean,
                                                        System.Data.DbType.Double, //ftFloat,
                                                        System.Data.DbType.Currency, //ftCurrency,
                                                        System.Data.DbType.Decimal, //ftBCD,
                                                        System.Data.DbType.Date, //ftDate,
                                                        System.Data.DbType.Time, //ftTime,
                                                        System.Data.DbType.DateTime, //ftDateTime,
                                                        System.Data.DbType.Binary, //ftBytes,
                                                        System.Data.DbType.Binary, //ftVarBytes,
                                                        System.Data.DbType.Int32, //ftAutoInc,
                                                        System.Data.DbType.Binary, //ftBlob,
                                                        System.Data.DbType.Binary, //ftMemo,
                                                        System.Data.DbType.Binary, //ftGraphic,
                                                        System.Data.DbType.Binary, //ftFmtMemo,
                                                        System.Data.DbType.Object, //ftParadoxOle,
                                                        System.Data.DbType.Object, //ftDBaseOle,
                                                        System.Data.DbType.Binary, //ftTypedBinary,
                                                        System.Data.DbType.Object, //ftCursor,
                                                        System.Data.DbType.AnsiStringFixedLength, //ftFixedChar,
                                                        System.Data.DbType.String, //ftWideString,
                                                        System.Data.DbType.Int64, //ftLargeint,
                                                        System.Data.DbType.Object, //ftADT,
                                                        System.Data.DbType.Object, //ftArray,
                                                        System.Data.DbType.Object, //ftReference,
                                                        System.Data.DbType.Object, //ftDataset,
                                                        System.Data.DbType.Binary, //ftOraBlob,
                                                        System.Data.DbType.Binary, //ftOraClob,
                                                        System.Data.DbType.Object, //ftVariant,
                                                        System.Data.DbType.Object, //ftInterface,
                                                        System.Data.DbType.Object, //ftIDispatch,
                                                        System.Data.DbType.Guid, //ftGuid,
                                                        System.Data.DbType.DateTime, //ftTimeStamp,
                                                        System.Data.DbType.Decimal //ftFMTBcd
                                                     };

        /// <summary>
        /// Default English message texts; public static and not readonly, so they can be replaced
        /// at run time and callers always read the current value.
        /// </summary>
        public static string strBadObjectName = "Invalid object name";
        public static string strBadLogicalExpression = "Invalid logical expression";
        public static string strBadSelectStatement = "Invalid SELECT statement.";
        public static string strBadSelectItem = "Invalid select item";
        public static string strBadFromObjectExpression = "Invalid FROM object expression";
        /// <summary>
        /// Three placeholders: {0} the token text, {1} the line, {2} the position;
        /// strUnexpectedToken uses exactly the same layout.
        /// </summary>
        public static string strUnexpectedTokenAt = "Unexpected token \"{0}\" at line {1}, pos {2}";
        public static string strUnexpectedToken = "Unexpected token \"{0}\" at line {1}, pos {2}";
        public static string strUnknownObjectName = "Unknown object name: \"{0}\"";
        public static string strBadFieldName = "Invalid field name: \"{0}\"";
        public static string strCantSelectExpression = "Cannot select this expression";
        public static string strCantAssignObjAlias = "Cannot assign alias if astFromSource == null";
        public static string strNoSyntaxProvider = "No syntax provider.";
        public static string strNoMetadataProvider = "No metadata provider.";
        /// <summary>
        /// {0} receives the name of the property that was not assigned; strNoTransactionObject
        /// follows the same pattern.
        /// </summary>
        public static string strNoConnectionObject = "No connection object (property {0} not assigned).";
        public static string strNoTransactionObject = "No transaction object (property {0} not assigned).";
        public static string strDialectDontSupportUnions = "This server does not support unions.";
        public static string strDialectDontSupportUnionsInSubQueries = "This server does not support unions in subqueries.";
        public static string strDialectDontSupportUnionsBrackets = "This server does not support brackets in unions.";
        public static string strDialectDontSupportUnionsBracketsInSubQuery = "This server doesn't support brackets in unions in subqueries.";
        public static string strCantBindJoinToObjects = "Cannot bind join expression (prev == null)";
        public static string strMetadataProviderCantExecSQL = "Used metadata provider cannot execute SQL queries.";
        public static string strMetaProviderCantLoadMetadata = "Used metadata provider cannot automatically load metadata";
        public static string strMetaProviderCantLoadMetadataForDatabase = "Used metadata provider cannot automatically load metadata for database: {0}";
        public static string strDialectDontSupportDatabases = "The server does not support queries with objects from different databases.";
        public static string strDialectDontSupportSchemas = "The server does not support schemas.";

        /// <summary>
        /// UI captions; the static constructor looks up the sort and condition captions with key
        /// strings equal to these field names, passing the field values alongside.
        /// </summary>
        public static string strRemove = "Remove";
        public static string strEdit = "Edit...";
        public static string strSwitchToDerivedTable = "Switch to derived table";
        public static string strStrAftofitHeight = "Autofit object height";
        public static string strAbout = "About Active Query Builder...";
        public static string strMainQuery = "Main";
        public static string strInsertSubQuery = "Insert sub-query";
        public static string strMoveBackward = "Move backward";
        public static string strMoveForward = "Move forward";
        public static string strAddObject = "Add object";
        public static string strAddSubQuery = "Add derived table";
        public static string strUnionSubMenu = "Union";
        public static string strNewUnionSubQuery = "New union sub-query";
        public static string strEncloseWithBrackets = "Enclose with brackets";
        public static string strRemoveBrackets = "Remove brackets";
        public static string strCriteriaOutput = "Output";
        public static string strCriteriaExpression = "Expression";
        public static string strCriteriaAggregate = "Aggregate";
        public static string strCriteriaAlias = "Alias";
        public static string strCriteriaSortType = "Sort Type";
        public static string strCriteriaSortOrder = "Sort Order";
        public static string strCriteriaGrouping = "Grouping";
        public static string strCriteriaGroupBy = "Group By";
        public static string strCriteriaCriteriaType = "Criteria for";
        public static string strCriteriaCriteria = "Criteria";
        public static string strCriteriaOr = "Or...";
        public static string strSortTypeAscending = "Ascending";
        public static string strSortTypeDescending = "Descending";
        public static string strMoveUp = "Move up";
        public static string strMoveDown = "Move down";
        public static string strRemoveItem = "Remove item";
        public static string strInsertEmtyItem = "Insert empty item";
        public static string strEditSubMenu = "Edit";
        public static string strUndo = "Undo";
        public static string strCut = "Cut";
        public static string strCopy = "Copy";
        public static string strPaste = "Paste";
        public static string strDelete = "Delete";
        public static string strSelectAll = "Select All";
        public static string strAllObjects = "(All objects)";
        public static string strMetadataTreeCurrentDatabase = "(current database)";
        public static string strConditionTypeWhere = "For values";
        public static string strConditionTypeHaving = "For groups";
        public static string strErrorUnknownError = "Unknown error";
        /// <summary>
        /// Placeholders appear out of order: argument {1} (the error text) is printed first, then a
        /// blank line, 'Query:' and argument {0} (the query).
        /// </summary>
        public static string strErrorExecQuery = "{1}\n\nQuery:\n{0}";
        /// <summary>
        /// {0} receives the parser's error text; in strErrorBadXMLTagNotFound below it receives the
        /// missing tag name.
        /// </summary>
        public static string strErrorBadXML = "Error parsing XML: {0}";
        public static string strErrorBadXMLTagNotFound = "Bad XML file: tag {0} not found.";
        public static string strExpressionBuilder = "Expression Builder"; 
        #endregion

        /// <summary>
        /// Runs once, after all static field initializers, so the provider lists, the Localizer and
        /// the default English strings already exist when it starts.
        /// </summary>
        static Helpers()
        {
            // Registration order matters: AutodetectSyntaxProvider probes types in this order,
            // skips AutoSyntaxProvider itself, and returns the first Yes or else the first Maybe.
            SyntaxProviderList.RegisterSyntaxProvider(typeof(AutoSyntaxProvider));
            SyntaxProviderList.RegisterSyntaxProvider(typeof(DB2SyntaxProvider));
            SyntaxProviderList.RegisterSyntaxProvider(typeof(FirebirdSyntaxProvider));
            SyntaxProviderList.RegisterSyntaxProvider(typeof(InformixSyntaxProvider));
            SyntaxProviderList.RegisterSyntaxProvider(typeof(MSAccessSyntaxProvider));
            SyntaxProviderList.RegisterSyntaxProvider(typeof(MSSQLSyntaxProvider));
            SyntaxProviderList.RegisterSyntaxProvider(typeof(MySQLSyntaxProvider));
            SyntaxProviderList.RegisterSyntaxProvider(typeof(OracleSyntaxProvider));
            SyntaxProviderList.RegisterSyntaxProvider(typeof(PostgreSQLSyntaxProvider));
            SyntaxProviderList.RegisterSyntaxProvider(typeof(SQL2003SyntaxProvider));
            SyntaxProviderList.RegisterSyntaxProvider(typeof(SQL89SyntaxProvider));
            SyntaxProviderList.RegisterSyntaxProvider(typeof(SQL92SyntaxProvider));
            SyntaxProviderList.RegisterSyntaxProvider(typeof(SQLiteSyntaxProvider));
            SyntaxProviderList.RegisterSyntaxProvider(typeof(SybaseSyntaxProvider));
            SyntaxProviderList.RegisterSyntaxProvider(typeof(VistaDBSyntaxProvider));
            SyntaxProviderList.RegisterSyntaxProvider(typeof(UniversalSyntaxProvider));


            // Index 0 is the empty caption; indexes 1 and 2 take whatever Localizer.GetString
            // returns for the key, given the English default as second argument.
            SortTypeNames[0] = "";
            SortTypeNames[1] = Localizer.GetString("strSortTypeAscending", strSortTypeAscending);
            SortTypeNames[2] = Localizer.GetString("strSortTypeDescending", strSortTypeDescending);
            ConditionTypes[0] = "";
            ConditionTypes[1] = Localizer.GetString("strConditionTypeWhere", strConditionTypeWhere);
            ConditionTypes[2] = Localizer.GetString("strConditionTypeHaving", strConditionTypeHaving);

            // Three painter types registered by Type; the painters themselves are not created
            // here.
            LinkPainterList.RegisterPainter(typeof(LinkPainterSimple));
            LinkPainterList.RegisterPainter(typeof(LinkPainterMSSQL));
            LinkPainterList.RegisterPainter(typeof(LinkPainterAccess));

            // The images come from the generated Properties.Resources class; both fields stay null
            // until these lines run.
            AccessLinkCardinality1 = Properties.Resources.cardinalityone;
            AccessLinkCardinalityMany = Properties.Resources.cardinalitymany;
        }

        #region Parser


        /// <summary>
        /// True for a null reference as well as for a name with zero parts, so callers need not
        /// check for null first.
        /// </summary>
        public static bool IsQualifiedNameEmpty(SQLQualifiedName name)
        {
            return name == null || name.Count == 0;
        }

        /// <summary>
        /// Rewrites comparisons with boolean keywords: 'x = TRUE' becomes x and 'x = FALSE' becomes
        /// NOT x, recursing through AND/OR collections, NOT and brackets; any other node comes back
        /// unchanged. Only '=' with a single keyword token on the right is matched, compared
        /// case-insensitively via ToUpper, so 'TRUE = x' or 'x &lt;&gt; FALSE' are left as they
        /// are.
        /// </summary>
        internal static SQLExpressionItem TransformExpression(SQLExpressionItem e)
        {
            SQLExpressionItem res, sqlExpr;
            SQLExpressionLogicalCollection ec;
            SQLExpressionOperatorBinary eo;
            SQLExpressionConstant eoConst;
            bool isFalse;
            string s;

            if (e is SQLExpressionLogicalCollection)
            {
                ec = (SQLExpressionLogicalCollection)e;
                // Walks backward so Extract and Insert at index i never shift positions not yet
                // visited; an item whose transform yields null is not reinserted and drops out.
                for (int i = ec.Count - 1; i >= 0; i--)
                {
                    sqlExpr = TransformExpression(ec.Extract(i));
                    if (sqlExpr != null)
                        ec.Insert(i, sqlExpr);
                }
                res = e;
            }
            else
                if (e is SQLExpressionNot)
                {
                    res = e;
                    // NOT and bracket nodes keep their own object and only swap their operand for
                    // the transformed one.
                    sqlExpr = ((SQLExpressionNot)res).LExpression;
                    ((SQLExpressionNot)res).LExpression = TransformExpression(sqlExpr);
                }
                else
                    if (e is SQLExpressionBrackets)
                    {
                        res = e;
                        sqlExpr = ((SQLExpressionBrackets)res).LExpression;
                        ((SQLExpressionBrackets)res).LExpression = TransformExpression(sqlExpr);
                    }
                    else
                        if (e is SQLExpressionOperatorBinary)
                        {
                            eo = (SQLExpressionOperatorBinary)e;

                            if (eo.RExpression is SQLExpressionConstant && eo.OperatorObj.OperatorName == "=")
                            {
                                eoConst = (SQLExpressionConstant)eo.RExpression;
                                if (eoConst.Count == 1 && eoConst.Items[0] is AstTokenKeyword)
                                {
                                    s = ((AstTokenKeyword)eoConst.Items[0]).Token.ToUpper();
                                    if (s == "TRUE" || s == "FALSE")
                                    {
                                        // Example: for 'a = FALSE' the left operand a is taken,
                                        // unlinked from the comparison by nulling LExpression, and
                                        // wrapped as NOT a in the same SQL context.
                                        isFalse = s == "FALSE";
                                        res = eo.LExpression;
                                        eo.LExpression = null;
                                        eo = null;
                                        if (isFalse) res = new SQLExpressionNot(res.SQLContext, res);
                                    }
                                    else
                                        res = e;
                                }
                                else
                                    res = e;
                            }
                            else
                                res = e;
                        }
                        else
                            res = e;
            return res;
        }

        /// <summary>
        /// Two nulls count as equal and a single null as unequal; otherwise both sides are rendered
        /// to SQL text and compared as strings, ordinal and case-sensitive.
        /// </summary>
        internal static bool IsExpressionsEqual(SQLExpressionItem e1, SQLExpressionItem e2)
        {
            if (e1 == null && e2 == null) return true;
            if (e1 == null || e2 == null) return false;
            string s1, s2;
            BaseSQLContext ctx = e1.SQLContext;
            // Both sides use the builder from e1's context, so e2 is rendered with the same rules
            // even if its own context differs.
            s1 = e1.SimpleSQL(ctx.SQLBuilderExpressionForServer);
            s2 = e2.SimpleSQL(ctx.SQLBuilderExpressionForServer);
            return s1 == s2;
        }

        /// <summary>
        /// Non-destructive: follows LExpression through any number of bracket levels and returns
        /// the first non-bracket node, leaving the tree intact; null stays null.
        /// </summary>
        internal static SQLExpressionItem ExpressionRemoveBrackets(SQLExpressionItem expression)
        {
            SQLExpressionItem i = expression;
            while (i != null && i is SQLExpressionBrackets) i = ((SQLExpressionBrackets)i).LExpression;
            return i;
        }

        /// <summary>
        /// Destructive counterpart: each bracket level's LExpression is nulled as it is passed, so
        /// no peeled wrapper keeps a reference to the inner node. Example: ((a)) yields a, with
        /// both wrappers emptied.
        /// </summary>
        private static SQLExpressionItem RemoveExternalBrackets(SQLExpressionItem ei)
        {
            SQLExpressionItem ist;
            SQLExpressionBrackets nbr;

            ist = ei;
            while (ist != null && ist is SQLExpressionBrackets)
            {
                nbr = (SQLExpressionBrackets)ist;
                ist = nbr.LExpression;
                nbr.LExpression = null;
                nbr = null;
            }
            return ist;
        }

        /// <summary>
        /// True only for a NOT that wraps, after any brackets, another NOT; ei then receives that
        /// inner NOT so RemoveNots can take its operand. Example: NOT ((NOT x)) returns true with
        /// ei = NOT x.
        /// </summary>
        private static bool CanRemove2Nots(SQLExpressionItem s, out SQLExpressionItem ei)
        {
            bool res;

            while (s != null && s is SQLExpressionBrackets)
                s = ((SQLExpressionBrackets)s).LExpression;

            res = s != null && s is SQLExpressionNot && ((SQLExpressionNot)s).LExpression != null;
            if (res)
            {
                ei = ((SQLExpressionNot)s).LExpression;
                while (ei != null && ei is SQLExpressionBrackets)
                    ei = ((SQLExpressionBrackets)ei).LExpression;
                res = ei != null && ei is SQLExpressionNot;
            }
            else
                ei = null;
            return res;
        }

        /// <summary>
        /// Each loop pass strips one NOT pair: for NOT NOT x, ei is the inner NOT, its operand x is
        /// detached and becomes s. NOT NOT NOT x stops at NOT x after one pass, because only a
        /// single NOT is left.
        /// </summary>
        private static SQLExpressionItem RemoveNots(SQLExpressionItem s)
        {
            SQLExpressionItem ei, e;

            while (CanRemove2Nots(s, out ei))
            {
                // The cast relies on ei being the SQLExpressionNot found by CanRemove2Nots.
                e = ((SQLExpressionOperatorPrefix)ei).LExpression;
                ((SQLExpressionOperatorPrefix)ei).LExpression = null;
                s = null;
                s = e;
            }
            return s;
        }

        /// <summary>
        /// Same bracket-skipping test as CanRemove2Nots, but succeeds when the NOT's operand is an
        /// AND or OR collection; ei then receives that collection.
        /// </summary>
        private static bool CanMoveNotsInItems(SQLExpressionItem s, out SQLExpressionItem ei)
        {
            bool res;
            while (s != null && s is SQLExpressionBrackets)
                s = ((SQLExpressionBrackets)s).LExpression;

            res = s != null && s is SQLExpressionNot && ((SQLExpressionNot)s).LExpression != null;

            if (res)
            {
                ei = ((SQLExpressionNot)s).LExpression;
                while (ei != null && ei is SQLExpressionBrackets)
                    ei = ((SQLExpressionBrackets)ei).LExpression;

                res = ei != null && ei is SQLExpressionLogicalCollection;
            }
            else
                ei = null;

            return res;
        }

        /// <summary>
        /// Builds a collection of the opposite kind, OR for an AND and AND for anything else, and
        /// moves every item of the given collection into it via TakeItemsFrom.
        /// </summary>
        private static SQLExpressionLogicalCollection
          MoveNotInLogicalCollection(SQLExpressionNot expressionNot,
                                     SQLExpressionLogicalCollection collection)
        {
            SQLExpressionLogicalCollection result;

            if (collection is SQLExpressionAnd)
                result = new SQLExpressionOr(collection.SQLContext);
            else
                result = new SQLExpressionAnd(collection.SQLContext);

            result.TakeItemsFrom(collection, true);
            expressionNot = null;
            return result;
        }

        /// <summary>
        /// Runs SimplifyLogicalExpression on each item from last to first; a null result removes
        /// the item, and an item of exactly the same collection type is spliced in place. Example:
        /// in AND(a, AND(b, c)) the inner AND is extracted, then c and b are inserted at its index
        /// in that order, giving AND(a, b, c) in the original order.
        /// </summary>
        private static void ProcessItems(SQLExpressionLogicalCollection collection)
        {
            SQLExpressionItem i;
            for (int k = collection.Count - 1; k >= 0; k--)
            {
                i = (SQLExpressionItem)collection.Extract(k);
                i = SimplifyLogicalExpression(i);
                if (i != null)
                {
                    // Comparing GetType means an OR inside an AND stays one item; only nesting of
                    // the same kind is flattened, which leaves the logic unchanged.
                    if (i is SQLExpressionLogicalCollection && i.GetType() == collection.GetType())
                    {
                        for (int j = ((SQLExpressionLogicalCollection)i).Count - 1; j >= 0; j--)
                            collection.Insert(k,
                                              ((SQLExpressionLogicalCollection)i).Extract(j));
                    }
                    else
                        collection.Insert(k, i);
                }
            }
        }

        /// <summary>
        /// Like ExpressionRemoveBrackets, but the innermost wrapper's LExpression is nulled so the
        /// returned node no longer hangs under a bracket; outer wrappers keep their links to each
        /// other. An unbracketed input is returned as is.
        /// </summary>
        public static SQLExpressionItem ExpressionExtractFromBrackets(SQLExpressionItem expression)
        {
            SQLExpressionBrackets lastBrackets = null;
            SQLExpressionItem result = expression;
            while (result != null && result is SQLExpressionBrackets)
            {
                lastBrackets = (SQLExpressionBrackets)result;
                result = lastBrackets.LExpression;
            }

            if (lastBrackets != null)
                lastBrackets.LExpression = null;

            return result;
        }

        /// <summary>
        /// Strips brackets from each AND operand except where the unwrapped operand is an OR: AND
        /// binds tighter than OR in SQL, so a AND (b OR c) would change meaning without them.
        /// Example: AND((x), (y OR z)) becomes AND(x, (y OR z)).
        /// </summary>
        public static void RemoveBracketsInAndExpression(SQLExpressionAnd and)
        {
            SQLExpressionItem ei, t;
            for (int i = 0; i < and.Count; i++)
            {
                ei = and[i];
                t = ExpressionRemoveBrackets(ei);
                if (!(t is SQLExpressionOr))
                {
                    t = ExpressionExtractFromBrackets(ei);
                    // Writes back only when something was unwrapped, so unbracketed items are not
                    // reassigned.
                    if (!ReferenceEquals(ei, t))
                        and[i] = t;
                }
            }
        }

        /// <summary>
        /// OR binds loosest, so brackets around every OR operand can go; an operand that turns out
        /// to be an AND also has its own operands cleaned by RemoveBracketsInAndExpression.
        /// </summary>
        public static void RemoveBracketsInORExpression(SQLExpressionOr or)
        {
            SQLExpressionItem ei, t;
            for (int i = 0; i < or.Count; i++)
            {
                ei = or[i];
                t = ExpressionExtractFromBrackets(ei);
                if (!ReferenceEquals(ei, t))
                    or[i] = t;

                if (t is SQLExpressionAnd)
                    RemoveBracketsInAndExpression((SQLExpressionAnd)t);
            }
        }

        /// <summary>
        /// Only NOT or AND/OR trees, after skipping brackets, are touched; anything else is
        /// returned as given. Order: cancel NOT pairs, push a remaining NOT onto a collection,
        /// simplify and flatten the items recursively, then strip redundant brackets. An AND/OR
        /// whose items all simplify to null becomes null, so callers must accept a null result.
        /// </summary>
        internal static SQLExpressionItem SimplifyLogicalExpression(SQLExpressionItem expressionItem)
        {
            SQLExpressionItem ei = expressionItem;
            SQLExpressionItem ist;
            while (ei != null && ei is SQLExpressionBrackets)
                ei = ((SQLExpressionBrackets)ei).LExpression;
            if (ei != null && (ei is SQLExpressionNot || ei is SQLExpressionLogicalCollection))
            {
                ist = RemoveNots(expressionItem);
                // expressionItem is reused as the out target; when true it holds the collection
                // under the NOT, and RemoveExternalBrackets strips the wrappers from ist so the
                // cast to SQLExpressionNot holds.
                if (CanMoveNotsInItems(ist, out expressionItem))
                    ist = MoveNotInLogicalCollection((SQLExpressionNot)RemoveExternalBrackets(ist), (SQLExpressionLogicalCollection)expressionItem);

                if (ist != null && ist is SQLExpressionLogicalCollection)
                {
                    ProcessItems((SQLExpressionLogicalCollection)ist);
                    // An emptied collection becomes null, so callers get null instead of an AND/OR
                    // with no items.
                    if (((SQLExpressionLogicalCollection)ist).Count == 0)
                        ist = null;
                }
                if (ist != null && ist is SQLExpressionLogicalCollection)
                {
                    if (ist is SQLExpressionOr)
                        RemoveBracketsInORExpression((SQLExpressionOr)ist);
                    else
                        if (ist is SQLExpressionAnd)
                            RemoveBracketsInAndExpression((SQLExpressionAnd)ist);
                }
            }
            else
                ist = expressionItem;

            return ist;
        }

        /// <summary>
        /// Combines bracket removal with simplification; a bracketed e has its outer wrapper chain
        /// disposed, while an unbracketed e is passed straight on and not disposed.
        /// </summary>
        internal static SQLExpressionItem PrepareLogicalExpressionForLoading(SQLExpressionItem e)
        {
            SQLExpressionItem res;

            // ExpressionExtractFromBrackets nulls the innermost wrapper's link first, so res is no
            // longer referenced by the chain when e is disposed.
            res = ExpressionExtractFromBrackets(e);
            if (!ReferenceEquals(e, res))
                e.Dispose();

            res = SimplifyLogicalExpression(res);

            return res;
        }

        /// <summary>
        /// Equal when the counts match and each pair at the same index satisfies ==; since IList
        /// yields object, == compares references, so two separately boxed equal numbers count as
        /// different. Both lists must be non-null.
        /// </summary>
        internal static bool CompareArrays(IList a1, IList a2)
        {
            bool res;

            res = a1.Count == a2.Count;
            if (res)
                for (int i = 0; i < a1.Count; i++)
                {
                    res = a1[i] == a2[i];
                    if (!res)
                        break;
                }

            return res;
        }

        /// <summary>
        /// Builds a short label: 'SELECT ' becomes 'SEL ' and ' FROM ' becomes ' FRM '
        /// (case-sensitive), then text over 25 characters is cut to its first 24 plus ' ...'.
        /// Example: 'SELECT id, name FROM customers' becomes 'SEL id, name FRM customers' (26
        /// characters) and then 'SEL id, name FRM custome ...'.
        /// </summary>
        internal static string ShortQuery(string s)
        {
            string res;

            res = s.Replace("SELECT ", "SEL ");
            res = res.Replace(" FROM ", " FRM ");
            if (res.Length > 25)
                res = res.Substring(0, 24) + " ...";
            return res;
        }

        /// <summary>
        /// Applies a set operation to MainList in place. With ListB null the operand is ListA and
        /// MainList's current content is the other side; with ListB given, MainList is first
        /// overwritten with a copy of ListA and ListB becomes the operand. Membership uses the
        /// lists' IndexOf, so equality is whatever that method applies.
        /// </summary>
        internal static void IListAssign(IList MainList, IList ListA, IListAssignOp AOperator, IList ListB)
        {
            IList LA;
            IList resList;
            int i, j, idx;

            if (ListB != null)
            {
                resList = ListB;
                IListAssign(MainList, ListA, IListAssignOp.laCopy, null);
            }
            else
                resList = ListA;

            switch (AOperator)
            {
                case IListAssignOp.laCopy:
                    MainList.Clear();
                    for (i = 0; i < resList.Count; i++)
                        MainList.Add(resList[i]);
                    break;
                // Intersection: walks MainList backward so RemoveAt does not skip the item after
                // each removal.
                case IListAssignOp.laAnd:
                    for (i = MainList.Count - 1; i >= 0; i--)
                    {
                        if (resList.IndexOf(MainList[i]) == -1)
                            MainList.RemoveAt(i);
                    }
                    break;
                // Union: appends operand items missing from MainList after its existing items;
                // duplicates already in MainList stay.
                case IListAssignOp.laOr:
                    for (i = 0; i < resList.Count; i++)
                    {
                        if (MainList.IndexOf(resList[i]) == -1)
                            MainList.Add(resList[i]);
                    }
                    break;
                // Symmetric difference. Example: MainList [1,2,3] and operand [2,4]: 4 is
                // collected, 2 is removed, then 4 is appended, giving [1,3,4]. Collecting before
                // removing keeps the removals from changing which operand items count as new.
                case IListAssignOp.laXor:
                    LA = new ArrayList();
                    try
                    {
                        for (i = 0; i < resList.Count; i++)
                        {
                            if (MainList.IndexOf(resList[i]) == -1)
                                LA.Add(resList[i]);
                        }
                        for (i = MainList.Count - 1; i >= 0; i--)
                        {
                            if (resList.IndexOf(MainList[i]) != -1)
                                MainList.RemoveAt(i);
                        }
                        for (j = 0; j < LA.Count; j++)
                            MainList.Add(LA[j]);
                    }
                    finally
                    {
                        LA = null;
                    }
                    break;
                // Difference: removes every MainList item that also occurs in the operand.
                case IListAssignOp.laSrcUnique:
                    for (i = MainList.Count - 1; i >= 0; i--)
                    {
                        if (resList.IndexOf(MainList[i]) != -1)
                            MainList.RemoveAt(i);
                    }
                    break;
                // Replaces MainList with the operand items it lacks, collected from the last index
                // down, so they end up in reverse order. Example: MainList [1,2] and operand
                // [2,3,4] give [4,3].
                case IListAssignOp.laDestUnique:
                    LA = new ArrayList();
                    try
                    {
                        for (idx = resList.Count - 1; idx >= 0; idx--)
                        {
                            if (MainList.IndexOf(resList[idx]) == -1)
                                LA.Add(resList[idx]);
                        }
                        // The recursive laCopy with ListB null clears MainList and copies LA into
                        // it.
                        IListAssign(MainList, LA, IListAssignOp.laCopy, null);
                    }
                    finally
                    {
                        LA = null;
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns false instead of throwing on any parse failure, including null or overflow;
        /// Value then keeps its old content because int.Parse throws before the assignment. Parsing
        /// follows the current culture.
        /// </summary>
        internal static bool TryStrToInt(string s, ref int Value)
        {
            bool res = true;
            try
            {
                Value = int.Parse(s);
            }
            catch
            {
                res = false;
            }
            return res;
        }

        /// <summary>
        /// Same pattern for double; culture decides the decimal separator, so the same text can
        /// parse to different values or fail under different cultures.
        /// </summary>
        internal static bool TryStrToDouble(string s, ref double Value)
        {
            bool res = true;
            try
            {
                Value = double.Parse(s);
            }
            catch
            {
                res = false;
            }
            return res;
        }

        /// <summary>
        /// Truncates or pads the list to newLength. Example: a 5-item list with newLength 3 loses
        /// indexes 4 then 3, each disposed first when disposeOrphaned is set and it implements
        /// IDisposable; with newLength 7, two nulls are appended. A null list is ignored and a
        /// negative length empties the list.
        /// </summary>
        internal static void IListSetSize(IList list, int newLength, bool disposeOrphaned)
        {
            if (list == null) return;

            if (newLength < list.Count)
            {
                // Removing from the end keeps lower indexes stable while the loop runs.
                for (int i = list.Count - 1; i >= newLength && i >= 0; i--)
                {
                    if (disposeOrphaned)
                    {
                        System.IDisposable d = list[i] as IDisposable;
                        if (d != null) d.Dispose();
                    }
                    list.RemoveAt(i);
                }
            }
            else
                if (newLength > list.Count)
                {
                    for (int i = list.Count; i < newLength; i++)
                        list.Add(null);
                }
        }

        /// <summary>
        /// Either index outside 0..Count-1 makes this a no-op. newIndex applies to the list after
        /// removal: moving index 0 to 2 in [a,b,c] gives [b,c,a].
        /// </summary>
        internal static void IListMove(IList list, int oldIndex, int newIndex)
        {
            object o;

            if (oldIndex < 0 | oldIndex >= list.Count) return;
            if (newIndex < 0 | newIndex >= list.Count) return;
            o = list[oldIndex];
            list.RemoveAt(oldIndex);
            list.Insert(newIndex, o);
        }

        /// <summary>
        /// Swaps two slots through a temporary; equal indexes leave the list unchanged.
        /// </summary>
        internal static void IListExchange(IList AList, int AFirst, int ASecond)
        {
            object temp = AList[AFirst];
            AList[AFirst] = AList[ASecond];
            AList[ASecond] = temp;
        }

        /// <summary>
        /// Booleans are written as '1' or '0', matching TransformNodeValue's 1/0; other values use
        /// ToString, which for numbers and dates follows the current culture.
        /// </summary>
        public static XmlElement CreateNodeWithValue(XmlDocument doc, string nodeName, object value)
        {
            XmlElement node = doc.CreateElement(nodeName);
            if (value is bool)
            {
                if ((bool)value)
                    node.InnerText = "1";
                else
                    node.InnerText = "0";
            }
            else
                node.InnerText = value.ToString();

            return node;
        }

        /// <summary>
        /// Returns the InnerText of the first direct child named childName, or null when no such
        /// child exists.
        /// </summary>
        public static string GetValueFromChildNode(XmlElement node, string childName)
        {
            XmlElement child = FindChildElByName(childName, node);
            if (child != null)
                return child.InnerText;
            else
                return null;
        }

        /// <summary>
        /// Scans only direct children, first to last, comparing XmlNode.Name exactly
        /// (case-sensitive, prefix included); grandchildren are never searched.
        /// </summary>
        public static XmlNode FindChildByName(string childName, XmlNode where)
        {
            XmlNode child;
            XmlNode result = null;

            child = where.FirstChild;
            while (child != null)
            {
                if (child.Name == childName)
                    return child;
                child = child.NextSibling;
            }

            return result;
        }

        /// <summary>
        /// Casts the match to XmlElement, so the first child with that name must be an element.
        /// </summary>
        public static XmlElement FindChildElByName(string childName, XmlNode where)
        {
            XmlNode node = Helpers.FindChildByName(childName, where);
            if (node != null)
                return (XmlElement)node;
            else
                return null;
        }

        /// <summary>
        /// Returns the first direct child element named nodeName whose attrName attribute equals
        /// attrValue as a string, ordinal and case-sensitive. attrValue must be a string: any other
        /// type makes the cast throw, and the catch turns that into a non-match for this node.
        /// </summary>
        public static XmlElement FindChildByNameAndAttribute(string nodeName, string attrName, object attrValue, XmlNode where)
        {
            XmlNode node;
            XmlElement res = null;

            node = where.FirstChild;
            while (node != null)
            {
                XmlElement elem = node as XmlElement;
                if (node.Name == nodeName && elem != null)
                {
                    try
                    {
                        if (elem.GetAttribute(attrName) == (string)attrValue)
                        {
                            res = elem;
                            break;
                        }
                    }
                    catch
                    {
                        ;
                    }
                }
                node = node.NextSibling;
            }
            return res;
        }

        /// <summary>
        /// CreateNodeWithValue plus an append as parent's last child; doc must be parent's owner
        /// document, since AppendChild rejects nodes created by another document.
        /// </summary>
        public static XmlElement CreateNodeWithValueParent(XmlDocument doc, XmlElement parent, string nodeName, object value)
        {
            XmlElement node = CreateNodeWithValue(doc, nodeName, value);
            parent.AppendChild(node);
            return node;
        }

        public static XmlElement CreateNodeParent(XmlDocument doc, XmlElement parent, string nodeName)
        {
            XmlElement node = doc.CreateElement(nodeName);
            parent.AppendChild(node);
            return node;
        }


        /// <summary>
        /// Mirror of CreateNodeWithValue's rule: a bool becomes boxed int 1 or 0, anything else,
        /// null included, passes through unchanged.
        /// </summary>
        public static object TransformNodeValue(object value)
        {
            object newValue;

            if (value is bool)
            {
                if ((bool)value)
                    newValue = 1;
                else
                    newValue = 0;
            }
            else
                newValue = value;

            return newValue;
        }

        /// <summary>
        /// True when ANode is the tree's selected node or one of its descendants: walks up through
        /// Parent until it meets SelectedNode or runs out of parents.
        /// </summary>
        public static bool NodeInSelected(TreeView ATreeView, TreeNode ANode)
        {
            while (ANode != null)
            {
                if (ATreeView.SelectedNode == ANode) break;
                ANode = ANode.Parent;
            }
            return ANode != null;
        }

        /// <summary>
        /// Looks for a sibling of ANode outside the selected subtree, trying following siblings
        /// first, then preceding ones; null when every sibling is inside it or there are none.
        /// </summary>
        public static TreeNode SiblingNotInList(TreeView ATreeView, TreeNode ANode)
        {
            TreeNode res;

            res = ANode.NextNode;
            while (res != null)
            {
                if (!NodeInSelected(ATreeView, res)) break;
                res = res.NextNode;
            }
            if (res == null)
            {
                res = ANode.PrevNode;
                while (res != null)
                {
                    if (!NodeInSelected(ATreeView, res)) break;
                    res = res.PrevNode;
                }
            }

            return res;
        }

        /// <summary>
        /// Picks the node to select in place of the selected one. While the current node is
        /// selected it tries a sibling outside the selection; failing that it moves to the parent,
        /// which is not IsSelected, so the loop ends and the parent is returned. Null when nothing
        /// is selected or a selected root has no usable sibling.
        /// </summary>
        public static TreeNode FindNextToSelect(TreeView ATreeView)
        {
            TreeNode res;
            TreeNode node = ATreeView.SelectedNode;
            res = node;
            while (node != null && node.IsSelected)
            {
                res = SiblingNotInList(ATreeView, node);
                if (res != null)
                    break;
                node = node.Parent;
                res = node;
            }
            return res;
        }

        /// <summary>
        /// Matches text against a mask where '%' stands for any run and '_' for one character, over
        /// the whole string and case-sensitively. Regex metacharacters are escaped first, backslash
        /// before all others so backslashes added later are not doubled; '.' is escaped before '%'
        /// becomes '.*', so that dot stays a wildcard. Example: 'Ord%' matches 'Orders' and 'Ord';
        /// 'A_C' matches 'ABC' but not 'AC'.
        /// </summary>
        internal static bool MatchesMask(string mask, string text)
        {
            System.Text.StringBuilder s = new System.Text.StringBuilder(mask);
            s.Replace("\\", "\\\\");
            foreach (char c in "^$+?()[]{}|") s.Replace(c.ToString(), "\\" + c);
            s.Replace("*", "\\*");
            s.Replace(".", "\\.");
            s.Replace("%", ".*");
            s.Replace("_", ".");
            var re = new System.Text.RegularExpressions.Regex("^" + s.ToString() + "$");
            return re.IsMatch(text);
        }

        /// <summary>
        /// Copies into the destination lists each source name and column not already there, cloned
        /// into the destination object list's SQL context, and returns how many were added. A name
        /// repeated in the source is added once, because the second FindByName finds the first
        /// copy.
        /// </summary>
        internal static int LoadStats(SQLQualifiedNameList srcObjects,
                                     SQLQualifiedNameList dstObjects,
                                     SQLObjectColumnList srcColumns,
                                     SQLObjectColumnList dstColumns)
        {
            int i, result;

            result = 0;

            for (i = 0; i < srcObjects.Count; i++)
            {
                if (dstObjects.FindByName(srcObjects[i]) == -1)
                {
                    // Clone binds the copy to the destination context; the source object itself is
                    // never stored in the destination list.
                    dstObjects.Add(srcObjects[i].Clone(dstObjects.SQLContext));
                    result++;
                }
            }

            for (i = 0; i < srcColumns.Count; i++)
            {
                if (dstColumns.FindByNameAndDatasource(srcColumns[i]) == -1)
                {
                    dstColumns.Add(srcColumns[i].Clone(dstObjects.SQLContext));
                    result++;
                }
            }
            return result;
        }

        /// <summary>
        /// Maps CLR types to DbType by exact Type identity; string and char both give the Unicode
        /// DbType.String, and anything unlisted, including nullable types such as int?, gives
        /// Object.
        /// </summary>
        public static DbType TypeToDbType(Type type)
        {
            if (type == typeof(string))
                return DbType.String;
            else
                if (type == typeof(System.Int16))
                    return DbType.Int16;
                else
                    if (type == typeof(System.Int32))
                        return DbType.Int32;
                    else
                        if (type == typeof(System.Int64))
                            return DbType.Int64;
                        else
                            if (type == typeof(UInt16))
                                return DbType.UInt16;
                            else
                                if (type == typeof(UInt32))
                                    return DbType.UInt32;
                                else
                                    if (type == typeof(UInt64))
                                        return DbType.UInt64;
                                    else
                                        if (type == typeof(bool))
                                            return DbType.Boolean;
                                        else
                                            if (type == typeof(Single))
                                                return DbType.Single;
                                            else
                                                if (type == typeof(Double))
                                                    return DbType.Double;
                                                else
                                                    if (type == typeof(Decimal))
                                                        return DbType.Decimal;
                                                    else
                                                        if (type == typeof(DateTime))
                                                            return DbType.DateTime;
                                                        else
                                                            if (type == typeof(TimeSpan))
                                                                return DbType.Time;
                                                            else
                                                                if (type == typeof(byte))
                                                                    return DbType.Byte;
                                                                else
                                                                    if (type == typeof(sbyte))
                                                                        return DbType.SByte;
                                                                    else
                                                                        if (type == typeof(char))
                                                                            return DbType.String;
                                                                        else
                                                                            if (type == typeof(byte[]))
                                                                                return DbType.Binary;
                                                                            else
                                                                                if (type == typeof(Guid))
                                                                                    return DbType.Guid;
                                                                                else return DbType.Object;
        }

        /// <summary>
        /// Many-to-one inverse: Decimal, VarNumeric and Currency give decimal; every string and
        /// ANSI string kind plus Xml give string; Date and DateTime give DateTime; unlisted kinds
        /// give object. A round trip is not always the identity: AnsiString gives string, which
        /// TypeToDbType turns into String.
        /// </summary>
        public static Type DbTypeToType(DbType type)
        {
            if (type == DbType.Byte)
                return typeof(byte);
            else
                if (type == DbType.SByte)
                    return typeof(sbyte);
                else
                    if (type == DbType.Int16)
                        return typeof(Int16);
                    else
                        if (type == DbType.UInt16)
                            return typeof(UInt16);
                        else
                            if (type == DbType.Int32)
                                return typeof(Int32);
                            else
                                if (type == DbType.UInt32)
                                    return typeof(UInt32);
                                else
                                    if (type == DbType.Int64)
                                        return typeof(Int64);
                                    else
                                        if (type == DbType.UInt64)
                                            return typeof(UInt64);
                                        else
                                            if (type == DbType.Decimal | type == DbType.VarNumeric | type == DbType.Currency)
                                                return typeof(Decimal);
                                            else
                                                if (type == DbType.Single)
                                                    return typeof(Single);
                                                else
                                                    if (type == DbType.Double)
                                                        return typeof(Double);
                                                    else
                                                        if (type == DbType.Boolean)
                                                            return typeof(Boolean);
                                                        else
                                                            if (type == DbType.String | type == DbType.StringFixedLength
                                                              | type == DbType.Xml)
                                                                return typeof(string);
                                                            else
                                                                if (type == DbType.AnsiString | type == DbType.AnsiStringFixedLength)
                                                                    return typeof(string);

                                                                else
                                                                    if (type == DbType.Date | type == DbType.DateTime)
                                                                        return typeof(DateTime);
                                                                    else
                                                                        if (type == DbType.Time)
                                                                            return typeof(TimeSpan);
                                                                        else
                                                                            if (type == DbType.Guid)
                                                                                return typeof(Guid);
                                                                            else
                                                                                if (type == DbType.Binary)
                                                                                    return typeof(byte[]);
                                                                                else
                                                                                    return typeof(object);
        }

        /// <summary>
        /// Returns null without probing when the provider cannot execute SQL. Otherwise each
        /// registered type except AutoSyntaxProvider is created through its parameterless
        /// constructor and asked about the connected server; the first Yes wins at once, else the
        /// earliest Maybe, else null.
        /// </summary>
        public static Type AutodetectSyntaxProvider(BaseMetadataProvider metadataProvider)
        {
            SyntaxSupportsConectedServer res;
            BaseSyntaxProvider sp;
            List<Type> maybes;

            if (metadataProvider.CanExecSQL)
            {
                maybes = new List<Type>();

                for (int i = 0; i < SyntaxProviderList.Count; i++)
                {
                    // Skipping it keeps the auto type from being probed or returned as its own
                    // answer.
                    if (SyntaxProviderList[i] != typeof(AutoSyntaxProvider))
                    {
                        sp = (BaseSyntaxProvider)Activator.CreateInstance(SyntaxProviderList[i]);
                        res = sp.IsSupportConectedServer(metadataProvider);
                        if (res == SyntaxSupportsConectedServer.Yes)
                        {
                            // Returning at the first Yes makes registration order the tie-breaker
                            // when several providers would answer Yes.
                            return SyntaxProviderList[i];
                        }
                        else
                            if (res == SyntaxSupportsConectedServer.Maybe)
                            {
                                // Maybe answers are only remembered; a Yes from a later provider
                                // still wins over them.
                                maybes.Add(SyntaxProviderList[i]);
                                sp = null;
                            }
                    }
                }

                if (maybes.Count > 0)
                    return maybes[0];
            }

            return null;
        }

        /// <summary>
        /// Unquotes only when the first character equals quoteBegin's first character; then the
        /// first and last characters are dropped and each doubled quoteEnd character collapses to
        /// one. Only the first character of each quote string is used. Example with [ and ]:
        /// '[a]]b]' gives 'a]b'; an unquoted 'abc' comes back as it is.
        /// </summary>
        public static string ExtractQuotedIdentifier(string identifier, string quoteBegin, string quoteEnd)
        {
            StringBuilder sb = new StringBuilder();
            if (identifier[0] == quoteBegin[0])
            {
                for (int i = 1; i < identifier.Length - 1; i++)
                {
                    sb.Append(identifier[i]);
                    // identifier[i + 1] stays in range because the loop ends at Length - 2, just
                    // before the closing quote.
                    if (identifier[i] == quoteEnd[0] && identifier[i + 1] == quoteEnd[0])
                        i++;
                }
            }
            else
                sb.Append(identifier);

            return sb.ToString();
        }

        /// <summary>
        /// Case-insensitive comparison of the token texts under the current culture; returns a
        /// negative, zero or positive value.
        /// </summary>
        public static int SimpleCompareTokens(AstToken token1, AstToken token2)
        {
            return string.Compare(token1.Token, token2.Token, true);
        }

        /// <summary>
        /// Orders first by DBLink: a name without one sorts before a name with one, and two links
        /// compare by token text. Then fewer parts sort first; with equal counts the parts are
        /// compared from the last index down to 0. Example: any 2-part name sorts before any 3-part
        /// name, whatever their text.
        /// </summary>
        public static int SimpleCompareQualifiedNames(SQLQualifiedName name1, SQLQualifiedName name2)
        {
            int result;

            if (name1.DBLink == null && name2.DBLink != null)
                result = -1;
            else
                if (name1.DBLink != null && name2.DBLink == null)
                    result = 1;
                else
                    if (name1.DBLink == null && name2.DBLink == null)
                        result = 0;
                    else
                        result = SimpleCompareTokens(name1.DBLink, name2.DBLink);

            // A DBLink difference decides on its own; part counts and texts are compared only when
            // the links tie.
            if (result != 0)
                return result;

            if (name1.Count < name2.Count)
                result = -1;
            else
                if (name1.Count > name2.Count)
                    result = 1;
                else
                    if (name1.Count == 0 && name2.Count == 0)
                        result = 0;
                    else
                    {
                        AstToken token1, token2;
                        // Index Count-1 is compared first, and the first differing part returns at
                        // once.
                        for (int i = name1.Count - 1; i >= 0; i--)
                        {
                            token1 = name1[i];
                            token2 = name2[i];
                            result = SimpleCompareTokens(token1, token2);
                            if (result != 0)
                                return result;
                        }
                    }

            return result;
        }

        /// <summary>
        /// Rank used for ordering: table 0, view 1, procedure 2, synonym 3, any other kind
        /// int.MaxValue. 'is' also matches subclasses, so a subclass of MetadataTable ranks as a
        /// table.
        /// </summary>
        private static int GetTypeIndex(MetadataObject AObject)
        {
            if (AObject is MetadataTable)
                return 0;
            else
                if (AObject is MetadataView)
                    return 1;
                else
                    if (AObject is MetadataProcedure)
                        return 2;
                    else
                        if (AObject is MetadataSynonym)
                            return 3;
                        else
                            return int.MaxValue;
        }

        /// <summary>
        /// Objects of the same runtime type compare as 0; otherwise they sort by GetTypeIndex rank,
        /// tables first and other kinds last.
        /// </summary>
        public static int CompareObjectTypes(MetadataObject AObject1, MetadataObject AObject2)
        {
            if (AObject1.GetType() == AObject2.GetType())
                return 0;

            if (GetTypeIndex(AObject1) < GetTypeIndex(AObject2))
                return -1;
            else
                return 1;
        }
        #endregion

        #region Nested type: IListAssignOp

        /// <summary>
        /// Operations for IListAssign: copy, intersection, union, symmetric difference, removal of
        /// operand items (laSrcUnique), and replacement by the operand items the target lacks
        /// (laDestUnique).
        /// </summary>
        internal enum IListAssignOp
        {
            laCopy, laAnd, laOr, laXor, laSrcUnique, laDestUnique
        }
        #endregion

        /// <summary>
        /// Panel that paints one extra border over its client area, chosen by ExtraBorder;
        /// ToolboxItem(true) lets the designer offer it in the toolbox.
        /// </summary>
        [ToolboxItem(true)]
        internal class NicePanel : System.Windows.Forms.Panel
        {
            private NicePanelBorderStyle fExtraBorder;
            /// <summary>
            /// DefaultValue(None) tells the designer that None needs no serialization; the field
            /// starts as None because it is the enum's first member, value 0.
            /// </summary>
            [DefaultValue(NicePanelBorderStyle.None)]
            public NicePanelBorderStyle ExtraBorder
            {
                get
                {
                    return fExtraBorder;
                }
                set
                {
                    fExtraBorder = value;
                    // Invalidate schedules a repaint so the new border shows without waiting for
                    // some other reason to paint.
                    this.Invalidate();
                }
            }

            protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
            {
                // Base painting runs first so the border is drawn on top of the background rather
                // than under it.
                base.OnPaint(e);
                // Dotted and Dashed draw a flat line in ControlDarkDark; every other style except
                // None goes through DrawBorder3D.
                if (ExtraBorder == NicePanelBorderStyle.Dotted)
                {
                    System.Windows.Forms.ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, System.Drawing.SystemColors.ControlDarkDark, System.Windows.Forms.ButtonBorderStyle.Dotted);
                }
                else
                    if (ExtraBorder == NicePanelBorderStyle.Dashed)
                    {
                        System.Windows.Forms.ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, System.Drawing.SystemColors.ControlDarkDark, System.Windows.Forms.ButtonBorderStyle.Dashed);
                    }
                    else
                        if (ExtraBorder != NicePanelBorderStyle.None)
                        {
                            System.Windows.Forms.Border3DStyle bs;
                            switch (ExtraBorder)
                            {
                                case NicePanelBorderStyle.Bump: bs = System.Windows.Forms.Border3DStyle.Bump; break;
                                case NicePanelBorderStyle.Etched: bs = System.Windows.Forms.Border3DStyle.Etched; break;
                                case NicePanelBorderStyle.Raised: bs = System.Windows.Forms.Border3DStyle.Raised; break;
                                case NicePanelBorderStyle.Sunken: bs = System.Windows.Forms.Border3DStyle.Sunken; break;
                                // Flat is not listed, so it reaches default and uses
                                // Border3DStyle.Flat, as would any value not named here.
                                default: bs = System.Windows.Forms.Border3DStyle.Flat; break;
                            }
                            System.Windows.Forms.ControlPaint.DrawBorder3D(e.Graphics, this.ClientRectangle, bs);
                        }
            }
            /// <summary>
            /// Member order sets the numeric values; None comes first, so it is the zero default.
            /// </summary>
            public enum NicePanelBorderStyle
            {
                None, Dashed, Dotted, Bump, Etched, Flat, Raised, Sunken
            }
        }
    }
    #pragma warning restore 169
}
