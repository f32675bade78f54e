/*
 * Adds the SOQL edit flag and a separate service username, password and token to the connector
 * permission subclass. The three credentials go through the EncryptedString custom type.
 */
namespace lanleRa.PelroTec.Connectors.SalesForce.FluentMaps
{
    public class SalesForceConnectorPermissionMap : FluentNHibernate.Mapping.SubclassMap<SalesForceConnectorPermission>
    {
        public SalesForceConnectorPermissionMap()
        {
            base.Map(m => m.AllowSOQLEdit);
            base.Map(m => m.ServiceUsername).CustomType(typeof(Engine.EncryptedString));
            base.Map(m => m.ServicePassword).CustomType(typeof(Engine.EncryptedString));
            base.Map(m => m.ServiceToken).CustomType(typeof(Engine.EncryptedString));
        }
    }
}
