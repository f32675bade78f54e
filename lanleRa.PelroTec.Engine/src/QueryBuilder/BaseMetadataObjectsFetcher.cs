/*
 * LoadMetadata drives a record loop that subclasses feed through virtual hooks. It stores the
 * filter and container, resolves the default database and schema names, then calls Init. Next, it
 * calls NextRecord until it returns false, asking CalcMetadataObjectClass, CalcSystemFlag and
 * CalcObjectName for each record's class, flag and names. Each accepted object is filtered and
 * added to the container, then Close runs. The base hooks yield no records, so a subclass must
 * override at least NextRecord, CalcObjectName and either DefaultObjectClass or
 * CalcMetadataObjectClass.
 */
using System;

namespace lanleRa.PelroTec.Engine.QueryBuilder {
	public partial class BaseMetadataObjectsFetcher {
		private BaseSQLContext fSQLContext;
		/// <summary>
		/// Overwritten on every LoadMetadata call, so hooks such as Init read the filter and
		/// container of the load in progress.
		/// </summary>
		private MetadataFilter fMetadataFilter;
		private MetadataContainer fMetadataContainer;
		private System.Type fDefaultObjectClass;
		private bool fTrimSpaces;
		private SQLIdentifiersCollection fSystemSchemaNames;

		public BaseSQLContext SQLContext {
			get { return fSQLContext; }
		}

		public MetadataFilter MetadataFilter {
			get { return fMetadataFilter; }
			set { fMetadataFilter = value; }
		}

		public MetadataContainer MetadataContainer {
			get { return fMetadataContainer; }
		}

		public System.Type DefaultObjectClass {
			get { return fDefaultObjectClass; }
			set { fDefaultObjectClass = value; }
		}
		public SQLIdentifiersCollection SystemSchemaNames {
			get { return fSystemSchemaNames; }
			set { SetSystemSchemaNames(value); }
		}

		public bool TrimSpaces {
			get { return fTrimSpaces; }
			set { fTrimSpaces = value; }
		}

		public BaseMetadataObjectsFetcher(BaseSQLContext sqlContext) {
			fSQLContext = sqlContext;
			// Created once here; the setter copies entries into this same collection through
			// Assign instead of replacing it.
			fSystemSchemaNames = new SQLIdentifiersCollection(SQLContext);
		}

		/// <summary>
		/// Runs after the default database and schema names are resolved and before the first
		/// NextRecord.
		/// </summary>
		public virtual void Init() {
		}

		protected virtual void Close() {
		}


		/// <summary>
		/// A null result makes LoadMetadata skip the current record.
		/// </summary>
		protected virtual System.Type CalcMetadataObjectClass() {
			return DefaultObjectClass;
		}

		protected virtual bool CalcSystemFlag() {
			return false;
		}

		/// <summary>
		/// Leaving name empty makes LoadMetadata skip the record; schema may stay empty.
		/// </summary>
		protected virtual void CalcObjectName(AstTokenIdentifier schema, AstTokenIdentifier name) {
			schema.Token = "";
			name.Token = "";
		}

		protected virtual void CalcReferencedObjectName(SQLQualifiedName database, AstTokenIdentifier schema, AstTokenIdentifier name) {
			database.Clear();
			schema.Token = "";
			name.Token = "";
		}

		protected string TrimName(string name) {
			if (TrimSpaces) {
				return name.Trim();
			}
			else {
				return name;
			}
		}

		/// <summary>
		/// False here means the loop body never runs.
		/// </summary>
		protected virtual bool NextRecord() {
			return false;
		}

