/*
 * Adds the SQL connection settings shared by SQL tasks to their base task record.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    class TaskSqlBaseMap : SubclassMap<TaskSqlBase>
    {
        public TaskSqlBaseMap()
        {
            // Server, login, password and database go through EncryptedString and are stored
            // encrypted; the other settings stay plain.
            this.Map(m => m.Server).CustomType(typeof(EncryptedString));
            this.Map(m => m.UseWindowsAuthentication);
            this.Map(m => m.Login).CustomType(typeof(EncryptedString));
            this.Map(m => m.Password).CustomType(typeof(EncryptedString));
            this.Map(m => m.SqlDatabase).CustomType(typeof(EncryptedString));
            this.Map(m => m.SqlVersion);
            this.Map(m => m.DefaultConnection);
        }
    }
}
