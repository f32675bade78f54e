/*
 * Keeps one SC8015 row per map and company, holding an extender type and an extender ID, and
 * implements the base association's load, existence check, validation, save and delete against
 * that row. Each statement is built as SQL text with the map, company and extender ID quoted and
 * their single quotes doubled, then run through the DataHelper connection. The parameterless
 * constructor resets the fields to -1 and empty; the first constructor sets the keys and calls
 * DisplayExistingRecord; the second takes every value directly without reading the table.
 */
#region Using Directives
using System;
using System.Data;
#endregion

namespace lanleRa.PelroTec.Engine
{
    public class ExtenderRealTimeDataSourceAssociation : RealTimeDataSourceAssociationBase
    {
        /// <summary>
        /// The value -1 marks that no type is chosen, and CheckRequired rejects it.
        /// </summary>
        int _extenderType;
        string _extenderID;

        #region Public Properties        
        public int ExtenderType
        {
            get { return _extenderType; }
            set { _extenderType = value; }
        }

        public string ExtenderID
        {
            get { return _extenderID; }
            set { _extenderID = value; }
        }
        #endregion

        #region Public Constructors
        public ExtenderRealTimeDataSourceAssociation(string mapid, string companyId, DataHelper connection, int languageID)
            : base(connection, languageID)
        {
            this.MapID = mapid;
            this.CompanyID = companyId;
            DisplayExistingRecord();
        }

        /// <summary>
        /// Sets all four values without touching the table, ready for SaveRecord.
        /// </summary>
        public ExtenderRealTimeDataSourceAssociation(string mapid, string companyId, int extenderType, string extenderID, DataHelper connection, int languageID)
            : base(connection, languageID)
        {
            this.MapID = mapid;
            this.CompanyID = companyId;
            this._extenderType = extenderType;
            this._extenderID = extenderID;
        }

        public ExtenderRealTimeDataSourceAssociation()
        {
            this.HandleDerivedSetup();
        }

        #endregion

        #region IRealTimeDataSourceAssociation Members    

        public override void HandleDerivedSetup()
        {
            this._extenderType = -1;
            this._extenderID = string.Empty;
            base.HandleDerivedSetup();
        }

        public override void HandleDelete()
        {
            // Quotes in the keys are doubled, so a value such as A'B becomes 'A''B' inside the
            // literal.
            this.Connection.Execute = " DELETE\r\n" +
                                    "FROM  SC8015\r\n" +
                                    "WHERE MAPID = '" + this.MapID.Replace("'", "''") + "' AND INTERID = '" + this.CompanyID.Replace("'", "''") + "'";
            this.Connection.ExecuteNonQuery();
        }

        public override void Load()
        {
             DataSet ds = new DataSet();
             this.Connection.Execute = " SELECT\tMAPID,\r\n" +
		                                    "INTERID,\r\n" +
		                                    "Extender_Type,\r\n" +
                                            "Extender_ID\r\n" +
                                    "FROM  SC8015\r\n" +
                                    "WHERE MAPID = '" + this.MapID.Replace("'", "''") + "' AND INTERID = '" + this.CompanyID.Replace("'", "''") + "'";
             ds = this.Connection.FillDataSet();
             // With no matching row the fields keep their previous values; otherwise only the
             // first row is read and the ID is trimmed of padding.
             if (ds.Tables[0].Rows.Count > 0)
             {
                 DataRow dr = ds.Tables[0].Rows[0];
                 this._extenderType = Convert.ToInt32(dr["Extender_Type"]);
                 this._extenderID = dr["Extender_ID"].ToString().Trim();
             }
        }

        public override void EntityExists()
        {
            DataSet ds = new DataSet();
            // Reset first so that a missing row leaves the flag false.
            this.DisplayingExistingRecord = false;
            this.Connection.Execute = "SELECT Extender_Type FROM SC8015 WHERE INTERID = '" + this.CompanyID.Replace("'", "''") + "' AND MAPID = '" + this.MapID.Replace("'", "''") + "'";
            ds = this.Connection.FillDataSet();
            if (ds.Tables[0].Rows.Count > 0)
            {
                this.DisplayingExistingRecord = true;
            }
        }
        public override bool CheckRequired()
        {
            // Fails on the -1 type value or on any empty key or ID.
            if (_extenderType == -1 || _extenderID == string.Empty || MapID == string.Empty || this.CompanyID == string.Empty) return false;
            return true;
        }
        public override void SaveRecord()
        {
            // A delete followed by an insert acts as an upsert, so each key keeps at most one row.
            // Both statements run in one transaction that holds the key range until it commits.
            this.Connection.Execute = "SET XACT_ABORT ON\r\n" +
                                    "BEGIN TRANSACTION\r\n" +
                                    " DELETE\r\n" +
                                    "FROM  SC8015 WITH (HOLDLOCK)\r\n" +
                                    "WHERE MAPID = '" + this.MapID.Replace("'", "''") + "' AND INTERID = '" + this.CompanyID.Replace("'", "''") + "'\r\n" +
                                    " INSERT SC8015\r\n" +
                                    "SELECT\t'" + this.MapID.Replace("'", "''") + "',\r\n" +
		                                    "'" + this.CompanyID.Replace("'", "''") + "',\r\n" +
		                                    "" + this._extenderType.ToString() + ",\r\n" +
                                            "'" + this._extenderID.Replace("'", "''") + "'\r\n" +
                                    "COMMIT TRANSACTION\r\n" +
                                    "SET XACT_ABORT OFF";
            // XACT_ABORT ON makes any runtime error roll back the whole transaction, so a failed
            // insert does not leave the row deleted. The INSERT has no column list, so its values
            // must follow the table's column order: MAPID, INTERID, Extender_Type, Extender_ID.
            this.Connection.ExecuteNonQuery();
        }
        #endregion
    }
}
