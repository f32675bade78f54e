namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// VistaDB server descriptor.
    /// </summary>
    internal class VistaDBDescriptor : ServerDescriptor
    {
        /// <summary>
        /// Gets the server type.
        /// </summary>
        /// <returns>The server type.</returns>
        public override UniversalSyntaxServerType ServerType()
        {
            // Identifies this descriptor as VistaDB so callers can pick dialect-specific behaviour
            // by type rather than by class.
            return UniversalSyntaxServerType.VistaDB;
        }
        /// <summary>
        /// Gets the quote begin.
        /// </summary>
        public override string GetQuoteBegin()
        {
            // Identifiers are wrapped in square brackets, so a name such as Order Details is
            // emitted as [Order Details].
            return "[";
        }
        /// <summary>
        /// Gets the quote end.
        /// </summary>
        public override string GetQuoteEnd()
        {
            // Must pair with the bracket returned by GetQuoteBegin; changing one without the other
            // yields unbalanced quoting.
            return "]";
        }
        /// <summary>
        /// Determines whether this instance is supported by connected server the specified connection.
        /// </summary>
        /// <param name="metadataProvider">The metadata provider.</param>
        public override SyntaxSupportsConectedServer IsSupportConnectedServer(BaseMetadataProvider metadataProvider)
        {
            // Detection is delegated to the shared helper so the rule for recognising a VistaDB
            // connection lives in one place.
            return LoadMetadataHelpers.IsConnectedServerIsVistaDB(metadataProvider);
        }
        /// <summary>
        /// Determines whether [is support schemas].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if [is support schemas]; otherwise, <c>false</c>.
        /// </returns>
        public override bool IsSupportSchemas()
        {
            // VistaDB names are never schema-qualified, so callers must not prepend a schema to
            // object names.
            return false;
        }
        /// <summary>
        /// Determines whether [is support databases].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if [is support databases]; otherwise, <c>false</c>.
        /// </returns>
        public override bool IsSupportDatabases()
        {
            // No database level exists either; object names are written with no database prefix.
            return false;
        }

        /// <summary>
        /// Gets the name of the default database.
        /// </summary>
        /// <param name="sqlContext">The SQL context.</param>
        public override SQLQualifiedName GetDefaultDatabaseName(BaseSQLContext sqlContext)
        {
            // Null means there is no default database, which follows from IsSupportDatabases
            // returning false.
            return null;
        }
        /// <summary>
        /// Gets the default schema name.
        /// </summary>
        /// <param name="sqlContext">The SQL context.</param>
        /// <param name="defaultSchemaNames">Default schema names.</param>
        public override bool GetDefaultSchemaNames(BaseSQLContext sqlContext, SQLIdentifiersCollection defaultSchemaNames)
        {
            // False leaves defaultSchemaNames untouched and tells the caller nothing was filled.
            return false;
        }
        /// <summary>
        /// Gets the databases list.
        /// </summary>
        /// <param name="sqlContext">The SQL context.</param>
        /// <param name="databasesList">The databases list.</param>
        public override bool GetDatabasesList(BaseSQLContext sqlContext, SQLQualifiedNameList databasesList)
        {
            // False leaves databasesList empty and signals that no list could be produced.
            return false;
        }

        /// <summary>
        /// Loads the objects from the server.
        /// </summary>
        /// <param name="sqlContext">The SQL context.</param>
        /// <param name="metadataContainer">The metadata container.</param>
        /// <param name="metadataFilter">The metadata filter.</param>
        /// <param name="database">The database.</param>
        public override bool LoadMetadataObjects(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            // False reports that this descriptor loaded no objects, so any loading has to come
            // from elsewhere.
            return false;
        }
        /// <summary>
        /// Loads the relations from the server.
        /// </summary>
        /// <param name="sqlContext">The SQL context.</param>
        /// <param name="metadataContainer">The metadata container.</param>
        /// <param name="metadataFilter">The metadata filter.</param>
        /// <param name="database">The database.</param>
        public override bool LoadMetadataRelations(BaseSQLContext sqlContext, MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
        {
            // Relations are never loaded here; false reports that nothing was added to the
            // container.
            return false;
        }
    }
}
