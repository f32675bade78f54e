/*
 * Metadata records are read from an IDataReader returned by running Query through the metadata
 * provider, not from a DataTable. Init replaces the table, view, procedure and synonym filter
 * macros with prefilter conditions built from MetadataFilter. It uses strSQLTrue when no condition
 * results, then executes the query and resolves each configured column by name to an ordinal.
 * NextRecord advances the reader, and the Get and Calc overrides read the current row. Close shuts
 * the reader after LoadMetadata's loop. A subclass maps single-letter type codes to table and view
 * classes before deferring to the configured markers.
 */
using System;
using System.Data;

namespace lanleRa.PelroTec.QueryBuilder {
	public class MetadataObjectFetcherFromQuery: MetadataObjectFetcherFromDatatable {
		private string fQuery;
		/// <summary>
		/// Opened by Init and closed by Close, so it is only valid during LoadMetadata.
		/// </summary>
		private System.Data.IDataReader fDataReader;

		public System.Data.IDataReader DataReader {
			get { return fDataReader; }
		}

		public string Query {
			get { return fQuery; }
			set { fQuery = value; }
		}

		public MetadataObjectFetcherFromQuery(BaseSQLContext sqlContext) : base(sqlContext) {
		}

		/// <summary>
		/// Every macro becomes strSQLTrue so the query can run without a filter; any exception from
		/// ExecSQL gives false, and an open reader is closed.
		/// </summary>
		public bool ValidateQuery() {
			bool ret = true;
			string query = string.Copy(Query);
			query = query.Replace(Helpers.strTableFilterMacro, Helpers.strSQLTrue);
			query = query.Replace(Helpers.strViewFilterMacro, Helpers.strSQLTrue);
			query = query.Replace(Helpers.strProcedureFilterMacro, Helpers.strSQLTrue);
			query = query.Replace(Helpers.strSynonymFilterMacro, Helpers.strSQLTrue);
			IDataReader reader = null;
			try {
				reader = SQLContext.MetadataProvider.ExecSQL(query, true);
			}
			catch {
				ret = false;
			}
			finally {
				if (reader != null && !reader.IsClosed) {
					reader.Close();
				}
			}
			return ret;
		}

		public override void Init() {
			// Without SQL execution support, AstException is thrown before any query text is
			// built.
			if (SQLContext.MetadataProvider.CanExecSQL) {
				string query = this.Query;
				string prefilterCondition;
				// Each macro is replaced only if present; the condition uses the schema and name
				// column names with % and _ as wildcards.
				if (query.IndexOf(Helpers.strTableFilterMacro) != -1) {
					if (this.MetadataFilter != null) {
						prefilterCondition = this.MetadataFilter.CreatePrefilterCondition(this.SchemaFieldName, this.NameFieldName, MetadataFilterApplyFor.Tables, '%'.ToString(), '_'.ToString());
					}
					else {
						prefilterCondition = String.Empty;
					}
					// An empty condition, including when no filter is set, replaces the macro with
					// strSQLTrue so no macro text remains in the query.
					if (!String.IsNullOrEmpty(prefilterCondition)) {
						query = query.Replace(Helpers.strTableFilterMacro, prefilterCondition);
					}
					else {
						query = query.Replace(Helpers.strTableFilterMacro, Helpers.strSQLTrue);
					}
				}
				// Same steps as for tables, with the view-specific filter.
				if (query.IndexOf(Helpers.strViewFilterMacro) != -1) {
					if (MetadataFilter != null) {
						prefilterCondition = this.MetadataFilter.CreatePrefilterCondition(this.SchemaFieldName, this.NameFieldName, MetadataFilterApplyFor.Views, '%'.ToString(), '_'.ToString());
					}
					else {
						prefilterCondition = String.Empty;
					}
					if (!String.IsNullOrEmpty(prefilterCondition)) {
						query = query.Replace(Helpers.strViewFilterMacro, prefilterCondition);
					}
					else {
						query = query.Replace(Helpers.strViewFilterMacro, Helpers.strSQLTrue);
					}
				}
				// Same steps, with the procedure-specific filter.
				if (query.IndexOf(Helpers.strProcedureFilterMacro) != -1) {
					if (this.MetadataFilter != null) {
						prefilterCondition = this.MetadataFilter.CreatePrefilterCondition(this.SchemaFieldName, this.NameFieldName, MetadataFilterApplyFor.Procedures, '%'.ToString(), '_'.ToString());
					}
					else {
						prefilterCondition = String.Empty;
					}
					if (!String.IsNullOrEmpty(prefilterCondition)) {
						query = query.Replace(Helpers.strProcedureFilterMacro, prefilterCondition);
					}
					else {
						query = query.Replace(Helpers.strProcedureFilterMacro, Helpers.strSQLTrue);
					}
				}
				// Same steps, with the synonym-specific filter.
				if (query.IndexOf(Helpers.strSynonymFilterMacro) != -1) {
					if (this.MetadataFilter != null) {
						prefilterCondition = this.MetadataFilter.CreatePrefilterCondition(this.SchemaFieldName, this.NameFieldName, MetadataFilterApplyFor.Synonyms, '%'.ToString(), '_'.ToString());
					}
					else {
						prefilterCondition = String.Empty;
					}
					if (!String.IsNullOrEmpty(prefilterCondition)) {
						query = query.Replace(Helpers.strSynonymFilterMacro, prefilterCondition);
					}
					else {
						query = query.Replace(Helpers.strSynonymFilterMacro, Helpers.strSQLTrue);
					}
				}
				// Ordinals come from the reader's result columns; a null reader leaves every
				// column at -1.
				fDataReader = SQLContext.MetadataProvider.ExecSQL(query, false);
				if (DataReader != null && !String.IsNullOrEmpty(SchemaFieldName)) {
					SchemaField = DataReader.GetOrdinal(SchemaFieldName);
				}
				else {
					SchemaField = -1;
				}
				if (DataReader != null && !String.IsNullOrEmpty(NameFieldName)) {
					NameField = DataReader.GetOrdinal(NameFieldName);
				}
				else {
					NameField = -1;
				}
				if (DataReader != null && !String.IsNullOrEmpty(TypeFieldName)) {
					TypeField = DataReader.GetOrdinal(TypeFieldName);
				}
				else {
					TypeField = -1;
				}
				if (DataReader != null && !String.IsNullOrEmpty(SystemFieldName)) {
					SystemField = DataReader.GetOrdinal(SystemFieldName);
				}
				else {
					SystemField = -1;
				}
				if (DataReader != null && !String.IsNullOrEmpty(UserFieldName)) {
					UserField = DataReader.GetOrdinal(UserFieldName);
				}
				else {
					UserField = -1;
				}
				if (DataReader != null && !String.IsNullOrEmpty(ReferencedDatabaseFieldName)) {
					ReferencedDatabaseField = DataReader.GetOrdinal(ReferencedDatabaseFieldName);
				}
				else {
					ReferencedDatabaseField = -1;
				}
				if (DataReader != null && !String.IsNullOrEmpty(ReferencedSchemaFieldName)) {
					ReferencedSchemaField = DataReader.GetOrdinal(ReferencedSchemaFieldName);
				}
				else {
					ReferencedSchemaField = -1;
				}
				if (DataReader != null && !String.IsNullOrEmpty(ReferencedNameFieldName)) {
					ReferencedNameField = DataReader.GetOrdinal(ReferencedNameFieldName);
				}
				else {
					ReferencedNameField = -1;
				}
			}
			else {
				throw new AstException(Helpers.Localizer.GetString("strMetadataProviderCantExecSQL", Helpers.strMetadataProviderCantExecSQL));
			}
		}

