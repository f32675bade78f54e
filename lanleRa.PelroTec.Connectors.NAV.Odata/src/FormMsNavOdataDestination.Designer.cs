namespace lanleRa.PelroTec.Connectors.NAV.Odata
{
    partial class FormMsNavOdataDestination
    {
        private System.ComponentModel.IContainer components = null;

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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.txtEntityTechnicalName = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btnMetaData = new DevExpress.XtraEditors.SimpleButton();
            this.chkIncludeLines = new DevExpress.XtraEditors.CheckEdit();
            this.chkToFile = new DevExpress.XtraEditors.CheckEdit();
            this.txtPath = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEntityTechnicalName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeLines.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkToFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPath.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 7;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 9F));
            this.tableLayoutPanel1.Controls.Add(this.txtEntityTechnicalName, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelControl1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnMetaData, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.chkIncludeLines, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.chkToFile, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtPath, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelControl2, 1, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(532, 119);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // txtEntityTechnicalName
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtEntityTechnicalName, 3);
            this.txtEntityTechnicalName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtEntityTechnicalName.Location = new System.Drawing.Point(114, 3);
            this.txtEntityTechnicalName.Name = "txtEntityTechnicalName";
            this.txtEntityTechnicalName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtEntityTechnicalName.Properties.ReadOnly = true;
            this.txtEntityTechnicalName.Size = new System.Drawing.Size(303, 20);
            this.txtEntityTechnicalName.TabIndex = 0;
            this.txtEntityTechnicalName.TabStop = false;
            this.txtEntityTechnicalName.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtEntityTechnicalName_ButtonClick);
            this.txtEntityTechnicalName.EditValueChanged += new System.EventHandler(this.txtEntityTechnicalName_EditValueChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl1.Location = new System.Drawing.Point(11, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(97, 20);
            this.labelControl1.TabIndex = 3;
            this.labelControl1.Text = "Services";
            // 
            // btnMetaData
            // 
            this.btnMetaData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnMetaData.Location = new System.Drawing.Point(423, 3);
            this.btnMetaData.Name = "btnMetaData";
            this.btnMetaData.Size = new System.Drawing.Size(97, 20);
            this.btnMetaData.TabIndex = 4;
            this.btnMetaData.Text = "Refresh Metadata";
            this.btnMetaData.Click += new System.EventHandler(this.btnMetaData_Click);
            // 
            // chkIncludeLines
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.chkIncludeLines, 4);
            this.chkIncludeLines.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkIncludeLines.Location = new System.Drawing.Point(11, 29);
            this.chkIncludeLines.Name = "chkIncludeLines";
            this.chkIncludeLines.Properties.Caption = "Include linked entities";
            this.chkIncludeLines.Size = new System.Drawing.Size(406, 19);
            this.chkIncludeLines.TabIndex = 5;
            this.chkIncludeLines.CheckedChanged += new System.EventHandler(this.chkIncludeLines_CheckedChanged);
            // 
            // chkToFile
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.chkToFile, 4);
            this.chkToFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkToFile.Location = new System.Drawing.Point(11, 54);
            this.chkToFile.Name = "chkToFile";
            this.chkToFile.Properties.Caption = "Send to file";
            this.chkToFile.Size = new System.Drawing.Size(406, 19);
            this.chkToFile.TabIndex = 6;
            this.chkToFile.CheckedChanged += new System.EventHandler(this.chkToFile_CheckedChanged);
            // 
            // txtPath
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtPath, 4);
            this.txtPath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPath.Location = new System.Drawing.Point(114, 79);
            this.txtPath.Name = "txtPath";
            this.txtPath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtPath.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.txtPath.Size = new System.Drawing.Size(406, 20);
            this.txtPath.TabIndex = 7;
            this.txtPath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtPath_ButtonClick);
            this.txtPath.EditValueChanged += new System.EventHandler(this.txtPath_EditValueChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl2.Location = new System.Drawing.Point(11, 79);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(97, 20);
            this.labelControl2.TabIndex = 8;
            this.labelControl2.Text = "Path";
            // 
            // FormMsNavOdataDestination
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(532, 119);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormMsNavOdataDestination";
            this.Text = "FormMsNavOdataDestination";
            this.Load += new System.EventHandler(this.FormNavOdataDestination_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEntityTechnicalName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeLines.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkToFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPath.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.CheckEdit chkIncludeLines;
        private DevExpress.XtraEditors.ButtonEdit txtEntityTechnicalName;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton btnMetaData;
        private DevExpress.XtraEditors.CheckEdit chkToFile;
        private DevExpress.XtraEditors.ButtonEdit txtPath;
        private DevExpress.XtraEditors.LabelControl labelControl2;
    }
}
