/*
 * Stores change-tracked entity names keyed by their API name, so each API name is stored once.
 */
namespace lanleRa.PelroTec.Connectors.SalesForce.FluentMaps
{
    class SalesForceChangeEntityMap : FluentNHibernate.Mapping.ClassMap<SalesForceChangeEntity>
    {
        public SalesForceChangeEntityMap()
        {
            // Key
            this.Id(m => m.EntityAPIName);

            // Properties
            this.Map(m => m.EntityName);
        }

    }
}
