/*
 * Maps a connector instance's connection settings, with Username, Password and Domain going
 * through EncryptedString. LocalServerName is stored only on instances, not in the connector map.
 * MsCrmDestinationModel wraps an instance of this type.
 */
using lanleRa.PelroTec.Engine;
using FluentNHibernate.Mapping;


namespace lanleRa.PelroTec.Connectors.Crm2011.FluentMaps
{
    public class MsCrm2011InstanceMap : SubclassMap<MsCrm2011Instance>
    {
        public MsCrm2011InstanceMap()
        {
            Map(m => m.ServerAndPort);
            Map(m => m.UseSsl);
            Map(m => m.UseCredentials);
            Map(m => m.AuthenticationType);
            Map(m => m.Organization);
            Map(m => m.OrganizationNiceName);
            Map(m => m.Username).CustomType(typeof(EncryptedString));
            Map(m => m.Password).CustomType(typeof(EncryptedString));
            Map(m => m.Domain).CustomType(typeof(EncryptedString));
            Map(m => m.LocalServerName);
        }
    }    
}
