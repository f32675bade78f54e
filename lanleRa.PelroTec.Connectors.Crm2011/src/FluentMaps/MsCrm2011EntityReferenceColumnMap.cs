/*
 * Maps an entity reference column's entity name and reference value.
 */
using lanleRa.PelroTec.Engine;
using FluentNHibernate.Mapping;


namespace lanleRa.PelroTec.Connectors.Crm2011.FluentMaps
{
    public class MsCrm2011EntityReferenceColumnMap : SubclassMap<MsCrm2011EntityReferenceColumn>
    {
        public MsCrm2011EntityReferenceColumnMap()
        {
            Map(m => m.EntityName);
            Map(m => m.Reference);
        }
    }
}
