/*
 * Maps the web service definition, with its address, credentials, timeout, method and compiled
 * proxy, and owns the line and child map collections.
 */
using System;
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.WebService.FluentMaps
{
	class WsServiceMap : ClassMap<WsService>
	{
		public WsServiceMap()
		{
			Id(x => x.Id);
			Map(x => x.WebServiceName);
			Map(x => x.WebServiceUrl);
			Map(x => x.IgnoreWsdlErrors);
			Map(x => x.MaxTimeOutMins);
			Map(x => x.ServiceEndpoint);
			Map(x => x.MethodName);
			Map(x => x.MethodReturnType);
			// The assembly bytes go into a varbinary(MAX) column through the BinaryBlob type, so
			// their length is not capped.
			Map(x => x.DllFile).CustomType("BinaryBlob").CustomSqlType("varbinary(MAX)");
			Map(x => x.UseCredentials);
			Map(x => x.UserName);
			Map(x => x.Password).CustomType(typeof(Engine.EncryptedString));

            // This is an optional foreign key and may be left empty.
            References(x => x.DestinationReturnType).Nullable();
			 
			HasMany(x => x.ServiceLines).Not.LazyLoad();
			HasMany(x => x.ReturnLines).Not.LazyLoad();
			// All three collections load eagerly with the service.
			HasMany(x => x.ChildMaps).Not.LazyLoad();
		 }
	}
}
