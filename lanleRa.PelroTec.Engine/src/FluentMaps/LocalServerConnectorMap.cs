/*
 * Maps LocalServerConnector: identifier, name, type, enabled flag and image URL as columns, plus a
 * many-to-one foreign key to its LocalServer.
 */
using FluentNHibernate.Automapping;
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    public class LocalServerConnectorMap : ClassMap<LocalServerConnector>
    {
        public LocalServerConnectorMap()
        {
            Id(m => m.Id);
            Map(m => m.ConnectorName);
            Map(m => m.ConnectorType);
            Map(m => m.IsEnabled);
            Map(m => m.ImageUrl);
            References(m => m.LocalServer);
        }
    }
}
