/*
 * Stores entity name and label pairs keyed by the entity name, so each name is stored only once.
 */
namespace lanleRa.PelroTec.Connectors.SalesForce.FluentMaps
{
    class SalesForceEntityDuplicateMap: FluentNHibernate.Mapping.ClassMap<SalesForceEntityDuplicate>
    {
        public SalesForceEntityDuplicateMap()
        {
            // Key
            this.Id(m => m.EntityName);

            // Properties
            this.Map(m => m.EntityLabel);
        }
    }
}
