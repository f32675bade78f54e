/*
 * Maps WsTenant as a subclass of its base map, with no extra columns.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.WebService.FluentMaps
{
	class WsTenantMap : SubclassMap<WsTenant>
	{
		public WsTenantMap()
		{
		 }
	}
}
