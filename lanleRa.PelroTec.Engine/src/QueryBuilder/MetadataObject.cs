/*
 * Models one table or view of a database catalogue, and reads such objects out of an ADO.NET
 * DataTable of metadata rows. MetadataObject keeps its name parts (link, database, schema, name)
 * as token objects, and every change to them rebuilds the derived schemed and full names and
 * rehashes the object in its container. Its fields are fetched lazily through LoadFields, either
 * from the database through the SQL context's providers or from the parsed defining expression of
 * a virtual object. Objects round-trip through XML with GetXMLNode and LoadFromXMLNode.
 * MetadataObjectFetcherFromDatatable maps configured column names to indexes in Init, then walks
 * the rows with NextRecord and answers each per-row question from the current row.
 */
using System;
using System.Collections;
using System.Xml;
namespace lanleRa.PelroTec.Engine.QueryBuilder {
    /// <summary>
    /// Abstract base for catalogue objects; subclasses supply LoadFieldsInternal to read real
    /// fields from the database and may override GetXMLItemName, GetFields, GetRelations, SetFields
    /// and SetRelations.
    /// </summary>
    public abstract class MetadataObject : MetadataBase {
        /// <summary>
        /// Container of metadata objects, which this object belong
        /// </summary>
        private MetadataContainer _metadataContainer;
        /// <summary>
        /// Direct handle ot metadata hash bucket, that contains this node
        /// </summary>
        internal MetadataObjectHashBucket MetadataContainerHashBucketName;
        /// <summary>
        /// Handle to the container hash bucket keyed by alternative name; like the name bucket,
        /// Dispose uses it to remove this object so the container no longer finds it.
        /// </summary>
        internal MetadataObjectHashBucket MetadataContainerHashBucketAltName;
        private AstTokenIdentifier _dbLink;
        private SQLQualifiedName _database;
        private AstTokenIdentifier _schema;
        private AstTokenIdentifier _name;
        /// <summary>
        /// Derived from _name and _schema by UpdateFullName and never set directly; items are held
        /// name first, then schema.
        /// </summary>
        private SQLQualifiedName _schemedName;
        /// <summary>
        /// Derived by UpdateFullName as name, schema, then the database items, with the DB link
        /// attached when one is set; rebuilt after every change to a name part.
        /// </summary>
        private SQLQualifiedName _fullName;
        private string _altName = "";
        private string _longDescription = "";
        private string _shortDescription = "";
        /// <summary>
        /// Text of expression, that define object
        /// </summary>
        private string _expression;
        /// <summary>
        /// AST of the expression, that define object
        /// </summary>
        private SQLFromSource _expressionAST;
        private bool _system;
        private bool _visible;
        private MetadataFieldList _fieldList;
        private MetadataRelationList _relations;
        /// <summary>
        /// Metadata container of this object
        /// </summary>
        public MetadataContainer MetadataContainer {
            get { return _metadataContainer; }
        }
        /// <summary>
        /// Name of DB LINK in which object is located (full quoted name, which appended to value of the FullName.DBLink as is)
        /// </summary>
        public AstTokenIdentifier DBLink {
            get { return _dbLink; }
            set { SetDBLink(value); }
        }
        /// <summary>
        /// Name of database (in full quoted form), where object is located
        /// </summary>
        public SQLQualifiedName Database {
            get { return _database; }
            set { SetDatabase(value); }
        }
        /// <summary>
        /// Name of schema, where object is located
        /// </summary>
        public AstTokenIdentifier Schema {
            get { return _schema; }
            set { SetSchema(value); }
        }
        /// <summary>
        /// Name of object
        /// </summary>
        public AstTokenIdentifier Name {
            get { return _name; }
            set { SetName(value); }
        }
        public SQLQualifiedName SchemedName {
            get { return _schemedName; }
        }
        public SQLQualifiedName FullName {
            get { return _fullName; }
        }
        public string DBLinkStr {
            get { return GetDBLinkStr(); }
            set { SetDBLinkStr(value); }
        }
        public string DatabaseStr {
            get { return GetDatabaseStr(); }
            set { SetDatabaseStr(value); }
        }
        public string SchemaStr {
            get { return GetSchemaStr(); }
            set { SetSchemaStr(value); }
        }
        public string NameStr {
            get { return GetNameStr(); }
            set { SetNameStr(value); }
        }
        public string SchemedNameStr {
            get { return GetSchemedNameStr(); }
        }
        public string FullNameStr {
            get { return GetFullNameStr(); }
        }
        public string DatabaseStrNotQuoted {
            get { return GetDatabaseStrNotQuoted(); }
        }
        public string SchemaStrNotQuoted {
            get { return GetSchemaStrNotQuoted(); }
        }
        public string NameStrNotQuoted {
            get { return GetNameStrNotQuoted(); }
        }
        public string SchemedNameStrNotQuoted {
            get { return GetSchemedNameStrNotQuoted(); }
        }
        public string FullNameStrNotQuoted {
            get { return GetFullNameStrNotQuoted(); }
        }
        /// <summary>
        /// Is this object is system
        /// </summary>
        public bool System {
            get { return _system; }
            set { _system = value; }
        }
        /// <summary>
        /// Is this object hidden, false - hidden, true - visible
        /// </summary>
        public bool Visible {
            get { return _visible; }
            set { _visible = value; }
        }
        /// <summary>
        /// Describe alternative object name, if object name in DB is cryptic and not human readable
        /// </summary>
        public string AltName {
            get { return _altName; }
            set { SetAltName(value); }
        }
        /// <summary>
        /// Short descriptipn
        /// </summary>
        public string ShortDescription {
            get { return _shortDescription; }
            set { _shortDescription = value; }
        }
        /// <summary>
        /// Long description
        /// </summary>
        public string LongDescription {
            get { return _longDescription; }
            set { _longDescription = value; }
        }
        /// <summary>
        /// List of fields
        /// </summary>
        public MetadataFieldList Fields {
            get { return GetFields(); }
            set { SetFields(value); }
        }
        /// <summary>
        /// List of relations to other metadata objects
        /// </summary>
        public MetadataRelationList Relations {
            get { return GetRelations(); }
            set { SetRelations(value); }
        }
        /// <summary>
        /// Text of expression, that define object
        /// </summary>
        public string Expression {
            get { return _expression; }
            set { SetExpression(value); }
        }
        /// <summary>
        /// AST of the expression, that define object
        /// </summary>
        public SQLFromSource ExpressionAST {
            get { return _expressionAST; }
        }
        /// <summary>
        /// The name tokens and the field and relation lists are created once here and reused for
        /// the object's life; setters and Assign change them in place rather than replacing them,
        /// so references handed out stay valid until Dispose.
        /// </summary>
        public MetadataObject(MetadataBase parent, BaseSQLContext sqlContext) : base(parent, sqlContext) {
            if (parent != null) {
                // A non-null parent must be a MetadataContainer, since the cast throws
                // InvalidCastException otherwise; a null parent leaves the container unset, and
                // the rehash and update stamps in UpdateFullName and SetAltName are then skipped.
                _metadataContainer = (MetadataContainer)parent;
            }
            _visible = true;
            // Create all AST of object qualified name:
            _dbLink = new AstTokenIdentifier(SQLContext);
            _database = new SQLQualifiedName(SQLContext);
            _schema = new AstTokenIdentifier(SQLContext);
            _name = new AstTokenIdentifier(SQLContext);
            _schemedName = new SQLQualifiedName(SQLContext);
            _fullName = new SQLQualifiedName(SQLContext);
            // Create fields object
            _fieldList = new MetadataFieldList(this, SQLContext);
            // Create relations objects
            _relations = new MetadataRelationList(this, SQLContext);
        }
        /// <summary>
        /// Removes the object from both container hash buckets before disposing its tokens, so a
        /// lookup in the container never reaches an object whose name parts are already null. Each
        /// member is nulled after disposal so a second call skips it.
        /// </summary>
        public override void Dispose() {
            if (MetadataContainerHashBucketName != null) {
                MetadataContainerHashBucketName.Remove(this);
            }
            if (MetadataContainerHashBucketAltName != null) {
                MetadataContainerHashBucketAltName.Remove(this);
            }
            // If we have AST of expression, then clear this AST
            if (_expressionAST != null) {
                _expressionAST.Dispose();
                _expressionAST = null;
            }
            // clear all AST of object qualified name
            if (_dbLink != null) {
                _dbLink.Dispose();
                _dbLink = null;
            }
            if (_database != null) {
                _database.Dispose();
                _database = null;
            }
            if (_schema != null) {
                _schema.Dispose();
                _schema = null;
            }
            if (_name != null) {
                _name.Dispose();
                _name = null;
            }
            if (_schemedName != null) {
                _schemedName.Dispose();
                _schemedName = null;
            }
            if (_fullName != null) {
                _fullName.Dispose();
                _fullName = null;
            }
            // Dispose fields object
            if (_fieldList != null) {
                _fieldList.Dispose();
                _fieldList = null;
            }
            // Dispose relations object
            if (_relations != null) {
                _relations.Dispose();
                _relations = null;
            }
            base.Dispose();
        }
        /// <summary>
        /// Each name-part setter copies the given value into the existing token, or clears it on
        /// null, then rebuilds the derived names and raises the update notification; the same
        /// pattern repeats in SetDatabase, SetSchema and SetName.
        /// </summary>
        private void SetDBLink(AstTokenIdentifier value) {
            if (value != null) {
                _dbLink.Assign(value);
            } else {
                _dbLink.Clear();
            }
            UpdateFullName();
            NotifyUpdated();
        }
        private void SetDatabase(SQLQualifiedName value) {
            if (value != null) {
                _database.Assign(value);
            } else {
                _database.Clear();
            }
            UpdateFullName();
            NotifyUpdated();
        }
        private void SetSchema(AstTokenIdentifier value) {
            if (value != null) {
                _schema.Assign(value);
            } else {
                _schema.Clear();
            }
            UpdateFullName();
            NotifyUpdated();
        }
        private void SetName(AstTokenIdentifier value) {
            if (value != null) {
                _name.Assign(value);
            } else {
                _name.Clear();
            }
            UpdateFullName();
            NotifyUpdated();
        }
        /// <summary>
        /// Does nothing when the value is unchanged; otherwise stores it, moves the object to the
        /// right alt-name bucket in the container, bumps the container's update stamp, and
        /// notifies.
        /// </summary>
        private void SetAltName(string value) {
            if (_altName != value) {
                _altName = value;
                // rehash by alternative name if alternative name changed
                if (MetadataContainer != null) {
                    MetadataContainer.NamesHash.ReHashByAltName(this);
                }
                // Update modify stamp of container
                if (MetadataContainer != null) {
                    MetadataContainer.SetObjectsUpdated();
                }
                NotifyUpdated();
            }
        }
        /// <summary>
        /// Copies the contents of the given list into the existing field list instead of replacing
        /// it; passing the object's own list is a no-op.
        /// </summary>
        protected virtual void SetFields(MetadataFieldList value) {
            if (Fields != value) {
                _fieldList.Assign(value);
            }
        }
        /// <summary>
        /// Rebuilds SchemedName and FullName from scratch from the current name parts, then
        /// rehashes the object by name in its container, so it must run after any change to DBLink,
        /// Database, Schema or Name.
        /// </summary>
        private void UpdateFullName() {
            // Calculate schemed name:
            _schemedName.Clear();
            // Inserting at index 0 puts the schema in front of any later insert, and the name is
            // then inserted in front of it, which gives the name-first order; with an empty schema
            // the result holds only the name.
            if (!_schema.IsEmpty()) {
                _schemedName.Insert(0, _schema.Clone(SQLContext));
            }
            _schemedName.Insert(0, _name.Clone(SQLContext));
            // Calculate full name:
            _fullName.Clear();
            // The database items come first in the list and are pushed back by the two inserts.
            // Example: database Sales, schema dbo and name Orders give items Orders, dbo, Sales.
            _fullName.Assign(_database);
            if (!_schema.IsEmpty()) {
                _fullName.Insert(0, _schema.Clone(SQLContext));
            }
            _fullName.Insert(0, _name.Clone(SQLContext));
            // The previous link token on the full name is disposed before it is replaced with a
            // fresh clone; when DBLink is empty, the Clear above is relied on to leave no link.
            if (!DBLink.IsEmpty()) {
                if (_fullName.DBLink != null) {
                    _fullName.DBLink.Dispose();
                }
                _fullName.DBLink = DBLink.Clone(SQLContext);
            }
            // update name hash if we have access ot metadata container
            if (MetadataContainer != null) {
                // The name hash must be updated here because the object's hash key is its name,
                // and a stale key would make container lookups miss it.
                MetadataContainer.NamesHash.ReHashByName(this);
                MetadataContainer.SetObjectsUpdated();
            }
        }
        /// <summary>
        /// Like SetFields, copies relations into the owned list and skips the copy when given the
        /// same instance.
        /// </summary>
        protected virtual void SetRelations(MetadataRelationList value) {
            if (_relations != value) {
                _relations.Assign(value);
            }
        }
        /// <summary>
        /// The ...Str getters render the token as SQL text, so quoting follows the SQL builder's
        /// rules; the ...NotQuoted getters below return the raw token or the unquoted qualified
        /// name instead.
        /// </summary>
        private string GetDBLinkStr() {
            return DBLink.SimpleSQL(SQLContext.SQLBuilderExpression);
        }
        private string GetDatabaseStr() {
            return Database.QualifiedName;
        }
        private string GetFullNameStr() {
            return FullName.QualifiedName;
        }
        private string GetNameStr() {
            return Name.SimpleSQL(SQLContext.SQLBuilderExpression);
        }
        private string GetSchemaStr() {
            return Schema.SimpleSQL(SQLContext.SQLBuilderExpression);
        }
        /// <summary>
        /// The token text is set as given, with no parsing; the derived names are rebuilt
        /// afterwards just as with the token setters.
        /// </summary>
        private void SetDBLinkStr(string value) {
            _dbLink.SetTokenStr(value);
            UpdateFullName();
            NotifyUpdated();
        }
        /// <summary>
        /// Unlike the other string setters, the database text is parsed as a possibly multi-part
        /// qualified name, because a database name may itself have several parts; it does nothing
        /// when the text matches the current rendered value.
        /// </summary>
        private void SetDatabaseStr(String value) {
            if (value != DatabaseStr) {
                if (!string.IsNullOrEmpty(value)) {
                    // A non-null result is copied into the existing database name; a null result
                    // means the text could not be parsed, and a localized bad-name exception is
                    // raised before any state changes.
                    SQLQualifiedName qName = SQLContext.ParseQualifiedNameQuoteIfNeed(value);
                    if (qName != null) {
                        _database.Assign(qName);
                    } else {
                        throw new AstException(Helpers.Localizer.GetString("strBadObjectName", Helpers.strBadObjectName));
                    }
                } else {
                    // A null or empty string clears the database, so the full name then starts at
                    // the schema.
                    _database.Clear();
                }
                UpdateFullName();
                NotifyUpdated();
            }
        }
        private void SetNameStr(string value) {
            _name.SetTokenStr(value);
            UpdateFullName();
            NotifyUpdated();
        }
        private void SetSchemaStr(string value) {
            _schema.SetTokenStr(value);
            UpdateFullName();
            NotifyUpdated();
        }
        private string GetDatabaseStrNotQuoted() {
            return Database.QualifiedNameWithoutQuotes;
        }
        private string GetFullNameStrNotQuoted() {
            return FullName.QualifiedNameWithoutQuotes;
        }
        private string GetNameStrNotQuoted() {
            // Returns the bare token text, so a name that needs quotes in SQL comes back without
            // them.
            return Name.Token;
        }
        private string GetSchemaStrNotQuoted() {
            return Schema.Token;
        }
        private string GetSchemedNameStr() {
            return SchemedName.QualifiedName;
        }
        private string GetSchemedNameStrNotQuoted() {
            return SchemedName.QualifiedNameWithoutQuotes;
        }
        /// <summary>
        /// Default for subclasses that have no field SQL: returns an empty string.
        /// </summary>
        protected virtual string GetFieldsSQL() {
            return "";
        }
        /// <summary>
        /// Element name that subclasses override to tag their own kind of object; the base uses a
        /// generic tag.
        /// </summary>
        internal virtual string GetXMLItemName() {
            return "object";
        }
        /// <summary>
        /// Writes optional parts only when they hold a value, so LoadFromXMLNode must treat each
        /// missing child as empty; the name, System and Visible are always written.
        /// </summary>
        internal override XmlElement GetXMLNode(XmlDocument doc, string nodeName) {
            XmlElement node = base.GetXMLNode(doc, nodeName);
            if (!DBLink.IsEmpty()) {
                node.AppendChild(DBLink.GetXMLNode(doc, Helpers.xmlDBLinkTag));
            }
            if (Database.Count > 0) {
                node.AppendChild(Database.GetXMLNode(doc, Helpers.xmlDatabaseTag, Helpers.xmlItemTag));
            }
            if (!Schema.IsEmpty()) {
                node.AppendChild(Schema.GetXMLNode(doc, Helpers.xmlSchemaTag));
            }
            node.AppendChild(Name.GetXMLNode(doc, Helpers.xmlNameTag));
            if (!string.IsNullOrEmpty(AltName)) {
                node.AppendChild(Helpers.CreateNodeWithValue(doc, Helpers.xmlAltNameTag, AltName));
            }
            // The expression is saved only for virtual objects, that is, objects with a parsed
            // expression AST, so plain objects never carry an expression element.
            if (IsVirtualCalculatedObject()) {
                node.AppendChild(Helpers.CreateNodeWithValue(doc, Helpers.xmlExpressionTag, Expression));
            }
            node.AppendChild(Helpers.CreateNodeWithValue(doc, Helpers.xmlSystemTag, System));
            node.AppendChild(Helpers.CreateNodeWithValue(doc, Helpers.xmlVisibleTag, Visible));

            if (!string.IsNullOrEmpty(ShortDescription)) {
                node.AppendChild(Helpers.CreateNodeWithValue(doc, Helpers.xmlDescriptionTag, ShortDescription));
            }

            if (!string.IsNullOrEmpty(LongDescription)) {
                node.AppendChild(Helpers.CreateNodeWithValue(doc, Helpers.xmlLongDescriptionTag, LongDescription));
            }
            // Fields not yet loaded are fetched from the database first unless the container is
            // offline, so a save can trigger database access; in offline mode, unloaded fields are
            // simply left out.
            if (!Fields.Loaded && !MetadataContainer.OfflineMode) {
                LoadFields();
            }
            if (Fields.Loaded) {
                node.AppendChild(Fields.GetXMLNode(doc, Helpers.xmlFieldsTag));
            }
            // Relations are written only when there is at least one, while fields are written
            // whenever they are loaded, even if they ended up empty.
            if (Relations.Count > 0) {
                node.AppendChild(Relations.GetXMLNode(doc, Helpers.xmlRelationsTag));
            }
            return node;
        }
        /// <summary>
        /// Reads each child only if present and leaves the current value in place when it is
        /// absent, except for fields, which are cleared. The name tokens are loaded in place,
        /// bypassing the setters, so the derived names are rebuilt once afterwards.
        /// </summary>
        internal virtual void LoadFromXMLNode(XmlElement node) {
            XmlElement subnode = Helpers.FindChildElByName(Helpers.xmlDBLinkTag, node);
            if (subnode != null) {
                DBLink.LoadFromXMLNode(subnode);
            }
            subnode = Helpers.FindChildElByName(Helpers.xmlDatabaseTag, node);
            if (subnode != null) {
                Database.LoadFromXMLNode(subnode, Helpers.xmlItemTag);
            }
            subnode = Helpers.FindChildElByName(Helpers.xmlSchemaTag, node);
            if (subnode != null) {
                Schema.LoadFromXMLNode(subnode);
            }
            subnode = Helpers.FindChildElByName(Helpers.xmlNameTag, node);
            if (subnode != null) {
                Name.LoadFromXMLNode(subnode);
            }
            // Must run before AltName is set below so that both rehashes in the container see the
            // final name.
            UpdateFullName();
            object obj = Helpers.GetValueFromChildNode(node, Helpers.xmlAltNameTag);
            if (obj != null) {
                AltName = obj.ToString();
            }
            obj = Helpers.GetValueFromChildNode(node, Helpers.xmlExpressionTag);
            if (obj != null) {
                // Assigning through the property parses the text, so a stored expression turns the
                // loaded object back into a virtual one.
                Expression = obj.ToString();
            }
            obj = Helpers.GetValueFromChildNode(node, Helpers.xmlSystemTag);
            if (obj != null) {
                // Only the exact text 1 means true; any other stored value, for example True or 0,
                // sets the flag to false.
                _system = obj.ToString() == "1";
            }
            obj = Helpers.GetValueFromChildNode(node, Helpers.xmlVisibleTag);
            if (obj != null) {
                _visible = obj.ToString() == "1";
            }
            obj = Helpers.GetValueFromChildNode(node, Helpers.xmlDescriptionTag);
            if (obj != null) {
                // Descriptions are written straight to the fields, so no update notification is
                // raised for them.
                _shortDescription = (string)obj;
            }
            obj = Helpers.GetValueFromChildNode(node, Helpers.xmlLongDescriptionTag);
            if (obj != null) {
                _longDescription = (string)obj;
            }
            subnode = Helpers.FindChildElByName(Helpers.xmlFieldsTag, node);
            if (subnode != null) {
                Fields.LoadFromXMLNode(subnode);
                // loaded flag will be set only if we have any fields presented
                Fields.Loaded = Fields.Count > 0;
            } else {
                // Without a fields element the list is emptied, so fields already held before the
                // load do not survive it.
                Fields.Clear();
            }
            subnode = Helpers.FindChildElByName(Helpers.xmlRelationsTag, node);
            if (subnode != null) {
                Relations.LoadFromXMLNode(subnode);
            }
        }
        /// <summary>
        /// Runs inside BeginUpdate and EndUpdate so the many property changes are grouped; a source
        /// that is not a MetadataObject gets only the base copy.
        /// </summary>
        public override void Assign(object source) {
            BeginUpdate();
            try {
                base.Assign(source);
                if (source is MetadataObject) {
                    // Copies the name parts into the existing tokens directly, skipping the
                    // setters' per-part rebuilds, then rebuilds the derived names once.
                    _dbLink.Assign(((MetadataObject)source).DBLink);
                    _database.Assign(((MetadataObject)source).Database);
                    _schema.Assign(((MetadataObject)source).Schema);
                    _name.Assign(((MetadataObject)source).Name);
                    UpdateFullName();
                    // The expression text is copied without being reparsed; the AST is cloned from
                    // the source instead, so text and tree stay paired. A non-virtual source
                    // leaves this object with no AST, which makes it non-virtual too.
                    _expression = ((MetadataObject)source).Expression;
                    if (_expressionAST != null) {
                        _expressionAST.Dispose();
                    }
                    if (((MetadataObject)source).IsVirtualCalculatedObject()) {
                        _expressionAST = ((MetadataObject)source).ExpressionAST.Clone(SQLContext);
                    } else {
                        _expressionAST = null;
                    }
                    // The remaining copies go through the public setters, so AltName rehashes in
                    // the container when it differs.
                    System = ((MetadataObject)source).System;
                    Visible = ((MetadataObject)source).Visible;
                    AltName = ((MetadataObject)source).AltName;
                    ShortDescription = ((MetadataObject)source).ShortDescription;
                    LongDescription = ((MetadataObject)source).LongDescription;
                    Fields.Assign(((MetadataObject)source).Fields);
                    Relations.Assign(((MetadataObject)source).Relations);
                    NotifyUpdated();
                }
            } finally {
                EndUpdate();
            }
        }
        /// <summary>
        /// Runs only while Fields.Loaded is false; the loading and loaded events fire around the
        /// work so listeners see both sides of a fetch.
        /// </summary>
        public virtual void LoadFields() {
            // Load fields only if delayed metadata wasn't yet loaded
            if (!Fields.Loaded) {
                BeginUpdate();
                try {
                    MetadataContainer.FireObjectMetadataLoadingEvent(this);
                    // A real object needs both a syntax provider and a metadata provider, and a
                    // missing one is reported as a localized exception before the subclass query
                    // runs.
                    if (!IsVirtualCalculatedObject()) {
                        if (SQLContext.SyntaxProvider != null) {
                            if ((SQLContext.MetadataProvider != null)) {
                                LoadFieldsInternal();
                            } else {
                                throw new AstException(Helpers.Localizer.GetString("strNoMetadataProvider", Helpers.strNoMetadataProvider));
                            }
                        } else {
                            throw new AstException(Helpers.Localizer.GetString("strNoSyntaxProvider", Helpers.strNoSyntaxProvider));
                        }
                    } else {
                        // Source object is calculated expression-based
                        // Pass through demanded fields by expression AST and rebuild fields list
                        ArrayList updatedNodes = new ArrayList();
                        ArrayList deleteList = new ArrayList();
                        // Resolves the expression tree, and any sources nested in it, so that its
                        // field list reflects the current metadata before it is copied.
                        ExpressionAST.PrepareAndFixupRecursive(updatedNodes, deleteList);
                        // Delete all virtual fields, only real fields can be loaded from DB
                        Fields = ExpressionAST.FieldList;
                        // Walks backwards so that deleting an item does not shift the ones still
                        // to be checked. Example: a, v1, b, v2 with both v virtual: i=3 deletes
                        // v2, i=1 deletes v1, leaving a and b.
                        for (int i = Fields.Count - 1; i >= 0; i--) {
                            if (Fields[i].IsVirtualCalculatedField()) {
                                Fields.Delete(i);
                            }
                        }
                    }
                    MetadataContainer.FireObjectMetadataLoadedEvent(this);
                } catch (Exception) {
                } finally {
                    EndUpdate();
                }
            }
        }
        /// <summary>
        /// Return object name in specified form depending on depension of container
        /// </summary>
        public string GetNameAsString(bool database, bool schema, bool name, SQLBuilder sqlBuilder) {
            // The temporary qualified name is disposed as soon as it has been rendered, so callers
            // get only the string.
            using (SQLQualifiedName sqlName = GetNameAsObject(database, schema, name, sqlBuilder.ObjectPrefixSkipping)) {
                return sqlName.SimpleSQL(sqlBuilder);
            }
        }
        /// <summary>
        /// Return object name in specified form depending on depension of container
        /// </summary>
        public SQLQualifiedName GetNameAsObject(bool database, bool schema, bool name, ObjectPrefixSkippingEnum prefixSkipping) {
            // Builds a new qualified name that the caller owns and must dispose. qualifiedBySkip
            // records whether the database prefix is absent, either skipped as the default, not
            // requested, or empty; schema skipping depends on it.
            SQLQualifiedName qName = new SQLQualifiedName(SQLContext);
            bool qualifiedBySkip;
            if (database && !Helpers.IsQualifiedNameEmpty(Database)) {
                // The database is skipped only when there is no DB link, the mode is SkipAll or
                // SkipDatabase, and it equals the container's default database.
                qualifiedBySkip = DBLink.IsEmpty() && (((prefixSkipping == ObjectPrefixSkippingEnum.SkipAll) || (prefixSkipping == ObjectPrefixSkippingEnum.SkipDatabase))) && SQLContext.IsQualifiedNamesEqual(Database, MetadataContainer.DefaultDatabaseName);
                if (!qualifiedBySkip && !Helpers.IsQualifiedNameEmpty(Database)) {
                    qName.AddName(Database);
                }
            } else {
                qualifiedBySkip = true;
            }
            if (schema && !Schema.IsEmpty()) {
                // The schema is dropped only when there is no DB link, the mode is SkipAll, the
                // database prefix is also absent, and the schema is one of the container's default
                // schemas. Example: with default database Sales and default schema dbo,
                // Sales.dbo.Orders becomes Orders under SkipAll and dbo.Orders under SkipDatabase.
                if (!(DBLink.IsEmpty() && (prefixSkipping == ObjectPrefixSkippingEnum.SkipAll) && qualifiedBySkip && MetadataContainer.DefaultSchemaNames.ContainsSameId(Schema))) {
                    if (!Schema.IsEmpty()) {
                        qName.AddName((AstToken)Schema.Clone(SQLContext));
                    }
                }
            }
            if (name) {
                qName.AddName((AstToken)Name.Clone(SQLContext));
            }
            // The DB link is attached only when the database part was requested, even if the
            // database itself was skipped.
            if (database && !DBLink.IsEmpty()) {
                qName.DBLink = DBLink.Clone(qName.SQLContext);
            }
            return qName;
        }
        protected virtual MetadataFieldList GetFields() {
            return _fieldList;
        }
        protected virtual MetadataRelationList GetRelations() {
            return _relations;
        }
        /// <summary>
        /// Check that name of this object equal to specified
        /// </summary>
        public bool IsNameEqual(AstTokenIdentifier name, AstTokenIdentifier schema, SQLQualifiedName database) {
            // Compares each part with the SQL context's identifier rules rather than plain string
            // equality, so case handling follows that context.
            return SQLContext.IsIdentifiersEqual(name, Name) && SQLContext.IsIdentifiersEqual(schema, Schema) && SQLContext.IsQualifiedNamesEqual(database, Database);
        }
        /// <summary>
        /// Check that full name if this object equal to specified
        /// </summary>
        public bool IsFullNameEqual(SQLQualifiedName fullName) {
            return SQLContext.IsQualifiedNamesEqual(fullName, FullName);
        }
        /// <summary>
        /// Subclasses read real fields from the database here; LoadFields calls it only after
        /// checking that both providers exist.
        /// </summary>
        protected abstract void LoadFieldsInternal();
        /// <summary>
        /// Build simple SQL to load fields info from DB
        /// </summary>
        public virtual string GetQueryToLoadFields(string fieldName) {
            // Passes the full name in the server-side form, so the query names the object with its
            // link, database and schema.
            return SQLContext.SyntaxProvider.GetQueryToLoadFieldsForObject(fieldName, FullName.QualifiedNameForServer);
        }
        /// <summary>
        /// Set new expression and reparse it
        /// </summary>
        private void SetExpression(string expression) {
            // Setting the same text again is a no-op, so an existing AST is not reparsed.
            if ((Expression != expression)) {
                if (string.IsNullOrEmpty(expression)) {
                    // A null or empty expression is stored as an empty string, and the AST is
                    // dropped, so the object stops being virtual.
                    _expression = string.Empty;
                    if (_expressionAST != null) {
                        _expressionAST.Dispose();
                        _expressionAST = null;
                    }
                } else {
                    // Parse new expression
                    SQLFromSource expressionAST = SQLContext.ParseDatasource(expression);
                    _expression = expression;
                    if (_expressionAST != null) {
                        _expressionAST.Dispose();
                        _expressionAST = null;
                    }
                    // Update expression AST
                    _expressionAST = expressionAST;
                }
            }
        }
        /// <summary>
        /// Check that this is virtual table with calculated expression, used to load fields
        /// </summary>
        public bool IsVirtualCalculatedObject() {
            // Whether the object is virtual depends only on whether an expression AST exists, not
            // on the stored text.
            return ExpressionAST != null;
        }
        public override string ToString() {
            // Gives the quoted full name, so debugging output and list displays show the object as
            // it would appear in SQL.
            return FullNameStr;
        }
    }
    /// <summary>
    /// Reads metadata objects row by row from a DataTable. Set Datatable and the column names
    /// first, call Init to resolve the column indexes, then NextRecord moves to each row, and the
    /// Get and Calc overrides read from that row.
    /// </summary>
    public class MetadataObjectFetcherFromDatatable : BaseMetadataObjectsFetcherVariants {
        /// <summary>
        /// Source datatable with metadata
        /// </summary>
        System.Data.DataTable _datatable;
        /// <summary>
        /// Column indexes resolved by Init; -1 means the column is not configured or not found, and
        /// the matching getter then falls back to the base class.
        /// </summary>
        int _schemaField;
        int _nameField;
        int _typeField;
        int _systemField;
        int _userField;
        int _shortDescriptionField;
        int _longDescriptionField;
        int _referencedObjectNameField;
        int _referencedNameField;
        int _referencedSchemaField;
        int _referencedDatabaseField;

