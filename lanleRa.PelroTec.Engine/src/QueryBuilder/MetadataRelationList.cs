/*
 * Keeps the relations of one metadata owner as a typed collection of MetadataRelation, serialized
 * under the relation XML tag. AddRelation creates and fills a relation inside one update bracket.
 * FindRelation looks up an existing relation by its child table and column lists, so callers can
 * check for a match before adding.
 */
using System;
using System.Collections.Generic;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
////////////////////////////////////////////////////////////////////////////////

  public class MetadataRelationList : MetadataCollectionBase

  {
    public MetadataRelation this[int index] { get { return GetItem(index); }
      set { SetItem(index, value); } }

    /// <summary>
    /// Passing the item type to the base lets the untyped base Add and Insert create
    /// MetadataRelation objects, which the typed wrappers below cast back.
    /// </summary>
    public MetadataRelationList(MetadataBase parent, BaseSQLContext sqlContext) :
      base(parent, sqlContext, typeof(MetadataRelation))
    {
    }

    private MetadataRelation GetItem(int index)
    {
      return (MetadataRelation)Items[index];
    }

    private void SetItem(int index, MetadataRelation value)
    {
      base[index] = value;
    }

    protected override string GetXMLItemName()
    {
      return Helpers.xmlRelationTag;
    }

    public MetadataRelation Add()
    {
      return (MetadataRelation)base.Add();
    }

    public int IndexOf(MetadataRelation item)
    {
      return base.IndexOf(item);
    }

    public MetadataRelation Insert(int index)
    {
      return (MetadataRelation)base.Insert(index);
    }

    public int Remove(MetadataRelation item)
    {
      return base.Remove(item);
    }

    public MetadataRelation AddRelation(MetadataQualifiedNameList keyFields,
      AstTokenIdentifier childSchema,
      AstTokenIdentifier childName,
      MetadataQualifiedNameList childFields,
      SQLQualifiedName childDatabase)
    {
      BeginUpdate();
      MetadataRelation result;
      try
      {
        // The new item is already in the list before its values are set. The setters copy the
        // arguments, so the caller keeps its own objects. Each of the three name setters rebuilds
        // ChildTable, so the last one leaves it complete.
        result = Add();
        result.KeyFields = keyFields;
        result.ChildDatabase = childDatabase;
        result.ChildSchema = childSchema;
        result.ChildName = childName;
        result.ChildFields = childFields;
      }
      finally
      {
        EndUpdate();
      }

      return result;
    }

    /// <summary>
    /// A linear scan that returns the first match or -1. Counts and child table parts are compared
    /// first; then key and child columns are compared pair by pair in order, so [A, B] does not
    /// match [B, A]. Cardinalities and Inverted are not compared. keyFields and childFields must be
    /// non-null, since their Count is read directly.
    /// </summary>
    public int FindRelation(MetadataQualifiedNameList keyFields,
        AstTokenIdentifier childSchema,
        AstTokenIdentifier childName,
        MetadataQualifiedNameList childFields,
        SQLQualifiedName childDatabase)
    {
      for (int i = 0; i < Count; i++)
      {
        MetadataRelation cmp = this[i];
        if (keyFields.Count == cmp.KeyFields.Count &&
            childFields.Count == cmp.ChildFields.Count &&
            SQLContext.IsIdentifiersEqual(childName, cmp.ChildName) &&
            SQLContext.IsIdentifiersEqual(childSchema, cmp.ChildSchema) &&
            SQLContext.IsQualifiedNamesEqual(childDatabase, cmp.ChildDatabase))
        {
          // Set when a column pair differs, so the loop moves on to the next relation without
          // returning.
          bool cont = false;
          for (int j = 0; j < keyFields.Count; j++)
          {
            if (!SQLContext.IsQualifiedNamesEqual(keyFields[j], cmp.KeyFields[j]))
            {
              cont = true;
              break;
            }
          }
          if (!cont)
          {
            for (int j = 0; j < childFields.Count; j++)
            {
              if (!SQLContext.IsQualifiedNamesEqual(childFields[j], cmp.ChildFields[j]))
              {
                cont = true;
                break;
              }
            }
            if (!cont)
            {
              return i;
            }
          }
        }
      }
      return -1;
    }
  }

////////////////////////////////////////////////////////////////////////////////
}
