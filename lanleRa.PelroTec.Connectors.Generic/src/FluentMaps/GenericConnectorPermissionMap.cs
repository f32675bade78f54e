/*
 * Registers GenericConnectorPermission as a mapped subclass that stores no columns beyond its
 * parent's.
 */
using lanleRa.PelroTec.Engine;
using FluentNHibernate;
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Generic.FluentMaps
{
    public class GenericConnectorPermissionMap : SubclassMap<GenericConnectorPermission>
    {
        public GenericConnectorPermissionMap()
        {
        }
    }
}
