/*
 * Gathers and caches statistics for one query: the database objects it uses, the columns of those
 * objects, and its output columns. Each is kept in its own list that shares this object's query
 * builder and SQL context. ReloadStatistics fills all three lists from a parsed statement, stores
 * that statement and marks the statistics valid. SetStatisticsInvalid drops the stored statement
 * and invalidates the lists. QueryStructureXML serialises the stored statement to XML on each
 * read.
 */
using System.Xml;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// Класс, описывающий статистики запроса
    /// </summary>
    public class QueryStatistics : StatisticsBase
    {
        /// <summary>
        /// Set only by ReloadStatistics and set to null on invalidation; GetQueryStructureXML reads
        /// it.
        /// </summary>
        private SQLSelectStatement _resultQueryAST;
        private StatisticsDatabaseObjectList _usedDatabaseObjects;
        /// <summary>
        /// список используемых в запросе объектов
        /// </summary>
        public StatisticsDatabaseObjectList UsedDatabaseObjects
        {
            get 
            { 
                return _usedDatabaseObjects; 
            }
        }
        private StatisticsColumnList _usedDatabaseObjectColumns;
        /// <summary>
        /// список используемых в запросе полей
        /// </summary>
        public StatisticsColumnList UsedDatabaseObjectColumns
        {
            get 
            { 
                return _usedDatabaseObjectColumns; 
            }
        }
        private StatisticsOutputColumnList _outputColumnList;
        /// <summary>
        /// список выходных полей запроса
        /// </summary>
        public StatisticsOutputColumnList OutputColumns
        {
            get { return _outputColumnList; }
        }

        public string QueryStructureXML
        {
            get { return GetQueryStructureXML(); }
        }
        /// <summary>
        /// конструктор
        /// </summary>
        /// <param name="queryBuilder">построитель запросов</param>
        /// <param name="sqlContext">контекст</param>
        public QueryStatistics(QueryBuilder queryBuilder,
            BaseSQLContext sqlContext) : base(queryBuilder, sqlContext)
        {
            // All three lists are created once here and live until Dispose, so the getters always
            // return these same instances. A new object counts as valid while no statement is
            // stored yet.
            _usedDatabaseObjects = new StatisticsDatabaseObjectList(this.QueryBuilder, SQLContext);
            _usedDatabaseObjectColumns = new StatisticsColumnList(this.QueryBuilder, SQLContext);
            _outputColumnList = new StatisticsOutputColumnList(this.QueryBuilder, SQLContext);
        }

        /// <summary>
        /// уничтожение
        /// </summary>
        public override void Dispose()
        {
            _usedDatabaseObjects.Dispose();
            _usedDatabaseObjectColumns.Dispose();
            _outputColumnList.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// устанавливает атрибут Invalid у объектов
        /// </summary>
        protected override void SetStatisticsInvalidInternal()
        {
            // The stored statement is dropped along with the lists' data, so no outdated statement
            // is kept after invalidation.
            _resultQueryAST = null;
            _usedDatabaseObjects.SetStatisticsInvalid();
            _usedDatabaseObjectColumns.SetStatisticsInvalid();
            _outputColumnList.SetStatisticsInvalid();
        }

        /// <summary>
        /// перезагружает статистику
        /// </summary>
        /// <param name="query"> запрос</param>
        public void ReloadStatistics(SQLSelectStatement query)
        {
            // The lists are reloaded before the statement is stored and the flag is set, so if one
            // reload throws, the flag is not set to valid.
            _usedDatabaseObjects.ReloadStatistics(query, query.UsedDatabaseObjects);
            _usedDatabaseObjectColumns.ReloadStatistics(query, query.UsedDatabaseObjectColumns);
            _outputColumnList.ReloadStatistics(query);

            _resultQueryAST = query;
            SetStatisticsValid();
        }

        private string GetQueryStructureXML()
        {
            XmlDocument doc = new XmlDocument();
            // When the statistics are invalid, the query builder is asked to generate the result
            // statement before _resultQueryAST is used.
            if (!StatisticsValid)
            {
                QueryBuilder.GenerateResultQueryAST();
            }
            // A separate builder with no parent is set up from the server expression settings,
            // with virtual fields and objects left unexpanded. It is disposed in finally even if
            // XML creation throws.
            SQLBuilder builder = new SQLBuilderFast(null);
            try
            {
                builder.Assign(SQLContext.SQLBuilderExpressionForServer);
                builder.ExpandVirtualFields = false;
                builder.ExpandVirtualObjects = false;
                QueryXMLCreator.CreateQueryXML(_resultQueryAST, builder, doc);
            }
            finally
            {
                builder.Dispose();
            }
            return doc.OuterXml;
        }
    }
}
