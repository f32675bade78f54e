/*
 * Maps a service line, meaning one request or header entry of a web service call, to a table, with
 * a foreign key back to its owning service and two child collections.
 */
using System;
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.WebService.FluentMaps
{
	class WsServiceLinesMap : ClassMap<WsServiceLine>
	{
		public WsServiceLinesMap()
		{
			Id(x => x.Id);
			Map(x => x.TechnicalName);
			Map(x => x.DisplayName);
			Map(x => x.Name);
			Map(x => x.TypeName);
			Map(x => x.ServiceEndpointName);
			Map(x => x.MethodName);
			Map(x => x.ParameterName);
			Map(x => x.LineNumber);
			Map(x => x.LineSequence);
			Map(x => x.ServiceLineType);
			Map(x => x.HeaderProperty);
			// Only this column is marked as allowing nulls here.
			Map(x => x.ProxyClientName).Nullable();
            References(x => x.WsService);
			// Properties and derived classes are loaded together with the line, not on first
			// access.
			HasMany(x => x.Properties).Not.LazyLoad();
			HasMany(x => x.DerivedClasses).Not.LazyLoad();			 
		 }
	}
}
