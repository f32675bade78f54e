/*
 * Registers RestConnectorPermission as a mapped subclass with no columns beyond those its base
 * mapping defines.
 */
using FluentNHibernate.Mapping;
using lanleRa.PelroTec.Common;

namespace lanleRa.PelroTec.Connectors.REST.FluentMaps
{
    class RestConnectorPermissionMap : SubclassMap<RestConnectorPermission>
    {
        public RestConnectorPermissionMap()
        {
        }
    }
}
