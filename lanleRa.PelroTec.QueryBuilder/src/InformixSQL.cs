/*
 * Defines AST node types for constructor-style and collection-subquery expressions. Two extenders
 * rebuild SELECT text with optional Skip and row-count parts and a trailing for clause.
 * FirebirdSyntaxProvider attaches the FirebirdSQL extenders to select nodes and picks
 * FirebirdScanner and FirebirdParser. It also supplies fixed lists of operators, aggregates and
 * built-in functions. Its ServerVersion sets which derived-table features are reported and the
 * number given to the parser. Plain string fields such as Name, SkipCount and SelectCount are not
 * registered as AST fields, so each Assign override copies them by hand after base.Assign.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using lanleRa.PelroTec.QueryBuilder;
using lanleRa.PelroTec.QueryBuilder.Controls;
using lanleRa.PelroTec.QueryBuilder.Properties;

namespace lanleRa.PelroTec.QueryBuilder
{
    #region Expression Parts

    /// <summary>
    /// Writes Name followed by the base list's own output in parentheses. With Name "Set", for
    /// example, it writes Set( then the items as the base class builds them, then ).
    /// </summary>
    public class InformixSQLConctructorExpression : SQLExpressionItemWithList
    {
        public string Name;

        public InformixSQLConctructorExpression(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        /// <summary>
        /// Name is copied only when the source is an InformixSQLConctructorExpression or derived
        /// from it. Any other source keeps the current Name.
        /// </summary>
        public override void Assign(object source)
        {
            base.Assign(source);
            if (source is InformixSQLConctructorExpression)
            {
                Name = ((InformixSQLConctructorExpression)source).Name;
            }
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteKeyword(Name);
            builder.WriteSymbol("(");
            base.BuildSQLDirect(builder, format);
            builder.WriteSymbol(")");
        }
    }

    // this class represent expression items that is select staements
    public class SQLExpressionSelect: SQLExpressionItem
    {
        /// <summary>
        /// Registered in GetASTFields, so the framework treats the sub-select as a child node.
        /// </summary>
        public SQLSubSelectStatement SubQuery = null;

        public SQLExpressionSelect(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }	

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(typeof(SQLExpressionSelect).GetField("SubQuery"));
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteSymbol("(");
            // The inner select is formatted with the builder's ExpressionsSubQueryFormat, not with
            // the format passed in by the caller.
            BuildASTField(SubQuery, builder, builder.ExpressionsSubQueryFormat);
            builder.WriteSymbol(")");
        }
    }

    /// <summary>
    /// Writes Name directly before the parenthesised sub-select that the base class produces. Name
    /// "Multiset" gives Multiset( sub-select ).
    /// </summary>
    public class InformixSQLCollectionSubquery : SQLExpressionSelect
    {
        public string Name;

        public InformixSQLCollectionSubquery(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        public override void Assign(object source)
        {
            base.Assign(source);
            if (source is InformixSQLCollectionSubquery)
            {
                Name = ((InformixSQLCollectionSubquery)source).Name;
            }
        }

        public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            builder.WriteKeyword(Name);
            base.BuildSQLDirect(builder, format);
        }
    }

    #endregion

    #region Extenders for SQLSubQuerySelectExpression

    /// <summary>
    /// Holds the extra head parts of a sub-query select. SkipCount and SelectCount are raw number
    /// strings written with WriteNumber. SelectRowsType is the node written before SelectCount.
    /// </summary>
    public class InformixSQLSubQuerySelectExpressionExtender: AstExtender
    {
        public string SkipCount = null;
        public AstNode SelectRowsType = null;
        public string SelectCount = null;

        public InformixSQLSubQuerySelectExpressionExtender(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        /// <summary>
        /// SelectRowsType is not copied here; it is listed in GetASTFields instead.
        /// </summary>
        public override void Assign(object source)
        {
            base.Assign(source);
            if (source is InformixSQLSubQuerySelectExpressionExtender)
            {
                SkipCount = ((InformixSQLSubQuerySelectExpressionExtender)source).SkipCount;
                SelectCount = ((InformixSQLSubQuerySelectExpressionExtender)source).SelectCount;
            }
        }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(GetType().GetField("SelectRowsType"));
        }

        /// <summary>
        /// Builds the text in this order: Select, optional Skip, optional row-type node with count,
        /// select mode, select list, then the From, Where, Group By, Having and Order By clauses.
        /// With SkipCount "10", a row-type node and SelectCount "5", the head reads Select Skip 10,
        /// then the node's text, then 5.
        /// </summary>
        public override void BuildSQLForNode(AstNode n, SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            SQLSubQuerySelectExpression subQuerySelect = (SQLSubQuerySelectExpression)n;

            builder.WriteKeyword("Select");
            // The indent covers only the head and the select list. It ends before the From clause,
            // so the following clauses sit at the outer level.
            builder.AddIndent(format.IndentInPart);
            // Skip Clause
            if (!String.IsNullOrEmpty(SkipCount))
            {
                // An empty or null SkipCount leaves out the whole Skip part.
                builder.Space();
                builder.WriteKeyword("Skip");
                builder.Space();
                builder.WriteNumber(SkipCount);
            }
            // First Clause
            if (SelectRowsType != null)
            {
                // SelectCount is written whenever SelectRowsType is set, so both must be filled
                // together.
                builder.Space();
                SelectRowsType.BuildSQL(builder, format);
                builder.Space();
                builder.WriteNumber(SelectCount);
            }
            // SelectMode
            if (subQuerySelect.SelectMode != null)
            {
                builder.Space();
                BuildASTField(subQuerySelect.SelectMode, builder, format, false);
            }
            // Either a new line or nothing follows the head, depending on format. The select list
            // is written right after.
            if (format.NewLineAfterPartKeywords)
            {
                builder.NewLine();
            }
            subQuerySelect.BuildSelectListItems(builder, format);
            builder.EndIndent();
            subQuerySelect.BuildFromClause(builder, format);
            subQuerySelect.BuildWhereClause(builder, format);
            subQuerySelect.BuildGroupByClause(builder, format);
            subQuerySelect.BuildHavingClause(builder, format);
            subQuerySelect.BuildOrderByClause(builder, format);
        }
    }

    #endregion

    #region Extenders for SQLSelectStatement

    /// <summary>
    /// Extends the top-level select so that an optional for clause is written after Order By.
    /// </summary>
    public class InformixSQLSelectStatementExtender: AstExtender
    {
        // Used to build 'for read_only' in 'select from ... order ... for read_only'. Can be nil
        public AstNode forClause = null;

        public InformixSQLSelectStatementExtender(BaseSQLContext sqlContext)
            : base(sqlContext)
        {
        }

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(GetType().GetField("forClause"));
        }

        public override void BuildSQLForNode(AstNode n, SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            // The node must be a SQLSubSelectStatement or derived from it, or the cast throws.
            SQLSubSelectStatement select = (SQLSubSelectStatement)n;

            // IndentGlobal wraps the whole statement, including the for clause, and ends after it.
            builder.AddIndent(format.IndentGlobal);
            select.BuildWithClause(builder, format);
            select.BuildSelects(builder, format);
            select.BuildOrderByClause(builder, format);
            
            // A null forClause writes nothing after Order By.
            if (forClause != null)
            {
                builder.NewLineOrSpace(format.MainPartsFromNewLine, 1);
                forClause.BuildSQL(builder, format);
            }
            builder.EndIndent();
        }
    }

    #endregion

    #region SyntaxProvider

    /// <summary>
    /// Syntax provider that parses with FirebirdScanner and FirebirdParser and adds the Firebird
    /// select extenders. ServerVersion switches the derived-table support flags and the number
    /// passed to the parser.
    /// </summary>
    [ToolboxBitmap(typeof(FirebirdSyntaxProvider))]
    [ToolboxItem(true)]

    // FirebirdSyntaxProvider realize "Firebird Dialect 3" defined here
    // http://www.ibphoenix.com/ibp_dialect3.html
    // http://www.ibphoenix.com/main.nfs?a=ibphoenix&page=ibp_whats_new_firebird1_5
    // http://www.firebirdsql.org/manual/migration-d1-d3.html
    public class FirebirdSyntaxProvider : BaseSyntaxProvider
    {
        private FirebirdVersion fServerVersion;

        /// <summary>
        /// Matches the Firebird2 value set by the constructor, so designers treat Firebird2 as the
        /// default.
        /// </summary>
        [DefaultValue(FirebirdVersion.Firebird2)]
        public FirebirdVersion ServerVersion
        {
            get { return fServerVersion; }
            // Goes through SetServerVersion so that a real change sends notifications.
            set { SetServerVersion(value); }
        }

        public FirebirdSyntaxProvider()
        {
            // default values
            fServerVersion = FirebirdVersion.Firebird2;

            // Select statements get the For Update part, and sub-query selects get the
            // Transaction, First and Plan parts, through the extenders from FirebirdSQL.cs.
            RegisterExtender(typeof(SQLSelectStatement), typeof(FirebirdSQLSelectStatementExtender));
            RegisterExtender(typeof(SQLSubQuerySelectExpression), typeof(FirebirdSQLSubQuerySelectExpressionExtender));
        }

        public override BaseSyntaxProvider Clone()
        {
            FirebirdSyntaxProvider result = (FirebirdSyntaxProvider)base.Clone();
            // Sets the field directly, so cloning sends no notification.
            result.fServerVersion = ServerVersion;
            return result;
        }

        internal override Type GetScannerClass()
        {
            return typeof(FirebirdScanner);
        }

        internal override Type GetParserClass()
        {
            return typeof(FirebirdParser);
        }

        public override string GetSyntaxProviderDescription()
        {
            return "Firebird";
        }

        public override void Get1ParamAggregateNames(SQLQualifiedNameList names)
        {
            // Leaves the list empty: this provider reports no one-parameter aggregates.
            names.Clear();
        }

        public override void GetComparisonOperators(IList sl)
        {
            // Cleared first, so the list holds exactly these nine operators.
            sl.Clear();
            // =, <, >, <=, >=, !<, !>, <>, !=
            sl.Add("=");
            sl.Add("<");
            sl.Add(">");
            sl.Add("<=");
            sl.Add(">=");
            sl.Add("!<");
            sl.Add("!>");
            sl.Add("<>");
            sl.Add("!=");
        }

        public override Type GetEditPropsFormClass(object forObj)
        {
            Type result = null;
            // Links and data sources get their property forms, and union sub-queries get
            // QueryPropertiesFBForm. Anything else is left to the base class.
            if (forObj is Link)
                result = typeof(LinkPropertiesForm);
            else if (forObj is DataSource)
                result = typeof(DataSourcePropertiesForm);
            else if (forObj is UnionSubQuery)
                result = typeof(QueryPropertiesFBForm);
            else
                result = base.GetEditPropsFormClass(forObj);
            return result;
        }

        public override void GetPrefixed1ParamAggregateNames(SQLQualifiedNameList names)
        {
            // List of one param aggregates with prefixed form
            // like 'COUNTER.first_num' and 'SUM.total_sales'
            // Parsing of such form for not listed names is't work. 
            names.Clear();
            names.AddIdentifier("Avg", false);
            names.AddIdentifier("Count", false);
            names.AddIdentifier("Max", false);
            names.AddIdentifier("Min", false);
            names.AddIdentifier("Sum", false);
        }

        public override void GetStarAggregateNames(SQLQualifiedNameList names)
        {
            // List of zero param aggregates like 'COUNT(t.*)'"
            // framework then add 'Count(*)' to this list, 
            // for changing this state you must override this method.
            names.Clear();
            // Only Count is listed here; the framework adds the Count(*) form itself.
            names.AddIdentifier("Count", false);
        }

        public override bool IsSupportBracketsInUnions()
        {
            return false;
        }

        public override bool IsSupportCrossJoin()
        {
            return false;
        }

        public override bool IsSupportDerivedTables()
        {
            // True for Firebird2 and for any FirebirdVersion value that compares greater. Earlier
            // versions report no derived tables.
            return fServerVersion >= FirebirdVersion.Firebird2;
        }

        public override bool IsSupportProcedures()
        {
            return true;
        }

        public override bool IsSupportSubQueryBracketsInUnions()
        {
            return false;
        }

        public override bool IsSupportSubQueryDerivedTables()
        {
            return fServerVersion >= FirebirdVersion.Firebird2;
        }

        public override bool IsSupportSchemas()
        {
            // Schema support in Firebird worked since Firebird1.5, 
            // but syntax of Schema.Table.Field family differ from SQL-92, 
            // see Execute Query tab in Firebird-1.5 and later version in
            // ISQL Tool or IBExpert to view this.
            // See also http://www.ibphoenix.com/main.nfs?a=ibphoenix&page=ibp_dialect3
            return false;	// by default
        }

        public override bool IsSupportDatabases()
        {
            return false;
        }

        internal override void SetParserParams(BaseParser parser)
        {
            base.SetParserParams(parser);
            // Firebird1 maps to 10 and Firebird1_5 to 15. Firebird2 and any other value map to 20.
            switch (fServerVersion)
            {
                case FirebirdVersion.Firebird1:
                    parser.ServerVersion = 10;
                    break;
                case FirebirdVersion.Firebird1_5:
                    parser.ServerVersion = 15;
                    break;
                case FirebirdVersion.Firebird2:
                    parser.ServerVersion = 20;
                    break;
                default:
                    parser.ServerVersion = 20;
                    break;
            }
        }

        public void SetServerVersion(FirebirdVersion value)
        {
            // Setting the same value again sends no notification.
            if (fServerVersion != value)
            {
                fServerVersion = value;
                SendNotifications();
            }
        }

        public override void GetBuiltinFunctionNames(SQLQualifiedNameList names)
        {
            // Appends to names without clearing it first, so any entries already in the list stay.
            names.AddBuiltin("Abs");
            names.AddBuiltin("ACos");
            names.AddBuiltin("ASCII_Char");
            names.AddBuiltin("ASCII_Val");
            names.AddBuiltin("ASin");
            names.AddBuiltin("ATan");
            names.AddBuiltin("ATan2");
            names.AddBuiltin("Bin_And");
            names.AddBuiltin("Bin_Or");
            names.AddBuiltin("Bin_Shl");
            names.AddBuiltin("Bin_Shr");
            names.AddBuiltin("Bin_Xor");
            names.AddBuiltin("Bit_Length");
            names.AddBuiltin("Ceil");
            names.AddBuiltin("Ceiling");
            names.AddBuiltin("Char_Length");
            names.AddBuiltin("Cos");
            names.AddBuiltin("CosH");
            names.AddBuiltin("Cot");
            names.AddBuiltin("DateAdd");
            names.AddBuiltin("DateDiff");
            names.AddBuiltin("Decode");
            names.AddBuiltin("Exp");
            names.AddBuiltin("Floor");
            names.AddBuiltin("Gen_UUID");
            names.AddBuiltin("Hash");
            names.AddBuiltin("Left");
            names.AddBuiltin("Ln");
            names.AddBuiltin("Log");
            names.AddBuiltin("Log10");
            names.AddBuiltin("Lower");
            names.AddBuiltin("LPad");
            names.AddBuiltin("MaxValue");
            names.AddBuiltin("MinValue");
            names.AddBuiltin("Mod");
            names.AddBuiltin("Octet_Length");
            names.AddBuiltin("Overlay");
            names.AddBuiltin("Pi");
            names.AddBuiltin("Position");
            names.AddBuiltin("Power");
            names.AddBuiltin("Rand");
            names.AddBuiltin("Replace");
            names.AddBuiltin("Reverse");
            names.AddBuiltin("Right");
            names.AddBuiltin("Round");
            names.AddBuiltin("RPad");
            names.AddBuiltin("Sign");
            names.AddBuiltin("Sin");
            names.AddBuiltin("SinH");
            names.AddBuiltin("SqRt");
            names.AddBuiltin("Tan");
            names.AddBuiltin("TanH");
            names.AddBuiltin("Trim");
            names.AddBuiltin("Trunc");
        }

        public override string GetQueryToLoadFieldsForObject(string fieldName, string objectExpression)
        {
            string selectFieldExpression;
            // A null or empty fieldName selects all columns.
            if (String.IsNullOrEmpty(fieldName))
                selectFieldExpression = "*";
            else
                selectFieldExpression = fieldName;
            // With fieldName "" and objectExpression "T" this gives: select first 1 * from T a
            // where 0<>0. The condition is never true, so no rows return and only the column
            // layout is read.
            return String.Format("select first 1 {0} from {1} a where 0<>0", selectFieldExpression, objectExpression);
        }

        public override void LoadMetadataObjects(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            // The provider-specific loader is tried first. Only when it returns false does the
            // generic base loader run.
            if (!LoadMetadataHelpers.LoadMetadataObjectsFirebird(sqlContext, metadataContainer, metadataFilter, database))
                base.LoadMetadataObjects(sqlContext, metadataContainer, metadataFilter, database);
        }

        public override void LoadMetadataRelations(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            if (!LoadMetadataHelpers.LoadMetadataRelationsFirebird(sqlContext, metadataContainer, metadataFilter, database))
                base.LoadMetadataRelations(sqlContext, metadataContainer, metadataFilter, database);
        }

        public override SyntaxSupportsConectedServer IsSupportConectedServer(BaseMetadataProvider metadataProvider)
        {
            SyntaxSupportsConectedServer retval = LoadMetadataHelpers.IsConnectedServerIsFirebird(metadataProvider);
            // Only an Unknown answer from the helper falls back to the base check. A definite
            // answer is returned as is.
            if (retval == SyntaxSupportsConectedServer.Unknown)
                retval = base.IsSupportConectedServer(metadataProvider);
            return retval;
        }
    }

    #endregion
}
