/*
 * Shows the companies of one real-time data source association in a grid where only Selected can
 * be edited, and data binding writes those choices straight onto the association's Companies
 * objects. The constructor keeps the passed association reference, the Load handler builds the
 * three columns and binds the grid, and OK only closes the form. The caller therefore reads the
 * result from the association it passed in.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.Entities;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    public class FormMsGpRealTimeRunCompany : PelroTecXtraForm
    {
        #region Private Members

        private MsGpRealTimeDataSourceAssociation _msGpRealTimeDataSourceAssociation;
        private IContainer components;

        private void FormMsGpRealTimeRunCompany_Load(object sender, EventArgs e)
        {
            // The binding source and the grid both point at the same Companies list, and the grid
            // is bound to the list itself. Columns are built before binding because
            // AutoPopulateColumns is off, so no other property shows.
            runCompanyBindingSource.DataSource = _msGpRealTimeDataSourceAssociation.Companies;
            SetColumns();
            gridControl1.DataSource = _msGpRealTimeDataSourceAssociation.Companies;
        }

        private void SetColumns()
        {
            gridView1.Columns.Clear();
            var colCompanyId = new GridColumn { VisibleIndex = 0, Caption = "Company Id", FieldName = "CompanyId" };
            colCompanyId.OptionsColumn.AllowEdit = false;
            gridView1.Columns.Add(colCompanyId);

            var colCompanyName = new GridColumn { VisibleIndex = 1, Caption = "Company Name", FieldName = "CompanyName" };
            colCompanyName.OptionsColumn.AllowEdit = false;
            gridView1.Columns.Add(colCompanyName);

            // Selected is the only column left editable, so it is the only value this dialog
            // changes.
            var colSelected = new GridColumn { VisibleIndex = 2, Caption = "Selected", FieldName = "Selected" };
            gridView1.Columns.Add(colSelected);
        }

        /// <summary>
        /// Closes without setting a DialogResult, because edits are already on the bound objects.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e) { Close(); }

        #endregion

        #region Constructors

        public FormMsGpRealTimeRunCompany(MsGpRealTimeDataSourceAssociation msGpRealTimeDataSourceAssociation)
        {
            InitializeComponent();
            _msGpRealTimeDataSourceAssociation = msGpRealTimeDataSourceAssociation;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            runCompanyBindingSource = new System.Windows.Forms.BindingSource();
            btnOk = new DevExpress.XtraEditors.SimpleButton();
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)runCompanyBindingSource).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridControl1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).BeginInit();
            SuspendLayout();
            // 
            // runCompanyBindingSource
            // 
            runCompanyBindingSource.DataSource = typeof(MsGpRealTimeRunCompany);
            // 
            // btnOk
            // 
            btnOk.Location = new System.Drawing.Point(380, 250);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(75, 23);
            btnOk.TabIndex = 1;
            btnOk.Text = "O&K";
            btnOk.Click += new System.EventHandler(btnOk_Click);
            // 
            // gridControl1
            // 
            gridControl1.Location = new System.Drawing.Point(3, 3);
            gridControl1.MainView = gridView1;
            gridControl1.Name = "gridControl1";
            gridControl1.Size = new System.Drawing.Size(452, 241);
            gridControl1.TabIndex = 2;
            gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView1 });
            // 
            // gridView1
            // 
            gridView1.GridControl = gridControl1;
            gridView1.Name = "gridView1";
            gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            gridView1.OptionsBehavior.AutoPopulateColumns = false;
            gridView1.OptionsCustomization.AllowFilter = false;
            gridView1.OptionsCustomization.AllowQuickHideColumns = false;
            gridView1.OptionsSelection.MultiSelect = true;
            gridView1.OptionsView.EnableAppearanceEvenRow = true;
            gridView1.OptionsView.RowAutoHeight = true;
            gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // FormMsGpRealTimeRunCompany
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(459, 276);
            Controls.Add(gridControl1);
            Controls.Add(btnOk);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            HelpContextKey = 500009;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormMsGpRealTimeRunCompany";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Companies";
            Load += new System.EventHandler(FormMsGpRealTimeRunCompany_Load);
            ((System.ComponentModel.ISupportInitialize)runCompanyBindingSource).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridControl1).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.BindingSource runCompanyBindingSource;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
    }
}
