/*
 * Maps one attribute of a CRM entity to rows in two tables, reading, saving and deleting them
 * through the connection on a CrmEntityDataSource. Every database method follows the same order:
 * assign SQL text to Connection.Execute, then run it with ExecuteNonQuery or FillDataSet, with
 * single quotes in each string value doubled so O'Brien is sent as 'O''Brien'. Top-level
 * attributes use SC40701 and the entity attribute save procedure, while sub-attributes are also
 * keyed by the sub-entity's lookup name, level and parent entity. Write failures are caught, shown
 * as a numbered message and reported as false; the read methods have no catch.
 */
namespace lanleRa.PelroTec.Engine {
	using System;
	using System.Data;
	using System.Windows.Forms;
	using System.Collections.Generic;

	public class CrmAttribute {
		#region Private Members

		private string                            _name            = null;
		private string                            _displayName     = null;
		private string                            _type            = null;
		private bool                              _checked;

        /// <summary>
        /// Created on the first failure and reused after that; NonSerialized keeps it out of
        /// serialized state.
        /// </summary>
        [NonSerialized]
        private MessageHelper                     _messageHelper       = null;

        /// <summary>
        /// Level and Parent are only filled by GetSubAttributes; attributes read by GetAttributes
        /// keep 0 and null.
        /// </summary>
        private int                               _level;
        private string                            _parent;
	

		#endregion

		#region Public Members

		public int Level {
			get { return _level;  }
			set { _level = value; }	
		}

		/// <summary>
		/// Like Name, DisplayName and Type, this setter trims its input, so assigning null throws
		/// and stored values carry no surrounding spaces.
		/// </summary>
		public string Parent {
			get { return _parent;  }
			set { _parent = value.Trim(); }	
		}
		
		public string Name {
			get { return _name;  }
			set { _name = value.Trim();  }
		}

		public string DisplayName {
			get { return _displayName;  }
			set { _displayName = value.Trim(); } 
		}

		public string Type {
			get { return _type;  }
			set { _type = value.Trim();  }
		}
		
		public bool Checked {
			get { return _checked;  }
			set { _checked = value;  }
		}

		public CrmAttribute()
		{
		}

		#region Entity methods

		/// <summary>
		/// Sends the trimmed name, display name and type to the save procedure under the source's
		/// trimmed organisation and entity names; on any exception it shows message 112 and returns
		/// false.
		/// </summary>
		public bool Save(CrmEntityDataSource DataSource) {
			try {
				DataSource.Connection.Execute = @"EXECUTE [E1_SC_UpdateSaveCRMEntityAttribute]  
                                                  @CRMORGNAME = '" + DataSource.OrganisationName.Trim().Replace("'", "''") + @"',
                                                  @CRMENTCNM = '" + DataSource.EntityName.Trim().Replace("'", "''") + @"',
                                                  @CRMENATTENM = '" + _name.Trim().Replace("'", "''") + @"',
                                                  @CRMENATTDSNM = '" + _displayName.Trim().Replace("'", "''") + @"',
                                                  @CRMATTTY = '" + _type.Trim().Replace("'", "''") + @"'";
				
				DataSource.Connection.ExecuteNonQuery();
			}
			catch (Exception) {
                if (_messageHelper == null) {
                    _messageHelper = new MessageHelper(DataSource.Connection);
                }

                _messageHelper.Show(DataSource.LanguageID, 112, MessageBoxButtons.OK, MessageBoxIcon.Stop);

				return false;
			}
			
			return true;
		}

		/// <summary>
		/// Replaces the source's Attributes with a new list built from the first result table, one
		/// attribute per row with Checked set to true; a repeated call drops the earlier list.
		/// </summary>
		public static void GetAttributes(CrmEntityDataSource DataSource) {
			DataSource.Attributes = null;
			DataSource.Attributes = new List<CrmAttribute>();
			
			DataSet ds = new DataSet();
			
			DataSource.Connection.Execute = @"select  CRMORGNAME,
							 CRMENTCNM,
							 CRMENATTENM,
							 CRMENATTDSNM,
							 CRMATTTY
							 from DYNAMICS.dbo.SC40701
							 where CRMORGNAME = '" + DataSource.OrganisationName.Replace("'", "''") + @"' and 
							 CRMENTCNM = '" + DataSource.EntityName.Replace("'", "''") + @"'";
							 
			ds = DataSource.Connection.FillDataSet();
			
			foreach (DataRow r in ds.Tables[0].Rows) {
				CrmAttribute a = new CrmAttribute();
				
				a.DisplayName = r["CRMENATTDSNM"].ToString();
				a.Name 	      = r["CRMENATTENM"].ToString();
				a.Type        = r["CRMATTTY"].ToString();
				a.Checked     = true;
				
				DataSource.Attributes.Add(a);
			}
		}

