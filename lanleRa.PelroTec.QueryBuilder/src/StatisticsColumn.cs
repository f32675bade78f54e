/*
 * Builds per-column statistics for a query. StatisticsColumnList.ReloadStatistics walks the list
 * of used columns, marks which of them appear in any SELECT list, and creates one StatisticsColumn
 * for each column it can name. Each StatisticsColumn clones the name parts it receives, builds a
 * full qualified name from them, and owns those clones until Dispose. The list's Count and indexer
 * regenerate the result query AST through the QueryBuilder whenever the statistics are not marked
 * valid. ReloadStatistics marks them valid after rebuilding.
 */
namespace lanleRa.PelroTec.QueryBuilder
{
    using System;
    using System.Data;

    public class StatisticsColumn : StatisticsBase
    {
        private SQLQualifiedName fName;

        private AstTokenIdentifier fSchema;
        private AstTokenIdentifier fObjectName;
        private SQLQualifiedName fDatabase;
        private SQLQualifiedName fFullName;
        private bool fUsedInQueryText;
        private bool fSelected;
        private MetadataField fMetadataField;
        private MetadataObject fMetadataObject;

        public MetadataObject MetadataObject
        {
            get { return fMetadataObject; }
        }

        public MetadataField MetadataField
        {
            get { return fMetadataField; }
        }

        public SQLQualifiedName Name
        {
            get { return fName; }
        }

        public AstTokenIdentifier ObjectName
        {
            get { return fObjectName; }
        }

        public AstTokenIdentifier Schema
        {
            get { return fSchema; }
        }

        public SQLQualifiedName Database
        {
            get { return fDatabase; }
        }

        public SQLQualifiedName FullName
        {
            get { return fFullName; }
        }

        public bool Selected
        {
            get { return fSelected; }
        }

        public bool UsedInQueryText
        {
            get { return fUsedInQueryText; }
        }

        public DbType FieldType
        {
            get { return GetFieldType(); }
        }

        /// <summary>
        /// AName, ASchema, AObjectName and ADatabase must be non-null, because each is cloned
        /// without a check. The clones belong to this object and are released in Dispose.
        /// </summary>
        public StatisticsColumn(QueryBuilder queryBuilder, BaseSQLContext ASQLContext, MetadataField AMetadataField, SQLQualifiedName AName, MetadataObject AMetadataObject,
            AstTokenIdentifier ASchema, AstTokenIdentifier AObjectName, SQLQualifiedName ADatabase, bool ASelected, bool AUsedInQueryText) : base(queryBuilder, ASQLContext)
        {
            fMetadataField = AMetadataField;
            fName = AName.Clone(SQLContext);
            fMetadataObject = AMetadataObject;
            fSchema = ASchema.Clone(SQLContext);
            fObjectName = AObjectName.Clone(SQLContext);
            fDatabase = ADatabase.Clone(SQLContext);
            fSelected = ASelected;
            fUsedInQueryText = AUsedInQueryText;
            // Clearing Datasource on the cloned database means the full name cloned from it below
            // also starts without that link.
            if (fDatabase is SQLDatabaseObject)
            {
                ((SQLDatabaseObject)fDatabase).Datasource = null;
            }

            // The full name is built as the database, then the schema only when its token is
            // non-empty, then the object name, then the parts of fName from the last index down to
            // index 0. For example, database db, an empty schema, object t and a one-part name c
            // give db, t, c.
            fFullName = fDatabase.Clone(SQLContext);

            if (!String.IsNullOrEmpty(fSchema.Token))
            {
                fFullName.AddName((AstToken)(fSchema.Clone(SQLContext)));
            }
            fFullName.AddName((AstToken)(fObjectName.Clone(SQLContext)));
            for (int i = (fName.Count-1); i >= 0; i--)
            {
                fFullName.AddName(fName[i].Clone(SQLContext));
            }
        }

