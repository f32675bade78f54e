/*
 * Stores and reads one row per map and company pair in DYNAMICS.dbo.SC8001, holding the CRM
 * organisation name and the entity technical name for a real-time association. The EntityBase flow
 * drives it. EntityExists sets DisplayingExistingRecord, and Load then fills the fields from the
 * first matching row. CheckRequired gates saving and deleting, and SaveRecord replaces the row.
 * Every value put into the SQL text has its single quotes doubled first.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine
{
    public class MsCrmRealTimeDataSourceAssociation : RealTimeDataSourceAssociationBase
    {
        #region Private Variables
        //The name of the CRM organsiation
        string _organisationName;
        #endregion

        #region Getters
        public string OrganisationName
        {
            get { return _organisationName; }
            // Trims on set, so a padded name from a form or from XML is stored without its spaces;
            // a null value makes Trim throw.
            set { _organisationName = value.Trim(); }
        }
        #endregion

        #region "Constructors"
        /// <summary>
        /// The base constructor runs HandleDerivedSetup first, which blanks the organisation. The
        /// keys are set before DisplayExistingRecord because EntityExists and Load build their
        /// WHERE clauses from MapID and CompanyID. If no row matches, the fields stay blank.
        /// </summary>
        public MsCrmRealTimeDataSourceAssociation(string mapid, string companyId, DataHelper connection, int languageID)
            : base(connection, languageID)
        {
            MapID = mapid;
            CompanyID = companyId;
            DisplayExistingRecord();
        }

        /// <summary>
        /// The base parameterless constructor does no setup, so HandleDerivedSetup is called here
        /// to start the organisation name as empty rather than null.
        /// </summary>
        public MsCrmRealTimeDataSourceAssociation()
        {
            HandleDerivedSetup();
        }

        /// <summary>
        /// Sets all four values directly with no database read; unlike the OrganisationName setter,
        /// the organisation is not trimmed here.
        /// </summary>
        public MsCrmRealTimeDataSourceAssociation(string mapid, string companyId, string organisation, string entityName, DataHelper connection, int languageID)
            : base(connection, languageID)
        {
            MapID = mapid;
            CompanyID = companyId;
            _organisationName = organisation;
            EntityTechnicalName = entityName;
        }
        #endregion
        #region Setup
        public override void HandleDerivedSetup()
        {
            _organisationName = string.Empty;
            base.HandleDerivedSetup();
        }
        #endregion
        #region Handle Delete Methods
        public override void HandleDelete()
        {
            // Removes every row for this map and company pair, not just one.
            Connection.Execute = " DELETE\r\n" +
                                    "                                    FROM  DYNAMICS.dbo.SC8001\r\n" +
                                    "                                    WHERE MAPID = '" + MapID.Replace("'", "''") + "' AND INTERID = '" + CompanyID.Replace("'", "''") + "'";
            Connection.ExecuteNonQuery();
        }
        #endregion
        #region Load Methods
        public override void Load()
        {
            DataSet data = new DataSet();
            Connection.Execute = " SELECT\tMAPID,\r\n" +
                                    "\t\t                                    INTERID,\r\n" +
                                    "\t\t                                    CRMENTCNM,\r\n" +
                                    "\t\t                                    CRMORGNAME\r\n" +
                                    "                                    FROM  DYNAMICS.dbo.SC8001\r\n" +
                                    "                                    WHERE MAPID = '" + MapID.Replace("'", "''") + "' AND INTERID = '" + CompanyID.Replace("'", "''") + "'";
            data = Connection.FillDataSet();
            // Only the first row is read; with no rows the current organisation and entity name
            // are left as they were.
            if (data.Tables[0].Rows.Count > 0)
            {
                DataRow mapInformation = data.Tables[0].Rows[0];

                _organisationName = mapInformation["CRMORGNAME"].ToString().Trim();
                EntityTechnicalName = mapInformation["CRMENTCNM"].ToString().Trim();
            }
        }
        #endregion
        #region Entity Exists Methods
        /// <summary>
        /// Check if an entity with the MapID and CompanyID exists
        /// </summary>
        public override void EntityExists()
        {
            DataSet data = new DataSet();

            // Reset first so that a true left from an earlier check does not survive once the row
            // is gone; Create in EntityBase only calls Load when this ends true.
            DisplayingExistingRecord = false;

            Connection.Execute = "SELECT CRMORGNAME FROM DYNAMICS.dbo.SC8001 WHERE INTERID = '" + CompanyID.Replace("'", "''") + "' AND MAPID = '" + MapID.Replace("'", "''") + "'";
            data = Connection.FillDataSet();
            if (data.Tables[0].Rows.Count > 0)
            {
                DisplayingExistingRecord = true;
            }
        }
        #endregion
        #region Check Required Methods
        public override bool CheckRequired()
        {
            // All four values must be non-empty. For example, a blank organisation makes
            // HandleChanges return true without a save prompt, and Delete return false without
            // asking.
            if (EntityTechnicalName == string.Empty || _organisationName == string.Empty || MapID == string.Empty || CompanyID == string.Empty)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        #endregion
        #region Save Fields Methods
        public override void SaveRecord()
        {
            // Saving is delete then insert, so each map and company pair keeps at most one row;
            // the two statements run in one transaction, so a failed insert keeps the earlier row.
            Connection.Execute = " BEGIN TRY\r\n" +
                                    " BEGIN TRANSACTION\r\n" +
                                    " DELETE\r\n" +
                                    "                                    FROM  DYNAMICS.dbo.SC8001\r\n" +
                                    "                                    WHERE MAPID = '" + MapID.Replace("'", "''") + "' AND INTERID = '" + CompanyID.Replace("'", "''") + "'\r\n" +
                                    " INSERT DYNAMICS.dbo.SC8001\r\n" +
                                    "                                    SELECT\t'" + MapID.Replace("'", "''") + "',\r\n" +
                                                "\t\t                                    '" + CompanyID.Replace("'", "''") + "',\r\n" +
                                                "\t\t                                    '" + EntityTechnicalName.Replace("'", "''") + "',\r\n" +
                                                "\t\t                                    '" + _organisationName.Replace("'", "''") + "'\r\n" +
                                    " COMMIT TRANSACTION\r\n" +
                                    " END TRY\r\n" +
                                    " BEGIN CATCH\r\n" +
                                    " IF @@TRANCOUNT > 0 ROLLBACK TRANSACTION\r\n" +
                                    " DECLARE @msg NVARCHAR(4000)\r\n" +
                                    " SET @msg = ERROR_MESSAGE()\r\n" +
                                    " RAISERROR(@msg, 16, 1)\r\n" +
                                    " END CATCH";
            // The CATCH block rolls back any open transaction and re-raises the message at
            // severity 16, so the failure is passed back to the client instead of ending inside
            // the batch. The INSERT names no columns, so the four values follow the table's column
            // order.
            Connection.ExecuteNonQuery();
        }
        #endregion
    }
}
