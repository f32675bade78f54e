/*
 * Builds per-table statistics for a query. StatisticsDatabaseObjectList.ReloadStatistics turns
 * each used database object into a StatisticsDatabaseObject carrying its schema, name, database,
 * full name and aliases. Each entry clones what it is given and owns those clones until Dispose.
 * Count and the indexer regenerate the result query AST through the QueryBuilder when the
 * statistics are not valid, and invalidation disposes the entries and empties the list.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
    public class StatisticsDatabaseObject : StatisticsBase
    {
        private AstTokenIdentifier fSchema;
        private AstTokenIdentifier fName;
        private SQLQualifiedName fDatabase;
        private SQLQualifiedName fFullName;
        private MetadataObject fMetadataObject;
        private AstIdentifierList fAliases;

        public MetadataObject MetadataObject
        {
            get { return fMetadataObject; }
        }
        public AstTokenIdentifier Schema
        {
            get { return fSchema; }
        }

        public AstTokenIdentifier Name
        {
            get { return fName; }
        }

        public SQLQualifiedName Database
        {
            get { return fDatabase; }
        }

        public SQLQualifiedName FullName
        {
            get { return fFullName; }
        }

        public AstIdentifierList Aliases
        {
            get { return fAliases; }
        }

        /// <summary>
        /// A null schema, name or database becomes an empty identifier or an empty qualified name,
        /// so those getters never return null. AFullName has no such fallback and must be non-null.
        /// The alias list starts empty and is filled by the list after construction.
        /// </summary>
        public StatisticsDatabaseObject(QueryBuilder queryBuilder, BaseSQLContext ASQLContext, MetadataObject AMetadataObject, AstTokenIdentifier ASchema, AstTokenIdentifier AName, SQLQualifiedName ADatabase, SQLQualifiedName AFullName) : base(queryBuilder, ASQLContext)
        {
            fMetadataObject = AMetadataObject;

            if (ASchema != null)
            {
                fSchema = ASchema.Clone(SQLContext);
            }
            else
            {
                fSchema = new AstTokenIdentifier(SQLContext);
            }

            if (AName != null)
            {
                fName = AName.Clone(SQLContext);
            }
            else
            {
                fName = new AstTokenIdentifier(SQLContext);
            }

            if (ADatabase != null)
            {
                fDatabase = ADatabase.Clone(SQLContext);
            }
            else
            {
                fDatabase = new SQLQualifiedName(SQLContext);
            }

            fFullName = AFullName.Clone(SQLContext);
            // The full name is kept without a Datasource link, matching how StatisticsColumn
            // stores its database name.
            if (fFullName is SQLDatabaseObject)
            {
                ((SQLDatabaseObject)fFullName).Datasource = null;
            }

            fAliases = new AstIdentifierList(SQLContext);
        }

        /// <summary>
        /// Disposes the four name clones and the alias list. The metadata object is only referenced
        /// and is not disposed here.
        /// </summary>
        public override void Dispose()
        {
            if (fSchema != null)
            {
                fSchema.Dispose();
            }
            if (fName != null)
            {
                fName.Dispose();
            }
            if (fDatabase != null)
            {
                fDatabase.Dispose();
            }
            if (fFullName != null)
            {
                fFullName.Dispose();
            }
            if (fAliases != null)
            {
                fAliases.Dispose();
            }
            base.Dispose();
        }
    }

    public class StatisticsDatabaseObjectList : StatisticsBase
    {
        /// <summary>
        /// Entries are owned by this list and are disposed on invalidation or Dispose.
        /// </summary>
        private System.Collections.ArrayList fDatabaseObjects;

        public int Count
        {
            get { return GetCount(); }
        }
        public StatisticsDatabaseObject this[int index]
        {
            get { return GetItem(index); }
        }

        public StatisticsDatabaseObjectList(QueryBuilder queryBuilder, BaseSQLContext ASQLContext) : base(queryBuilder, ASQLContext)
        {
            fDatabaseObjects = new System.Collections.ArrayList();
        }

        public override void Dispose()
        {
            foreach (StatisticsDatabaseObject obj in fDatabaseObjects)
            {
                obj.Dispose();
            }
            base.Dispose();
        }

        /// <summary>
        /// When the statistics are not valid, the result query AST is regenerated before the count
        /// or item is read.
        /// </summary>
        private int GetCount()
        {
            if (!StatisticsValid)
            {
                this.QueryBuilder.GenerateResultQueryAST();
            }
            return fDatabaseObjects.Count;
        }
        private StatisticsDatabaseObject GetItem(int AIndex)
        {
            if (!StatisticsValid)
            {
                this.QueryBuilder.GenerateResultQueryAST();
            }
            return (StatisticsDatabaseObject) fDatabaseObjects[AIndex];
        }

        /// <summary>
        /// Appends entries without clearing the list first; the list is emptied by
        /// SetStatisticsInvalidInternal.
        /// </summary>
        internal void ReloadStatistics(SQLSelectStatement AQuery, StatsObjects AUsedDatabaseObjects)
        {
            for (int i = 0; i < AUsedDatabaseObjects.Count; i++)
            {
                StatsObject AUsedDatabaseObject = AUsedDatabaseObjects[i];
                StatisticsDatabaseObject AStatisticsDatabaseObject;

                // Objects with metadata take every name part from the metadata object.
                if (AUsedDatabaseObject.MetadataObject != null)
                {
                    AStatisticsDatabaseObject =
                        new StatisticsDatabaseObject(this.QueryBuilder, SQLContext, AUsedDatabaseObject.MetadataObject,
                            AUsedDatabaseObject.MetadataObject.Schema, AUsedDatabaseObject.MetadataObject.Name,
                                AUsedDatabaseObject.MetadataObject.Database, AUsedDatabaseObject.MetadataObject.FullName);

                    fDatabaseObjects.Add(AStatisticsDatabaseObject);
                }
                else
                {
                    // unknown table
                    SQLQualifiedName ADatabase = new SQLQualifiedName(SQLContext);
                    // For an unknown table, AFullName keeps the whole cloned name. ADatabase
                    // starts as the same name and is reduced by ExtractName to whatever is left
                    // after the object name and schema are taken.
                    SQLQualifiedName AFullName = AUsedDatabaseObject.Name.Clone(SQLContext);
                    ADatabase.Assign(AFullName);
                    AstTokenIdentifier AName;
                    AstTokenIdentifier ASchema;
                    // Only a name whose first part is an AstTokenIdentifier is split; otherwise no
                    // entry is created and no aliases are copied. The second ExtractName runs only
                    // when a part is left and schemas are supported, so a two-part name without
                    // schema support keeps one part in ADatabase.
                    if ((ADatabase.Count > 0) && (ADatabase[0] is AstTokenIdentifier))
                    {
                        AName = (AstTokenIdentifier) ADatabase.ExtractName();
                        if (ADatabase.Count > 0 && SQLContext.SyntaxProvider.IsSupportSchemas())
                        {
                            ASchema = (AstTokenIdentifier)ADatabase.ExtractName();
                        }
                        else
                        {
                           ASchema = new AstTokenIdentifier(SQLContext);
                        }
                        AStatisticsDatabaseObject = new StatisticsDatabaseObject(this.QueryBuilder, SQLContext, 
                            null, ASchema, AName, ADatabase, AFullName);
                        fDatabaseObjects.Add(AStatisticsDatabaseObject);
                        // The constructor cloned every argument, so the local name and schema, and
                        // afterwards the database and full name, are disposed here.
                        AName.Dispose();
                        ASchema.Dispose();
                    }
                    else
                    {
                       AStatisticsDatabaseObject = null;
                    }
                    ADatabase.Dispose();
                    AFullName.Dispose();
                }
                if (AStatisticsDatabaseObject != null)
                {
                   // Aliases are copied into the entry's own list after the entry is created, for
                   // both known and unknown tables.
                   AStatisticsDatabaseObject.Aliases.Assign(AUsedDatabaseObject.Aliases);
                }
            }
            SetStatisticsValid();
        }

        /// <summary>
        /// Besides the base invalidation, disposes every entry and empties the list, so the next
        /// reload starts from zero entries.
        /// </summary>
        protected override void SetStatisticsInvalidInternal()
        {
            base.SetStatisticsInvalidInternal();
            foreach (StatisticsDatabaseObject obj in fDatabaseObjects)
            {
                obj.Dispose();
            }
            fDatabaseObjects.Clear();
        }
    }
}
