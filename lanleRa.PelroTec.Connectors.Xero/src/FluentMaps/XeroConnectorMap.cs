/*
 * Written for the build: the connector's consumer key and certificate password, encrypted
 * (Engine.EncryptedString), and its certificate as binary.
 */
namespace lanleRa.PelroTec.Connectors.Xero.FluentMaps
{
    public class XeroConnectorMap : FluentNHibernate.Mapping.SubclassMap<XeroConnector>
    {
        public XeroConnectorMap()
        {
            base.Map(m => m.ConsumerKey).CustomType(typeof(Engine.EncryptedString));
            base.Map(m => m.CertificateBinary).Length(int.MaxValue);
            base.Map(m => m.CertificatePassword).CustomType(typeof(Engine.EncryptedString));
        }
    }
}
