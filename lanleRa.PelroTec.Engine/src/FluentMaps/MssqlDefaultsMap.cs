/*
 * Stores a named default SQL Server connection, with its credentials kept encrypted.
 */
using FluentNHibernate.Mapping;

using lanleRa.PelroTec.Engine;
using NHibernate.Type;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    public class MssqlDefaultsMap : ClassMap<MssqlDefaults>
    {
        public MssqlDefaultsMap()
        {
            // The connection name is the primary key, so each name maps to exactly one row and
            // names must be unique.
            this.Id(m => m.ConnectionName);
            // Server, login, password and database go through EncryptedString; version and
            // description stay plain.
            this.Map(m => m.MssqlServer).CustomType(typeof(EncryptedString));
            this.Map(m => m.UseWindowsAuthentication);
            this.Map(m => m.Login).CustomType(typeof(EncryptedString));
            this.Map(m => m.Password).CustomType(typeof(EncryptedString));
            this.Map(m => m.MssqlDatabase).CustomType(typeof(EncryptedString));
            this.Map(m => m.MssqlVersion);
            this.Map(m => m.Description);
        }
    }
}
