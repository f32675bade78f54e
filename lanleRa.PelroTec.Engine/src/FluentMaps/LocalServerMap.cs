/*
 * Maps LocalServer: name, URL, enabled flag and record limit are plain columns, while username,
 * password and domain pass through the EncryptedString custom type on every read and write. Its
 * connectors form a one-to-many collection loaded together with the server rather than on first
 * access.
 */
using lanleRa.PelroTec.Engine.Encryption;
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    public class LocalServerMap : ClassMap<LocalServer>
    {
        public LocalServerMap()
        {
            Id(m => m.Id);
            Map(m => m.ServerName);
            Map(m => m.ServerUrl);
            Map(m => m.Username).CustomType(typeof(EncryptedString));
            Map(m => m.Password).CustomType(typeof(EncryptedString));
            Map(m => m.Domain).CustomType(typeof(EncryptedString));
            Map(m => m.IsEnabled);
            Map(m => m.MaximumRequestedRecords);
            HasMany(m => m.LocalServerConnectors).Not.LazyLoad();
        }
    }
}