        /// <summary>
        /// Configured column names in the DataTable; leaving one null or empty disables that
        /// column.
        /// </summary>
        string _schemaFieldName;
        string _nameFieldName;
        string _typeFieldName;
        string _systemFieldName;
        string _userFieldName;
        string _shortDescriptionFieldName;
        string _longDescriptionFieldName;
        string _referencedObjectNameFieldName;
        string _referencedDatabaseFieldName;
        string _referencedSchemaFieldName;
        string _referencedNameFieldName;
        public System.Data.DataTable Datatable {
            get { return _datatable; }
            set { _datatable = value; }
        }
        protected int SchemaField {
            get { return _schemaField; }
            set { _schemaField = value; }
        }
        protected int NameField {
            get { return _nameField; }
            set { _nameField = value; }
        }
        protected int TypeField {
            get { return _typeField; }
            set { _typeField = value; }
        }
        protected int SystemField {
            get { return _systemField; }
            set { _systemField = value; }
        }
        protected int UserField {
            get { return _userField; }
            set { _userField = value; }
        }
        protected int ShortDescriptionField {
            get { return _shortDescriptionField; }
            set { _shortDescriptionField = value; }
        }
        protected int LongDescriptionField {
            get { return _longDescriptionField; }
            set { _longDescriptionField = value; }
        }
        protected int ReferencedObjectNameField {
            get { return _referencedObjectNameField; }
            set { _referencedObjectNameField = value; }
        }
        protected int ReferencedDatabaseField {
            get { return _referencedDatabaseField; }
            set { _referencedDatabaseField = value; }
        }
        protected int ReferencedSchemaField {
            get { return _referencedSchemaField; }
            set { _referencedSchemaField = value; }
        }
        protected int ReferencedNameField {
            get { return _referencedNameField; }
            set { _referencedNameField = value; }
        }
        public string SchemaFieldName {
            get { return _schemaFieldName; }
            set { _schemaFieldName = value; }
        }
        public string NameFieldName {
            get { return _nameFieldName; }
            set { _nameFieldName = value; }
        }
        public string TypeFieldName {
            get { return _typeFieldName; }
            set { _typeFieldName = value; }
        }
        public string SystemFieldName {
            get { return _systemFieldName; }
            set { _systemFieldName = value; }
        }
        public string UserFieldName {
            get { return _userFieldName; }
            set { _userFieldName = value; }
        }
        public string ShortDescriptionFieldName {
            get { return _shortDescriptionFieldName; }
            set { _shortDescriptionFieldName = value; }
        }
        public string LongDescriptionFieldName {
            get { return _longDescriptionFieldName; }
            set { _longDescriptionFieldName = value; }
        }
        public string ReferencedObjectNameFieldName {
            get { return _referencedObjectNameFieldName; }
            set { _referencedObjectNameFieldName = value; }
        }
        public string ReferencedDatabaseFieldName {
            get { return _referencedDatabaseFieldName; }
            set { _referencedDatabaseFieldName = value; }
        }
        public string ReferencedSchemaFieldName {
            get { return _referencedSchemaFieldName; }
            set { _referencedSchemaFieldName = value; }
        }
        public string ReferencedNameFieldName {
            get { return _referencedNameFieldName; }
            set { _referencedNameFieldName = value; }
        }
        /// <summary>
        /// Current row, {-1 = before first}
        /// </summary>
        protected int row = -1;
        /// <summary>
        /// Column names start null, so every column is disabled until its name is set and Init is
        /// called.
        /// </summary>
        public MetadataObjectFetcherFromDatatable(BaseSQLContext sqlContext) : base(sqlContext) {
        }
        /// <summary>
        /// Resets the cursor to before the first row and resolves every column name to an index.
        /// DataColumnCollection.IndexOf returns -1 for a name that is not found, so a misspelled
        /// column behaves like an unset one.
        /// </summary>
        public override void Init() {
            row = -1;
            if (!string.IsNullOrEmpty(SchemaFieldName)) {
                SchemaField = Datatable.Columns.IndexOf(SchemaFieldName);
            } else {
                SchemaField = -1;
            }
            if (!string.IsNullOrEmpty(NameFieldName)) {
                NameField = Datatable.Columns.IndexOf(NameFieldName);
            } else {
                NameField = -1;
            }
            if (!string.IsNullOrEmpty(TypeFieldName)) {
                TypeField = Datatable.Columns.IndexOf(TypeFieldName);
            } else {
                TypeField = -1;
            }
            if (!string.IsNullOrEmpty(SystemFieldName)) {
                SystemField = Datatable.Columns.IndexOf(SystemFieldName);
            } else {
                SystemField = -1;
            }
            if (!string.IsNullOrEmpty(UserFieldName)) {
                UserField = Datatable.Columns.IndexOf(UserFieldName);
            } else {
                UserField = -1;
            }
            if (!string.IsNullOrEmpty(ShortDescriptionFieldName)) {
                ShortDescriptionField = Datatable.Columns.IndexOf(ShortDescriptionFieldName);
            } else {
                ShortDescriptionField = -1;
            }
            if (!string.IsNullOrEmpty(LongDescriptionFieldName)) {
                LongDescriptionField = Datatable.Columns.IndexOf(LongDescriptionFieldName);
            } else {
                LongDescriptionField = -1;
            }
            if (!string.IsNullOrEmpty(ReferencedObjectNameFieldName)) {
                ReferencedObjectNameField = Datatable.Columns.IndexOf(_referencedObjectNameFieldName);
            } else {
                ReferencedObjectNameField = -1;
            }
            if (!string.IsNullOrEmpty(ReferencedDatabaseFieldName)) {
                ReferencedDatabaseField = Datatable.Columns.IndexOf(ReferencedDatabaseFieldName);
            } else {
                ReferencedDatabaseField = -1;
            }
            if (!string.IsNullOrEmpty(ReferencedSchemaFieldName)) {
                ReferencedSchemaField = Datatable.Columns.IndexOf(ReferencedSchemaFieldName);
            } else {
                ReferencedSchemaField = -1;
            }
            if (!string.IsNullOrEmpty(ReferencedNameFieldName)) {
                ReferencedNameField = Datatable.Columns.IndexOf(ReferencedNameFieldName);
            } else {
                ReferencedNameField = -1;
            }
        }
        /// <summary>
        /// The type column value is returned as a string from the current row; Convert.ToString
        /// turns DBNull into an empty string.
        /// </summary>
        protected override object GetKind() {
            if (TypeField != -1) {
                return Convert.ToString(_datatable.Rows[row][TypeField]);
            } else {
                return base.GetKind();
            }
        }
        protected override object GetUser() {
            if (UserField != -1) {
                return Convert.ToString(_datatable.Rows[row][UserField]);
            } else {
                return base.GetUser();
            }
        }
        protected override object GetSystem() {
            if (SystemField != -1) {
                return Convert.ToString(_datatable.Rows[row][SystemField]);
            } else {
                return base.GetSystem();
            }
        }
        /// <summary>
        /// Leaves both tokens untouched when no name column exists. A DBNull schema is skipped, so
        /// the schema token keeps whatever it held before, rather than being set to an empty
        /// string.
        /// </summary>
        protected override void CalcObjectName(AstTokenIdentifier schema, AstTokenIdentifier name) {
            if (NameField != -1) {
                name.Token = TrimName(Convert.ToString(Datatable.Rows[row][NameField]));
                // Case sensitivity is taken from the syntax provider, so later name comparisons
                // match the database's identifier rules.
                name.CaseSensitive = SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive();
                if ((SchemaField != -1) && (Datatable.Rows[row][SchemaField] != DBNull.Value)) {
                    schema.Token = TrimName(Convert.ToString(Datatable.Rows[row][SchemaField]));
                    schema.CaseSensitive = SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive();
                }
            }
        }
        /// <summary>
        /// Separate referenced name, schema and database columns take priority; the single
        /// combined-name column is used only when there is no referenced name column.
        /// </summary>
        protected override void CalcReferencedObjectName(SQLQualifiedName database, AstTokenIdentifier schema, AstTokenIdentifier name) {
            if (ReferencedNameField != -1) {
                name.Token = TrimName(Convert.ToString(Datatable.Rows[row][ReferencedNameField]));
                name.CaseSensitive = SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive();
                if ((ReferencedSchemaField != -1) && (Datatable.Rows[row][ReferencedSchemaField] != DBNull.Value)) {
                    schema.Token = TrimName(Convert.ToString(Datatable.Rows[row][ReferencedSchemaField]));
                    schema.CaseSensitive = SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive();
                }
                if ((ReferencedDatabaseField != -1) && (Datatable.Rows[row][ReferencedDatabaseField] != DBNull.Value)) {
                    AstTokenIdentifier databaseRef = new AstTokenIdentifier(SQLContext);
                    databaseRef.Token = TrimName(Convert.ToString(Datatable.Rows[row][ReferencedDatabaseField]));
                    databaseRef.CaseSensitive = SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive();
                    // Adds one database part to the given name instead of replacing it, so the
                    // caller is expected to pass an empty database name.
                    database.Add(databaseRef);
                }
            } else if (_referencedObjectNameField != -1) {
                string refName = TrimName(Convert.ToString(Datatable.Rows[row][ReferencedObjectNameField]));
                // The combined name is parsed into items held name first, the same order that
                // UpdateFullName builds.
                SQLQualifiedName qName = SQLContext.ParseQualifiedNameQuoteIfNeed(refName);
                if (qName == null) {
                    return;
                }
                try {
                    if (qName.Count > 0) {
                        name.Assign(qName[0]);
                        qName.Delete(0);
                    }
                    // Example: with schemas supported, Sales.dbo.Orders gives name Orders, schema
                    // dbo and database Sales; without schema support, everything after the name,
                    // here dbo and Sales, becomes the database.
                    if (SQLContext.SyntaxProvider.IsSupportSchemas() && (qName.Count > 0)) {
                        schema.Assign(qName[0]);
                        qName.Delete(0);
                    }
                    database.Assign(qName);
                } finally {
                    // The parsed name is disposed in finally, since its items have been copied
                    // into the target tokens by Assign.
                    qName.Dispose();
                }
            }
        }
        /// <summary>
        /// Moves to the next row and returns false once the last row has been read, leaving row on
        /// that last row; an empty table returns false at once.
        /// </summary>
        protected override bool NextRecord() {
            if (row < Datatable.Rows.Count - 1) {
                row++;
                return true;
            } else {
                return false;
            }
        }
        /// <summary>
        /// Both description getters return the raw cell text, which is empty for DBNull, or fall
        /// back to the base when the column is absent.
        /// </summary>
        protected override string GetShortDescription() {
            if (ShortDescriptionField != -1) {
                return Convert.ToString(Datatable.Rows[row][ShortDescriptionField]);
            } else {
                return base.GetShortDescription();
            }
        }
        protected override string GetLongDescription() {
            if (LongDescriptionField != -1) {
                return Convert.ToString(Datatable.Rows[row][LongDescriptionField]);
            } else {
                return base.GetLongDescription();
            }
        }
    }
}
