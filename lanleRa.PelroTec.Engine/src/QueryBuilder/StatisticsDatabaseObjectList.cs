/*
 * Holds a StatisticsDatabaseObject entry for every database object a query uses. ReloadStatistics
 * appends one entry per used object, taking names from metadata when it is known and otherwise
 * splitting the qualified name written in the query, and copies each object's aliases. Entries are
 * removed only by invalidation or Dispose, so a reload that does not follow an invalidation keeps
 * the entries from an earlier load. Count and the indexer regenerate the result statement first
 * when the statistics are invalid.
 */
using System.Collections;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// список, содержащий описатели объектов.
    /// </summary>
    public class StatisticsDatabaseObjectList : StatisticsBase
    {
        /// <summary>
        /// количество объектов
        /// </summary>
        public int Count
        {
            get { return GetCount(); }
        }
        /// <summary>
        /// элемент с указанным индексом
        /// </summary>
        public StatisticsDatabaseObject this[int index]
        {
            get { return GetItem(index); }
        }

        /// <summary>
        /// список объектов
        /// </summary>
        private ArrayList fDatabaseObjects = new ArrayList();

        /// <summary>
        /// конструктор
        /// </summary>
        public StatisticsDatabaseObjectList(QueryBuilder queryBuilder, BaseSQLContext sqlContext)
            : base(queryBuilder, sqlContext)
        {
        }

        /// <summary>
        /// уничтожение
        /// </summary>
        public override void Dispose()
        {
            foreach (StatisticsDatabaseObject c in fDatabaseObjects)
            {
                c.Dispose();
            }
            base.Dispose();
        }

        /// <summary>
        /// возвращает количество объектов
        /// </summary>
        /// <returns>количество</returns>
        private int GetCount()
        {
            if (!StatisticsValid)
            {
                QueryBuilder.GenerateResultQueryAST();
            }
            return fDatabaseObjects.Count;
        }

        /// <summary>
        /// элемент с указанным индексом
        /// </summary>
        /// <param name="index">индекс</param>
        /// <returns>элемент</returns>
        private StatisticsDatabaseObject GetItem(int index)
        {
            if (!StatisticsValid)
            {
                this.QueryBuilder.GenerateResultQueryAST();
            }
            return (StatisticsDatabaseObject)fDatabaseObjects[index];
        }

        /// <summary>
        /// перезагрузить статистику
        /// </summary>
        /// <param name="query">запрос</param>
        /// <param name="usedDatabaseObjects">список объектов</param>
        internal void ReloadStatistics(SQLSelectStatement query, StatsObjects usedDatabaseObjects)
        {
            StatsObject statObject;
            AstTokenIdentifier schema, name;
            SQLQualifiedName database, qual;
            StatisticsDatabaseObject stat;
            for (int i = 0; i < usedDatabaseObjects.Count; i++)
            {
                statObject = usedDatabaseObjects[i];
                // With metadata, every name, including the full name, comes from the metadata
                // object.
                if (statObject.MetadataObject != null)
                {
                    stat = new StatisticsDatabaseObject(this.QueryBuilder, SQLContext, statObject.MetadataObject,
                        statObject.MetadataObject.Schema, statObject.MetadataObject.Name,
                        statObject.MetadataObject.Database, statObject.MetadataObject.FullName);
                    fDatabaseObjects.Add(stat);
                }
                else
                {
                    database = new SQLQualifiedName(SQLContext);
                    // The query's name is cloned twice. qual keeps all parts as the full name,
                    // while database loses parts as names are extracted below.
                    qual = statObject.Name.Clone(SQLContext);
                    database.Assign(qual);
                    // Only a name whose first part is an AstTokenIdentifier gets an entry.
                    // Otherwise stat is null, and the object and its aliases are skipped.
                    if (database.Count > 0 && database[0] is AstTokenIdentifier)
                    {
                        name = (AstTokenIdentifier)database.ExtractName();
                        // The schema is taken only when parts remain and the syntax provider
                        // supports schemas. Otherwise an empty schema is used and any remaining
                        // parts stay in the database part.
                        if (database.Count > 0 && SQLContext.SyntaxProvider.IsSupportSchemas())
                        {
                            schema = (AstTokenIdentifier)database.ExtractName();
                        }
                        else
                        {
                            schema = new AstTokenIdentifier(SQLContext);
                        }
                        stat = new StatisticsDatabaseObject(this.QueryBuilder, SQLContext,
                            null, schema, name, database, qual);
                        fDatabaseObjects.Add(stat);
                        name.Dispose();
                        schema.Dispose();
                    }
                    else
                    {
                        stat = null;
                    }
                    database.Dispose();
                    qual.Dispose();
                }
                if (stat != null)
                {
                    // Aliases are copied only for objects that received an entry.
                    stat.Aliases.Assign(statObject.Aliases);
                }
            }
            SetStatisticsValid();
        }

        /// <summary>
        /// установка невалидной статистики
        /// </summary>
        protected override void SetStatisticsInvalidInternal()
        {
            // Clearing the entries here lets the next ReloadStatistics start from an empty list.
            base.SetStatisticsInvalidInternal();
            foreach (StatisticsDatabaseObject c in fDatabaseObjects)
            {
                c.Dispose();
            }
            fDatabaseObjects.Clear();
        }
    }
}
