/*
 * Maps a connector by Id alone, which must be assigned before saving because NHibernate generates
 * none.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    class ConnectorMap : ClassMap<Connector>
    {
        public ConnectorMap()
        {
            Id(x => x.Id)
                .GeneratedBy.Assigned();
        }
    }
}
