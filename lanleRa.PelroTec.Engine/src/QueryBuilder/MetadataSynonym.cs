/*
 * A synonym in the metadata container: an object whose fields come from the object it refers
 * to. The referenced name is kept in parts (database, schema, name) like the object's own name,
 * and ReferencedFullName joins them, name first.
 */
namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    public class MetadataSynonym : MetadataObject
    {
        /// <summary>
        /// The four name parts are created in the constructor and set to null only by Dispose, so
        /// the other members use them without null checks.
        /// </summary>
        private SQLQualifiedName _referencedDatabase;
        private AstTokenIdentifier _referencedSchema;
        private AstTokenIdentifier _referencedName;
        private SQLQualifiedName _referencedFullName;

        public MetadataSynonym(MetadataBase parent, BaseSQLContext sqlContext) : base(parent, sqlContext)
        {
            _referencedDatabase = new SQLQualifiedName(SQLContext);
            _referencedSchema = new AstTokenIdentifier(SQLContext);
            _referencedName = new AstTokenIdentifier(SQLContext);
            _referencedFullName = new SQLQualifiedName(SQLContext);
        }

        public SQLQualifiedName ReferencedDatabase
        {
            get { return _referencedDatabase; }
        }

        public AstTokenIdentifier ReferencedSchema
        {
            get { return _referencedSchema; }
        }

        public AstTokenIdentifier ReferencedName
        {
            get { return _referencedName; }
        }

        /// <summary>
        /// Setting splits the given name (name first) into name, schema and database parts.
        /// </summary>
        public SQLQualifiedName ReferencedFullName
        {
            get { return _referencedFullName; }
            set
            {
                // All parts are cleared first, so a shorter name or null leaves nothing from the
                // previous value.
                _referencedName.Token = "";
                _referencedSchema.Token = "";
                _referencedDatabase.Clear();
                if (value != null)
                {
                    // Parts are read name first: for [Orders, dbo, Sales], Orders becomes the
                    // name, dbo the schema and Sales the database; every part past the second is
                    // cloned into the database in order.
                    if (value.Count > 0)
                        _referencedName.Assign(value[0]);
                    if (value.Count > 1)
                        _referencedSchema.Assign(value[1]);
                    for (int i = 2; i < value.Count; i++)
                        _referencedDatabase.Add(((AstToken)value[i]).Clone(SQLContext));
                }
                // The full name is rebuilt from the parts rather than kept from value, then
                // listeners are notified.
                UpdateReferencedFullName();
                NotifyUpdated();
            }
        }

        public void UpdateReferencedFullName()
        {
            // Starts from the database parts and inserts the schema, then the name, at the front,
            // giving name, schema, database; empty parts are skipped, so name Orders, no schema
            // and database Sales give [Orders, Sales].
            _referencedFullName.Clear();
            _referencedFullName.Assign(_referencedDatabase);
            if (!_referencedSchema.IsEmpty())
                _referencedFullName.Insert(0, _referencedSchema.Clone(SQLContext));
            if (!_referencedName.IsEmpty())
                _referencedFullName.Insert(0, _referencedName.Clone(SQLContext));
        }

        public override void Dispose()
        {
            // Each part is disposed and nulled, so a second call skips them and only repeats the
            // base Dispose.
            _referencedFullName?.Dispose();
            _referencedDatabase?.Dispose();
            _referencedSchema?.Dispose();
            _referencedName?.Dispose();
            _referencedFullName = null;
            _referencedDatabase = null;
            _referencedSchema = null;
            _referencedName = null;
            base.Dispose();
        }

        protected override string GetFieldsSQL()
        {
            // The condition 0<>0 is never true, so the query yields the synonym's columns with no
            // rows.
            return "select * from " + this.FullName.QualifiedName + " where 0<>0";
        }

        internal override string GetXMLItemName()
        {
            return Helpers.xmlSynonymTag;
        }

        protected override void LoadFieldsInternal()
        {
            // Field loading is handed to the SQL context, which receives the synonym itself.
            this.SQLContext.LoadMetadataForSynonym(this);
        }
    }
}
