/*
 * Holds one relation from a table to a child table: the key columns and their cardinality, the
 * child's database, schema and name, the child columns and their cardinality, and an Inverted
 * flag. The three child name parts are the source of truth. After each change to them,
 * UpdateChildFullName rebuilds ChildTable from them, and most setters then call NotifyUpdated.
 * Relations are written to and read from XML elements, copied with Assign, and reached through
 * their containing MetadataRelationList.
 */
using System;
using System.Xml;
using lanleRa.PelroTec.Engine.Helpers;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{

////////////////////////////////////////////////////////////////////////////////

  public class MetadataRelation : MetadataCollectionItemBase
  {
    public MetadataRelationList Relations { get { return GetRelations(); } }

    /// <summary>
    /// The setters copy into the existing objects instead of replacing them, so the lists and names
    /// created in the constructor stay owned by this relation for its whole lifetime.
    /// </summary>
    public MetadataQualifiedNameList KeyFields { get { return _keyFields; } set { SetKeyFields(value); } }
    public MetadataRelationCardinality KeyCardinality { get { return _keyCardinality; } set { SetKeyCardinality(value); } }
    public AstTokenIdentifier ChildSchema { get { return _childSchema; } set { SetChildSchema(value); } }
    public AstTokenIdentifier ChildName { get { return _childName; } set { SetChildName(value); } }
    public SQLQualifiedName ChildDatabase { get { return _childDatabase; } set { SetChildDatabase(value); } }
    /// <summary>
    /// Read-only here; ChildTableStr sets it through the name parts.
    /// </summary>
    public SQLQualifiedName ChildTable { get { return _childTable; } }
    public MetadataQualifiedNameList ChildFields { get { return _childFields; } set { SetChildFields(value); } }
    public MetadataRelationCardinality ChildCardinality { get { return _childCardinality; } set { SetChildCardinality(value); } }

    public string ChildSchemaStr { get { return GetChildSchemaStr(); } set { SetChildSchemaStr(value); } }
    public string ChildNameStr { get { return GetChildNameStr(); } set { SetChildNameStr(value); } }
    public string ChildDatabaseStr { get { return GetChildDatabaseStr(); } set { SetChildDatabaseStr(value); } }
    public string ChildTableStr { get { return GetChildTableStr(); } set { SetChildTableStr(value); } }
    public string ChildSchemaStrNotQuoted { get { return GetChildSchemaStrNotQuoted(); } }
    public string ChildNameStrNotQuoted { get { return GetChildNameStrNotQuoted(); } }
    public string ChildDatabaseStrNotQuoted { get { return GetChildDatabaseStrNotQuoted(); } }
    public string ChildTableStrNotQuoted { get { return GetChildTableStrNotQuoted(); } }

    /// <summary>
    /// Only stored and written to XML as type="fk"; nothing in this class changes the key or child
    /// data because of it.
    /// </summary>
    public bool Inverted { get { return _inverted; } set { _inverted = value; } }

    private bool _inverted;
                   
    private MetadataQualifiedNameList _keyFields;
    private MetadataRelationCardinality _keyCardinality;

    private SQLQualifiedName _childDatabase;
    private AstTokenIdentifier _childSchema;
    private AstTokenIdentifier _childName;
    private SQLQualifiedName _childTable;
    private MetadataQualifiedNameList _childFields;
    private MetadataRelationCardinality _childCardinality;

    public MetadataRelation(MetadataBase parent, BaseSQLContext sqlContext) : base(parent, sqlContext)
    {
      _keyFields = new MetadataQualifiedNameList(this, SQLContext);
      // A new relation defaults to one key row for many child rows.
      _keyCardinality = MetadataRelationCardinality.One;

      _childDatabase = new SQLQualifiedName(SQLContext);
      _childSchema = new AstTokenIdentifier(SQLContext);
      _childName = new AstTokenIdentifier(SQLContext);
      _childTable = new SQLQualifiedName(SQLContext);
      _childFields = new MetadataQualifiedNameList(this, SQLContext);
      _childCardinality = MetadataRelationCardinality.Many;
      _inverted = false;
    }

    public override void Dispose()
    {
      _keyFields.Dispose();

      _childDatabase.Dispose();
      _childSchema.Dispose();
      _childName.Dispose();
      _childTable.Dispose();
      _childFields.Dispose();

      base.Dispose();
    }

    /// <summary>
    /// The reference check makes assigning the list's own instance a no-op that sends no
    /// notification; null empties the list instead of replacing it.
    /// </summary>
    private void SetKeyFields(MetadataQualifiedNameList value)
    {
      if (_keyFields != value)
      {
        if (value != null)
          _keyFields.Assign(value);
        else
          _keyFields.Clear();
        NotifyUpdated();
      }
    }

    private void SetChildDatabase(SQLQualifiedName value)
    {
      if (value != null)
        _childDatabase.Assign(value);
      else
        _childDatabase.Clear();

      UpdateChildFullName();

      NotifyUpdated();
    }

    private void SetChildSchema(AstTokenIdentifier value)
    {
      _childSchema.Assign(value);
      UpdateChildFullName();

      NotifyUpdated();
    }

    private void SetChildName(AstTokenIdentifier value)
    {
      _childName.Assign(value);
      UpdateChildFullName();

      NotifyUpdated();
    }

    /// <summary>
    /// Parts are inserted at the front, so the result runs from the name outwards: database db,
    /// schema dbo and name Orders give [Orders, dbo, db], and with an empty schema they give
    /// [Orders, db]. Clones are inserted so that ChildTable can be disposed apart from the parts it
    /// was built from.
    /// </summary>
    private void UpdateChildFullName()
    {
      _childTable.Assign(_childDatabase);
      if (!_childSchema.IsEmpty())
      {
        _childTable.Insert(0, _childSchema.Clone(SQLContext));
      }
      _childTable.Insert(0, _childName.Clone(SQLContext));
    }

    private void SetChildFields(MetadataQualifiedNameList value)
    {
      if (_childFields != value)
      {
        if (value != null)
          _childFields.Assign(value);
        else
          _childFields.Clear();
        NotifyUpdated();
      }
    }

    private string GetChildDatabaseStr()
    {
      return ChildDatabase.QualifiedName;
    }

    private string GetChildNameStr()
    {
      return ChildName.SimpleSQL(SQLContext.SQLBuilderExpression);
    }

    private string GetChildSchemaStr()
    {
      return ChildSchema.SimpleSQL(SQLContext.SQLBuilderExpression);
    }

    private string GetChildTableStr()
    {
      return ChildTable.QualifiedName;
    }

    /// <summary>
    /// Compares against the current quoted text, so setting the same value again skips the reparse,
    /// the rebuild and the notification.
    /// </summary>
    private void SetChildDatabaseStr(string value)
    {
      if (value != ChildDatabaseStr)
      {
        if (!String.IsNullOrEmpty(value))
        {
          // A name that cannot be parsed raises AstException with a localized message and leaves
          // the database unchanged.
          SQLQualifiedName qname = SQLContext.ParseQualifiedNameQuoteIfNeed(value);
          if (qname != null)
          {
            _childDatabase.Assign(qname);
          }
          else
          {
            throw new AstException(Helpers.Localizer.GetString("strBadObjectName", Helpers.strBadObjectName));
          }
        }
        else
        {
          _childDatabase.Clear();
        }
        UpdateChildFullName();
        NotifyUpdated();
      }
    }

    private void SetChildNameStr(string value)
    {
      // Unlike SetChildDatabaseStr, there is no equality check here: every call rebuilds
      // ChildTable and notifies, even when the value is unchanged.
      _childName.SetTokenStr(value);
      UpdateChildFullName();
      NotifyUpdated();
    }

    private void SetChildSchemaStr(string value)
    {
      _childSchema.SetTokenStr(value);
      UpdateChildFullName();
      NotifyUpdated();
    }

    private string GetChildDatabaseStrNotQuoted()
    {
      return ChildDatabase.QualifiedNameWithoutQuotes;
    }

    private string GetChildNameStrNotQuoted()
    {
      return ChildName.Token;
    }

    private string GetChildSchemaStrNotQuoted()
    {
      return ChildSchema.Token;
    }

    private string GetChildTableStrNotQuoted()
    {
      return ChildTable.QualifiedNameWithoutQuotes;
    }

    internal override XmlElement GetXMLNode(XmlDocument doc, string nodeName)
    {
      XmlElement result = base.GetXMLNode(doc, nodeName);

      // Only a true Inverted is written; LoadFromXMLNode reads a missing attribute as false.
      if (Inverted)
      {
        result.SetAttribute("type", "fk");
      }

      result.AppendChild(KeyFields.GetXMLNode(doc, Helpers.xmlKeyFieldsTag, Helpers.xmlFieldNameTag));
      result.AppendChild(Helpers.CreateNodeWithValue(doc, Helpers.xmlKeyCardinalityTag,
        Helpers.MetadataRelationCardinalityToString(KeyCardinality)));

      // An empty database and an empty schema are left out of the XML; the name, both field lists
      // and both cardinalities are always written.
      if (ChildDatabase.Count != 0)
      {
        result.AppendChild(ChildDatabase.GetXMLNode(doc, Helpers.xmlChildDatabaseTag, Helpers.xmlItemTag));
      }
      if (!ChildSchema.IsEmpty())
      {
        result.AppendChild(ChildSchema.GetXMLNode(doc, Helpers.xmlChildSchemaTag));
      }
      result.AppendChild(ChildName.GetXMLNode(doc, Helpers.xmlChildNameTag));
      result.AppendChild(ChildFields.GetXMLNode(doc, Helpers.xmlChildFieldsTag, Helpers.xmlFieldNameTag));
      result.AppendChild(Helpers.CreateNodeWithValue(doc, Helpers.xmlChildCardinalityTag,
        Helpers.MetadataRelationCardinalityToString(ChildCardinality)));

      return result;
    }

    internal override void LoadFromXMLNode(XmlElement node)
    {
      base.LoadFromXMLNode(node);

      string val = node.GetAttribute("type");
      // Matched case-insensitively, so both "fk" as written by GetXMLNode and "FK" read as
      // inverted.
      if (!String.IsNullOrEmpty(val) && String.Compare(val, "FK", true) == 0)
      {
        Inverted = true;
      }
      else
      {
        Inverted = false;
      }

      XmlElement el = Helpers.FindChildElByName(Helpers.xmlKeyFieldsTag, node);
      if (el != null)
      {
        KeyFields.LoadFromXMLNode(el, Helpers.xmlFieldNameTag);
      }

      val = Helpers.GetValueFromChildNode(node, Helpers.xmlKeyCardinalityTag);
      if (!String.IsNullOrEmpty(val))
      {
        KeyCardinality = Helpers.StringToMetadataRelationCardinality(val);
      }
      else
      {
        // A missing cardinality element gives Unknown, not the constructor default of One.
        KeyCardinality = MetadataRelationCardinality.Unknown;
      }

      // A missing child element leaves that part as it was, so loading into a relation that is
      // already in use can keep old values.
      el = Helpers.FindChildElByName(Helpers.xmlChildDatabaseTag, node);
      if (el != null)
      {
        ChildDatabase.LoadFromXMLNode(el, Helpers.xmlItemTag);
      }

      el = Helpers.FindChildElByName(Helpers.xmlChildSchemaTag, node);
      if (el != null)
      {
        ChildSchema.LoadFromXMLNode(el);
      }

      el = Helpers.FindChildElByName(Helpers.xmlChildNameTag, node);
      if (el != null)
      {
        ChildName.LoadFromXMLNode(el);
      }

      el = Helpers.FindChildElByName(Helpers.xmlChildFieldsTag, node);

      // The parts were loaded straight into their objects without going through the setters, so
      // ChildTable must be rebuilt here from the new values.
      UpdateChildFullName();

      if (el != null)
      {
        ChildFields.LoadFromXMLNode(el, Helpers.xmlFieldNameTag);
      }

      val = Helpers.GetValueFromChildNode(node, Helpers.xmlChildCardinalityTag);
      if (!String.IsNullOrEmpty(val))
      {
        ChildCardinality = Helpers.StringToMetadataRelationCardinality(val);
      }
      else
      {
        ChildCardinality = MetadataRelationCardinality.Unknown;
      }
    }

    public override void Assign(object source)
    {
      // All copies happen inside BeginUpdate and EndUpdate, and EndUpdate runs in the finally
      // block even when a copy throws.
      BeginUpdate();
      try
      {
        base.Assign(source);
        if (source is MetadataRelation)
        {
          _inverted = ((MetadataRelation) source)._inverted;

          KeyFields.Assign(((MetadataRelation)source).KeyFields);
          KeyCardinality = ((MetadataRelation)source).KeyCardinality;

          // The parts are assigned directly rather than through the setters, which would rebuild
          // ChildTable three times; instead it is rebuilt once afterwards.
          ChildSchema.Assign(((MetadataRelation)source).ChildSchema);
          ChildName.Assign(((MetadataRelation)source).ChildName);
          ChildDatabase.Assign(((MetadataRelation)source).ChildDatabase);

          UpdateChildFullName();

          ChildFields.Assign(((MetadataRelation)source).ChildFields);
          ChildCardinality = ((MetadataRelation)source).ChildCardinality;

          // Sent only when the source is a MetadataRelation; any other source gets just the base
          // assignment.
          NotifyUpdated();
        }
      }
      finally
      {
        EndUpdate();
      }
    }

    /// <summary>
    /// Casts the owning collection, so a relation held in any other collection type raises
    /// InvalidCastException, and one outside a collection yields null.
    /// </summary>
    public MetadataRelationList GetRelations()
    {
      return (MetadataRelationList)Collection;
    }

    private void SetKeyCardinality(MetadataRelationCardinality value)
    {
      // Assigning the same value sends no notification.
      if (value != KeyCardinality)
      {
        _keyCardinality = value;
        NotifyUpdated();
      }
    }

    private void SetChildCardinality(MetadataRelationCardinality value)
    {
      if (value != ChildCardinality)
      {
        _childCardinality = value;
        NotifyUpdated();
      }
    }
    private void SetChildTableStr(string value)
    {
      // Parses the full name into ChildTable, then copies its items back into ChildName,
      // ChildSchema and ChildDatabase so that the parts and ChildTable agree.
      // Without schema support, every part after the name is the database.
      ChildTable.SetQualifiedName(value);
      int firstDatabasePart = SQLContext.SyntaxProvider.IsSupportSchemas() ? 2 : 1;
      _childDatabase.Clear();
      for (int i = firstDatabasePart; i < _childTable.Count; i++)
        _childDatabase.Insert(_childDatabase.Count, _childTable[i].Clone(SQLContext));
      if (firstDatabasePart == 2 && _childTable.Count > 1)
        _childSchema.Assign(_childTable[1]);
      else
        _childSchema.SetTokenStr(String.Empty);
      if (_childTable.Count > 0)
        _childName.Assign(_childTable[0]);
      else
        _childName.SetTokenStr(String.Empty);
      UpdateChildFullName();
      NotifyUpdated();
    }
  }

////////////////////////////////////////////////////////////////////////////////

}
