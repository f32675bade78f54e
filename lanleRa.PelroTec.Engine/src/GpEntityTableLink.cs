/*
 * Holds one join condition of a linked table, pairing a field on one side with a field on the
 * other. It is stored in DYNAMICS.dbo.SC30102 under the linked table's product, series, technical
 * name and table id. GetLinks rebuilds a linked table's Links list from that table, Save writes
 * one condition through a stored procedure, and Delete removes the row matching this object's key
 * and field names. Save and Delete catch every exception, show a message box and return false.
 */
using System;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Data;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine
{
    public class GpEntityTableLink
    {
        #region Declarations

        private int _productId;
        private int _series;
        private string _tableTechnicalName;
        private string _fromField;
        private string _fromFieldTechName;
        private string _toField;
        private string _toFieldTechName;
        private string _operator;
        private int _id;
        private MessageHelper _messageHelper;

        #endregion

        #region Properties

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

        public string TableTechnicalName
        {
            get { return _tableTechnicalName; }
            set { _tableTechnicalName = value; }
        }

        public string FromField
        {
            get { return _fromField; }
            set { _fromField = value; }
        }

        public string FromFieldTechName
        {
            get { return _fromFieldTechName; }
            set { _fromFieldTechName = value; }
        }

        public string ToField
        {
            get { return _toField; }
            set { _toField = value; }
        }
        public string ToFieldTechName
        {
            get { return _toFieldTechName; }
            set { _toFieldTechName = value; }
        }
        public string Operator
        {
            get { return _operator; }
            set { _operator = value; }
        }

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        #endregion

        /// <summary>
        /// Product and series start at -1 and all names are empty, while Id stays at 0.
        /// </summary>
        public GpEntityTableLink()
        {
            _productId = -1;
            _series = -1;
            _tableTechnicalName = string.Empty;
            _toField = string.Empty;
            _fromField = string.Empty;
            _fromFieldTechName = string.Empty;
            _toFieldTechName = string.Empty;
            _operator = "=";
        }

        /// <summary>
        /// Takes the key from DataSource and linkedTable.Id rather than from this link's own
        /// ProductID, Series, TableTechnicalName and Id. Parameters are passed by name, so giving
        /// TECHNAMTO before TECHNAMFROM has no effect. Any exception shows message 139 and returns
        /// false.
        /// </summary>
        public bool Save(GpEntityDataSource DataSource, GpEntityDatasourceLinkedTable linkedTable)
        {
            try
            {
                DataSource.Connection.Execute =
                      " EXECUTE [E1_SC_UpdateSaveGPEntityDatasourceLinkedTableJoinFields] " +
                      "              @PRODID = " + DataSource.ProductID.ToString().Replace("'", "''") +
                      "              ,@SERIES = " + DataSource.Series.ToString().Replace("'", "''") +
                      "              ,@TABLTECH = '" + DataSource.EntityTechnicalName.Trim().Replace("'", "''") +
                      "'              ,@TBLID = " + linkedTable.Id.ToString().Replace("'", "''") +
                      "              ,@FIELDNAMFROM = '" + this._fromField.Trim().Replace("'", "''") +
                      "'              ,@FIELDNAMTO = '" + this._toField.Trim().Replace("'", "''") +
                      "'              ,@TECHNAMTO = '" + this._toFieldTechName.Trim().Replace("'", "''") +
                      "'              ,@TECHNAMFROM = '" + this._fromFieldTechName.Trim().Replace("'", "''") + "'";
                DataSource.Connection.ExecuteNonQuery();
            }
            catch (Exception)
            {
                if (this._messageHelper == null)
                {
                    this._messageHelper = new MessageHelper(DataSource.Connection);
                }
                this._messageHelper.Show(DataSource.LanguageID, 139, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Replaces linkedTable.Links with the rows matching the linked table's product, series,
        /// technical name and Id, so those must be set before the call, as GetLinkedTableList does.
        /// Afterwards con's Execute text is left set to this SELECT.
        /// </summary>
        public static void GetLinks(GpEntityDatasourceLinkedTable linkedTable, DataHelper con)
        {
            //Do this so GC cleans up
            linkedTable.Links = null;
            linkedTable.Links = new List<GpEntityTableLink>();

            DataSet tempDataSet = new DataSet();
            con.Execute =
                "SELECT     PRODID,           SERIES,           TABLTECH,           TBLID,           FIELDNAMFROM,           FIELDNAMTO,           TECHNAMFROM,           TECHNAMTO FROM DYNAMICS.dbo.SC30102 WHERE " +
                "        PRODID = " + linkedTable.ProductID.ToString().Replace("'", "''") +
                " AND          SERIES = " + linkedTable.Series.ToString().Replace("'", "''") +
                " AND          TABLTECH = '" + linkedTable.TableTechnicalName.Replace("'", "''") +
                "' AND          TBLID = " + linkedTable.Id.ToString().Replace("'", "''");
            tempDataSet = con.FillDataSet();

            foreach (DataRow dataRow in tempDataSet.Tables[0].Rows)
            {
                GpEntityTableLink newRecord = new GpEntityTableLink();
                // Here the key values come from the row itself, which gives Delete the stored key
                // to match.
                newRecord.ProductID = Convert.ToInt32(dataRow["PRODID"]);
                newRecord.Series = Convert.ToInt32(dataRow["SERIES"]);
                newRecord.TableTechnicalName = dataRow["TABLTECH"].ToString().Trim(); 
                newRecord.Id = Convert.ToInt32(dataRow["TBLID"]);
                newRecord.FromField = dataRow["FIELDNAMFROM"].ToString().Trim();
                newRecord.ToField = dataRow["FIELDNAMTO"].ToString().Trim();
                newRecord.ToFieldTechName = dataRow["TECHNAMTO"].ToString().Trim(); 
                
                newRecord.FromFieldTechName = dataRow["TECHNAMFROM"].ToString().Trim(); ;

                linkedTable.Links.Add(newRecord);
            }
        }
        /// <summary>
        /// Deletes by product, series, trimmed technical name, table id and both trimmed field
        /// names, so rows of the same table pairing the same two fields are removed together. A
        /// link built in code keeps product and series at -1 unless they are set, and then matches
        /// no stored row. Failures show message 140 and return false.
        /// </summary>
        public bool Delete(GpEntityDataSource DataSource)
        {
            try
            {
                DataSource.Connection.Execute =
                    " DELETE FROM DYNAMICS.dbo.SC30102 WHERE       PRODID = " + 
                    this._productId.ToString().Replace("'", "''") +
                    "             AND SERIES = " + this._series.ToString().Replace("'", "''") +
                    "             AND TABLTECH = '" + this._tableTechnicalName.Trim().Replace("'", "''") +
                    "'             AND TBLID = " + this._id.ToString().Replace("'", "''") +
                    "             AND FIELDNAMFROM = '" + this._fromField.Trim().Replace("'", "''") +
                    "'             AND FIELDNAMTO = '" + this._toField.Trim().Replace("'", "''") +
                    "'";
                DataSource.Connection.ExecuteNonQuery();
            }
            catch (Exception)
            {
                if (this._messageHelper == null)
                {
                    this._messageHelper = new MessageHelper(DataSource.Connection);
                }
                this._messageHelper.Show(DataSource.LanguageID, 140, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

    }
}
