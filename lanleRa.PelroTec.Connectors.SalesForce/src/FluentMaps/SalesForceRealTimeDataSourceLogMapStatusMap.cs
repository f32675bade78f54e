/*
 * Stores one map's outcome for a real-time log entry: the map's Id, a success flag and any run
 * error as ntext. A many-to-one link ties it to its log entry, opposite that entry's Maps
 * collection.
 */
namespace lanleRa.PelroTec.Connectors.SalesForce.FluentMaps
{
    public class SalesForceRealTimeDataSourceLogMapStatusMap : FluentNHibernate.Mapping.ClassMap<SalesForceRealTimeDataSourceLogMapStatus>
    {
        public SalesForceRealTimeDataSourceLogMapStatusMap()
        {
            // Primary key
            this.Id(m => m.Id);

            // Properties
            this.Map(m => m.MapId);
            this.Map(m => m.WasSuccessful);
            this.Map(m => m.RunError).CustomType("StringClob").CustomSqlType("ntext");

            // Many to one relations
            this.References(m => m.SalesForceRealTimeDataSourceLog);
        }
    }
}
