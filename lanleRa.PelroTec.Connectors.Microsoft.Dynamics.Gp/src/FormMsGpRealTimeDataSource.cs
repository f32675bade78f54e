/*
 * Lets the user edit the product, series and table of an MsGpRealTimeDataSource, writing each
 * choice straight back into that object. On load, the product list is filled from GPQueryHelper
 * and the stored values are shown. Picking a product refills the series list. Once both are
 * chosen, the table button opens a lookup form that fills three read-only boxes, and the table
 * box's change handler copies them into the source. Sources that are not new, or are flagged as
 * existing, are made read-only.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;

using lanleRa.PelroTec.Engine;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using lanleRa.PelroTec.Common;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    public partial class FormMsGpRealTimeDataSource : PelroTecXtraForm
    {
        #region Declarations

        /// <summary>
        /// Shared by every handler and edited in place, so the caller's object holds the user's
        /// choices.
        /// </summary>
        private MsGpRealTimeDataSource _msGpRealTimeDataSource;
        private bool _keyFieldChanged = false;
        /// <summary>
        /// Decides both whether the fields get locked on load and which table search type the
        /// lookup uses.
        /// </summary>
        private bool _createNew = false;

        #endregion

        public FormMsGpRealTimeDataSource(MsGpRealTimeDataSource realTimeDataSource, bool creatingNew)
        {
            this._msGpRealTimeDataSource = realTimeDataSource;
            this._createNew = creatingNew;

            this.InitializeComponent();
        }

        #region Form Events

        private void FormDataSourceGpTrigger_Load(object sender, EventArgs e)
        {
            this.InitializeUI();
        }

        private void InitializeUI()
        {
            try
            {
                // Setting the product's EditValue inside FillProducts raises the product change
                // handler, which fills the series list in turn.
                FillProducts();
            }
            catch (Exception ex)
            {
                // If loading the products throws, the user sees the message and the form closes;
                // the return skips restoring the stored values.
                MessageHelper.ShowDetail("An error occurred while trying to connect to the data source.",
                   MessageBoxButtons.OK, MessageBoxIcon.Error, ex.Message);

                this.Close();
                return;
            }

            if (_msGpRealTimeDataSource != null)
            {
                this.txtPhysicalName.Text = _msGpRealTimeDataSource.TablePhysicalName;
                this.cmbProduct.Text = _msGpRealTimeDataSource.ProductName;
                // The series and table are restored only when the level above has text, keeping
                // the product, series, table order that the handlers expect.
                if (this.cmbProduct.Text != string.Empty)
                {
                    this.cmbSeries.Text = _msGpRealTimeDataSource.SeriesName;
                    if (this.cmbSeries.Text != string.Empty)
                    {
                        this.txtTable.EditValue = _msGpRealTimeDataSource.EntityDescription;
                        this.txtPhysicalName.Text = _msGpRealTimeDataSource.TablePhysicalName;
                        this.txtTableTechnicalName.Text = _msGpRealTimeDataSource.EntityTechnicalName;
                    }
                }

                // Locks the data source when it is not being created, or when it reports it is
                // displaying an existing record.
                if ((_createNew == false) || (_msGpRealTimeDataSource.DisplayingExistingRecord == true))
                {
                    this.cmbProduct.Properties.ReadOnly = true;
                    this.cmbSeries.Properties.ReadOnly = true;
                    this.txtTable.Properties.ReadOnly = true;
                    // The designer already makes txtTable read-only, so its text cannot be typed
                    // in; disabling its only button also stops the table lookup from opening.
                    this.txtTable.Properties.Buttons[0].Enabled = false;
                }
            }
        }

        private void FillProducts()
        {
            // The empty table is replaced at once by the query result.
            DataTable productsTable = new DataTable();
            productsTable = GPQueryHelper.GetProducts();

            // The lookup is unbound before it is rebound, so the old members are never paired with
            // the new table.
            this.cmbProduct.Properties.DataSource = null;
            this.cmbProduct.Properties.ValueMember = null;
            this.cmbProduct.Properties.DisplayMember = null;

            this.cmbProduct.Properties.DataSource = productsTable;
            this.cmbProduct.Properties.ValueMember = "ProductId";
            this.cmbProduct.Properties.DisplayMember = "ProductName";

            this.cmbProduct.Properties.Columns.Clear();
            this.cmbProduct.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ProductName"));

            //formating
            if (_msGpRealTimeDataSource.ProductName == string.Empty)
            {
                // An empty stored name leaves nothing selected; otherwise the stored ID selects
                // the matching row by ValueMember.
                this.cmbProduct.ItemIndex = -1;
            }
            else
            {
                this.cmbProduct.EditValue = _msGpRealTimeDataSource.ProductID;
            }
        }

        private void FillSeries()
        {
            // Without a product there is no selected row to read the ProductId from.
            if (string.IsNullOrEmpty(this.cmbProduct.Text)) return;
            DataTable seriesTable = new DataTable();
            // The series are queried by the ProductId of the selected product row, converted to a
            // short.
            seriesTable = GPQueryHelper.GetProductSeries(Convert.ToInt16(((System.Data.DataRowView)this.cmbProduct.GetSelectedDataRow())["ProductId"].ToString()));

            this.cmbSeries.Properties.DataSource = null;
            this.cmbSeries.Properties.ValueMember = null;
            this.cmbSeries.Properties.DisplayMember = null;

            this.cmbSeries.Properties.DataSource = seriesTable;
            this.cmbSeries.Properties.ValueMember = "SeriesNumber";
            this.cmbSeries.Properties.DisplayMember = "SeriesName";

            this.cmbSeries.Properties.Columns.Clear();
            this.cmbSeries.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("SeriesName"));

            //formating
            if (_msGpRealTimeDataSource.SeriesName == string.Empty)
            {
                // Uses the same rule as the product list: an empty stored name clears the
                // selection, otherwise the stored Series number selects by SeriesNumber.
                this.cmbSeries.ItemIndex = -1;
            }
            else
            {
                this.cmbSeries.EditValue = _msGpRealTimeDataSource.Series;
            }
        }

        private void FormMsGPRealTimeDataSource_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only drops this form's reference; the object itself is left untouched for the
            // caller.
            _msGpRealTimeDataSource = null;
        }

        private void FormMsGPRealTimeDataSource_FormClosed(object sender, FormClosedEventArgs e)
        {
            _msGpRealTimeDataSource = null;
        }

        private void btnCompanies_Click(object sender, EventArgs e)
        {
            // Syncs the registered companies before the dialog opens, so it works on current data
            // from the same source object.
            _msGpRealTimeDataSource.SyncRegisterCompanies();
            FormMsGpRealTimeRegisterCompany frmCompanies = new FormMsGpRealTimeRegisterCompany(_msGpRealTimeDataSource);
            frmCompanies.ShowDialog();
            frmCompanies.Dispose();
        }

        private void cmbProduct_Properties_EditValueChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.cmbProduct.Text)) return;
            DataRowView drv = this.cmbProduct.GetSelectedDataRow() as DataRowView;
            // Ids are compared as strings, so choosing the already stored product writes nothing;
            // the series list is refilled either way.
            if (drv["ProductId"].ToString() != _msGpRealTimeDataSource.ProductID.ToString())
            {
                _msGpRealTimeDataSource.ProductID = Convert.ToInt32(drv["ProductId"]);
                _msGpRealTimeDataSource.ProductName = drv["ProductName"].ToString();
                _msGpRealTimeDataSource.SeriesName = string.Empty;
                _msGpRealTimeDataSource.QueryText = string.Empty;
                _msGpRealTimeDataSource.TablePhysicalName = string.Empty;
                _msGpRealTimeDataSource.EntityDescription = string.Empty;
                _msGpRealTimeDataSource.EntityTechnicalName = string.Empty;
                this.txtTable.EditValue = null;
                this.txtPhysicalName.Text = string.Empty;
                this.txtTableTechnicalName.Text = string.Empty;
            }

            this.FillSeries();
        }

        private void cmbSeries_EditValueChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.cmbSeries.Text)) return;
            DataRowView drv = this.cmbSeries.GetSelectedDataRow() as DataRowView;
            // Writes the series number and name only when the selected SeriesNumber differs from
            // the stored Series, or when no series name is stored.
            if(drv["SeriesNumber"].ToString() != _msGpRealTimeDataSource.Series.ToString() || _msGpRealTimeDataSource.SeriesName == string.Empty)
            {
                _msGpRealTimeDataSource.Series = Convert.ToInt32(drv["SeriesNumber"]);
                _msGpRealTimeDataSource.SeriesName = drv["SeriesName"].ToString();
            }
        }

        private void txtTable_Properties_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Both product and series rows are needed to build the table query, so the lookup does
            // nothing until both are picked.
            if (string.IsNullOrEmpty(this.cmbSeries.Text) || string.IsNullOrEmpty(this.cmbProduct.Text)) return;

            DataRowView drv = this.cmbProduct.GetSelectedDataRow() as DataRowView;
            DataRowView drvSeries = this.cmbSeries.GetSelectedDataRow() as DataRowView;

            DataTable tables;
            // New sources and existing ones pass different SearchTypes values to the same table
            // query.
            if (this._createNew)
            {
                tables = GPQueryHelper.GetTables(Convert.ToInt16(drv["ProductId"]), Convert.ToInt16(drvSeries["SeriesNumber"]), GPQueryHelper.SearchTypes.GetTableWithNoRecord);
            }
            else
            {
                tables = GPQueryHelper.GetTables(Convert.ToInt16(drv["ProductId"]), Convert.ToInt16(drvSeries["SeriesNumber"]), GPQueryHelper.SearchTypes.GetAllTables);
            }
            
            // Tells the lookup which box receives which value; txtTable is listed last, and its
            // change handler reads the other two boxes.
            List<ReturnToTextBoxOption> tablesreturnOption = new List<ReturnToTextBoxOption>();
            tablesreturnOption.Add(new ReturnToTextBoxOption(this.txtPhysicalName, 2));
            tablesreturnOption.Add(new ReturnToTextBoxOption(this.txtTableTechnicalName, 0));
            tablesreturnOption.Add(new ReturnToTextBoxOption(this.txtTable, 1));

            List<ColumnOption> columnsToDisplay = new List<ColumnOption>();
            columnsToDisplay.Add(new ColumnOption("Description", "Description", true));
            columnsToDisplay.Add(new ColumnOption("PhysicalName", "PhysicalName", true));
            columnsToDisplay.Add(new ColumnOption("TableTechnicalName", "TableTechnicalName", false));

            // The lookup is given a copy, so nothing it does to its rows reaches the queried
            // table.
            FormLookup tablesForm = new FormLookup(new DataTableLookupOption(tables.Copy(), "GP Table Lookup", "Tables", tablesreturnOption, columnsToDisplay));

            RoutineHelper.CentreWindowsForm(tablesForm, this);
            tablesForm.ShowDialog();
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            tablesForm.Dispose();
        }

        private void txtTable_EditValueChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtTable.Text)) return;

            // A new table is written only when its physical name differs, and QueryText is then
            // cleared so a query for the old table is not kept; picking the same table again
            // leaves the query as it was.
            if (_msGpRealTimeDataSource.TablePhysicalName != this.txtPhysicalName.Text)
            {
                _msGpRealTimeDataSource.QueryText = string.Empty;
                _msGpRealTimeDataSource.TablePhysicalName = this.txtPhysicalName.Text;
                _msGpRealTimeDataSource.EntityDescription = this.txtTable.Text;
                _msGpRealTimeDataSource.EntityTechnicalName = this.txtTableTechnicalName.Text;
            }
        }

        #endregion //Form Events
    }
}
