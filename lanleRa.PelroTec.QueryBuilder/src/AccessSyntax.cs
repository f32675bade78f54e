/*
 * Describes the MS Access SQL dialect to the query builder. MSAccessSyntaxProvider names the
 * scanner and parser types, passes its JET server version to the parser, and answers the builder's
 * dialect questions: bracket quoting, aggregate and operator lists, which features are supported,
 * which property form edits an object, and how to probe an object's columns. Its constructor
 * registers AccessSubQuerySelectExpressionExtender for subquery select expressions. That extender
 * holds an optional Top part and writes the SELECT statement with that part placed after the
 * select mode.
 */
namespace lanleRa.PelroTec.QueryBuilder {
	using System.Collections;
    using System.ComponentModel;
    using System.Drawing;

	/// <include file='QueryBuilder.doc.xml' path='//Class[@name="MSAccessSyntaxProvider"]/*' />
	[ToolboxItem(true), ToolboxBitmap(typeof(MSAccessSyntaxProvider))]
	public class MSAccessSyntaxProvider : BaseSyntaxProvider {
		/// <summary>
		/// Defaults to MSJET4 in the constructor. The value is read by IsSupportDerivedTables and
		/// SetParserParams, so changing it changes both the feature answers and how parsing
		/// behaves.
		/// </summary>
		private MSAccessServerVersion fServerVersion;
		/// <include file='QueryBuilder.doc.xml' path='//Property[@name="ServerVersion"]/*' />
		[DefaultValue(MSAccessServerVersion.MSJET4)]
		public MSAccessServerVersion ServerVersion {
			get { 
				return fServerVersion; 
			} set {
				SetServerVersion(value); 
			}
		}
		/// <include file='QueryBuilder.doc.xml' path='//Constructor[@name="MSAccessSyntaxProvider"]/*' />
		public MSAccessSyntaxProvider() {
			fServerVersion = MSAccessServerVersion.MSJET4;
			RegisterExtender(typeof(SQLSubQuerySelectExpression), 
				typeof(AccessSubQuerySelectExpressionExtender));
		}
		/// <include file='QueryBuilder.doc.xml' path='//Method[@name="Clone()"]/*' />
		public override BaseSyntaxProvider Clone() {
			// The base clone does not know about fServerVersion, so the version is copied here.
			// Without this, a clone would keep the default MSJET4 version.
			MSAccessSyntaxProvider result = (MSAccessSyntaxProvider)base.Clone();
			result.fServerVersion = ServerVersion;
			return result;
		}
		private void SetServerVersion(MSAccessServerVersion value) {
			fServerVersion = value;
		}
		internal override System.Type GetScannerClass() {
			return typeof(AccessScanner);
		}
		internal override System.Type GetParserClass() {
			return typeof(AccessParser);
		}
		/// <include file='QueryBuilder.doc.xml' path='//Method[@name="GetSyntaxProviderDescription()"]/*' />
		public override System.String GetSyntaxProviderDescription() {
			return "MS Access";
		}
		internal override void SetParserParams(BaseParser parser) {
			// The base settings are applied first so that the version set below takes precedence.
			// Any version other than the two listed leaves parser.ServerVersion as the base call
			// left it.
			base.SetParserParams(parser);
			switch (ServerVersion) {
				case MSAccessServerVersion.MSJET3 : parser.ServerVersion=3; break;
				case MSAccessServerVersion.MSJET4 : parser.ServerVersion=4; break;
			}
		}

		protected override IdentCaseSensitivity GetIdentCaseSens() {
			return IdentCaseSensitivity.Insensitive;
		}
		/// <include file='QueryBuilder.doc.xml' path='//Method[@name="GetStarAggregateNames(SQLQualifiedNameList)"]/*' />
		public override void GetStarAggregateNames(SQLQualifiedNameList names) {
			// Clears the list first, so callers get only this dialect's names and none left over
			// from earlier calls. For star aggregates such as Count(*), that is just Count.
			names.Clear();
			names.AddIdentifier("Count", false);
		}
		/// <include file='QueryBuilder.doc.xml' path='//Method[@name="Get1ParamAggregateNames(SQLQualifiedNameList)"]/*' />
		public override void Get1ParamAggregateNames(SQLQualifiedNameList names) {
			names.Clear();
			names.AddIdentifier("Count", false);
			names.AddIdentifier("Avg", false);
			names.AddIdentifier("Max", false);
			names.AddIdentifier("Min", false);
			names.AddIdentifier("Sum", false);
		}
		
