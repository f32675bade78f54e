/*
 * Maps the SQL Server real-time source subclass. Server, login, password, database and table pass
 * through the EncryptedString custom type. The Windows authentication flag and the default
 * connection stay plain columns.
 */
using lanleRa.PelroTec.Engine;
using FluentNHibernate;
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Generic.FluentMaps
{
    internal class MssqlRealTimeDataSourceMap : SubclassMap<MssqlRealTimeDataSource>
    {
        public MssqlRealTimeDataSourceMap()
        {
            Map(x => x.MssqlServer).CustomType(typeof(EncryptedString));
            Map(x => x.UseWindowsAuthentication);
            Map(x => x.Login).CustomType(typeof(EncryptedString));
            Map(x => x.Password).CustomType(typeof(EncryptedString));
            Map(x => x.MssqlDatabase).CustomType(typeof(EncryptedString));
            Map(x => x.MssqlTable).CustomType(typeof(EncryptedString));
            Map(x => x.MssqlDefaultConnection);
            // Not.LazyLoad fetches the field rows together with the source, so the list can still
            // be read after the session closes.
            HasMany(x => x.RealTimeDataSourceFields).Not.LazyLoad();
        }
    }
}
