using System;
using System.Collections;
using System.Reflection;
using System.Data;

namespace lanleRa.PelroTec.Engine.QueryBuilder {
	/// <summary>
	/// Maps raw type, system and user column values onto object classes and the system flag by
	/// comparing them with configured marker values.
	/// </summary>
	public class BaseMetadataObjectsFetcherVariants: BaseMetadataObjectsFetcher {
		private object fTableType;
		private object fSystemTableType;
		private object fViewType;
		private object fSystemViewType;
		private object fProcedureType;
		private object fSystemProcedureType;
		private object fSynonymType;
		private object fSystemSynonymType;
		private object fSystemFieldValue;
		private object fUserFieldValue;

		/// <summary>
		/// Each marker may be a single value or an array of alternatives; matching compares string
		/// forms.
		/// </summary>
		public object TableType {
			get { return fTableType; }
			set { fTableType = value; }
		}
		public object SystemTableType {
			get { return fSystemTableType; }
			set { fSystemTableType = value; }
		}
		public object ViewType {
			get { return fViewType; }
			set { fViewType = value; }
		}
		public object SystemViewType {
			get { return fSystemViewType; }
			set { fSystemViewType = value; }
		}
		public object ProcedureType {
			get { return fProcedureType; }
			set { fProcedureType = value; }
		}
		public object SystemProcedureType {
			get { return fSystemProcedureType; }
			set { fSystemProcedureType = value; }
		}
		public object SynonymType {
			get { return fSynonymType; }
			set { fSynonymType = value; }
		}
		public object SystemSynonymType {
			get { return fSystemSynonymType; }
			set { fSystemSynonymType = value; }
		}

		public object SystemFieldValue {
			get { return fSystemFieldValue; }
			set { fSystemFieldValue = value; }
		}
		public object UserFieldValue {
			get { return fUserFieldValue; }
			set { fUserFieldValue = value; }
		}

		public BaseMetadataObjectsFetcherVariants(BaseSQLContext sqlContext) : base(sqlContext) {
		}

		/// <summary>
		/// Null from GetKind, GetSystem or GetUser means the source has no such column, which
		/// switches CalcMetadataObjectClass and CalcSystemFlag to their fallbacks.
		/// </summary>
		protected virtual object GetKind() {
			return null;
		}

		protected virtual object GetSystem() {
			return null;
		}

		protected virtual object GetUser() {
			return null;
		}

		/// <summary>
		/// User and system markers of each kind map to the same class; checks run in table, view,
		/// procedure, synonym order, so a value configured for two kinds yields the first.
		/// </summary>
		protected override System.Type CalcMetadataObjectClass() {
			object kind = GetKind();
			if (kind != null) {
				if (IsValueLikeObject(kind, TableType) || IsValueLikeObject(kind, SystemTableType)) {
					return typeof(MetadataTable);
				}
				else if (IsValueLikeObject(kind, ViewType) || IsValueLikeObject(kind, SystemViewType)) {
					return typeof(MetadataView);
				}
				else if (IsValueLikeObject(kind, ProcedureType) || IsValueLikeObject(kind, SystemProcedureType)) {
					return typeof(MetadataProcedure);
				}
				else if (IsValueLikeObject(kind, SynonymType) || IsValueLikeObject(kind, SystemSynonymType)) {
					return typeof(MetadataSynonym);
				}
				else {
					// An unknown kind, like a missing kind, falls back to DefaultObjectClass; a
					// null default skips the record.
					return base.CalcMetadataObjectClass();
				}
			}
			else {
				return base.CalcMetadataObjectClass();
			}
		}

		/// <summary>
		/// Precedence: a user column wins over a system column, which wins over the kind markers.
		/// With a user column, any value other than UserFieldValue, including an empty one, marks
		/// the object as system.
		/// </summary>
		protected override bool CalcSystemFlag() {
			object user = GetUser();
			if (user != null) {
				return !IsValueLikeObject(user, UserFieldValue);
			}
			else {
				object system = GetSystem();
				if (system != null) {
					return IsValueLikeObject(system, SystemFieldValue);
				}
				else {
					object kind = GetKind();
					if (kind != null) {
						// Without user or system columns, only the System* kind markers make an
						// object system.
						return IsValueLikeObject(kind, SystemTableType) ||
									 IsValueLikeObject(kind, SystemViewType) ||
									 IsValueLikeObject(kind, SystemProcedureType) ||
									 IsValueLikeObject(kind, SystemSynonymType);
					}
					else {
						return base.CalcSystemFlag();
					}
				}
			}
		}

