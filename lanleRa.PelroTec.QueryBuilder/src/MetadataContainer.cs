/*
 * Keeps an ordered list of database metadata objects (tables, views, procedures, synonyms) with a
 * name index for lookups, default database and schema names for resolving partial names, and XML
 * load and save. Add, Insert, Remove, Delete, Extract and Clear all go through Notify, which keeps
 * fNamesHash in step with Items, disposes deleted objects, raises MetadataObjectAdded and sets the
 * ObjectsUpdated flag. Bulk operations sit between BeginUpdate and EndUpdate. XML text or files
 * are parsed and passed to LoadFromXMLNode, which creates one object per recognised element;
 * GetXMLNode writes the defaults first and then each object. Loading from a live database is
 * handed to SQLContext once both providers are confirmed present.
 */
using System;
using System.Collections;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace lanleRa.PelroTec.QueryBuilder
{
	/// <summary>
	/// Changing Items directly, such as Items.Add, bypasses Notify, so fNamesHash and the events
	/// would not see the change. Use the container's own methods.
	/// </summary>
	public class MetadataContainer: MetadataBase
	{
		/// <summary>
		/// List order is the index order used by the indexer, by Delete and by the XML output.
		/// SortByNames and Move reorder it in place.
		/// </summary>
		public readonly List<MetadataObject> Items;
		/// <summary>
		/// When set, LoadFieldsForQuery returns without asking SQLContext for anything.
		/// </summary>
		private bool fOfflineMode;
		/// <summary>
		/// Set by AddObject, by any Added notification and by the LoadMetadataBy methods. Reset
		/// only by Clear, and copied from the source in Assign.
		/// </summary>
		private bool fLoaded;
		/// <summary>
		/// Set on every Notify, Move and Assign. Cleared in DoUpdated, so it reports changes made
		/// since the last update notification.
		/// </summary>
		private bool fObjectsUpdated;
		public event MetadataObjectEventHandler MetadataObjectAdded;
		public bool Loaded {
			get { return fLoaded; }
		}
		public bool ObjectsUpdated {
			get { return fObjectsUpdated; }
		}
		/// <summary>
		/// Handlers get a visibility flag by reference that starts as true; see
		/// IsMetadataObjectVisible.
		/// </summary>
		public event MetadataObjectVisibleEventHandler GetMetadataObjectVisible;
		public event MetadataObjectEventHandler ObjectMetadataLoading;
		public event MetadataObjectEventHandler ObjectMetadataLoaded;
		/// <summary>
		/// Index by name and by alternative name that the Find methods use instead of scanning
		/// Items. Notify updates it one item at a time, and RebuildNamesHash rebuilds it from
		/// Items.
		/// </summary>
		internal MetadataObjectHash fNamesHash;
		
		/// <summary>
		/// The defaults are built on the same SQLContext as the container. Their fields are
		/// declared in the default names region further down.
		/// </summary>
		public MetadataContainer(MetadataBase parent, BaseSQLContext sqlContext): base(parent, sqlContext)
		{
			this.Items = new List<MetadataObject>();
			this.fDefaultDatabaseName = new SQLQualifiedName(SQLContext);
			this.fDefaultSchemaNames = new SQLIdentifiersCollection(SQLContext);
			this.fNamesHash = new MetadataObjectHash(1024);
		}
		/// <summary>
		/// Clear runs first so every object gets a Deleted notification, which disposes it, before
		/// the default name objects are disposed.
		/// </summary>
		public override void Dispose()
		{
			this.Clear();
			this.fDefaultDatabaseName.Dispose();
			this.fDefaultSchemaNames.Dispose();
			base.Dispose();
		}
		[DefaultValue(false)]
		public bool OfflineMode {
			get { return this.fOfflineMode; }
			set { this.SetOfflineMode(value); }
		}
		/// <summary>
		/// A null or empty input gives an empty identifier or an empty qualified name rather than
		/// null. Each lookup then always receives an object, with empty parts standing for "not
		/// given".
		/// </summary>
		private void ParseObjectNames(string schema, string name, string database, 
			out AstTokenIdentifier parsedSchema, out AstTokenIdentifier parsedName, out SQLQualifiedName parsedDatabase)
		{
			if (!String.IsNullOrEmpty(schema)) {
				parsedSchema = this.SQLContext.ParseIdentifierQuoteIfNeed(schema);
			} else {
				parsedSchema = new AstTokenIdentifier(this.SQLContext, "");
			}
			if (!String.IsNullOrEmpty(name)) {
				parsedName = this.SQLContext.ParseIdentifierQuoteIfNeed(name);
			} else {
				parsedName = new AstTokenIdentifier(this.SQLContext, "");
			}
			if (!String.IsNullOrEmpty(database)) {
				parsedDatabase = this.SQLContext.ParseQualifiedNameQuoteIfNeed(database);
			} else {
				parsedDatabase = new SQLQualifiedName(this.SQLContext);
			}
		}
		
		public string XML {
			get { return this.GetXML(); }
			set { this.SetXML(value); }
		}
		/// <summary>
		/// Serialises through GetXMLNode into a fresh document, so the string has no XML
		/// declaration, unlike SaveToXMLFile.
		/// </summary>
		private string GetXML()
		{
			XmlDocument doc = new XmlDocument();
			doc.AppendChild(this.GetXMLNode(doc, Helpers.xmlMetadataTag));
			return doc.OuterXml;
		}
		/// <summary>
		/// Assigning XML replaces the contents, because LoadFromXML clears before adding.
		/// </summary>
		private void SetXML(string Value)
		{
			this.LoadFromXML(Value);
		}
		/// <summary>
		/// Read-only; an out-of-range index throws from List&lt;T&gt;.
		/// </summary>
		public MetadataObject this[int index] {
			get { return this.Items[index]; }
		}
		private MetadataObject GetItem(int index)
		{
			return this.Items[index];
		}
		public int Count {
			get { return this.GetCount(); }
		}
		/// <summary>
		/// Maps onto List&lt;T&gt;.Capacity, so setting it below Count throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public int Capacity {
			get { return this.GetCapacity(); }
			set { this.SetCapacity(value); }
		}
		/// <summary>
		/// The setter copies into the existing instance instead of swapping the reference, so
		/// references callers already hold stay valid; null clears it.
		/// </summary>
		public SQLQualifiedName DefaultDatabaseName {
			get { return this.fDefaultDatabaseName; }
			set { this.SetDefaultDatabaseName(value); }
		}
		public SQLIdentifiersCollection DefaultSchemaNames {
			get { return this.fDefaultSchemaNames; }
			set { this.SetDefaultSchemaNames(value); }
		}
		public string DefaultDatabaseNameStr {
			get { return this.GetDefaultDatabaseNameStr(); }
			set { this.SetDefaultDatabaseNameStr(value); }
		}
		/// <summary>
		/// Semicolon-separated text form of DefaultSchemaNames; see SetDefaultSchemaNamesStr for
		/// how quoted names containing ';' survive the split.
		/// </summary>
		public string DefaultSchemaNamesStr {
			get { return this.GetDefaultSchemaNamesStr(); }
			set { this.SetDefaultSchemaNamesStr(value); }
		}
		
		/// <summary>
		/// Throws a localized AstException when no syntax provider is set. Name parsing and lookups
		/// depend on that provider.
		/// </summary>
		private void CheckSyntaxProvider()
		{
			if (this.SQLContext.SyntaxProvider == null) {
				throw new AstException(Helpers.Localizer.GetString("strNoSyntaxProvider", Helpers.strNoSyntaxProvider));
			}
		}
		private void CheckMetadataProvider()
		{
			if (this.SQLContext.MetadataProvider == null) {
				throw new AstException(Helpers.Localizer.GetString("strNoMetadataProvider", Helpers.strNoMetadataProvider));
			}
		}
		/// <summary>
		/// Only stores the flag; no notification is raised and no update is marked.
		/// </summary>
		private void SetOfflineMode(bool Value)
		{
			if (this.OfflineMode != Value) {
				this.fOfflineMode = Value;
			}
		}
		
		/// <summary>
		/// Schema, name, database and the system flag are set before Add, because Add's Added
		/// notification rehashes the object by its name. Setting names afterwards would leave it
		/// indexed wrongly. The type is created through FastConstructor with this container as
		/// parent.
		/// </summary>
		protected MetadataObject AddObject(AstTokenIdentifier schema, AstTokenIdentifier name, Type objectClass, bool system, SQLQualifiedName database)
		{
			this.fLoaded = true;
			MetadataObject resObj = (MetadataObject)FastConstructor(objectClass, this, this.SQLContext);
			resObj.Schema = schema;
			resObj.Name = name;
			resObj.Database = database;
			resObj.System = system;
			this.Add(resObj);
			return resObj;
		}
		
		/// <summary>
		/// Exact match on separate name, schema and database parts, done entirely by the hash; the
		/// generic finders pass typeof(MetadataObject) as the class.
		/// </summary>
		internal MetadataObject FindByNameAndClass(AstTokenIdentifier name, AstTokenIdentifier schema, SQLQualifiedName database, Type objectClass)
		{
			return this.fNamesHash.FindByNameAndClass(name, schema, database, objectClass);
		}
		/// <summary>
		/// Resolves a possibly partial qualified name by building candidate full names and taking
		/// the first one the hash finds. The first part extracted is the object name, the next is
		/// the schema when schemas are supported, and the rest is the database. Example with
		/// schemas supported, default database D and default schemas s1, s2: the one-part name T
		/// yields the candidates T, D.s1.T and D.s2.T, tried in that order. A first part that is
		/// not an identifier returns null at once.
		/// </summary>
		protected MetadataObject FindByFullNameAndClass(SQLQualifiedName name, Type objectClass)
		{
			AstTokenIdentifier robjectName = null;
			AstTokenIdentifier robjectSchema = null;
			SQLQualifiedName rtableDatabase;
			int i;
			MetadataObject Result;

			SQLQualifiedNameList variants = new SQLQualifiedNameList(this.SQLContext);
			SQLQualifiedName rtableName = new SQLQualifiedName(this.SQLContext);
			try {
				// Works on a copy because ExtractName removes parts, and the caller's name must
				// stay intact.
				rtableName.Assign(name);
				//extract object name
				if ((rtableName.Count > 0) && rtableName[0] is AstTokenIdentifier) {
					robjectName = (AstTokenIdentifier)rtableName.ExtractName();
				} else {
					return null;
				}
				//extract schema
				if (this.SQLContext.SyntaxProvider.IsSupportSchemas() && (rtableName.Count > 0) && rtableName[0] is AstTokenIdentifier) {
					robjectSchema = (AstTokenIdentifier)rtableName.ExtractName();
				} else {
					robjectSchema = null;
				}
				//extract database
				if ((rtableName.Count == 1) && (rtableName[0].IsEmpty()))	// skip empty database naming
					rtableName.Clear();
				// The default database is used only when the name gave none, the provider supports
				// databases and a default is set.
				if (Helpers.IsQualifiedNameEmpty(rtableName) && this.SQLContext.SyntaxProvider.IsSupportDatabases () && !Helpers.IsQualifiedNameEmpty(this.DefaultDatabaseName)) {
					rtableName.Assign (this.DefaultDatabaseName);
				}

				//build possible combinations
				variants.Add(name.Clone(this.SQLContext));
				if (this.SQLContext.SyntaxProvider.IsSupportSchemas()) {
					// An explicit schema yields one candidate. Without one there is a candidate
					// per default schema, and with no default schemas only the as-given name is
					// tried.
					if (robjectSchema != null && !robjectSchema.IsEmpty()) {
						rtableDatabase = rtableName.Clone(this.SQLContext);
						rtableDatabase.AddName(robjectSchema.Clone(this.SQLContext));
						rtableDatabase.AddName(robjectName.Clone(this.SQLContext));
						variants.Add(rtableDatabase);
					}
					else {
						for (i = 0; i < this.DefaultSchemaNames.Count; i++) {
							rtableDatabase = rtableName.Clone(this.SQLContext);
							rtableDatabase.AddName(this.DefaultSchemaNames[i].Clone(this.SQLContext));
							rtableDatabase.AddName(robjectName.Clone(this.SQLContext));
							variants.Add(rtableDatabase);
						}
					}
				} else {
					// Without schema support the candidate is just database plus object name.
					rtableDatabase = rtableName.Clone(this.SQLContext);
					rtableDatabase.AddName(robjectName.Clone(this.SQLContext));
					variants.Add(rtableDatabase);
				}

				//search
				for (i = 0; i < variants.Count; i++) {
					Result = this.fNamesHash.FindByFullNameAndClass(variants[i], objectClass);
					if (Result != null)
						return Result;
				}

			} finally {
				// The finally block disposes only the temporary names built here. Candidates hold
				// clones, and the hash returns stored objects, so nothing returned is disposed.
				if (robjectName != null)
					robjectName.Dispose();
				if (robjectSchema != null)
					robjectSchema.Dispose();
				variants.Dispose();
				rtableName.Dispose();
			}
			return null;
		}
		/// <summary>
		/// Alternative names are looked up as plain strings with no default database or schema
		/// resolution.
		/// </summary>
		protected MetadataObject FindByAltNameAndClass(string altName, Type objectClass)
		{
			return this.fNamesHash.FindByAltNameAndClass(altName, objectClass);
		}
		
		// XML
		internal override XmlElement GetXMLNode(XmlDocument doc, string nodeName)
		{
			MetadataObject obj;
			XmlElement el = null;
			this.BeginUpdate();
			try {
				el = doc.CreateElement(nodeName);
				if (el != null) {
					// These attributes point validators at the metadata XML schema; they do not
					// affect loading here.
					el.SetAttribute("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
					el.SetAttribute("xsi:noNamespaceSchemaLocation", "http://www.activequerybuilder.com/schemas/metadata.xsd");
					if (!Helpers.IsQualifiedNameEmpty(this.DefaultDatabaseName)) {
						el.AppendChild(this.DefaultDatabaseName.
							GetXMLNode(doc, Helpers.xmlDefaultDatabaseTag, Helpers.xmlItemTag));
					}
					if (this.DefaultSchemaNames.Count != 0) {
						el.AppendChild(this.DefaultSchemaNames.
							GetXMLNode(doc, Helpers.xmlDefaultSchemasTag, Helpers.xmlItemTag));
					}
					for (int i = 0; i < this.Count; i++) {
						obj = this[i];
						XmlElement objnode = obj.GetXMLNode(doc, obj.GetXMLItemName());
						if (objnode != null) {
							el.AppendChild(objnode);
						}
					}
				}
			} finally {
				this.EndUpdate();
			}
			return el;
		}
		/// <summary>
		/// Adds to the existing contents without clearing them, and throws AstException unless the
		/// element is the metadata root. Defaults are read before objects, from their own child
		/// elements.
		/// </summary>
		protected void LoadFromXMLNode(XmlElement node)
		{
			if (node.Name == Helpers.xmlMetadataTag) {
				this.BeginUpdate();
				try {
					XmlElement xtransforms;
					// Defaults
					xtransforms = Helpers.FindChildElByName(Helpers.xmlDefaultDatabaseTag, node);
					if (xtransforms != null) {
						this.DefaultDatabaseName.LoadFromXMLNode(xtransforms, Helpers.xmlItemTag);
					}
					xtransforms = Helpers.FindChildElByName(Helpers.xmlDefaultSchemasTag, node);
					if (xtransforms != null) {
						this.DefaultSchemaNames.LoadFromXMLNode(xtransforms, Helpers.xmlItemTag);
					}
					// Objects
					Type objClass;
					// Child node count is an upper bound: it also counts default elements and
					// non-element nodes. Capacity only grows here and is never shrunk.
					int count = this.Count + node.ChildNodes.Count;
					if (this.Capacity < count) {
						this.Capacity = count;
					}
					for (int idxObj = 0; idxObj < node.ChildNodes.Count; idxObj++) {
						xtransforms = node.ChildNodes[idxObj] as XmlElement;
						if (xtransforms != null) {
							// Only table, view, procedure and synonym elements create objects;
							// other elements, including the default name elements already read,
							// are skipped.
							if (xtransforms.Name == Helpers.xmlTableTag) {
								objClass = typeof(MetadataTable);
							} else if (xtransforms.Name == Helpers.xmlViewTag) {
								objClass = typeof(MetadataView);
							} else if (xtransforms.Name == Helpers.xmlProcedureTag) {
								objClass = typeof(MetadataProcedure);
							} else if (xtransforms.Name == Helpers.xmlSynonymTag) {
								objClass = typeof(MetadataSynonym);
							} else {
								objClass = null;
							}
							if (objClass != null) {
								MetadataObject robject = (MetadataObject)FastConstructor(objClass, this, this.SQLContext);
								// The object is added, with its Added notification, before its
								// contents are read from the element.
								this.Add(robject);
								robject.LoadFromXMLNode(xtransforms);
							}
						}
					}
				} finally {
					this.EndUpdate();
				}
			} else {
				throw new AstException(String.Format(Helpers.Localizer.GetString("strErrorBadXMLTagNotFound", Helpers.strErrorBadXMLTagNotFound), Helpers.xmlMetadataTag));
			}
		}
		
		#region TransformList Members
		
		/// <summary>
		/// For a container source, Clear disposes the current objects and resets the defaults and
		/// the loaded flag. Each source object is then cloned with this container as parent, and
		/// the flag and defaults are copied back afterwards. RebuildNamesHash runs for any source,
		/// re-indexing whatever Items holds.
		/// </summary>
		public override void Assign(object source)
		{
			this.BeginUpdate();
			try {
				base.Assign(source);
				if (source is MetadataContainer) {
					this.Clear();
					this.Capacity = ((MetadataContainer)source).Capacity;
					for (int i=0; i < ((MetadataContainer)source).Count; i++) {
						this.Add((MetadataObject)((MetadataContainer)source)[i].Clone(this, this.SQLContext));
					}
					this.NotifyUpdated();
				}
				this.RebuildNamesHash();
				if (source is MetadataContainer) {
					this.fLoaded = ((MetadataContainer)source).Loaded;
					this.DefaultDatabaseName.Assign(((MetadataContainer)source).DefaultDatabaseName);
					this.DefaultSchemaNames.Assign(((MetadataContainer)source).DefaultSchemaNames);
					this.SetObjectsUpdated();
					this.NotifyUpdated();
				}
			} finally {
				this.EndUpdate();
			}
		}
		
		#endregion
		
		
		#region IList Members
		
		/// <summary>
		/// Load fields for metadata objects that is not loaded yet.
		/// </summary>
		public void LoadFields()
		{
			this.BeginUpdate();
			try {
				for (int i = 0; i < this.Count; i++) {
					if (!this[i].Fields.Loaded) {
						this[i].LoadFields();
					}
				}
			} finally {
				this.EndUpdate();
			}
		}
		
		/// <summary>
		/// Returns the new item's index, which is Count minus one after the append; for example 0
		/// when the list was empty.
		/// </summary>
		public int Add(MetadataObject item)
		{
			this.Items.Add(item);
			this.Notify(item, ListNotification.Added);
			this.NotifyUpdated();
			
			return this.Items.Count - 1;
		}

		/// <summary>
		/// Clears all objects and default names and forces a garbage collection.
		/// </summary>
		public void Clear()
		{
			this.BeginUpdate();
			try {
				this.fLoaded = false;
				this.fDefaultDatabaseName.Clear();
				this.fDefaultSchemaNames.Clear();
				for (int i = this.Count - 1; i >= 0; i--) {
					this.Notify(this.Items[i], ListNotification.Deleted);
				}
				this.Items.Clear();
				this.NotifyUpdated();
			} finally {
				this.EndUpdate();
			}

			GC.Collect();
			GC.WaitForPendingFinalizers();
		}

		/// <summary>
		/// Extracts metadata object from this container. Returns extracted object.
		/// Ownership of extracted object passes to caller.
		/// </summary>
		/// <param name="item">object to extract</param>
		public MetadataObject Extract(MetadataObject item)
		{
			MetadataObject Result;
			
			Result = item;
			this.Notify(item, ListNotification.Extracted);
			this.Items.Remove(item);
			this.NotifyUpdated();
			return Result;
		}
		
		public int IndexOf(MetadataObject item)
		{
			return this.Items.IndexOf(item);
		}
		
		/// <summary>
		/// Index bounds are enforced by List&lt;T&gt;.Insert, which throws before any notification.
		/// </summary>
		public void Insert(int index, MetadataObject item)
		{
			this.Items.Insert(index, item);
			this.Notify(item, ListNotification.Added);
			this.NotifyUpdated();
		}

		/// <summary>
		/// Nothing is added or removed, so Notify is not called; only the ObjectsUpdated flag and
		/// an update notification mark the change.
		/// </summary>
		public void Move(int currentIndex, int newIndex)
		{
			this.BeginUpdate();
			try {
				Helpers.IListMove(this.Items, currentIndex, newIndex);
				this.SetObjectsUpdated();
				this.NotifyUpdated();
			} finally {
				this.EndUpdate();
			}
		}
		
		/// <summary>
		/// The index is read before removal, so it reports where the item was.
		/// </summary>
		public int Remove(MetadataObject item)
		{
			int Result = this.IndexOf(item);
			this.Notify(item, ListNotification.Deleted);
			this.Items.Remove(item);
			this.NotifyUpdated();
			return Result;
		}
		
		/// <summary>
		/// An invalid index throws from the Items lookup before any notification or disposal
		/// happens.
		/// </summary>
		public void Delete(int index)
		{
			this.Notify(this.Items[index], ListNotification.Deleted);
			this.Items.RemoveAt(index);
			this.NotifyUpdated();
		}
		#endregion
		
		#region MetadataObject Members
		
		
		/// <summary>
		/// Typed wrappers over AddObject; the cast matches the type passed in.
		/// </summary>
		public MetadataTable AddTable(AstTokenIdentifier schema, AstTokenIdentifier name, bool system, SQLQualifiedName database)
		{
			return (MetadataTable)AddObject(schema, name, typeof(MetadataTable), system, database);
		}
		
		public MetadataView AddView(AstTokenIdentifier schema, AstTokenIdentifier name, bool system, SQLQualifiedName database)
		{
			return (MetadataView)AddObject(schema, name, typeof(MetadataView), system, database);
		}
		
		public MetadataProcedure AddProcedure(AstTokenIdentifier schema, AstTokenIdentifier name, bool system, SQLQualifiedName database)
		{
			return (MetadataProcedure)AddObject(schema, name, typeof(MetadataProcedure), system, database);
		}
		
		/// <summary>
		/// String overloads parse each part with ParseObjectNames, so empty strings become empty
		/// parts rather than null.
		/// </summary>
		public MetadataTable AddTable(string schema, string name, bool system, string database)
		{
			AstTokenIdentifier pschema, pname;
			SQLQualifiedName pdatabase;
						
			this.ParseObjectNames(schema, name, database, out pschema, out pname, out pdatabase);
			return AddTable(pschema, pname, system, pdatabase);
		}
		
		public MetadataView AddView(string schema, string name, bool system, string database)
		{
			AstTokenIdentifier pschema, pname;
			SQLQualifiedName pdatabase;
						
			this.ParseObjectNames(schema, name, database, out pschema, out pname, out pdatabase);
			return AddView(pschema, pname, system, pdatabase);
		}
		
		public MetadataProcedure AddProcedure(string schema, string name, bool system, string database)
		{
			AstTokenIdentifier pschema, pname;
			SQLQualifiedName pdatabase;
			
			this.ParseObjectNames(schema, name, database, out pschema, out pname, out pdatabase);
			return AddProcedure(pschema, pname, system, pdatabase);
		}
		
		
		
		/// <summary>
		/// Exact part lookup with the base MetadataObject class as the class argument.
		/// </summary>
		public MetadataObject FindObjectByName(AstTokenIdentifier name, AstTokenIdentifier schema, SQLQualifiedName database)
		{
			return this.FindByNameAndClass(name, schema, database, typeof(MetadataObject));
		}
		/// <summary>
		/// The names are parsed first; see ParseObjectNames for empty inputs.
		/// </summary>
		public MetadataObject FindObjectByName(string name, string schema, string database)
		{
			MetadataObject result = null;
			AstTokenIdentifier pschema, pname;
			SQLQualifiedName pdatabase;
						
			this.ParseObjectNames(schema, name, database, out pschema, out pname, out pdatabase);
			if (pname != null) {
				result = this.FindByNameAndClass(pname, pschema, pdatabase, typeof(MetadataObject));
			}
			return result;
		}

		public MetadataTable FindTableByName(AstTokenIdentifier name, AstTokenIdentifier schema, SQLQualifiedName database)
		{
			return (MetadataTable)this.FindByNameAndClass(name, schema, database, typeof(MetadataTable));
		}
		public MetadataTable FindTableByName(string name, string schema, string database)
		{
			MetadataTable result = null;
			AstTokenIdentifier pschema, pname;
			SQLQualifiedName pdatabase;
						
			this.ParseObjectNames(schema, name, database, out pschema, out pname, out pdatabase);
			if (pname != null) {
				result = (MetadataTable)this.FindByNameAndClass(pname, pschema, pdatabase, typeof(MetadataTable));
			}
			return result;
		}
		
		public MetadataView FindViewByName(AstTokenIdentifier name, AstTokenIdentifier schema, SQLQualifiedName database)
		{
			return (MetadataView)this.FindByNameAndClass(name, schema, database, typeof(MetadataView));
		}
		public MetadataView FindViewByName(string name, string schema, string database)
		{
			MetadataView result = null;
			AstTokenIdentifier pschema, pname;
			SQLQualifiedName pdatabase;
						
			this.ParseObjectNames(schema, name, database, out pschema, out pname, out pdatabase);
			if (pname != null) {
				result = (MetadataView)this.FindByNameAndClass(pname, pschema, pdatabase, typeof(MetadataView));
			}
			return result;
		}
		
		public MetadataProcedure FindProcedureByName(AstTokenIdentifier name, AstTokenIdentifier schema, SQLQualifiedName database)
		{
			return (MetadataProcedure)this.FindByNameAndClass(name, schema, database, typeof(MetadataProcedure));
		}
		public MetadataProcedure FindProcedureByName(string name, string schema, string database)
		{
			MetadataProcedure result = null;
			AstTokenIdentifier pschema, pname;
			SQLQualifiedName pdatabase;
						
			this.ParseObjectNames(schema, name, database, out pschema, out pname, out pdatabase);
			if (pname != null) {
				result = (MetadataProcedure)this.FindByNameAndClass(pname, pschema, pdatabase, typeof(MetadataProcedure));
			}
			return result;
		}

		/// <summary>
		/// Uses the candidate search in FindByFullNameAndClass, so partial names resolve through
		/// the default database and schemas.
		/// </summary>
		public MetadataObject FindObjectByFullName(SQLQualifiedName name)
		{
			return (MetadataObject)this.FindByFullNameAndClass(name, typeof(MetadataObject));
		}
		/// <summary>
		/// A null or empty string returns null without parsing.
		/// </summary>
		public MetadataObject FindObjectByFullName(string name)
		{
			MetadataObject result = null;
			if (!String.IsNullOrEmpty(name)) {
				SQLQualifiedName cname = this.SQLContext.ParseQualifiedNameQuoteIfNeed(name);
				if (cname != null) {
					result = (MetadataObject)this.FindByFullNameAndClass(cname, typeof(MetadataObject));
				}
			}
			return result;
		}

		public MetadataTable FindTableByFullName(SQLQualifiedName name)
		{
			return (MetadataTable)this.FindByFullNameAndClass(name, typeof(MetadataTable));
		}
		public MetadataTable FindTableByFullName(string name)
		{
			MetadataTable result = null;
			if (!String.IsNullOrEmpty(name)) {
				SQLQualifiedName cname = this.SQLContext.ParseQualifiedNameQuoteIfNeed(name);
				if (cname != null) {
					result = (MetadataTable)this.FindByFullNameAndClass(cname, typeof(MetadataTable));
				}
			}
			return result;
		}
		
		public MetadataView FindViewByFullName(SQLQualifiedName name)
		{
			return (MetadataView)this.FindByFullNameAndClass(name, typeof(MetadataView));
		}
		public MetadataView FindViewByFullName(string name)
		{
			MetadataView result = null;
			if (!String.IsNullOrEmpty(name)) {
				SQLQualifiedName cname = this.SQLContext.ParseQualifiedNameQuoteIfNeed(name);
				if (cname != null) {
					result = (MetadataView)this.FindByFullNameAndClass(cname, typeof(MetadataView));
				}
			}
			return result;
		}
		
		public MetadataProcedure FindProcedureByFullName(SQLQualifiedName name)
		{
			return (MetadataProcedure)this.FindByFullNameAndClass(name, typeof(MetadataProcedure));
		}
		public MetadataProcedure FindProcedureByFullName(string name)
		{
			MetadataProcedure result = null;
			if (!String.IsNullOrEmpty(name)) {
				SQLQualifiedName cname = this.SQLContext.ParseQualifiedNameQuoteIfNeed(name);
				if (cname != null) {
					result = (MetadataProcedure)this.FindByFullNameAndClass(cname, typeof(MetadataProcedure));
				}
			}
			return result;
		}
		
		public MetadataSynonym FindSynonymByFullName(SQLQualifiedName name)
		{
			return (MetadataSynonym)this.FindByFullNameAndClass(name, typeof(MetadataSynonym));
		}
		public MetadataSynonym FindSynonymByFullName(string name)
		{
			MetadataSynonym result = null;
			if (!String.IsNullOrEmpty(name)) {
				SQLQualifiedName cname = this.SQLContext.ParseQualifiedNameQuoteIfNeed(name);
				if (cname != null) {
					result = (MetadataSynonym)this.FindByFullNameAndClass(cname, typeof(MetadataSynonym));
				}
			}
			return result;
		}
		
		public MetadataSynonym FindSynonymByName(string name, string schema, string database)
		{
			MetadataSynonym result = null;
			AstTokenIdentifier pschema, pname;
			SQLQualifiedName pdatabase;
			this.ParseObjectNames(schema, name, database, out pschema, out pname, out pdatabase);
			if (pname != null) {
				result = (MetadataSynonym)this.FindByNameAndClass(pname, pschema, pdatabase, typeof(MetadataSynonym));
			}
			return result;
		}
		
		/// <summary>
		/// Alternative name finders differ only in the class passed and the cast of the result.
		/// </summary>
		public MetadataObject FindObjectByAltName(string altName)
		{
			return (MetadataObject)this.FindByAltNameAndClass(altName, typeof(MetadataObject));
		}
		
		public MetadataTable FindTableByAltName(string altName)
		{
			return (MetadataTable)this.FindByAltNameAndClass(altName, typeof(MetadataTable));
		}

		public MetadataView FindViewByAltName(string altName)
		{
			return (MetadataView)this.FindByAltNameAndClass(altName, typeof(MetadataView));
		}

		public MetadataProcedure FindProcedureByAltName(string altName)
		{
			return (MetadataProcedure)this.FindByAltNameAndClass(altName, typeof(MetadataProcedure));
		}

		public MetadataSynonym FindSynonymByAltName(string altName)
		{
			return (MetadataSynonym)this.FindByAltNameAndClass(altName, typeof(MetadataSynonym));
		}

		/// <summary>
		/// Objects and then relations are loaded by SQLContext inside one update bracket. fLoaded
		/// is set before the provider checks, so it stays true even when a check throws.
		/// </summary>
		public void LoadMetadataByFilter(MetadataFilter metadataFilter, SQLQualifiedName database)
		{
			this.fLoaded = true;
			this.CheckSyntaxProvider();
			this.CheckMetadataProvider();
			this.BeginUpdate();
			try {
				this.SQLContext.LoadMetadataObjects(this, metadataFilter, database);
				this.SQLContext.LoadMetadataRelations(this, metadataFilter, database);
			} finally {
				this.EndUpdate();
			}
		}
		/// <summary>
		/// Wraps the two masks in a one-item filter and hands it to LoadMetadataByFilter.
		/// </summary>
		public void LoadMetadataByMask(string objectMask, string schemaMask, SQLQualifiedName database)
		{
			this.fLoaded = true;
			MetadataFilter filter = new MetadataFilter();
			MetadataFilterItem tableFilter = filter.Add();
			tableFilter.ObjectMask = objectMask;
			tableFilter.SchemaMask = schemaMask;
			this.LoadMetadataByFilter(filter, database);
		}
		/// <summary>
		/// An empty database string becomes null, not an empty name. The syntax provider is checked
		/// before the string is parsed.
		/// </summary>
		public void LoadMetadataByMask(string objectMask, string schemaMask, string database)
		{
			SQLQualifiedName pdatabase;
			this.CheckSyntaxProvider();
			if (!String.IsNullOrEmpty(database)) {
				pdatabase = this.SQLContext.ParseQualifiedNameQuoteIfNeed(database);
			} else {
				pdatabase = null;
			}
			this.LoadMetadataByMask(objectMask, schemaMask, pdatabase);
		}
		/// <summary>
		/// Iterates backward so Delete(i) never shifts indexes not yet visited. An object matches
		/// when both it and the argument lack a database, or SQLContext calls the names equal, and
		/// the filter accepts it. Example: with database null, only objects whose Database has zero
		/// parts are considered.
		/// </summary>
		public void ClearMetadataByMask(string objectMask, string schemaMask, SQLQualifiedName database)
		{
			MetadataFilter filter = new MetadataFilter();
			MetadataFilterItem tableFilter = filter.Add();
			tableFilter.ObjectMask = objectMask;
			tableFilter.SchemaMask = schemaMask;
			MetadataObject mo;
			for (int i = this.Count - 1; i >= 0; i--) {
				mo = this.Items[i];
				if (
					(	((mo.Database.Count == 0) && (database == null || database.Count == 0))
						|| this.SQLContext.IsQualifiedNamesEqual(mo.Database, database)
					) &&
					filter.FilterMetadataObject(mo)
				) {
					this.Delete(i);
				}
			}
		}
		
		/// <summary>
		/// Same string handling as the LoadMetadataByMask string overload.
		/// </summary>
		public void ClearMetadataByMask(string objectMask, string schemaMask, string database)
		{
			SQLQualifiedName pdatabase;
			this.CheckSyntaxProvider();
			if (!String.IsNullOrEmpty(database)) {
				pdatabase = this.SQLContext.ParseQualifiedNameQuoteIfNeed(database);
			} else {
				pdatabase = null;
			}
			this.ClearMetadataByMask(objectMask, schemaMask, pdatabase);
		}

		/// <summary>
		/// Sorts Items in place with no notification; the hash and the ObjectsUpdated flag are
		/// untouched.
		/// </summary>
		public void SortByNames()
		{
			this.SortItems(new SortByNameCompare());
		}
		
		protected void SortItems(IComparer<MetadataObject> comparer)
		{
			this.Items.Sort(comparer);
		}
		
		/// <summary>
		/// These three helpers raise their event only when a handler is attached.
		/// </summary>
		internal void FireObjectMetadataLoadingEvent(MetadataObject metadataObject)
		{
			if (this.ObjectMetadataLoading != null) {
				this.ObjectMetadataLoading(this, metadataObject);
			}
		}
		
		internal void FireObjectMetadataLoadedEvent(MetadataObject metadataObject)
		{
			if (this.ObjectMetadataLoaded != null) {
				this.ObjectMetadataLoaded(this, metadataObject);
			}
		}
		
		internal void FireMetadataObjectAddedEvent(MetadataObject metadataObject)
		{
			if (this.MetadataObjectAdded != null) {
				this.MetadataObjectAdded(this, metadataObject);
			}
		}
		
		
		/// <summary>
		/// Clear and AddFromXML share one update bracket, so listeners see a single update for the
		/// replacement.
		/// </summary>
		public void LoadFromXML(string xml)
		{
			this.BeginUpdate();
			try {
				this.Clear();
				this.AddFromXML(xml);
			} finally {
				this.EndUpdate();
			}
		}
		
		/// <summary>
		/// Any failure becomes an AstException. A parse error carries the XmlException message, and
		/// every other exception, including the wrong-root AstException from LoadFromXMLNode, is
		/// replaced by the unknown-error text. An empty document element adds nothing.
		/// </summary>
		public void AddFromXML(string xml)
		{
			this.BeginUpdate();
			try {
				XmlDocument doc = new XmlDocument();
				// With no resolver, external DTDs and entities referenced by the XML are not
				// fetched.
				doc.XmlResolver = null;
				try {
					doc.LoadXml(xml);
					if (doc.DocumentElement != null) {
						this.LoadFromXMLNode(doc.DocumentElement);
					}
				} catch (XmlException E) {
					throw new AstException(String.Format(Helpers.Localizer.GetString("strErrorBadXML", Helpers.strErrorBadXML), E.Message));
				} catch {
					throw new AstException(String.Format(Helpers.Localizer.GetString("strErrorBadXML", Helpers.strErrorBadXML), Helpers.strErrorUnknownError));
				}
			} finally {
				this.EndUpdate();
			}
		}
		
		/// <summary>
		/// File counterpart of LoadFromXML: clears, then adds from the file, in one bracket.
		/// </summary>
		public void LoadFromXMLFile(string fileName)
		{
			this.BeginUpdate();
			try {
				this.Clear();
				this.AddFromXMLFile(fileName);
			} finally {
				this.EndUpdate();
			}
		}
		
		/// <summary>
		/// Same error wrapping as AddFromXML, so a missing or unreadable file also ends up as the
		/// unknown-error AstException.
		/// </summary>
		public void AddFromXMLFile(string fileName)
		{
			this.BeginUpdate();
			try {
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				try {
					doc.Load(fileName);
					if (doc.DocumentElement != null) {
						this.LoadFromXMLNode(doc.DocumentElement);
					}
				} catch (XmlException E) {
					throw new AstException(String.Format(Helpers.Localizer.GetString("strErrorBadXML", Helpers.strErrorBadXML), E.Message));
				} catch {
					throw new AstException(String.Format(Helpers.Localizer.GetString("strErrorBadXML", Helpers.strErrorBadXML), Helpers.strErrorUnknownError));
				}
			} finally {
				this.EndUpdate();
			}
		}
		
		/// <summary>
		/// Unlike the XML property, this writes a UTF-8 XML declaration before the metadata root.
		/// </summary>
		public void SaveToXMLFile(string fileName)
		{
			XmlDocument doc = new XmlDocument();
			XmlNode procNode = doc.CreateProcessingInstruction("xml", "version=\"1.0\" encoding=\"UTF-8\"");
			doc.AppendChild(procNode);
			doc.AppendChild(this.GetXMLNode(doc, Helpers.xmlMetadataTag));
			doc.Save(fileName);
		}
		
		/// <summary>
		/// In offline mode fieldList is left as it was and no query is sent.
		/// </summary>
		public void LoadFieldsForQuery(string query, MetadataFieldList fieldList)
		{
			if (!this.OfflineMode) {
				this.SQLContext.LoadFieldsForQuery(query, fieldList);
			}
		}
		#endregion
		
		#region Default Database and Schema Names
		/// <summary>
		/// Both objects are created in the constructor and never replaced; setters copy into them.
		/// </summary>
		SQLQualifiedName fDefaultDatabaseName;
		SQLIdentifiersCollection fDefaultSchemaNames;
		
		/// <summary>
		/// Assigning the same instance is a no-op; any other value is copied in, and null clears
		/// the name.
		/// </summary>
		private void SetDefaultDatabaseName(SQLQualifiedName value)
		{
			if (this.fDefaultDatabaseName != value) {
				if (value != null) {
					this.fDefaultDatabaseName.Assign(value);
				} else {
					this.fDefaultDatabaseName.Clear();
				}
			}
		}
		private void SetDefaultSchemaNames(SQLIdentifiersCollection  Value)
		{
			if (this.fDefaultSchemaNames != Value) {
				this.fDefaultSchemaNames.Assign(Value);
			}
		}
		
		private string GetDefaultDatabaseNameStr()
		{
			return this.fDefaultDatabaseName.SimpleSQL(this.SQLContext.SQLBuilderExpression);
		}
		private void SetDefaultDatabaseNameStr(string Value)
		{
			this.fDefaultDatabaseName.SetQualifiedName(Value);
		}
		
		/// <summary>
		/// Joins each schema's SQL text with ';'. For example, schemas dbo and sales give
		/// "dbo;sales", and no schemas give an empty string.
		/// </summary>
		private string GetDefaultSchemaNamesStr()
		{
			string Result = "";
			for (int i = 0; i < this.fDefaultSchemaNames.Count; i++) {
				if (!String.IsNullOrEmpty(Result)) {
					Result += ";" + this.fDefaultSchemaNames[i].SimpleSQL(this.SQLContext.SQLBuilderExpression);
				} else {
					Result = this.fDefaultSchemaNames[i].SimpleSQL(this.SQLContext.SQLBuilderExpression);
				}
			}
			return Result;
		}
		/// <summary>
		/// Splits on ';' but rejoins pieces that fall inside a quoted name. If the provider quotes
		/// with [ and ], "dbo;[a;b];x" splits into dbo, [a, b] and x. "[a" opens a quote with no
		/// end, so "b]" is appended, giving "[a;b]", and the closing quote ends the run. The result
		/// is dbo, [a;b] and x, each trimmed. A value equal to the current text changes nothing.
		/// </summary>
		private void SetDefaultSchemaNamesStr(string value)
		{
			if (this.DefaultSchemaNamesStr != value) {
				List<string> schemaNames = new List<string>();
				bool hasIncompleteQuote = false;
				foreach (String schemaName in value.Split(new char[] { ';' })) {
					if (hasIncompleteQuote) {
						schemaNames[schemaNames.Count - 1] += ";" + schemaName;
						if (schemaName.IndexOf(this.SQLContext.SyntaxProvider.QuoteEnd) != -1)
							hasIncompleteQuote = false;
					} else {
						int quoteBeginPos = schemaName.IndexOf(this.SQLContext.SyntaxProvider.QuoteBegin);
						if (quoteBeginPos != -1) {
							hasIncompleteQuote = true;
							if (schemaName.IndexOf(this.SQLContext.SyntaxProvider.QuoteEnd, quoteBeginPos + 1) != -1)
								hasIncompleteQuote = false;
						}
						schemaNames.Add(schemaName);
					}
				}
				this.fDefaultSchemaNames.Clear();
				foreach (String schemaName in schemaNames) {
					this.fDefaultSchemaNames.AddIdentifier(schemaName.Trim());
				}
			}
		}

		#endregion
		protected void SetObjectsUpdated()
		{
			this.fObjectsUpdated = true;
		}
		protected void ClearObjectsUpdated()
		{
			this.fObjectsUpdated = false;
		}
		/// <summary>
		/// Clears the flag after the base class has handled the update, so ObjectsUpdated restarts
		/// with the next change.
		/// </summary>
		protected override void DoUpdated()
		{
			base.DoUpdated();
			this.ClearObjectsUpdated();
		}
		
		/// <summary>
		/// Visible unless a handler sets the flag false. With several handlers the last one to
		/// write the flag decides.
		/// </summary>
		public bool IsMetadataObjectVisible(MetadataObject metadataObject)
		{
			bool visible = true;
			if (this.GetMetadataObjectVisible != null) {
				this.GetMetadataObjectVisible(this, metadataObject, ref visible);
			}
			return visible;
		}
		
		private int GetCount()
		{
			return this.Items.Count;
		}
		private int GetCapacity()
		{
			return this.Items.Capacity;
		}
		private void SetCapacity(int Value)
		{
			this.Items.Capacity = Value;
		}

		/// <summary>
		/// Indexes every object by name and by alternative name from scratch. Assign needs this
		/// because cloned objects are placed into Items.
		/// </summary>
		private void RebuildNamesHash()
		{
			this.fNamesHash.Clear();
			for (int i = 0; i < this.Count; i++) {
				this.fNamesHash.AddByName(this.Items[i]);
				this.fNamesHash.AddByAltName(this.Items[i]);
			}
		}
		/// <summary>
		/// Added rehashes the object and raises MetadataObjectAdded. Extracted only unhashes it.
		/// Deleted unhashes and disposes it. Every action, including ones not listed, sets the
		/// ObjectsUpdated flag, and each listed case casts the item to MetadataObject.
		/// </summary>
		protected void Notify(MetadataBase item, ListNotification action)
		{
			switch (action) {
				case ListNotification.Added:
					this.fLoaded = true;
					this.fNamesHash.ReHashByName((MetadataObject)item);
					this.fNamesHash.ReHashByAltName((MetadataObject)item);
					this.FireMetadataObjectAddedEvent((MetadataObject)item);
					break;
				case ListNotification.Extracted:
					this.fNamesHash.RemoveByName((MetadataObject)item);
					this.fNamesHash.RemoveByAltName((MetadataObject)item);
					break;
				case ListNotification.Deleted:
					this.fNamesHash.RemoveByName((MetadataObject)item);
					this.fNamesHash.RemoveByAltName((MetadataObject)item);
					item.Dispose();
					break;
			}
			this.SetObjectsUpdated();
		}
	}
}
