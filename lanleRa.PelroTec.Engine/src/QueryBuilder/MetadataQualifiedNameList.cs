/*
 * Wraps a SQLQualifiedNameList of column names so that every change made through Add, Clear,
 * Delete, Insert, Move and Remove is followed by NotifyUpdated on the owning metadata object.
 * Reads, lookups and XML saving and loading are passed straight to Items. Add stores a clone of
 * the name it receives, so the caller keeps and disposes its own object. The string and identifier
 * overloads build a temporary name, add it, and then dispose the temporary.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
  public class MetadataQualifiedNameList : MetadataBase
  {
    public SQLQualifiedNameList Items;

    public int Count { get { return GetCount(); } }

    public SQLQualifiedName this[int index] { get { return GetItem(index); }
      set { SetItem(index, value); } }

    public MetadataQualifiedNameList(MetadataBase parent, BaseSQLContext sqlContext) : base(parent, sqlContext)
    {
      Items = new SQLQualifiedNameList(sqlContext);
    }

    public override void Dispose()
    {
      // The null check and the reset make a second Dispose call skip the list and go straight to
      // the base.
      if (Items != null)
      {
        Items.Dispose();
        Items = null;
      }
      base.Dispose();
    }

    private int GetCount()
    {
      return Items.Count;
    }

    private SQLQualifiedName GetItem(int index)
    {
      return Items[index];
    }

    private void SetItem(int index, SQLQualifiedName value)
    {
      Items[index] = value;
    }

    internal XmlElement GetXMLNode(XmlDocument doc, string nodeName, string itemsName)
    {
      return Items.GetXMLNode(doc, nodeName, itemsName);
    }

    internal void LoadFromXMLNode(XmlElement node, string itemsName)
    {
      Items.LoadFromXMLNode(node, itemsName);
    }

    public override void Assign(object source)
    {
      base.Assign(source);

      // Items are copied only from another MetadataQualifiedNameList; for any other source only
      // the base state is assigned.
      if (source is MetadataQualifiedNameList)
      {
        Items.Assign(((MetadataQualifiedNameList)source).Items);
      }
    }

    public int Add(SQLQualifiedName item)
    {
      int result =  Items.Add(item.Clone(SQLContext));
      NotifyUpdated();
      return result;
    }

    public int Add(string name)
    {
      // The parsed name is only a template, because Add(SQLQualifiedName) keeps a clone; the
      // finally block disposes it whether or not the add succeeds.
      SQLQualifiedName name2 = SQLContext.ParseQualifiedNameQuoteIfNeed(name);
      try
      {
        return Add(name2);
      }
      finally
      {
        name2.Dispose();
      }
    }

    public int Add(AstTokenIdentifier identifier)
    {
      SQLQualifiedName name = new SQLQualifiedName(SQLContext);
      try
      {
        // Builds a one-part name, for example [CustomerID], from a clone of the identifier, so the
        // list never holds the caller's identifier.
        name.Add(identifier.Clone(SQLContext));
        return Add(name);
      }
      finally
      {
        name.Dispose();
      }
    }

    [Obsolete("Use Add() method instead.")]
    public int AddField(string name)
    {
      return Add(name);
    }

    public void Clear()
    {
      Items.Clear();
      NotifyUpdated();
    }

    public void Delete(int index)
    {
      Items.RemoveAt(index);
      NotifyUpdated();
    }

    public int IndexOf(SQLQualifiedName item)
    {
      return Items.IndexOf(item);
    }

    public void Insert(int index, SQLQualifiedName item)
    {
      Items.Insert(index, item);
      NotifyUpdated();
    }

    public void Move(int curIndex, int newIndex)
    {
      Items.Move(curIndex, newIndex);
      NotifyUpdated();
    }

    public int Remove(SQLQualifiedName item)
    {
      int result = Items.Remove(item);
      NotifyUpdated();
      return result;
    }

    public int Remove(string name)
    {
      // Returns the index the name had before removal, or -1 when no entry matches and nothing is
      // changed.
      int result = FindByName(name);
      if (result != -1)
      {
        Remove(this[result]);
      }
      return result;
    }

    public void RemoveAt(int index)
    {
      Items.RemoveAt(index);
    }

    public int FindByName(SQLQualifiedName name)
    {
      return Items.FindByName(name);
    }

    public int FindByName(string name)
    {
      return Items.FindByName(name);
    }
  }
}