		protected override object GetKind() {
			if (TypeField != -1) {
				// Convert.ToString turns DBNull into an empty string, so a present but null column
				// returns "" rather than null and keeps the column-based branch.
				return Convert.ToString(DataReader[TypeField]);
			}
			else {
				return base.GetKind();
			}
		}

		protected override object GetUser() {
			if (UserField != -1) {
				return Convert.ToString(DataReader[UserField]);
			}
			else {
				return base.GetUser();
			}
		}

		protected override object GetSystem() {
			if (SystemField != -1) {
				return Convert.ToString(DataReader[SystemField]);
			}
			else {
				return base.GetSystem();
			}
		}

		protected override bool NextRecord() {
			// A null reader yields no records; Read must run before the first row can be read.
			return DataReader != null && DataReader.Read();
		}

		/// <summary>
		/// Called from LoadMetadata's finally block after the loop ends.
		/// </summary>
		protected override void Close() {
			if (DataReader != null) {
				DataReader.Close();
			}
		}

		protected override void CalcObjectName(AstTokenIdentifier schema, AstTokenIdentifier name) {
			if (NameField != -1) {
				name.Token = TrimName(Convert.ToString(DataReader[NameField]));
				name.CaseSensitive = SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive();
				if (SchemaField != -1) {
					// A DBNull schema leaves the token empty as LoadMetadata reset it.
					if (DataReader[SchemaField] != DBNull.Value) {
						schema.Token = TrimName(Convert.ToString(DataReader[SchemaField]));
						schema.CaseSensitive = SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive();
					}
				}
			}
		}

		/// <summary>
		/// The referenced database, when present, is appended as one identifier to the synonym's
		/// ReferencedDatabase.
		/// </summary>
		protected override void CalcReferencedObjectName(SQLQualifiedName database, AstTokenIdentifier schema, AstTokenIdentifier name) {
			if (ReferencedNameField != -1) {
				name.Token = TrimName(Convert.ToString(DataReader[ReferencedNameField]));
				name.CaseSensitive = SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive();
				if (ReferencedSchemaField != -1) {
					if (DataReader[ReferencedSchemaField] != DBNull.Value) {
						schema.Token = TrimName(Convert.ToString(DataReader[ReferencedSchemaField]));
						schema.CaseSensitive = SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive();
					}
				}
				if (ReferencedDatabaseField != -1) {
					if (DataReader[ReferencedDatabaseField] != DBNull.Value) {
						AstTokenIdentifier ids = new AstTokenIdentifier(SQLContext);
						ids.Token = TrimName(Convert.ToString(DataReader[ReferencedDatabaseField]));
						ids.CaseSensitive = SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive();
						database.Add(ids);
					}
				}
			}
		}
	}

	public class InformixMetadataObjectFetcherFromQuery: MetadataObjectFetcherFromQuery {
		public InformixMetadataObjectFetcherFromQuery(BaseSQLContext sqlContext) : base(sqlContext) {
		}

		/// <summary>
		/// The type column is read directly; "T" gives a table, "V" or "S" a view, and any other
		/// code goes through the configured marker matching.
		/// </summary>
		protected override System.Type CalcMetadataObjectClass() {
			string kind = Convert.ToString(DataReader[TypeField]);
			if ((kind == "T")) {
				return typeof(MetadataTable);
			}
			else if ((kind == "V") || (kind == "S")) {
				return typeof(MetadataView);
			}
			else {
				return base.CalcMetadataObjectClass();
			}
		}
	}
}
