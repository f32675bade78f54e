using System;
using System.Collections.Generic;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Common;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Controls;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    partial class FormMsGpRealTimeDataSource
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.LookUpEdit cmbProduct;
        private DevExpress.XtraEditors.LookUpEdit cmbSeries;
        private ScLabel label3;
        private ScLabel label2;
        private ScLabel label1;
        private DevExpress.XtraEditors.TextEdit txtPhysicalName;
        private SimpleButton btnCompanies;
        private ButtonEdit txtTable;
        private TextEdit txtTableTechnicalName;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.cmbProduct = new DevExpress.XtraEditors.LookUpEdit();
            this.cmbSeries = new DevExpress.XtraEditors.LookUpEdit();
            this.label3 = new lanleRa.PelroTec.Common.ScLabel();
            this.label2 = new lanleRa.PelroTec.Common.ScLabel();
            this.label1 = new lanleRa.PelroTec.Common.ScLabel();
            this.txtPhysicalName = new DevExpress.XtraEditors.TextEdit();
            this.btnCompanies = new DevExpress.XtraEditors.SimpleButton();
            this.txtTable = new DevExpress.XtraEditors.ButtonEdit();
            this.txtTableTechnicalName = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbProduct.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSeries.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhysicalName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTable.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTableTechnicalName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbProduct
            // 
            this.cmbProduct.Location = new System.Drawing.Point(5, 21);
            this.cmbProduct.Name = "cmbProduct";
            this.cmbProduct.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbProduct.Properties.NullText = "";
            this.cmbProduct.Properties.EditValueChanged += new System.EventHandler(this.cmbProduct_Properties_EditValueChanged);
            this.cmbProduct.Size = new System.Drawing.Size(222, 20);
            this.cmbProduct.TabIndex = 52;
            // 
            // cmbSeries
            // 
            this.cmbSeries.Location = new System.Drawing.Point(5, 61);
            this.cmbSeries.Name = "cmbSeries";
            this.cmbSeries.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbSeries.Properties.NullText = "";
            this.cmbSeries.Size = new System.Drawing.Size(222, 20);
            this.cmbSeries.TabIndex = 50;
            this.cmbSeries.EditValueChanged += new System.EventHandler(this.cmbSeries_EditValueChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(5, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(37, 13);
            this.label3.TabIndex = 55;
            this.label3.Text = "Product";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(4, 85);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(26, 13);
            this.label2.TabIndex = 54;
            this.label2.Text = "Table";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(5, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 13);
            this.label1.TabIndex = 53;
            this.label1.Text = "Series";
            // 
            // txtPhysicalName
            // 
            this.txtPhysicalName.Location = new System.Drawing.Point(226, 102);
            this.txtPhysicalName.Name = "txtPhysicalName";
            this.txtPhysicalName.Properties.ReadOnly = true;
            this.txtPhysicalName.Size = new System.Drawing.Size(275, 20);
            this.txtPhysicalName.TabIndex = 61;
            // 
            // btnCompanies
            // 
            this.btnCompanies.Location = new System.Drawing.Point(426, 128);
            this.btnCompanies.Name = "btnCompanies";
            this.btnCompanies.Size = new System.Drawing.Size(75, 23);
            this.btnCompanies.TabIndex = 66;
            this.btnCompanies.Text = "Companies";
            this.btnCompanies.Click += new System.EventHandler(this.btnCompanies_Click);
            // 
            // txtTable
            // 
            this.txtTable.Location = new System.Drawing.Point(5, 102);
            this.txtTable.Name = "txtTable";
            this.txtTable.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtTable.Properties.ReadOnly = true;
            this.txtTable.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtTable_Properties_ButtonClick);
            this.txtTable.Size = new System.Drawing.Size(222, 20);
            this.txtTable.TabIndex = 67;
            this.txtTable.EditValueChanged += new System.EventHandler(this.txtTable_EditValueChanged);
            // 
            // txtTableTechnicalName
            // 
            this.txtTableTechnicalName.Location = new System.Drawing.Point(287, 102);
            this.txtTableTechnicalName.Name = "txtTableTechnicalName";
            this.txtTableTechnicalName.Properties.ReadOnly = true;
            this.txtTableTechnicalName.Size = new System.Drawing.Size(150, 20);
            this.txtTableTechnicalName.TabIndex = 68;
            // 
            // FormMsGpRealTimeDataSource
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(508, 160);
            this.Controls.Add(this.txtTable);
            this.Controls.Add(this.btnCompanies);
            this.Controls.Add(this.txtPhysicalName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbProduct);
            this.Controls.Add(this.cmbSeries);
            this.Controls.Add(this.txtTableTechnicalName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.HelpContextKey = 500009;
            this.Name = "FormMsGpRealTimeDataSource";
            this.Text = "FormDataSourceGpTrigger";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMsGPRealTimeDataSource_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMsGPRealTimeDataSource_FormClosed);
            this.Load += new System.EventHandler(this.FormDataSourceGpTrigger_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cmbProduct.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSeries.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhysicalName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTable.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTableTechnicalName.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
