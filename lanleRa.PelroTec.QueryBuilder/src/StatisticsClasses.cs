/*
 * Invalidatable caches of what the builder derives from its result query. ParameterList holds one
 * Parameter per parameter node of an AST, and QueryStatistics holds used objects, used columns,
 * output columns and the result AST itself. Both are marked invalid from outside; ParameterList's
 * Count and indexer and QueryStatistics.QueryStructureXML then call
 * QueryBuilder.GenerateResultQueryAST before reading. The Reload methods refill each cache and
 * mark it valid again.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Xml;

    public class ParameterList
    {
        private QueryBuilder fQueryBuilder;
        /// <summary>
        /// Starts true, so a new list reports valid and empty before any reload.
        /// </summary>
        private bool fParametersValid = true;

        public QueryBuilder QueryBuilder
        {
            get
            {
                return fQueryBuilder;
            }
        }

        public int Count
        {
            get
            {
                return GetCount();
            }
        }

        public Parameter this[int index]
        {
            get
            {
                return GetItem(index);
            }
        }

        public bool ParametersValid
        {
            get
            {
                return fParametersValid;
            }
        }

        /// <summary>
        /// Count and the indexer regenerate first when invalid; reading Items directly skips that
        /// step.
        /// </summary>
        internal readonly List<Parameter> Items = new List<Parameter>();

        private ArrayList fASTParamList = new ArrayList();

        public ParameterList(QueryBuilder queryBuilder)
        {
            fQueryBuilder = queryBuilder;
        }

        /// <summary>
        /// Items is read after GenerateResultQueryAST returns, so whatever that call leaves in
        /// Items is what gets counted.
        /// </summary>
        private int GetCount()
        {
            if (!ParametersValid)
            {
                QueryBuilder.GenerateResultQueryAST();
            }

            return Items.Count;
        }

        private Parameter GetItem(int AIndex)
        {
            if (!ParametersValid)
            {
                QueryBuilder.GenerateResultQueryAST();
            }

            return Items[AIndex];
        }

        private void AddNodeToListIfParameter(AstNodeBase ast)
        {
            if (ast != null)
            {
                if (ast is SQLExpressionParameter)
                {
                    fASTParamList.Add(ast);
                }
            }
        }

        /// <summary>
        /// Collects SQLExpressionParameter nodes in depth-first order and wraps each in a
        /// Parameter, so a parameter written twice in the query yields two entries. A null ast
        /// leaves the list empty, yet it is still marked valid.
        /// </summary>
        public void ReloadParameterListFromAST(AstNode ast)
        {
            Items.Clear();
            if (ast != null)
            {
                fASTParamList.Clear();
                ast.TraverseASTTreeDepthFirst(new AstTraverseProc(AddNodeToListIfParameter));
                for (int index = 0; index < (fASTParamList.Count); index++)
                {
                    Items.Add(new Parameter((SQLExpressionParameter)fASTParamList[index]));
                }
            }

            SetParametersValid();
        }

        /// <summary>
        /// Hook run after the flag is cleared; the base version empties Items, and an override that
        /// does not call it keeps them.
        /// </summary>
        protected virtual void SetParametersInvalidInternal()
        {
            Items.Clear();
        }

        public void SetParametersInvalid()
        {
            fParametersValid = false;
            SetParametersInvalidInternal();
        }

        public void SetParametersValid()
        {
            fParametersValid = true;
        }
    }

    /// <summary>
    /// Base for statistics objects: a validity flag that starts true, a virtual invalidation hook
    /// and a Dispose that does nothing unless overridden.
    /// </summary>
    public class StatisticsBase : IDisposable
    {
        private BaseSQLContext fSQLContext;
        private QueryBuilder fQueryBuilder;
        private bool fStatisticsValid;

        public BaseSQLContext SQLContext
        {
            get
            {
                return fSQLContext;
            }
        }

        public QueryBuilder QueryBuilder
        {
            get
            {
                return fQueryBuilder;
            }
        }

        public bool StatisticsValid
        {
            get
            {
                return fStatisticsValid;
            }
        }

        public StatisticsBase(QueryBuilder queryBuilder, BaseSQLContext ASQLContext)
        {
            fStatisticsValid = true;
            fSQLContext = ASQLContext;
            fQueryBuilder = queryBuilder;
        }

        public virtual void Dispose()
        {
        }

        protected virtual void SetStatisticsInvalidInternal()
        {
        }

        /// <summary>
        /// The flag is cleared before the virtual hook runs, so an override already sees
        /// StatisticsValid as false.
        /// </summary>
        public void SetStatisticsInvalid()
        {
            fStatisticsValid = false;
            SetStatisticsInvalidInternal();
        }

        public void SetStatisticsValid()
        {
            fStatisticsValid = true;
        }
    }

    public class QueryStatistics : StatisticsBase
    {
        private SQLSelectStatement fResultQueryAST;

        private StatisticsDatabaseObjectList fUsedDatabaseObjects;
        private StatisticsColumnList fUsedDatabaseObjectColumns;
        private StatisticsOutputColumnList fOutputColumnList;

        public StatisticsDatabaseObjectList UsedDatabaseObjects
        {
            get
            {
                return fUsedDatabaseObjects;
            }
        }

        public StatisticsColumnList UsedDatabaseObjectColumns
        {
            get
            {
                return fUsedDatabaseObjectColumns;
            }
        }

        public StatisticsOutputColumnList OutputColumns
        {
            get
            {
                return fOutputColumnList;
            }
        }

        public string QueryStructureXML
        {
            get
            {
                return GetQueryStructureXML();
            }
        }

        public QueryStatistics(QueryBuilder queryBuilder, BaseSQLContext ASQLContext)
            : base(queryBuilder, ASQLContext)
        {
            fUsedDatabaseObjects = new StatisticsDatabaseObjectList(this.QueryBuilder, SQLContext);
            fUsedDatabaseObjectColumns = new StatisticsColumnList(this.QueryBuilder, SQLContext);
            fOutputColumnList = new StatisticsOutputColumnList(this.QueryBuilder, SQLContext);
        }

        public override void Dispose()
        {
            fUsedDatabaseObjects.Dispose();
            fUsedDatabaseObjectColumns.Dispose();
            fOutputColumnList.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// Invalidation cascades to the three child lists and drops the cached AST, so
        /// QueryStructureXML has to regenerate before it can build any XML.
        /// </summary>
        protected override void SetStatisticsInvalidInternal()
        {
            fResultQueryAST = null;
            fUsedDatabaseObjects.SetStatisticsInvalid();
            fUsedDatabaseObjectColumns.SetStatisticsInvalid();
            fOutputColumnList.SetStatisticsInvalid();
        }

        /// <summary>
        /// AQuery must not be null. The AST is stored and the flag set only after all three lists
        /// have reloaded, so a throw in any of them leaves the previous AST and validity flag in
        /// place.
        /// </summary>
        public void ReloadStatistics(SQLSelectStatement AQuery)
        {
            fUsedDatabaseObjects.ReloadStatistics(AQuery, AQuery.UsedDatabaseObjects);
            fUsedDatabaseObjectColumns.ReloadStatistics(AQuery, AQuery.UsedDatabaseObjectColumns);
            fOutputColumnList.ReloadStatistics(AQuery);
            fResultQueryAST = AQuery;
            SetStatisticsValid();
        }

        /// <summary>
        /// A fresh XmlDocument is filled from the cached result AST on every call, after
        /// regenerating if the statistics are invalid; nothing from earlier calls is reused.
        /// </summary>
        private string GetQueryStructureXML()
        {
            XmlDocument doc = new XmlDocument();
            if (!StatisticsValid)
            {
                QueryBuilder.GenerateResultQueryAST();
            }

            QueryXMLCreator.CreateQueryXML(fResultQueryAST, doc);
            return doc.OuterXml;
        }
    }
}