		/// <summary>
		/// Comparison is by Convert.ToString on both sides, so 1 and "1" match and a null marker
		/// matches an empty value; comparison is ordinal and case-sensitive.
		/// </summary>
		private bool IsValueLikeObject(object value, object obj) {
			if (obj is Array) {
				foreach (object o in (Array)obj) {
					if (Convert.ToString(value) == Convert.ToString(o)) {
						return true;
					}
				}
				return false;
			}
			else {
				return Convert.ToString(value) == Convert.ToString(obj);
			}
		}
	}

#if OLDER_COPY_REPEAT // repeats of MetadataObject.cs, SQLQualifiedName.cs, SQLExpressionInterface.cs: the Engine copies are built

	/// <summary>
	/// Reads records from a DataTable whose columns are located by name; a column index of -1 means
	/// the value is not available.
	/// </summary>
	public class MetadataObjectFetcherFromDatatable : BaseMetadataObjectsFetcherVariants {
		private DataTable fDatatable;
		private int fSchemaField;
		private int fNameField;
		private int fTypeField;
		private int fSystemField;
		private int fUserField;
		private int fReferencedNameField;
		private int fReferencedSchemaField;
		private int fReferencedDatabaseField;
		private string fSchemaFieldName;
		private string fNameFieldName;
		private string fTypeFieldName;
		private string fSystemFieldName;
		private string fUserFieldName;
		private string fReferencedDatabaseFieldName;
		private string fReferencedSchemaFieldName;
		private string fReferencedNameFieldName;

		public DataTable Datatable {
			get { return fDatatable; }
			set { fDatatable = value; }
		}

		protected int SchemaField {
			get { return fSchemaField; }
			set { fSchemaField = value; }
		}

		protected int NameField {
			get { return fNameField; }
			set { fNameField = value; }
		}

		protected int TypeField {
			get { return fTypeField; }
			set { fTypeField = value; }
		}

		protected int SystemField {
			get { return fSystemField; }
			set { fSystemField = value; }
		}

		protected int UserField {
			get { return fUserField; }
			set { fUserField = value; }
		}

		protected int ReferencedDatabaseField {
			get { return fReferencedDatabaseField; }
			set { fReferencedDatabaseField = value; }
		}

		protected int ReferencedSchemaField {
			get { return fReferencedSchemaField; }
			set { fReferencedSchemaField = value; }
		}

		protected int ReferencedNameField {
			get { return fReferencedNameField; }
			set { fReferencedNameField = value; }
		}

		public string SchemaFieldName {
			get { return fSchemaFieldName; }
			set { fSchemaFieldName = value; }
		}

		public string NameFieldName {
			get { return fNameFieldName; }
			set { fNameFieldName = value; }
		}

		public string TypeFieldName {
			get { return fTypeFieldName; }
			set { fTypeFieldName = value; }
		}

		public string SystemFieldName {
			get { return fSystemFieldName; }
			set { fSystemFieldName = value; }
		}

		public string UserFieldName {
			get { return fUserFieldName; }
			set { fUserFieldName = value; }
		}

		public string ReferencedDatabaseFieldName {
			get { return fReferencedDatabaseFieldName; }
			set { fReferencedDatabaseFieldName = value; }
		}

		public string ReferencedSchemaFieldName {
			get { return fReferencedSchemaFieldName; }
			set { fReferencedSchemaFieldName = value; }
		}

		public string ReferencedNameFieldName {
			get { return fReferencedNameFieldName; }
			set { fReferencedNameFieldName = value; }
		}

		/// <summary>
		/// -1 means before the first row; NextRecord advances before each read.
		/// </summary>
		protected int row = -1;

		public MetadataObjectFetcherFromDatatable(BaseSQLContext sqlContext) : base(sqlContext) {
		}

