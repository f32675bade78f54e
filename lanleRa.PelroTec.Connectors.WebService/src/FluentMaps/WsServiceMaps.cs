/*
 * Maps web-service connector settings, web-service destinations and the property tree of a service
 * line with FluentNHibernate. Connector and destination credentials pass through the
 * EncryptedString type. WsProperty rows form a tree through NodeId and ParentNodeId and eagerly
 * load child rows for derived class names and list items, which cascade saves and updates to their
 * parent.
 */
using lanleRa.PelroTec.Connectors.WebService;
using lanleRa.PelroTec.Engine;
using System.Linq;
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.WebService.FluentMaps
{
    class WsServiceLineDerivedClassMap : ClassMap<WsServiceLineDerivedClass>
    {
        public WsServiceLineDerivedClassMap()
        {
            Id(x => x.Id);
            Map(x => x.BaseClassName);
            // Cascade.SaveUpdate on a many-to-one: saving this row also saves the
            // referenced WsServiceLine, which other rows may share.
            References(x => x.WsServiceLine).Cascade.SaveUpdate();
        }
    }

    public class WebServiceConnectorMap : SubclassMap<WebServiceConnector>
    {
        public WebServiceConnectorMap()
        {
            Map(x => x.UseCredentials);
            Map(x => x.DomainName).CustomType(typeof(EncryptedString));
            Map(x => x.UserName).CustomType(typeof(EncryptedString));
            Map(x => x.Password).CustomType(typeof(EncryptedString));
            // Only a path is stored here, whereas the setup map stores DllFile as bytes.
            Map(x => x.DllFilePath);
        }
    }

    class WsDestinationBaseMap : SubclassMap<WsDestinationBase>
    {
        public WsDestinationBaseMap()
        {
            Map(x => x.WsServiceName);
            Map(x => x.UseCredentials);
            Map(x => x.Domain).CustomType(typeof(EncryptedString));
            Map(x => x.UserName).CustomType(typeof(EncryptedString));
            Map(x => x.Password).CustomType(typeof(EncryptedString));
            Map(x => x.IsNav);
        }
    }

    class WsPropertyDerivedClassMap : ClassMap<WsPropertyDerivedClass>
    {
        public WsPropertyDerivedClassMap()
        {
            Id(x => x.Id);
            Map(x => x.BaseClassName);
            References(x => x.WsProperty).Cascade.SaveUpdate();
        }
    }

    class WsPropertyListItemMap : ClassMap<WsPropertyListItem>
    {
        public WsPropertyListItemMap()
        {
            Id(x => x.Id);
            // Same cascade as the derived-class map: saving a list item also saves its
            // WsProperty.
            References(x => x.WsProperty).Cascade.SaveUpdate();
            Map(x => x.Value);
            Map(x => x.IsDefault);
        }
    }

    class WsPropertyMap : ClassMap<WsProperty>
    {
        public WsPropertyMap()
        {

            Id(x => x.Id);
            Map(x => x.TechnicalName);
            Map(x => x.DisplayName);
            Map(x => x.Name);
            Map(x => x.PropertyType);
            Map(x => x.NodeId);
            Map(x => x.ParentNodeId);
            Map(x => x.HeaderPropertyTypes);
            Map(x => x.HeaderPropertyName);
            Map(x => x.ParameterName);
            Map(x => x.SequenceNumber);
            Map(x => x.IsArrayMember);
            HasMany(x => x.DerivedClasses).Not.LazyLoad();
            // List items load eagerly with the property, alongside its derived classes.
            HasMany(x => x.ListItem).Not.LazyLoad();
            References(x => x.WsServiceLine);
        }
    }

}
