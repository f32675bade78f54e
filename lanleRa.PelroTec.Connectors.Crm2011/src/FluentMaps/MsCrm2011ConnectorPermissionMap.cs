/*
 * Maps the three permission flags. This property is AllowMetadataUpdates, plural, while the
 * connector map uses AllowMetadataUpdate.
 */
using lanleRa.PelroTec.Engine;
using FluentNHibernate.Mapping;


namespace lanleRa.PelroTec.Connectors.Crm2011.FluentMaps
{
    public class MsCrm2011ConnectorPermissionMap : SubclassMap<MsCrm2011ConnectorPermission>
    {
        public MsCrm2011ConnectorPermissionMap()
        {
            Map(m => m.AllowDefaultOverride);
            Map(m => m.AllowAdvanced);
            Map(m => m.AllowMetadataUpdates);
        }
    }
}
