/*
 * Lets the user pick an extender type and then an extender ID, writing each committed choice onto
 * the ExtenderBulkDataSource passed to the constructor. On load the type list is filled through
 * ExtenderHelper, and any type and ID already stored on the data source are reselected. Committing
 * a type clears the stored ID and reloads the ID list for that type, so the type list must be
 * filled before the ID list. The helper works over the data source's Connection.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec;
using Microsoft.Dexterity.Applications;

namespace lanleRa.PelroTec.UI
{
    public class FormExtenderBulkDataSource : Form
    {
        private IContainer components;
        private Label lblWorkbook;
        private BindingSource tblColumnsBindinSource;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private ComboBox cmbExtenderID;
        private Label lblSheet;
        private ComboBox cmbExtenderType;
        private ExtenderBulkDataSource _extenderBulkDataSource;
        private ExtenderHelper _extenderHelper;
        public FormExtenderBulkDataSource(ExtenderBulkDataSource extenderBulkDataSource, bool creatingNew)
        {
            InitializeComponent();
         
            this._extenderBulkDataSource = extenderBulkDataSource;
            // The helper is created only after the field is set, because it is built from that
            // data source's Connection.
            this._extenderHelper = new ExtenderHelper(_extenderBulkDataSource.Connection);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormExtenderBulkDataSource));
            this.lblWorkbook = new Label();
            this.tblColumnsBindinSource = new BindingSource(this.components);
            this.cmbExtenderID = new ComboBox();
            this.lblSheet = new Label();
            this.cmbExtenderType = new ComboBox();
            ((ISupportInitialize)(this.tblColumnsBindinSource)).BeginInit();
            this.SuspendLayout();
            // 
            // lblWorkbook
            // 
            this.lblWorkbook.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblWorkbook.Location = new Point(3, 7);
            this.lblWorkbook.Name = "lblWorkbook";
            this.lblWorkbook.Size = new Size(106, 13);
            this.lblWorkbook.TabIndex = 3;
            this.lblWorkbook.Text = "Extender Type";
            // 
            // cmbExtenderID
            // 
            this.cmbExtenderID.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbExtenderID.FormattingEnabled = true;
            this.cmbExtenderID.Location = new Point(128, 31);
            this.cmbExtenderID.Name = "cmbExtenderID";
            this.cmbExtenderID.Size = new Size(222, 21);
            this.cmbExtenderID.TabIndex = 6;
            this.cmbExtenderID.SelectionChangeCommitted += new EventHandler(this.cmbExtenderID_SelectionChangeCommitted);
            // 
            // lblSheet
            // 
            this.lblSheet.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblSheet.Location = new Point(3, 34);
            this.lblSheet.Name = "lblSheet";
            this.lblSheet.Size = new Size(106, 13);
            this.lblSheet.TabIndex = 7;
            this.lblSheet.Text = "Extender ID";
            // 
            // cmbExtenderType
            // 
            this.cmbExtenderType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbExtenderType.FormattingEnabled = true;
            this.cmbExtenderType.Location = new Point(128, 4);
            this.cmbExtenderType.Name = "cmbExtenderType";
            this.cmbExtenderType.Size = new Size(222, 21);
            this.cmbExtenderType.TabIndex = 8;
            this.cmbExtenderType.SelectionChangeCommitted += new EventHandler(this.cmbExtenderType_SelectionChangeCommitted);
            // 
            // FormExtenderBulkDataSource
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(501, 56);
            this.Controls.Add(this.cmbExtenderType);
            this.Controls.Add(this.lblSheet);
            this.Controls.Add(this.cmbExtenderID);
            this.Controls.Add(this.lblWorkbook);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormExtenderBulkDataSource";
            this.Text = "Datasource";
            this.Load += new EventHandler(this.FormDataSourceExcel2007_Load);
            ((ISupportInitialize)(this.tblColumnsBindinSource)).EndInit();
            this.ResumeLayout(false);
        }
       
        private void FormDataSourceExcel2007_Load(object sender, EventArgs e)
        {
            this.InitializeUI();
        }
       
       private void InitializeUI()
        { 
            // Types are bound before ShowExisting runs, because selecting by the stored value can
            // only find a match once the list has a DataSource.
            this.FillExtenderObjects();
            this.ShowExisting();
        }
        private void Clear()
        {
            // Resets the data source to type 0, an empty ID and not displaying an existing record.
            this._extenderBulkDataSource.ExtenderType = 0;
            this._extenderBulkDataSource.ExtenderID = string.Empty;            
            this._extenderBulkDataSource.DisplayingExistingRecord = false;
        }

        private void HandleChanges()
        {
            this.Clear();
          
            this._extenderBulkDataSource.ExtenderType = Convert.ToInt32(cmbExtenderType.SelectedValue);
            this._extenderBulkDataSource.ExtenderID = cmbExtenderType.SelectedValue.ToString();
        }

        private void ShowExisting()
        {
            this.cmbExtenderType.SelectedValue = this._extenderBulkDataSource.ExtenderType;

            // If the stored type is not in the list, SelectedIndex stays -1 and the ID list is
            // left unfilled.
            if (this.cmbExtenderType.SelectedIndex == -1)
                return;
            // The ID list for the stored type is loaded first, so the stored ID has items to match
            // against.
            this.FillExtenderIds();

            this.cmbExtenderID.SelectedValue = this._extenderBulkDataSource.ExtenderID; 
        }
        private void FillExtenderObjects()
        {
            DataTable dt = new DataTable();
            dt = _extenderHelper.GetExtenderTypes();
            // Unbinding and clearing both members before rebinding keeps the combo box from
            // resolving old member names against the new table.
            this.cmbExtenderType.DataSource = null;
            this.cmbExtenderType.ValueMember = null;
            this.cmbExtenderType.DisplayMember = null;
            this.cmbExtenderType.DataSource = dt;
            // Column 1 gives the value and column 0 the shown text; the ID list uses the reverse
            // order.
            this.cmbExtenderType.ValueMember = dt.Columns[1].ColumnName;
            this.cmbExtenderType.DisplayMember = dt.Columns[0].ColumnName;
            // No row starts selected, so nothing is stored until the user commits a choice.
            this.cmbExtenderType.SelectedIndex = -1;
        }

        private void cmbExtenderType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (Convert.ToInt32(this.cmbExtenderType.SelectedValue) != this._extenderBulkDataSource.ExtenderType)
                this._extenderBulkDataSource.ExtenderType = Convert.ToInt32(this.cmbExtenderType.SelectedValue);
            
            // An ID chosen under an earlier type no longer applies, so it is cleared and the ID
            // list is reloaded for the type now stored.
            this._extenderBulkDataSource.ExtenderID = string.Empty;
            this.FillExtenderIds();
        }

        private void FillExtenderIds()
        {
            DataTable dt = new DataTable();
            // Types 26, 36, 2 and 1 each call a different helper lookup, all with the Code search
            // type.
            switch (this._extenderBulkDataSource.ExtenderType)
            {
                case 26:
                    dt = _extenderHelper.GetExtenderDetailForms(ExtenderHelper.ExtenderSearchTypes.Code);
                    break;
                case 36:
                    dt = _extenderHelper.GetExtenderDetailWindows(ExtenderHelper.ExtenderSearchTypes.Code);
                    break;
                case 2:
                    dt = _extenderHelper.GetExtenderForms(ExtenderHelper.ExtenderSearchTypes.Code);
                    break;
                case 1:
                    dt = _extenderHelper.GetExtenderWindows(ExtenderHelper.ExtenderSearchTypes.Code);
                    break;
                default:
                    break;
            }

            this.cmbExtenderID.DataSource = null;
            this.cmbExtenderID.ValueMember = null;
            this.cmbExtenderID.DisplayMember = null;
            this.cmbExtenderID.DataSource = dt;
            this.cmbExtenderID.ValueMember = dt.Columns[0].ColumnName;
            this.cmbExtenderID.DisplayMember = dt.Columns[1].ColumnName;
            this.cmbExtenderID.SelectedIndex = -1;
        }

        private void cmbExtenderID_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The selected value is trimmed before both the comparison and the store, so leading
            // or trailing spaces in the table never reach ExtenderID.
            if (this.cmbExtenderID.SelectedValue.ToString().Trim() != this._extenderBulkDataSource.ExtenderID)
                this._extenderBulkDataSource.ExtenderID = this.cmbExtenderID.SelectedValue.ToString().Trim();
        }
         
    }
}
