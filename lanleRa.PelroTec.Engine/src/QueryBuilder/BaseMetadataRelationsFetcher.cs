/*
 * Loads foreign-key relations into a metadata container from a record source that a provider
 * supplies by overriding the protected hooks. LoadMetadata calls Init and then, for each
 * NextRecord, asks for the primary and child object names. It finds the primary table, adds a
 * relation to it and asks for one key field and one child field. A name without a database falls
 * back to the requested database, or else to the default one. The filter and container passed in
 * are stored in fields for the hooks to read, and Close runs even when loading fails.
 */
using System;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class BaseMetadataRelationsFetcher
    {
        private BaseSQLContext _sqlContext;
        private MetadataFilter _metadataFilter;
        private MetadataContainer _metadataContainer;
        /// <summary>
        /// When true, TrimName strips surrounding spaces from the names that subclasses read.
        /// </summary>
        private bool _trimSpaces;

        public BaseSQLContext SQLContext
        {
            get { return _sqlContext; }
        }

        public MetadataFilter TacMetadataFilter
        {
            get { return _metadataFilter; }
            set { _metadataFilter = value; }
        }

        public MetadataContainer MetadataContainer
        {
            get { return _metadataContainer; }
            set { _metadataContainer = value; }
        }

        public bool TrimSpaces
        {
            get { return _trimSpaces; }
            set { _trimSpaces = value; }
        }

        public BaseMetadataRelationsFetcher(BaseSQLContext sqlContext)
        {
            _sqlContext = sqlContext;
        }

        public virtual void Init()
        {
        }

        public virtual void Close()
        {
        }

        protected virtual void CalcPrimaryObjectName(SQLQualifiedName database, AstTokenIdentifier schema,
                                                     AstTokenIdentifier name)
        {
        }

        protected virtual void CalcChildObjectName(SQLQualifiedName database, AstTokenIdentifier schema,
                                                   AstTokenIdentifier name)
        {
        }

        protected virtual void BeginCalcFields(MetadataObject metadataObject, MetadataRelation relation)
        {
        }

        protected virtual bool NextRecord()
        {
            return false;
        }

        protected virtual bool IsEndOfRelation()
        {
            return true;
        }

        protected string TrimName(string name)
        {
            return TrimSpaces ? name.Trim() : name;
        }

        public void LoadMetadata(MetadataContainer metadataContainer, MetadataFilter metadataFilter,
                                 SQLQualifiedName database)
        {
            // The name holders are created once, reused for every record and disposed in finally.
            SQLQualifiedName primaryDatabase = new SQLQualifiedName(SQLContext);
            SQLQualifiedName childDatabase = new SQLQualifiedName(SQLContext);
            AstTokenIdentifier primarySchema = new AstTokenIdentifier(SQLContext);
            AstTokenIdentifier childSchema = new AstTokenIdentifier(SQLContext);
            AstTokenIdentifier primaryName = new AstTokenIdentifier(SQLContext);
            AstTokenIdentifier childName = new AstTokenIdentifier(SQLContext);
            SQLQualifiedName tieldName = new SQLQualifiedName(SQLContext);
            SQLQualifiedName cfieldName = new SQLQualifiedName(SQLContext);
            MetadataRelation relation = null;
            // Stored before Init so that every hook can read them.
            _metadataFilter = metadataFilter;
            _metadataContainer = metadataContainer;
            // Updates are batched for the whole load; EndUpdate is the last step in finally.
            MetadataContainer.BeginUpdate();
            try
            {
                SQLQualifiedName defDatabase;
                // The default database is looked up only when the syntax supports databases and no
                // database was requested; otherwise an explicit database takes precedence below.
                if (SQLContext.SyntaxProvider.IsSupportDatabases() && Helpers.IsQualifiedNameEmpty(database))
                    defDatabase = SQLContext.SyntaxProvider.GetDefaultDatabaseName(SQLContext);
                else defDatabase = null;
                Init();
                while (NextRecord())
                {
                    // Names are reset for each record, so if a hook sets nothing the name stays
                    // empty and the record is skipped.
                    primaryName.Token = "";
                    primaryName.CaseSensitive = SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive();
                    primarySchema.Token = "";
                    primarySchema.CaseSensitive = SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive();
                    primaryDatabase.Clear();
                    childDatabase.Clear();
                    CalcPrimaryObjectName(primaryDatabase, primarySchema, primaryName);
                    // For example, with no requested database and a default of Sales, a primary
                    // name with no database is looked up in Sales.
                    if (SQLContext.SyntaxProvider.IsSupportDatabases() && Helpers.IsQualifiedNameEmpty(primaryDatabase))
                    {
                        if (!Helpers.IsQualifiedNameEmpty(database)) primaryDatabase.Assign(database);
                        else if (!Helpers.IsQualifiedNameEmpty(defDatabase)) primaryDatabase.Assign(defDatabase);
                    }
                    if (!primaryName.IsEmpty())
                    {
                        // A record whose primary table is not in the container adds nothing.
                        MetadataTable firstTable = metadataContainer.FindTableByName(primaryName, primarySchema,
                                                                                     primaryDatabase);
                        if (firstTable != null)
                        {
                            childName.Token = "";
                            childName.CaseSensitive = SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive();
                            childSchema.Token = "";
                            childSchema.CaseSensitive = SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive();
                            CalcChildObjectName(childDatabase, childSchema, childName);
                            if (SQLContext.SyntaxProvider.IsSupportDatabases() && Helpers.IsQualifiedNameEmpty(childDatabase))
                            {
                                if (!Helpers.IsQualifiedNameEmpty(database)) childDatabase.Assign(database);
                                else if (!Helpers.IsQualifiedNameEmpty(defDatabase)) childDatabase.Assign(defDatabase);
                            }
                            if (!childName.IsEmpty())
                            {
                                // Each record adds one relation with one key field and one child
                                // field. The hooks run in the order BeginRelation,
                                // BeginCalcFields, CalcRelationFieldNames, EndCalcFields,
                                // EndRelation, and each end hook is called in finally.
                                relation = firstTable.Relations.Add();
                                relation.ChildDatabase = childDatabase;
                                relation.ChildSchema = childSchema;
                                relation.ChildName = childName;
                                BeginRelation(firstTable, relation);
                                try
                                {
                                    BeginCalcFields(firstTable, relation);
                                    try
                                    {
                                        // Cleared so that values from the previous record do not
                                        // carry over.
                                        tieldName.Clear();
                                        cfieldName.Clear();
                                        CalcRelationFieldNames(firstTable, relation, tieldName, cfieldName);
                                        relation.KeyFields.Add(tieldName);
                                        relation.ChildFields.Add(cfieldName);
                                    }
                                    finally
                                    {
                                        EndCalcFields();
                                    }
                                }
                                finally
                                {
                                    EndRelation(firstTable, relation);
                                }
                            }
                        }
                    }
                    // Removes an earlier equal relation so that the newest one is kept. For
                    // example, in [A, B, A2] where A2 matches A, i is 2 and FindRelation finds A
                    // at 0, so index 0 is deleted.
                    if (relation != null)
                    {
                        MetadataRelationList relations = relation.Relations;
                        int i = relations.IndexOf(relation);
                        int j = relations.FindRelation(relation.KeyFields, relation.ChildSchema,
                                                       relation.ChildName, relation.ChildFields, relation.ChildDatabase);
                        if (i != -1 && j != -1 && j < i) relations.Delete(j);
                    }
                }
            }
            finally
            {
                // Close runs before the holders are disposed and before EndUpdate, even when a
                // hook throws.
                Close();
                primaryDatabase.Dispose();
                childDatabase.Dispose();
                primarySchema.Dispose();
                childSchema.Dispose();
                primaryName.Dispose();
                childName.Dispose();
                tieldName.Dispose();
                cfieldName.Dispose();
                MetadataContainer.EndUpdate();
            }
        }

        protected virtual void BeginRelation(MetadataObject metadataObject, MetadataRelation relation)
        {
        }

        protected virtual void EndRelation(MetadataObject metadataObject, MetadataRelation relation)
        {
        }

        protected virtual void EndCalcFields()
        {
        }

        /// <summary>
        /// A subclass writes the key field into parentField and the matching child field into
        /// childField; the base leaves both cleared, as LoadMetadata passed them.
        /// </summary>
        protected virtual void CalcRelationFieldNames(MetadataObject metadataObject, MetadataRelation relation,
                                                      SQLQualifiedName parentField, SQLQualifiedName childField)
        {
        }

        protected virtual void NextRelationFields()
        {
        }
    }
}
