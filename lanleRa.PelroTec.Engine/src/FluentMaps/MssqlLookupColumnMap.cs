/*
 * Stores a SQL Server lookup column: its connection, the table or query to read, the value to
 * return and what to do on failure, plus its source-to-target column relations.
 */
using FluentNHibernate.Mapping;


namespace lanleRa.PelroTec.Engine.FluentMaps
{
    class MssqlLookupColumnMap : SubclassMap<MssqlLookupColumn>
    {
        public MssqlLookupColumnMap()
        {
            // Server, login, password and database go through EncryptedString and are stored
            // encrypted; table and query text stay plain.
            this.Map(m => m.MssqlServer).CustomType(typeof(EncryptedString));
            this.Map(m => m.UseWindowsAuthentication);
            this.Map(m => m.Login).CustomType(typeof(EncryptedString));
            this.Map(m => m.Password).CustomType(typeof(EncryptedString));
            this.Map(m => m.MssqlDatabase).CustomType(typeof(EncryptedString));
            this.Map(m => m.MssqlTable);
            this.Map(m => m.QueryText);
            this.Map(m => m.ReturnColumn);
            this.Map(m => m.DefaultValue);
            this.Map(m => m.ContinueOnFail);
            this.Map(m => m.UseRuntimeCompany);
            this.Map(m => m.MssqlVersion);
            this.Map(m => m.DefaultConnection);
            this.Map(m => m.MsSqlLookupColumnOption);

            // Relations load eagerly with the lookup column; the relation rows hold the matching
            // foreign key.
            this.HasMany(m => m.MssqlLookupColumnRelations).Not.LazyLoad();
        }
    }
}
