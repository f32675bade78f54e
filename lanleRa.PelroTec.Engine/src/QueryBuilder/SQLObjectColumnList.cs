/*
 * Typed view of SQLQualifiedNameList for SQLObjectColumn items. The indexer, Extract and the
 * overloads only cast or forward, so disposal on Remove and Clear comes from the base list.
 * FindByNameAndDatasource adds a lookup that also weighs the bound FROM source.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class SQLObjectColumnList : SQLQualifiedNameList
    {
        new public SQLObjectColumn this[int index]
        {
            get { return GetItem(index); }
            set { SetItem(index, value); }
        }

        public SQLObjectColumnList(BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

        private SQLObjectColumn GetItem(int index)
        {
            return (SQLObjectColumn) base[index];
        }

        private void SetItem(int index, SQLObjectColumn value)
        {
            base[index] = value;
        }

        new public void Assign(SQLObjectColumnList source)
        {
            base.Assign(source);
        }

        public int Add(SQLObjectColumn obj)
        {
            return base.Add(obj);
        }

        new public SQLObjectColumn Extract(SQLObjectColumn item)
        {
            return (SQLObjectColumn) base.Extract(item);
        }

        public int Remove(SQLObjectColumn obj)
        {
            return base.Remove(obj);
        }

        public void Insert(int index, SQLObjectColumn obj)
        {
            base.Insert(index, obj);
        }

        /// <summary>
        /// Returns null for source kinds other than an object or a function, so such sources never
        /// match partially.
        /// </summary>
        private SQLQualifiedName GetDatasourceName(SQLFromSource datasource)
        {
            if (datasource is SQLFromObject)
                return ((SQLFromObject) datasource).FromObj;
            if (datasource is SQLFromFunction)
                return ((SQLFromFunction) datasource).Name;
            return null;
        }

        /// <summary>
        /// Returns the first index whose item matches in either of two ways. The first is the same
        /// source instance, where both null counts, together with equal names. The second is equal
        /// names with both columns bound and their object or function names equal. The scan stops
        /// at the first hit: with items [a bound to o1, b bound to o2], where o1 and o2 name the
        /// same table, searching for a column bound to o2 returns 0, not 1. Returns -1 when nothing
        /// matches.
        /// </summary>
        public int FindByNameAndDatasource(SQLObjectColumn obj)
        {
            var result = -1;
            for (var i = 0; i < Count; i++)
            {
                var col = this[i];
                if (col.Datasource == obj.Datasource && SQLContext.IsQualifiedNamesEqual(col, obj))
                {
                    result = i;
                    break;
                }
                // Partially suitable - datasource has another prefix
                if (SQLContext.IsQualifiedNamesEqual(col, obj)
                    && col.Datasource != null && obj.Datasource != null)
                {
                    var t1 = GetDatasourceName(col.Datasource);
                    var t2 = GetDatasourceName(obj.Datasource);

                    if (t1 != null && t2 != null && SQLContext.IsQualifiedNamesEqual(t1, t2))
                    {
                        result = i;
                        break;
                    }
                }
            }

            return result;
        }
    }
}
