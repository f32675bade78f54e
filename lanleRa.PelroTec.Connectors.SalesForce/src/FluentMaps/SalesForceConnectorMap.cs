/*
 * Persists the connector's service URL, login flags, credentials and real-time data source
 * settings. Usernames, passwords, tokens and the real-time domain go through the
 * Engine.EncryptedString custom type each time they are read and written. That type sits between
 * the property value and the stored column.
 */
namespace lanleRa.PelroTec.Connectors.SalesForce.FluentMaps
{
    public class SalesForceConnectorMap : FluentNHibernate.Mapping.SubclassMap<SalesForceConnector>
    {
        public SalesForceConnectorMap()
        {
            // Properties
            base.Map(m => m.ServiceUrl);
            base.Map(m => m.RealTimeDataSourcePassword).CustomType(typeof(Engine.EncryptedString));            
            // Like ServiceUrl, this URL has no custom type and is stored as given.
            base.Map(m => m.RealTimeDataSourceWebServiceUrl);
            base.Map(m => m.RealTimeDataSourceDomain).CustomType(typeof(Engine.EncryptedString));
            base.Map(m => m.RealTimeDataSourceUsername).CustomType(typeof(Engine.EncryptedString));
            base.Map(m => m.DefineSingleLogin);
            base.Map(m => m.ServiceUsername).CustomType(typeof(Engine.EncryptedString));
            base.Map(m => m.ServicePassword).CustomType(typeof(Engine.EncryptedString));
            base.Map(m => m.ServiceToken).CustomType(typeof(Engine.EncryptedString));
            base.Map(m => m.DefineAdminLogin);
            base.Map(m => m.AdminUsername).CustomType(typeof(Engine.EncryptedString));
            base.Map(m => m.AdminPassword).CustomType(typeof(Engine.EncryptedString));
            base.Map(m => m.AdminToken).CustomType(typeof(Engine.EncryptedString));
            // A plain boolean column.
            base.Map(m => m.IsEnabled);
        }
    }
}
