/*
 * Stores and loads the column-to-attribute pairs of a named lookup on a map. The pairs are kept in
 * SC40106 rows keyed by map ID, lookup name and CRM entity attribute. GetEntityLookupFieldByMapID
 * rebuilds a lookup's Fields list from those rows. Save writes one pair through a stored
 * procedure, Delete removes one pair by its attribute, and DeleteAll removes every pair of the
 * lookup. Every statement doubles the single quotes in the values it embeds.
 */
using System;
using System.Data;

using System.Collections.Generic;
using System.Windows.Forms;


namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// This object represents a CRM field on a CRM intersection.
    /// </summary>
    public class CrmEntityLookupField
    {
        #region DataMembers
        private string _entityAttribute;
        private string _columnName;
        private string _operator;
        /// <summary>
        /// Created on the first failed Save and reused by later failures.
        /// </summary>
        MessageHelper _messageHelper;
        #endregion

        #region Constructors

        public CrmEntityLookupField()
        {
            _entityAttribute = string.Empty;
            _columnName = string.Empty;
            // Operator defaults to "=". Neither the loader nor Save reads or writes it, so it is
            // not persisted by this class.
            _operator = "=";
        }

        #endregion

        public string ColumnName
        {
            get { return _columnName; }
            set { _columnName = value; }
        }

        public string Operator
        {
            get { return _operator; }
            set { _operator = value; }
        }

        public string EntityAttribute
        {
            get { return _entityAttribute; }
            set { _entityAttribute = value; }
        }

        /// <summary>
        /// This method is used to load Fields for a lookup. 
        /// </summary>
        /// <param name="lookup">this must have the Name property populated</param>
        public static void GetEntityLookupFieldByMapID(Map map, CrmEntityLookup lookup)
        {
            // Any earlier list is dropped and replaced by a new one. A lookup with no matching
            // rows therefore ends with an empty list, not null.
            lookup.Fields = null; //Make sure its null
            lookup.Fields = new List<CrmEntityLookupField>();

            DataSet _DataSet = new DataSet();

            // Rows must match both the map ID and the lookup name. Embedded single quotes are
            // doubled, so a'b is sent as a''b.
            map.Connection.Execute = "SELECT MAPID,NAME,CRMENATTENM,COLUMNAM FROM SC40106 WHERE MAPID = '" + map.MapID.Replace("'", "''") +
                                    "' and NAME = '" + lookup.Name.Replace("'", "''") + "'";

            _DataSet = map.Connection.FillDataSet();

            foreach (DataRow dr in _DataSet.Tables[0].Rows)
            {
                CrmEntityLookupField field = new CrmEntityLookupField();

                // Values are trimmed on load, matching the trimming Save does before it writes.
                field.ColumnName = dr["COLUMNAM"].ToString().Trim();
                field.EntityAttribute = dr["CRMENATTENM"].ToString().Trim();

                lookup.Fields.Add(field);
            }
        }

        public bool Save(Map map, CrmEntityLookup lookup)
        {
			try
			{
				// Lookup name, attribute and column are trimmed and have their quotes doubled
				// before being passed to the procedure.
				map.Connection.Execute = "EXECUTE [E1_SC_UpdateSaveMapCrmEntityLookupField]" +
									"   @MAPID    = '" + map.MapID.Replace("'", "''") + "'" +
									"  ,@NAME  = '" + lookup.Name.Trim().Replace("'", "''") + "'" +
									"  ,@CRMENATTENM  = '" + _entityAttribute.Trim().Replace("'", "''") + "'" +
									"  ,@COLUMNAM  = '" + _columnName.Trim().Replace("'", "''") + "'";

				map.Connection.ExecuteNonQuery();
			}
			catch (Exception)
			{
				// A failure is not rethrown. Message 124 is shown in the map's language and the
				// method returns false.
				if (_messageHelper == null)
				{
					_messageHelper = new MessageHelper(map.Connection);
				}
				_messageHelper.Show(map.LanguageID, 124, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;

			}
                return true;
        }

        /// <summary>
        /// There is no error handling here, so a failing statement throws. A return of true only
        /// means the statement ran.
        /// </summary>
        public bool Delete(Map map, CrmEntityLookup lookup)
        {
            //Delete from the database
            map.Connection.Execute = " DELETE FROM SC40106 WHERE " +
                                     " MAPID = '" + map.MapID.Replace("'", "''") + "' and " +
                                     " NAME = '" + lookup.Name.Trim().Replace("'", "''") + "' and " +
                                     " CRMENATTENM = '" + _entityAttribute.Replace("'", "''") + "'";


            map.Connection.ExecuteNonQuery();
            return true;
        }

        /// <summary>
        /// Removes every field row of the lookup for this map, whatever its attribute.
        /// </summary>
        public static bool DeleteAll(Map map, CrmEntityLookup lookup)
        {
            //Delete from the database
            map.Connection.Execute = " DELETE FROM SC40106 WHERE " +
                                     " MAPID = '" + map.MapID.Replace("'", "''") + "' and " +
                                     " NAME = '" + lookup.Name.Trim().Replace("'", "''") + "'";


            map.Connection.ExecuteNonQuery();
            return true;
        }
    }
}
