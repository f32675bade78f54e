using System;
using System.Data;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
#if OLDER_COPY_REPEAT // repeat of MetadataRelationsFetcherFromDatatable.cs: the Engine copy is built
	/// <summary>
	/// Reads relations row by row from a DataTable whose columns are located by name in Init; every
	/// column index of -1 means that piece of the relation is not supplied and is skipped.
	/// </summary>
	public class MetadataRelationsFetcherFromDatatable : BaseMetadataRelationsFetcher
	{
		DataTable	fDatatable = null;
		int		fPkDatabaseField;
		int		fPkSchemaField;
		int		fPkNameField;
		int		fFkDatabaseField;
		int		fFkSchemaField;
		int		fFkNameField;
		int		fPkField;
		int		fFkField;
		int		fOrdinalField;
		int		fForeignKeyIdField;
		string	fFieldsSeparator;
		
		public int CurrentOrdinal
		{
			get { return fCurrentOrdinal; }
			set {  fCurrentOrdinal = value; }
		}
		
		private int fIndex = -1;
		private int fCurrentOrdinal = Int32.MaxValue;
		private int fCurrentForeignKeyId = 0;
		protected string[] CurrentKeyFields = null;
		protected string[] CurrentChildFields = null;
		
		public int PkDatabaseField
		{
			get 
			{ 
				return fPkDatabaseField;
			}
			set 
			{ 
				fPkDatabaseField = value;
			}
		}

		public int PkSchemaField
		{
			get 
			{ 
				return fPkSchemaField;
			}
			set 
			{ 
				fPkSchemaField = value;
			}
		}

		public int PkNameField
		{
			get 
			{ 
				return fPkNameField;
			}
			set 
			{ 
				fPkNameField = value;
			}
		}

		public int FkDatabaseField
		{
			get 
			{ 
				return fFkDatabaseField;
			}
			set 
			{ 
				fFkDatabaseField = value;
			}
		}

		public int FkSchemaField
		{
			get 
			{ 
				return fFkSchemaField;
			}
			set 
			{ 
				fFkSchemaField = value;
			}
		}

		public int FkNameField
		{
			get 
			{ 
				return fFkNameField;
			}
			set 
			{ 
				fFkNameField = value;
			}
		}

		public int PkField
		{
			get 
			{ 
				return fPkField;
			}
			set 
			{ 
				fPkField = value;
			}
		}

		public int FkField
		{
			get 
			{ 
				return fFkField;
			}
			set 
			{ 
				fFkField = value;
			}
		}

		public int OrdinalField
		{
			get 
			{ 
				return fOrdinalField;
			}
			set 
			{ 
				fOrdinalField = value;
			}
		}

		public int ForeignKeyIdField
		{
			get 
			{ 
				return fForeignKeyIdField;
			}
			set 
			{ 
				fForeignKeyIdField = value;
			}
		}

		public string FieldsSeparator
		{
			get 
			{ 
				return fFieldsSeparator;
			}
			set 
			{ 
				fFieldsSeparator = value;
			}
		}

		private string fPkDatabaseFieldName;
		private string fPkSchemaFieldName;
		private string fPkNameFieldName;
		private string fFkDatabaseFieldName;
		private string fFkSchemaFieldName;
		private string fFkNameFieldName;
		private string fPkFieldName;
		private string fFkFieldName;
		private string fOrdinalFieldName;
		private string fForeignKeyIdFieldName;
		
		public string PkDatabaseFieldName
		{
			get { return fPkDatabaseFieldName; }
			set { fPkDatabaseFieldName = value; }
		}

		public string PkSchemaFieldName
		{
			get { return fPkSchemaFieldName; }
			set { fPkSchemaFieldName = value; }
		}

		public string PkNameFieldName
		{
			get { return fPkNameFieldName; }
			set { fPkNameFieldName = value; }
		}

		public string PkFieldName
		{
			get { return fPkFieldName; }
			set { fPkFieldName = value; }
		}

		public string FkDatabaseFieldName
		{
			get { return fFkDatabaseFieldName; }
			set { fFkDatabaseFieldName = value; }
		}

		public string FkSchemaFieldName
		{
			get { return fFkSchemaFieldName; }
			set { fFkSchemaFieldName = value; }
		}

		public string FkNameFieldName
		{
			get { return fFkNameFieldName; }
			set { fFkNameFieldName = value; }
		}

		public string FkFieldName
		{
			get { return fFkFieldName; }
			set { fFkFieldName = value; }
		}

		public string OrdinalFieldName
		{
			get { return fOrdinalFieldName; }
			set { fOrdinalFieldName = value; }
		}

		public string ForeignKeyIdFieldName
		{
			get { return fForeignKeyIdFieldName; }
			set { fForeignKeyIdFieldName = value; }
		}

		public DataTable Datatable
		{
			get { return fDatatable; }
			set
			{ 
				fDatatable = value;
			}
		}

		public MetadataRelationsFetcherFromDatatable(BaseSQLContext sqlContext) : base(sqlContext)
		{
		}

		/// <summary>
		/// Resolves each configured column name to an index; an empty name gives -1, and a name
		/// absent from the table also gives -1 because DataColumnCollection.IndexOf returns -1.
		/// Datatable must be set before this runs.
		/// </summary>
		public override void Init()
		{
			if(!string.IsNullOrEmpty(PkDatabaseFieldName))
				PkDatabaseField = Datatable.Columns.IndexOf(PkDatabaseFieldName);
			else
				PkDatabaseField = -1;

			if(!string.IsNullOrEmpty(PkSchemaFieldName))
				PkSchemaField = Datatable.Columns.IndexOf(PkSchemaFieldName);
			else
				PkSchemaField = -1;
			
			if(!string.IsNullOrEmpty(PkNameFieldName))
				PkNameField = Datatable.Columns.IndexOf(PkNameFieldName);
			else
				PkNameField = -1;
			
			if(!string.IsNullOrEmpty(PkFieldName))
				PkField = Datatable.Columns.IndexOf(PkFieldName);
			else
				PkField = -1;
			
			if(!string.IsNullOrEmpty(FkDatabaseFieldName))
				FkDatabaseField = Datatable.Columns.IndexOf(FkDatabaseFieldName);
			else
				FkDatabaseField = -1;
			
			if(!string.IsNullOrEmpty(FkSchemaFieldName))
				FkSchemaField = Datatable.Columns.IndexOf(FkSchemaFieldName);
			else
				FkSchemaField = -1;
			
			if(!string.IsNullOrEmpty(FkNameFieldName)) 
				FkNameField = Datatable.Columns.IndexOf(FkNameFieldName);
			else
				FkNameField = -1;
			
			if(!string.IsNullOrEmpty(FkFieldName))
				FkField = Datatable.Columns.IndexOf(FkFieldName);
			else 
				FkField = -1;
			
			if(!string.IsNullOrEmpty(OrdinalFieldName))
				OrdinalField = Datatable.Columns.IndexOf(OrdinalFieldName);
			else
				OrdinalField = -1;

			if(!string.IsNullOrEmpty(ForeignKeyIdFieldName))
				ForeignKeyIdField = Datatable.Columns.IndexOf(ForeignKeyIdFieldName);
			else
				ForeignKeyIdField = -1;
		}

		/// <summary>
		/// A relation ends when the row's ordinal does not rise above the last one seen, or when
		/// the foreign key id column changes. Example: ordinals 0,1,0 end the relation at the third
		/// row.
		/// </summary>
		protected override bool IsEndOfRelation()
		{
			if (Datatable != null)
			{
				// With no ordinal column the ordinal test is skipped and only the foreign key id
				// decides; with neither column every row continues the current relation.
				if ( OrdinalField == -1 ||
					fCurrentOrdinal < Convert.ToInt32(Datatable.Rows[fIndex][OrdinalField]))
				{
					return ((fForeignKeyIdField != -1) && 
						fCurrentForeignKeyId != Convert.ToInt32(Datatable.Rows[fIndex][fForeignKeyIdField]));
				}
				else
					return true;
			}
			else
				return true;
		}

		protected override void CalcPrimaryObjectName(SQLQualifiedName database, 
			AstTokenIdentifier schema, AstTokenIdentifier name)
		{
			if (PkNameField != -1)
			{	
				name.Token = TrimName(Convert.ToString(Datatable.Rows[fIndex][PkNameField]));
				name.CaseSensitive = SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive();
			}

			if (PkSchemaField != -1)
			{
				schema.Token = TrimName(Convert.ToString(Datatable.Rows[fIndex][PkSchemaField]));
				schema.CaseSensitive = SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive();
			}

			if (PkDatabaseField != -1)
			{
				AstTokenIdentifier adminToken = new AstTokenIdentifier(SQLContext, 
					TrimName(Convert.ToString(Datatable.Rows[fIndex][PkDatabaseField])),
					SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive());
				database.Add(adminToken);
			}
		}

		protected override void CalcChildObjectName(SQLQualifiedName database,
			AstTokenIdentifier schema, AstTokenIdentifier name)
		{
			if(FkNameField != -1)
			{
				name.Token = TrimName(Convert.ToString(Datatable.Rows[fIndex][FkNameField]));
				name.CaseSensitive = SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive();
			}

			if(FkSchemaField != -1)
			{
				schema.Token = TrimName(Convert.ToString(Datatable.Rows[fIndex][FkSchemaField]));
				schema.CaseSensitive = SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive();
			}

			if(FkDatabaseField != -1)
			{
				AstTokenIdentifier adminToken = new AstTokenIdentifier(SQLContext, 
					TrimName(Convert.ToString(Datatable.Rows[fIndex][FkDatabaseField])), 
					SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive());
				database.Add(adminToken);
			}
		}

		/// <summary>
		/// fIndex starts at -1, so the first call moves to row 0; an empty table returns false at
		/// once.
		/// </summary>
		protected override bool NextRecord()
		{
			if (fIndex < (Datatable.Rows.Count - 1))
			{
				fIndex ++;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Without a separator each row carries one key column pair and the row's ordinal is
		/// remembered for the next end-of-relation test.
		/// </summary>
		protected override void CalcRelationFieldNames(MetadataObject metadataObject, MetadataRelation relation, 
			SQLQualifiedName parentField, SQLQualifiedName childField)
		{
			base.CalcRelationFieldNames(metadataObject, relation, parentField, childField);
			if (string.IsNullOrEmpty(FieldsSeparator))
			{
				if (PkField != -1 && FkField != -1)
				{
					
					string temp = TrimName(Convert.ToString(Datatable.Rows[fIndex][PkField]));
					
					parentField.AddName(temp, SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive());

					temp = TrimName(Convert.ToString(Datatable.Rows[fIndex][FkField]));
					childField.AddName(temp, SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive());

					if (OrdinalField != -1)
						CurrentOrdinal = Convert.ToInt32(Datatable.Rows[fIndex][OrdinalField]);
				}
			}
			else
			{
				// With a separator the names come from the arrays split in BeginCalcFields,
				// indexed by CurrentOrdinal, so both lists must have at least CurrentOrdinal + 1
				// entries.
				parentField.AddName(CurrentKeyFields[CurrentOrdinal], SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive());
				childField.AddName(CurrentChildFields[CurrentOrdinal], SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive());
				CurrentOrdinal++;
			}
		}

		/// <summary>
		/// Splits multi-column keys stored in one cell at FieldsSeparator and resets the ordinal
		/// to 0.
		/// </summary>
		protected override void BeginCalcFields(MetadataObject metadataObject, MetadataRelation relation)
		{
			base.BeginCalcFields(metadataObject, relation);

			if (metadataObject != null && relation != null)
			{
				if (!string.IsNullOrEmpty(FieldsSeparator))
				{
					if (fPkField != -1 && fFkField != -1)
					{
						fCurrentOrdinal = 0;
						string fieldNames = TrimName(Convert.ToString(Datatable.Rows[fIndex][PkField]));
						// Example: "A;B" gives two key names, with ordinal 0 selecting "A".
						CurrentKeyFields = fieldNames.Split(new string[] { FieldsSeparator }, StringSplitOptions.None);

						fieldNames = TrimName(Convert.ToString(Datatable.Rows[fIndex][FkField]));
						CurrentChildFields = fieldNames.Split(new string[] { FieldsSeparator }, StringSplitOptions.None);
					}
				}
			}
		}

		/// <summary>
		/// Int32.MinValue makes the first row's ordinal always greater, so a new relation never
		/// ends on its own first row.
		/// </summary>
		protected override void BeginRelation(MetadataObject metadataObject, MetadataRelation relation)
		{
			base.BeginRelation(metadataObject, relation);
			fCurrentOrdinal = Int32.MinValue;

			if (fForeignKeyIdField != -1)
				fCurrentForeignKeyId = (Datatable != null && fIndex >= 0) ?
					Convert.ToInt32(Datatable.Rows[fIndex][fForeignKeyIdField]) : fCurrentForeignKeyId;

		}
	}
#endif

	/// <summary>
	/// Same relation reading, but rows come from a forward-only IDataReader opened by running
	/// Query, so each row is read once and column ordinals come from the reader.
	/// </summary>
	public class MetadataRelationsFetcherFromQuery : MetadataRelationsFetcherFromDatatable
	{
		IDataReader	fDatareader = null;
		string		fQuery;
		
		public string Query
		{
			get { return fQuery; }
			set
			{
				fQuery = value;
			}
		}
		
		public IDataReader DataReader
		{
			get { return fDatareader; }
		}

		public MetadataRelationsFetcherFromQuery(BaseSQLContext sqlContext) : base(sqlContext)
		{
		}

		/// <summary>
		/// Runs the query only to see whether it executes; any exception gives false, and the
		/// reader is closed in every case.
		/// </summary>
		public bool ValidateQuery()
		{
			bool result = true;
			IDataReader reader = null;
			try 
			{
				reader = SQLContext.MetadataProvider.ExecSQL(this.Query, true); 
			}
			catch 
			{
				result = false;
			}
			finally
			{
				if(reader != null)
				{
					if(!reader.IsClosed)
						reader.Close();
				}
			}
			return result;
		}

		/// <summary>
		/// Opens the reader before resolving ordinals, since GetOrdinal needs its schema; throws
		/// when the provider cannot run SQL. The foreign key id column is never resolved here, and
		/// IDataReader.GetOrdinal throws for a name not in the result, unlike IndexOf.
		/// </summary>
		public override void Init()
		{
			if (SQLContext.MetadataProvider.CanExecSQL)
			{
				fDatareader = SQLContext.MetadataProvider.ExecSQL(this.Query, false); 
			}
			else
				throw (new AstException(Helpers.Localizer.GetString("strMetadataProviderCantExecSQL", 
					Helpers.strMetadataProviderCantExecSQL)));

			if(DataReader != null && !string.IsNullOrEmpty(PkDatabaseFieldName))
				PkDatabaseField = DataReader.GetOrdinal(PkDatabaseFieldName);
			else
				PkDatabaseField = -1;
			
			if(DataReader != null && !string.IsNullOrEmpty(PkSchemaFieldName))
				PkSchemaField = DataReader.GetOrdinal(PkSchemaFieldName);
			else
				PkSchemaField = -1;

			if(DataReader != null && !string.IsNullOrEmpty(PkNameFieldName))
				PkNameField = DataReader.GetOrdinal(PkNameFieldName);
			else
				PkNameField = -1;
			
			if(DataReader != null && !string.IsNullOrEmpty(PkFieldName))
				PkField = DataReader.GetOrdinal(PkFieldName);
			else
				PkField = -1;
			
			if(DataReader != null && !string.IsNullOrEmpty(FkDatabaseFieldName))
				FkDatabaseField = DataReader.GetOrdinal(FkDatabaseFieldName);
			else
				FkDatabaseField = -1;
			
			if(DataReader != null && !string.IsNullOrEmpty(FkSchemaFieldName))
				FkSchemaField = DataReader.GetOrdinal(FkSchemaFieldName);
			else
				FkSchemaField = -1;
			
			if(DataReader != null && !string.IsNullOrEmpty(FkNameFieldName))
				FkNameField = DataReader.GetOrdinal(FkNameFieldName);
			else
				FkNameField = -1;
			
			if(DataReader != null && !string.IsNullOrEmpty(FkFieldName))
				FkField = DataReader.GetOrdinal(FkFieldName);
			else
				FkField = -1;
		
			if(DataReader != null && !string.IsNullOrEmpty(OrdinalFieldName))
				OrdinalField = DataReader.GetOrdinal(OrdinalFieldName);
			else
				OrdinalField = -1;
		}

		/// <summary>
		/// Only the ordinal decides here: a row whose ordinal is not above the last one ends the
		/// relation. A null reader always counts as the end.
		/// </summary>
		protected override bool IsEndOfRelation()
		{
			if (DataReader != null && OrdinalField != -1 &&
				CurrentOrdinal >= Convert.ToInt32(DataReader.GetValue(OrdinalField)))
			{
				return true;
			}
			return (DataReader == null);
		}

		protected override void CalcPrimaryObjectName(SQLQualifiedName database, 
			AstTokenIdentifier schema, AstTokenIdentifier name)
		{
			// DBNull values are skipped so an absent name part leaves the identifier unchanged.
			if (DataReader != null && PkNameField != -1 && DataReader[PkNameField] != DBNull.Value)
			{
				name.Token = TrimName(Convert.ToString(DataReader.GetValue(PkNameField)));
				name.CaseSensitive = SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive();
			}

			if (DataReader != null && PkSchemaField != -1 && DataReader[PkSchemaField] != DBNull.Value)
			{
				schema.Token = TrimName(Convert.ToString(DataReader.GetValue(PkSchemaField)));
				schema.CaseSensitive = SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive();
			}

			if (DataReader != null && PkDatabaseField != -1 && DataReader[PkDatabaseField] != DBNull.Value)
			{
				AstTokenIdentifier adminToken = new AstTokenIdentifier(SQLContext, 
					Convert.ToString(DataReader.GetValue(PkDatabaseField)),
					SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive());
				database.Add(adminToken);
			}
		}

		protected override void CalcChildObjectName(SQLQualifiedName database,
			AstTokenIdentifier schema, AstTokenIdentifier name)
		{
			if(FkNameField != -1)
			{
				name.Token = TrimName(Convert.ToString(DataReader.GetValue(FkNameField)));
				// Child name parts are marked case sensitive regardless of the syntax provider,
				// unlike the primary side.
				name.CaseSensitive = true;
			}

			if(FkSchemaField != -1)
			{
				schema.Token = TrimName(Convert.ToString(DataReader.GetValue(FkSchemaField)));
				schema.CaseSensitive = true;
			}

			if(FkDatabaseField != -1)
			{
				AstTokenIdentifier adminToken = new AstTokenIdentifier(SQLContext, 
					Convert.ToString(DataReader.GetValue(FkDatabaseField)), 
					SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive());
				database.Add(adminToken);
			}
		}

		/// <summary>
		/// Advancing moves the reader; values of earlier rows are no longer available afterwards.
		/// </summary>
		protected override bool NextRecord()
		{
			if (DataReader != null)
			{
				return DataReader.Read();
			}

			return false;
		}

		/// <summary>
		/// Releases the reader opened in Init.
		/// </summary>
		public override void Close()
		{
			if (DataReader != null)
				DataReader.Close();
		}

		protected override void CalcRelationFieldNames(MetadataObject metadataObject, MetadataRelation relation, 
			SQLQualifiedName parentField, SQLQualifiedName childField)
		{
			if(string.IsNullOrEmpty(FieldsSeparator))
			{
				if (PkField != -1 && FkField != -1)
				{
					string temp = TrimName(Convert.ToString(DataReader.GetValue(PkField)));
					parentField.AddName(temp, SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive());
					
					temp = TrimName(Convert.ToString(DataReader.GetValue(FkField)));
					childField.AddName(temp, SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive());

					if (OrdinalField != -1)
						CurrentOrdinal = Convert.ToInt32(DataReader.GetValue(OrdinalField));
				}
			}
			else
			{
				parentField.AddName(CurrentKeyFields[CurrentOrdinal], SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive());
				childField.AddName(CurrentChildFields[CurrentOrdinal], SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive());
				CurrentOrdinal++;
			}
		}
		protected override void BeginCalcFields(MetadataObject metadataObject, MetadataRelation relation)
		{
			if (metadataObject != null && relation != null)
			{
				if (!string.IsNullOrEmpty(FieldsSeparator))
				{
					if (PkField != -1 && FkField != -1)
					{
						// Resets the ordinal so the first split name pair is used first.
						CurrentOrdinal = 0;
						string fieldNames = TrimName(Convert.ToString(DataReader.GetValue(PkField)));
						CurrentKeyFields = fieldNames.Split(new string[] { FieldsSeparator }, StringSplitOptions.None);

						fieldNames = TrimName(Convert.ToString(DataReader.GetValue(FkField)));
						CurrentChildFields = fieldNames.Split(new string[] { FieldsSeparator }, StringSplitOptions.None);
					}
				}
			}
		}
	}
}
