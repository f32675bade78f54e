/*
 * Maps a tenant record with its server, technical and display names, its Selected and IsUserAdded
 * flags, and a foreign key to a map.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    class TenantBaseMap : ClassMap<TenantBase>
    {
        public TenantBaseMap()
        {
            Id(m => m.Id);
            Map(x => x.Selected);
            Map(m => m.ServerName);
            Map(m => m.TechnicalName);
            Map(m => m.Name);
            Map(x => x.IsUserAdded);
            References(m => m.Map);
        }
    }
}
