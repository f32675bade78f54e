/*
 * Holds one translation attached to a map line, identified by map ID, node number and name, along
 * with the translation table name and source column it uses.
 * GetLineTranslationsByNodeNumberAndMapID rebuilds a map line's Translations list through a stored
 * procedure. Save and Delete write or remove a single translation through other stored procedures,
 * and report failures through the message helper the map constructor creates.
 */
using System;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Data;
using System.Windows.Forms;
namespace lanleRa.PelroTec.Engine
{
    [Serializable]
    public class MapLineTranslation : IMapLineField
    {
        #region Declarations

        /// <summary>
        /// The MapID setter keeps this trimmed and upper-case, so " ab1 " is stored as "AB1".
        /// </summary>
        private string _mapID;
        private long _nodeNumber;
        private string _name;
        private string _translationTableName;
        private string _sourceColumn;
        private Boolean _changed;
        private MessageHelper _messageHelper;

        #endregion

        #region Properties

        public string MapID
        {
            get { return _mapID; }
            set { _mapID = value.Trim().ToUpper(); }
        }

        public long NodeNumber
        {
            get { return _nodeNumber; }
            set { _nodeNumber = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value.Trim(); }
        }

        public string TranslationTableName
        {
            get { return _translationTableName; }
            set { _translationTableName = value; }
        }

        public string SourceColumn
        {
            get { return _sourceColumn; }
            set { _sourceColumn = value.Trim(); }
        }

        public Boolean Changed
        {
            get { return _changed; }
            set { _changed = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Only this constructor creates the message helper, which Save and Delete use in their
        /// catch blocks, so those methods need instances built this way.
        /// </summary>
        public MapLineTranslation(Map map)
        {
            _mapID = string.Empty;
            _nodeNumber = 0;
            _name = string.Empty;
            _translationTableName = string.Empty;
            _sourceColumn = string.Empty;
            _changed = false;

            _messageHelper = new MessageHelper(map.Connection);
        }

        /// <summary>
        /// Leaves every field at its default: strings are null and there is no message helper.
        /// </summary>
        public MapLineTranslation()
	    {
	    }

        #endregion

        #region Clone/Copy function

        /// <summary>
        /// Returns a separate copy with the same map ID, node number and values; changes made
        /// through the result leave the original unchanged.
        /// </summary>
        public MapLineTranslation Clone()
        {
            // The copy shares the same MessageHelper instance with the original.
            return (MapLineTranslation)this.MemberwiseClone();
        }

        #endregion

        #region Database communication methods

        /// <summary>
        /// Replaces the line's list with one record per row that E1_SC_GetMapLineTranslations
        /// returns for the line's map ID and node number. Each record gets the line's parent map,
        /// from which its message helper is made.
        /// </summary>
        public static void GetLineTranslationsByNodeNumberAndMapID(MapLine mapLine)
        {
            //Do this so GC cleans up
            mapLine.Translations = null;
            mapLine.Translations = new List<MapLineTranslation>();

            DataSet tempDataSet = new DataSet();

            mapLine.Parent.Connection.Execute = "exec  E1_SC_GetMapLineTranslations '" +
                mapLine.MapID.Replace("'", "''") + "'," + mapLine.NodeNumber.ToString().Replace("'", "''");
            tempDataSet = mapLine.Parent.Connection.FillDataSet();

            foreach (DataRow dataRow in tempDataSet.Tables[0].Rows)
            {
                MapLineTranslation newRecord = new MapLineTranslation(mapLine.Parent);
                newRecord.MapID = mapLine.MapID;
                newRecord.NodeNumber = mapLine.NodeNumber;
                newRecord.Name = dataRow["Name"].ToString().Trim();
                newRecord.TranslationTableName = dataRow["TableName"].ToString().Trim();
                newRecord.SourceColumn = dataRow["SourceColumn"].ToString().Trim();

                // Add the current PelroTec database record to the end of the PelroTec list
                mapLine.Translations.Add(newRecord);
            }
        }

        #endregion

        #region Database update methods

        public Boolean Save(MapLine mapLine)
        {
            try
            {
                mapLine.Parent.Connection.Execute =
                      "EXECUTE [E1_SC_UpdateSaveMapLineTranslation] " +
                      "  @MAPID       = '" + mapLine.Parent.MapID.Replace("'", "''") + "'" +
                      ",@Node_Number =" + this._nodeNumber.ToString().Replace("'", "''") +
                      "  ,@COLUMNAM	='" + this._name.Replace("'", "''") +
                      "'  ,@NAME	='" + this._translationTableName.Replace("'", "''") +
                      "'  ,@SRCCLMNAM	='" + this._sourceColumn.Replace("'", "''") + "'";
                mapLine.Parent.Connection.ExecuteNonQuery();
            }
            catch (Exception)
            {
                _messageHelper.Show(mapLine.Parent.LanguageID, 158, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Passes map ID, node number and name positionally to E1_SC_DeleteMapLineTranslation,
        /// taking the first two from mapLine rather than from this object. Failures show message
        /// 159 and return false.
        /// </summary>
        public bool Delete(MapLine mapLine)
        {
            try
            {
                mapLine.Parent.Connection.Execute =
                   "EXEC E1_SC_DeleteMapLineTranslation " +
                   "'" + mapLine.MapID.Replace("'", "''") + "'" +
                   "," + mapLine.NodeNumber.ToString().Replace("'", "''") +
                   ",'" + this._name.Replace("'", "''") + "'";
                mapLine.Parent.Connection.ExecuteNonQuery();
            }
            catch (Exception)
            {
                _messageHelper.Show(mapLine.Parent.LanguageID, 159, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
        #endregion
    }
}
