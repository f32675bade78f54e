/*
 * Maps FTPMaintenance keyed by Name. The URL and credentials flag are plain columns, while
 * username and password go through the EncryptedString custom type.
 */
using lanleRa.PelroTec.Engine.Encryption;
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    internal class FTPMaintenanceMap : ClassMap<FTPMaintenance>
    {
        public FTPMaintenanceMap()
        {
            Id(m => m.Name);
            Map(m => m.Password).CustomType(typeof(EncryptedString));
            Map(m => m.UserName).CustomType(typeof(EncryptedString));
            Map(m => m.Url);
            Map(m => m.UseCredentials);
        }
    }
}
