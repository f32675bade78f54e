using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm
{
    public partial class FormMsCrmDestination
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        TextEdit txtServiceUrl;
        TextEdit txtMetadataUrl;
        private TextEdit txtServerPort;
        private ButtonEdit txtOrginization;
        private TableLayoutPanel tableLayoutPanel1;
        private Common.ScLabel lblMetaData;
        private Common.ScLabel lblService;
        private Common.ScLabel lblOrganization;
        private Common.ScLabel lblServerPort;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtServiceUrl = new DevExpress.XtraEditors.TextEdit();
            this.txtMetadataUrl = new DevExpress.XtraEditors.TextEdit();
            this.lblMetaData = new lanleRa.PelroTec.Common.ScLabel();
            this.lblService = new lanleRa.PelroTec.Common.ScLabel();
            this.txtServerPort = new DevExpress.XtraEditors.TextEdit();
            this.lblOrganization = new lanleRa.PelroTec.Common.ScLabel();
            this.lblServerPort = new lanleRa.PelroTec.Common.ScLabel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.txtOrginization = new DevExpress.XtraEditors.ButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServiceUrl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMetadataUrl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServerPort.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtOrginization.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // txtServiceUrl
            // 
            this.txtServiceUrl.Location = new System.Drawing.Point(97, 64);
            this.txtServiceUrl.Name = "txtServiceUrl";
            this.txtServiceUrl.Properties.ReadOnly = true;
            this.txtServiceUrl.Size = new System.Drawing.Size(392, 20);
            this.txtServiceUrl.TabIndex = 0;
            this.txtServiceUrl.Visible = false;
            // 
            // txtMetadataUrl
            // 
            this.txtMetadataUrl.Location = new System.Drawing.Point(97, 43);
            this.txtMetadataUrl.Name = "txtMetadataUrl";
            this.txtMetadataUrl.Properties.ReadOnly = true;
            this.txtMetadataUrl.Size = new System.Drawing.Size(392, 20);
            this.txtMetadataUrl.TabIndex = 1;
            this.txtMetadataUrl.Visible = false;
            // 
            // lblMetaData
            // 
            this.lblMetaData.Location = new System.Drawing.Point(-3, 46);
            this.lblMetaData.Name = "lblMetaData";
            this.lblMetaData.Size = new System.Drawing.Size(62, 13);
            this.lblMetaData.TabIndex = 3;
            this.lblMetaData.Text = "Metadata Url";
            this.lblMetaData.Visible = false;
            // 
            // lblService
            // 
            this.lblService.Location = new System.Drawing.Point(-3, 67);
            this.lblService.Name = "lblService";
            this.lblService.Size = new System.Drawing.Size(51, 13);
            this.lblService.TabIndex = 4;
            this.lblService.Text = "Service Url";
            this.lblService.Visible = false;
            // 
            // txtServerPort
            // 
            this.txtServerPort.Location = new System.Drawing.Point(157, 3);
            this.txtServerPort.Name = "txtServerPort";
            this.txtServerPort.Properties.ReadOnly = true;
            this.txtServerPort.Size = new System.Drawing.Size(238, 20);
            this.txtServerPort.TabIndex = 5;
            this.txtServerPort.EditValueChanged += new System.EventHandler(this.txtServerPort_EditValueChanged);
            // 
            // lblOrganization
            // 
            this.lblOrganization.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblOrganization.Location = new System.Drawing.Point(3, 29);
            this.lblOrganization.Name = "lblOrganization";
            this.lblOrganization.Size = new System.Drawing.Size(148, 20);
            this.lblOrganization.TabIndex = 7;
            this.lblOrganization.Text = "Organization";
            // 
            // lblServerPort
            // 
            this.lblServerPort.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblServerPort.Location = new System.Drawing.Point(3, 3);
            this.lblServerPort.Name = "lblServerPort";
            this.lblServerPort.Size = new System.Drawing.Size(148, 20);
            this.lblServerPort.TabIndex = 8;
            this.lblServerPort.Text = "Server and Port";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lblServerPort, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblOrganization, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtServerPort, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtOrginization, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(490, 53);
            this.tableLayoutPanel1.TabIndex = 10;
            // 
            // txtOrginization
            // 
            this.txtOrginization.Location = new System.Drawing.Point(157, 29);
            this.txtOrginization.Name = "txtOrginization";
            this.txtOrginization.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm.Properties.Resources.ico_18_administration, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), new DevExpress.Utils.SerializableAppearanceObject(), "", null, null, true)});
            this.txtOrginization.Properties.ReadOnly = true;
            this.txtOrginization.Size = new System.Drawing.Size(238, 22);
            this.txtOrginization.TabIndex = 10;
            this.txtOrginization.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtOrginization_ButtonClick);
            this.txtOrginization.EditValueChanged += new System.EventHandler(this.txtOrginization_EditValueChanged);
            // 
            // FormMsCrmDestination
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(490, 53);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.lblService);
            this.Controls.Add(this.lblMetaData);
            this.Controls.Add(this.txtMetadataUrl);
            this.Controls.Add(this.txtServiceUrl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.HelpContextKey = 600006;
            this.Name = "FormMsCrmDestination";
            this.Text = "FormGpDestination";
            this.Load += new System.EventHandler(this.FormMsCrmDestination_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtServiceUrl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMetadataUrl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServerPort.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtOrginization.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
