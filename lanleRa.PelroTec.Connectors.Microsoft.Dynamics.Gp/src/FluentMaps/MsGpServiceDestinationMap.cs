/*
 * Maps MsGpServiceDestination as a subclass of its base mapping, adding the setup, product and
 * category routing, action URL, create, update and delete flags, and the main node name.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.FluentMaps
{
    class MsGpServiceDestinationMap : SubclassMap<MsGpServiceDestination>
    {
        public MsGpServiceDestinationMap()
        {
            Map(x => x.SbaSetupName);
            Map(m => m.Product);
            Map(m => m.Category1);
            Map(m => m.Category2);
            Map(m => m.Category3);
            Map(m => m.Category4);
            Map(m => m.ActionUrl);
            Map(m => m.AllowCreate);
            Map(m=>m.AllowUpdate);
            Map(m => m.AllowDelete);
            Map(m => m.MainNodeName);
            
            // Both child lists load eagerly with the destination. MsGpServiceLine and
            // MsGpServiceParameter each hold a reference back to MsGpServiceDestination.
            HasMany(x => x.ServiceLines).Not.LazyLoad();
            HasMany(x => x.ServiceParameters).Not.LazyLoad();
        }
    }
}
