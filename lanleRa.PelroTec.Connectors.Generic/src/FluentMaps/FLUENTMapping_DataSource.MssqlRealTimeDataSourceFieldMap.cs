/*
 * Stores each real-time source field as its own row, holding FieldName and a reference to its
 * owning MssqlRealTimeDataSource.
 */
using FluentNHibernate;
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Generic.FluentMaps
{
    public class MssqlRealTimeDataSourceFieldMap : ClassMap<MssqlRealTimeDataSourceField>
    {
        public MssqlRealTimeDataSourceFieldMap()
        {
            Id(m => m.Id);
            Map(m => m.FieldName);
            References(m => m.MssqlRealTimeDataSource);
        }
    }
}
