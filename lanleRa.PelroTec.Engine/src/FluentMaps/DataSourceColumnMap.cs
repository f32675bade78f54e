/*
 * Adds a Type column and a map reference for the data-source kind of column.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    class DataSourceColumnMap : SubclassMap<DataSourceColumn>
    {
        public DataSourceColumnMap()
        {
            References(m => m.Map);
            Map(m => m.Type);
        }
    }
}
