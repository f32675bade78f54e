#region Using directives

using System;
using System.Data ;

#endregion

namespace lanleRa.PelroTec.QueryBuilder
{
	public class MetadataDatabasesFetcherFromDatatable : BaseMetadataDatabasesFetcher
	{
		/// <summary>
		/// Starts at -1 so that the first NextRecord moves to row 0.
		/// </summary>
		private int row = -1 ;
		private DataTable fDatatable ;

		private int fNameField ;
		private String fNameFieldName ;

		public String NameFieldName
		{
			get
			{
				return fNameFieldName ;
			}
			set
			{
				fNameFieldName = value ;
			}
		}

		public int NameField
		{
			get
			{
				return fNameField ;
			}
			set
			{
				fNameField = value ;
			}
		}

		public DataTable Datatable
		{
			get
			{
				return fDatatable ;
			}
			set
			{
				fDatatable = value ;
			}
		}

		public MetadataDatabasesFetcherFromDatatable(BaseSQLContext sqlContext) : base(sqlContext)
		{
		}

		/// <summary>
		/// IndexOf returns -1 for an unknown column, which then means the same as no column name:
		/// no names are produced.
		/// </summary>
		public override void Init()
		{
			row = -1 ;
			if(NameFieldName != null && NameFieldName != "")
			{
				NameField = Datatable.Columns.IndexOf(NameFieldName) ;
			}
			else
			{
				NameField = -1 ;
			}
		}

		protected override void CalcDatabaseName(SQLQualifiedName name)
		{
			base.CalcDatabaseName (name);
			if(NameField != -1)
			{
				// A DBNull cell makes the string cast throw.
				name.AddName(TrimName((String)Datatable.Rows[row][NameField]),SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive()) ;
			}
		}

		/// <summary>
		/// For a table with 3 rows, row steps through 0, 1 and 2; the fourth call returns false.
		/// Init sets row back to -1, so each load starts again from the first row.
		/// </summary>
		protected override bool NextRecord()
		{
			if(row < Datatable.Rows.Count - 1)
			{
				row = row + 1 ;
				return true ;
			}
			return false ;
		}
	}
}