		/// <summary>
		/// Datatable must be set before loading. A configured name that is missing from the table
		/// also gives -1 from IndexOf, so that column is silently ignored.
		/// </summary>
		public override void Init() {
			row = -1;
			if (!String.IsNullOrEmpty(SchemaFieldName)) {
				SchemaField = Datatable.Columns.IndexOf(SchemaFieldName);
			}
			else {
				SchemaField = -1;
			}
			if (!String.IsNullOrEmpty(NameFieldName)) {
				NameField = Datatable.Columns.IndexOf(NameFieldName);
			}
			else {
				NameField = -1;
			}
			if (!String.IsNullOrEmpty(TypeFieldName)) {
				TypeField = Datatable.Columns.IndexOf(TypeFieldName);
			}
			else {
				TypeField = -1;
			}
			if (!String.IsNullOrEmpty(SystemFieldName)) {
				SystemField = Datatable.Columns.IndexOf(SystemFieldName);
			}
			else {
				SystemField = -1;
			}
			if (!String.IsNullOrEmpty(UserFieldName)) {
				UserField = Datatable.Columns.IndexOf(UserFieldName);
			}
			else {
				UserField = -1;
			}
			if (!String.IsNullOrEmpty(ReferencedDatabaseFieldName)) {
				ReferencedDatabaseField = Datatable.Columns.IndexOf(ReferencedDatabaseFieldName);
			}
			else {
				ReferencedDatabaseField = -1;
			}
			if (!String.IsNullOrEmpty(ReferencedSchemaFieldName)) {
				ReferencedSchemaField = Datatable.Columns.IndexOf(ReferencedSchemaFieldName);
			}
			else {
				ReferencedSchemaField = -1;
			}
			if (!String.IsNullOrEmpty(ReferencedNameFieldName)) {
				ReferencedNameField = Datatable.Columns.IndexOf(ReferencedNameFieldName);
			}
			else {
				ReferencedNameField = -1;
			}
		}

		protected override object GetKind() {
			if (TypeField != -1) {
				return Convert.ToString(fDatatable.Rows[row][TypeField]);
			}
			else {
				return base.GetKind();
			}
		}

		protected override object GetUser() {
			if (UserField != -1) {
				return Convert.ToString(fDatatable.Rows[row][UserField]);
			}
			else {
				return base.GetUser();
			}
		}

		protected override object GetSystem() {
			if (SystemField != -1) {
				return Convert.ToString(fDatatable.Rows[row][SystemField]);
			}
			else {
				return base.GetSystem();
			}
		}

		/// <summary>
		/// A name column is required for anything to load; the schema is only read when a name
		/// column exists, and a DBNull schema stays empty.
		/// </summary>
		protected override void CalcObjectName(AstTokenIdentifier schema, AstTokenIdentifier name) {
			if (NameField != -1) {
				name.Token = TrimName(Convert.ToString(Datatable.Rows[row][NameField]));
				name.CaseSensitive = SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive();
				if (SchemaField != -1) {
					if (Datatable.Rows[row][SchemaField] != DBNull.Value) {
						schema.Token = TrimName(Convert.ToString(Datatable.Rows[row][SchemaField]));
						schema.CaseSensitive = SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive();
					}
				}
			}
		}

		/// <summary>
		/// The target database, when present, is appended to the caller's qualified name, which
		/// LoadMetadata leaves as the synonym's own ReferencedDatabase.
		/// </summary>
		protected override void CalcReferencedObjectName(SQLQualifiedName database, AstTokenIdentifier schema, AstTokenIdentifier name) {
			if (ReferencedNameField != -1) {
				name.Token = TrimName(Convert.ToString(Datatable.Rows[row][ReferencedNameField]));
				name.CaseSensitive = SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive();
				if (ReferencedSchemaField != -1) {
					if (Datatable.Rows[row][ReferencedSchemaField] != DBNull.Value) {
						schema.Token = TrimName(Convert.ToString(Datatable.Rows[row][ReferencedSchemaField]));
						schema.CaseSensitive = SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive();
					}
				}
				if (ReferencedDatabaseField != -1) {
					if (Datatable.Rows[row][ReferencedDatabaseField] != DBNull.Value) {
						AstTokenIdentifier ids = new AstTokenIdentifier(SQLContext);
						ids.Token = TrimName(Convert.ToString(Datatable.Rows[row][ReferencedDatabaseField]));
						ids.CaseSensitive = SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive();
						database.Add(ids);
					}
				}
			}
		}

		/// <summary>
		/// An empty table yields no records; the row index is never reset here, only by Init.
		/// </summary>
		protected override bool NextRecord() {
			if (row < Datatable.Rows.Count - 1) {
				row++;
				return true;
			}
			else {
				return false;
			}
		}
	}


