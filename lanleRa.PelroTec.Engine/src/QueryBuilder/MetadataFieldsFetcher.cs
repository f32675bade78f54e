using System.Data;
using System;
using Helpers = lanleRa.PelroTec.Engine.QueryBuilder.Helpers;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// Serves field metadata from Datatable rows. Every attribute except the name is optional, and
    /// an index of -1 sends the read to the base class implementation.
    /// </summary>
    public class MetadataFieldsFetcherFromDatatable : BaseMetadataFieldsFetcherVariants
    {
        /// <summary>
        /// Source rows; this must be set before Init, because Init reads its Columns collection.
        /// </summary>
        private DataTable _datatable;
        /// <summary>
        /// Column indexes that Init resolves from the matching *FieldName. A value of -1 means
        /// unmapped, and every Get/Calc override checks for it before indexing a row.
        /// </summary>
        private int _nameField;
		private int _primaryField;										
		private int _nullableField;										
		private int _readOnlyField;										
		private int _serverTypeField;									
		private int _sizeField;											
		private int _precisionField;									
		private int _scaleField;										
		private int _defaultValueField;									
		private int _shortDescriptionField;								
		private int _longDescriptionField;								
        /// <summary>
        /// Column names set by the caller. Init turns them into the indexes above, so changing a
        /// name after Init has no effect until Init runs again.
        /// </summary>
        private string _nameFieldName;
		private string _primaryFieldName;								
		private string _nullableFieldName;								
		private string _readOnlyFieldName;								
		private string _serverTypeFieldName;							
		private string _sizeFieldName;									
		private string _precisionFieldName;								
		private string _scaleFieldName;									
		private string _defaultValueFieldName;							
		private string _shortDescriptionFieldName;						// The name of the field in the datatable, which keeps the short description of the field	
		private string _longDescriptionFieldName;						// The name of the field in the datatable, which keeps the long description of the field

		/// <summary>
		/// Table whose rows are walked by NextRecord and read by the Get/Calc overrides.
		/// </summary>
		public DataTable Datatable
        {
            get
            {
                return _datatable;
            } 
            set
            {
                _datatable = value;
            }
        }
        
        /// <summary>
        /// These are protected so the query subclass can store reader ordinals in the same slots
        /// and keep the same -1 checks.
        /// </summary>
        protected int NameField
        {
            get
            {
				return _nameField;
            }
            set
            {
				_nameField = value;
            }
        }

		protected int PrimaryField
		{
			get
			{
				return _primaryField;
			}
			set
			{
				_primaryField = value;
			}
		}

		protected int NullableField
		{
			get
			{
				return _nullableField;
			}
			set
			{
				_nullableField = value;
			}
		}

		protected int ReadOnlyField
		{
			get
			{
				return _readOnlyField;
			}
			set
			{
				_readOnlyField = value;
			}
		}

		protected int ServerTypeField
		{
			get
			{
				return _serverTypeField;
			}
			set
			{
				_serverTypeField = value;
			}
		}

		protected int SizeField
		{
			get
			{
				return _sizeField;
			}
			set
			{
				_sizeField = value;
			}
		}

		protected int PrecisionField
		{
			get
			{
				return _precisionField;
			}
			set
			{
				_precisionField = value;
			}
		}

		protected int ScaleField
		{
			get
			{
				return _scaleField;
			}
			set
			{
				_scaleField = value;
			}
		}

		protected int DefaultValueField
		{
			get
			{
				return _defaultValueField;
			}
			set
			{
				_defaultValueField = value;
	
			}
		}

		protected int ShortDescriptionField
		{
			get
			{
				return _shortDescriptionField;
			}
			set
			{
				_shortDescriptionField = value;
			}
		}

		protected int LongDescriptionField
		{
			get
			{
				return _longDescriptionField;
			}
			set
			{
				_longDescriptionField = value;
			}
		}

		public string NameFieldName
		{
			get
			{
				return _nameFieldName;
			}
			set
			{
				_nameFieldName = value;
			}
		}

		public string PrimaryFieldName
		{
			get
			{
				return _primaryFieldName;
			}
			set
			{
				_primaryFieldName = value;
			}
		}

		public string NullableFieldName
		{
			get
			{
				return _nullableFieldName;
			}
			set
			{
				_nullableFieldName = value;
			}
		}

		public string ReadOnlyFieldName
		{
			get
			{
				return _readOnlyFieldName;
			}
			set
			{
				_readOnlyFieldName = value;
			}
		}

		public string ServerTypeFieldName
		{
			get
			{
				return _serverTypeFieldName;
			}
			set
			{
				_serverTypeFieldName = value;
			}
		}

		public string SizeFieldName
		{
			get
			{
				return _sizeFieldName;
			}
			set
			{
				_sizeFieldName = value;
			}
		}

		public string PrecisionFieldName
		{
			get
			{
				return _precisionFieldName;
			}
			set
			{
				_precisionFieldName = value;
			}
		}

		public string ScaleFieldName
		{
			get
			{
				return _scaleFieldName;
			}
			set
			{
				_scaleFieldName = value;
			}
		}

		public string DefaultValueFieldName
		{
			get
			{
				return _defaultValueFieldName;
			}
			set
			{
				_defaultValueFieldName = value;
			}
		}

		public string ShortDescriptionFieldName
		{
			get
			{
				return _shortDescriptionFieldName;
			}
			set
			{
				_shortDescriptionFieldName = value;
			}
		}

		public string LongDescriptionFieldName
		{
			get
			{
				return _longDescriptionFieldName;
			}
			set
			{
				_longDescriptionFieldName = value;
			}
		}

		/// <summary>
		/// Current row index. It is -1 before the first NextRecord, and Init resets it so the table
		/// can be walked again.
		/// </summary>
		private  int _row = -1;

		public MetadataFieldsFetcherFromDatatable( BaseSQLContext sqlContext ) : base(sqlContext)
        {
        }
        
        /// <summary>
        /// Resolves every configured column name to a position in Datatable.Columns. Optional
        /// attributes get -1 when their name is null or empty. DataColumnCollection.IndexOf also
        /// returns -1 for a name that matches no column, so a misspelled name turns that attribute
        /// off instead of throwing.
        /// </summary>
        public override void Init()
        {
			base.Init();

   			_row = -1;

			// The name column has no empty-name guard. When it resolves to -1, CalcFieldName falls
			// back to the base implementation.
			NameField = Datatable.Columns.IndexOf(NameFieldName);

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

			if (!string.IsNullOrEmpty(ScaleFieldName))
			{
				ScaleField = Datatable.Columns.IndexOf(ScaleFieldName);					
			}
			else
			{
				ScaleField = -1; 
			}

			if (!string.IsNullOrEmpty(DefaultValueFieldName))
			{
				DefaultValueField = Datatable.Columns.IndexOf(DefaultValueFieldName);					
			}
			else
			{
				DefaultValueField = -1; 
			}

			if (!string.IsNullOrEmpty(ShortDescriptionFieldName))
			{
				ShortDescriptionField = Datatable.Columns.IndexOf(ShortDescriptionFieldName);					
			}
			else
			{
				ShortDescriptionField = -1; 
			}

			if (!string.IsNullOrEmpty(LongDescriptionFieldName))
			{
				LongDescriptionField = Datatable.Columns.IndexOf(LongDescriptionFieldName);					
			}
			else
			{
				LongDescriptionField = -1; 
			}
        }

		/// <summary>
		/// Each CanCalc* override only reports whether its column is mapped. The matching Get/Calc
		/// call reads Datatable.Rows[_row], so NextRecord must have returned true first, or the -1
		/// row index throws.
		/// </summary>
		protected override bool CanCalcPrimaryKey()
		{
			return PrimaryField != -1;
		}
		
		/// <summary>
		/// Returns the raw cell object, which may be DBNull, with no conversion.
		/// </summary>
		protected override object GetPrimary() 
		{ 
			return PrimaryField != -1 ? Datatable.Rows[_row][PrimaryField] : base.GetPrimary();  
		}

		protected override bool CanCalcIsNullable()
		{
			return NullableField != -1;
		}
		
		protected override object GetNullable() 
		{ 
			return NullableField != -1 ? Datatable.Rows[_row][NullableField] : base.GetNullable();  
		}

		protected override bool CanCalcIsReadOnly()
		{
			return ReadOnlyField != -1;
		}
		
		protected override object GetReadOnly() 
		{ 
			return ReadOnlyField != -1 ? Datatable.Rows[_row][ReadOnlyField] : base.GetReadOnly();  
		}

		/// <summary>
		/// Clears the qualified name first so parts from the previous record never carry over. It
		/// then adds the trimmed cell text as a single part, using the syntax provider's identifier
		/// case-sensitivity.
		/// </summary>
		protected override void CalcFieldName(SQLQualifiedName name)
        {
			name.Clear();

            if ( NameField != -1 )
            {
				name.AddName( TrimName(Convert.ToString(Datatable.Rows[_row][NameField])), SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive() );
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
		
		protected override string CalcTypeOnServer() 
		{ 
			return ServerTypeField != -1 ? TrimName(Convert.ToString(Datatable.Rows[_row][ServerTypeField])) : base.CalcTypeOnServer();  
		}

		protected override bool CanCalcSize()
		{
			return SizeField != -1;
		}
		
		/// <summary>
		/// The DBNull check is needed because Convert.ToInt32 throws on DBNull. A null cell falls
		/// back to base.CalcSize, the same as an unmapped column. For example, a cell holding the
		/// string "50" converts to 50.
		/// </summary>
		protected override int CalcSize() 
		{ 
			if ( SizeField != -1 && Datatable.Rows[_row][SizeField] != System.DBNull.Value )
				return Convert.ToInt32(Datatable.Rows[_row][SizeField]); 
			else
				return base.CalcSize();  
		}

		protected override bool CanCalcPrecision()
		{
			return PrecisionField != -1;
		}
		
		protected override int CalcPrecision() 
		{ 
			if ( PrecisionField != -1 && Datatable.Rows[_row][PrecisionField] != System.DBNull.Value )
				return Convert.ToInt32(Datatable.Rows[_row][PrecisionField]); 
			else
				return base.CalcPrecision();  
		}

		protected override bool CanCalcScale()
		{
			return ScaleField != -1;
		}
		
		protected override int CalcScale() 
		{
			if ( ScaleField != -1 && Datatable.Rows[_row][ScaleField] != System.DBNull.Value )
				return Convert.ToInt32(Datatable.Rows[_row][ScaleField]); 
			else
				return base.CalcScale();  
		}

		protected override bool CanCalcDefaultValue()
		{
			return DefaultValueField != -1;
		}
		
		protected override string CalcDefaultValue() 
		{ 
			return DefaultValueField != -1 ? TrimName(Convert.ToString(Datatable.Rows[_row][DefaultValueField])) : base.CalcDefaultValue();  
		}

		protected override bool CanCalcShortDescription()
		{
			return ShortDescriptionField != -1;
		}
		
		/// <summary>
		/// Descriptions are returned as converted text without TrimName, unlike the name, server
		/// type and default value.
		/// </summary>
		protected override string CalcShortDescription() 
		{ 
			return ShortDescriptionField != -1 ? Convert.ToString(Datatable.Rows[_row][ShortDescriptionField]) : base.CalcShortDescription();  
		}

		protected override bool CanCalcLongDescription()
		{
			return LongDescriptionField != -1;
		}
		
		protected override string CalcLongDescription()
		{ 
			return LongDescriptionField != -1 ? Convert.ToString(Datatable.Rows[_row][LongDescriptionField]) : base.CalcLongDescription();  
		}


		/// <summary>
		/// Moves _row forward and reports whether it is still inside the table. With 3 rows, the
		/// first three calls move _row from -1 to 0, 1 and 2 and return true. The fourth call sees
		/// that 2 &lt; 2 is false and returns false without moving. An empty table returns false on
		/// the first call.
		/// </summary>
		protected override bool NextRecord()
        {
			if ( _row < Datatable.Rows.Count - 1 )
			{
				_row ++;
				return true;
			}
			else
				return false;
		}
    }


    /// <summary>
    /// Uses the same attribute mapping, but reads values from an IDataReader opened on Query.
    /// Unmapped attributes return fixed values (null, an empty string or 0) instead of calling the
    /// base implementation.
    /// </summary>
    public class MetadataFieldsFetcherFromQuery : MetadataFieldsFetcherFromDatatable
    {
		private string _query;
		/// <summary>
		/// Opened by Init and kept open while records are read; Close releases it.
		/// </summary>
		private IDataReader _dataReader;

		public IDataReader DataReader
		{
			get
			{
				return _dataReader;
			}
		}

		public string Query
        {
            get
            {
                return _query;
            }
            set
            {
                _query = value;
            }
        }

		public MetadataFieldsFetcherFromQuery( BaseSQLContext sqlContext) : base(sqlContext)
        {
        }

		/// <summary>
		/// Runs Query through the metadata provider as a test. Any exception from ExecSQL becomes
		/// false, and true means only that the call returned. Any reader that was opened is closed
		/// in finally, so the check never leaves a reader open.
		/// </summary>
		public bool ValidateQuery()
		{
			bool resValidate = true;
			IDataReader reader = null;

			try
			{
				reader = SQLContext.MetadataProvider.ExecSQL(Query, true);
			}
			catch
			{
				resValidate = false;
			}
			finally
			{
				if (reader != null && !reader.IsClosed)
					reader.Close();
			}
			return resValidate;
		}

        /// <summary>
        /// Opens the reader on Query and resolves each configured name with GetOrdinal. Unlike the
        /// DataTable variant, a name that is set but missing from the result set makes GetOrdinal
        /// throw instead of giving -1.
        /// </summary>
        public override void Init()
        {
			// If the provider cannot run SQL, a localized AstException is thrown and Query is
			// never executed.
			if ( SQLContext.MetadataProvider.CanExecSQL)
			{
				_dataReader = SQLContext.MetadataProvider.ExecSQL(Query, false);

				// The name column is required here and is looked up whatever NameFieldName holds.
				NameField = DataReader.GetOrdinal(NameFieldName);

				if (DataReader != null && !string.IsNullOrEmpty(PrimaryFieldName))
				{
					PrimaryField = DataReader.GetOrdinal(PrimaryFieldName);					
				}
				else
				{
					PrimaryField = -1; 
				}

				if (DataReader != null && !string.IsNullOrEmpty(NullableFieldName))
				{
					NullableField = DataReader.GetOrdinal(NullableFieldName);					
				}
				else
				{
					NullableField = -1; 
				}

				if (DataReader != null && !string.IsNullOrEmpty(ReadOnlyFieldName))
				{
					ReadOnlyField = DataReader.GetOrdinal(ReadOnlyFieldName);					
				}
				else
				{
					ReadOnlyField = -1; 
				}

				if (DataReader != null && !string.IsNullOrEmpty(ServerTypeFieldName))
				{
					ServerTypeField = DataReader.GetOrdinal(ServerTypeFieldName);					
				}
				else
				{
					ServerTypeField = -1; 
				}

				if (DataReader != null && (!string.IsNullOrEmpty(SizeFieldName)) )
				{
					SizeField = DataReader.GetOrdinal(SizeFieldName);					
				}
				else
				{
					SizeField = -1; 
				}

				if (DataReader != null && !string.IsNullOrEmpty(PrecisionFieldName))
				{
					PrecisionField = DataReader.GetOrdinal(PrecisionFieldName);					
				}
				else
				{
					PrecisionField = -1; 
				}

				if (DataReader != null && !string.IsNullOrEmpty(ScaleFieldName))
				{
					ScaleField = DataReader.GetOrdinal(ScaleFieldName);					
				}
				else
				{
					ScaleField = -1; 
				}

				if (DataReader != null && !string.IsNullOrEmpty(DefaultValueFieldName))
				{
					DefaultValueField = DataReader.GetOrdinal(DefaultValueFieldName);					
				}
				else
				{
					DefaultValueField = -1; 
				}

				if (DataReader != null && !string.IsNullOrEmpty(ShortDescriptionFieldName))
				{
					ShortDescriptionField = DataReader.GetOrdinal(ShortDescriptionFieldName);					
				}
				else
				{
					ShortDescriptionField = -1; 
				}

				if (DataReader != null && !string.IsNullOrEmpty(LongDescriptionFieldName))
				{
					LongDescriptionField = DataReader.GetOrdinal(LongDescriptionFieldName);					
				}
				else
				{
					LongDescriptionField = -1; 
				}
			}
            else
            {
                throw new AstException(Helpers.Localizer.GetString("strMetadataProviderCantExecSQL",Helpers.strMetadataProviderCantExecSQL));
            }
        }

		/// <summary>
		/// Reader-backed getters return the raw value from the current row, which is valid only
		/// after NextRecord has returned true. Unmapped attributes return null instead of calling
		/// the base class.
		/// </summary>
		protected override object GetReadOnly()
		{
			if ( ReadOnlyField != -1)
				return DataReader[ReadOnlyField];
			else
				return null;
		}

		protected override object GetNullable()
        {
			if ( NullableField != -1)
				return DataReader[NullableField];
			else
				return null;
		}

		protected override object GetPrimary()
        {
			if ( PrimaryField != -1)
				return DataReader[PrimaryField];
			else
				return null;
		}

		protected override string CalcDefaultValue()
        {
			if ( DefaultValueField != -1)
				return TrimName(Convert.ToString(DataReader[DefaultValueField]));
			else
				return "";
		}

		/// <summary>
		/// Clears the name first. If there is no name column, the name stays empty instead of using
		/// the base implementation.
		/// </summary>
		protected override void CalcFieldName(SQLQualifiedName name)
        {
			name.Clear();

            if ( NameField != -1 )
            {
                // A byte-array value is decoded as ASCII before TrimName; any other value goes
                // through Convert.ToString.
                if (DataReader[NameField] is byte[] )
                    name.AddName( TrimName(System.Text.Encoding.ASCII.GetString((byte[])(DataReader[NameField]))), SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive() );
                else
                    name.AddName( TrimName(Convert.ToString(DataReader[NameField])), SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive() );
            }
            else
                name.Clear();
        }

		/// <summary>
		/// A null cell or an unmapped column gives 0. For example, a precision cell holding the
		/// decimal 18 converts to 18.
		/// </summary>
		protected override int CalcPrecision()
        {
			if ( PrecisionField != -1 && DataReader[PrecisionField] != System.DBNull.Value )
				return Convert.ToInt32(DataReader[PrecisionField]); 
			else
				return 0;  
		}

		protected override int CalcScale()
        {
			if ( ScaleField != -1 && DataReader[ScaleField] != System.DBNull.Value )
				return Convert.ToInt32(DataReader[ScaleField]); 
			else
				return 0;  
		}

		protected override int CalcSize()
        {
			if ( SizeField != -1 && DataReader[SizeField] != System.DBNull.Value )
				return Convert.ToInt32(DataReader[SizeField]); 
			else
				return 0;  
		}

		/// <summary>
		/// Server type text is read the same way as the name: byte arrays are decoded as ASCII, and
		/// other values are converted to strings, then trimmed.
		/// </summary>
		protected override string CalcTypeOnServer()
        {
			if ( ServerTypeField != -1 )
            {
                if (DataReader[ServerTypeField] is byte[] )
                    return TrimName(System.Text.Encoding.ASCII.GetString((byte[])(DataReader[ServerTypeField])));
                else
                    return TrimName(Convert.ToString(DataReader[ServerTypeField]));
            }
			else
				return "";
		}

		/// <summary>
		/// Unlike the DataTable variant, descriptions read from the reader are passed through
		/// TrimName.
		/// </summary>
		protected override string CalcShortDescription()
        {
			if ( ShortDescriptionField != -1)
				return TrimName(Convert.ToString(DataReader[ShortDescriptionField]));
			else
				return "";
		}

		protected override string CalcLongDescription()
        {
			if ( LongDescriptionField != -1)
				return TrimName(Convert.ToString(DataReader[LongDescriptionField]));
			else
				return "";
		}

		/// <summary>
		/// Delegates to IDataReader.Read, which moves to the next result row and returns false once
		/// the rows run out. If no reader was opened, it returns false.
		/// </summary>
		protected override bool NextRecord()
        {
			if (DataReader != null)
            {
                return DataReader.Read();
            }
            else
            {
                return false;
            }
        }

		/// <summary>
		/// Closes the reader opened in Init, so Init must run again before the records can be read
		/// a second time.
		/// </summary>
		protected override void Close()
		{
			if (DataReader != null)
			{
				DataReader.Close();
			}
		}
    }
}
