/*
 * Keeps deduplicated lists of the columns and database objects that a query refers to. StatsColumn
 * and StatsObject hold private clones of the qualified names they are given and dispose them,
 * while metadata objects and fields are only referenced. The list classes dispose their entries on
 * Clear. Lookups match by metadata reference when metadata is present, and otherwise compare names
 * through the SQL context. Assign copies a source of the same type, and AddColumns and AddObjects
 * merge another list and report how many entries were new.
 */
using System;
using System.Collections.Generic;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{

  /// <summary>
  /// Simple column which could be optionally bounded to metadata field
  /// </summary>
  public class StatsColumn : IDisposable
  {
    private BaseSQLContext _sqlContext;
    private MetadataField _metadataField;
    private MetadataObject _metadataObject;
    /// <summary>
    /// Both names are clones owned by this column. Assign copies into them instead of replacing
    /// them, so they stay valid until Dispose.
    /// </summary>
    private SQLQualifiedName _objectName;
    private SQLQualifiedName _name;

    /// <summary>
    /// SQL Context
    /// </summary>
    public BaseSQLContext SQLContext
    {
      get { return _sqlContext; }
    }

    /// <summary>
    /// Related metadata object
    /// </summary>
    public MetadataObject MetadataObject
    {
      get { return _metadataObject; }
    }

    /// <summary>
    /// Name it given as database object name
    /// </summary>
    public SQLQualifiedName ObjectName
    {
      get { return _objectName; }
    }

    /// <summary>
    /// Related metadata field
    /// </summary>
    public MetadataField MetadataField
    {
      get { return _metadataField; }
    }

    /// <summary>
    /// Name of stats
    /// </summary>
    public SQLQualifiedName Name
    {
      get { return _name; }
    }

    public StatsColumn(BaseSQLContext sqlContext, MetadataObject metadataObject, SQLQualifiedName objectName, MetadataField metadataField, SQLQualifiedName name)
    {
      _sqlContext = sqlContext;
      _metadataObject = metadataObject;
      // objectName and name must not be null, since both are cloned here. Cloning lets the caller
      // dispose its own names independently.
      _objectName = (SQLQualifiedName)objectName.Clone(SQLContext);
      _metadataField = metadataField;
      _name = (SQLQualifiedName)name.Clone(SQLContext);
    }

    /// <summary>
    /// Disposes the object
    /// </summary>
    public void Dispose()
    {
      // Only the cloned names are disposed. The metadata object and field are shared references
      // and are left alone.
      _objectName.Dispose();
      _name.Dispose();
    }
    
    /// <summary>
    /// A source of any other type is ignored. Metadata references are shared with the source, while
    /// the names are copied into this column's own instances.
    /// </summary>
    public void Assign(object source)
    {
      if (source is StatsColumn)
      {
        _metadataObject = ((StatsColumn)source).MetadataObject;
        _objectName.Assign(((StatsColumn)source).ObjectName);
        _metadataField = ((StatsColumn)source).MetadataField;
        _name.Assign(((StatsColumn)source).Name);
      }
    }
  }

  /// <summary>
  /// List of simple columns
  /// </summary>
  public class StatsColumns : IDisposable
  {
    private BaseSQLContext _sqlContext;
    /// <summary>
    /// SQL Context
    /// </summary>
    public BaseSQLContext SQLContext
    {
      get { return _sqlContext; }
    }

    /// <summary>
    /// Count of columns
    /// </summary>
    public int Count
    {
      get { return GetCount(); }
    }

    /// <summary>
    /// Item at index
    /// </summary>
    public StatsColumn this[int index]
    {
      get { return Items[index]; }
    }

    /// <summary>
    /// Adding to Items directly skips the duplicate check of AddColumnIfNotExists. Clear still
    /// disposes whatever the list holds.
    /// </summary>
    public readonly List<StatsColumn> Items = new List<StatsColumn>();

    public StatsColumns(BaseSQLContext sqlContext)
    {
      _sqlContext = sqlContext;
    }

    /// <summary>
    /// Disposes the object
    /// </summary>
    public void Dispose()
    {
      Clear();
    }

    private int GetCount()
    {
      return Items.Count;
    }

    /// <summary>
    /// Replaces the contents: the existing columns are disposed, then each source column is
    /// re-added through AddColumn, so its names are cloned again. Duplicates in the source are
    /// kept.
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
    /// Finds column in list
    /// </summary>
    /// <param name="metadataObject">Object to search related simple column from</param>
    /// <param name="objectName">Name of database object to search related simple column from</param>
    /// <param name="metadataField">Field to search related simple column from</param>
    /// <param name="name">Name of simple column to search related simple column from. If null, <see cref="objectName"/>, <see cref="metadataField"/> fields are used</param>
    /// <returns></returns>
    public StatsColumn FindColumn(MetadataObject metadataObject, SQLQualifiedName objectName, MetadataField metadataField, SQLQualifiedName name)
    {
      // Picks the match rule by which metadata arguments are null, and returns the first match or
      // null. With both object and field set, only the references are compared and the names are
      // ignored. With only the object set, the object reference and the column name must match.
      // With only the field set, the object name and the field reference must match. With neither
      // set, both names must match.
      StatsColumn result;
      if (metadataObject != null)
      {
        if (metadataField != null)
        {
          for (int i = 0; i < Count; i++)
          {
            result = Items[i];
            if (result.MetadataObject == metadataObject && result.MetadataField == metadataField)
              return result;
          }
        }
        else
          for (int i = 0; i < Count; i++)
          {
            result = Items[i];
            // Names are compared by the SQL context, so its own rules decide whether two names are
            // equal.
            if (result.MetadataObject == metadataObject && SQLContext.IsQualifiedNamesEqual(result.Name, name))
              return result;
          }
      }
      else if (metadataField != null)
      {
        for (int i = 0; i < Count; i++)
        {
          result = Items[i];
          if (SQLContext.IsQualifiedNamesEqual(result.ObjectName, objectName) && result.MetadataField == metadataField)
            return result;
        }
      }
      else
        for (int i = 0; i < Count; i++)
        {
          result = Items[i];
          if (SQLContext.IsQualifiedNamesEqual(result.ObjectName, objectName) && SQLContext.IsQualifiedNamesEqual(result.Name, name))
            return result;
        }
      result = null;
      return result;
    }

    /// <summary>
    /// Adds one more column to collection
    /// </summary>
    /// <param name="metadataObject">Object to search related simple column from</param>
    /// <param name="objectName">Name of database object to search related simple column from</param>
    /// <param name="metadataField">Field to search related simple column from</param>
    /// <param name="name">Name of simple column to search related simple column from. If null, <see cref="objectName"/>, <see cref="metadataField"/> fields are used</param>
    /// <returns></returns>
    public StatsColumn AddColumn(MetadataObject metadataObject, SQLQualifiedName objectName, MetadataField metadataField, SQLQualifiedName name)
    {
      // Never checks for duplicates. The new column clones both names, so the caller keeps
      // ownership of its arguments.
      StatsColumn column = new StatsColumn(SQLContext, metadataObject, objectName, metadataField, name);
      Items.Add(column);
      return column;
    }

    /// <summary>
    /// Adds one more column to collection if not exists
    /// </summary>
    /// <param name="metadataObject">Object to search related simple column from</param>
    /// <param name="objectName">Name of database object to search related simple column from</param>
    /// <param name="metadataField">Field to search related simple column from</param>
    /// <param name="name">Name of simple column to search related simple column from. If null, <see cref="objectName"/>, <see cref="metadataField"/> fields are used</param>
    /// <returns>1 if column was added, 0 if column already exists</returns>
    public int AddColumnIfNotExists(MetadataObject metadataObject, SQLQualifiedName objectName, MetadataField metadataField, SQLQualifiedName name)
    {
      // Uses FindColumn's rules, so two columns with the same metadata object and field count as
      // one even when their names differ.
      if (FindColumn(metadataObject, objectName, metadataField, name) == null)
      {
        AddColumn(metadataObject, objectName, metadataField, name);
        return 1;
      }
      else
        return 0;
    }

    /// <summary>
    /// Adds all objects from specified list if does not exists yet
    /// </summary>
    /// <param name="statsColumns"></param>
    /// <returns></returns>
    public int AddColumns(StatsColumns statsColumns)
    {
      // Returns how many columns were new. Merging three columns, one of which is already present,
      // returns 2.
      int result = 0;
      for (int i = 0; i < statsColumns.Count; i++)
      {
        StatsColumn col = statsColumns[i];
        result += AddColumnIfNotExists(col.MetadataObject, col.ObjectName, col.MetadataField, col.Name);
      }
      return result;
    }

    /// <summary>
    /// Clears collection
    /// </summary>
    public void Clear()
    {
      // Each entry is disposed before the list is emptied, so the columns removed here must not be
      // used afterwards.
      for (int i = 0; i < Count; i++)
        this[i].Dispose();
      Items.Clear();
    }
  }

  /// <summary>
  /// Single object, may be with one more other names (aliases)
  /// </summary>
  public class StatsObject : IDisposable
  {
    private BaseSQLContext _sqlContext;
    private MetadataObject _metadataObject;
    private SQLQualifiedName _name;
    /// <summary>
    /// Holds the distinct aliases under which this object appears. The list is created empty and is
    /// owned and disposed by the object.
    /// </summary>
    private AstIdentifierList _aliases;

    /// <summary>
    /// SQL Context
    /// </summary>
    public BaseSQLContext SQLContext
    {
      get { return _sqlContext; }
    }

    /// <summary>
    /// Related metadata object
    /// </summary>
    public MetadataObject MetadataObject
    {
      get { return _metadataObject; }
    }

    /// <summary>
    /// Name of object
    /// </summary>
    public SQLQualifiedName Name
    {
      get { return _name; }
    }

    /// <summary>
    /// Aliases of object
    /// </summary>
    public AstIdentifierList Aliases
    {
      get { return _aliases; }
    }

    public StatsObject(BaseSQLContext sqlContext, MetadataObject metadataObject, SQLQualifiedName name)
    {
      _sqlContext = sqlContext;
      _metadataObject = metadataObject;
      // name must not be null, because it is cloned so that the object owns its copy.
      _name = (SQLQualifiedName)name.Clone(SQLContext);
      _aliases = new AstIdentifierList(SQLContext);
    }

    /// <summary>
    /// Disposes the object
    /// </summary>
    public void Dispose()
    {
      _name.Dispose();
      _aliases.Dispose();
    }

    /// <summary>
    /// The metadata reference is shared, while the name and the alias list are copied into this
    /// object's own instances. Other source types are ignored.
    /// </summary>
    public void Assign(object source)
    {
      if (source is StatsObject)
      {
        _metadataObject = ((StatsObject)source).MetadataObject;
        _name.Assign(((StatsObject)source).Name);
        _aliases.Assign(((StatsObject)source).Aliases);
      }
    }
  }

  /// <summary>
  /// List of objects
  /// </summary>
  public class StatsObjects : IDisposable
  {
    private BaseSQLContext _sqlContext;

    /// <summary>
    /// SQL Context
    /// </summary>
    public BaseSQLContext SQLContext
    {
      get { return _sqlContext; }
    }

    /// <summary>
    /// Dispose sets this to null, after which Count, the indexer and Clear can no longer be used.
    /// </summary>
    public List<StatsObject> Items;

    /// <summary>
    /// Count of items
    /// </summary>
    public int Count
    {
      get { return GetCount(); }
    }

    /// <summary>
    /// Item at index
    /// </summary>
    public StatsObject this[int index]
    {
      get { return Items[index]; }
    }

    public StatsObjects(BaseSQLContext sqlContext)
    {
      _sqlContext = sqlContext;
      Items = new List<StatsObject>();
    }

    /// <summary>
    /// Disposes the object
    /// </summary>
    public void Dispose()
    {
      Clear();
      Items = null;
    }

    private int GetCount()
    {
      return Items.Count;
    }

    /// <summary>
    /// An object bound to metadata is matched by reference alone, and the name is ignored. An
    /// unbound object matches only other unbound entries with an equal name. So two references to
    /// the same table collapse into one entry, but an unresolved name X never matches a resolved
    /// object named X.
    /// </summary>
    private StatsObject FindObject(MetadataObject metadataObject, SQLQualifiedName name)
    {
      StatsObject result;
      if (metadataObject != null)
      {
        for (int i = 0; i < Count; i++)
        {
          result = Items[i];
          if (result.MetadataObject == metadataObject)
            return result;
        }
        result = null;
      }
      else
      {
        for (int i = 0; i < Count; i++)
        {
          result = Items[i];
          if (result.MetadataObject == null && SQLContext.IsQualifiedNamesEqual(result.Name, name))
            return result;
        }
        result = null;
      }
      return result;
    }

    /// <summary>
    /// Re-adds each source object by its metadata and name only, so the source objects' aliases are
    /// not copied here.
    /// </summary>
    public void Assign(object source)
    {
      if (source is StatsObjects)
      {
        Clear();
        for (int i = 0; i < ((StatsObjects)source).Count; i++)
        {
          StatsObject col = ((StatsObjects)source)[i];
          AddObject(col.MetadataObject, col.Name);
        }
      }
    }
    
    public StatsObject AddObject(MetadataObject metadataObject, SQLQualifiedName name)
    {
      StatsObject newObject = new StatsObject(SQLContext, metadataObject, name);
      Items.Add(newObject);
      return newObject;
    }

    /// <summary>
    /// Adds the object if it is absent and returns 1, or returns 0 if it already exists. In both
    /// cases the alias is attached if it is non-empty and not yet listed. For Emp e1 followed by
    /// Emp e2, the second call returns 0 and leaves one entry with aliases e1 and e2.
    /// </summary>
    public int AddObjectIfNotExists(MetadataObject metadataObject, SQLQualifiedName name, SQLAliasObjectAlias alias)
    {
      int result;
      StatsObject obj = FindObject(metadataObject, name);
      if (obj == null)
      {
        obj = AddObject(metadataObject, name);
        result = 1;
      }
      else
        result = 0;
      // FindByIdToken returns -1 when the alias is absent. A clone is stored, so the list owns it.
      if (alias != null && alias.Alias != null && !alias.Alias.IsEmpty() && (obj.Aliases.FindByIdToken(alias.Alias) == -1))
        obj.Aliases.Add(alias.Alias.Clone(SQLContext));
      return result;
    }

    /// <summary>
    /// Merges another list: missing objects are added and counted, and every alias of each source
    /// object is attached to the matching entry unless it is already there.
    /// </summary>
    public int AddObjects(StatsObjects statsObjects)
    {
      int result = 0;
      for (int i = 0; i < statsObjects.Count; i++)
      {
        StatsObject so = statsObjects[i];
        StatsObject foundObj = FindObject(so.MetadataObject, so.Name);
        if (foundObj == null)
        {
          foundObj = AddObject(so.MetadataObject, so.Name);
          result++;
        }
        for (int j = 0; j < so.Aliases.Count; j++)
          if (foundObj.Aliases.FindByIdToken(so.Aliases[j]) == -1)
            foundObj.Aliases.Add(so.Aliases[j].Clone(SQLContext));
      }
      return result;
    }

    /// <summary>
    /// Clears collection
    /// </summary>
    public void Clear()
    {
      // Disposes each object, including its name and aliases, before emptying the list.
      for (int i = 0; i < Count; i++)
        this[i].Dispose();
      Items.Clear();
    }
  }
}
