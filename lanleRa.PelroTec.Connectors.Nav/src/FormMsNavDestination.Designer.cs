namespace lanleRa.PelroTec.Connectors.Nav
{
    partial class FormMsNavDestination
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.ButtonEdit beServiceName;
        private DevExpress.XtraEditors.TextEdit txtServiceUrl;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.CheckEdit chkToFile;
        private DevExpress.XtraEditors.ButtonEdit txtFilePath;
        private DevExpress.XtraEditors.LabelControl labelControl3;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtServiceUrl = new DevExpress.XtraEditors.TextEdit();
            this.beServiceName = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.chkToFile = new DevExpress.XtraEditors.CheckEdit();
            this.txtFilePath = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtServiceUrl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.beServiceName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkToFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilePath.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 6;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel1.Controls.Add(this.labelControl2, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtServiceUrl, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.beServiceName, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelControl1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.chkToFile, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtFilePath, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelControl3, 1, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(541, 121);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // labelControl2
            // 
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl2.Location = new System.Drawing.Point(11, 29);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(125, 20);
            this.labelControl2.TabIndex = 4;
            this.labelControl2.Text = "Service Url";
            // 
            // txtServiceUrl
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtServiceUrl, 3);
            this.txtServiceUrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtServiceUrl.Location = new System.Drawing.Point(142, 29);
            this.txtServiceUrl.Name = "txtServiceUrl";
            this.txtServiceUrl.Properties.ReadOnly = true;
            this.txtServiceUrl.Size = new System.Drawing.Size(387, 20);
            this.txtServiceUrl.TabIndex = 2;
            // 
            // beServiceName
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.beServiceName, 2);
            this.beServiceName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.beServiceName.Location = new System.Drawing.Point(142, 3);
            this.beServiceName.Name = "beServiceName";
            this.beServiceName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.beServiceName.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.beServiceName.Size = new System.Drawing.Size(256, 20);
            this.beServiceName.TabIndex = 0;
            this.beServiceName.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.beDestinationService_ButtonClick);
            this.beServiceName.EditValueChanged += new System.EventHandler(this.beServiceName_EditValueChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl1.Location = new System.Drawing.Point(11, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(125, 20);
            this.labelControl1.TabIndex = 3;
            this.labelControl1.Text = "Service Name";
            // 
            // chkToFile
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.chkToFile, 4);
            this.chkToFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkToFile.Location = new System.Drawing.Point(11, 55);
            this.chkToFile.Name = "chkToFile";
            this.chkToFile.Properties.Caption = "Send to file";
            this.chkToFile.Size = new System.Drawing.Size(518, 19);
            this.chkToFile.TabIndex = 5;
            this.chkToFile.CheckedChanged += new System.EventHandler(this.chkToFile_CheckedChanged);
            // 
            // txtFilePath
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtFilePath, 3);
            this.txtFilePath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtFilePath.Location = new System.Drawing.Point(142, 80);
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtFilePath.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.txtFilePath.Size = new System.Drawing.Size(387, 20);
            this.txtFilePath.TabIndex = 6;
            this.txtFilePath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtFilePath_ButtonClick);
            this.txtFilePath.EditValueChanged += new System.EventHandler(this.txtFilePath_EditValueChanged);
            // 
            // labelControl3
            // 
            this.labelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl3.Location = new System.Drawing.Point(11, 80);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(125, 20);
            this.labelControl3.TabIndex = 7;
            this.labelControl3.Text = "Path";
            // 
            // FormMsNavDestination
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(541, 121);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormMsNavDestination";
            this.Text = "FormMsNavDestination";
            this.Load += new System.EventHandler(this.FormMsNavDestination_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtServiceUrl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.beServiceName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkToFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFilePath.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
