/*
 * Supplies metadata objects from plain string lists of user and system object names. Init merges
 * both lists into AllObjects without duplicates and fills an empty list from the other two.
 * NextRecord then walks AllObjects by index, and CalcObjectName and CalcSystemFlag read the entry
 * at that index.
 */
#region Using directives
using System;
using System.Collections ;
#endregion

namespace lanleRa.PelroTec.QueryBuilder
{
	public class MetadataObjectsFetcherFromStringLists : BaseMetadataObjectsFetcher
	{
		protected ArrayList fUserObjects ;
		protected ArrayList fSystemObjects ;
		protected ArrayList fAllObjects ;

		public System.Collections.ArrayList UserObjects
		{
			get
			{
				return fUserObjects ;
			}
		}

		public System.Collections.ArrayList SystemObjects
		{
			get
			{
				return fSystemObjects ;
			}
		}

		public System.Collections.ArrayList AllObjects
		{
			get
			{
				return fAllObjects ;
			}
		}
		protected int fIndex = -1 ;

		public MetadataObjectsFetcherFromStringLists(BaseSQLContext sqlContext) : base(sqlContext)
		{
			fUserObjects = new ArrayList() ; 
			fSystemObjects = new ArrayList() ; 
			fAllObjects = new ArrayList() ; 
		}

		public override void Init()
		{
			String s ;

			for(int i = 0; i <= UserObjects.Count - 1; i++)
			{
				s = (string)UserObjects[i];
				// Duplicates are skipped, so a name in both lists appears once in AllObjects.
				if(AllObjects.IndexOf(s) == -1)
				{
					AllObjects.Add(s) ;
				}
			}

			for(int i = 0; i <= SystemObjects.Count - 1; i++)
			{
				s = (string)SystemObjects[i];
				if(AllObjects.IndexOf(s) == -1)
				{
					AllObjects.Add(s) ;
				}
			}

			// Fills an empty list from AllObjects. Example: AllObjects [A,S], SystemObjects [S]
			// and UserObjects empty gives UserObjects [A].
			if(UserObjects.Count == 0)
			{
				for(int i = 0; i <= AllObjects.Count - 1; i++)
				{
					s = (string)AllObjects[i];
					if(SystemObjects.IndexOf(s) == -1)
					{
						UserObjects.Add(s) ;
					}
				}
			}

			if(SystemObjects.Count == 0)
			{
				for(int i = 0; i <= AllObjects.Count - 1; i++)
				{
					s = (string)AllObjects[i] ;
					if(UserObjects.IndexOf(s) == -1)
					{
						SystemObjects.Add(s) ;
					}
				}
			}
		}
		
		/// <summary>
		/// An object counts as a system object whenever it is absent from UserObjects.
		/// </summary>
		protected override bool CalcSystemFlag()
		{
			return (fUserObjects.IndexOf(AllObjects[fIndex]) == -1) ;
		}
		
		protected override void CalcObjectName(AstTokenIdentifier schema, AstTokenIdentifier name)
		{
			// Part 0 of the parsed name goes to name and part 1, when present, to schema. Further
			// parts are ignored, and an unparseable string throws.
			SQLQualifiedName TableName = SQLContext.ParseQualifiedName((String)AllObjects[fIndex]) ;
			if(TableName != null)
			{
				if(TableName.Count > 1)
				{
					schema.Assign(TableName[1]) ;
				}

				if(TableName.Count > 0)
				{
					name.Assign(TableName[0]) ;
				}
			}
			else
			{
				throw new AstException(Helpers.Localizer.GetString("strBadObjectName", Helpers.strBadObjectName)) ;
			}
		}

		protected override bool NextRecord()
		{
			if(fIndex < AllObjects.Count - 1)
			{
				fIndex = fIndex + 1 ;
				return true ;
			}
			else
			{
				return false ;
			}
		}
	}
}
