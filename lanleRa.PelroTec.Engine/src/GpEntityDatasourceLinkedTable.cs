/*
 * Models a secondary table joined to a GP entity's data source. It is stored in
 * DYNAMICS.dbo.SC30101, identified by product, series, entity technical name and table id, with
 * PRTBLID pointing to its parent table. GetLinkedTables loads one level at a time: the top level
 * uses parent id 1, and the overload for an existing table loads rows whose parent id is that
 * table's Id. Each loaded table also gets its fields and join links over the same connection. The
 * Fill methods copy fields and links into Windows Forms binding sources, and Save and Delete
 * report failures through a message box.
 */
using System;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Data;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine
{
    public class GpEntityDatasourceLinkedTable
    {
        /// <summary>
        /// Stored as its integer value, Inner as 0 and LeftOuter as 1. Save writes it with
        /// Convert.ToInt32 and loading casts the JOINTYPE column back, so reordering the members
        /// changes the meaning of stored rows.
        /// </summary>
        public enum JoinTypes
        {
            Inner,
            LeftOuter
        }

        #region Declarations

        private int             _productId;
        private int             _series;
        private string          _tableTechnicalName;
        /// <summary>
        /// Id of the parent table. The default of 1 matches the parent id
        /// GetLinkedTables(DataSource) uses for the top level.
        /// </summary>
        private int             _parentID;
        private int             _id;
        JoinTypes               _joinType;
        private int             _subProductId;
        private int             _subSeries;
        private string          _subTableTechnicalName;
        private string          _subTableDisplayName;
        private string          _subTablePhysical;
        private MessageHelper   _messageHelper;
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

        public int SubProductID
        {
            get { return _subProductId; }
            set { _subProductId = value; }
        }

        public int SubSeries
        {
            get { return _subSeries; }
            set { _subSeries = value; }
        }

        public string SubTableTechnicalName
        {
            get { return _subTableTechnicalName; }
            set { _subTableTechnicalName = value; }
        }

        public string SubTableDisplayName
        {
            get { return _subTableDisplayName; }
            set { _subTableDisplayName = value; }
        }

        public string SubTablePhysical
        {
            get { return _subTablePhysical; }
            set { _subTablePhysical = value; }
        }

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public int ParentID
        {
            get { return _parentID; }
            set { _parentID = value; }
        }

        public JoinTypes JoinType
        {
            get { return _joinType; }
            set { _joinType = value; }
        }

        private List<GpLinkedTableField> _fields = new List<GpLinkedTableField>();

        public List<GpLinkedTableField> Fields
        {
            get { return _fields; }
            set { _fields = value; }
        }

        private List<GpEntityTableLink> _links = new List<GpEntityTableLink>();

        public List<GpEntityTableLink> Links
        {
            get { return _links; }
            set { _links = value; }
        }

        private List<GpEntityDatasourceLinkedTable> _linkedTables = new List<GpEntityDatasourceLinkedTable>();

        public List<GpEntityDatasourceLinkedTable> LinkedTables
        {
            get { return _linkedTables; }
            set { _linkedTables = value; }
        }

        /// <summary>
        /// Compares each stored FieldName exactly against the trimmed argument, so stored names
        /// must already be trimmed to match. Returns the first match, or null when none exists.
        /// </summary>
        public GpLinkedTableField this[string fieldName]
        {
            get
            {
                foreach (GpLinkedTableField field in _fields)
                {
                    if (field.FieldName == fieldName.Trim())
                    {
                        return field;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// True for tables loaded from the database, false for a newly constructed one.
        /// </summary>
        private bool _displayExisting;

        public bool DisplayExisting
        {
            get { return _displayExisting; }
            set { _displayExisting = value; }
        }
        #endregion


        #region Constructors

        /// <summary>
        /// Numeric ids start at -1 and text at empty, except both table ids, which start at 1, and
        /// the join, which starts as Inner.
        /// </summary>
        public GpEntityDatasourceLinkedTable()
        {
            _productId = -1;
            _series = -1;
            _tableTechnicalName = string.Empty;
            _parentID = 1;
            _id = 1;
            _subProductId = -1;
            _subSeries = -1;
            _subTableTechnicalName = string.Empty;
            _subTableDisplayName = string.Empty;
            _subTablePhysical = string.Empty;
            _joinType = JoinTypes.Inner;
            _displayExisting = false;
        }
        #endregion

        /// <summary>
        /// Clears the binding source before adding the links in list order, so it ends up holding
        /// exactly the current links.
        /// </summary>
        public void FillLinkSource(BindingSource bindingSource)
        {
            bindingSource.Clear();
            foreach (GpEntityTableLink link in _links)
            {
                bindingSource.Add(link);
            }
        }

        /// <summary>
        /// For each row of table whose FieldName is not yet in the collection, adds a field
        /// carrying this table's id, product, series and technical name. Existing fields are left
        /// as they are and none are removed, and the table needs FieldName and FieldDescription
        /// columns. For example, rows A and B against a collection holding A add only B.
        /// </summary>
        public void SyncFieldsForUI(DataTable table)
        {
            //Check the received fields table has all fields in the _fields collection
            foreach (DataRow rw in table.Rows)
            { 
                GpLinkedTableField fld = this[rw["FieldName"].ToString()];
                if (fld == null)
                {
                    GpLinkedTableField newfld = new GpLinkedTableField() ;
                    newfld.Id = _id ;
                    newfld.ProductID = _productId ;
                    newfld.Series = _series ;
                    newfld.TableTechnicalName = _tableTechnicalName;
                    newfld.FieldDescription = rw["FieldDescription"].ToString(); 
                    newfld.FieldName = rw["FieldName"].ToString(); 
                    _fields.Add(newfld);
                }
            }
        }
        /// <summary>
        /// Like FillLinkSource, this replaces the binding source's contents with the current
        /// fields.
        /// </summary>
        public void FillFieldSource(BindingSource bindingSource)
        {
            bindingSource.Clear();
            foreach (GpLinkedTableField field in _fields)
            {
                bindingSource.Add(field);
            }

        }
        /// <summary>
        /// Calls E1_SC_UpdateSaveGPEntityDatasourceLinkedTable with product, series and entity
        /// technical name taken from the data source, not from this object's own ProductID, Series
        /// and TableTechnicalName. The sub-table settings, join type, id and parent id come from
        /// this table. Shows message 136 and returns false when anything throws.
        /// </summary>
        public bool Save(GpEntityDataSource Datasource)
        {
            try
            {
                Datasource.Connection.Execute =
                      "EXECUTE [E1_SC_UpdateSaveGPEntityDatasourceLinkedTable] " +
                      "              @PRODID = " + Datasource.ProductID.ToString().Replace("'", "''") +
                      "              ,@SERIES = " + Datasource.Series.ToString().Replace("'", "''") +
                      "              ,@TABLTECH = '" + Datasource.EntityTechnicalName.Trim().Replace("'", "''") +
                      "'              ,@SECPRODID = " + this._subProductId.ToString().Replace("'", "''") +
                      "              ,@SECSERIES = " + this._subSeries.ToString().Replace("'", "''") +
                      "              ,@SECTABLTECH = '" + this._subTableTechnicalName.Trim().Replace("'", "''") +
                      "'              ,@SECTBLPHYSNM = '" + this._subTablePhysical.Trim().Replace("'", "''") +
                      "'              ,@JOINTYPE = " + Convert.ToInt32(this._joinType).ToString().Replace("'", "''") +
                      "              ,@TBLID = " + this._id.ToString().Replace("'", "''") +
                      "              ,@PRTBLID = " + this._parentID.ToString().Replace("'", "''") +
                      "              ,@SUBTABLDESC = '" + this._subTableDisplayName.Trim().Replace("'", "''") + "'" ;
                Datasource.Connection.ExecuteNonQuery();
            }
            catch (Exception)
            {
                if (this._messageHelper == null)
                {
                    this._messageHelper = new MessageHelper(Datasource.Connection);
                }
                this._messageHelper.Show(Datasource.LanguageID, 136, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Replaces the data source's list with the top-level linked tables, those stored with
        /// parent id 1.
        /// </summary>
        public static void GetLinkedTables(GpEntityDataSource DataSource)
        {
            //Do this so GC cleans up
            DataSource.LinkedTables = null;
            DataSource.LinkedTables = new List<GpEntityDatasourceLinkedTable>();
            GetLinkedTableList(
                DataSource.Connection, 
                DataSource.LinkedTables,
                DataSource.ProductID,
                DataSource.Series,
                DataSource.EntityTechnicalName,
                1);
        }

        /// <summary>
        /// Replaces linkedTable's child list with the tables stored under its Id; call it again on
        /// each child to go deeper.
        /// </summary>
        public static void GetLinkedTables(GpEntityDataSource DataSource, GpEntityDatasourceLinkedTable linkedTable)
        {
            //Do this so GC cleans up
            linkedTable.LinkedTables = null;
            linkedTable.LinkedTables = new List<GpEntityDatasourceLinkedTable>();
            GetLinkedTableList(
                DataSource.Connection,
                linkedTable.LinkedTables,
                DataSource.ProductID,
                DataSource.Series,
                DataSource.EntityTechnicalName,
                linkedTable.Id);
        }
        /// <summary>
        /// The dataset is filled before the loop starts, so reusing con inside the loop for the
        /// field and link queries does not disturb the rows being read. Each record takes the
        /// passed productID, series, trimmed technical name and parentID rather than the row's
        /// values, and the list is appended to.
        /// </summary>
        private static void GetLinkedTableList(DataHelper con, List<GpEntityDatasourceLinkedTable> linkedTableList, int productID, int series, string tableTechName, int parentID )
        {
            DataSet tempDataSet = new DataSet();
            con.Execute = " SELECT   PRODID,          SERIES,          TABLTECH,          PRTBLID,          TBLID,          SECPRODID,          SECSERIES,          SECTABLTECH,          SECTBLPHYSNM,          JOINTYPE,          SUBTABLDESC FROM DYNAMICS.dbo.SC30101 WHERE    PRODID = " + productID.ToString().Replace("'", "''") + 
                " AND           SERIES = " + series.ToString().Replace("'", "''") +
                " AND           TABLTECH = '" + tableTechName.Trim().Replace("'", "''") +
                "' AND           PRTBLID = " + parentID ;
            tempDataSet = con.FillDataSet();

            foreach (DataRow dataRow in tempDataSet.Tables[0].Rows)
            {
                GpEntityDatasourceLinkedTable newRecord = new GpEntityDatasourceLinkedTable();
                newRecord.Id = Convert.ToInt32(dataRow["TBLID"]);
                // A stored 0 becomes Inner and a stored 1 becomes LeftOuter.
                newRecord.JoinType = (JoinTypes)Convert.ToInt32(dataRow["JOINTYPE"]);
                newRecord.ParentID = parentID;
                newRecord.ProductID = productID;
                newRecord.Series = series;
                newRecord.TableTechnicalName = tableTechName.Trim();
                newRecord.SubProductID = Convert.ToInt32(dataRow["SECPRODID"]);
                newRecord.SubSeries = Convert.ToInt32(dataRow["SECSERIES"]);
                newRecord.SubTableTechnicalName = dataRow["SECTABLTECH"].ToString().Trim() ;
                newRecord.SubTablePhysical = dataRow["SECTBLPHYSNM"].ToString().Trim() ;
                newRecord.SubTableDisplayName = dataRow["SUBTABLDESC"].ToString().Trim() ;
                newRecord.DisplayExisting = true;

                // Fields and links are loaded after the record's product, series, technical name
                // and Id are set, because GetLinks builds its query from those properties.
                GpLinkedTableField.GetFields(newRecord, con);
                GpEntityTableLink.GetLinks(newRecord, con);

                linkedTableList.Add(newRecord);
            }
        }

        /// <summary>
        /// Calls E1_SC_DeleteGPDatasourceLinkedTable positionally with this object's product,
        /// series, technical name and id. These must hold the stored values, as they do for records
        /// from GetLinkedTables. Failures show message 115 and return false.
        /// </summary>
        public bool Delete(GpEntityDataSource DataSource)
        {
            try
            {
                DataSource.Connection.Execute =
                    "EXEC E1_SC_DeleteGPDatasourceLinkedTable " +
                    this._productId.ToString().Replace("'", "''") +
                    "," + this._series.ToString().Replace("'", "''") +
                    ",'" + this._tableTechnicalName.Trim().Replace("'", "''") +
                    "'," + this._id ;
                DataSource.Connection.ExecuteNonQuery();
            }
            catch (Exception)
            {
                if (this._messageHelper == null)
                {
                    this._messageHelper = new MessageHelper(DataSource.Connection);
                }
                this._messageHelper.Show(DataSource.LanguageID , 115, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
    }
}
