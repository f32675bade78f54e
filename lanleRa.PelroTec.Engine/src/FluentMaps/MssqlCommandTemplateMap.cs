/*
 * Persists reusable SQL command templates keyed by name. The server, login, password, database and
 * connection string pass through the EncryptedString user type, while the command text is stored
 * in a large Unicode column.
 */
using FluentNHibernate.Mapping;

namespace lanleRa.PelroTec.Engine.FluentMaps
{
    /// <summary>
    ///     The FluentNHibernate mapping class for the MssqlCommandTemplate Entity
    /// </summary>
    internal class MssqlCommandTemplateMap : ClassMap<MssqlCommandTemplate>
    {
        /// <summary>
        ///     MssqlCommandTemplateMap constructor
        /// </summary>
        public MssqlCommandTemplateMap()
        {
            // The name is the primary key, so each template name is unique and a renamed template
            // becomes a different row.
            Id(m => m.Name);

            Map(m => m.Description);
            Map(m => m.GlobalVariableName);
            Map(m => m.Server).CustomType(typeof(EncryptedString));
            Map(m => m.UseWindowsAuthentication);
            Map(m => m.Login).CustomType(typeof(EncryptedString));
            Map(m => m.Password).CustomType(typeof(EncryptedString));
            Map(m => m.SqlDatabase).CustomType(typeof(EncryptedString));
            // StringClob lets command text exceed ordinary string column lengths; CustomSqlType
            // only decides the column type when the schema is generated.
            Map(m => m.SqlCommand).CustomType("StringClob").CustomSqlType("ntext");
            Map(m => m.UseMappedCompany);
            Map(m => m.OnSuccess);
            Map(m => m.OnFailure);
            Map(m => m.SqlConnection).CustomType(typeof(EncryptedString));
        }
    }
}
