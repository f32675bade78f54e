/*
 * Maps RunningServers: identifier, server name and type, IP address and current version, each as a
 * plain column.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    public class RunningServersMap : ClassMap<RunningServers>
    {
        public RunningServersMap()
        {
            Id(x => x.Id);
            Map(x => x.ServerName);
            Map(x => x.ServerType);
            Map(x => x.IpAddress);
            Map(x => x.CurrentVersion);
        }
    }
}
