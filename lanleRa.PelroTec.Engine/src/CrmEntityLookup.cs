/*
 * Loads, saves and deletes the named CRM entity lookups attached to a map, each holding a list of
 * lookup fields. GetEntityLookupsByMapID rebuilds the map's lookup list from SC40105 rows for that
 * map and loads each lookup's fields through CrmEntityLookupField. Save writes the lookup header
 * through a stored procedure, then deletes and rewrites every field. All SQL runs on the map's
 * shared connection: the command text is set on Execute first, then run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace lanleRa.PelroTec.Engine
{
    public class CrmEntityLookup
    {

        private string _mapID;
        private string _entity;
        private string _entityName;
        private string _name;
        private List<CrmEntityLookupField> _fields = new List<CrmEntityLookupField>();

        /// <summary>
        /// Created only on the first failed save, then reused for later failures.
        /// </summary>
        private MessageHelper _messageHelper;

        #region "Properties"

        public CrmEntityLookup()
        {
            _mapID = string.Empty;
            _entity = string.Empty;
            _entityName = string.Empty;
            _name = string.Empty;
        }

        public string MapID
        {
            get { return _mapID; }
            set { _mapID = value; }
        }

        public string Entity
        {
            get { return _entity; }
            set { _entity = value; }
        }

        public string EntityName
        {
            get { return _entityName; }
            set { _entityName = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public List<CrmEntityLookupField> Fields
        {
            get { return _fields; }
            set { _fields = value; }
        }

        #endregion

        /// <summary>
        /// Clearing first means repeated calls replace the bound items instead of appending
        /// duplicates.
        /// </summary>
        public void FillFieldSource(BindingSource bindingSource)
        {
            bindingSource.Clear();
            foreach (CrmEntityLookupField field in _fields)
            {
                bindingSource.Add(field);
            }
        }


        #region "Methods"

        public static void GetEntityLookupsByMapID(Map map)
        {
            map.CrmLookups = null;
            // Any previously loaded lookups are discarded, so each call reloads rather than
            // appends.
            map.CrmLookups = new List<CrmEntityLookup>();

            DataSet ds = new DataSet();

            // Single quotes are doubled so the value stays one SQL literal, e.g. A'B becomes
            // 'A''B'.
            map.Connection.Execute = "SELECT MAPID,NAME," +
                "CRMENTCNM FROM SC40105 WHERE MAPID = '" + map.MapID.Replace("'", "''") + "'";

            ds = map.Connection.FillDataSet();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                CrmEntityLookup lookup = new CrmEntityLookup();
                lookup.MapID = dr["MAPID"].ToString().Trim();
                lookup.Name = dr["Name"].ToString().Trim();
                lookup.Entity = dr["CRMENTCNM"].ToString().Trim();
                // Fields are loaded before the lookup is added, so every listed lookup already
                // carries its fields.
                CrmEntityLookupField.GetEntityLookupFieldByMapID(map, lookup);
                map.CrmLookups.Add(lookup);
            }
        }

        public bool Save(Map map)
        {
            try
            {
                map.Connection.Execute = "EXECUTE [E1_SC_UpdateSaveMapCrmEntityLookup]   @MAPID    = '" + map.MapID.Replace("'", "''") + "'" +
                    "  ,@NAME  = '" + _name.Replace("'", "''") + "'" +
                    "  ,@CRMENTCNM  = '" + _entity.Replace("'", "''") + "'";

                map.Connection.ExecuteNonQuery();
                // Stored fields are removed before the in-memory ones are re-saved, so fields
                // dropped from the list do not linger.
                CrmEntityLookupField.DeleteAll(map, this);
                foreach (CrmEntityLookupField field in _fields)
                {
                    field.Save(map, this);
                }
            }
            catch (Exception)
            {
                // Any exception from the header or a field save shows message 123 and returns
                // false; steps already run are not undone here.
                if (_messageHelper == null)
                {
                    _messageHelper = new MessageHelper(map.Connection);
                }
                _messageHelper.Show(map.LanguageID, 123, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        public bool Delete(Map map)
        {
            // Both deletes go to the server as one batch in a single call, and the method reports
            // true whenever no exception escapes.
            map.Connection.Execute = " DELETE FROM SC40105 WHERE MAPID = '" + map.MapID.Replace("'", "''") + "' AND NAME = '" + _name.Replace("'", "''") + "' " +
                "DELETE FROM SC40106 WHERE MAPID = '" + map.MapID.Replace("'", "''") + "' AND NAME = '" + _name.Replace("'", "''") + "'";
            map.Connection.ExecuteNonQuery();
            return true;
        }

        #endregion

    }

}
