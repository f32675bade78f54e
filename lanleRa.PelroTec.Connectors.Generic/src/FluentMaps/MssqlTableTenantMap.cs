/*
 * Maps the SQL Server table tenant: a UseMssqlSecurity flag, plus a username and password that
 * pass through the EncryptedString custom type.
 */
using lanleRa.PelroTec.Engine;
using FluentNHibernate;
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Connectors.Generic.FluentMaps
{
    public class MssqlTableTenantMap : SubclassMap<MssqlTableTenant>
    {
        public MssqlTableTenantMap()
        {
            Map(x => x.UseMssqlSecurity);
            Map(x => x.Username).CustomType(typeof(EncryptedString));
            Map(x => x.Password).CustomType(typeof(EncryptedString));
        }
    }
}