		/// <include file='QueryBuilder.doc.xml' path='//Method[@name="GetPrefixed1ParamAggregateNames(SQLQualifiedNameList)"]/*' />
		public override void GetPrefixed1ParamAggregateNames(SQLQualifiedNameList names) {
			// The list is left empty because this dialect has no prefixed one-parameter
			// aggregates.
			names.Clear();
		}
		
		/// <include file='QueryBuilder.doc.xml' path='//Method[@name="GetComparisonOperators(IList)"]/*' />
		public override void GetComparisonOperators(IList sl) {
			// Any entries the caller already put in the list are replaced.
			sl.Clear();
			sl.Add("=");
			sl.Add("<>");
			sl.Add(">");
			sl.Add(">=");
			sl.Add("<");
			sl.Add("<=");
		}

		/// <include file='QueryBuilder.doc.xml' path='//Method[@name="GetQuoteBegin()"]/*' />
		public override string GetQuoteBegin() {
			// Identifiers are quoted in brackets, for example [Order Details].
			return "[";
		}

		/// <include file='QueryBuilder.doc.xml' path='//Method[@name="GetQuoteEnd()"]/*' />
		public override string GetQuoteEnd() {
			return "]";
		}
		/// <include file='QueryBuilder.doc.xml' path='//Method[@name="IsUniversalExpressions()"]/*' />
		public override bool IsUniversalExpressions() {
			return true;
		}


		/// <include file='QueryBuilder.doc.xml' path='//Method[@name="IsForceBinaryANSIJoins()"]/*' />
		public override bool IsForceBinaryANSIJoins() {
			return true;
		}

		/// <include file='QueryBuilder.doc.xml' path='//Method[@name="IsSupportCrossJoin()"]/*' />
		public override bool IsSupportCrossJoin() {
			return false;
		}
		/// <include file='QueryBuilder.doc.xml' path='//Method[@name="IsSupportDerivedTables()"]/*' />
		public override bool IsSupportDerivedTables() {
			// This relies on the numeric order of the enum values. The result is true for MSJET4
			// and for any version whose underlying value is not lower.
			return ServerVersion>=MSAccessServerVersion.MSJET4;
		}
		/// <include file='QueryBuilder.doc.xml' path='//Method[@name="IsSupportSchemas()"]/*' />
		public override bool IsSupportSchemas() {
			return false;
		}
		/// <include file='QueryBuilder.doc.xml' path='//Method[@name="IsSupportDatabases()"]/*' />
		public override bool IsSupportDatabases() {
			return false;
		}
		/// <include file='QueryBuilder.doc.xml' path='//Method[@name="GetEditPropsFormClass(object)"]/*' />
		public override System.Type GetEditPropsFormClass(object forObj) {
			// Checks run in order, so an object that matches more than one type gets the first
			// form that applies. Objects of other types are handled by the base class.
			if (forObj is Link)
				return typeof(LinkPropertiesForm);
			if (forObj is DataSource)
				return typeof(DataSourcePropertiesForm);
			if (forObj is UnionSubQuery)
				return typeof(QueryPropertiesAccessForm);
			return base.GetEditPropsFormClass(forObj);
		}
		/// <include file='QueryBuilder.doc.xml' path='//Method[@name="GetQueryToLoadFieldsForObject(string, string)"]/*' />
		public override string GetQueryToLoadFieldsForObject(string fieldName, string objectExpression) {
			string sfld;
			// A null or empty field name selects every column.
			if (string.IsNullOrEmpty(fieldName))
				sfld="*";
			else
				sfld=fieldName;
			// The condition 0<>0 is never true, so the query returns no rows but still reports the
			// columns. For example, a null fieldName with "[Orders]" gives "select top 1 * from
			// [Orders] a where 0<>0", where a is a table alias.
			return "select top 1 " + sfld + " from " + objectExpression + " a where 0<>0";
		}
		
