/*
 * Reads column metadata from the rows of a DataTable, one row per field, and hands it to the base
 * fetcher. Callers set Datatable and the *FieldName properties that name the column holding each
 * attribute, then call Init. Init turns those names into column indices and rewinds the row
 * cursor. Each NextRecord call advances the shared row index, and the Get/Calc overrides read the
 * matching cell of that current row. An index of -1 means the attribute has no source column: the
 * CanCalc* check reports false and each getter defers to the base implementation.
 */
using System;
using System.Data;

namespace lanleRa.PelroTec.QueryBuilder
{
	public class MetadataFieldsFetcherFromDatatable : BaseMetadataFieldsFetcherVariants
	{
		
		/// <summary>
		/// Source table; it must be assigned before Init, which dereferences it with no null check.
		/// </summary>
		private DataTable fDatatable;
		/// <summary>
		/// Column indices resolved by Init, where -1 marks an attribute with no source column.
		/// Every CanCalc*, Get* and Calc* override tests for -1 before indexing the row. They are
		/// protected, so a subclass's Init can fill them from another source.
		/// </summary>
		protected int NameField
		{
			get
			{
				return fNameField;
			}
			set
			{
				fNameField = value;
			}
		}
		protected int PrimaryField
		{
			get
			{
				return fPrimaryField;
			}
			set
			{
				fPrimaryField = value;
			}
		}
		protected int NullableField
		{
			get
			{
				return fNullableField;
			}
			set
			{
				fNullableField = value;
			}
		}
		protected int ReadOnlyField
		{
			get
			{
				return fReadOnlyField;
			}
			set
			{
				fReadOnlyField = value;
			}
		}
		protected int ServerTypeField
		{
			get
			{
				return fServerTypeField;
			}
			set
			{
				fServerTypeField = value;
			}
		}
		protected int SizeField
		{
			get
			{
				return fSizeField;
			}
			set
			{
				fSizeField = value;
			}
		}
		protected int PrecisionField
		{
			get
			{
				return fPrecisionField;
			}
			set
			{
				fPrecisionField = value;
			}
		}
		protected int DefaultValueField
		{
			get
			{
				return fDefaultValueField;
			}
			set
			{
				fDefaultValueField = value;
			}
		}
		protected int UserCommentField
		{
			get
			{
				return fUserCommentField;
			}
			set
			{
				fUserCommentField = value;
			}
		}
		private int fNameField;
		private int fPrimaryField;
		private int fNullableField;
		
		private int fReadOnlyField;
		private int fServerTypeField;
		private int fSizeField;
		private int fPrecisionField;
		private int fDefaultValueField;
		private int fUserCommentField;
		
		public DataTable Datatable
		{
			get
			{
				return fDatatable;
			}
			set
			{
				fDatatable = value;
			}
		}
		
		/// <summary>
		/// Column names set by the caller. They are read only inside Init, so changing one later
		/// has no effect until Init runs again.
		/// </summary>
		public string NameFieldName
		{
			get
			{
				return fNameFieldName;
			}
			set
			{
				fNameFieldName = value;
			}
		}
		
		public string PrimaryFieldName
		{
			get
			{
				return fPrimaryFieldName;
			}
			set
			{
				fPrimaryFieldName = value;
			}
		}
		
		public string NullableFieldName
		{
			get
			{
				return fNullableFieldName;
			}
			set
			{
				fNullableFieldName = value;
			}
		}
		
		public string ReadOnlyFieldName
		{
			get
			{
				return fReadOnlyFieldName;
			}
			set
			{
				fReadOnlyFieldName = value;
			}
		}
		
		public string ServerTypeFieldName
		{
			get
			{
				return fServerTypeFieldName;
			}
			set
			{
				fServerTypeFieldName = value;
			}
		}
		
		public string SizeFieldName
		{
			get
			{
				return fSizeFieldName;
			}
			set
			{
				fSizeFieldName = value;
			}
		}
		
		public string PrecisionFieldName
		{
			get
			{
				return fPrecisionFieldName;
			}
			set
			{
				fPrecisionFieldName = value;
			}
		}
		
