using System;
using System.Collections.Generic;
using System.Data;

namespace lanleRa.PelroTec.Engine
{
    /// <summary>
    /// Represents a key field for map processing and monitoring.
    /// </summary>
    /// 

    [Serializable()]
    public class KeyField
    {
        //Member fields
        private string _map;
        private string _columnName;
        [NonSerialized()]
        private MessageHelper _messageHelper;

        #region Properties
        /// <summary>
        /// Actual map id this key field applies to.
        /// </summary>
        public string Map
        {
            get { return _map; }
            set { _map = value; }
        }

        /// <summary>
        /// Actual name / column of key field
        /// </summary>
        public string ColumnName
        {
            get { return _columnName; }
            set { _columnName = value.Trim(); }
        }
        #endregion

        #region Constructors
        public KeyField() { }
        #endregion

        /// <summary>
        /// Gets all the key fields for the specified map
        /// </summary>
        public static void GetKeyFieldsByMapID(Map map)
        {
            map.KeyFields = null;
            map.KeyFields = new List<KeyField>();

            DataSet dtsKeyFields = new DataSet();
            map.Connection.Execute = "SELECT COLUMNAM FROM SC40900 WHERE MAPID = '" + 
                map.MapID.Replace("'", "''") + "'";
            dtsKeyFields = map.Connection.FillDataSet();

            foreach (DataRow drRow in dtsKeyFields.Tables[0].Rows)
            {
                KeyField keyField = new KeyField();
                keyField.Map = map.MapID; 
                keyField.ColumnName = drRow["COLUMNAM"].ToString();
                map.KeyFields.Add(keyField);
            }
        }

        /// <summary>
        /// Save the current key field to database for the specified map
        /// </summary>
        /// <param name="map"></param>
        public bool Save(Map map)
        {
            try
            {
                map.Connection.Execute =
                    "EXECUTE [E1_SC_UpdateSaveMapKeyField]   " +
                    "@MAPID    = '" + map.MapID.Replace("'", "''") + "'" +
                    "  ,@COLUMNAM  = '" + _columnName.Replace("'", "''") + "'";
                map.Connection.ExecuteNonQuery();
            }
            catch (Exception)
            {
                if (_messageHelper == null)
                {
                    _messageHelper = new MessageHelper(map.Connection);
                }
                _messageHelper.Show(map.LanguageID, 68, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Deletes all key fields for specified map
        /// </summary>
        /// <param name="map"></param>
        public static bool DeleteMapKeys(Map map)
        {
            map.Connection.Execute = "EXECUTE [E1_SC_DeleteMapKeyFields]   " +
                    "@MAPID    = '" + map.MapID.Replace("'", "''") + "'";
            map.Connection.ExecuteNonQuery();
            return true;
        }
    }
}
