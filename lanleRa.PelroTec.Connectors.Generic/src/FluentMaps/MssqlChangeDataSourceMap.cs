/*
 * Maps the SQL Server change source subclass. Server, login, password, database and table pass
 * through EncryptedString, while the Windows authentication flag and the default connection stay
 * plain.
 */
using lanleRa.PelroTec.Engine;
using FluentNHibernate;
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Generic.FluentMaps
{
    internal class MssqlChangeDataSourceMap : SubclassMap<MssqlChangeDataSource>
    {
        public MssqlChangeDataSourceMap()
        {
            Map(x => x.MssqlServer).CustomType(typeof(EncryptedString));
            Map(x => x.UseWindowsAuthentication);
            Map(x => x.Login).CustomType(typeof(EncryptedString));
            Map(x => x.Password).CustomType(typeof(EncryptedString));
            Map(x => x.MssqlDatabase).CustomType(typeof(EncryptedString));
            Map(x => x.MssqlTable).CustomType(typeof(EncryptedString));
            Map(x => x.MssqlDefaultConnection);
            // Not.LazyLoad fetches the change table fields together with the source, so the list
            // can still be read after the session closes.
            HasMany(x => x.MssqlChangeTableField).Not.LazyLoad();
        }
    }
}
