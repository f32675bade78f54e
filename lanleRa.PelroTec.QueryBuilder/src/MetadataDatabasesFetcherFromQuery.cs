/*
 * Reads database names from the rows of a SQL query, run through the context's metadata provider.
 * Init executes the query and resolves the name column, and NextRecord advances the reader.
 * CalcDatabaseName reads the current row, and Close closes the reader, all as driven by the
 * inherited LoadDatabases.
 */
#region Using directives

using System;
using System.Data ;

#endregion

namespace lanleRa.PelroTec.QueryBuilder
{
	public class MetadataDatabasesFetcherFromQuery : MetadataDatabasesFetcherFromDatatable
	{
		private IDataReader fDatareader ;
		protected String fQuery ;

		public IDataReader Datareader
		{
			get
			{
				return fDatareader ;
			}
		}

		public String Query
		{
			get
			{
				return fQuery ;
			}
			set
			{
				fQuery = value ;
			}
		}

		public MetadataDatabasesFetcherFromQuery(BaseSQLContext sqlContext) : base(sqlContext)
		{
		}

		/// <summary>
		/// Returns false when executing the query throws. Any reader that was opened is closed
		/// before returning.
		/// </summary>
		public bool ValidateQuery()
		{
			IDataReader reader = null ;
			bool result = true ;
			try
			{
				reader = SQLContext.MetadataProvider.ExecSQL(Query, true) ;
			}
			catch
			{
				result = false ;
			}
			finally
			{
				if((reader != null) && (!reader.IsClosed))
				{
					reader.Close() ;
				}
			}
			return result ;
		}

		public override void Init()
		{
			if(SQLContext.MetadataProvider.CanExecSQL)
			{
				if(Query != null && Query != "")
				{
					fDatareader = SQLContext.MetadataProvider.ExecSQL(Query, false) ;
				}
				else
				{
					fDatareader = null;
				}
			}
			else
			{
				// A provider that cannot execute SQL stops the load here, before any record is
				// read.
				throw new AstException(Helpers.Localizer.GetString("strMetadataProviderCantExecSQL", Helpers.strMetadataProviderCantExecSQL)) ;
			}

			if(NameFieldName != null && NameFieldName != "")
			{
				// The name column is found by name once per load, and then read by ordinal on
				// every row.
				NameField = Datareader.GetOrdinal(NameFieldName) ;
			}
			else
			{
				NameField = -1 ;
			}
		}

		protected override void CalcDatabaseName(SQLQualifiedName name)
		{
			if(NameField != -1)
			{
				// Convert.ToString accepts any column type, so a numeric name column works without
				// a cast.
				name.AddName(TrimName(System.Convert.ToString(Datareader.GetValue(NameField))), SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive()) ;
			}
		}

		protected override bool NextRecord()
		{
			return Datareader.Read() ;
		}

		protected override void Close()
		{
			Datareader.Close() ;
		}
	}
}
