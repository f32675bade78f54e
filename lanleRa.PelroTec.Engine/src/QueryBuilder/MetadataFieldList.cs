/*
 * Keeps a typed, ordered list of MetadataField items on top of MetadataCollectionBase, saved to
 * XML under the field tag. Add and Insert mark the list as Loaded. The AddField overloads build
 * the new field's name from a qualified name, a string, a token or a schema DataRow, then fill its
 * properties inside nested update batches of list and field. FindFieldByName searches the items in
 * order and returns the first match or -1. Assign rebuilds the list as independent copies of
 * another list's fields.
 */
using System;
using System.Data;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// List of MetadataField.
    /// </summary>
    public class MetadataFieldList: MetadataCollectionBase
    {
        /// <summary>
        /// Create MetadataFieldList.
        /// </summary>
        public MetadataFieldList(MetadataBase parent, BaseSQLContext sqlContext): base(parent, sqlContext, typeof(MetadataField)) {
        }
        
        /// <summary>
        /// Items are stored untyped; the getter casts each one back to MetadataField.
        /// </summary>
        public MetadataField this[int index] {
            get { return GetItem(index); }
            set { SetItem(index, value); }
        }
        
        protected MetadataField GetItem(int index) {
            return (MetadataField)Items[index];
        }

        void SetItem(int index, MetadataField value) {
            Items[index] = value;
        }

        /// <summary>
        /// Only Add and Insert set this to true; nothing in the list sets it back to false.
        /// </summary>
        bool _loaded;
        
        /// <summary>
        /// True if data loaded from database at least once.
        /// </summary>
        public bool Loaded {
            get { return _loaded; }
            set { _loaded = value; }
        }

        protected override string GetXMLItemName() {
            return Helpers.xmlFieldTag;
        }

        /// <summary>
        /// Copy object from source.
        /// </summary>
        public override void Assign(object source) {
            // The base copy runs first; the field items are then rebuilt only when the source is a
            // MetadataFieldList.
            base.Assign(source);

            if (source is MetadataFieldList) {
                _loaded = ((MetadataFieldList)source).Loaded;
                BeginUpdate();
                try {
                    // The list is cleared and each source field is copied into a newly added one,
                    // so the new items share no name or AST objects with the source. Because Add
                    // sets _loaded, Loaded ends true whenever the source has at least one field;
                    // with two fields and Loaded false in the source, the copy ends with Loaded
                    // true.
                    Clear();
                    for (int i = 0; i < ((MetadataFieldList)source).Count; i++) {
                        Add().Assign(((MetadataFieldList)source)[i]);
                    }
                    NotifyUpdated();
                } finally {
                    EndUpdate();
                }
            }
        }
        
        public MetadataField Add() {
            _loaded = true;
            return (MetadataField)base.Add();
        }

        public int IndexOf(MetadataField item) {
            return base.IndexOf(item);
        }

        public MetadataField Insert(int index, MetadataField item) {
            _loaded = true;
            Items.Insert(index, item);
            NotifyUpdated();
            return item;
        }

        public int Remove(MetadataField item) {
            return base.Remove(item);
        }

        /// <summary>
        /// Add new field with specified parameters.
        /// </summary>
        public MetadataField AddField(SQLQualifiedName fieldName, DbType fieldType, int size, bool nullable, bool readOnly, string shortDescription, string longDescription, string altName) {
            // The field's update batch closes before the list's. Name is copied into the field's
            // own name object, so the caller keeps ownership of fieldName. Precision, scale,
            // primary key, type name and expression keep the field's defaults.
            MetadataField result;
            
            BeginUpdate();
            try {
                result = Add();
                result.BeginUpdate();
                try {
                    result.Name = fieldName;
                    result.FieldType = fieldType;
                    result.Size = size;
                    result.Nullable = nullable;
                    result.ReadOnly = readOnly;
                    result.ShortDescription = shortDescription;
                    result.LongDescription = longDescription;
                    result.AltName = altName;
                } finally {
                    result.EndUpdate();
                }
            } finally {
                EndUpdate();
            }
            return result;
        }

        /// <summary>
        /// Add new field with specified name.
        /// </summary>
        public MetadataField AddField(SQLQualifiedName fieldName) {
            // Uses the same values as a new field's defaults: DbType.Object, size 0, nullable, not
            // read-only, empty texts.
            return AddField(fieldName, System.Data.DbType.Object, 0, true, false, "", "", "");
        }

        /// <summary>
        /// Add new field with specified name. If fieldName has quoted name parts then corresponding identifiers will be preserved.
        /// </summary>
        public MetadataField AddField(string fieldName) {
            MetadataField result;
            // Names that cannot be parsed throw the bad-object-name error, and no field is added.
            SQLQualifiedName aqn = SQLContext.ParseQualifiedNameQuoteIfNeed(fieldName);
            if (aqn != null) {
                result = AddField(aqn);
            } else {
                throw new AstException(Helpers.Localizer.GetString("strBadObjectName", Helpers.strBadObjectName));
            }
            return result;
        }

        /// <summary>
        /// Add new field with properties and name from DataRow with table schema data.
        /// </summary>
        /// <param name="fieldDef">DataRow with table schema data.</param>
        public MetadataField AddField(DataRow fieldDef) {
            // ColumnName, DataType and ColumnSize must exist, or the indexer throws; the other
            // columns are optional and skipped when absent or DBNull. NumericScale is not read, so
            // Scale stays 0.
            MetadataField result;
            SQLQualifiedName q = new SQLQualifiedName(SQLContext);
            q.AddName(Convert.ToString(fieldDef["ColumnName"]), SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive());
            
            BeginUpdate();
            try {
                result = Add();
                result.BeginUpdate();
                try {
                    result.Name = q;
                    // Disposing q right away is allowed because the Name setter copied its parts.
                    q.Dispose();
                    result.FieldType = Helpers.TypeToDbType(Type.GetType(Convert.ToString(fieldDef["DataType"]), false, false));
                    result.Size = Convert.ToInt32(fieldDef["ColumnSize"]);
                    if (fieldDef.Table.Columns.IndexOf("NumericPrecision") != -1 && fieldDef["NumericPrecision"] != DBNull.Value) {
                        result.Precision = Convert.ToInt32(fieldDef["NumericPrecision"]);
                    }
                    if (fieldDef.Table.Columns.IndexOf("AllowDBNull") != -1 && fieldDef["AllowDBNull"] != DBNull.Value) {
                        result.Nullable = Convert.ToInt32(fieldDef["AllowDBNull"]) > 0;
                    }
                    if (fieldDef.Table.Columns.IndexOf("IsReadOnly") != -1 && fieldDef["IsReadOnly"] != DBNull.Value) {
                        result.ReadOnly = Convert.ToInt32(fieldDef["IsReadOnly"]) > 0;
                    }
                    if (fieldDef.Table.Columns.IndexOf("IsKey") != -1 && fieldDef["IsKey"] != DBNull.Value) {
                        result.PrimaryKey = Convert.ToBoolean(fieldDef["IsKey"]);
                    }
                } finally {
                    result.EndUpdate();
                }
            } finally {
                EndUpdate();
            }
            return result;
        }
        
        /// <summary>
        /// Add new field with specified name. Don't quote identifier if possible.
        /// </summary>
        public MetadataField AddField(AstToken fieldName) {
            // An identifier token is cloned into the name so its quoting is kept; any other token
            // is parsed from its text.
            if (fieldName is AstTokenIdentifier) {
                SQLQualifiedName q = new SQLQualifiedName(SQLContext);
                q.Add(fieldName.Clone(SQLContext));
                MetadataField result = AddField(q);
                q.Dispose();
                return result;
            } else {
                return AddField(fieldName.Token);
            }
        }
        
        /// <summary>
        /// Returns the index number of a field with the specified name.
        /// </summary>
        public int FindFieldByName(string fieldName) {
            MetadataField curField;

            // With a syntax provider, the text is parsed and compared using the context's
            // name-equality rules. The finally block disposes the parsed name even when a match
            // returns early.
            if (SQLContext.SyntaxProvider != null) {
                SQLQualifiedName q = SQLContext.ParseQualifiedNameQuoteIfNeed(fieldName);
                if (q == null) {
                    return -1;
                }
                try {
                    for(int i = 0; i < Count; i++) {
                        curField = this[i];
                        if (SQLContext.IsQualifiedNamesEqual(q, curField.Name)) {
                            return i;
                        }
                    }
                } finally {
                    q.Dispose();
                }
            } else {
                // Without a provider, the comparison is case-insensitive and only single-part
                // names can match. For example, "id" finds a field named ID but not T.ID. ToUpper
                // uses the current culture.
                string FILD = fieldName.ToUpper();
                for(int i = 0; i < Count; i++) {
                    curField = this[i];
                    if ((curField.Name[0] != null) && (curField.Name.Count == 1) && (FILD == curField.Name[0].Token.ToUpper())) {
                        return i;
                    }
                }
            }
            return -1;
        }
        
        /// <summary>
        /// Returns the index number of a field with the specified name. Must contain only one identifier.
        /// </summary>
        public int FindFieldByName(SQLQualifiedName fieldName) {
            // Compares whole qualified names without parsing, and the caller keeps ownership of
            // fieldName.
            for(int i = 0; i < Count; i++) {
                MetadataField curfield = this[i];
                if (SQLContext.IsQualifiedNamesEqual(curfield.Name, fieldName)) {
                    return i;
                }
            }
            return -1;
        }
    }
}
