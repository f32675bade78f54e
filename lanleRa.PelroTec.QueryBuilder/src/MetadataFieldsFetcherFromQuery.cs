/*
 * Supplies the same per-field metadata as the DataTable fetcher, but streams it from the
 * IDataReader returned by running Query through the metadata provider. Init executes the query and
 * resolves each configured column name to a reader ordinal, replacing the inherited table lookups.
 * NextRecord advances the reader with Read, and every getter override reads the reader's current
 * record. The inherited CanCalc* checks still work because they only test the shared indices. The
 * reader stays open from Init until Close.
 */
using System;
using System.Data;

namespace lanleRa.PelroTec.QueryBuilder
{
	public class MetadataFieldsFetcherFromQuery : MetadataFieldsFetcherFromDatatable
	{
		
		
		private string fQuery;
		
		public string Query
		{
			get
			{
				return fQuery;
			}
			set
			{
				fQuery = value;
			}
		}
		
		/// <summary>
		/// Set only by Init and exposed read-only.
		/// </summary>
		private IDataReader fDataReader;
		
		public IDataReader DataReader
		{
			get
			{
				return fDataReader;
			}
		}
		
		public MetadataFieldsFetcherFromQuery(BaseSQLContext sqlContext) : base(sqlContext)
		{
		}
		
		/// <summary>
		/// Runs the query once just to see whether it executes, and any exception makes the result
		/// false. The finally block closes any reader that is still open, so validation leaves no
		/// open reader behind.
		/// </summary>
		public bool ValidateQuery()
		{
			bool Result = true;
			IDataReader dr = null;
			try
			{
				dr = this.SQLContext.MetadataProvider.ExecSQL(this.Query, true);
			}
				catch
			{
				Result = false;
			}
			finally
			{
				if (dr != null && !dr.IsClosed)
					dr.Close();
			}
			return Result;
		}
		
		/// <summary>
		/// Replaces the inherited Init entirely and never calls it, so Datatable is not consulted.
		/// If the provider cannot execute SQL, it throws AstException with a localized message
		/// instead.
		/// </summary>
		public override void Init()
		{
			if (this.SQLContext.MetadataProvider.CanExecSQL)
			{
				this.fDataReader = this.SQLContext.MetadataProvider.ExecSQL(this.Query, false);
				this.NameField = this.DataReader.GetOrdinal(NameFieldName);
				// An optional column gets -1 when its name is null or empty; otherwise it gets the
				// reader ordinal for that name.
				if (this.DataReader != null && !string.IsNullOrEmpty(this.PrimaryFieldName))
				{
					this.PrimaryField = this.DataReader.GetOrdinal(this.PrimaryFieldName);
				}
				else
				{
					this.PrimaryField = -1;
				}
				if (this.DataReader != null && !string.IsNullOrEmpty(this.NullableFieldName))
				{
					this.NullableField = this.DataReader.GetOrdinal(this.NullableFieldName);
				}
				else
				{
					this.NullableField = - 1;
				}
				if (this.DataReader != null && !string.IsNullOrEmpty(this.ReadOnlyFieldName))
				{
					this.ReadOnlyField = this.DataReader.GetOrdinal(this.ReadOnlyFieldName);
				}
				else
				{
					this.ReadOnlyField = -1;
				}
				if (this.DataReader != null && !string.IsNullOrEmpty(this.ServerTypeFieldName))
				{
					this.ServerTypeField = this.DataReader.GetOrdinal(this.ServerTypeFieldName);
				}
				else
				{
					this.ServerTypeField = -1;
				}
				if (this.DataReader != null && !string.IsNullOrEmpty(this.SizeFieldName))
				{
					this.SizeField = this.DataReader.GetOrdinal(this.SizeFieldName);
				}
				else
				{
					this.SizeField = -1;
				}
				if (this.DataReader != null && !string.IsNullOrEmpty(this.PrecisionFieldName))
				{
					this.PrecisionField = this.DataReader.GetOrdinal(this.PrecisionFieldName);
				}
				else
				{
					this.PrecisionField = -1;
				}
				if (this.DataReader != null && !string.IsNullOrEmpty(this.DefaultValueFieldName))
				{
					this.DefaultValueField = this.DataReader.GetOrdinal(this.DefaultValueFieldName);
				}
				else
				{
					this.DefaultValueField = - 1;
				}
				if (this.DataReader != null && !string.IsNullOrEmpty(this.UserCommentFieldName))
				{
					this.UserCommentField = this.DataReader.GetOrdinal(this.UserCommentFieldName);
				}
				else
				{
					this.UserCommentField = -1;
				}
			}
			else
			{
				throw new AstException(Helpers.Localizer.GetString("strMetadataProviderCantExecSQL", Helpers.strMetadataProviderCantExecSQL));
			}
		}
		
		/// <summary>
		/// Returns the raw value from the current record, so it is meaningful only after NextRecord
		/// has returned true.
		/// </summary>
		protected override object GetReadOnly()
		{
			if (ReadOnlyField != -1)
			{
				return DataReader[ReadOnlyField];
			}
			else
			{
				return base.GetReadOnly();
			}
		}
		
		protected override object GetNullable()
		{
			if (NullableField != -1)
			{
				return DataReader[NullableField];
			}
			else
			{
				return base.GetNullable();
			}
		}
		
		protected override object GetPrimary()
		{
			if (PrimaryField != -1)
			{
				return DataReader[PrimaryField];
			}
			else
			{
				return base.GetPrimary();
			}
		}
		
		protected override string CalcDefaultValue()
		{
			if (DefaultValueField != -1)
			{
				return TrimName(Convert.ToString(DataReader[DefaultValueField]));
			}
			else
			{
				return base.CalcDefaultValue();
			}
		}
		
		protected override void CalcFieldName(SQLQualifiedName name)
		{
			name.Clear();
			if (NameField != -1)
			{
				name.AddName(TrimName(Convert.ToString(DataReader[NameField])), SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive());
			}
			else
			{
				base.CalcFieldName(name);
			}
		}
		
		/// <summary>
		/// A DBNull precision, like a DBNull size below, falls back to the base value rather than
		/// being passed to Convert.ToInt32.
		/// </summary>
		protected override int CalcPrecision()
		{
			if ((PrecisionField != -1) && (DataReader[PrecisionField] != DBNull.Value))
			{
				return Convert.ToInt32(DataReader[PrecisionField]);
			}
			else
			{
				return base.CalcPrecision();
			}
		}
		
		protected override int CalcSize()
		{
			if ((SizeField != -1) && (DataReader[SizeField] != DBNull.Value))
			{
				return Convert.ToInt32(DataReader[SizeField]);
			}
			else
			{
				return base.CalcSize();
			}
		}
		
		protected override string CalcTypeOnServer()
		{
			if (ServerTypeField != -1)
			{
				return TrimName(Convert.ToString(DataReader[ServerTypeField]));
			}
			else
			{
				return base.CalcTypeOnServer();
			}
		}
		
		protected override string CalcUserComment()
		{
			if (UserCommentField != -1)
			{
				return TrimName(Convert.ToString(DataReader[UserCommentField]));
			}
			else
			{
				return base.CalcUserComment();
			}
		}
		
		/// <summary>
		/// Each true result means the reader now sits on a new record. A null reader ends
		/// enumeration immediately.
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
		/// Closes the reader opened by Init. The getters all read from DataReader, so none of them
		/// should run after this.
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
