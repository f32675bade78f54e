/*
 * Registers WebServiceConnectorPermission with FluentNHibernate as a subclass mapping whose
 * constructor maps no further properties.
 */
using FluentNHibernate.Mapping;
using lanleRa.PelroTec.Connectors.WebService;

namespace lanleRa.PelroTec.Connectors.Generic.FluentMaps
{
	public class WebServiceConnectorPermissionMap : SubclassMap<WebServiceConnectorPermission>
	{
		public WebServiceConnectorPermissionMap()
		{
		}
	}
}
