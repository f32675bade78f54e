/*
 * Describes the Microsoft Access dialect. It covers the scanner and parser classes, the Jet server
 * version, bracket quoting, the aggregate and comparison operator lists, join and derived-table
 * support, and the query used to read an object's columns. SetParserParams passes the server
 * version to the parser as a number, and the version also decides whether derived tables are
 * allowed. A single extender replaces the rendering of each select so it can emit Top and an Into
 * clause in Access order. Metadata loading is left entirely to the base provider.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(MSAccessSyntaxProvider), "Syntax.MSAccessSyntaxProvider.bmp")]
    public class MSAccessSyntaxProvider : BaseSyntaxProvider
    {
        /// <summary>
        /// Backs DenyIntoClause. Unlike the server version, changing it sends no notification.
        /// </summary>
        private bool _denyIntoClause;
        /// <summary>
        /// Starts at MSJET4, which matches the DefaultValue attribute on ServerVersion.
        /// </summary>
        private MSAccessServerVersion _serverVersion = MSAccessServerVersion.MSJET4;

        public MSAccessSyntaxProvider()
        {
            // Extenders
            RegisterExtender(typeof(SQLSubQuerySelectExpression), typeof(AccessSubQuerySelectExpressionExtender));
        }
        #region Clone

        public override BaseSyntaxProvider Clone()
        {
            MSAccessSyntaxProvider Result;
            Result = (MSAccessSyntaxProvider)base.Clone();
            // The version is written to the backing field after base.Clone, so the clone sends no
            // notification.
            Result._serverVersion = ServerVersion;
            return Result;
        }
        #endregion



        [DefaultValue(MSAccessServerVersion.MSJET4)]
        public MSAccessServerVersion ServerVersion
        {
            get
            {
                return _serverVersion;
            }
            set
            {
                SetServerVersion(value);
            }
        }

        [Browsable(true),
        EditorBrowsable(EditorBrowsableState.Always),
        DefaultValue(false)]
        public override bool DenyIntoClause
        {
            get
            {
                return _denyIntoClause;
            }
            set
            {
                _denyIntoClause = value;
            }
        }

        /// <summary>
        /// Notifies on every assignment, even when the value is unchanged.
        /// </summary>
        void SetServerVersion(MSAccessServerVersion value)
        {
            _serverVersion = value;
            SendNotifications();
        }

        internal override System.Type GetScannerClass()
        {
            return typeof(AccessScanner);
        }

        internal override System.Type GetParserClass()
        {
            return typeof(AccessParser);
        }

        public override string GetSyntaxProviderDescription()
        {
            return "MS Access";
        }

        internal override void SetParserParams(BaseParser parser)
        {
            base.SetParserParams(parser);
            // MSJET3 becomes 3 and MSJET4 becomes 4. Any other value leaves whatever
            // base.SetParserParams set.
            switch (ServerVersion)
            {
                case MSAccessServerVersion.MSJET3:
                    parser.ServerVersion = 3;
                    break;
                case MSAccessServerVersion.MSJET4:
                    parser.ServerVersion = 4;
                    break;
            }
        }

        protected override IdentCaseSensitivity GetIdentCaseSens()
        {
            return IdentCaseSensitivity.Insensitive;
        }

        /// <summary>
        /// Clearing first discards any base entries. Count alone accepts a star argument.
        /// </summary>
        public override void GetStarAggregateNames(SQLQualifiedNameList names)
        {
            names.Clear();
            names.AddIdentifier("Count");
        }

        /// <summary>
        /// Access lists its aggregates here as plain one-argument names and leaves the prefixed
        /// list below empty.
        /// </summary>
        public override void Get1ParamAggregateNames(SQLQualifiedNameList names)
        {
            names.Clear();
            names.AddIdentifier("Count");
            names.AddIdentifier("Avg");
            names.AddIdentifier("Max");
            names.AddIdentifier("Min");
            names.AddIdentifier("Sum");
        }

        public override void GetPrefixed1ParamAggregateNames(SQLQualifiedNameList names)
        {
            names.Clear();
        }

        /// <summary>
        /// Clears the list, then offers only the six basic comparisons, which drops any extra
        /// operators the base added.
        /// </summary>
        public override void GetComparisonOperators(IList sl)
        {
            sl.Clear();
            sl.Add("=");
            sl.Add("<>");
            sl.Add(">");
            sl.Add(">=");
            sl.Add("<");
            sl.Add("<=");
        }

        /// <summary>
        /// Identifiers are quoted with square brackets, so a name containing a space is written as
        /// [Order Details].
        /// </summary>
        public override string GetQuoteBegin()
        {
            return "[";
        }

        public override string GetQuoteEnd()
        {
            return "]";
        }

        public override bool IsUniversalExpressions()
        {
            return true;
        }

        /// <summary>
        /// Joins are forced into binary ANSI form, and cross joins and full outer joins are
        /// reported unsupported.
        /// </summary>
        public override bool IsForceBinaryANSIJoins()
        {
            return true;
        }

        public override bool IsSupportCrossJoin()
        {
            return false;
        }

        public override bool IsSupportFullANSIJoin()
        {
            return false;
        }

        public override SyntaxSupportsConectedServer IsSupportConectedServer(BaseMetadataProvider metadataProvider)
        {
            SyntaxSupportsConectedServer Result;
            Result = LoadMetadataHelpers.IsConnectedServerIsMSAccess(metadataProvider);
            if (Result == SyntaxSupportsConectedServer.Unknown)
            {
                Result = base.IsSupportConectedServer(metadataProvider);
            }
            return Result;
        }

        /// <summary>
        /// Relies on the enum order: MSJET3 gives false and MSJET4 gives true.
        /// </summary>
        public override bool IsSupportDerivedTables()
        {
            return this.ServerVersion >= MSAccessServerVersion.MSJET4;
        }

        public override bool IsSupportSchemas()
        {
            return false;
        }

        public override bool IsSupportDatabases()
        {
            return false;
        }

        /// <summary>
        /// Expression aliases must always be written with AS.
        /// </summary>
        public override bool IsAsKeywordInExpressionAliasMandatory()
        {
            return true;
        }

        public override string GetUpperCaseFunctionName()
        {
            return "UCase";
        }

        /// <summary>
        /// UnionSubQuery gets the Access-specific query properties form, and Link and DataSource
        /// get the shared forms. Everything else goes to the base provider.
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

            if (forObj is UnionSubQuery)
            {
                return ControlFactory.GetQueryPropertiesAccessFormType();
            }

            return base.GetEditPropsFormClass(forObj);
        }


        /// <summary>
        /// Builds a query that returns the column layout but no rows, because 0&lt;&gt;0 is never
        /// true. With no field name and object [Orders] it yields select top 1 * from [Orders] a
        /// where 0&lt;&gt;0.
        /// </summary>
        public override string GetQueryToLoadFieldsForObject(string fieldName, string objectExpression)
        {
            string stFields;
            if (string.IsNullOrEmpty(fieldName))
            {
                stFields = "*";
            }
            else
            {
                stFields = fieldName;
            }

            return "select top 1 " + stFields + " from " + objectExpression + " a where 0<>0";
        }

        /// <summary>
        /// Both loaders only call the base implementation. No Access-specific catalog helper is
        /// tried first.
        /// </summary>
        public override void LoadMetadataObjects(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            base.LoadMetadataObjects(sqlContext, metadataContainer, metadataFilter, database);
        }

        public override void LoadMetadataRelations(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            base.LoadMetadataRelations(sqlContext, metadataContainer, metadataFilter, database);
        }
    }

    #region AccessSubQuerySelectExpressionExtender

    /// <summary>
    /// Adds the Top and Into parts to an Access single select. Both are exposed to the AST by the
    /// field names given in GetASTFields.
    /// </summary>
    public class AccessSubQuerySelectExpressionExtender : AstExtender
    {
        public SQLSubQueryTopPart Top;
        public SQLQualifiedName Into;


        #region Constructors

        public AccessSubQuerySelectExpressionExtender(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        #endregion

        protected override void GetASTFields(AstFieldList l)
        {
            base.GetASTFields(l);
            l.Add(GetType().GetField("Top", Helpers.FieldFlags));
            l.Add(GetType().GetField("Into", Helpers.FieldFlags));
        }

        /// <summary>
        /// Output order is Select, select mode, Top, list items, then Into before From, followed by
        /// Where, Group By, Having and Order By. The select mode therefore precedes Top.
        /// </summary>
        public override void BuildSQLForNode(AstNode n, SQLBuilder builder, SQLBuilderSelectFormat format)
        {

            SQLSubQuerySelectExpression sqe = (SQLSubQuerySelectExpression)n;

            builder.WriteKeyword("Select");
            builder.AddIndent(format.IndentInPart);
            sqe.BuildSelectMode(builder, format);
            BuildTopClause(builder, format);
            if (format.NewLineAfterPartKeywords)
            {
                builder.NewLine();
            }

            sqe.BuildSelectListItems(builder, format);
            // The indent opened after Select closes after the list, so Into and From start at the
            // outer level.
            builder.EndIndent();
            BuildIntoClause(builder,format);
            sqe.BuildFromClause(builder, format);
            sqe.BuildWhereClause(builder, format);
            sqe.BuildGroupByClause(builder, format);
            sqe.BuildHavingClause(builder, format);
            sqe.BuildOrderByClause(builder, format);
        }

        public void BuildTopClause(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            if (Top != null)
            {
                builder.Space();
                Top.BuildSQL(builder, format);
            }
        }

        /// <summary>
        /// Into goes on a new line or after a space according to MainPartsFromNewLine. Its target
        /// follows on a new line or after a space according to NewLineAfterPartKeywords and is
        /// indented by IndentInPart.
        /// </summary>
        public void BuildIntoClause(SQLBuilder builder, SQLBuilderSelectFormat format)
        {
            if (Into != null)
            {
                builder.NewLineOrSpace(format.MainPartsFromNewLine);
                builder.WriteKeyword("Into");
                builder.AddIndent(format.IndentInPart);
                builder.NewLineOrSpace(format.NewLineAfterPartKeywords);
                Into.BuildSQL(builder, format);
                builder.EndIndent();
            }
        }
    }

    #endregion

}
