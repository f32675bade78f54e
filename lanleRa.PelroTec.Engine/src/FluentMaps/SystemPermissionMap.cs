/*
 * Maps SystemPermission: the permissions value and enabled flag as columns, plus a many-to-one
 * foreign key to its User.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    internal class SystemPermissionMap : ClassMap<SystemPermission>
    {
        private SystemPermissionMap()
        {
            Id(m => m.Id);
            Map(m => m.Permissions);
            Map(m => m.Enabled);
            References(m => m.User);
        }
    }
}
