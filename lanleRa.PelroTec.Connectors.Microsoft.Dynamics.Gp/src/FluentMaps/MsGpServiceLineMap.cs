/*
 * Maps one line of a web-service destination, with its technical and display names, line type,
 * object URL, header names, node ids and sequence.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.FluentMaps
{
    class MsGpServiceLineMap : ClassMap<MsGpServiceLine>
    {
        public MsGpServiceLineMap()
        {
	        Id(x => x.Id);
            Map(x => x.TechnicalName);
            Map(x => x.DisplayName);
            Map(x => x.ServiceLineType);
            // ObjectUrl is stored as ntext, so long URLs are not cut to the default string length.
            Map(x => x.ObjectUrl).CustomType("StringClob").CustomSqlType("ntext");
            Map(x => x.HeaderNames);
            Map(x => x.NodeId);
            Map(x => x.HeaderNodeId);
            // Sequence is stored as a plain column, and this mapping does not order the
            // ServiceLines collection by it.
            Map(x => x.Sequence);
            References(x => x.MsGpServiceDestination);
        }
    }
}