		/// <include file='QueryBuilder.doc.xml' path='//Method[@name="LoadMetadataObjects(BaseSQLContext, MetadataContainer, MetadataFilter, SQLQualifiedName)"]/*' />
		public override void LoadMetadataObjects(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database) {
			base.LoadMetadataObjects(sqlContext, metadataContainer, metadataFilter, database);
		}
		/// <include file='QueryBuilder.doc.xml' path='//Method[@name="LoadMetadataRelations(BaseSQLContext, MetadataContainer, MetadataFilter, SQLQualifiedName)"]/*' />
		public override void LoadMetadataRelations(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database) {
			base.LoadMetadataRelations(sqlContext, metadataContainer, metadataFilter, database);
		}
		/// <include file='QueryBuilder.doc.xml' path='//Method[@name="IsSupportConectedServer(BaseMetadataProvider)"]/*' />
		public override SyntaxSupportsConectedServer IsSupportConectedServer(BaseMetadataProvider metadataProvider) {
			// The MS Access check comes first. The base check runs only when that check cannot
			// decide and returns Unknown.
			SyntaxSupportsConectedServer result=LoadMetadataHelpers.IsConnectedServerIsMSAccess(metadataProvider);
			if (result==SyntaxSupportsConectedServer.Unknown)
				result=base.IsSupportConectedServer(metadataProvider);
			return result;
		}
	}
	/// <include file='QueryBuilder.doc.xml' path='//Class[@name="AccessSubQuerySelectExpressionExtender"]/*' />
	public class AccessSubQuerySelectExpressionExtender : AstExtender {
		/// <include file='QueryBuilder.doc.xml' path='//Field[@name="Top"]/*' />
		public SQLSubQueryTopPart Top;
		/// <include file='QueryBuilder.doc.xml' path='//Constructor[@name="AccessSubQuerySelectExpressionExtender(BaseSQLContext)"]/*' />
		public AccessSubQuerySelectExpressionExtender(BaseSQLContext sqlContext)
			: base(sqlContext) {
		}

		protected override void GetASTFields(AstFieldList l) {
			base.GetASTFields(l);
			// The field is found by reflection using the name "Top". Renaming the field without
			// changing this string would make GetField return null.
			l.Add(this.GetType().GetField("Top"));
		}

		/// <include file='QueryBuilder.doc.xml' path='//Method[@name="BuildSQLForNode(AstNode, SQLBuilder, SQLBuilderSelectFormat)"]/*' />
		public override void BuildSQLForNode(AstNode n, SQLBuilder builder, SQLBuilderSelectFormat format) {
			// The cast throws if the node is not a SQLSubQuerySelectExpression.
			SQLSubQuerySelectExpression node=(SQLSubQuerySelectExpression)n;
			builder.WriteKeyword("Select");
			builder.AddIndent(format.IndentInPart);
			if (node.SelectMode!=null)
				node.SelectMode.BuildSQL(builder, format);
			// Top is written after the select mode with a space before it. For example, a select
			// mode of DISTINCT and a Top part produce "Select DISTINCT TOP …".
			if (Top!=null) {
				builder.Space();
				Top.BuildSQL(builder, format);
			}
			if (format.NewLineAfterPartKeywords)
				builder.NewLine();
			node.BuildSelectListItems(builder, format);
			// Closes the indent opened after the Select keyword. The FROM clause and the clauses
			// after it then start at the outer indentation level.
			builder.EndIndent();
			// The clauses are written in the order SQL requires: FROM, WHERE, GROUP BY, HAVING,
			// then ORDER BY.
			node.BuildFromClause(builder, format);
			node.BuildWhereClause(builder, format);
			node.BuildGroupByClause(builder, format);
			node.BuildHavingClause(builder, format);
			node.BuildOrderByClause(builder, format);
		}
	}
}
