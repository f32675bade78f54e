/*
 * Records which database objects and columns a query refers to, keeping duplicates out and
 * counting what each merge adds. A StatsObject pairs an optional metadata object with its own
 * cloned qualified name and a list of aliases; a StatsColumn does the same for an optional object,
 * an object name, an optional field and a column name. The collections match entries by metadata
 * reference when one is given and otherwise by name equality from the SQL context. Their
 * IfNotExists and merge methods return how many entries were new, and Clear disposes entries
 * before emptying the list.
 */
using System;
using System.Collections.Generic;

namespace lanleRa.PelroTec.QueryBuilder
{
    public class StatsObject : IDisposable
    {
        BaseSQLContext fSQLContext = null;
        MetadataObject fMetadataObject = null;
        SQLQualifiedName fName = null;
        AstIdentifierList fAliases;

        public BaseSQLContext SQLContext
        {
            get { return fSQLContext; }
        }

        public MetadataObject MetadataObject
        {
            get { return fMetadataObject; }
        }

        public SQLQualifiedName Name
        {
            get { return fName; }
        }

        public AstIdentifierList Aliases
        {
            get { return fAliases; }
        }


        public StatsObject(BaseSQLContext sqlContext, MetadataObject metadataObject, SQLQualifiedName name)
        {
            fSQLContext = sqlContext;
            fMetadataObject = metadataObject;
            // The name is cloned into this context, so the entry owns the copy. Dispose releases
            // it together with the alias list; the metadata object is only referenced.
            fName = name.Clone(this.SQLContext);
            fAliases = new AstIdentifierList(this.SQLContext);
        }

        public void Dispose()
        {
            fName.Dispose();
            fAliases.Dispose();
        }

        /// <summary>
        /// Copies into the existing name and alias objects through their Assign instead of
        /// replacing them. Other source types are ignored.
        /// </summary>
        public void Assign(object source)
        {
            if (source is StatsObject)
            {
                this.fMetadataObject = ((StatsObject)source).MetadataObject;
                this.fName.Assign(((StatsObject)source).Name);
                this.fAliases.Assign(((StatsObject)source).Aliases);
            }
        }
    }

    public class StatsObjects : IDisposable
    {
        BaseSQLContext fSQLContext;

        public BaseSQLContext SQLContext
        {
            get { return fSQLContext; }
        }

        /// <summary>
        /// Items added straight to this list skip the duplicate checks of the Add methods below.
        /// </summary>
        public readonly List<StatsObject> Items = new List<StatsObject>();

        public int Count
        {
            get { return GetCount(); }
        }

        public StatsObject this[int index]
        {
            get { return Items[index]; }
        }

        public StatsObjects(BaseSQLContext sqlContext)
        {
            fSQLContext = sqlContext;
        }

        public void Dispose()
        {
            Clear();
        }

        int GetCount()
        {
            return Items.Count;
        }

        /// <summary>
        /// With a metadata object, matching is by reference only and the name is ignored. Without
        /// one, an entry matches only if it also lacks a metadata object and its name is equal per
        /// the SQL context. For example, with entries A (object M, name t) and B (no object, name
        /// t), FindObject(null, t) returns B and FindObject(M, x) returns A.
        /// </summary>
        StatsObject FindObject(MetadataObject metadataObject, SQLQualifiedName name)
        {
            StatsObject res;

            if (metadataObject != null)
            {
                for (int i = 0; i < Count; i++)
                {
                    res = this.Items[i];
                    if (object.ReferenceEquals(res.MetadataObject, metadataObject))
                        return res;
                }
                res = null;
            }
            else
            {
                for (int i = 0; i < Count; i++)
                {
                    res = this.Items[i];
                    if (res.MetadataObject == null && this.SQLContext.IsQualifiedNamesEqual(res.Name, name))
                        return res;
                }
                res = null;
            }

            return res;
        }

        /// <summary>
        /// Clears the list, disposing the old entries, then rebuilds each entry from the source's
        /// metadata object and name through AddObject. AddObject starts every entry with an empty
        /// alias list.
        /// </summary>
        public void Assign(object source)
        {
            if (source is StatsObjects)
            {
                Clear();
                for (int i = 0; i < ((StatsObjects)source).Count; i++)
                {
                    StatsObject o = ((StatsObjects)source)[i];
                    AddObject(o.MetadataObject, o.Name);
                }
            }
        }