		/// <summary>
		/// Works like GetAttributes for one sub-entity, filtered by organisation, entity, lookup
		/// entity, level and parent entity, and also reads level and parent from each row.
		/// </summary>
		public static void GetSubAttributes(CrmEntityDataSource DataSource, CrmSubEntity SubEntity) {
			SubEntity.Attributes = null;
			SubEntity.Attributes = new List<CrmAttribute>();
			
			DataSet ds = new DataSet();
			
			// The level is numeric, so it is written without quotes, e.g. level 2 gives CRMSBENLVL
			// = 2.
			DataSource.Connection.Execute = @"select 
                CRMORGNAME, 
                CRMORGNAME, 
                CRMENTCNM, 
                CRMSBENTCNM, 
                CRMSBENLVL, 
                CRMSBENPR, 
                CRMENATTENM, 
                CRMATTTY,    
                CRMENATTDSNM
				from DYNAMICS.dbo.SC40704

				 where  
                    CRMORGNAME  = '" + DataSource.OrganisationName.Replace("'", "''") + @"'
                AND CRMENTCNM   = '" + DataSource.EntityName.Replace("'", "''") + @"'
                AND CRMSBENTCNM = '" + SubEntity.LookupEntityName.Replace("'", "''") + @"'
                AND CRMSBENLVL  = " + SubEntity.Level.ToString().Replace("'", "''") + @"
                AND CRMSBENPR  = '" + SubEntity.ParentEntity.Replace("'", "''") + "'";

			ds = DataSource.Connection.FillDataSet();
			
			foreach (DataRow r in ds.Tables[0].Rows) {
				CrmAttribute a = new CrmAttribute();
				
				a.DisplayName = r["CRMENATTDSNM"].ToString();
				a.Name 	      = r["CRMENATTENM"].ToString();
				a.Type        = r["CRMATTTY"].ToString();
				a.Level       = Convert.ToInt32(r["CRMSBENLVL"]);
				a.Parent      = r["CRMSBENPR"].ToString();
				a.Checked     = true;

				SubEntity.Attributes.Add(a);
			}
		}

		/// <summary>
		/// Removes this attribute's row for the source's organisation and entity, matched by name
		/// without trimming, unlike Save; failure shows message 115 and returns false.
		/// </summary>
		public bool Delete(CrmEntityDataSource DataSource) {
			try {
				DataSource.Connection.Execute = @" DELETE FROM DYNAMICS.dbo.SC40701 
				WHERE CRMORGNAME = '" + DataSource.OrganisationName.Replace("'", "''") + @"' AND 
				CRMENTCNM = '" + DataSource.EntityName.Replace("'", "''") + @"' AND 
				CRMENATTENM='" + _name.Replace("'", "''") + "'";
				DataSource.Connection.ExecuteNonQuery();
			}
			catch (Exception)  {
                if (_messageHelper == null) {
                    _messageHelper = new MessageHelper(DataSource.Connection);
                }

                _messageHelper.Show(DataSource.LanguageID, 115, MessageBoxButtons.OK, MessageBoxIcon.Stop);

				return false;
			}
			
			return true;
		}

		/// <summary>
		/// Matches the same five keys as GetSubAttributes plus this attribute's name, so only this
		/// sub-entity's copy is removed.
		/// </summary>
		public bool DeleteSubAttribute(CrmEntityDataSource DataSource, CrmSubEntity SubEntity) {
			try {
				DataSource.Connection.Execute = @" DELETE FROM DYNAMICS.dbo.SC40704 

                WHERE      CRMORGNAME  = '" + DataSource.OrganisationName.Replace("'", "''") + @"'
                        AND CRMENTCNM   = '" + DataSource.EntityName.Replace("'", "''") + @"'
                        AND CRMSBENTCNM = '" + SubEntity.LookupEntityName.Replace("'", "''") + @"'
                        AND CRMSBENLVL  = " + SubEntity.Level.ToString().Replace("'", "''") + @"
                        AND CRMSBENPR  = '" + SubEntity.ParentEntity.Replace("'", "''") + @"'
                        AND CRMENATTENM  = '" + _name.Replace("'", "''") + "'"; 
				
				DataSource.Connection.ExecuteNonQuery();
			}
			catch (Exception)  {
                if (_messageHelper == null) {
                    _messageHelper = new MessageHelper(DataSource.Connection);
                }
                _messageHelper.Show(DataSource.LanguageID, 115, MessageBoxButtons.OK, MessageBoxIcon.Stop);

				return false;
			}
			
			return true;
		}

		#endregion

		#region Utility Methods

        /// <summary>
        /// Returns the first item whose trimmed Name equals the trimmed name, e.g. " Id " matches
        /// "Id"; with no match or an empty list it returns a new instance whose Name is null, never
        /// null itself.
        /// </summary>
        public static CrmAttribute AttributeExistsByName(List<CrmAttribute> list, string name) {
            CrmAttribute returnValue = new CrmAttribute();

            foreach (CrmAttribute e in list) {
                if (e.Name.Trim() == name.Trim()) {
                    returnValue = e;
                    break;
                }
            }

            return returnValue;
        }

		#endregion

		#region Save operations

		/// <summary>
		/// Sub-entity counterpart of Save: here the level is sent quoted, e.g. '2', only
		/// organisation and entity names are trimmed, and failure shows message 112.
		/// </summary>
		public bool SaveSubAttribute(CrmEntityDataSource DataSource, CrmSubEntity SubEntity) {
			try {
				DataSource.Connection.Execute = @"EXECUTE [E1_SC_UpdateSaveCrmSubEntityAttributes]
                @CRMORGNAME = '" + DataSource.OrganisationName.Trim().Replace("'", "''") + @"',
                @CRMENTCNM = '" + DataSource.EntityName.Trim().Replace("'", "''") + @"',
                @CRMSBENTCNM = '" + SubEntity.LookupEntityName.Replace("'", "''") + @"',
                @CRMSBENLVL = '" + SubEntity.Level.ToString().Replace("'", "''") + @"',
                @CRMSBENPR = '" + SubEntity.ParentEntity.Replace("'", "''") + @"',
                @CRMENATTENM = '" + _name.Replace("'", "''") + @"',
                @CRMATTTY = '" + _type.Replace("'", "''") + @"',
                @CRMENATTDSNM = '" + _displayName.Replace("'", "''") + "'"; 

				DataSource.Connection.ExecuteNonQuery();
			}
			catch (Exception) {
                if (_messageHelper == null) {
                    _messageHelper = new MessageHelper(DataSource.Connection);
                }

                _messageHelper.Show(DataSource.LanguageID, 112, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            
				return false;
			}
			
			return true;
		}

		#endregion

		#endregion
	}					 
}
