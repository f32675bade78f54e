/*
 * Maps MsGpExtenderObject to its own table with an Id key, its extender identity and display name,
 * its company selection and node columns, and a many-to-one link to its destination.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.FluentMaps
{
    public class MsGpExtenderObjectMap : ClassMap<MsGpExtenderObject>
    {
        public MsGpExtenderObjectMap()
        {
            Id(m => m.Id);
            Map(m => m.ExtenderType);
            Map(m => m.ExtenderId);
            Map(m => m.ExtenderDisplayName);
            Map(m => m.AllCompanies);
            Map(m => m.SelectedCompanies);
            Map(m => m.NodeId);
            Map(m => m.Identifier);
            // References creates a many-to-one foreign key, named MsGpDestinationBase_id by
            // default.
            References(b => b.MsGpDestinationBase);
        }
    }
}
