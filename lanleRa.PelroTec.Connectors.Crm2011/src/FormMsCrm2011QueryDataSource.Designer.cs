using System;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
    partial class FormMsCrm2011QueryDataSource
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMsCrm2011QueryDataSource));
            this.tblColumnsBindinSource = new System.Windows.Forms.BindingSource(this.components);
            this.label1 = new lanleRa.PelroTec.Common.ScLabel();
            this.cmbOrganisation = new DevExpress.XtraEditors.LookUpEdit();
            this.txtQuery = new DevExpress.XtraEditors.TextEdit();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.leInstance = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.chkOptionLabels = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.tblColumnsBindinSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOrganisation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtQuery.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.leInstance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOptionLabels.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(3, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(155, 20);
            this.label1.TabIndex = 6;
            this.label1.Text = "   Organization";
            // 
            // cmbOrganisation
            // 
            this.cmbOrganisation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbOrganisation.Location = new System.Drawing.Point(164, 29);
            this.cmbOrganisation.Name = "cmbOrganisation";
            this.cmbOrganisation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbOrganisation.Properties.NullText = "";
            this.cmbOrganisation.Size = new System.Drawing.Size(334, 20);
            this.cmbOrganisation.TabIndex = 0;
            this.cmbOrganisation.EditValueChanged += new System.EventHandler(this.cmbOrganisation_EditValueChanged);
            // 
            // txtQuery
            // 
            this.txtQuery.Location = new System.Drawing.Point(217, 1);
            this.txtQuery.Name = "txtQuery";
            this.txtQuery.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.txtQuery.Properties.Appearance.Options.UseBackColor = true;
            this.txtQuery.Size = new System.Drawing.Size(85, 20);
            this.txtQuery.TabIndex = 9;
            this.txtQuery.Visible = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 161F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cmbOrganisation, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.leInstance, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.chkOptionLabels, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelControl2, 0, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(501, 82);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // leInstance
            // 
            this.leInstance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.leInstance.Location = new System.Drawing.Point(164, 3);
            this.leInstance.Name = "leInstance";
            this.leInstance.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.leInstance.Properties.NullText = "";
            this.leInstance.Size = new System.Drawing.Size(334, 20);
            this.leInstance.TabIndex = 7;
            this.leInstance.EditValueChanged += new System.EventHandler(this.leInstance_EditValueChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl1.Location = new System.Drawing.Point(3, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(155, 20);
            this.labelControl1.TabIndex = 8;
            this.labelControl1.Text = "   Instance";
            // 
            // chkOptionLabels
            // 
            this.chkOptionLabels.Location = new System.Drawing.Point(164, 55);
            this.chkOptionLabels.Name = "chkOptionLabels";
            this.chkOptionLabels.Properties.Caption = "";
            this.chkOptionLabels.Size = new System.Drawing.Size(75, 19);
            this.chkOptionLabels.TabIndex = 9;
            this.chkOptionLabels.CheckedChanged += new System.EventHandler(this.chkOptionLabels_CheckedChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl2.Location = new System.Drawing.Point(3, 55);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(155, 19);
            this.labelControl2.TabIndex = 10;
            this.labelControl2.Text = "  Return Option Sets As Labels";
            // 
            // FormMsCrm2011QueryDataSource
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(501, 82);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.txtQuery);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.HelpContextKey = 700002;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMsCrm2011QueryDataSource";
            this.Text = "Datasource";
            this.Load += new System.EventHandler(this.FormMsCrm2011QueryDataSource_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tblColumnsBindinSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOrganisation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtQuery.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.leInstance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOptionLabels.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.BindingSource tblColumnsBindinSource;
        private Common.ScLabel label1;
        private DevExpress.XtraEditors.LookUpEdit cmbOrganisation;
        private DevExpress.XtraEditors.TextEdit txtQuery;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.LookUpEdit leInstance;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.CheckEdit chkOptionLabels;
        private DevExpress.XtraEditors.LabelControl labelControl2;
    }
}
