/*
 * Maps a named, typed parameter value of a web-service data source, linked many-to-one to the
 * MsGpServiceDataSource whose Parameters collection holds it.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.FluentMaps
{
	public class MsGpServiceDataSourceParameterMap : ClassMap<MsGpServiceDataSourceParameter>
	{
		public MsGpServiceDataSourceParameterMap()
		{
			Id(x => x.Id);
			Map(x => x.ParameterName);
			Map(x => x.ParameterType);
			Map(x => x.ParameterValue);
			References(x => x.MsGpServiceDataSource);
		}
	}
}
