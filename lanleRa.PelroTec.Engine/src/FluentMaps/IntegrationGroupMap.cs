/*
 * Maps IntegrationGroup: an identifier and the group name.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
	public class IntegrationGroupMap : ClassMap<IntegrationGroup>
	{
		public IntegrationGroupMap()
		{
			Id(m => m.Id);
			Map(m => m.IntegrationGroupName);
		}
	}
}