		public string DefaultValueFieldName
		{
			get
			{
				return fDefaultValueFieldName;
			}
			set
			{
				fDefaultValueFieldName = value;
			}
		}
		
		public string UserCommentFieldName
		{
			get
			{
				return fUserCommentFieldName;
			}
			set
			{
				fUserCommentFieldName = value;
			}
		}
		
		private string fNameFieldName;
		private string fPrimaryFieldName;
		private string fNullableFieldName;
		private string fReadOnlyFieldName;
		private string fServerTypeFieldName;
		private string fSizeFieldName;
		
		private string fPrecisionFieldName;
		private string fDefaultValueFieldName;
		private string fUserCommentFieldName;
		/// <summary>
		/// Cursor into Datatable.Rows, where -1 means before the first row. The first NextRecord
		/// moves it to row 0, and no getter should run before that.
		/// </summary>
		protected int row = -1;
		
		public MetadataFieldsFetcherFromDatatable(BaseSQLContext sqlContext) : base(sqlContext)
		{
		}
		
		public override void Init()
		{
			base.Init();
			// Rewinding to -1 lets the same table be walked again after a repeated Init.
			row = -1;
			// The name column gets no empty-name check. DataColumnCollection.IndexOf returns -1
			// for a name it cannot find, which makes CalcFieldName fall back to the base.
			NameField = Datatable.Columns.IndexOf(NameFieldName);
			// An optional column with a null or empty name gets -1 at once. Otherwise it gets the
			// column's position: a name matching the table's third column gives 2, and an unknown
			// name gives -1.
			if (!string.IsNullOrEmpty(PrimaryFieldName))
			{
				PrimaryField = Datatable.Columns.IndexOf(PrimaryFieldName);
			}
			else
			{
				PrimaryField = -1;
			}
			
			if (!string.IsNullOrEmpty(NullableFieldName))
			{
				NullableField = Datatable.Columns.IndexOf(NullableFieldName);
			}
			else
			{
				NullableField = -1;
			}
			
			if (!string.IsNullOrEmpty(ReadOnlyFieldName))
			{
				ReadOnlyField = Datatable.Columns.IndexOf(ReadOnlyFieldName);
			}
			else
			{
				ReadOnlyField = -1;
			}
			
			if (!string.IsNullOrEmpty(ServerTypeFieldName))
			{
				ServerTypeField = Datatable.Columns.IndexOf(ServerTypeFieldName);
			}
			else
			{
				ServerTypeField = -1;
			}
			
			if (!string.IsNullOrEmpty(SizeFieldName))
			{
				SizeField = Datatable.Columns.IndexOf(SizeFieldName);
			}
			else
			{
				SizeField = -1;
			}
			
			if (!string.IsNullOrEmpty(PrecisionFieldName))
			{
				PrecisionField = Datatable.Columns.IndexOf(PrecisionFieldName);
			}
			else
			{
				PrecisionField = -1;
			}
			
			if (!string.IsNullOrEmpty(DefaultValueFieldName))
			{
				DefaultValueField = Datatable.Columns.IndexOf(DefaultValueFieldName);
			}
			else
			{
				DefaultValueField = -1;
			}
			
			if (!string.IsNullOrEmpty(UserCommentFieldName))
			{
				UserCommentField = Datatable.Columns.IndexOf(UserCommentFieldName);
			}
			else
			{
				UserCommentField = -1;
			}
		}
		
		/// <summary>
		/// Each CanCalc* only tells whether a source column exists and never looks at the current
		/// cell, so a DBNull value still counts as calculable.
		/// </summary>
		protected override bool CanCalcPrimaryKey()
		{
			return PrimaryField != -1;
		}
		
		/// <summary>
		/// Returns the raw cell object without conversion, so DBNull or any provider-specific type
		/// passes straight through to the caller.
		/// </summary>
		protected override object GetPrimary()
		{
			if (PrimaryField != -1)
			{
				return Datatable.Rows[this.row][PrimaryField];
			}
			return base.GetPrimary();
		}
		
