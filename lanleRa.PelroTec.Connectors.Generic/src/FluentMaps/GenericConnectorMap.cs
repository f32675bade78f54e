/*
 * Stores the generic connector's web service settings. The URL and domain are plain columns, while
 * the username and password pass through the EncryptedString custom type.
 */
using lanleRa.PelroTec.Connectors.Generic;
using lanleRa.PelroTec.Engine;
using FluentNHibernate;
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Generic.FluentMaps
{
    internal class GenericConnectorMap : SubclassMap<GenericConnector>
    {
        public GenericConnectorMap()
        {
            Map(x => x.WebServiceUrl);
            Map(x => x.WebServiceDomain);
            Map(x => x.WebServiceUsername).CustomType(typeof(EncryptedString));
            Map(x => x.WebServicePassword).CustomType(typeof(EncryptedString));
        }
    }
}
