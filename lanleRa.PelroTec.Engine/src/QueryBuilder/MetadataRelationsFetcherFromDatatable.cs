/*
 * Supplies the row-level steps of BaseMetadataRelationsFetcher from a DataTable of foreign-key
 * rows. Init turns the configured column names into column indexes, and NextRecord moves a row
 * cursor. The Calc overrides then read the primary and child table names and the key column pair
 * from the current row. A relation spans several consecutive rows, and IsEndOfRelation detects
 * where a new one starts from the ordinal or foreign-key id columns. When FieldsSeparator is set,
 * one row carries all the column names of a key, and they are split apart instead.
 */
using System.Data;
using lanleRa.PelroTec.Engine.Helpers;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
  public class MetadataRelationsFetcherFromDatatable : BaseMetadataRelationsFetcher
  {
    /// <summary>
    /// Ordinal of the last column pair read; IsEndOfRelation compares it with the current row's
    /// ordinal.
    /// </summary>
    public int CurrentOrdinal { get { return _currentOrdinal; } set { _currentOrdinal = value; } }

    /// <summary>
    /// Column indexes that Init fills from the matching name properties such as
    /// PkDatabaseFieldName; -1 means the column is not used.
    /// </summary>
    public int PkDatabaseField { get { return _pkDatabaseField; } set { _pkDatabaseField = value; } }
    public int PkSchemaField { get { return _pkSchemaField; } set { _pkSchemaField = value; } }
    public int PkNameField { get { return _pkNameField; } set { _pkNameField = value; } }
    public int FkDatabaseField { get { return _fkDatabaseField; } set { _fkDatabaseField = value; } }
    public int FkSchemaField { get { return _fkSchemaField; } set { _fkSchemaField = value; } }
    public int FkNameField { get { return _fkNameField; } set { _fkNameField = value; } }
    public int PkField { get { return _pkField; } set { _pkField = value; } }
    public int FkField { get { return _fkField; } set { _fkField = value; } }
    public int OrdinalField { get { return _ordinalField; } set { _ordinalField = value; } }
    public int ForeignKeyIdField { get { return _foreignKeyIdField; } set { _foreignKeyIdField = value; } }
    public string FieldsSeparator { get { return _fieldsSeparator; } set { _fieldsSeparator = value; } }


    public string PkDatabaseFieldName { get { return _pkDatabaseFieldName; } set { _pkDatabaseFieldName = value; } }
    public string PkSchemaFieldName { get { return _pkSchemaFieldName; } set { _pkSchemaFieldName = value; } }
    public string PkNameFieldName { get { return _pkNameFieldName; } set { _pkNameFieldName = value; } }
    public string PkFieldName { get { return _pkFieldName; } set { _pkFieldName = value; } }
    public string FkDatabaseFieldName { get { return _fkDatabaseFieldName; } set { _fkDatabaseFieldName = value; } }
    public string FkSchemaFieldName { get { return _fkSchemaFieldName; } set { _fkSchemaFieldName = value; } }
    public string FkNameFieldName { get { return _fkNameFieldName; } set { _fkNameFieldName = value; } }
    public string FkFieldName { get { return _fkFieldName; } set { _fkFieldName = value; } }
    public string OrdinalFieldName { get { return _ordinalFieldName; } set { _ordinalFieldName = value; } }
    public string ForeignKeyIdFieldName { get { return _foreignKeyIdFieldName; } set { _foreignKeyIdFieldName = value; } }
    
    /// <summary>
    /// Must be set before Init whenever any column name is given, because Init looks the names up
    /// in its Columns.
    /// </summary>
    public DataTable Datatable { get { return _dataTable; } set { _dataTable = value; } }

    private DataTable _dataTable;
    /// <summary>
    /// Row cursor; -1 means before the first row, so the first NextRecord moves to row 0.
    /// </summary>
    private int _index = -1;
    private int _currentOrdinal = int.MaxValue;

    private int _pkDatabaseField;
    private int _pkSchemaField;
    private int _pkNameField;
    private int _fkDatabaseField;
    private int _fkSchemaField;
    private int _fkNameField;
    private int _pkField;
    private int _fkField;
    private int _ordinalField;
    private int _foreignKeyIdField;

    private string _fieldsSeparator;
    private int _currentForeignKeyId;

    /// <summary>
    /// Split column names of the current row when FieldsSeparator is set, indexed together by
    /// _currentOrdinal.
    /// </summary>
    protected string[] CurrentKeyFields;
    protected string[] CurrentChildFields;

    private string _pkDatabaseFieldName;
    private string _pkSchemaFieldName;
    private string _pkNameFieldName;
    private string _fkDatabaseFieldName;
    private string _fkSchemaFieldName;
    private string _fkNameFieldName;
    private string _pkFieldName;
    private string _fkFieldName;
    private string _ordinalFieldName;
    private string _foreignKeyIdFieldName;

    public MetadataRelationsFetcherFromDatatable(BaseSQLContext sqlContext) : base(sqlContext)
    {
    }

    public override void Init()
    {
      // An empty or null name gives -1, and so does a name absent from the table, because
      // DataColumnCollection.IndexOf returns -1 for it.
      if (!string.IsNullOrEmpty(PkDatabaseFieldName))
      {
        PkDatabaseField = Datatable.Columns.IndexOf(PkDatabaseFieldName);
      }
      else
      {
        PkDatabaseField = -1;
      }
      
      if (!string.IsNullOrEmpty(PkSchemaFieldName))
      {
        PkSchemaField = Datatable.Columns.IndexOf(PkSchemaFieldName);
      }
      else
      {
        PkSchemaField = -1;
      }

      if (!string.IsNullOrEmpty(PkNameFieldName))
      {
        PkNameField = Datatable.Columns.IndexOf(PkNameFieldName);
      }
      else
      {
        PkNameField = -1;
      }
      if (!string.IsNullOrEmpty(PkFieldName))
      {
        PkField = Datatable.Columns.IndexOf(PkFieldName);
      }
      else
      {
        PkField = -1;
      }
      if (!string.IsNullOrEmpty(FkDatabaseFieldName))
      {
        FkDatabaseField = Datatable.Columns.IndexOf(FkDatabaseFieldName);
      }
      else
      {
        FkDatabaseField = -1;
      }
      if (!string.IsNullOrEmpty(FkSchemaFieldName))
      {
        FkSchemaField = Datatable.Columns.IndexOf(FkSchemaFieldName);
      }
      else
      {
        FkSchemaField = -1;
      }
      if (!string.IsNullOrEmpty(FkNameFieldName))
      {
        FkNameField = Datatable.Columns.IndexOf(FkNameFieldName);
      }
      else
      {
        FkNameField = -1;
      }
      if (!string.IsNullOrEmpty(FkFieldName))
      {
        FkField = Datatable.Columns.IndexOf(FkFieldName);
      }
      else
      {
        FkField = -1;
      }
      if (!string.IsNullOrEmpty(OrdinalFieldName))
      {
        OrdinalField = Datatable.Columns.IndexOf(OrdinalFieldName);
      }
      else
      {
        OrdinalField = -1;
      }
      if (!string.IsNullOrEmpty(ForeignKeyIdFieldName))
      {
        ForeignKeyIdField = Datatable.Columns.IndexOf(ForeignKeyIdFieldName);
      }
      else
      {
        ForeignKeyIdField = -1;
      }
    }

    protected override bool IsEndOfRelation()
    {
      if (Datatable != null)
      {
        // A row whose ordinal is not above the last one read begins a new relation: for ordinals
        // 1, 2, 1, the third row ends the relation read from the first two.
        if (OrdinalField != -1 && CurrentOrdinal >= System.Convert.ToInt32(Datatable.Rows[_index][OrdinalField]))
        {
          return true;
        }

        if (_foreignKeyIdField != -1)
        {
          return _currentForeignKeyId != System.Convert.ToInt32(Datatable.Rows[_index][_foreignKeyIdField]);
        }

        return false;
      }

      // With no table there is nothing to read, so the relation counts as ended.
      return true;
    }

    protected override void CalcPrimaryObjectName(SQLQualifiedName database, AstTokenIdentifier schema, AstTokenIdentifier name)
    {
      // Each part is read only when its column is configured, and parts without a column are left
      // untouched. The database value is appended as one identifier to the qualified name.
      if (PkNameField != -1)
      {
        name.Token = TrimName(System.Convert.ToString(Datatable.Rows[_index][PkNameField]));
        name.CaseSensitive = SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive();
      }
      if (PkSchemaField != -1)
      {
        schema.Token = TrimName(System.Convert.ToString(Datatable.Rows[_index][PkSchemaField]));
        schema.CaseSensitive = SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive();
      }
      if (PkDatabaseField != -1)
      {
        database.Add(new AstTokenIdentifier(SQLContext, TrimName(System.Convert.ToString(Datatable.Rows[_index][PkDatabaseField])), SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive()));
      }
    }

    protected override void CalcChildObjectName(SQLQualifiedName database, AstTokenIdentifier schema, AstTokenIdentifier name)
    {
      if (FkNameField != -1)
      {
        name.Token = TrimName(System.Convert.ToString(Datatable.Rows[_index][FkNameField]));
        name.CaseSensitive = SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive();
      }
      if (FkSchemaField != -1)
      {
        schema.Token = TrimName(System.Convert.ToString(Datatable.Rows[_index][FkSchemaField]));
        schema.CaseSensitive = SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive();
      }
      if (FkDatabaseField != -1)
      {
        database.Add(new AstTokenIdentifier(SQLContext, TrimName(System.Convert.ToString(Datatable.Rows[_index][FkDatabaseField])), SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive()));
      }
    }

    protected override bool NextRecord()
    {
      // For an empty table Rows.Count - 1 is -1, so no row is ever entered and false is returned.
      if (_index < Datatable.Rows.Count - 1)
      {
        _index++;
        return true;
      }

      return false;
    }

    protected override void CalcRelationFieldNames(MetadataObject metadataObject, MetadataRelation relation, SQLQualifiedName parentField, SQLQualifiedName childField)
    {
      base.CalcRelationFieldNames(metadataObject, relation, parentField, childField);

      // Without a separator, each row holds one key column and one child column, and the row's
      // ordinal is remembered so the next IsEndOfRelation can compare against it. When either
      // column index is -1, this override adds no names.
      if (string.IsNullOrEmpty(FieldsSeparator))
      {
        if (PkField != -1 && FkField != -1)
        {
          string name = TrimName(System.Convert.ToString(Datatable.Rows[_index][PkField]));
          parentField.AddName(name, SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive());
          name = TrimName(System.Convert.ToString(Datatable.Rows[_index][FkField]));
          childField.AddName(name, SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive());

          if (OrdinalField != -1)
          {
            CurrentOrdinal = System.Convert.ToInt32(Datatable.Rows[_index][OrdinalField]);
          }
        }
      }
      else
      {
        // Reads the pair at _currentOrdinal from the arrays split by BeginCalcFields, so
        // BeginCalcFields must have run for this row first.
        parentField.AddName(CurrentKeyFields[_currentOrdinal], SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive());
        childField.AddName(CurrentChildFields[_currentOrdinal], SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive());
        _currentOrdinal++;
      }
    }

    protected override void BeginCalcFields(MetadataObject metadataObject, MetadataRelation relation)
    {
      base.BeginCalcFields(metadataObject, relation);

      // Runs only in separator mode with both columns present. The key and child column values are
      // split on FieldsSeparator, so with ";" "A;B" gives [A, B], and reading starts at position 0.
      if (metadataObject != null && relation != null && !string.IsNullOrEmpty(FieldsSeparator) &&
        _pkField != -1 && _fkField != -1)
      {
        _currentOrdinal = 0;
        string keyField = TrimName(System.Convert.ToString(Datatable.Rows[_index][PkField]));
        CurrentKeyFields = keyField.Split(new string[] { FieldsSeparator }, System.StringSplitOptions.None);
        keyField = TrimName(System.Convert.ToString(Datatable.Rows[_index][FkField]));
        CurrentChildFields = keyField.Split(new string[] { FieldsSeparator }, System.StringSplitOptions.None);
      }
    }

    protected override void BeginRelation(MetadataObject metadataObject, MetadataRelation relation)
    {
      base.BeginRelation(metadataObject, relation);

      // int.MinValue keeps the first row's ordinal above the start value, so IsEndOfRelation does
      // not end a relation before any pair has been read.
      _currentOrdinal = int.MinValue;

      if (_foreignKeyIdField != -1 && Datatable != null)
      {
        _currentForeignKeyId = System.Convert.ToInt32(Datatable.Rows[_index][_foreignKeyIdField]);
      }
    }
  }
}
