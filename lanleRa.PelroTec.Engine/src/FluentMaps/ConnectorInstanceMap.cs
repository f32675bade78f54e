/*
 * Maps ConnectorInstance to its table: an identifier plus name, description and the default and
 * local flags, each as a plain column.
 */
using FluentNHibernate.Automapping;
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    public class ConnectorInstanceMap : ClassMap<ConnectorInstance>
    {
       public ConnectorInstanceMap()
        {
            Id(m => m.Id);
            Map(m => m.InstanceName);
            Map(m => m.Description);
            Map(m => m.IsDefault);
            Map(m => m.IsLocal);
        }
    }
}
