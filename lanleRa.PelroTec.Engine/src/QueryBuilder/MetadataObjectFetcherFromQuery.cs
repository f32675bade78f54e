/*
 * Turns a metadata query into a stream of object records. Init replaces each filter macro found in
 * Query with a prefilter condition built by MetadataFilter, or with Helpers.strSQLTrue, then runs
 * the query through the metadata provider and resolves every configured column name to an ordinal.
 * NextRecord advances the shared DataReader, and the Get and Calc overrides read the current row
 * at those ordinals. When a column is not configured (ordinal -1) they fall back to the base
 * class. Init must run before NextRecord, and after Close NextRecord returns false. ValidateQuery
 * stands apart: it only test-runs the query with every filter opened.
 */
using System;
using System.Data;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	public class MetadataObjectFetcherFromQuery : MetadataObjectFetcherFromDatatable
	{
		/// <summary>
		/// Query text that may hold the table, view, procedure and synonym filter macros from
		/// Helpers. Init and ValidateQuery work on copies of it, so the stored text keeps its
		/// macros and Init can run again with a changed filter.
		/// </summary>
		private string _query;
		/// <summary>
		/// Reader opened by Init and shared by every row accessor below. It is null before Init and
		/// after Close.
		/// </summary>
		private IDataReader _dataReader;
		public System.Data.IDataReader DataReader
		{
			get
			{
				return (_dataReader);
			}
		}
		public string Query
		{
			get
			{
				return (_query);
			}
			set
			{
				_query = value;
			}
		}

		public MetadataObjectFetcherFromQuery (BaseSQLContext sqlContext) : base (sqlContext)
		{
		}

		/// <summary>
		///  Функция проверки верности корректности запроса 
		/// </summary>
		public bool ValidateQuery ()
		{			

			// Query must be set before this call: string.Copy throws ArgumentNullException on
			// null, and that call sits outside the try block.
			bool hasRecordSets = true;			
			string strFakeQuery = string.Copy (Query);
			
			// Every macro becomes Helpers.strSQLTrue, so the test run applies no filtering and
			// only checks whether the provider can execute the statement.
			strFakeQuery = strFakeQuery.Replace (Helpers.strTableFilterMacro, Helpers.strSQLTrue);
			strFakeQuery = strFakeQuery.Replace (Helpers.strViewFilterMacro, Helpers.strSQLTrue);
			strFakeQuery = strFakeQuery.Replace (Helpers.strProcedureFilterMacro, Helpers.strSQLTrue);
			strFakeQuery = strFakeQuery.Replace (Helpers.strSynonymFilterMacro, Helpers.strSQLTrue);
			IDataReader metaDataReader = null;
			try
			{
				// Any exception from ExecSQL, whatever its cause, makes the result false. A reader
				// that did open is closed in finally without reading any rows.
				metaDataReader = SQLContext.MetadataProvider.ExecSQL (strFakeQuery, true);
			}
			catch
			{
				hasRecordSets = false;
			}
			finally
			{
				if (metaDataReader != null)
				{
					if (!metaDataReader.IsClosed)
					{
						metaDataReader.Close ();
					}
				}
			}
			return (hasRecordSets);
		}		
		
		/// <summary>
		///  Initialize method 
		/// </summary>
		public override void Init ()
		{
			// If the provider cannot execute SQL, nothing runs and the AstException at the end is
			// thrown.
			if (SQLContext.MetadataProvider.CanExecSQL)
			{
				string strQuery = Query;
				string strPreFilterCondition = "";

				// The four macro blocks differ only in the macro and the MetadataFilterApplyFor
				// value. A macro missing from the query is skipped. A macro that is present is
				// always replaced, every occurrence of it, by the filter's condition. When there
				// is no filter, or the filter yields an empty condition, Helpers.strSQLTrue is
				// used instead. strPreFilterCondition is reset in each block, so one kind's
				// condition never leaks into another.
				if (strQuery.IndexOf (Helpers.strTableFilterMacro) != -1)
				{
					if (MetadataFilter != null)
					{
						strPreFilterCondition = MetadataFilter.CreatePrefilterCondition (SQLContext, SchemaFieldName, NameFieldName, MetadataFilterApplyFor.Tables, Helpers.chrFilterManyChars.ToString (), Helpers.chrFilterSingleChar.ToString ());
					}
					else
					{
						strPreFilterCondition = "";
					}
					if (!String.IsNullOrEmpty (strPreFilterCondition))
					{
						strQuery = strQuery.Replace (Helpers.strTableFilterMacro, strPreFilterCondition);
					}
					else
					{
						strQuery = strQuery.Replace (Helpers.strTableFilterMacro, Helpers.strSQLTrue);
					}
				}
				if (strQuery.IndexOf (Helpers.strViewFilterMacro) != -1)
				{
					if (MetadataFilter != null)
					{
						strPreFilterCondition = MetadataFilter.CreatePrefilterCondition (SQLContext, SchemaFieldName, NameFieldName, MetadataFilterApplyFor.Views, Helpers.chrFilterManyChars.ToString (), Helpers.chrFilterSingleChar.ToString ());
					}
					else
					{
						strPreFilterCondition = "";
					}
					if (!String.IsNullOrEmpty (strPreFilterCondition))
					{
						strQuery = strQuery.Replace (Helpers.strViewFilterMacro, strPreFilterCondition);
					}
					else
					{
						strQuery = strQuery.Replace (Helpers.strViewFilterMacro, Helpers.strSQLTrue);
					}
				}
				if (strQuery.IndexOf (Helpers.strProcedureFilterMacro) != -1)
				{
					if (MetadataFilter != null)
					{
						strPreFilterCondition = MetadataFilter.CreatePrefilterCondition (SQLContext, SchemaFieldName, NameFieldName, MetadataFilterApplyFor.Procedures, Helpers.chrFilterManyChars.ToString (), Helpers.chrFilterSingleChar.ToString ());
					}
					else
					{
						strPreFilterCondition = "";
					}
					if (!String.IsNullOrEmpty (strPreFilterCondition))
					{
						strQuery = strQuery.Replace (Helpers.strProcedureFilterMacro, strPreFilterCondition);
					}
					else
					{
						strQuery = strQuery.Replace (Helpers.strProcedureFilterMacro, Helpers.strSQLTrue);
					}
				}
				if (strQuery.IndexOf (Helpers.strSynonymFilterMacro) != -1)
				{
					if (MetadataFilter != null)
					{
						strPreFilterCondition = MetadataFilter.CreatePrefilterCondition (SQLContext, SchemaFieldName, NameFieldName, MetadataFilterApplyFor.Synonyms, Helpers.chrFilterManyChars.ToString (), Helpers.chrFilterSingleChar.ToString ());
					}
					else
					{
						strPreFilterCondition = "";
					}
					if (!String.IsNullOrEmpty (strPreFilterCondition))
					{
						strQuery = strQuery.Replace (Helpers.strSynonymFilterMacro, strPreFilterCondition);
					}
					else
					{
						strQuery = strQuery.Replace (Helpers.strSynonymFilterMacro, Helpers.strSQLTrue);
					}
				}
				// The reader stays open after Init. It is read row by row through NextRecord and
				// released by Close.
				this._dataReader = SQLContext.MetadataProvider.ExecSQL (strQuery, false);
				// Each ordinal is looked up only when its field name is set and ExecSQL returned a
				// reader. Otherwise it stays -1, which every accessor below treats as "use the
				// base class value".
				if (DataReader != null && !String.IsNullOrEmpty (SchemaFieldName))
				{
					SchemaField = DataReader.GetOrdinal (SchemaFieldName);
				}
				else
				{
					SchemaField = -1;
				}
				if (DataReader != null && !String.IsNullOrEmpty (NameFieldName))
				{
					NameField = DataReader.GetOrdinal (NameFieldName);
				}
				else
				{
					NameField = -1;
				}
				if (DataReader != null && !String.IsNullOrEmpty (TypeFieldName))
				{
					TypeField = DataReader.GetOrdinal (TypeFieldName);
				}
				else
				{
					TypeField = -1;
				}
				if (DataReader != null && !String.IsNullOrEmpty (SystemFieldName))
				{
					SystemField = DataReader.GetOrdinal (SystemFieldName);
				}
				else
				{
					SystemField = -1;
				}
				if (DataReader != null && !String.IsNullOrEmpty (UserFieldName))
				{
					UserField = DataReader.GetOrdinal (UserFieldName);
				}
				else
				{
					UserField = -1;
				}
				if (DataReader != null && !String.IsNullOrEmpty (ShortDescriptionFieldName))
				{
					ShortDescriptionField = DataReader.GetOrdinal (ShortDescriptionFieldName);
				}
				else
				{
					ShortDescriptionField = -1;
				}
				if (DataReader != null && !String.IsNullOrEmpty (LongDescriptionFieldName))
				{
					LongDescriptionField = DataReader.GetOrdinal (LongDescriptionFieldName);
				}
				else
				{
					LongDescriptionField = -1;
				}
				if (DataReader != null && !String.IsNullOrEmpty (ReferencedDatabaseFieldName))
				{
					ReferencedDatabaseField = DataReader.GetOrdinal (ReferencedDatabaseFieldName);
				}
				else
				{
					ReferencedDatabaseField = -1;
				}
				if (DataReader != null && !String.IsNullOrEmpty (ReferencedSchemaFieldName))
				{
					ReferencedSchemaField = DataReader.GetOrdinal (ReferencedSchemaFieldName);
				}
				else
				{
					ReferencedSchemaField = -1;
				}
				if (DataReader != null && !String.IsNullOrEmpty (ReferencedNameFieldName))
				{
					ReferencedNameField = DataReader.GetOrdinal (ReferencedNameFieldName);
				}
				else
				{
					ReferencedNameField = -1;
				}

				return;
			}
			throw new AstException (Helpers.Localizer.GetString ("strMetadataProviderCantExecSQL", Helpers.strMetadataProviderCantExecSQL));
		}

		protected override object GetKind ()
		{
			// Convert.ToString turns a DBNull cell into an empty string, not null.
			if (TypeField != -1)
			{
				return Convert.ToString (this.DataReader[TypeField]);
			}
			else
			{
				return (base.GetKind ());
			}
		}

		protected override object GetUser ()
		{
			if (UserField != -1)
			{
				return Convert.ToString (this.DataReader[UserField]);
			}
			else
			{
				return (base.GetUser ());
			}
		}

		protected override object GetSystem ()
		{
			if (SystemField != -1)
			{
				return Convert.ToString (this.DataReader[SystemField]);
			}
			else
			{
				return (base.GetSystem ());
			}
		}

		/// <summary>
		///  Method is used to move to next record in recordset
		/// </summary>
		protected override bool NextRecord ()
		{
			bool result;
			// Returns false when Init has not run or Close has already released the reader, so
			// iteration ends without touching a null reader.
			if (DataReader != null)
			{
				result = this.DataReader.Read ();
			}
			else
			{
				result = false;
			}
			return (result);
		}

		/// <summary>
		///  Method closes recordset
		/// </summary>
		protected override void Close ()
		{
			// Nulling the field after closing makes a second Close do nothing and makes NextRecord
			// report no more rows.
			if (DataReader != null)
			{
				DataReader.Close ();
				this._dataReader = null;
			}
		}

		protected override void CalcObjectName (AstTokenIdentifier schema, AstTokenIdentifier name)
		{
			// Without a name column, both identifiers are left exactly as passed in. A DBNull
			// schema cell also leaves schema untouched. For example, the row (NULL, 'Orders') sets
			// name to Orders and keeps schema as it was. Case sensitivity of both parts follows
			// the syntax provider.
			if (this.NameField != -1)
			{
				name.Token = this.TrimName (Convert.ToString (this.DataReader[this.NameField]));
				name.CaseSensitive = SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive ();
				if (this.SchemaField != -1 && this.DataReader[this.SchemaField] != DBNull.Value)
				{
					schema.Token = this.TrimName (Convert.ToString (this.DataReader[this.SchemaField]));
					schema.CaseSensitive = SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive ();
				}
			}
		}

		protected override void CalcReferencedObjectName (SQLQualifiedName database, AstTokenIdentifier schema, AstTokenIdentifier name)
		{
			// The referenced object is filled the same way, and only when a referenced-name column
			// is mapped. A database value, when present, is appended to database as a new
			// identifier. For example, the row ('Sales', 'dbo', 'Orders') gives name Orders and
			// schema dbo, and adds Sales to database.
			if (this.ReferencedNameField != -1)
			{
				name.Token = this.TrimName (Convert.ToString (this.DataReader[this.ReferencedNameField]));
				name.CaseSensitive = SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive ();
				if (this.ReferencedSchemaField != -1 && this.DataReader[this.ReferencedSchemaField] != DBNull.Value)
				{
					schema.Token = this.TrimName (Convert.ToString (this.DataReader[this.ReferencedSchemaField]));
					schema.CaseSensitive = SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive ();
				}
				if (this.ReferencedDatabaseField != -1 && this.DataReader[this.ReferencedDatabaseField] != DBNull.Value)
				{
					AstTokenIdentifier referencedDatabase = new AstTokenIdentifier (SQLContext);
					referencedDatabase.Token = this.TrimName (Convert.ToString (this.DataReader[this.ReferencedDatabaseField]));
					referencedDatabase.CaseSensitive = SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive ();
					database.Add (referencedDatabase);
				}
			}
		}

		protected override string GetShortDescription ()
		{
			// Falls back to the base value when no description column is mapped. A DBNull cell
			// yields "".
			if (this.ShortDescriptionField != -1)
			{
				return Convert.ToString (this.DataReader[this.ShortDescriptionField]);
			}
			else
			{
				return (base.GetShortDescription ());
			}
		}

		protected override string GetLongDescription ()
		{
			if (this.LongDescriptionField != -1)
			{
				return Convert.ToString (this.DataReader[this.LongDescriptionField]);
			}
			else
			{
				return (base.GetLongDescription ());
			}
		}
	}
}