        /// <summary>
        /// Appends without a duplicate check; the new entry clones the name.
        /// </summary>
        public StatsObject AddObject(MetadataObject metadataObject, SQLQualifiedName name)
        {
            StatsObject res = new StatsObject(this.SQLContext, metadataObject, name);
            this.Items.Add(res);
            return res;
        }

        /// <summary>
        /// Returns 1 if a new entry was created and 0 if a matching one already existed.
        /// </summary>
        public int AddObjectIfNotExists(MetadataObject metadataObject, SQLQualifiedName name, SQLAliasObjectAlias alias)
        {
            int res;
            StatsObject obj = FindObject(metadataObject, name);
            if (obj == null)
            {
                obj = AddObject(metadataObject, name);
                res = 1;
            }
            else
                res = 0;

            // Whether new or found, the entry gains the alias unless it is null, empty or already
            // present by id token, and the alias is cloned into this context. For example, adding
            // table T with alias a, then T with alias b, then T with a again gives one entry with
            // aliases a and b and returns 1, 0, 0.
            if (alias != null && alias.Alias != null && !alias.Alias.IsEmpty() && obj.Aliases.FindByIdToken(alias.Alias) == -1)
                obj.Aliases.Add(alias.Alias.Clone(this.SQLContext));

            return res;
        }

        /// <summary>
        /// Merges another set: unmatched objects are appended and counted, and every source alias
        /// not yet on the target entry is cloned onto it. The result is therefore the number of new
        /// objects, not of new aliases.
        /// </summary>
        public int AddObjects(StatsObjects statsObjects)
        {
            int Result = 0;
            for (int i = 0; i < statsObjects.Count; i++)
            {
                StatsObject fromObject = statsObjects[i];
                StatsObject toObject = this.FindObject(fromObject.MetadataObject, fromObject.Name);
                if (toObject == null)
                {
                    toObject = this.AddObject(fromObject.MetadataObject, fromObject.Name);
                    Result++;
                }
                for (int j = 0; j < fromObject.Aliases.Count; j++)
                {
                    if (toObject.Aliases.FindByIdToken(fromObject.Aliases[j]) == -1)
                        toObject.Aliases.Add(fromObject.Aliases[j].Clone(this.SQLContext));
                }
            }
            return Result;
        }

        /// <summary>
        /// Each entry disposes its own cloned name and alias list before the list is emptied.
        /// </summary>
        public void Clear()
        {
            for (int i = 0; i < Count; i++)
                this[i].Dispose();
            Items.Clear();
        }
    }

    public class StatsColumn : IDisposable
    {
        BaseSQLContext fSQLContext;
        MetadataField fMetadataField;
        MetadataObject fMetadataObject;
        SQLQualifiedName fObjectName;
        SQLQualifiedName fName;

        public BaseSQLContext SQLContext
        {
            get { return fSQLContext; }
        }

        public MetadataObject MetadataObject
        {
            get { return fMetadataObject; }
        }

        public SQLQualifiedName ObjectName
        {
            get { return fObjectName; }
        }

        public MetadataField MetadataField
        {
            get { return fMetadataField; }
        }

        public SQLQualifiedName Name
        {
            get { return fName; }
        }

        /// <summary>
        /// Both names are cloned into this context and owned by the column, which disposes them.
        /// The metadata object and field are only referenced.
        /// </summary>
        public StatsColumn(BaseSQLContext sqlContext, MetadataObject metadataObject, SQLQualifiedName objectName, MetadataField metadataField, SQLQualifiedName name)
        {
            fSQLContext = sqlContext;
            fMetadataObject = metadataObject;

            fObjectName = objectName.Clone(this.SQLContext);
            fMetadataField = metadataField;
            fName = name.Clone(this.SQLContext);
        }

        public void Dispose()
        {
            fObjectName.Dispose();
            fName.Dispose();
        }

        public void Assign(object source)
        {
            if (source is StatsColumn)
            {
                this.fMetadataObject = ((StatsColumn)source).MetadataObject;
                this.fObjectName.Assign(((StatsColumn)source).ObjectName);
                this.fMetadataField = ((StatsColumn)source).MetadataField;
                this.fName.Assign(((StatsColumn)source).Name);
            }
        }
    }

    public class StatsColumns : IDisposable
    {
        BaseSQLContext fSQLContext;

        public BaseSQLContext SQLContext
        {
            get { return fSQLContext; }
        }

