/*
 * Written for the build: maps the base of all data sources (their subclass maps, such as
 * BulkDataSourceBaseMap, add to it) with its query text and connector instance name.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    class DataSourceBaseMap : ClassMap<DataSourceBase>
    {
        public DataSourceBaseMap()
        {
            Id(m => m.Id);
            Map(m => m.QueryText).CustomType("StringClob").CustomSqlType("ntext");
            Map(m => m.InstanceName);
        }
    }
}