		public void LoadMetadata(MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database) {
			System.Type metadataObjectClass;
			AstTokenIdentifier schema = null;
			AstTokenIdentifier name = null;
			fMetadataFilter = metadataFilter;
			fMetadataContainer = metadataContainer;

			MetadataContainer.BeginUpdate();
			try {
				// The caller's database is replaced only when the dialect supports databases and
				// none was passed; the default is fetched once and cached on the container.
				if (SQLContext.SyntaxProvider.IsSupportDatabases() && Helpers.IsQualifiedNameEmpty(database)) {
					if (Helpers.IsQualifiedNameEmpty(MetadataContainer.DefaultDatabaseName)) {
						SQLQualifiedName defaultDatabaseName = SQLContext.SyntaxProvider.GetDefaultDatabaseName(SQLContext);
						MetadataContainer.DefaultDatabaseName = defaultDatabaseName;
					}
					database = MetadataContainer.DefaultDatabaseName;
				}
				// Filled only while the collection is empty, so later loads reuse the same default
				// schema names.
				if (SQLContext.SyntaxProvider.IsSupportSchemas() && MetadataContainer.DefaultSchemaNames.Count == 0) {
					SQLContext.SyntaxProvider.GetDefaultSchemaNames(SQLContext, MetadataContainer.DefaultSchemaNames);
				}
				Init();
				// Init is called outside this try, so Close runs only once Init has returned.
				try {
					schema = new AstTokenIdentifier(SQLContext);
					name = new AstTokenIdentifier(SQLContext);
					AstTokenIdentifier emptySchemaName = SQLContext.SyntaxProvider.GetEmptySchemaName(SQLContext);
					while (NextRecord()) {
						metadataObjectClass = CalcMetadataObjectClass();
						if (metadataObjectClass != null) {
							bool systemObject = CalcSystemFlag();
							// schema and name are reused for every record, so token and case
							// sensitivity are reset before each CalcObjectName call.
							schema.Token = "";
							schema.CaseSensitive = SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive();
							name.Token = "";
							name.CaseSensitive = SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive();
							CalcObjectName(schema, name);
							// A schema listed in SystemSchemaNames marks the object system only
							// when the hook has not already done so.
							if (!systemObject && SQLContext.SyntaxProvider.IsSupportSchemas()) {
								if (!schema.IsEmpty() && SystemSchemaNames.Count > 0) {
									systemObject = SystemSchemaNames.ContainsSameId(schema);
								}
							}
							if (!String.IsNullOrEmpty(name.Token)) {
								// The new object is disposed in the finally block unless ownership
								// passes to the container below.
								MetadataObject metadataObject = (MetadataObject)MetadataBase.FastConstructor(metadataObjectClass, MetadataContainer, SQLContext);
								try {
									metadataObject.Database = database;
									// A schema equal to the dialect's empty schema name is stored
									// as no schema.
									if (emptySchemaName != null && !schema.IsEmpty() && SQLContext.IsIdentifiersEqual(emptySchemaName, schema)) {
										schema.Clear();
									}
									metadataObject.Schema = schema;
									metadataObject.Name = name;
									metadataObject.System = systemObject;
									metadataObject.ShortDescription = GetShortDescription();
									metadataObject.LongDescription = GetLongDescription();
									// A null filter accepts every object.
									if (metadataFilter == null || metadataFilter.FilterMetadataObject(metadataObject)) {
										metadataContainer.Add(metadataObject);
										if (metadataObject is MetadataSynonym) {
											// Referenced names are filled only after the synonym
											// is in the container, and its referenced schema can
											// still mark it system.
											CalcReferencedObjectName(((MetadataSynonym)metadataObject).ReferencedDatabase, ((MetadataSynonym)metadataObject).ReferencedSchema, ((MetadataSynonym)metadataObject).ReferencedName);
											if (!((MetadataSynonym)metadataObject).ReferencedSchema.IsEmpty() && emptySchemaName != null && SQLContext.IsIdentifiersEqual(emptySchemaName, ((MetadataSynonym)metadataObject).ReferencedSchema))
											{
												((MetadataSynonym)metadataObject).ReferencedSchema.Clear();
											}
											((MetadataSynonym)metadataObject).UpdateReferencedFullName();
											if (!metadataObject.System && SQLContext.SyntaxProvider.IsSupportSchemas() &&
												!((MetadataSynonym)metadataObject).ReferencedSchema.IsEmpty() &&
												SystemSchemaNames.Count > 0) {
												metadataObject.System = SystemSchemaNames.ContainsSameId(((MetadataSynonym)metadataObject).ReferencedSchema);
											}
										}
										// Fields load only in offline mode; any failure is
										// swallowed so one object cannot stop the load.
										try {
											if (metadataContainer.OfflineMode) {
												metadataObject.LoadFields();
											}
										}
										catch {
										}
										try {
											metadataObject.Visible = MetadataContainer.IsMetadataObjectVisible(metadataObject);
										}
										catch {
										}
										// Ownership now belongs to the container, so the finally
										// block must not dispose it.
										metadataObject = null;
									}
								}
								finally {
									if (metadataObject != null) {
										metadataObject.Dispose();
									}
								}
							}
						}
					}
				}
				finally {
					name.Dispose();
					schema.Dispose();
					Close();
				}
			}
			finally {
				// Pairs with BeginUpdate even when Init, a hook or Close throws.
				MetadataContainer.EndUpdate();
			}
		}

		private void SetSystemSchemaNames(SQLIdentifiersCollection Value) {
			// The guard skips assigning the collection into itself.
			if (fSystemSchemaNames != Value) {
				fSystemSchemaNames.Assign(Value);
			}
		}

	}

}
