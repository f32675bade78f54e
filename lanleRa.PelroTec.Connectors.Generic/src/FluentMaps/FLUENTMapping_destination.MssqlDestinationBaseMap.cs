/*
 * Maps the shared SQL Server destination base. Server, database, login and password pass through
 * EncryptedString. The table name, the Windows authentication flag and the default connection are
 * stored as plain columns.
 */
using lanleRa.PelroTec.Engine;
using FluentNHibernate;
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Generic.FluentMaps
{
    public class MssqDestinationBaseMap : SubclassMap<MssqlDestinationBase>
    {
        public MssqDestinationBaseMap()
        {
            Map(m => m.MssqlServer).CustomType(typeof(EncryptedString));
            Map(m => m.MssqlDatabase).CustomType(typeof(EncryptedString));
            Map(m => m.UseWindowsAuthentication);
            Map(m => m.Login).CustomType(typeof(EncryptedString));
            Map(m => m.Password).CustomType(typeof(EncryptedString));
            Map(m => m.MssqlTable);
            Map(m => m.DefaultMssqlConnection);
            // DestinationFields are loaded eagerly with the destination row instead of on first
            // access.
            HasMany(m => m.DestinationFields).Not.LazyLoad();
        }
    }
}