        /// <summary>
        /// Disposes only the five clones made in the constructor. The metadata field and metadata
        /// object are references and are left alone.
        /// </summary>
        public override void Dispose()
        {
            if (fName != null)
            {
                fName.Dispose();
            }
            if (fSchema != null)
            {
                fSchema.Dispose();
            }
            if (fObjectName != null)
            {
                fObjectName.Dispose();
            }
            if (fDatabase != null)
            {
                fDatabase.Dispose();
            }
            if (fFullName != null)
            {
                fFullName.Dispose();
            }
            base.Dispose();
        }

        /// <summary>
        /// Without metadata for the field, the type is reported as DbType.Object.
        /// </summary>
        private DbType GetFieldType()
        {
            if (fMetadataField != null) 
            {
                return fMetadataField.FieldType;
            }
            return System.Data.DbType.Object;
        }
    }

    public class StatisticsColumnList : StatisticsBase
    {
        /// <summary>
        /// Holds the StatisticsColumn entries owned by this list; they are disposed when the list
        /// is reloaded or disposed.
        /// </summary>
        private System.Collections.ArrayList fDatabaseObjectColumns;
        
        public int Count
        {
            get { return GetCount(); }
        }

        public StatisticsColumn this[int index]
        {
            get { return GetItem(index); }
        }

        public StatisticsColumnList(QueryBuilder queryBuilder, BaseSQLContext sqlContext)
            :
            base(queryBuilder, sqlContext)
        {
            fDatabaseObjectColumns = new System.Collections.ArrayList();
        }

        public override void Dispose()
        {
            foreach (StatisticsColumn obj in fDatabaseObjectColumns)
            {
                obj.Dispose();
            }
            base.Dispose();
        }

        /// <summary>
        /// Reading Count or an item first regenerates the result query AST when the statistics are
        /// not marked valid, then reads the stored list as it stands.
        /// </summary>
        private int GetCount()
        {
            if (!StatisticsValid)
            {
                this.QueryBuilder.GenerateResultQueryAST();
            }
            return fDatabaseObjectColumns.Count;
        }
        private StatisticsColumn GetItem(int AIndex)
        {
            if (!StatisticsValid)
            {
                this.QueryBuilder.GenerateResultQueryAST();
            }
            return (StatisticsColumn)fDatabaseObjectColumns[AIndex];
        }

