/*
 * Describes the SQLite dialect to the query builder: which scanner and parser to use, how
 * identifiers are cased, which aggregates and comparison operators exist, and which features are
 * unsupported. The constructor registers the SQLite extenders, so sub-selects can carry a LIMIT
 * and order-by items a COLLATE clause. Connected-server detection and metadata loading try
 * SQLite-specific helpers first. They fall back to the base provider only when the helper gives no
 * answer.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;

namespace lanleRa.PelroTec.QueryBuilder
{
	[ToolboxBitmap(typeof(SQLiteSyntaxProvider))]
	[ToolboxItem(true)]
	public class SQLiteSyntaxProvider : BaseSyntaxProvider
	{
		public SQLiteSyntaxProvider() : base()
		{
			this.RegisterExtender(typeof(SQLSubSelectStatement), typeof(SQLiteSubSelectStatementExtender));
			this.RegisterExtender(typeof(SQLOrderByItem), typeof(SQLOrderByItemExtender));
		}
		
		internal override Type GetScannerClass()
		{
			return typeof(SQLiteScanner);
		}
		
		internal override Type GetParserClass()
		{
			return typeof(SQLiteParser);
		}
		
		public override string GetSyntaxProviderDescription()
		{
			return "SQLite";
		}
		
		protected override IdentCaseSensitivity GetIdentCaseSens()
		{
			return IdentCaseSensitivity.Insensitive;
		}
		
		/// <summary>
		/// Count is the only aggregate accepted with a star argument.
		/// </summary>
		public override void GetStarAggregateNames(SQLQualifiedNameList names)
		{
			names.Clear();
			names.AddIdentifier("Count", false);
		}
		
		/// <summary>
		/// The list is cleared first, so only these five names remain, whatever the caller passed
		/// in.
		/// </summary>
		public override void Get1ParamAggregateNames(SQLQualifiedNameList names)
		{
			names.Clear();
			names.AddIdentifier("Avg", false);
			names.AddIdentifier("Count", false);
			names.AddIdentifier("Max", false);
			names.AddIdentifier("Min", false);
			names.AddIdentifier("Sum", false);
		}
		
		public override void GetPrefixed1ParamAggregateNames(SQLQualifiedNameList names)
		{
			names.Clear();
		}
		
		/// <summary>
		/// Both equality spellings and both inequality spellings are listed, so == and != are
		/// offered alongside = and &lt;&gt;.
		/// </summary>
		public override void GetComparisonOperators(System.Collections.IList sl)
		{
			sl.Clear();
			sl.Add("=");
			sl.Add("==");
			sl.Add("<>");
			sl.Add("!=");
			sl.Add(">");
			sl.Add(">=");
			sl.Add("<");
			sl.Add("<=");
		}
		
		public override bool IsUniversalExpressions()
		{
			return false;
		}
		
		public override bool IsSupportBracketsInUnions()
		{
			return false;
		}
		
		public override bool IsSupportSubQueryBracketsInUnions()
		{
			return false;
		}
		
		/// <summary>
		/// Schemas and databases are both reported as unsupported, so object names are not
		/// qualified by either.
		/// </summary>
		public override bool IsSupportSchemas()
		{
			return false;
		}
		
		public override bool IsSupportDatabases()
		{
			return false;
		}
		
		/// <summary>
		/// The helper's verdict wins unless it returns Unknown, in which case the base decides.
		/// </summary>
		public override SyntaxSupportsConectedServer IsSupportConectedServer(BaseMetadataProvider metadataProvider)
		{
			SyntaxSupportsConectedServer Result = LoadMetadataHelpers.IsConnectedServerIsSQLite(metadataProvider);
			if (Result == SyntaxSupportsConectedServer.Unknown)
			{
				Result = base.IsSupportConectedServer(metadataProvider);
			}
			return Result;
		}
		
		/// <summary>
		/// The base loader runs only when the SQLite helper reports false.
		/// </summary>
		public override void LoadMetadataObjects(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
		{
			if (!LoadMetadataHelpers.LoadMetadataObjectsSQLite(sqlContext, metadataContainer, metadataFilter, database))
			{
				base.LoadMetadataObjects(sqlContext, metadataContainer, metadataFilter, database);
			}
		}
		
		/// <summary>
		/// Link and DataSource objects get dedicated property forms and are checked in that order;
		/// any other object goes to the base.
		/// </summary>
		public override Type GetEditPropsFormClass(object forObj)
		{
			if (forObj is Link)
			{
				return typeof(LinkPropertiesForm);
			}
			if (forObj is DataSource)
			{
				return typeof(DataSourcePropertiesForm);
			}
			return base.GetEditPropsFormClass(forObj);
		}
		
	}
}