		protected override bool CanCalcIsNullable()
		{
			return NullableField != -1;
		}
		
		protected override object GetNullable()
		{
			if (NullableField != -1)
			{
				return Datatable.Rows[this.row][NullableField];
			}
			return base.GetNullable();
		}
		
		protected override bool CanCalcIsReadOnly()
		{
			return ReadOnlyField != -1;
		}
		
		protected override object GetReadOnly()
		{
			if (ReadOnlyField != -1)
			{
				return Datatable.Rows[this.row][ReadOnlyField];
			}
			return base.GetReadOnly();
		}
		
		/// <summary>
		/// The name is cleared first, so both the table path and the base fallback start from an
		/// empty qualified name. The cell text is trimmed and added as a single part, with case
		/// sensitivity taken from the syntax provider.
		/// </summary>
		protected override void CalcFieldName(SQLQualifiedName name)
		{
			name.Clear();
			if (NameField != -1)
			{
				name.AddName(TrimName(Convert.ToString(Datatable.Rows[this.row][NameField])), SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive());
			}
			else
			{
				base.CalcFieldName(name);
			}
		}
		
		protected override bool CanCalcTypeOnServer()
		{
			return ServerTypeField != -1;
		}
		
		/// <summary>
		/// The type, default value and comment cells are converted to string and passed through
		/// TrimName before being returned.
		/// </summary>
		protected override string CalcTypeOnServer()
		{
			if (ServerTypeField != -1)
			{
				return TrimName(Convert.ToString(Datatable.Rows[this.row][ServerTypeField]));
			}
			else
			{
				return base.CalcTypeOnServer();
			}
		}
		
		protected override bool CanCalcSize()
		{
			return SizeField != -1;
		}
		
		/// <summary>
		/// A DBNull cell falls back to the base size instead of reaching Convert.ToInt32. A
		/// non-null cell holding the string "50" or the number 50 both give 50.
		/// </summary>
		protected override int CalcSize()
		{
			if ((SizeField != -1) && (Datatable.Rows[this.row][SizeField] != DBNull.Value))
			{
				return Convert.ToInt32(Datatable.Rows[this.row][SizeField]);
			}
			else
			{
				return base.CalcSize();
			}
		}
		
		protected override bool CanCalcPrecision()
		{
			return PrecisionField != -1;
		}
		
		/// <summary>
		/// Same DBNull fallback as CalcSize, applied to the precision column.
		/// </summary>
		protected override int CalcPrecision()
		{
			if ((PrecisionField != -1) && (Datatable.Rows[this.row][PrecisionField] != DBNull.Value))
			{
				return Convert.ToInt32(Datatable.Rows[this.row][PrecisionField]);
			}
			else
			{
				return base.CalcPrecision();
			}
		}
		
		protected override bool CanCalcDefaultValue()
		{
			return DefaultValueField != -1;
		}
		
		protected override string CalcDefaultValue()
		{
			if (DefaultValueField != -1)
			{
				return TrimName(Convert.ToString(Datatable.Rows[this.row][DefaultValueField]));
			}
			else
			{
				return base.CalcDefaultValue();
			}
		}
		
		protected override bool CanCalcUserComment()
		{
			return UserCommentField != -1;
		}
		
		protected override string CalcUserComment()
		{
			if (UserCommentField != -1)
			{
				return TrimName(Convert.ToString(Datatable.Rows[this.row][UserCommentField]));
			}
			else
			{
				return base.CalcUserComment();
			}
		}
		
		/// <summary>
		/// Advances only while a next row exists. With 3 rows the cursor goes from -1 to 0, 1 and
		/// 2, returning true each time. At 2 the test 2 &lt; 2 fails, so it returns false. An empty
		/// table returns false at once, since -1 &lt; -1 is false.
		/// </summary>
		protected override bool NextRecord()
		{
			if (this.row < (Datatable.Rows.Count - 1))
			{
				this.row += 1;
				return true;
			}
			else
			{
				return false;
			}
		}
	}
	
}
