/*
 * Loads relations between tables already held in a MetadataContainer, one relation per source
 * record. LoadMetadata drives the loop and subclasses supply the data by overriding the virtual
 * hooks. NextRecord moves to the next record, CalcPrimaryObjectName and CalcChildObjectName fill
 * in the parent and child names, and CalcRelationFieldNames gives the key and child column. The
 * container's BeginUpdate and EndUpdate bracket the whole load, and Close always runs once loading
 * ends.
 */
#region Using directives

using System;

#endregion

namespace lanleRa.PelroTec.QueryBuilder
{
	public class BaseMetadataRelationsFetcher
	{
		private BaseSQLContext fSQLContext ;
		/// <summary>
		/// LoadMetadata overwrites this with its own argument, so a value set through
		/// TacMetadataFilter beforehand is replaced.
		/// </summary>
		private MetadataFilter fMetadataFilter ;
		private MetadataContainer fMetadataContainer ;
		private bool fTrimSpaces ;

		public BaseSQLContext SQLContext
		{
			get
			{
				return fSQLContext ;
			}
		}

		public MetadataFilter TacMetadataFilter
		{
			get
			{
				return fMetadataFilter ;
			}
			set
			{
				fMetadataFilter = value ;
			}
		}

		public MetadataContainer MetadataContainer
		{
			get
			{
				return fMetadataContainer ;
			}
			set
			{
				fMetadataContainer = value ;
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

		public BaseMetadataRelationsFetcher(BaseSQLContext sqlContext)
		{
			fSQLContext = sqlContext ;
		}

		public virtual void Init()
		{
		}

		public virtual void Close()
		{
		}

		/// <summary>
		/// Overrides fill the passed objects in place. The base leaves the name empty, so without
		/// an override every record is skipped.
		/// </summary>
		protected virtual void CalcPrimaryObjectName(SQLQualifiedName database, AstTokenIdentifier schema, AstTokenIdentifier name)
		{		
		}

		protected virtual void CalcChildObjectName(SQLQualifiedName database, AstTokenIdentifier schema, AstTokenIdentifier name)
		{			
		}
		
		protected virtual void BeginCalcFields(MetadataObject metadataObject, MetadataRelation relation)
		{
		}

		/// <summary>
		/// Returning false by default means the load loop in LoadMetadata runs zero times.
		/// </summary>
		protected virtual bool NextRecord()
		{
			return false ;
		}

		protected virtual void NextRelation()
		{
		}

		protected virtual bool IsEndOfRelation()
		{
			return true ;
		}

		protected String TrimName(String name)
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

		public void LoadMetadata(MetadataContainer metadataContainer, MetadataFilter metadataFilter, SQLQualifiedName database)
		{
			// These name objects are reused for every record and are disposed in the finally block
			// once loading ends.
			SQLQualifiedName TableDatabase = new SQLQualifiedName(SQLContext);
			SQLQualifiedName RelationDatabase = new SQLQualifiedName(SQLContext);
			AstTokenIdentifier TableSchema = new AstTokenIdentifier(SQLContext);
			AstTokenIdentifier RelationSchema = new AstTokenIdentifier(SQLContext);
			AstTokenIdentifier TableName = new AstTokenIdentifier(SQLContext);
			AstTokenIdentifier RelationName = new AstTokenIdentifier(SQLContext);
			SQLQualifiedName KeyField = new SQLQualifiedName(SQLContext);
			SQLQualifiedName ChildField = new SQLQualifiedName(SQLContext);

			// Set only when a relation is added, so the duplicate check after each record sees the
			// latest relation created so far.
			MetadataRelation l_ARel = null;
			MetadataTable l_ATable;
			MetadataRelationList Metadatarelations ;
			int indexOfMetadatarelations;
			int indexChideRelations;
			SQLQualifiedName tmp=null ;
			
			fMetadataFilter = metadataFilter;
			fMetadataContainer = metadataContainer;
			// Paired with EndUpdate in the finally block, so the container always leaves update
			// mode, even on an exception.
			this.MetadataContainer.BeginUpdate();
			try
			{
				
				Init();
				
				// The fallback database is looked up once per load, and only when the syntax
				// supports databases and the caller passed none.
				if(SQLContext.SyntaxProvider.IsSupportDatabases() && Helpers.IsQualifiedNameEmpty(database))
				{
					tmp = SQLContext.SyntaxProvider.GetDefaultDatabaseName(SQLContext);
				}
				else
				{
					tmp = null;
				}
				
				while(NextRecord())
				{
					// The names are reset before each record so parts from the previous record
					// cannot carry over. Case sensitivity follows the syntax provider.
					TableName.Token = "";
					TableName.CaseSensitive = SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive();
					
					TableSchema.Token = "";
					TableSchema.CaseSensitive = SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive();
					
					TableDatabase.Clear();
					RelationDatabase.Clear() ;

					CalcPrimaryObjectName(TableDatabase, TableSchema, TableName);
	
					// A blank database is filled from the caller's database first, then from the
					// default. Example: caller gives none and the default is "db1", so the table
					// is looked up in "db1".
					if(SQLContext.SyntaxProvider.IsSupportDatabases() && Helpers.IsQualifiedNameEmpty(TableDatabase))
					{
						if(!Helpers.IsQualifiedNameEmpty(database))
						{
							TableDatabase.Assign(database) ;
						}
						else if(!Helpers.IsQualifiedNameEmpty(tmp))
						{
							TableDatabase.Assign(tmp) ;
						}
					}
					if(!TableName.IsEmpty())
					{
						// A record whose table is not already in the container adds nothing.
						l_ATable = metadataContainer.FindTableByName(TableName, TableSchema, TableDatabase);
						if(l_ATable != null)
						{
							RelationName.Token= "";
							RelationName.CaseSensitive = SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive();
							
							RelationSchema.Token = "";
							RelationSchema.CaseSensitive = SQLContext.SyntaxProvider.IsIdentifiersCaseSensitive();

							CalcChildObjectName(RelationDatabase, RelationSchema, RelationName);
							if(SQLContext.SyntaxProvider.IsSupportDatabases() && Helpers.IsQualifiedNameEmpty(RelationDatabase))
							{
								if(!Helpers.IsQualifiedNameEmpty(database))
								{
									RelationDatabase.Assign(database);
								}
								else if(!Helpers.IsQualifiedNameEmpty(tmp))
								{
									RelationDatabase.Assign(tmp);
								}
							}
							if(!RelationName.IsEmpty())
							{
								l_ARel = l_ATable.Relations.Add();
								l_ARel.ChildSchema = RelationSchema ;
								l_ARel.ChildName = RelationName ;
								l_ARel.ChildDatabase = RelationDatabase ;

								// The nested try/finally pairs BeginRelation with EndRelation and
								// BeginCalcFields with EndCalcFields, even when
								// CalcRelationFieldNames throws.
								BeginRelation(l_ATable, l_ARel);
								try
								{
									BeginCalcFields(l_ATable, l_ARel);
									try
									{
										KeyField.Clear() ;
										ChildField.Clear() ;
										// Each record adds exactly one key field and one matching
										// child field to the new relation.
										CalcRelationFieldNames(l_ATable, l_ARel, KeyField, ChildField) ;
										l_ARel.KeyFields.Add(KeyField) ;
										l_ARel.ChildFields.Add(ChildField) ;
									}
									finally
									{
										EndCalcFields();
									}
								}
								finally
								{
									EndRelation(l_ATable, l_ARel);
								}
							}
						}
					}

					// Removes an earlier relation with the same key fields, child schema, name,
					// fields and database, so the newer one is kept. Example: a match at index 0
					// and the new relation at index 2 means index 0 is deleted.
					if(l_ARel != null)
					{
						Metadatarelations = l_ARel.Relations;

						indexOfMetadatarelations = Metadatarelations.IndexOf(l_ARel);
						indexChideRelations = Metadatarelations.FindRelation(l_ARel.KeyFields, l_ARel.ChildSchema, l_ARel.ChildName, l_ARel.ChildFields, l_ARel.ChildDatabase);

						if((indexOfMetadatarelations != -1) && (indexChideRelations != -1) && (indexChideRelations < indexOfMetadatarelations))
						{
							Metadatarelations.Delete(indexChideRelations);
						}
					}
				}
			}
			finally
			{
				// Close runs first, then the scratch objects are disposed, and EndUpdate comes
				// last.
				Close();
				TableDatabase.Dispose();
				RelationDatabase.Dispose();
				TableSchema.Dispose();
				RelationSchema.Dispose();
				TableName.Dispose();
				RelationName.Dispose();
				KeyField.Dispose();
				ChildField.Dispose();
				this.MetadataContainer.EndUpdate();
			}
		}

		/// <summary>
		/// BeginRelation, EndRelation, EndCalcFields and CalcRelationFieldNames are empty by
		/// default. Subclasses override them to fill the relation.
		/// </summary>
		protected virtual void BeginRelation(MetadataObject metadataObject, MetadataRelation relation)
		{
		}

		protected virtual void EndRelation(MetadataObject metadataObject, MetadataRelation relation)
		{
		}

		protected virtual void EndCalcFields()
		{
		}

		protected virtual void CalcRelationFieldNames(MetadataObject metadataObject, MetadataRelation relation, SQLQualifiedName parentField, SQLQualifiedName childField)
		{
		}

		protected virtual void NextRelationFields()
		{
		}
	}
}
