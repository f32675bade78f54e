/*
 * Holds the catalogue of database objects a query builder works with: a list of metadata objects
 * plus a hash that indexes them by name and by alternative name. Every add, insert, extract,
 * remove and delete goes through Notify, which keeps the hash in step with the list, raises
 * MetadataObjectAdded, disposes deleted objects and marks the container as changed. Objects come
 * from the server through the SQL context's loaders, from XML through LoadFromXMLNode, or from the
 * Add overloads, which parse string names and fill in the default database. Full-name lookups try
 * several candidate names built from the default database and default schemas. Bulk work is
 * wrapped in BeginUpdate and EndUpdate so that change notification is grouped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Xml;

namespace lanleRa.PelroTec.Engine.QueryBuilder {
	#region MetadataContainer

	/// <summary>
	/// Class implements container for metadata objects.
	/// </summary>
	public class MetadataContainer : MetadataBase, IEnumerable<MetadataObject> {

		/// <summary>
		/// The list reference is fixed, but its contents are not. Adding or removing through this
		/// list directly skips Notify, which leaves NamesHash, the MetadataObjectAdded event and
		/// the changed flag out of step. Use Add, Insert, Remove, Extract or Delete instead.
		/// </summary>
		public readonly List<MetadataObject> Items;
		/// <summary>
		/// Index of the items by name and by alternative name. Notify updates it on every list
		/// change, and RebuildNamesHash recreates it from Items.
		/// </summary>
		internal MetadataObjectHash NamesHash;

		bool _offlineMode;
		/// <summary>
		/// Set true by any added object and by server loading. Clear resets it, and Assign copies
		/// it from the source container.
		/// </summary>
		bool _loaded;
		/// <summary>
		/// Set by Notify, Move and Assign. DoUpdated clears it, so it means the objects changed
		/// after the last update notification.
		/// </summary>
		bool _objectsUpdated;

		/// <summary>
		/// Fills in the database part of names that have none, both when adding objects and when
		/// searching by full name.
		/// </summary>
		SQLQualifiedName _defaultDatabaseName;
		/// <summary>
		/// Tried in order by the full-name lookup when the searched name carries no schema.
		/// </summary>
		SQLIdentifiersCollection _defaultSchemaNames;

		/// <summary>
		/// Kept separately from the object list. It is saved to XML and read back from it.
		/// </summary>
		MetadataQualifiedNameList _customAggregateFunctions;
		#region events

		/// <summary>
		/// Raised from Notify for each object added through Add or Insert, after the object has
		/// been hashed.
		/// </summary>
		public event MetadataObjectEventHandler MetadataObjectAdded;
		/// <summary>
		/// Handlers may set the ref result to false to hide an object. IsMetadataObjectVisible
		/// starts the value at true.
		/// </summary>
		public event MetadataObjectVisibleEventHandler GetMetadataObjectVisible;
		/// <summary>
		/// Raised by FireObjectMetadataLoadingEvent.
		/// </summary>
		public event MetadataObjectEventHandler ObjectMetadataLoading;
		/// <summary>
		/// Raised by FireObjectMetadataLoadedEvent.
		/// </summary>
		public event MetadataObjectEventHandler ObjectMetadataLoaded;

		#endregion events
		#region public properties

		/// <summary>
		/// Metadata data is loaded from server or from XML.
		/// </summary>
		public bool Loaded {
			get { return _loaded; }
		}

		/// <summary>
		/// Metadata objects were changed since the last update notification.
		/// </summary>
		public bool ObjectsUpdated {
			get { return _objectsUpdated; }
		}

		/// <summary>
		/// Flag is used to prevent loading structural metadata in offline mode.
		/// </summary>
		[DefaultValue(false)]
		public bool OfflineMode {
			get { return _offlineMode; }
			// The setter only stores the flag. LoadFieldsForQuery reads it and skips the server
			// call while it is true.
			set { SetOfflineMode(value); }
		}

		/// <summary>
		/// Metadata container in XML format.
		/// </summary>
		public string XML {
			// Reading this serializes the whole container each time. Writing it replaces all
			// content, because LoadFromXML clears the container first.
			get { return this.GetXML(); }
			set { SetXML(value); }
		}

		/// <summary>
		/// Get metadata item.
		/// </summary>
		public MetadataObject this[Int32 index] {
			// Reads straight from Items, so an index outside 0..Count-1 throws
			// ArgumentOutOfRangeException as List<T> does.
			get { return Items[index]; }
		}

		/// <summary>
		/// Number of metadata items.
		/// </summary>
		public Int32 Count {
			// Count of Items, so objects added to Items directly are counted even though they are
			// not hashed.
			get { return GetCount(); }
		}

		public Int32 Capacity {
			get { return GetCapacity(); }
			// Setting a value below Count throws ArgumentOutOfRangeException from List<T>.
			// LoadFromXMLNode and Assign raise it ahead of bulk adds.
			set { SetCapacity(value); }
		}

		/// <summary>
		/// Name of the database which contains metadata and according to which the table names are approached, e.g. MyShop.
		/// Usually you do not need to set this property if you call LoadMetadata method.
		/// Please note that you must quote identifier (name of database object) if it is a keyword,
		/// contains no Latin symbols or underscore, or is case sensitive (if you did not configure it to be upper-cased).
		/// When you set a value, you usually do not need to care whether the identifier is quoted or not - you just
		/// pass identifier to this property exactly as you type it. For example, if you have database "Pandora.box", then
		/// you can pass "Pandora.box" to this property as is, quoters will be added automatically where needed.
		/// If your quoter characters are same as separators, library will detect it (by fact of split) and will not add addtional quotes.
		/// For example, for pass Informix default database (DatabaseSeparator is '@'), you can pass "my_catalog@my_database" and result will be correct;
		/// but you still can use "[my_catalog]@[my_database]" and anything will work for you as well.
		/// </summary>
		/// <remarks>
		/// This setting is stored in XML if DisplayedDatabase is not empty and UsedDatabase is empty.
		/// If you want to change it and be sure that changing must be reflected in the generated SQL statmenet, set the desired database to
		/// UsedDatabase property too.
		/// </remarks>
		public SQLQualifiedName DefaultDatabaseName {
			get { return _defaultDatabaseName; }
			// The setter copies the given name into the existing object instead of replacing the
			// field. A reference taken from the getter therefore stays valid, and null clears the
			// name.
			set { SetDefaultDatabaseName(value); }
		}

		/// <summary>
		/// Name of the database which contains metadata in string SQL format.
		/// </summary>
		public string DefaultDatabaseNameStr {
			// The getter renders the name as SQL text, and the setter parses text back into the
			// same object.
			get { return GetDefaultDatabaseNameStr(); }
			set { SetDefaultDatabaseNameStr(value); }
		}

		/// <summary>
		/// Comma separated list of schema names.
		/// </summary>
		/// <remarks>
		/// This setting is stored in XML if DisplayedDatabase is not empty and UsedDatabase is empty.
		/// If you want to change it and be sure that changing must be reflected in the generated SQL statmenet, set the desired database to
		/// UsedDatabase property too.
		/// </remarks>
		public SQLIdentifiersCollection DefaultSchemaNames {
			get { return _defaultSchemaNames; }
			// Like the database name, the setter copies into the existing collection rather than
			// replacing it.
			set { SetDefaultSchemaNames(value); }
		}

		/// <summary>
		/// Name of the database schemas that contains metadata and according to which the table names are approached, e.g. dbo.
		/// Use it only if YourSupportSchemas property in the current syntax provider is true.
		/// </summary>
		public string DefaultSchemaNamesStr {
			get { return GetDefaultSchemaNamesStr(); }
			// Text form separated by semicolons. The setter keeps semicolons that sit inside
			// quoted names.
			set { SetDefaultSchemaNamesStr(value); }
		}

		/// <summary>
		/// User function names that will be considered as aggergate fuctions, not scalar fuctions.
		/// </summary>
		public MetadataQualifiedNameList CustomAggregateFunctions {
			get { return _customAggregateFunctions; }
			// Assigned by content, and null clears it, as with DefaultDatabaseName.
			set { SetCustomAggregateFunctions(value); }
		}

		#endregion public properties
		#region constructors and destructors

		/// <summary>
		/// Creates a container with no parent metadata object.
		/// </summary>
		public MetadataContainer(BaseSQLContext sqlContext) : this(null, sqlContext) { }

		/// <summary>
		/// The name objects and the aggregate list are all bound to the SQL context passed to the
		/// base class.
		/// </summary>
		public MetadataContainer(MetadataBase parent, BaseSQLContext sqlContext) : base(parent, sqlContext) {
			this.Items = new List<MetadataObject>();
			_defaultDatabaseName = new SQLQualifiedName(SQLContext);
			_defaultSchemaNames = new SQLIdentifiersCollection(SQLContext);
			_customAggregateFunctions = new MetadataQualifiedNameList(this, SQLContext);
			// NamesHash starts empty. It is filled only through Notify and RebuildNamesHash.
			NamesHash = new MetadataObjectHash(1024);
		}

		/// <summary>
		/// Clear must run first, because it uses _defaultDatabaseName, _defaultSchemaNames and
		/// NamesHash while it disposes each item. The helpers are disposed and nulled only after
		/// that, and base disposal comes last.
		/// </summary>
		public override void Dispose() {
			this.Clear();
			_defaultDatabaseName.Dispose();
			_defaultDatabaseName = null;
			_defaultSchemaNames.Dispose();
			_defaultSchemaNames = null;
			_customAggregateFunctions.Dispose();
			_customAggregateFunctions = null;
			NamesHash.Dispose();
			NamesHash = null;
			base.Dispose();
		}
		#endregion constructors and destructors

		/// <summary>
		/// Turns string parts into parsed tokens, quoting them where the syntax needs it. A null or
		/// empty part becomes an empty identifier or an empty qualified name, so all three out
		/// values are always set. The database is parsed as a qualified name because it may hold
		/// several parts.
		/// </summary>
		private void ParseObjectNames(string schema, string name, string database, out AstTokenIdentifier parsedSchema, out AstTokenIdentifier parsedName, out SQLQualifiedName parsedDatabase) {
			if (!string.IsNullOrEmpty(schema)) {
				parsedSchema = SQLContext.ParseIdentifierQuoteIfNeed(schema);
			} else {
				parsedSchema = new AstTokenIdentifier(SQLContext, "");
			}
			if (!string.IsNullOrEmpty(name)) {
				parsedName = SQLContext.ParseIdentifierQuoteIfNeed(name);
			} else {
				parsedName = new AstTokenIdentifier(SQLContext, "");
			}
			if (!string.IsNullOrEmpty(database)) {
				parsedDatabase = SQLContext.ParseQualifiedNameQuoteIfNeed(database);
			} else {
				parsedDatabase = new SQLQualifiedName(this.SQLContext);
			}
		}

		/// <summary>
		/// Get XML content of the metainformation container.
		/// </summary>
		private string GetXML() {
			// Unlike SaveToXMLFile, this writes no XML declaration; it returns just the root
			// element's markup.
			XmlDocument doc = new XmlDocument();
			doc.AppendChild(this.GetXMLNode(doc, Helpers.xmlMetadataTag));
			return doc.OuterXml;
		}
		private void SetXML(string value) {
			// Same as LoadFromXML, so assigning the XML property discards the current objects and
			// defaults.
			LoadFromXML(value);
		}

		/// <summary>
		/// Check whether the container is associated with syntax provider.
		/// </summary>
		private void CheckSyntaxProvider() {
			// Throws AstException with localized text when no syntax provider is set. It is used
			// before any parsing or server loading.
			if (SQLContext.SyntaxProvider == null)
				throw new AstException(Helpers.Localizer.GetString("strNoSyntaxProvider", Helpers.strNoSyntaxProvider));
		}
		/// <summary>
		/// Check whether the container is associated with metadata provider.
		/// </summary>
		private void CheckMetadataProvider() {
			// Throws AstException with localized text when no metadata provider is set. Only
			// server loading needs one.
			if (SQLContext.MetadataProvider == null)
				throw new AstException(Helpers.Localizer.GetString("strNoMetadataProvider", Helpers.strNoMetadataProvider));
		}
		/// <summary>
		/// Implementation of OfflineMode setter property.
		/// </summary>
		/// <param name="value">New offline mode flag.</param>
		private void SetOfflineMode(bool value)
		{
			// Writes the flag only when it changes. Nothing else happens on change.
			if (this.OfflineMode != value) {
				_offlineMode = value;
			}
		}

		/// <summary>
		/// Add new metadata object to the container.
		/// Use symbol point "." as object name separator, use symbol quotes as quoter.
		/// </summary>
		/// <param name="fullName">Database object name, e.g. "my_table".</param>
		/// <param name="objectClass">Type of the object to create, typeof(MetadataTable) or typeof(MetadataView).</param>
		/// <param name="system">Is the object is system.</param>
		/// <returns>Created metadata object.</returns>
		public MetadataObject AddObject(string fullName, System.Type objectClass, bool system) {
			// The parsed name is a temporary. It is disposed in finally even when the add throws.
			SQLQualifiedName sqlFullname = SQLContext.ParseQualifiedNameQuoteIfNeed(fullName);
			try {
				return this.AddObject(sqlFullname, objectClass, system);
			} finally {
				sqlFullname.Dispose();
			}
		}

		/// <summary>
		/// Add new table to the container.
		/// Use symbol point "." as object name separator, use symbol quotes as quoter.
		///</summary>
		///<param name="fullName">Database table name, e.g. "my_table".</param>
		///<param name="system">Is the object is system.</param>
		///<returns>Created table object.</returns>
		public MetadataTable AddTable(string fullName, bool system) {
			// The cast holds because AddObject builds an instance of exactly the requested type.
			return (MetadataTable)this.AddObject(fullName, typeof(MetadataTable), system);
		}

		/// <summary>
		/// Add new view to the container.
		/// Use symbol point "." as object name separator, use symbol quotes as quoter.
		///</summary>
		///<param name="fullName">Database view name, e.g. "my_table".</param>
		///<param name="system">Is the object is system.</param>
		///<returns>Created view object.</returns>
		public MetadataView AddView(string fullName, bool system) {
			return (MetadataView)this.AddObject(fullName, typeof(MetadataView), system);
		}

		/// <summary>
		/// Add new procedure to the container.
		/// Use symbol point "." as object name separator, use symbol quotes as quoter.
		///</summary>
		///<param name="fullName">Database procedure name, e.g. "my_procedure".</param>
		///<param name="system">Is the object is system.</param>
		///<returns>Created procedure object.</returns>
		public MetadataProcedure AddProcedure(string fullName, bool system) {
			return (MetadataProcedure)this.AddObject(fullName, typeof(MetadataProcedure), system);
		}

		/// <summary>
		/// Add new synonym to the container.
		/// Use symbol point "." as object name separator, use symbol quotes as quoter.
		///</summary>
		///<param name="fullName">Name of the synonym, e.g. "my_synonym".</param>
		///<param name="synonymOfObject">Name of the referenced object, e.g. "my_table".</param>
		///<param name="system">Is the object is system.</param>
		///<returns>Created synonym.</returns>
		public MetadataSynonym AddSynonym(string fullName, string synonymOfObject, bool system) {
			// The synonym's own name and the referenced name are parsed separately. Each is
			// disposed once the add returns or throws.
			SQLQualifiedName sqlFullname = SQLContext.ParseQualifiedNameQuoteIfNeed(fullName);
			try {
				if (!string.IsNullOrEmpty(synonymOfObject)) {
					SQLQualifiedName sqlSynonymOfObject = SQLContext.ParseQualifiedNameQuoteIfNeed(synonymOfObject);
					try {
						return this.AddSynonym(sqlFullname, sqlSynonymOfObject, system);
					} finally {
						sqlSynonymOfObject.Dispose();
					}
				} else {
					// A null or empty referenced name adds the synonym with no reference set.
					return this.AddSynonym(sqlFullname, null, system);
				}
			} finally {
				sqlFullname.Dispose();
			}
		}

		/// <summary>
		/// Add new metadata object to the container.
		/// </summary>
		/// <param name="fullName">Database object name.</param>
		/// <param name="objectClass">Type of the object to create, typeof(MetadataTable) or typeof(MetadataView).</param>
		/// <param name="system">Is the object is system.</param>
		/// <returns>Created metadata object.</returns>
		public MetadataObject AddObject(SQLQualifiedName fullName, System.Type objectClass, bool system) {
			// The name is split into its name, schema and database parts. For example,
			// "dbo.orders" with DefaultDatabaseName "shop" has no database part, so the object
			// gets schema dbo, name orders and database shop. "crm.dbo.orders" keeps crm.
			using (AstTokenIdentifier name = (AstTokenIdentifier)Helpers.ExtractNameFromFullName(fullName))
			using (AstTokenIdentifier schema = (AstTokenIdentifier)Helpers.ExtractSchemaFromFullName(fullName))
			using (SQLQualifiedName database = Helpers.ExtractDatabaseFromFullName(fullName)) {
				if (!Helpers.IsQualifiedNameEmpty(database))
					return this.AddObject(schema, name, objectClass, system, database);
				else
					return this.AddObject(schema, name, objectClass, system, this.DefaultDatabaseName);
			}
		}

		/// <summary>
		/// Add new table to the container.
		///</summary>
		///<param name="fullName">Database table name.</param>
		///<param name="system">Is the object is system.</param>
		///<returns>Created table object.</returns>
		public MetadataTable AddTable(SQLQualifiedName fullName, bool system) {
			return (MetadataTable)this.AddObject(fullName, typeof(MetadataTable), system);
		}

		/// <summary>
		/// Add new view to the container.
		///</summary>
		///<param name="fullName">Database view name.</param>
		///<param name="system">Is the object is system.</param>
		///<returns>Created view object.</returns>
		public MetadataView AddView(SQLQualifiedName fullName, bool system) {
			return (MetadataView)this.AddObject(fullName, typeof(MetadataView), system);
		}

		/// <summary>
		/// Add new procedure to the container.
		///</summary>
		///<param name="fullName">Database procedure name.</param>
		///<param name="system">Is the object is system.</param>
		///<returns>Created procedure object.</returns>
		public MetadataProcedure AddProcedure(SQLQualifiedName fullName, bool system) {
			return (MetadataProcedure)this.AddObject(fullName, typeof(MetadataProcedure), system);
		}

		/// <summary>
		/// Add new synonym to the container.
		///</summary>
		///<param name="fullName">Name of the synonym.</param>
		///<param name="synonymOfObject">Name of the referenced object.</param>
		///<param name="system">Is the object is system.</param>
		///<returns>Created synonym.</returns>
		public MetadataSynonym AddSynonym(SQLQualifiedName fullName, SQLQualifiedName synonymOfObject, bool system) {
			// The object is created and added first; the reference is set afterwards, and only
			// when the referenced name is not empty.
			MetadataSynonym result = (MetadataSynonym)this.AddObject(fullName, typeof(MetadataSynonym), system);
			if (!Helpers.IsQualifiedNameEmpty(synonymOfObject))
				result.ReferencedFullName = synonymOfObject;
			return result;
		}

		/// <summary>
		/// Add new metadata object to the container.
		/// </summary>
		/// <param name="schema">Schema of the created object.</param>
		/// <param name="name">Name of the created object.</param>
		/// <param name="objectClass">Type of the object to create, typeof(MetadataTable) or typeof(MetadataView).</param>
		/// <param name="system">Is the object is system.</param>
		/// <param name="database">Database of the created object.</param>
		/// <returns>Created metadata object.</returns>
		public MetadataObject AddObject(AstTokenIdentifier schema, AstTokenIdentifier name, System.Type objectClass, bool system, SQLQualifiedName database) {
			// The container counts as loaded as soon as any object is added this way.
			this._loaded = true;
			// FastConstructor builds an instance of objectClass with this container as its parent.
			// A type that is not a MetadataObject makes the cast fail.
			MetadataObject result = (MetadataObject)MetadataBase.FastConstructor(objectClass, this, SQLContext);
			// Schema, name, database and system flag are set before Add, so Notify hashes the
			// final names. MetadataObjectAdded handlers also receive a fully named object.
			result.Schema = schema;
			result.Name = name;
			result.Database = database;
			result.System = system;
			Add(result);
			return result;
		}

		internal MetadataObject FindByNameAndClass(AstTokenIdentifier name, AstTokenIdentifier schema, SQLQualifiedName database, System.Type objectClass) {
			// Exact lookup on the separate name, schema and database parts. No default database or
			// default schema is applied here.
			return this.NamesHash.FindByNameAndClass(name, schema, database, objectClass);
		}

		/// <summary>
		/// Find metadata object by full name.
		/// </summary>
		/// <param name="name">Full name of the object to find.</param>
		/// <param name="objectClass">Type of the object to find, typeof(MetadataTable) or typeof(MetadataView).</param>
		/// <returns>Found metadata object or null if metadata object is not found.</returns>
		protected MetadataObject FindByFullNameAndClass(SQLQualifiedName name, System.Type objectClass) {
			// Builds a list of candidate full names and returns the first that NamesHash finds.
			// Example with schemas and databases supported, DefaultDatabaseName "shop" and
			// DefaultSchemaNames dbo and hr: "orders" yields the candidates "orders",
			// "shop.dbo.orders" and "shop.hr.orders". "sales.orders" yields "sales.orders" and
			// "shop.sales.orders".
			AstTokenIdentifier objName = null; AstTokenIdentifier objSchema = null;
			SQLQualifiedNameList fullNames = new SQLQualifiedNameList(SQLContext);
			SQLQualifiedName defaultFullName = new SQLQualifiedName(SQLContext);
			try {
				// Works on a copy, so the caller's name is not changed when its parts are taken
				// off.
				defaultFullName.Assign(name);
				// The last part is taken off as the object name. A name that is empty or does not
				// start with an identifier returns null at once, and finally still disposes the
				// temporaries.
				if ((defaultFullName.Count > 0) && (defaultFullName[0] is AstTokenIdentifier))
					objName = (AstTokenIdentifier)defaultFullName.ExtractName();
				else
					return null;
				// A schema part is taken off only when the syntax supports schemas and a part is
				// left. Whatever remains after that is the database prefix.
				if (SQLContext.SyntaxProvider.IsSupportSchemas() &&
						(defaultFullName.Count > 0) && (defaultFullName[0] is AstTokenIdentifier))
					objSchema = (AstTokenIdentifier)defaultFullName.ExtractName();
				// A single empty part left over counts as no prefix, so the default database below
				// can still apply.
				if ((defaultFullName.Count == 1) && defaultFullName[0].IsEmpty())
					defaultFullName.Clear();
				// The default database fills the prefix only when none is left, databases are
				// supported and a default is set.
				if (Helpers.IsQualifiedNameEmpty(defaultFullName) && SQLContext.SyntaxProvider.IsSupportDatabases() && !Helpers.IsQualifiedNameEmpty(this.DefaultDatabaseName))
					defaultFullName.Assign(this.DefaultDatabaseName);
				// The name exactly as passed is always the first candidate.
				fullNames.Add(name.Clone(SQLContext));//add old criteria, wich was passed to the function
				if (SQLContext.SyntaxProvider.IsSupportSchemas()) {
					if ((objSchema == null) || objSchema.IsEmpty()) {
						// One candidate per default schema, in collection order. With no default
						// schemas, only the name as passed is tried on this path.
						for (int i = 0; i < this.DefaultSchemaNames.Count; i++) {
							SQLQualifiedName newCriteria = defaultFullName.Clone(SQLContext);
							//Create full name with default schema
							newCriteria.AddName((AstToken)this.DefaultSchemaNames[i].Clone(SQLContext));
							newCriteria.AddName((AstToken)objName.Clone(SQLContext));
							fullNames.Add(newCriteria);
						}
					} else {
						//Create full name with captured schema
						SQLQualifiedName newCriteria = defaultFullName.Clone(SQLContext);
						newCriteria.AddName((AstToken)objSchema.Clone(SQLContext));
						newCriteria.AddName((AstToken)objName.Clone(SQLContext));
						fullNames.Add(newCriteria);
					}
				} else {
					//Create  full name 
					SQLQualifiedName newCriteria = defaultFullName.Clone(SQLContext);
					newCriteria.AddName((AstToken)objName.Clone(SQLContext));
					fullNames.Add(newCriteria);
				}
				//The first value is the old criteria, so start search at the most suitable one
				for (int i = 0; i < fullNames.Count; i++) {
					MetadataObject result = NamesHash.FindByFullNameAndClass(fullNames[i], objectClass);
					if (result != null)
						return result;
				}
			} finally {
				// The extracted parts and all candidates are disposed whether a result was found
				// or not.
				if (objName != null)
					objName.Dispose();
				if (objSchema != null)
					objSchema.Dispose();
				fullNames.Dispose();
				defaultFullName.Dispose();
			}
			return null;
		}

		/// <summary>
		/// Find metadata object by alternative name.
		/// </summary>
		///<param name="altName">Alternative name of object to find.</param>
		///<param name="objectClass">Type of the object to find, typeof(MetadataTable) or typeof(MetadataView).</param>
		///<returns>Found metadata object or null if metadata object is not found.</returns>
		protected MetadataObject FindByAltNameAndClass(string altName, System.Type objectClass) {
			// Lookup on alternative names only; the candidate building used for full names is not
			// applied.
			return this.NamesHash.FindByAltNameAndClass(altName, objectClass);
		}

		internal override XmlElement GetXMLNode(XmlDocument doc, string nodeName) {
			// The whole serialization runs inside one update block and is closed in finally even
			// if an object fails to serialize.
			this.BeginUpdate();
			try {
				XmlElement nodeMetadata = doc.CreateElement(nodeName);
				// The root carries the XML Schema instance namespace declaration and a
				// noNamespaceSchemaLocation attribute in that namespace.
				nodeMetadata.SetAttribute("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
				nodeMetadata.SetAttribute("noNamespaceSchemaLocation", "http://www.w3.org/2001/XMLSchema-instance", "http://www.activequerybuilder.com/schemas/metadata.xsd");
				// Defaults and custom aggregates are written only when non-empty, so an empty
				// container produces a root holding only object elements.
				if (!Helpers.IsQualifiedNameEmpty(this.DefaultDatabaseName))
					nodeMetadata.AppendChild(this.DefaultDatabaseName.GetXMLNode(doc, Helpers.xmlDefaultDatabaseTag, Helpers.xmlItemTag));
				if (DefaultSchemaNames.Count > 0)
					nodeMetadata.AppendChild(this.DefaultSchemaNames.GetXMLNode(doc, Helpers.xmlDefaultSchemasTag, Helpers.xmlItemTag));
				if (CustomAggregateFunctions.Count > 0)
					nodeMetadata.AppendChild(this.CustomAggregateFunctions.GetXMLNode(doc, Helpers.xmlCustomAggregateFunctionsTag, Helpers.xmlCustomAggregateFunctionTag));
				for (int i = 0; i < this.Count; i++) {
					MetadataObject metadataObject = this[i];
					// Each object chooses its own element name. Objects whose node comes back null
					// are left out of the output.
					XmlElement metadataItem = metadataObject.GetXMLNode(doc, metadataObject.GetXMLItemName());
					if (metadataItem != null)
						nodeMetadata.AppendChild(metadataItem);
				}
				return nodeMetadata;
			} finally {
				this.EndUpdate();
			}
		}//GetXMLNode

		protected void LoadFromXMLNode(XmlElement node) {
			// Any root other than the metadata tag throws AstException. Loading appends to the
			// existing objects instead of replacing them.
			if (node.Name == Helpers.xmlMetadataTag) {
				this.BeginUpdate();
				try {
					// Default database, default schemas and custom aggregates are read first, each
					// only if its element is present. Missing elements leave the current values
					// untouched.
					XmlNode xmlNode = Helpers.FindChildElByName(Helpers.xmlDefaultDatabaseTag, node);
					if (xmlNode != null)
						DefaultDatabaseName.LoadFromXMLNode((XmlElement)xmlNode, Helpers.xmlItemTag);
					xmlNode = Helpers.FindChildElByName(Helpers.xmlDefaultSchemasTag, node);
					if (xmlNode != null)
						DefaultSchemaNames.LoadFromXMLNode((XmlElement)xmlNode, Helpers.xmlItemTag);
					xmlNode = Helpers.FindChildElByName(Helpers.xmlCustomAggregateFunctionsTag, node);
					if (xmlNode != null)
						this.CustomAggregateFunctions.LoadFromXMLNode((XmlElement)xmlNode, Helpers.xmlCustomAggregateFunctionTag);
					MetadataObject metadataObject;
					// Capacity is raised once before the loop. For example, 10 existing objects
					// and 52 child elements give 62. The child count includes the settings
					// elements, so the estimate may be a little high.
					int minCapacity = Count + node.ChildNodes.Count;
					if (this.Capacity < minCapacity)
						this.Capacity = minCapacity;
					for (int j = 0; j < node.ChildNodes.Count; j++) {
						xmlNode = node.ChildNodes[j] as XmlElement;
						if (xmlNode != null) {
							System.Type objectClass;
							// Each element name maps to the class to build. Any other child,
							// including the settings elements read above, gets a null class and is
							// skipped.
							if (xmlNode.Name == Helpers.xmlTableTag)
								objectClass = typeof(MetadataTable);
							else if (xmlNode.Name == Helpers.xmlViewTag)
								objectClass = typeof(MetadataView);
							else if (xmlNode.Name == Helpers.xmlSynonymTag)
								objectClass = typeof(MetadataSynonym);
							else if (xmlNode.Name == Helpers.xmlProcedureTag)
								objectClass = typeof(MetadataProcedure);
							else
								objectClass = null;
							if (objectClass != null) {
								// The object is created with this container as parent and added to
								// the list before it reads its own element.
								metadataObject = (MetadataObject)MetadataBase.FastConstructor(objectClass, this, SQLContext);
								this.Add(metadataObject);
								metadataObject.LoadFromXMLNode((XmlElement)xmlNode);
							}
						}
					}
				} finally {
					this.EndUpdate();
				}
			} else
				throw new AstException(string.Format(Helpers.Localizer.GetString("strErrorBadXMLTagNotFound", Helpers.strErrorBadXMLTagNotFound), Helpers.xmlMetadataTag));
		}//LoadFromXMLNode

		/// <summary>
		/// Clone properties from source.
		/// </summary>
		/// <param name="source">Source to clone properties from.</param>
		public override void Assign(object source) {
			// Everything runs in one update block, so observers see one combined change instead of
			// one per cloned object.
			this.BeginUpdate();
			try {
				base.Assign(source);
				// Clear disposes this container's own objects before the source items are cloned
				// into it with this container as their parent.
				if (source is MetadataContainer) {
					this.Clear();
					this.Capacity = ((MetadataContainer)source).Capacity;
					for (int i = 0; i < ((MetadataContainer)source).Count; i++)
						this.Add((MetadataObject)((MetadataContainer)source)[i].Clone(this, SQLContext));
					this.NotifyUpdated();
				}
				// This runs for any source type, so the index always matches the current Items
				// after an assign.
				RebuildNamesHash();
				if (source is MetadataContainer) {
					// Loaded is copied after cloning, because each Add through Notify sets it to
					// true whatever the source state was.
					_loaded = ((MetadataContainer)source).Loaded;
					// The defaults are copied after Clear, because Clear empties them.
					this.DefaultDatabaseName.Assign(((MetadataContainer)source).DefaultDatabaseName);
					this.DefaultSchemaNames.Assign(((MetadataContainer)source).DefaultSchemaNames);
					SetObjectsUpdated();
					this.NotifyUpdated();
				}
			} finally {
				this.EndUpdate();
			}
		}

		/// <summary>
		/// Load fields of all metadata objects whose fields are not loaded yet.
		/// </summary>
		public void LoadFields() {
			// Asks only the objects whose field lists are not yet loaded to load them. All of it
			// runs in one update block.
			this.BeginUpdate();
			try {
				for (int i = 0; i < Count; i++) {
					if (!this[i].Fields.Loaded)
						this[i].LoadFields();
				}
			} finally {
				this.EndUpdate();
			}
		}

		/// <summary>
		/// Add metadata object at the end of the list.
		/// </summary>
		/// <param name="item">Metadata object to add.</param>
		/// <returns>Index of the added object.</returns>
		public int Add(MetadataObject item) {
			// Returns the new item's position, Count - 1. Adding to an empty container returns 0.
			Items.Add(item);
			// Notify hashes the item, raises MetadataObjectAdded and marks the container as
			// changed.
			Notify(item, ListNotification.Added);
			this.NotifyUpdated();
			return Items.Count - 1;
		}

		/// <summary>
		/// Delete all metadata objects from this container.
		/// </summary>
		public void Clear() {
			// Resets Loaded and both defaults. Each item is then notified as Deleted from last to
			// first, which removes it from NamesHash and disposes it, before the list is emptied.
			// CustomAggregateFunctions is not touched here.
			this.BeginUpdate();
			try {
				_loaded = false;
				_defaultDatabaseName.Clear();
				_defaultSchemaNames.Clear();
				for (int i = Count - 1; i >= 0; i--)
					Notify(Items[i], ListNotification.Deleted);
				Items.Clear();
				this.NotifyUpdated();
			} finally {
				this.EndUpdate();
			}
			// A full collection is forced after the update block closes, and the call waits for
			// pending finalizers before returning.
			System.GC.Collect();
			System.GC.WaitForPendingFinalizers();
		}

		/// <summary>
		/// Extract metadata object from container.
		/// </summary>
		/// <param name="item">Metadata object to extract.</param>
		/// <returns>Metadata object, passed as parameter.</returns>
		public MetadataObject Extract(MetadataObject item) {
			// Unlike Remove, the object is taken out of the hash and the list but not disposed, so
			// the caller becomes its owner.
			MetadataObject result = item;
			Notify(item, ListNotification.Extracted);
			Items.Remove(item);
			NotifyUpdated();
			return result;
		}

		/// <summary>
		/// Get index of the passed metadata object.
		/// </summary>
		/// <param name="item">Metadata object to get index of.</param>
		/// <returns>Index of the metadata object.</returns>
		public int IndexOf(MetadataObject item) {
			// Returns -1 when the object is not in the list.
			return Items.IndexOf(item);
		}

		/// <summary>
		/// Insert metadata object in the container.
		/// </summary>
		/// <param name="index">Index of the inserted metadata object.</param>
		/// <param name="item">Metadata object to insert.</param>
		public void Insert(int index, MetadataObject item) {
			// The index must be within 0..Count as List<T> requires. Hashing and the added event
			// happen as in Add.
			this.Items.Insert(index, item);
			this.Notify(item, ListNotification.Added);
			this.NotifyUpdated();
		}

		/// <summary>
		/// Move metadata object from one index to another.
		/// </summary>
		/// <param name="currentIndex">An index of the moved metadata object.</param>
		/// <param name="newIndex">A new index for the metadata object.</param>
		public void Move(int currentIndex, int newIndex) {
			// Only the order changes, so the hash is left alone. Since no Notify call runs, the
			// changed flag is set here directly.
			this.BeginUpdate();
			try {
				Helpers.IListMove(this.Items, currentIndex, newIndex);
				this.SetObjectsUpdated();
				this.NotifyUpdated();
			}
			finally {
				this.EndUpdate();
			}
		}

		/// <summary>
		/// Remove metadata object from container.
		/// </summary>
		/// <param name="item">Metadata object to remove.</param>
		/// <returns>Index of the removed metadata object.</returns>
		public int Remove(MetadataObject item) {
			// The index is taken before removal and is -1 when the object is not contained. The
			// Deleted notification disposes the object, so it must not be used afterwards.
			int result = IndexOf(item);
			Notify(item, ListNotification.Deleted);
			Items.Remove(item);
			NotifyUpdated();
			return result;
		}

		/// <summary>
		/// Add new table to the container.
		/// </summary>
		/// <param name="schema">Schema of the database table, if the database server supports it.</param>
		/// <param name="name">Name of the database table.</param>
		/// <param name="system">Is the object is system.</param>
		/// <param name="database">Database of the new table.</param>
		/// <returns>Created table object.</returns>
		public MetadataTable AddTable(AstTokenIdentifier schema, AstTokenIdentifier name, bool system, SQLQualifiedName database) {
			// Adds with already-parsed parts. The database is used exactly as given; the default
			// database is not applied.
			return (MetadataTable)this.AddObject(schema, name, typeof(MetadataTable), system, database);
		}

		/// <summary>
		/// Add new view to the container.
		/// </summary>
		/// <param name="schema">Schema of the database view, if the database server supports it.</param>
		/// <param name="name">Name of the database view.</param>
		/// <param name="system">Is the object is system.</param>
		/// <param name="database">Database of the new view.</param>
		/// <returns>Created view object.</returns>
		public MetadataView AddView(AstTokenIdentifier schema, AstTokenIdentifier name, bool system, SQLQualifiedName database) {
			return (MetadataView)this.AddObject(schema, name, typeof(MetadataView), system, database);
		}

		/// <summary>
		/// Add new procedure to the container.
		/// </summary>
		/// <param name="schema">Schema of the database procedure, if the database server supports it.</param>
		/// <param name="name">Name of the database procedure.</param>
		/// <param name="system">Is the object is system.</param>
		/// <param name="database">Database of the new procedure.</param>
		/// <returns>Created procedure object.</returns>
		public MetadataProcedure AddProcedure(AstTokenIdentifier schema, AstTokenIdentifier name, bool system, SQLQualifiedName database) {
			return (MetadataProcedure)this.AddObject(schema, name, typeof(MetadataProcedure), system, database);
		}

		/// <summary>
		/// Add new table to the container.
		/// </summary>
		/// <param name="schema">Schema of the database table, if the database server supports it.</param>
		/// <param name="name">Name of the database table.</param>
		/// <param name="system">Is the object is system.</param>
		/// <param name="database">Database of the new table.</param>
		/// <returns>Created table object.</returns>
		public MetadataTable AddTable(string schema, string name, bool system, string database) {
			// String parts are parsed first. A null or empty database gives an empty qualified
			// name, not the default database.
			AstTokenIdentifier parsedSchema, parsedName;
			SQLQualifiedName parsedDatabase;
			this.ParseObjectNames(schema, name, database, out parsedSchema, out parsedName, out parsedDatabase);
			return this.AddTable(parsedSchema, parsedName, system, parsedDatabase);
		}

		/// <summary>
		/// Add new view to the container.
		/// </summary>
		/// <param name="schema">Schema of the database view, if the database server supports it.</param>
		/// <param name="name">Name of the database view.</param>
		/// <param name="system">Is the object is system.</param>
		/// <param name="database">Database of the new view.</param>
		/// <returns>Created view object.</returns>
		public MetadataView AddView(string schema, string name, bool system, string database) {
			AstTokenIdentifier parsedSchema, parsedName;
			SQLQualifiedName parsedDatabase;
			this.ParseObjectNames(schema, name, database, out parsedSchema, out parsedName, out parsedDatabase);
			return this.AddView(parsedSchema, parsedName, system, parsedDatabase);
		}

		/// <summary>
		/// Add new procedure to the container.
		/// </summary>
		/// <param name="schema">Schema of the database procedure, if the database server supports it.</param>
		/// <param name="name">Name of the database procedure.</param>
		/// <param name="system">Is the object is system.</param>
		/// <param name="database">Database of the new procedure.</param>
		/// <returns>Created procedure object.</returns>
		public MetadataProcedure AddProcedure(string schema, string name, bool system, string database) {
			AstTokenIdentifier parsedSchema, parsedName;
			SQLQualifiedName parsedDatabase;
			this.ParseObjectNames(schema, name, database, out parsedSchema, out parsedName, out parsedDatabase);
			return this.AddProcedure(parsedSchema, parsedName, system, parsedDatabase);
		}

		/// <summary>
		/// Find metadata object by name.
		/// </summary>
		/// <param name="name">Name of object to find.</param>
		/// <param name="schema">Schema of object to find.</param>
		/// <param name="database">Database of object to found.</param>
		/// <returns>Found metadata object or null if metadata object is not found.</returns>
		public MetadataObject FindObjectByName(AstTokenIdentifier name, AstTokenIdentifier schema, SQLQualifiedName database) {
			// Exact part lookup with MetadataObject as the class argument.
			return this.FindByNameAndClass(name, schema, database, typeof(MetadataObject));
		}

		/// <summary>
		/// Find metadata object by name.
		/// </summary>
		/// <param name="name">Name of object to find.</param>
		/// <param name="schema">Schema of object to find.</param>
		/// <param name="database">Database of object to found.</param>
		/// <returns>Found metadata object or null if metadata object is not found.</returns>
		public MetadataObject FindObjectByName(string name, string schema, string database) {
			// Parses the strings the same way the string Add overloads do, then runs the exact
			// part lookup.
			AstTokenIdentifier parsedSchema, parsedName;
			SQLQualifiedName parsedDatabase;
			this.ParseObjectNames(schema, name, database, out parsedSchema, out parsedName, out parsedDatabase);
			if (parsedName != null)
				return this.FindByNameAndClass(parsedName, parsedSchema, parsedDatabase, typeof(MetadataObject));
			else
				return null;
		}

		/// <summary>
		/// Find metadata table by name.
		/// </summary>
		/// <param name="name">Name of table to find.</param>
		/// <param name="schema">Schema of table to find.</param>
		/// <param name="database">Database of table to found.</param>
		/// <returns>Found metadata table or null if metadata table is not found.</returns>
		public MetadataTable FindTableByName(AstTokenIdentifier name, AstTokenIdentifier schema, SQLQualifiedName database) {
			return (MetadataTable)this.FindByNameAndClass(name, schema, database, typeof(MetadataTable));
		}

		/// <summary>
		/// Find metadata table by name.
		/// </summary>
		/// <param name="name">Name of table to find.</param>
		/// <param name="schema">Schema of table to find.</param>
		/// <param name="database">Database of table to found.</param>
		/// <returns>Found metadata table or null if metadata table is not found.</returns>
		public MetadataTable FindTableByName(string name, string schema, string database) {
			AstTokenIdentifier parsedSchema, parsedName;
			SQLQualifiedName parsedDatabase;
			this.ParseObjectNames(schema, name, database, out parsedSchema, out parsedName, out parsedDatabase);
			if (parsedName != null)
				return (MetadataTable)this.FindByNameAndClass(parsedName, parsedSchema, parsedDatabase, typeof(MetadataTable));
			else
				return null;
		}

		/// <summary>
		/// Find metadata view by name.
		/// </summary>
		/// <param name="name">Name of view to find.</param>
		/// <param name="schema">Schema of view to find.</param>
		/// <param name="database">Database of view to found.</param>
		/// <returns>Found metadata view or null if metadata view is not found.</returns>
		public MetadataView FindViewByName(AstTokenIdentifier name, AstTokenIdentifier schema, SQLQualifiedName database) {
			return (MetadataView)this.FindByNameAndClass(name, schema, database, typeof(MetadataView));
		}

		/// <summary>
		/// Find metadata view by name.
		/// </summary>
		/// <param name="name">Name of view to find.</param>
		/// <param name="schema">Schema of view to find.</param>
		/// <param name="database">Database of view to found.</param>
		/// <returns>Found metadata view or null if metadata view is not found.</returns>
		public MetadataView FindViewByName(string name, string schema, string database) {
			AstTokenIdentifier parsedSchema, parsedName;
			SQLQualifiedName parsedDatabase;
			this.ParseObjectNames(schema, name, database, out parsedSchema, out parsedName, out parsedDatabase);
			if (parsedName != null)
				return (MetadataView)this.FindByNameAndClass(parsedName, parsedSchema, parsedDatabase, typeof(MetadataView));
			else
				return null;
		}

		/// <summary>
		/// Find metadata procedure by name.
		/// </summary>
		/// <param name="name">Name of procedure to find.</param>
		/// <param name="schema">Schema of procedure to find.</param>
		/// <param name="database">Database of procedure to found.</param>
		/// <returns>Found metadata procedure or null if metadata procedure is not found.</returns>
		public MetadataProcedure FindProcedureByName(AstTokenIdentifier name, AstTokenIdentifier schema, SQLQualifiedName database) {
			return (MetadataProcedure)this.FindByNameAndClass(name, schema, database, typeof(MetadataProcedure));
		}

		/// <summary>
		/// Find metadata procedure by name.
		/// </summary>
		/// <param name="name">Name of procedure to find.</param>
		/// <param name="schema">Schema of procedure to find.</param>
		/// <param name="database">Database of procedure to found.</param>
		/// <returns>Found metadata procedure or null if metadata procedure is not found.</returns>
		public MetadataProcedure FindProcedureByName(string name, string schema, string database) {
			AstTokenIdentifier parsedSchema, parsedName;
			SQLQualifiedName parsedDatabase;
			this.ParseObjectNames(schema, name, database, out parsedSchema, out parsedName, out parsedDatabase);
			if (parsedName != null)
				return (MetadataProcedure)this.FindByNameAndClass(parsedName, parsedSchema, parsedDatabase, typeof(MetadataProcedure));
			else
				return null;
		}

		/// <summary>
		/// Find metadata object by full name.
		/// </summary>
		/// <param name="name">Full name of the object to find.</param>
		/// <returns>Found metadata object or null if metadata object is not found.</returns>
		public MetadataObject FindObjectByFullName(SQLQualifiedName name) {
			// Full-name lookup with MetadataObject as the class argument, using the candidate
			// order of FindByFullNameAndClass.
			return this.FindByFullNameAndClass(name, typeof(MetadataObject));
		}

		/// <summary>
		/// Find metadata object by full name.
		/// </summary>
		/// <param name="name">Full name of the object to find.</param>
		/// <returns>Found metadata object or null if metadata object is not found.</returns>
		public MetadataObject FindObjectByFullName(string name) {
			// A null or empty name returns null without parsing.
			if (!string.IsNullOrEmpty(name)) {
				SQLQualifiedName sqlName = this.SQLContext.ParseQualifiedNameQuoteIfNeed(name);
				if (sqlName != null)
					return this.FindByFullNameAndClass(sqlName, typeof(MetadataObject));
				else
					return null;
			} else
				return null;
		}

		/// <summary>
		/// Find metadata table by full name.
		/// </summary>
		/// <param name="name">Full name of the table to find.</param>
		/// <returns>Found metadata table or null if metadata table is not found.</returns>
		public MetadataTable FindTableByFullName(SQLQualifiedName name) {
			// The cast holds because the lookup is restricted to MetadataTable.
			return (MetadataTable)this.FindByFullNameAndClass(name, typeof(MetadataTable));
		}

		/// <summary>
		/// Find metadata table by full name.
		/// </summary>
		/// <param name="name">Full name of the table to find.</param>
		/// <returns>Found metadata table or null if metadata table is not found.</returns>
		public MetadataTable FindTableByFullName(string name) {
			if (!string.IsNullOrEmpty(name)) {
				SQLQualifiedName sqlName = this.SQLContext.ParseQualifiedNameQuoteIfNeed(name);
				if (sqlName != null)
					return (MetadataTable)this.FindByFullNameAndClass(sqlName, typeof(MetadataTable));
				else
					return null;
			} else
				return null;
		}

		/// <summary>
		/// Find metadata view by full name.
		/// </summary>
		/// <param name="name">Full name of the view to find.</param>
		/// <returns>Found metadata view or null if metadata view is not found.</returns>
		public MetadataView FindViewByFullName(SQLQualifiedName name) {
			return (MetadataView)this.FindByFullNameAndClass(name, typeof(MetadataView));
		}

		/// <summary>
		/// Find metadata view by full name.
		/// </summary>
		/// <param name="name">Full name of the view to find.</param>
		/// <returns>Found metadata view or null if metadata view is not found.</returns>
		public MetadataView FindViewByFullName(string name) {
			if (!string.IsNullOrEmpty(name)) {
				SQLQualifiedName sqlName = this.SQLContext.ParseQualifiedNameQuoteIfNeed(name);
				if (sqlName != null)
					return (MetadataView)this.FindByFullNameAndClass(sqlName, typeof(MetadataView));
				else
					return null;
			} else
				return null;
		}

		/// <summary>
		/// Find metadata procedure by full name.
		/// </summary>
		/// <param name="name">Full name of the procedure to find.</param>
		/// <returns>Found metadata procedure or null if metadata procedure is not found.</returns>
		public MetadataProcedure FindProcedureByFullName(SQLQualifiedName name) {
			return (MetadataProcedure)this.FindByFullNameAndClass(name, typeof(MetadataProcedure));
		}

		/// <summary>
		/// Find metadata procedure by full name.
		/// </summary>
		/// <param name="name">Full name of the procedure to find.</param>
		/// <returns>Found metadata procedure or null if metadata procedure is not found.</returns>
		public MetadataProcedure FindProcedureByFullName(string name) {
			if (!string.IsNullOrEmpty(name)) {
				SQLQualifiedName sqlName = this.SQLContext.ParseQualifiedNameQuoteIfNeed(name);
				if (sqlName != null)
					return (MetadataProcedure)this.FindByFullNameAndClass(sqlName, typeof(MetadataProcedure));
				else
					return null;
			} else
				return null;
		}

		/// <summary>
		/// Find metadata synonym by full name.
		/// </summary>
		/// <param name="name">Full name of the synonym to find.</param>
		/// <returns>Found metadata synonym or null if metadata synonym is not found.</returns>
		public MetadataSynonym FindSynonymByFullName(SQLQualifiedName name) {
			return (MetadataSynonym)this.FindByFullNameAndClass(name, typeof(MetadataSynonym));
		}

		/// <summary>
		/// Find metadata synonym by full name.
		/// </summary>
		/// <param name="name">Full name of the synonym to find.</param>
		/// <returns>Found metadata synonym or null if metadata synonym is not found.</returns>
		public MetadataSynonym FindSynonymByFullName(string name) {
			if (!string.IsNullOrEmpty(name)) {
				SQLQualifiedName sqlName = this.SQLContext.ParseQualifiedNameQuoteIfNeed(name);
				if (sqlName != null)
					return (MetadataSynonym)this.FindByFullNameAndClass(sqlName, typeof(MetadataSynonym));
				else
					return null;
			} else
				return null;
		}

		/// <summary>
		/// Find metadata synonym by name.
		/// </summary>
		/// <param name="name">Name of synonym to find.</param>
		/// <param name="schema">Schema of synonym to find.</param>
		/// <param name="database">Database of synonym to found.</param>
		/// <returns>Found metadata synonym or null if metadata synonym is not found.</returns>
		public MetadataSynonym FindSynonymByName(string name, string schema, string database) {
			AstTokenIdentifier parsedSchema, parsedName;
			SQLQualifiedName parsedDatabase;
			this.ParseObjectNames(schema, name, database, out parsedSchema, out parsedName, out parsedDatabase);
			if (parsedName != null)
				return (MetadataSynonym)this.FindByNameAndClass(parsedName, parsedSchema, parsedDatabase, typeof(MetadataSynonym));
			else
				return null;
		}

		/// <summary>
		/// Find metadata object by alternative name.
		/// </summary>
		///<param name="altName">Alternative name of object to find.</param>
		///<returns>Found metadata object or null if metadata object is not found.</returns>
		public MetadataObject FindObjectByAltName(string altName) {
			// Alternative names are kept in their own part of NamesHash, added on Notify and on
			// rebuild.
			return this.FindByAltNameAndClass(altName, typeof(MetadataObject));
		}

		/// <summary>
		/// Find metadata table by alternative name.
		/// </summary>
		///<param name="altName">Alternative name of table to find.</param>
		///<returns>Found metadata table or null if metadata table is not found.</returns>
		public MetadataTable FindTableByAltName(string altName) {
			return (MetadataTable)this.FindByAltNameAndClass(altName, typeof(MetadataTable));
		}

		/// <summary>
		/// Find metadata view by alternative name.
		/// </summary>
		///<param name="altName">Alternative name of view to find.</param>
		///<returns>Found metadata view or null if metadata view is not found.</returns>
		public MetadataView FindViewByAltName(string altName) {
			return (MetadataView)this.FindByAltNameAndClass(altName, typeof(MetadataView));
		}

		/// <summary>
		/// Find metadata procedure by alternative name.
		/// </summary>
		///<param name="altName">Alternative name of procedure to find.</param>
		///<returns>Found metadata procedure or null if metadata procedure is not found.</returns>
		public MetadataProcedure FindProcedureByAltName(string altName) {
			return (MetadataProcedure)this.FindByAltNameAndClass(altName, typeof(MetadataProcedure));
		}

		/// <summary>
		/// Find metadata synonym by alternative name.
		/// </summary>
		///<param name="altName">Alternative name of synonym to find.</param>
		///<returns>Found metadata synonym or null if metadata synonym is not found.</returns>
		public MetadataSynonym FindSynonymByAltName(string altName) {
			return (MetadataSynonym)this.FindByAltNameAndClass(altName, typeof(MetadataSynonym));
		}

		/// <summary>
		/// Load metadata from database server.
		/// </summary>
		/// <param name="metadataFilter">Metadata filter.</param>
		/// <param name="database">Restricting database name, may be null.</param>
		public void LoadMetadataByFilter(MetadataFilter metadataFilter, SQLQualifiedName database) {
			// Loaded is set first. The provider checks then throw AstException if either provider
			// is missing.
			this._loaded = true;
			CheckSyntaxProvider();
			CheckMetadataProvider();
			this.BeginUpdate();
			try {
				// Objects are loaded before the custom aggregate names, both for the same database
				// restriction and within one update block.
				SQLContext.LoadMetadataObjects(this, metadataFilter, database);
				SQLContext.LoadMetadataCustomAggregateNames(this, database);
			} finally {
				this.EndUpdate();
			}
		}//LoadMetadataByFilter

		/// <summary>
		/// Load metadata from database server by mask.
		/// </summary>
		/// <param name="objectMask">Metadata object mask.</param>
		/// <param name="schemaMask">Schema mask.</param>
		/// <param name="database">Restricting database name, may be null.</param>
		public void LoadMetadataByMask(string objectMask, string schemaMask, SQLQualifiedName database, bool caseSensitive) {
			// Wraps both masks in a single-item filter, with one case-sensitivity flag for both
			// masks.
			this._loaded = true;
			MetadataFilter filter = new MetadataFilter();
			MetadataFilterItem item = filter.Add();
			item.ObjectMask = objectMask;
			item.ObjectMaskCaseSensitive = caseSensitive;
			item.SchemaMask = schemaMask;
			item.SchemaMaskCaseSensitive = caseSensitive;
			this.LoadMetadataByFilter(filter, database);
		}//LoadMetadataByMask

		/// <summary>
		/// Load metadata from database server by mask.
		/// </summary>
		/// <param name="objectMask">Metadata object mask.</param>
		/// <param name="schemaMask">Schema mask.</param>
		/// <param name="database">Restricting database name, may be null.</param>
		public void LoadMetadataByMask(string objectMask, string schemaMask, SQLQualifiedName database) {
			// Masks are matched case-sensitively by default.
			LoadMetadataByMask(objectMask, schemaMask, database, true);
		}//LoadMetadataByMask

		/// <summary>
		/// Load metadata from database server by mask.
		/// </summary>
		/// <param name="objectMask">Metadata object mask.</param>
		/// <param name="schemaMask">Schema mask.</param>
		/// <param name="database">Restricting database name, may be null.</param>
		public void LoadMetadataByMask(string objectMask, string schemaMask, string database, bool caseSensitive) {
			CheckSyntaxProvider();
			SQLQualifiedName sqlDatabase;
			// A null or empty database string becomes null, meaning no database restriction.
			if (!string.IsNullOrEmpty(database))
				sqlDatabase = this.SQLContext.ParseQualifiedNameQuoteIfNeed(database);
			else
				sqlDatabase = null;
			this.LoadMetadataByMask(objectMask, schemaMask, sqlDatabase, caseSensitive);
		}//LoadMetadataByMask

		/// <summary>
		/// Load metadata from database server by mask.
		/// </summary>
		/// <param name="objectMask">Metadata object mask.</param>
		/// <param name="schemaMask">Schema mask.</param>
		/// <param name="database">Restricting database name, may be null.</param>
		public void LoadMetadataByMask(string objectMask, string schemaMask, string database) {
			LoadMetadataByMask(objectMask, schemaMask, database, true);
		}//LoadMetadataByMask

		/// <summary>
		/// Clear metadata objects from container by mask.
		/// </summary>
		/// <param name="objectMask">Metadata object mask.</param>
		/// <param name="schemaMask">Schema mask.</param>
		/// <param name="database">Restricting database name, may be null.</param>
		public void ClearMetadataByMask(string objectMask, string schemaMask, SQLQualifiedName database, bool caseSensitive) {
			// Builds the same single-item filter that LoadMetadataByMask uses.
			MetadataFilter filter = new MetadataFilter();
			MetadataFilterItem item = filter.Add();
			item.ObjectMask = objectMask;
			item.ObjectMaskCaseSensitive = caseSensitive;
			item.SchemaMask = schemaMask;
			item.SchemaMaskCaseSensitive = caseSensitive;
			// Walks from the end so that Delete's RemoveAt never shifts items that have not been
			// visited yet.
			for (int i = Count - 1; i >= 0; i--) {
				MetadataObject item_i = Items[i];
				// Picks objects in scope of the database argument. With no database given, objects
				// without a database qualify. With "crm" given, objects whose database
				// IsQualifiedNamesEqual reports equal to crm qualify.
				if (((item_i.Database.Count == 0) && ((database == null) || (database.Count == 0))) ||
						this.SQLContext.IsQualifiedNamesEqual(item_i.Database, database)) {
					// Objects that match the filter are deleted, which also disposes them and
					// removes them from the hash.
					if (filter.FilterMetadataObject(item_i)) {
						Delete(i);
					}
				}
			}
		}

		/// <summary>
		/// Clear metadata objects from container by mask.
		/// </summary>
		/// <param name="objectMask">Metadata object mask.</param>
		/// <param name="schemaMask">Schema mask.</param>
		/// <param name="database">Restricting database name, may be null.</param>
		public void ClearMetadataByMask(string objectMask, string schemaMask, SQLQualifiedName database) {
			// Masks are matched case-sensitively by default.
			ClearMetadataByMask(objectMask, schemaMask, database, true);
		}

		/// <summary>
		/// Clear metadata objects from container by mask.
		/// </summary>
		/// <param name="objectMask">Metadata object mask.</param>
		/// <param name="schemaMask">Schema mask.</param>
		/// <param name="database">Restricting database name, may be null.</param>
		public void ClearMetadataByMask(string objectMask, string schemaMask, string database, bool caseSensitive) {
			// The syntax provider is checked before parsing. A null or empty database becomes
			// null, as in LoadMetadataByMask.
			CheckSyntaxProvider();
			SQLQualifiedName sqlDatabase;
			if (!string.IsNullOrEmpty(database))
				sqlDatabase = this.SQLContext.ParseQualifiedNameQuoteIfNeed(database);
			else
				sqlDatabase = null;
			this.ClearMetadataByMask(objectMask, schemaMask, sqlDatabase, caseSensitive);
		}

		/// <summary>
		/// Clear metadata objects from container by mask.
		/// </summary>
		/// <param name="objectMask">Metadata object mask.</param>
		/// <param name="schemaMask">Schema mask.</param>
		/// <param name="database">Restricting database name, may be null.</param>
		public void ClearMetadataByMask(string objectMask, string schemaMask, string database) {
			ClearMetadataByMask(objectMask, schemaMask, database, true);
		}

		/// <summary>
		/// Sort metadata objects by name.
		/// </summary>
		public void SortByNames() {
			// Sorts with SortByNameCompare.
			SortItems(new SortByNameCompare());
		}

		protected void SortItems(IComparer<MetadataObject> comparer){
			// List<T>.Sort is not stable, so objects that compare equal may change their relative
			// order. No update notification is sent.
			this.Items.Sort(comparer);
		}

		/// <summary>
		/// Load metadata from XML string.
		/// </summary>
		/// <param name="xml">XML string to dump metadata from.</param>
		public void LoadFromXML(string xml) {
			this.BeginUpdate();
			try {
				// Clear runs inside the same update block, so content and defaults missing from
				// the XML end up empty.
				this.Clear();
				this.AddFromXML(xml);
			} finally {
				this.EndUpdate();
			}
		}

		/// <summary>
		/// Add metadata to existed container from XML string.
		/// </summary>
		/// <param name="xml">XML string to dump metadata from.</param>
		public void AddFromXML(string xml) {
			this.BeginUpdate();
			try {
				// The container is not cleared here; objects from the XML are appended.
				XmlDocument doc = new XmlDocument();
				// With no resolver, external DTDs and entities referenced by the document are not
				// fetched while parsing.
				doc.XmlResolver = null;
				try {
					doc.LoadXml(xml);
					if (doc.DocumentElement != null)
						this.LoadFromXMLNode(doc.DocumentElement);
				} catch (XmlException exception) {
					throw new AstException(string.Format(Helpers.Localizer.GetString("strErrorBadXML", Helpers.strErrorBadXML), exception.Message));
				} catch {
					throw new AstException(string.Format(Helpers.Localizer.GetString("strErrorBadXML", Helpers.strErrorBadXML), Helpers.strErrorUnknownError));
				}
			} finally {
				this.EndUpdate();
			}
		}

		/// <summary>
		/// Dump metadata data from XML file to the metadata container.
		/// </summary>
		/// <param name="fileName">Name of the XML file to load.</param>
		public void LoadFromXMLFile(string fileName) {
			this.BeginUpdate();
			try {
				// Clear runs inside the same update block before the file's objects are appended.
				this.Clear();
				this.AddFromXMLFile(fileName);
			} finally {
				this.EndUpdate();
			}
		}

		/// <summary>
		/// Add metadata to existed container from XML file.
		/// </summary>
		/// <param name="fileName">XML file to dump metadata from.</param>
		public void AddFromXMLFile(string fileName) {
			this.BeginUpdate();
			try {
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				try {
					// Any exception is reported as AstException. A missing file is mapped to its
					// own message, parse errors keep theirs, and anything else gets the
					// unknown-error text.
					doc.Load(fileName);
					if (doc.DocumentElement != null)
						this.LoadFromXMLNode(doc.DocumentElement);
				} catch (System.IO.FileNotFoundException exception) {
					throw new AstException(string.Format(Helpers.Localizer.GetString("strErrorXMLFileNotFound", Helpers.strErrorXMLFileNotFound), exception.Message));
				} catch (XmlException exception) {
					throw new AstException(string.Format(Helpers.Localizer.GetString("strErrorBadXML", Helpers.strErrorBadXML), exception.Message));
				} catch {
					throw new AstException( string.Format(Helpers.Localizer.GetString("strErrorBadXML", Helpers.strErrorBadXML), Helpers.strErrorUnknownError));
				}
			} finally {
				this.EndUpdate();
			}
		}

		/// <summary>
		/// Save metadata to XML file.
		/// </summary>
		/// <param name="fileName">Name of the destination XML file.</param>
		public void SaveToXMLFile(string fileName) {
			XmlDocument doc = new XmlDocument();
			// The file starts with a UTF-8 XML declaration, which the XML property string does not
			// have.
			XmlNode processingInstruction = doc.CreateProcessingInstruction("xml", "version=\"1.0\" encoding=\"UTF-8\"");
			doc.AppendChild(processingInstruction);
			doc.AppendChild(this.GetXMLNode(doc, Helpers.xmlMetadataTag));
			doc.Save(fileName);
		}

		/// <summary>
		/// Update all objectes dataset fields definitions, included in this query.
		/// </summary>
		/// <param name="query">Source query text.</param>
		/// <param name="fieldList">Destination field names collection.</param>
		public void LoadFieldsForQuery(string query, MetadataFieldList fieldList) {
			// While offline, the call returns without touching the field list.
			if (!OfflineMode) {
				SQLContext.LoadFieldsForQuery(query, fieldList);
			}
		}

		private void SetDefaultDatabaseName(SQLQualifiedName value) {
			// Comparing references skips assigning the field's own object into itself. Otherwise
			// the content is copied, or cleared for null.
			if (_defaultDatabaseName != value) {
				if (value != null)
					_defaultDatabaseName.Assign(value);
				else
					_defaultDatabaseName.Clear();
			}
		}
		private void SetDefaultSchemaNames(SQLIdentifiersCollection value) {
			if (_defaultSchemaNames != value) {
				// The content is copied instead of replacing the collection, so earlier references
				// to DefaultSchemaNames stay valid.
				_defaultSchemaNames.Assign(value);
			}
		}

		private string GetDefaultDatabaseNameStr() {
			return this._defaultDatabaseName.SimpleSQL(SQLContext.SQLBuilderExpression);
		}
		private void SetDefaultDatabaseNameStr(string value) {
			this._defaultDatabaseName.SetQualifiedName(value);
		}
		private string GetDefaultSchemaNamesStr() {
			// Joins each schema's SQL text with semicolons. For example, dbo and hr give "dbo;hr",
			// and an empty collection gives an empty string.
			string result = "";
			for (int i = 0; i < _defaultSchemaNames.Count; i++)
				if (!string.IsNullOrEmpty(result))
					result = result + ";" + _defaultSchemaNames[i].SimpleSQL(SQLContext.SQLBuilderExpression);
				else
					result = _defaultSchemaNames[i].SimpleSQL(SQLContext.SQLBuilderExpression);
			return result;
		}
		private void SetDefaultSchemaNamesStr(string value) {
			// Nothing happens when the text equals the current form. Otherwise the text is split
			// on semicolons, and pieces inside a quoted name are joined back together.
			if (this.DefaultSchemaNamesStr != value) {
				List<string> schemaNames = new List<string>();
				bool inString = false;
				string[] schemaNames_split = value.Split(new char[] { ';' });
				for (int i = 0; i < schemaNames_split.Length; i++) {
					if (!inString) {
						// A piece that opens a quote without closing it starts a quoted run. For
						// example, with quotes [ and ], "dbo;[my;schema];hr" splits into dbo, [my,
						// schema] and hr.
						int quoteBeginPos = schemaNames_split[i].IndexOf(SQLContext.SyntaxProvider.QuoteBegin);
						if (quoteBeginPos != -1) {
							inString = true;
							if (schemaNames_split[i].IndexOf(SQLContext.SyntaxProvider.QuoteEnd, quoteBeginPos + 1) != -1)
								inString = false;
						}
						schemaNames.Add(schemaNames_split[i]);
					} else {
						// Pieces inside a quoted run are joined to the previous name with the
						// semicolon put back. In the example, "[my" and "schema]" become
						// "[my;schema]", and the run ends at the closing quote.
						schemaNames[schemaNames.Count - 1] = schemaNames[schemaNames.Count - 1] + ";" + schemaNames_split[i];
						if (schemaNames_split[i].IndexOf(SQLContext.SyntaxProvider.QuoteEnd) != -1)
							inString = false;
					}
				}
				_defaultSchemaNames.Clear();
				foreach (string name in schemaNames)
					_defaultSchemaNames.AddIdentifier((string)name.Trim());
			}
		}

		/// <summary>
		/// Called from Notify, Move and Assign. It also lets other classes in the assembly mark the
		/// container as changed.
		/// </summary>
		internal void SetObjectsUpdated() {
			_objectsUpdated = true;
		}

		protected void ClearObjectsUpdated() {
			_objectsUpdated = false;
		}

		protected override void DoUpdated() {
			// The base update handling runs first. Only then is the flag cleared, so
			// ObjectsUpdated covers changes made after that point.
			base.DoUpdated();
			ClearObjectsUpdated();
		}

		/// <summary>
		/// Check whether the metadata object is visible or not.
		/// If the object is invisible then the method returns false, else returns true.
		/// </summary>
		/// <param name="metadataObject">Metadata object to check</param>
		/// <returns>Result of the check.</returns>
		public bool IsMetadataObjectVisible(MetadataObject metadataObject) {
			// Visible unless a handler says otherwise. With several handlers, each one gets the
			// same ref variable, so the last writer decides.
			bool result = true;
			if (GetMetadataObjectVisible != null) {
				GetMetadataObjectVisible(this, metadataObject, ref result);
			}
			return result;
		}

		private int GetCount() {
			return this.Items.Count;
		}
		private int GetCapacity() {
			return this.Items.Capacity;
		}
		private void SetCapacity(int value) {
			this.Items.Capacity = value;
		}

		private void RebuildNamesHash() {
			// Clears the index and re-adds every item by name and by alternative name in list
			// order. This covers items that came from a path that does not rehash each object.
			this.NamesHash.Clear();
			for (int i = 0; i < this.Count; i++) {
				NamesHash.AddByName(Items[i]);
				NamesHash.AddByAltName(Items[i]);
			}
		}

		protected void Notify(MetadataBase item, ListNotification action) {
			// This is the one place that keeps the hash in step with list changes, and it runs
			// before the list itself changes.
			switch (action) {
				case ListNotification.Added:
					// An added object rehashes under its current name and alternative name, marks
					// the container loaded and raises MetadataObjectAdded.
					this._loaded = true;
					this.NamesHash.ReHashByName((MetadataObject)item);
					this.NamesHash.ReHashByAltName((MetadataObject)item);
					this.FireMetadataObjectAddedEvent((MetadataObject)item);
					break;
				case ListNotification.Extracted:
					// An extracted object leaves the hash but is not disposed, because the caller
					// keeps it.
					this.NamesHash.RemoveByName((MetadataObject)item);
					this.NamesHash.RemoveByAltName((MetadataObject)item);
					break;
				case ListNotification.Deleted:
					// A deleted object leaves the hash and is disposed, so after Remove, Delete or
					// Clear it is no longer usable.
					this.NamesHash.RemoveByName((MetadataObject)item);
					this.NamesHash.RemoveByAltName((MetadataObject)item);
					item.Dispose();
					break;
			}
			// Every notification marks the container as changed, whatever the action.
			this.SetObjectsUpdated();
		}
		public void Delete(int index) {
			// The object is notified and disposed before RemoveAt. An index outside the list
			// throws ArgumentOutOfRangeException before any change is made.
			Notify(Items[index], ListNotification.Deleted);
			Items.RemoveAt(index);
			NotifyUpdated();
		}

		/// <summary>
		/// Fire ObjectMetadataLoading event.
		/// </summary>
		/// <param name="metadataObject">Metadata object being loaded.</param>
		internal void FireObjectMetadataLoadingEvent(MetadataObject metadataObject) {
			// Raised only when there is at least one subscriber, with this container as sender.
			if (ObjectMetadataLoading != null)
				ObjectMetadataLoading(this, metadataObject);
		}
		/// <summary>
		/// Fire ObjectMetadataLoaded event.
		/// </summary>
		/// <param name="metadataObject">Loaded metadata object.</param>
		internal void FireObjectMetadataLoadedEvent(MetadataObject metadataObject) {
			// Raised only when there is at least one subscriber, with this container as sender.
			if (ObjectMetadataLoaded != null)
				ObjectMetadataLoaded(this, metadataObject);
		}
		/// <summary>
		/// Fire MetadataObjectAdded event.
		/// </summary>
		/// <param name="metadataObject">Added metadata object.</param>
		internal void FireMetadataObjectAddedEvent(MetadataObject metadataObject) {
			// Called from Notify for each added object, after the hash has been updated.
			if (MetadataObjectAdded != null)
				MetadataObjectAdded(this, metadataObject);
		}

		private void SetCustomAggregateFunctions(MetadataQualifiedNameList value) {
			// Copies by content, or clears for null, so references to the existing list stay
			// valid.
			if (_customAggregateFunctions != value) {
				if (value != null)
					_customAggregateFunctions.Assign(value);
				else
					_customAggregateFunctions.Clear();
			}
		}
		
		public override string ToString() {
			// Shows the type name with the item count, for example
			// "lanleRa.PelroTec.Engine.QueryBuilder.MetadataContainer[3]".
			return "lanleRa.PelroTec.Engine.QueryBuilder.MetadataContainer[" + this.Count + "]";
		}

		public IEnumerator<MetadataObject> GetEnumerator() {
			// Enumerates Items directly. Changing the list during enumeration makes List<T> throw
			// InvalidOperationException, so delete by index from the end instead, as
			// ClearMetadataByMask does.
			return this.Items.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
			// The non-generic form returns the same list enumerator.
			return this.Items.GetEnumerator();
		}
	}
	#endregion MetadataContainer
}
