/*
 * Maps one permission row as a connector, a user and an AllowUse flag, with each reference stored
 * as a foreign key.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    public class ConnectorPermissionBaseMap : ClassMap<ConnectorPermissionBase>
    {
        public ConnectorPermissionBaseMap()
        {
            Id(x => x.Id);
            References(x => x.Connector);
            References(x => x.User);
            Map(x => x.AllowUse);
        }
    }
}
