namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// Unknown server descriptor
    /// </summary>
    internal class UnknownServerDescriptor : ServerDescriptor
    {
        /// <summary>
        /// Gets the server type.
        /// </summary>
        /// <returns>The server type.</returns>
        public override UniversalSyntaxServerType ServerType()
        {
            // Used when the server could not be identified; every member below answers with an
            // empty or negative result.
            return UniversalSyntaxServerType.Unknown;
        }
        /// <summary>
        /// Determines whether this instance is supported by connected server the specified connection.
        /// </summary>
        /// <param name="metadataProvider">The metadata provider.</param>
        public override SyntaxSupportsConectedServer IsSupportConnectedServer(BaseMetadataProvider metadataProvider)
        {
            // Unknown, rather than Yes or No, lets the caller decide how to treat an unidentified
            // server.
            return SyntaxSupportsConectedServer.Unknown;
        }

        /// <summary>
        /// Gets the name of the default database.
        /// </summary>
        /// <param name="sqlContext">The SQL context.</param>
        public override SQLQualifiedName GetDefaultDatabaseName(BaseSQLContext sqlContext)
        {
            // No default database can be named for an unidentified server, so callers must handle
            // null.
            return null;
        }
        /// <summary>
        /// Gets the default schema name.
        /// </summary>
        /// <param name="sqlContext">The SQL context.</param>
        /// <param name="defaultSchemaNames">Default schema names.</param>
        public override bool GetDefaultSchemaNames(BaseSQLContext sqlContext, SQLIdentifiersCollection defaultSchemaNames)
        {
            // False leaves defaultSchemaNames unchanged and reports that no defaults were found.
            return false;
        }
        /// <summary>
        /// Gets the databases list.
        /// </summary>
        /// <param name="sqlContext">The SQL context.</param>
        /// <param name="databasesList">The databases list.</param>
        public override bool GetDatabasesList(BaseSQLContext sqlContext, SQLQualifiedNameList databasesList)
        {
            // False reports that no database list is available; databasesList is left as passed
            // in.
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
            // Nothing is loaded for an unknown server; false lets the caller see that no objects
            // were added.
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
            // No relations are loaded; false signals the container was not changed.
            return false;
        }
    }
}
