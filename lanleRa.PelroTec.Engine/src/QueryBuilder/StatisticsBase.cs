/*
 * Base for the statistics classes. It holds the query builder and SQL context they were made for,
 * plus a validity flag. SetStatisticsInvalid clears the flag and then calls the
 * SetStatisticsInvalidInternal hook, where subclasses drop cached data. SetStatisticsValid only
 * sets the flag and calls no hook.
 */
using System;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// Базовый класс для различных классов статистики
    /// </summary>
    public class StatisticsBase : IDisposable
    {
        private BaseSQLContext _sqlContext;
        private QueryBuilder _queryBuilder;
        private bool _statisticsValid;

        /// <summary>
        /// SQLContext, для которого строится этот класс
        /// </summary>
        public BaseSQLContext SQLContext
        {
            get { return _sqlContext; }
        }

        /// <summary>
        /// парсер, для которого строится этот класс
        /// </summary>
        public QueryBuilder QueryBuilder
        {
            get { return _queryBuilder; }
        }

        /// <summary>
        /// статистика содержит верные значения
        /// </summary>
        public bool StatisticsValid
        {
            get { return _statisticsValid; }
        }

        /// <summary>
        /// конструктор
        /// </summary>
        /// <param name="queryBuilder">парсер</param>
        /// <param name="sqlContext">контекст</param>
        public StatisticsBase(QueryBuilder queryBuilder, BaseSQLContext sqlContext)
        {
            // A new object starts as valid, before any statistics have been loaded.
            _statisticsValid = true;
            _sqlContext = sqlContext;
            _queryBuilder = queryBuilder;
        }

        /// <summary>
        /// уничтожение
        /// </summary>
        public virtual void Dispose()
        {
        }

        /// <summary>
        /// Empty by default, so subclasses that hold no cached data need not override it.
        /// </summary>
        protected virtual void SetStatisticsInvalidInternal()
        {
        }

        /// <summary>
        /// Установить вычисление статистики как неверное
        /// </summary>
        public void SetStatisticsInvalid()
        {
            // The flag is cleared before the hook runs, so an override already sees
            // StatisticsValid as false.
            _statisticsValid = false;
            SetStatisticsInvalidInternal();
        }

        /// <summary>
        /// Установить вычисление статистики как верное
        /// </summary>
        public void SetStatisticsValid()
        {
            _statisticsValid = true;
        }

    }
}
