/*
 * Defines the SQLite dialect for the query builder: which scanner and parser classes read its SQL,
 * which aggregate names and comparison operators it offers, and which property forms edit its
 * objects. Each metadata call goes first to a SQLite helper in LoadMetadataHelpers. It falls back
 * to the base provider only when that helper returns false, null or Unknown. The constructor
 * attaches extenders so that sub-selects can carry a LIMIT and ORDER BY items a COLLATE clause.
 */
using System;
using System.ComponentModel;
using System.Collections;

using System.Drawing;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(SQLiteSyntaxProvider), "Syntax.SQLiteSyntaxProvider.bmp")]
    public class SQLiteSyntaxProvider : BaseSyntaxProvider
    {

        public SQLiteSyntaxProvider() : base()
        {
            // These pairings let a parsed sub-select hold a Limit node and an ORDER BY item hold a
            // Collate node, which the extender classes then write back into the SQL.
            RegisterExtender(typeof(SQLSubSelectStatement), typeof(SQLiteSubSelectStatementExtender));
            RegisterExtender(typeof(SQLOrderByItem), typeof(SQLOrderByItemExtender));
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

        protected override IdentCaseSensitivity GetIdentCaseSens() {return IdentCaseSensitivity.Insensitive;}

        /// <summary>
        /// Only Count takes * as its argument, as in Count(*). Clearing first makes the list hold
        /// exactly these names, whatever the caller passed in.
        /// </summary>
        public override void GetStarAggregateNames(SQLQualifiedNameList names)
        {
            names.Clear();
            names.AddIdentifier("Count");
        }

        public override void Get1ParamAggregateNames(SQLQualifiedNameList names)
        {
            names.Clear();
            names.AddIdentifier("Avg");
            names.AddIdentifier("Count");
            names.AddIdentifier("Max");
            names.AddIdentifier("Min");
            names.AddIdentifier("Sum");
        }

        /// <summary>
        /// The list is emptied, so SQLite offers no names of this kind.
        /// </summary>
        public override void GetPrefixed1ParamAggregateNames(SQLQualifiedNameList names)
        {
            names.Clear();
        }

        /// <summary>
        /// Both spellings of equality (= and ==) and both spellings of inequality (&lt;&gt; and !=)
        /// are offered.
        /// </summary>
        public override void GetComparisonOperators(IList sl)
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

        public override bool IsUniversalExpressions() {return false;}
        public override bool IsSupportBracketsInUnions() {return false;}
        public override bool IsSupportSubQueryBracketsInUnions() {return false;}
        public override bool IsSupportSchemas() {return false;}
        public override bool IsSupportDatabases() {return true;}

        /// <summary>
        /// The SQLite helper answers first, and a definite yes or no from it is final. Only Unknown
        /// defers to the base provider's check.
        /// </summary>
        public override SyntaxSupportsConectedServer IsSupportConectedServer(BaseMetadataProvider metadataProvider)
        {
            var res = LoadMetadataHelpers.IsConnectedServerIsSQLite(metadataProvider);
            if(res == SyntaxSupportsConectedServer.Unknown)
              res = base.IsSupportConectedServer(metadataProvider);
            return res;
        }

        public override void LoadMetadataObjects(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            if(!LoadMetadataHelpers.LoadMetadataObjectsSQLite(sqlContext, metadataContainer, metadataFilter, database))
                base.LoadMetadataObjects(sqlContext, metadataContainer, metadataFilter, database);
        }

        /// <summary>
        /// No relations are loaded for SQLite, and the base loader is never called.
        /// </summary>
        public override void LoadMetadataRelations(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
        }

        public override Type GetEditPropsFormClass(object forObj)
        {
            if(forObj is Link)
                return ControlFactory.GetLinkPropertiesFormType();
            else if(forObj is DataSource)
                return ControlFactory.GetDataSourcePropertiesFormType();
            else if(forObj is UnionSubQuery)
                return ControlFactory.GetQueryPropertiesSQLiteFormType();
            else
                return base.GetEditPropsFormClass(forObj);
        }

        /// <summary>
        /// Returns true for every type name, unlike the Sybase provider, which exempts character
        /// and binary types.
        /// </summary>
        public override bool IsFixedSizeType(string type)
        {
            return true;
        }

        public override void GetDatabaseList(BaseSQLContext sqlContext, SQLQualifiedNameList databaseList)
        {
            if(!LoadMetadataHelpers.GetDatabaseListSQLite(sqlContext, databaseList))
                base.GetDatabaseList(sqlContext, databaseList);
        }

        /// <summary>
        /// Falls back to the base provider only when the SQLite helper returns null.
        /// </summary>
        public override SQLQualifiedName GetDefaultDatabaseName(BaseSQLContext sqlContext)
        {
            var res = LoadMetadataHelpers.GetDefaultDatabaseNameSQLite(sqlContext);
            if(res == null)
              res = base.GetDefaultDatabaseName(sqlContext);
            return res;
        }

    }

}
