#region Using directives

using System;

#endregion

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
	/// <summary>
	/// Template for loading database names: Init, then one CalcDatabaseName per NextRecord.
	/// Subclasses supply the record source.
	/// </summary>
	public class BaseMetadataDatabasesFetcher
	{
		private BaseSQLContext fSQLContext ;
		private bool fTrimSpaces ;

		public BaseSQLContext SQLContext
		{
			get
			{
				return fSQLContext ;
			}
		}

		public bool TrimSpaces
		{
			get
			{
				return fTrimSpaces ;
			}
			set
			{
				fTrimSpaces = value ;
			}
		}

		public BaseMetadataDatabasesFetcher(BaseSQLContext sqlContext)
		{
			fSQLContext = sqlContext ;
		}

		public virtual void Init()
		{
		}

		protected virtual void Close()
		{
		}

		protected virtual void CalcDatabaseName(SQLQualifiedName name)
		{
			name.Clear() ;
		}

		protected virtual bool NextRecord()
		{
			return false ;
		}

		/// <summary>
		/// A name that ends up with no parts is dropped, so blank rows add nothing to the list.
		/// Close is always called once loading ends.
		/// </summary>
		public void LoadDatabases(SQLQualifiedNameList databases)
		{
			Init() ;
			try
			{
			while(NextRecord())
			{
				SQLQualifiedName DatabaseName = new SQLQualifiedName(SQLContext) ;
				DatabaseName.Clear() ;	
				CalcDatabaseName(DatabaseName) ;			
				if(DatabaseName.Count > 0)
				{
					databases.Add(DatabaseName) ;
					DatabaseName = null ;
				}
			}
			}
			finally
			{
				Close() ;
			}
		}

		/// <summary>
		/// The name must not be null when TrimSpaces is set, because Trim is called on it.
		/// </summary>
		protected string TrimName(String name)
		{
			if(TrimSpaces)
			{
				return name.Trim() ;
			}
			else
			{
				return name ;
			}
		}
	}
}
