/*
 * Holds the metadata of one table field: a qualified name, a DbType plus a native type name, size,
 * precision and scale, key, nullability and read-only flags, descriptions and an optional
 * expression. Once the expression is parsed into an AST, the field counts as virtual calculated.
 * The field owns its name object and expression AST and disposes them. Name changes copy parts
 * into the existing name object, so the reference never changes hands. GetXMLNode writes only
 * values that differ from the defaults, and LoadFromXMLNode accepts type codes tagged for several
 * platforms. Assign copies either from another field or from a schema DataRow, inside one update
 * batch.
 */
using System;
using System.Data;
using System.Xml;
using System.ComponentModel;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// Class for describe table fields in Metadata.
    /// </summary>
    public class MetadataField: MetadataCollectionItemBase
    {
        /// <summary>
        /// Per-field statistics objects, created with the field, copied by Assign from another
        /// MetadataField and disposed in Dispose.
        /// </summary>
        internal StatsObjects UsedDatabaseObjects;
        internal StatsColumns UsedDatabaseObjectColumns;

        /// <summary>
        /// Create MetadataField.
        /// </summary>
        public MetadataField(MetadataBase parent, BaseSQLContext sqlContext): base(parent, sqlContext) {
            UsedDatabaseObjects = new StatsObjects(SQLContext);
            UsedDatabaseObjectColumns = new StatsColumns(SQLContext);
            _name = new SQLQualifiedName(SQLContext);
            // These defaults match the values GetXMLNode leaves out, so a fresh field saves only
            // its name and type.
            _fieldType = DbType.Object;
            _size = 0;
            _primaryKey = false;
            _nullable = true;
            _readOnly = false;
            _shortDescription = "";
            _longDescription = "";
            _altName = "";
            _expression = "";
        }

        /// <summary>
        /// Free field components.
        /// </summary>
        public override void Dispose() {
            // Dispose nulls _expressionAST and _name after disposing them, so Name and the members
            // built on it cannot be used afterwards.
            if (_expressionAST != null) {
                _expressionAST.Dispose();
                _expressionAST = null;
            }
            if(_name != null) {
                _name.Dispose();
                _name = null;
            }
            if(UsedDatabaseObjects != null) {
                UsedDatabaseObjects.Dispose();
            }
            if(UsedDatabaseObjectColumns != null) {
                UsedDatabaseObjectColumns.Dispose();
            }
            base.Dispose();
        }

        SQLQualifiedName _name;

        /// <summary>
        /// Field name.
        /// </summary>
        public SQLQualifiedName Name {
            get { return _name; }
            set { SetName(value); }
        }

        void SetName(SQLQualifiedName value) {
            // The parts of value are copied into the field's own _name rather than storing the
            // reference. The caller keeps ownership of value and may dispose it, as AddField does.
            // Assigning the same object is skipped.
            if (!ReferenceEquals(_name, value)) _name.Assign(value);
        }

        /// <summary>
        /// Field name as string.
        /// </summary>
        public string NameStr {
            get { return GetNameStr(); }
            set { SetNameStr(value); }
        }

        string GetNameStr() {
            return Name.QualifiedName;
        }

        void SetNameStr(string name) {
            // Equal text returns early with no notification. Null or empty text clears the name.
            // Text that cannot be parsed throws. The parsed temporary is disposed once its parts
            // are copied.
            if (name != NameStr) {
                if (!string.IsNullOrEmpty(name)) {
                    SQLQualifiedName aqn = SQLContext.ParseQualifiedNameQuoteIfNeed(name);
                    if (aqn != null) {
                        _name.Assign(aqn);
                        aqn.Dispose();
                    } else {
                        throw new AstException(Helpers.Localizer.GetString("strBadObjectName", Helpers.strBadObjectName));
                    }
                } else {
                    _name.Clear();
                }
                NotifyUpdated();
            }
        }

        /// <summary>
        /// Set name as single token preserve quotes info. If quoted then preserve module name quotes info.
        /// </summary>
        public void SetNameToken(AstToken token) {
            // The whole name is replaced by a clone of the one token, which keeps its quoting.
            // Unlike SetNameStr, this does not call NotifyUpdated.
            _name.Clear();
            _name.AddName(token.Clone(SQLContext));
        }

        /// <summary>
        /// Field name as string. If FieldName contains qualified name and name parts is quoted then string without quotes.
        /// </summary>
        public string NameStrNotQuoted {
            get { return GetNameStrNotQuoted(); }
        }

        string GetNameStrNotQuoted() {
            return Name.QualifiedNameWithoutQuotes;
        }

        string _altName;

        /// <summary>
        /// Alternative name of Field. Used for UI purposes, like field label, column header text etc.
        /// </summary>
        public string AltName {
            get { return _altName; }
            set { _altName = value; }
        }

        string _shortDescription;

        /// <summary>
        /// Field short description.
        /// </summary>
        public string ShortDescription {
            get { return _shortDescription; }
            set { _shortDescription = value; }
        }
        
        string _longDescription;

        /// <summary>
        /// Field long description.
        /// </summary>
        public string LongDescription {
            get { return _longDescription; }
            set { _longDescription = value; }
        }
        
        /// <summary>
        /// Has no default and stays null until set; GetXMLNode writes it only when non-empty.
        /// </summary>
        string _fieldTypeName;

        /// <summary>
        /// Native server data type name.
        /// </summary>
        [Description("Native server data type name")]
        public string FieldTypeName {
            get { return _fieldTypeName; }
            set { _fieldTypeName = value; }
        }

        DbType _fieldType;

        /// <summary>
        /// Field data type.
        /// </summary>
        public DbType FieldType {
            get { return _fieldType; }
            set { _fieldType = value; }
        }

        int _size;

        /// <summary>
        /// Field size if applicable.
        /// </summary>
        public int Size {
            get { return _size; }
            set { _size = value; }
        }

        int _precision;

        /// <summary>
        /// Field precision if applicable.
        /// </summary>
        public int Precision {
            get { return _precision; }
            set { _precision = value; }
        }

        int _scale;

        /// <summary>
        /// Field scale if applicable.
        /// </summary>
        public int Scale {
            get { return _scale; }
            set { _scale = value; }
        }

        bool _primaryKey;

        /// <summary>
        /// True if field is a primary key otherwise false.
        /// </summary>
        public bool PrimaryKey {
            get { return _primaryKey; }
            set { _primaryKey = value; }
        }

        bool _nullable;

        /// <summary>
        /// True if field allow null values otherwise false.
        /// </summary>
        public bool Nullable {
            get { return _nullable; }
            set { _nullable = value; }
        }

        bool _readOnly;

        /// <summary>
        /// True if field is read-only otherwise false.
        /// </summary>
        public bool ReadOnly {
            get { return _readOnly; }
            set { _readOnly = value; }
        }
        
        string _expression;
        
        /// <summary>
        /// Get or sets ASQL-expression to calculate value of virtual calculated field.
        /// Allow calculate values using all arbitrary expressions on current database server.
        /// </summary>
        public string Expression {
            get { return _expression; }
            // Setting goes through SetExpression, which parses the text and rebuilds
            // ExpressionAST.
            set { SetExpression(value); }
        }

        /// <summary>
        /// Non-null exactly when a non-empty expression has been parsed or cloned;
        /// IsVirtualCalculatedField depends on it.
        /// </summary>
        SQLExpressionItem _expressionAST;
        
        /// <summary>
        /// AST of expression language built by AST parser for current database server.
        /// </summary>
        public SQLExpressionItem ExpressionAST {
            get { return _expressionAST; }
        }
        
        internal override XmlElement GetXMLNode(XmlDocument doc, string nodeName) {
            XmlElement node;
            XmlElement n;

            // The base node is built first; children follow in this order: name, expression, type
            // name, type, then the optional values.
            node = base.GetXMLNode(doc, nodeName);

            node.AppendChild(Name.GetXMLNode(doc, Helpers.xmlNameTag, Helpers.xmlItemTag));

            // The expression is written only when an AST exists, so text that was never parsed is
            // not saved.
            if (IsVirtualCalculatedField())
                node.AppendChild(Helpers.CreateNodeWithValue(doc, Helpers.xmlExpressionTag, Expression));

            if (!string.IsNullOrEmpty(FieldTypeName))
                node.AppendChild(Helpers.CreateNodeWithValue(doc, Helpers.xmlTypeNameTag, FieldTypeName));

            // The type is always written and tagged with the .NET platform attribute, so
            // LoadFromXMLNode reads it back with Enum.Parse.
            n = (XmlElement)node.AppendChild(Helpers.CreateNodeWithValue(doc, Helpers.xmlTypeTag, FieldType));
            n.SetAttribute(Helpers.xmlTypePlatformTag, Helpers.xmlTypePlatformTagNet);

            // Size, precision and scale are written only when non-zero.
            if (Size != 0)
                node.AppendChild(Helpers.CreateNodeWithValue(doc, Helpers.xmlSizeTag, Size));

            if (Precision != 0)
                node.AppendChild(Helpers.CreateNodeWithValue(doc, Helpers.xmlPrecisionTag, Precision));

            if (Scale != 0)
                node.AppendChild(Helpers.CreateNodeWithValue(doc, Helpers.xmlScaleTag, Scale));

            if (PrimaryKey)
                node.AppendChild(Helpers.CreateNodeWithValue(doc, Helpers.xmlPrimaryKeyTag, PrimaryKey));

            // Nullable is written only when false, since true is the default.
            if (!Nullable)
                node.AppendChild(Helpers.CreateNodeWithValue(doc, Helpers.xmlNullableTag, Nullable));

            if (ReadOnly)
                node.AppendChild(Helpers.CreateNodeWithValue(doc, Helpers.xmlReadOnlyTag, ReadOnly));

            if (!string.IsNullOrEmpty(AltName))
                node.AppendChild(Helpers.CreateNodeWithValue(doc, Helpers.xmlAltNameTag, AltName));

            if (!string.IsNullOrEmpty(ShortDescription))
                node.AppendChild(Helpers.CreateNodeWithValue(doc, Helpers.xmlDescriptionTag, ShortDescription));

            if (!string.IsNullOrEmpty(LongDescription))
                node.AppendChild(Helpers.CreateNodeWithValue(doc, Helpers.xmlLongDescriptionTag, LongDescription));

            return node;
        }

        internal override void LoadFromXMLNode(XmlElement node) {
            XmlElement n;
            string tmpVal;

            base.LoadFromXMLNode(node);

            n = Helpers.FindChildElByName(Helpers.xmlNameTag, node);
            // A missing name element leaves the current name unchanged.
            if (n != null)
                Name.LoadFromXMLNode(n, Helpers.xmlItemTag);

            tmpVal = Helpers.GetValueFromChildNode(node, Helpers.xmlExpressionTag);
            // Assigning through the property parses the text for the current server and builds the
            // AST.
            if (!string.IsNullOrEmpty(tmpVal))
                Expression = tmpVal;

            n = Helpers.FindChildElByName(Helpers.xmlTypeTag, node);
            if (n != null) {
                // The platform attribute chooses how the type value is decoded; the platform
                // comparison ignores case.
                string platform = n.GetAttribute(Helpers.xmlTypePlatformTag);
                tmpVal = Helpers.GetValueFromChildNode(node, Helpers.xmlTypeTag);
                if (!string.IsNullOrEmpty(platform)) {
                    if (string.Compare(platform, Helpers.xmlTypePlatformTagNet, true) == 0) {
                        // Enum.Parse with no ignore-case flag needs the DbType name in its exact
                        // case.
                        FieldType = (DbType)Enum.Parse(typeof(DbType), tmpVal);
                    } else if (string.Compare(platform, Helpers.xmlTypePlatformTagDelphi, true) == 0) {
                        int iv = int.Parse(tmpVal);
                        // Delphi codes index a conversion table. Code 0, negative codes and codes
                        // at or past the table length all give DbType.Object; with a table of
                        // length 10, code 9 is the last one mapped.
                        if ((iv > 0) && (iv < Helpers.TFieldTypeConversionHelper.Length)) {
                            FieldType = Helpers.TFieldTypeConversionHelper[iv];
                        } else {
                            FieldType = DbType.Object;
                        }
                    } else if (string.Compare(platform, Helpers.xmlTypePlatformTagJava, true) == 0) {
                        int iv = int.Parse(tmpVal);
                        // Java codes are looked up by key, and unknown codes fall back to
                        // DbType.Object.
                        if (Helpers.JavaTypesConversionHelper.ContainsKey(iv)) {
                            FieldType = Helpers.JavaTypesConversionHelper[iv];
                        } else {
                            FieldType = DbType.Object;
                        }
                    } else {
                        // try to guess
                        FieldType = Helpers.GuessTypeFromXMLValue(tmpVal);
                    }
                } else {
                    // try to guess
                    FieldType = Helpers.GuessTypeFromXMLValue(tmpVal);
                }
            }

            tmpVal = Helpers.GetValueFromChildNode(node, Helpers.xmlTypeNameTag);
            if (!string.IsNullOrEmpty(tmpVal))
                FieldTypeName = tmpVal;

            tmpVal = Helpers.GetValueFromChildNode(node, Helpers.xmlSizeTag);
            // Size treats a missing or empty element as 0; the elements after it are tested only
            // for null.
            if (!string.IsNullOrEmpty(tmpVal)) {
                Size = int.Parse(tmpVal);
            } else {
                Size = 0;
            }

            tmpVal = Helpers.GetValueFromChildNode(node, Helpers.xmlPrecisionTag);
            if (tmpVal != null) {
                Precision = int.Parse(tmpVal);
            } else {
                Precision = 0;
            }

            tmpVal = Helpers.GetValueFromChildNode(node, Helpers.xmlScaleTag);
            if (tmpVal != null) {
                Scale = int.Parse(tmpVal);
            } else {
                Scale = 0;
            }

            tmpVal = Helpers.GetValueFromChildNode(node, Helpers.xmlPrimaryKeyTag);
            if (tmpVal != null) {
                // The flags are parsed as integers, and any positive value means true. A missing
                // primary key gives false and a missing nullable gives true.
                PrimaryKey = int.Parse(tmpVal) > 0;
            } else {
                PrimaryKey = false;
            }

            tmpVal = Helpers.GetValueFromChildNode(node, Helpers.xmlNullableTag);
            if (tmpVal != null) {
                Nullable = int.Parse(tmpVal) > 0;
            } else {
                Nullable = true;
            }

            tmpVal = Helpers.GetValueFromChildNode(node, Helpers.xmlReadOnlyTag);
            if (tmpVal != null) {
                ReadOnly = int.Parse(tmpVal) > 0;
            } else {
                // A missing read-only element loads as false.
                ReadOnly = false;
            }

            tmpVal = Helpers.GetValueFromChildNode(node, Helpers.xmlDescriptionTag);
            // The descriptions keep their earlier values when absent, whereas AltName below is
            // reset to empty.
            if (tmpVal != null)
                ShortDescription = tmpVal;

            tmpVal = Helpers.GetValueFromChildNode(node, Helpers.xmlLongDescriptionTag);
            if (tmpVal != null)
                LongDescription = tmpVal;

            tmpVal = Helpers.GetValueFromChildNode(node, Helpers.xmlAltNameTag);
            if (tmpVal != null) {
                AltName = tmpVal;
            } else {
                AltName = "";
            }
        }

        /// <summary>
        /// Copy object from source.
        /// </summary>
        public override void Assign(object source) {
            // The update batch is opened for every kind of source and closed in finally, even when
            // a conversion throws.
            BeginUpdate();
            try {
                // Any UpdatablePersistent returns after the base copy, and only a MetadataField
                // adds field data. The DataRow branch runs only for other sources, and sources of
                // any other type change nothing.
                if (source is UpdatablePersistent) {
                    base.Assign(source);

                    if (source is MetadataField) {
                        UsedDatabaseObjects.Assign(((MetadataField)source).UsedDatabaseObjects);
                        UsedDatabaseObjectColumns.Assign(((MetadataField)source).UsedDatabaseObjectColumns);

                        // Backing fields are set directly, bypassing the setters, so the
                        // expression text is not parsed again; the AST is cloned below instead.
                        _name.Assign(((MetadataField)source).Name);
                        _fieldTypeName = ((MetadataField)source).FieldTypeName;
                        _fieldType = ((MetadataField)source).FieldType;
                        _size = ((MetadataField)source).Size;
                        _precision = ((MetadataField)source).Precision;
                        _scale = ((MetadataField)source).Scale;
                        _primaryKey = ((MetadataField)source).PrimaryKey;
                        _nullable = ((MetadataField)source).Nullable;
                        _readOnly = ((MetadataField)source).ReadOnly;
                        _shortDescription = ((MetadataField)source).ShortDescription;
                        _longDescription = ((MetadataField)source).LongDescription;
                        _altName = ((MetadataField)source).AltName;
                        _expression = ((MetadataField)source).Expression;
                        // The old AST is disposed before the clone takes its place, so this field
                        // never shares an AST with the source.
                        if (_expressionAST != null) {
                            _expressionAST.Dispose();
                            _expressionAST = null;
                        }
                        if (((MetadataField)source).IsVirtualCalculatedField()) {
                            _expressionAST = ((MetadataField)source).ExpressionAST.Clone(SQLContext);
                        } else {
                            _expressionAST = null;
                        }

                        NotifyUpdated();
                    }

                    return;
                }
                // The row uses the column names of an ADO.NET schema table (ColumnName, DataType,
                // ColumnSize and so on).
                if (source is DataRow) {
                    DataRow fieldDataRow = (DataRow)source;
                    bool isHiddenColumn = false;

                    // Each column is read in its own try block, because the DataRow indexer throws
                    // ArgumentException for a missing column. A missing column is skipped and the
                    // rest still apply. Only ArgumentException is caught, so values that are
                    // present must convert.
                    try {
                        if (fieldDataRow["IsHidden"] != DBNull.Value) {
                            isHiddenColumn = Convert.ToBoolean(fieldDataRow["IsHidden"]);
                        }
                    } catch (ArgumentException) {
                    }

                    // A hidden column leaves every property unchanged.
                    if (!isHiddenColumn) {
                        try {
                            string s = Convert.ToString(fieldDataRow["ColumnName"]);
                            SQLQualifiedName q = new SQLQualifiedName(SQLContext);           
                            q.AddName(s, SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive());
                            Name = q;
                            if (q != null) {
                                q.Dispose();
                            }
                        } catch (ArgumentException) {
                        }

                        try {
                            // With throwOnError false, Type.GetType returns null instead of
                            // throwing for an unknown type name, and the name match is
                            // case-sensitive.
                            FieldType = Helpers.TypeToDbType(Type.GetType(Convert.ToString(fieldDataRow["DataType"]), false, false));
                        } catch (ArgumentException) {
                        }

                        try {
                            if (fieldDataRow["ColumnSize"] != DBNull.Value) {
                                Size = Convert.ToInt32(fieldDataRow["ColumnSize"]);
                            }
                        } catch (ArgumentException) {
                        }

                        try {
                            if (fieldDataRow["NumericPrecision"] != DBNull.Value) {
                                Precision = Convert.ToInt32(fieldDataRow["NumericPrecision"]);
                            }
                        } catch (ArgumentException) {
                        }

                        try {
                            if (fieldDataRow["NumericScale"] != DBNull.Value) {
                                Scale = Convert.ToInt32(fieldDataRow["NumericScale"]);
                            }
                        } catch (ArgumentException) {
                        }

                        try {
                            // AllowDBNull
                            Nullable = Convert.ToInt32(fieldDataRow["AllowDBNull"]) > 0;
                        } catch (ArgumentException) {
                        }

                        try {
                            ReadOnly = Convert.ToInt32(fieldDataRow["IsReadOnly"]) > 0;
                        } catch (ArgumentException) {
                        }

                        try {
                            PrimaryKey = Convert.ToBoolean(fieldDataRow["IsKey"]);
                        } catch (ArgumentException) {
                        }
                    }
                }
            } finally {
                EndUpdate();
            }
        }

        /// <summary>
        /// Update name from AST-alias.
        /// </summary>
        public void SetNameAlias(SQLAliasExpression name) {
            // The name is cleared first, so an alias-less expression leaves the field without a
            // name. Identifier tokens keep their quoting through SetNameToken; other tokens are
            // parsed from their text.
            _name.Clear();
            if (name.Alias != null) {
                if (name.Alias is AstTokenIdentifier) {
                    SetNameToken(name.Alias);
                } else {
                    SetNameStr(name.Alias.Token);
                }
            }
        }

        void SetExpression(string expression) {
            // Equal text does nothing. The new text is parsed before the old AST is dropped, so if
            // ParseExpression throws, both the old expression and the old AST stay in place.
            if (expression != Expression) {
                if (string.IsNullOrEmpty(expression)) {
                    _expression = string.Empty;
                    if (_expressionAST != null) {
                        _expressionAST.Dispose();
                        _expressionAST = null;
                    }
                } else {
                    SQLExpressionItem parsedExpression = SQLContext.ParseExpression(expression);
                    _expression = expression;
                    if (_expressionAST != null) {
                        _expressionAST.Dispose();
                        _expressionAST = null;
                    }
                    _expressionAST = parsedExpression;
                }
            }
        }
        
        /// <summary>
        /// Returns true if field is virtual calculated.
        /// </summary>
        public bool IsVirtualCalculatedField() {
            return ExpressionAST != null;
        }
        
        public override string ToString() {
            return NameStr;
        }
    }
}
