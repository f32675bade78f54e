/*
 * Holds a StatisticsColumn entry for every database column a query uses. ReloadStatistics first
 * walks all select lists of the statement, including nested query groups, to find which used
 * columns appear in an output item. It then disposes the old entries and builds new ones, marking
 * each as selected or not. Count and the indexer ask the query builder to regenerate the result
 * statement when the statistics are invalid, and only then read the list.
 */
using System;
using System.Collections;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// список, содержащий описатели полей.
    /// </summary>
    public class StatisticsColumnList : StatisticsBase
    {
        /// <summary>
        /// Owns its StatisticsColumn entries, which are disposed on reload and in Dispose.
        /// </summary>
        private ArrayList _databaseObjectColumns;

        /// <summary>
        /// количество
        /// </summary>
        public int Count
        {
            get { return GetCount(); }
        }

        /// <summary>
        /// элемент с индексом
        /// </summary>
        /// <param name="index">индекс</param>
        /// <returns>элемент</returns>
        public StatisticsColumn this[int index]
        {
            get { return GetItem(index); }
        }

        /// <summary>
        /// конструктор
        /// </summary>
        /// <param name="queryBuilder">парсер</param>
        /// <param name="sqlContext">контекст, для которого построен список полей</param>
        public StatisticsColumnList(QueryBuilder queryBuilder, BaseSQLContext sqlContext) : base(queryBuilder, sqlContext)
        {
            _databaseObjectColumns = new ArrayList();
        }

        /// <summary>
        /// Уничтожение класса
        /// </summary>
        public override void Dispose()
        {
            foreach(StatisticsColumn column in _databaseObjectColumns)
            {
                column.Dispose();
            }
            base.Dispose();
        }

        /// <summary>
        /// возвращает количество элементов
        /// </summary>
        /// <returns>количество</returns>
        private int GetCount()
        {
            if (!StatisticsValid)
            {
                QueryBuilder.GenerateResultQueryAST();
            }
            return _databaseObjectColumns.Count;
        }

        /// <summary>
        /// возвращает элемент с индексром index
        /// </summary>
        /// <param name="index">индекс</param>
        /// <returns>элемент</returns>
        private StatisticsColumn GetItem(int index)
        {
            if (!StatisticsValid)
            {
                this.QueryBuilder.GenerateResultQueryAST();
            }
            // An index outside 0..Count-1 makes ArrayList throw ArgumentOutOfRangeException.
            return ((StatisticsColumn)_databaseObjectColumns[index]);
        }

        /// <summary>
        /// вычисляет список выбранных полей из запроса query
        /// </summary>
        /// <param name="where">список полей, в котором необходимо найти описатели для полей в запросе query</param>
        /// <param name="selected">список выбранных полей</param>
        /// <param name="query">запрос</param>
        private void CalcSelectedColumnsFromQuery(StatsColumns where, ArrayList selected, SQLSubQuerySelectExpression query)
        {
            StatsColumn column;
            SQLSelectItem item;
            
            // A query with no select list adds nothing to the selected set.
            if(query.SelectItems != null)
            for (int i = 0; i < query.SelectItems.Count; i++)
            {
                item = query.SelectItems[i];
                for (int j = 0; j < item.UsedDatabaseObjectColumns.Count; j++)
                {
                    column = item.UsedDatabaseObjectColumns[j];
                    // Each column used in a select item is looked up in the where list by metadata
                    // object, object name, metadata field and name. A column not found there is
                    // not counted as selected.
                    StatsColumn c = where.FindColumn(column.MetadataObject, column.ObjectName, column.MetadataField, column.Name);                    
                    // The IndexOf check keeps each found column once, even when several select
                    // items use it.
                    if (c != null && selected.IndexOf(c) == -1)
                    {
                        selected.Add(c);
                    }
                }
            }
        }

        /// <summary>
        /// вычисляет список выбранных полей из группы запросов queryGroup
        /// </summary>
        /// <param name="where">список полей, в котором необходимо найти описатели для полей в запросе query</param>
        /// <param name="selected">список выбранных полей</param>
        /// <param name="queryGroup">группа запросов</param>
        private void CalcSelectedColumnsFromGroup(StatsColumns where, ArrayList selected, SQLSubQueryExpressions queryGroup)
        {
            SQLSubQueryExpression query;
            for (int i = 0; i < queryGroup.Count; i++)
            {
                query = queryGroup[i];
                // A group member is either a single SELECT or a nested group, and nested groups
                // are walked recursively. Any other kind would fail the cast with
                // InvalidCastException.
                if (query is SQLSubQuerySelectExpression)
                {
                    CalcSelectedColumnsFromQuery(where, selected, (SQLSubQuerySelectExpression)query);
                }
                else
                {
                    CalcSelectedColumnsFromGroup(where, selected, (SQLSubQueryExpressions)query);
                }
            }
        }

        /// <summary>
        /// перезагружает статистику
        /// </summary>
        /// <param name="query">запрос</param>
        /// <param name="usedDatabaseObjectColumns">список полей, в котором необходимо найти описатели для полей в запросе query</param>
        internal void ReloadStatistics(SQLSelectStatement query, StatsColumns usedDatabaseObjectColumns)
        {
            ArrayList selectedColumns = new ArrayList();
            // The statement itself is passed as the top-level group, so every SELECT in it is
            // visited, however deeply it is grouped.
            CalcSelectedColumnsFromGroup(usedDatabaseObjectColumns, selectedColumns, query);
            
            // Old entries are disposed only after the selected set is computed; that set holds
            // StatsColumn objects, not these entries.
            foreach(StatisticsColumn c in _databaseObjectColumns)
            {
                c.Dispose();
            }
            _databaseObjectColumns.Clear();
            
            StatsColumn column;
            bool selected;
            AstTokenIdentifier schema;
            AstTokenIdentifier objectName;
            SQLQualifiedName database;
            StatisticsColumn statColumn;

            for (int i = 0; i < usedDatabaseObjectColumns.Count; i++)
            {
                column = usedDatabaseObjectColumns[i];
                selected = (selectedColumns.IndexOf(column) != -1);
                // With a known metadata object the names come from the metadata. The column name
                // comes from the field metadata when there is one, otherwise from the name written
                // in the query. usedInQueryText is passed as false in every branch of this method.
                if (column.MetadataObject != null)
                {
                    if (column.MetadataField != null)
                    {
                        statColumn = new StatisticsColumn(this.QueryBuilder, SQLContext,
                            column.MetadataField, column.MetadataField.Name,
                            column.MetadataObject, column.MetadataObject.Schema,
                            column.MetadataObject.Name, column.MetadataObject.Database,
                            selected, false);
                    }
                    else
                    {
                        statColumn = new StatisticsColumn(this.QueryBuilder, SQLContext,
                            null, column.Name,
                            column.MetadataObject, column.MetadataObject.Schema,
                            column.MetadataObject.Name, column.MetadataObject.Database,
                            selected, false);
                    }
                    _databaseObjectColumns.Add(statColumn);
                }
                else
                {
                    // Without metadata, the object's qualified name from the query is split. One
                    // name is extracted as the object name; then, if parts remain and the syntax
                    // provider supports schemas, one more is extracted as the schema. What is left
                    // stays as the database part.
                    database = column.ObjectName.Clone(SQLContext);
                    // A column whose object name has no parts gets no entry, so Count can be lower
                    // than usedDatabaseObjectColumns.Count.
                    if (database.Count > 0)
                    {
                        objectName = (AstTokenIdentifier)database.ExtractName();
                        if (database.Count > 0 && SQLContext.SyntaxProvider.IsSupportSchemas())
                        {
                            schema = (AstTokenIdentifier)database.ExtractName();
                        }
                        else
                        {
                            // Without schema support, or with no part left, an empty schema is
                            // used, and StatisticsColumn leaves it out of the full name.
                            schema = new AstTokenIdentifier(SQLContext);
                        }
                        statColumn = new StatisticsColumn(this.QueryBuilder, SQLContext,
                            null, column.Name, null, schema, objectName, database, selected, false);
                        _databaseObjectColumns.Add(statColumn);
                        objectName.Dispose();
                        schema.Dispose();
                    }
                    database.Dispose();
                }
            }
            SetStatisticsValid();
        }
    }
}
