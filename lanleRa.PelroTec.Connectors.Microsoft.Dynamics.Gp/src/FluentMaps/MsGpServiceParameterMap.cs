/*
 * Maps a web-service destination parameter with its name, technical name, type and method, linked
 * to its MsGpServiceDestination.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.FluentMaps
{
	class MsGpServiceParameterMap : ClassMap<MsGpServiceParameter>
	{
		public MsGpServiceParameterMap()
		{
			Id(x => x.Id);
			Map(x => x.Name);
			Map(x => x.TechnicalName);
			// ParameterType is stored as ntext, so it can hold long text.
			Map(x => x.ParameterType).CustomType("StringClob").CustomSqlType("ntext");
			Map(x => x.Method);
			References(x => x.MsGpServiceDestination);
		}
	}
}
