/*
 * Supplies DB2-specific behaviour to the query builder: it registers the DB2 extenders for select,
 * subquery and FROM nodes, names the DB2 scanner and parser types, and provides DB2 lists of union
 * operators and aggregate names. Metadata calls go first to the DB2 routines in
 * LoadMetadataHelpers and fall back to the base provider when those report no result. The default
 * database name is cached in one field, which Dispose and ResetCachedDefaultDatabaseName both
 * dispose and clear.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using Microsoft.Win32;
using System.Data.Common;

namespace lanleRa.PelroTec.QueryBuilder
{
    [ToolboxItem(true), ToolboxBitmap(typeof(DB2SyntaxProvider))]
    public class DB2SyntaxProvider : BaseSyntaxProvider
    {
        #region Constructors/Destructors

        /// <summary>
        /// Each registration pairs a generic AST node type with the DB2 extender that adds to or
        /// replaces its rendering; the casts inside DB2SQLFromFunctionExtender and
        /// DB2SubQuerySelectExpressionExtender depend on these pairings.
        /// </summary>
        public DB2SyntaxProvider() : base()
        {
            RegisterExtender(typeof(SQLSubQuerySelectExpression), typeof(DB2SubQuerySelectExpressionExtender));
            RegisterExtender(typeof(SQLSelectStatement), typeof(DB2SQLSelectStatementExtender));
            RegisterExtender(typeof(SQLFromObject), typeof(DB2SQLFromObjectExtender));
            RegisterExtender(typeof(SQLFromQuery), typeof(DB2SQLFromQueryExtender));
            RegisterExtender(typeof(SQLFromFunction), typeof(DB2SQLFromFunctionExtender));
        }

        #endregion

        #region Fields

        /// <summary>
        /// Cache for GetDefaultDatabaseName; null means not yet loaded or reset. The provider
        /// disposes this object itself, so callers should not keep it past a reset or disposal.
        /// </summary>
        SQLQualifiedName fDefaultDatabaseName;

        #endregion

        #region Properties
        #endregion

        #region Methods

        /// <summary>
        /// Releases the cached name before base disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (fDefaultDatabaseName != null)
            {
                fDefaultDatabaseName.Dispose();
                fDefaultDatabaseName = null;
            }

            base.Dispose(disposing);
        }

        internal override Type GetScannerClass()
        {
            return typeof(DB2Scanner);
        }

        internal override Type GetParserClass()
        {
            return typeof(DB2Parser);
        }

        public override string GetSyntaxProviderDescription()
        {
            return "IBM DB2";
        }

        /// <summary>
        /// Keeps the base operators and appends the Except and Intersect forms, each with and
        /// without All.
        /// </summary>
        public override void GetUnionOperatorList(IList sl)
        {
            base.GetUnionOperatorList(sl);

            sl.Add("Except");
            sl.Add("Except All");
            sl.Add("Intersect");
            sl.Add("Intersect All");
        }

        public override void GetStarAggregateNames(SQLQualifiedNameList names)
        {
            // Clearing first means the list holds only the two names below, whatever the caller
            // passed in.
            names.Clear();

            names.AddIdentifier("Count", false);
            names.AddIdentifier("Count_Big", false);
        }

        public override void Get1ParamAggregateNames(SQLQualifiedNameList names)
        {
            // Leaves the list empty: this provider supplies no names in this category, while the
            // prefixed list below holds ten.
            names.Clear();
        }

        public override void GetPrefixed1ParamAggregateNames(SQLQualifiedNameList names)
        {
            names.Clear();

            names.AddIdentifier("Avg", false);
            names.AddIdentifier("Count", false);
            names.AddIdentifier("Count_Big", false);
            names.AddIdentifier("Grouping", false);
            names.AddIdentifier("Max", false);
            names.AddIdentifier("Min", false);
            names.AddIdentifier("StdDev", false);
            names.AddIdentifier("Sum", false);
            names.AddIdentifier("Var", false);
            names.AddIdentifier("Variance", false);
        }

        /// <summary>
        /// Builds a query that returns the column shape but no rows, since 0&lt;&gt;0 is never
        /// true. For a null or empty fieldName and object expression T it returns "select * from T
        /// a where 0&lt;&gt;0 fetch first row only".
        /// </summary>
        public override string GetQueryToLoadFieldsForObject(string fieldName, string objectExpression)
        {
            string s;
            if (string.IsNullOrEmpty(fieldName))
                s = "*";
            else
                s = fieldName;

            return "select " + s + " from " + objectExpression + " a where 0<>0 fetch first row only";
        }

        /// <summary>
        /// Disposes and forgets the cached name so the next GetDefaultDatabaseName call loads it
        /// again.
        /// </summary>
        internal override void ResetCachedDefaultDatabaseName()
        {
            if (fDefaultDatabaseName != null)
                fDefaultDatabaseName.Dispose();
            fDefaultDatabaseName = null;
        }

        /// <summary>
        /// Returns the cached value when present; otherwise it tries the DB2 helper and, if that
        /// yields null, the base provider. If both give null the cache stays empty, so the lookup
        /// repeats on the next call.
        /// </summary>
        public override SQLQualifiedName GetDefaultDatabaseName(BaseSQLContext sqlContext)
        {
            if (fDefaultDatabaseName != null)
                return fDefaultDatabaseName;

            fDefaultDatabaseName = LoadMetadataHelpers.GetDefaultDatabaseNameDB2(sqlContext);

            if (fDefaultDatabaseName == null)
                fDefaultDatabaseName = base.GetDefaultDatabaseName(sqlContext);

            return fDefaultDatabaseName;
        }

        public override void GetDefaultSchemaNames(BaseSQLContext sqlContext, SQLIdentifiersCollection defaultSchemaNames)
        {
            // A false return from the helper means it did not handle the request, so the base
            // provider fills defaultSchemaNames instead.
            if (!LoadMetadataHelpers.GetDefaultSchemaNamesDB2(sqlContext, defaultSchemaNames))
                base.GetDefaultSchemaNames(sqlContext, defaultSchemaNames);
        }

        public override Type GetEditPropsFormClass(object forObj)
        {
            // Link is tested before DataSource; any other object gets the base form type.
            if (forObj is Link)
                return typeof(LinkPropertiesForm);

            if (forObj is DataSource)
                return typeof(DataSourcePropertiesForm);

            return base.GetEditPropsFormClass(forObj);
        }

        public override string CreateWrapperForStoredProc(string storedProcCallExpression)
        {
            // The same TABLE( ... ) wrapper that DB2SQLFromFunctionExtender writes, so "proc(1)"
            // becomes "TABLE(proc(1))".
            return "TABLE(" + storedProcCallExpression + ")";
        }

        public override void LoadMetadataObjects(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            // The same fallback pattern as above: base loading runs only when the DB2 helper
            // returns false.
            if (!LoadMetadataHelpers.LoadMetadataObjectsDB2(sqlContext, metadataContainer, metadataFilter, database))
                base.LoadMetadataObjects(sqlContext, metadataContainer, metadataFilter, database);
        }

        public override void LoadMetadataRelations(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            if (!LoadMetadataHelpers.LoadMetadataRelationsDB2(sqlContext, metadataContainer, metadataFilter, database))
                base.LoadMetadataRelations(sqlContext, metadataContainer, metadataFilter, database);
        }

        public override SyntaxSupportsConectedServer IsSupportConectedServer(BaseMetadataProvider metadataProvider)
        {
            SyntaxSupportsConectedServer ret = LoadMetadataHelpers.IsConnectedServerIsDB2(metadataProvider);
            // Only an Unknown answer from the DB2 check defers to the base provider; any definite
            // answer is returned as it is.
            if (ret == SyntaxSupportsConectedServer.Unknown)
                ret = base.IsSupportConectedServer(metadataProvider);
            return ret;
        }
        #endregion
    }
}