        public readonly List<StatsColumn> Items = new List<StatsColumn>();

        public int Count
        {
            get { return GetCount(); }
        }

        public StatsColumn this[int index]
        {
            get { return Items[index]; }
        }

        public StatsColumns(BaseSQLContext sqlContext)
        {
            fSQLContext = sqlContext;
        }

        public void Dispose()
        {
            Clear();
        }

        int GetCount()
        {
            return Items.Count;
        }

        /// <summary>
        /// Clears the list, disposing the old columns, then appends a copy of each source column
        /// through AddColumn, so duplicates in the source are kept.
        /// </summary>
        public void Assign(object source)
        {
            if (source is StatsColumns)
            {
                Clear();
                for (int i = 0; i < ((StatsColumns)source).Count; i++)
                {
                    StatsColumn col = ((StatsColumns)source)[i];
                    AddColumn(col.MetadataObject, col.ObjectName, col.MetadataField, col.Name);
                }
            }
        }

        /// <summary>
        /// Chooses the match rule by which metadata references are given: object and field both by
        /// reference, object by reference plus column name, object name plus field by reference, or
        /// object name plus column name. Names are compared through the SQL context. For example,
        /// FindColumn(null, t, null, c) returns the first column whose object name equals t and
        /// whose name equals c, whatever its metadata references.
        /// </summary>
        public StatsColumn FindColumn(MetadataObject metadataObject, SQLQualifiedName objectName, MetadataField metadataField, SQLQualifiedName name)
        {
            StatsColumn res;
            if (metadataObject != null)
            {
                if (metadataField != null)
                {
                    for (int i = 0; i < Count; i++)
                    {
                        res = this.Items[i];
                        if (object.ReferenceEquals(res.MetadataObject, metadataObject) && object.ReferenceEquals(res.MetadataField, metadataField))
                            return res;
                    }
                }
                else
                {
                    for (int i = 0; i < Count; i++)
                    {
                        res = this.Items[i];
                        if (object.ReferenceEquals(res.MetadataObject, metadataObject) && this.SQLContext.IsQualifiedNamesEqual(res.Name, name))
                            return res;
                    }
                }
            }
            else
                if (metadataField != null)
            {
                for (int i = 0; i < Count; i++)
                {
                    res = this.Items[i];
                    if (this.SQLContext.IsQualifiedNamesEqual(res.ObjectName, objectName) && object.ReferenceEquals(res.MetadataField, metadataField))
                        return res;
                }
            }
            else
            {
                for (int i = 0; i < Count; i++)
                {
                    res = this.Items[i];
                    if (this.SQLContext.IsQualifiedNamesEqual(res.ObjectName, objectName) && this.SQLContext.IsQualifiedNamesEqual(res.Name, name))
                        return res;
                }
            }
            res = null;
            return res;
        }

        public StatsColumn AddColumn(MetadataObject metadataObject, SQLQualifiedName objectName, MetadataField metadataField, SQLQualifiedName name)
        {
            StatsColumn res = new StatsColumn(this.SQLContext, metadataObject, objectName, metadataField, name);
            this.Items.Add(res);
            return res;
        }

        /// <summary>
        /// Returns 1 when a column was appended and 0 when FindColumn found a match; a found column
        /// is left unchanged.
        /// </summary>
        public int AddColumnIfNotExists(MetadataObject metadataObject, SQLQualifiedName objectName, MetadataField metadataField, SQLQualifiedName name)
        {
            int res;
            StatsColumn obj = FindColumn(metadataObject, objectName, metadataField, name);
            if (obj == null)
            {
                AddColumn(metadataObject, objectName, metadataField, name);
                res = 1;
            }
            else
                res = 0;
            return res;
        }

        /// <summary>
        /// Sums AddColumnIfNotExists over the source, so it returns how many columns were new. For
        /// example, 3 source columns with 1 already present gives 2.
        /// </summary>
        public int AddColumns(StatsColumns statsColumns)
        {
            int Result = 0;
            for (int i = 0; i < statsColumns.Count; i++)
            {
                StatsColumn col = statsColumns[i];
                Result += AddColumnIfNotExists(col.MetadataObject, col.ObjectName, col.MetadataField, col.Name);
            }
            return Result;
        }

        public void Clear()
        {
            for (int i = 0; i < Count; i++)
                this[i].Dispose();
            Items.Clear();
        }
    }
}
