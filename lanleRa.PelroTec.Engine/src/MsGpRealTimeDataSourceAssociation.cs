/*
 * Keeps, for one map and company, the product id, series number and table technical name of a
 * real-time association, held in a single SC8002 row keyed by MAPID and INTERID.
 * HandleDerivedSetup marks product and series as unset with -1, and CheckRequired rejects those
 * markers and empty strings. EntityExists and Load read the row, HandleDelete removes it, and
 * SaveRecord replaces it. The first constructor sets the key and hands off to
 * DisplayExistingRecord, while the second fills every field in memory for a later save.
 */
using System;
using System.Data;

namespace lanleRa.PelroTec.Engine
{
    public class MsGpRealTimeDataSourceAssociation : RealTimeDataSourceAssociationBase
    {
        int _productId;
        int _series;

        public int ProductID
        {
            get { return _productId; }
            set { _productId = value; }
        }

        public int Series
        {
            get { return _series; }
            set { _series = value; }
        }

        public MsGpRealTimeDataSourceAssociation(string mapid, string companyId, DataHelper connection, int languageID)
            : base(connection, languageID)
        {
            MapID = mapid;
            CompanyID = companyId;
            DisplayExistingRecord();
        }

        public MsGpRealTimeDataSourceAssociation(string mapid, string companyId, int productId, int series, string tableTechnicalName, DataHelper connection, int languageID)
            : base(connection, languageID)
        {
            MapID = mapid;
            CompanyID = companyId;
            _productId = productId;
            _series = series;
            EntityTechnicalName = tableTechnicalName;
        }

        /// <summary>
        /// Calls HandleDerivedSetup so product and series start at -1 instead of 0.
        /// </summary>
        public MsGpRealTimeDataSourceAssociation()
        {
            HandleDerivedSetup();
        }

        public override void HandleDerivedSetup()
        {
            // -1 is the unset marker that CheckRequired rejects, so an association with product or
            // series -1 cannot pass it.
            _productId = -1;
            _series = -1;
            base.HandleDerivedSetup();
        }

        public override void HandleDelete()
        {
            Connection.Execute = @" DELETE
                                    FROM  DYNAMICS.dbo.SC8002
                                    WHERE MAPID = '" + MapID.Replace("'", "''") + @"' AND INTERID = '" + CompanyID.Replace("'", "''") + "'";
            Connection.ExecuteNonQuery();
        }

        public override void Load()
        {
            DataSet dataSet = new DataSet();
            Connection.Execute = @" SELECT	MAPID,
		                                    INTERID,
		                                    PRODID,
                                            Series_Number,
                                            TABLTECH
                                    FROM  DYNAMICS.dbo.SC8002
                                    WHERE MAPID = '" + MapID.Replace("'", "''") + @"' AND INTERID = '" + CompanyID.Replace("'", "''") + "'";

            dataSet = Connection.FillDataSet();

            // Reads only the first row. With no match, product, series and table name keep their
            // current values.
            if (dataSet.Tables[0].Rows.Count > 0)
            {
                DataRow dataRow = dataSet.Tables[0].Rows[0];
                _productId = Convert.ToInt32(dataRow["PRODID"]);
                _series = Convert.ToInt32(dataRow["Series_Number"]);
                EntityTechnicalName = dataRow["TABLTECH"].ToString().Trim();
            }
        }

        public override void EntityExists()
        {
            DataSet dataSet = new DataSet();
            DisplayingExistingRecord = false;
            // Only tests whether a row exists; the selected PRODID is not read.
            Connection.Execute = "SELECT PRODID FROM DYNAMICS.dbo.SC8002 WHERE INTERID = '" + CompanyID.Replace("'", "''") + "' AND MAPID = '" + MapID.Replace("'", "''") + "'";
            dataSet = Connection.FillDataSet();
            if (dataSet.Tables[0].Rows.Count > 0)
            {
                DisplayingExistingRecord = true;
            }
        }

        public override bool CheckRequired()
        {
            // All five values are required; a product or series still at -1 counts as missing, the
            // same as an empty string.
            if (EntityTechnicalName == string.Empty || _productId == -1 || _series == -1 || MapID == string.Empty || CompanyID == string.Empty)
            {
                return false;
            }

            return true;
        }

        public override void SaveRecord()
        {
            // Save is delete then insert, so at most one row exists per map and company. Both run
            // in one transaction, so a failed insert keeps the earlier row.
            Connection.Execute = @"SET XACT_ABORT ON
                                    BEGIN TRANSACTION
                                    DELETE
                                    FROM  DYNAMICS.dbo.SC8002 WITH (HOLDLOCK)
                                    WHERE MAPID = '" + MapID.Replace("'", "''") + @"' AND INTERID = '" + CompanyID.Replace("'", "''") + @"'
                                    INSERT DYNAMICS.dbo.SC8002
                                    SELECT	'" + MapID.Replace("'", "''") + @"',
		                                    '" + CompanyID.Replace("'", "''") + @"',
		                                    " + _productId.ToString() + @",
                                            " + _series.ToString() + @",
		                                    '" + EntityTechnicalName.Replace("'", "''") + @"'
                                    COMMIT TRANSACTION
                                    SET XACT_ABORT OFF";
            Connection.ExecuteNonQuery();
        }
    }
}