        /// <summary>
        /// For every column used by every select item, looks up the matching entry in where by
        /// metadata object, object name, metadata field and name, and adds it to selected at most
        /// once. A lookup that returns null adds nothing.
        /// </summary>
        private void CalcSelectedColumnsFromQuery(StatsColumns where, System.Collections.ArrayList selected, SQLSubQuerySelectExpression query)
        {
            if (query.SelectItems != null)
            {
                for (int i = 0; i < query.SelectItems.Count; i++)
                {
                    SQLSelectItem si = query.SelectItems[i];
                    for (int j = 0; j < si.UsedDatabaseObjectColumns.Count; j++)
                    {
                        StatsColumn c = si.UsedDatabaseObjectColumns[j];
                        StatsColumn sc = where.FindColumn(c.MetadataObject, c.ObjectName, c.MetadataField, c.Name);
                        if ((sc != null) && (selected.IndexOf(sc) == -1))
                        {
                            selected.Add(sc);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks a union group depth-first. Select expressions are scanned, and every other entry
        /// is treated as a nested group and recursed into, so columns from all branches are
        /// collected.
        /// </summary>
        private void CalcSelectedColumnsFromGroup(StatsColumns where, System.Collections.ArrayList selected, SQLSubQueryExpressions queryGroup)
        {
            for (int i = 0; i < queryGroup.Count; i++)
            {
                SQLSubQueryExpression query = queryGroup[i];
                if (query is SQLSubQuerySelectExpression)
                {
                    CalcSelectedColumnsFromQuery(where, selected, (SQLSubQuerySelectExpression) query);
                }
                else
                {
                    CalcSelectedColumnsFromGroup(where, selected, (SQLSubQueryExpressions) query);
                }
            }
        }

        /// <summary>
        /// The selected set is computed before the old entries are disposed and cleared. Each used
        /// column is then turned into one entry whose Selected flag says whether it appeared in a
        /// select list, and every entry built here has UsedInQueryText set to false.
        /// </summary>
        internal void ReloadStatistics(SQLSelectStatement query, StatsColumns usedDatabaseObjectColumns)
        {
            System.Collections.ArrayList selected = new System.Collections.ArrayList();
            CalcSelectedColumnsFromGroup(usedDatabaseObjectColumns, selected, query);

            foreach (StatisticsColumn obj in fDatabaseObjectColumns)
            {
                obj.Dispose();
            }
            fDatabaseObjectColumns.Clear();

            for (int i = 0; i < usedDatabaseObjectColumns.Count; i++)
            {
                StatsColumn usedDatabaseObjectColumn = usedDatabaseObjectColumns[i];
                bool ASelected = selected.IndexOf(usedDatabaseObjectColumn) != -1;
                StatisticsColumn AStatisticsColumn;
                // With a known metadata object, the schema, object name and database come from
                // that object. The column name comes from the metadata field when there is one;
                // otherwise it comes from the used column's own name, with no field metadata.
                if (usedDatabaseObjectColumn.MetadataObject != null)
                {
                    if (usedDatabaseObjectColumn.MetadataField != null)
                    {
                        AStatisticsColumn =
                            new StatisticsColumn(this.QueryBuilder, SQLContext,
                                usedDatabaseObjectColumn.MetadataField, usedDatabaseObjectColumn.MetadataField.Name,
                                    usedDatabaseObjectColumn.MetadataObject, usedDatabaseObjectColumn.MetadataObject.Schema,
                                        usedDatabaseObjectColumn.MetadataObject.Name, usedDatabaseObjectColumn.MetadataObject.Database,
                                            ASelected, false);

                    }
                    else
                    {
                        AStatisticsColumn =
                            new StatisticsColumn(this.QueryBuilder, SQLContext,
                                null, usedDatabaseObjectColumn.Name,
                                    usedDatabaseObjectColumn.MetadataObject, usedDatabaseObjectColumn.MetadataObject.Schema,
                                        usedDatabaseObjectColumn.MetadataObject.Name, usedDatabaseObjectColumn.MetadataObject.Database,
                                            ASelected, false);

                    }
                    fDatabaseObjectColumns.Add(AStatisticsColumn);
                }
                else
                {
                    // Without metadata, the object and schema are split from a clone of the used
                    // column's qualifier. An empty qualifier produces no entry at all.
                    SQLQualifiedName ADatabase = 
                        usedDatabaseObjectColumn.ObjectName.Clone(SQLContext);
                    if (ADatabase.Count > 0)
                    {
                        AstTokenIdentifier AObjectName = (AstTokenIdentifier) ADatabase.ExtractName();
                        AstTokenIdentifier ASchema;
                        // The first extracted part is the object name. A second part becomes the
                        // schema only if one is left and the syntax provider supports schemas;
                        // otherwise an empty identifier is used. Whatever remains is the database
                        // part, so a three-part qualifier leaves one part there.
                        if (ADatabase.Count > 0 && SQLContext.SyntaxProvider.IsSupportSchemas())
                        {
                            ASchema = (AstTokenIdentifier) ADatabase.ExtractName();
                        }
                        else
                        {
                            ASchema = new AstTokenIdentifier(SQLContext);
                        }
                        AStatisticsColumn =
                            new StatisticsColumn(this.QueryBuilder, SQLContext,
                                null, usedDatabaseObjectColumn.Name,
                                    null, ASchema,
                                        AObjectName, ADatabase,
                                            ASelected, false);
                        fDatabaseObjectColumns.Add(AStatisticsColumn);
                    }
                }
            }
            // The statistics are marked valid only after the whole list has been rebuilt.
            SetStatisticsValid();
        }
    }
}
