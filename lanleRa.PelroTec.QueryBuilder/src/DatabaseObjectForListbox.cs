/*
 * Wraps a database name for display in a list box, marking the default database with a localized
 * suffix.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
    internal class DatabaseObjectForListbox
    {
        public SQLQualifiedName Database;
        public bool IsDefaultDatabase;

        public DatabaseObjectForListbox(SQLQualifiedName ADatabase, bool AIsDefaultDatabase)
        {
            Database = ADatabase;
            IsDefaultDatabase = AIsDefaultDatabase;
        }

        /// <summary>
        /// A non-default entry shows Database.ToString(); the default one shows QualifiedName
        /// followed by the localized "(current database)" text.
        /// </summary>
        public override string ToString()
        {
            if (!IsDefaultDatabase)
                return Database.ToString();
            else
                return Database.QualifiedName + " " + Helpers.Localizer.GetString("strMetadataTreeCurrentDatabase", "(current database)");
        }
    }
}
