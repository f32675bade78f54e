/*
 * Maps the rolling column's document id, document type, series type and default company as a
 * subclass of its base mapping.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.FluentMaps
{
    class MsGpRollingColumnMap : SubclassMap<MsGpRollingColumn>
    {
        public MsGpRollingColumnMap()
        {
            Map(m => m.DocumentId);
            Map(m => m.DocumentType);
            Map(m => m.SeriesType);
            Map(m => m.DefaultCompany);
        }
    }
}
