/*
 * Maps the tenant subclass's connection settings; Username and Password pass through the
 * EncryptedString custom type instead of a plain string column, so stored rows must be in that
 * type's format.
 */
using FluentNHibernate.Mapping;
using lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.FluentMaps
{
    class MsGPTenantMap : SubclassMap<MsGpTenant>
    {
        public MsGPTenantMap() {
            Map(m => m.UseDefaultCredentials);
            Map(m => m.Username).CustomType(typeof(EncryptedString));
            Map(m => m.Password).CustomType(typeof(EncryptedString));
            Map(m => m.DynamicsDB);
        }


    }
}