	/// <summary>
	/// Expression node wrapping one inner expression, exposed to the AST through reflection on the
	/// LExpression field name, so renaming the field breaks GetASTFields.
	/// </summary>
	public class SQLExpressionExpressionItem : SQLExpressionItem {
		public SQLExpressionItem LExpression;

		public SQLExpressionExpressionItem(BaseSQLContext sqlContext) : base(sqlContext) {
		}

		public SQLExpressionExpressionItem(BaseSQLContext sqlContext, SQLExpressionItem lExpression) : base(sqlContext) {
			LExpression = lExpression;
		}

		protected override void GetASTFields(AstFieldList l) {
			base.GetASTFields(l);
			l.Add(typeof(SQLExpressionExpressionItem).GetField("LExpression", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance));
		}

		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format) {
			base.BuildSQLDirect(builder, format);
			BuildASTField(LExpression, builder, format);
		}

		public void BuildSQLExpression(SQLBuilder builder, SQLBuilderSelectFormat format) {
			BuildASTField(LExpression, builder, format);
		}
	}


	/// <summary>
	/// Expression node holding an ordered list of child nodes, emitted as a comma-and-space
	/// separated list.
	/// </summary>
	public class SQLExpressionItemWithList : SQLExpressionItem {
		public readonly System.Collections.Generic.List<AstNode> Items = new System.Collections.Generic.List<AstNode>();

		public int Count {
			get { return Items.Count; }
			set { SetCount(value); }
		}

		public AstNode this[int i] {
			get { return Items[i]; }
			set { Items[i] = value; }
		}


		public SQLExpressionItemWithList(BaseSQLContext sqlContext) : base(sqlContext) {
		}

		private void SetCount(int newLength) {
			Helpers.IListSetSize(Items, newLength, true);
		}

		public int IndexOf(AstNode item) {
			return Items.IndexOf(item);
		}

		/// <summary>
		/// Replaces the current items with clones of the source items; the old items are disposed
		/// by Clear first.
		/// </summary>
		public override void Assign(object source) {
			base.Assign(source);
			if (source is SQLExpressionItemWithList) {
				Clear();
				for (int i = 0; i < ((SQLExpressionItemWithList)source).Count; i++) {
					Add(((SQLExpressionItemWithList)source).Items[i].Clone(SQLContext));
				}
			}
		}

		public override void GetMyChildren(System.Collections.ArrayList l) {
			base.GetMyChildren(l);
			for (int i = 0; i < Count; i++) {
				l.Add(Items[i]);
			}
		}

		public override void BuildSQLDirect(SQLBuilder builder, SQLBuilderSelectFormat format) {
			for (int i = 0; i < Count; i++) {
				Items[i].BuildSQL(builder, format);
				if (i < Count - 1) {
					builder.WriteSymbol(",");
					builder.Space();
				}
			}
		}

		// Returns -1 if there is no such element
		public int Remove(AstNode item) {
			int i = Items.IndexOf(item);
			if (i != -1) {
				Items.RemoveAt(i);
			}
			return i;
		}

		/// <summary>
		/// Delete disposes the node and removes it; Extract removes it and returns it undisposed
		/// for reuse.
		/// </summary>
		public void Delete(int index) {
			AstNode node = this[index];
			if (node != null) {
				node.Dispose();
			}
			Items.RemoveAt(index);
		}

		/// <summary>
		/// The item is disposed even when it is not in the list.
		/// </summary>
		public void Delete(AstNode item) {
			item.Dispose();
			Items.Remove(item);
		}

		public AstNode Extract(AstNode item) {
			Items.Remove(item);
			return item;
		}

		public AstNode Extract(int i) {
			AstNode res = Items[i];
			Items.RemoveAt(i);
			return res;
		}

		public int Add(AstNode item) {
			Items.Add(item);
			return Items.Count - 1;
		}

		public void Insert(int i, AstNode item) {
			Items.Insert(i, item);
		}

		/// <summary>
		/// Disposes every item, which must be non-null, before emptying the list.
		/// </summary>
		public void Clear() {
			for (int i = 0; i < Count; i++) {
				this[i].Dispose();
			}
			Items.Clear();
		}
	}
#endif
}
