namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// The handler supplies the reader through dataReader. schemaOnly asks for column information
    /// only.
    /// </summary>
    public delegate void ExecSQLEventHandler(BaseMetadataProvider metadataProvider, string sql, bool schemaOnly, out System.Data.IDataReader dataReader);

    /// <param name="metadataObject">Metadata object</param>
    public delegate void GetFieldNamesEventHandler(BaseMetadataProvider metadataProvider, MetadataObject metadataObject);

    /// <param name="databaseObjects">List of database objects</param>
    public delegate void GetObjectNamesEventHandler(BaseMetadataProvider metadataProvider, SQLQualifiedNameList databaseObjects);

    /// <param name="metadataObject">Metadata object</param>
    public delegate void GetTableRelationsEventHandler(BaseMetadataProvider metadataProvider, MetadataObject metadataObject);

    /// <param name="visible">Shows whether the visualized object will be visible or not</param>
    public delegate void FilterDatabaseObjectEventHandler(QueryBuilder sender, string objectName, ref bool visible);

    /// <param name="addedObject">New datasource</param>
    public delegate void DiagramObjectAddedEventHandler(UnionSubQuery query, DataSource addedObject);

    /// <param name="abort">When true, the diagram object will be don't added</param>
    public delegate void DiagramObjectAddingEventHandler(SQLFromSource fromObject, System.Drawing.Point pos, ref bool abort);


    /// <summary>
    /// Delegate of metadata object event
    /// </summary>
    /// <param name="sender">MetadataConteiner</param>
    /// <param name="metadataObject">Metadata object</param>
    public delegate void MetadataObjectEventHandler(MetadataContainer sender, MetadataObject metadataObject);

    /// <summary>
    /// Delegate of metadata object event
    /// </summary>
    /// <param name="sender">MetadataConteiner</param>
    /// <param name="metadataObject">Metadata object</param>
    /// <param name="visible">Indicates whether the metadataObject was altered</param>
    public delegate void MetadataObjectVisibleEventHandler(MetadataContainer sender, MetadataObject metadataObject, ref bool visible);
}
