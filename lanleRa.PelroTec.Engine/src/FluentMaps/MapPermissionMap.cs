/*
 * Persists one access grant on a map as a row with a foreign key to the user it is for.
 */
using lanleRa.PelroTec;
using FluentNHibernate.Mapping;

using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    public class MapPermissionMap : ClassMap<MapPermission>
    {
        public MapPermissionMap()
        {
            base.Id(x => x.Id);
            base.Map(x => x.Map);
            base.Map(x => x.Access);

            base.References(x => x.User);
        }
    }
}
