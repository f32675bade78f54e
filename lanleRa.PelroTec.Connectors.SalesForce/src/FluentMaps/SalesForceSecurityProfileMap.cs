/*
 * Stores security profiles by name with a Selected flag, keyed by the string IdString instead of a
 * generated number.
 */
namespace lanleRa.PelroTec.Connectors.SalesForce.FluentMaps
{
    public class SalesForceSecurityProfileMap : FluentNHibernate.Mapping.ClassMap<SalesForceSecurityProfile>
    {
        public SalesForceSecurityProfileMap()
        {
            // key
            this.Id(m => m.IdString);

            // Properties
            this.Map(m => m.ProfileName);
            this.Map(m => m.Selected);
        }
    }
}
