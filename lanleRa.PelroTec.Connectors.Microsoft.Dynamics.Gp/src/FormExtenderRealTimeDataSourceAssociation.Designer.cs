namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    partial class FormExtenderRealTimeDataSourceAssociation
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
            this.txtExtenderType = new DevExpress.XtraEditors.TextEdit();
            this.txtExtenderId = new DevExpress.XtraEditors.TextEdit();
            this.txtTempControlNumber = new DevExpress.XtraEditors.TextEdit();
            this.lblCompany = new lanleRa.PelroTec.Common.ScLabel();
            this.label3 = new lanleRa.PelroTec.Common.ScLabel();
            this.label1 = new lanleRa.PelroTec.Common.ScLabel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.txtCompanyId = new DevExpress.XtraEditors.ButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.txtExtenderType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtExtenderId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTempControlNumber.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyId.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // txtExtenderType
            // 
            this.txtExtenderType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtExtenderType.Location = new System.Drawing.Point(157, 29);
            this.txtExtenderType.Name = "txtExtenderType";
            this.txtExtenderType.Properties.ReadOnly = true;
            this.txtExtenderType.Size = new System.Drawing.Size(250, 20);
            this.txtExtenderType.TabIndex = 56;
            this.txtExtenderType.EditValueChanged += new System.EventHandler(this.txtExtenderType_EditValueChanged);
            // 
            // txtExtenderId
            // 
            this.txtExtenderId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtExtenderId.Location = new System.Drawing.Point(157, 55);
            this.txtExtenderId.Name = "txtExtenderId";
            this.txtExtenderId.Properties.ReadOnly = true;
            this.txtExtenderId.Size = new System.Drawing.Size(250, 20);
            this.txtExtenderId.TabIndex = 57;
            this.txtExtenderId.EditValueChanged += new System.EventHandler(this.txtExtenderId_EditValueChanged);
            // 
            // txtTempControlNumber
            // 
            this.txtTempControlNumber.Location = new System.Drawing.Point(179, 7);
            this.txtTempControlNumber.Name = "txtTempControlNumber";
            this.txtTempControlNumber.Properties.ReadOnly = true;
            this.txtTempControlNumber.Size = new System.Drawing.Size(82, 20);
            this.txtTempControlNumber.TabIndex = 77;
            this.txtTempControlNumber.Visible = false;
            this.txtTempControlNumber.TextChanged += new System.EventHandler(this.txtTempControlNumber_TextChanged);
            // 
            // lblCompany
            // 
            this.lblCompany.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblCompany.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCompany.Location = new System.Drawing.Point(3, 3);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(148, 20);
            this.lblCompany.TabIndex = 79;
            this.lblCompany.Text = "Company Id";
            // 
            // label3
            // 
            this.label3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Location = new System.Drawing.Point(3, 29);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(148, 20);
            this.label3.TabIndex = 55;
            this.label3.Text = "Extender Type";
            // 
            // label1
            // 
            this.label1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(3, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(148, 20);
            this.label1.TabIndex = 53;
            this.label1.Text = "Extender ID";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.lblCompany, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtExtenderId, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtExtenderType, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtCompanyId, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(410, 84);
            this.tableLayoutPanel1.TabIndex = 80;
            // 
            // txtCompanyId
            // 
            this.txtCompanyId.Location = new System.Drawing.Point(157, 3);
            this.txtCompanyId.Name = "txtCompanyId";
            this.txtCompanyId.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtCompanyId.Properties.ReadOnly = true;
            this.txtCompanyId.Size = new System.Drawing.Size(250, 20);
            this.txtCompanyId.TabIndex = 80;
            this.txtCompanyId.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtCompanyId_ButtonClick);
            this.txtCompanyId.EditValueChanged += new System.EventHandler(this.txtCompanyId_EditValueChanged);
            // 
            // FormExtenderRealTimeDataSourceAssociation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(410, 84);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.txtTempControlNumber);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.HelpContextKey = 500004;
            this.Name = "FormExtenderRealTimeDataSourceAssociation";
            this.Text = "FormDataSourceGpTrigger";
            this.Load += new System.EventHandler(this.FormDataSourceGpTrigger_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtExtenderType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtExtenderId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTempControlNumber.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyId.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Common.ScLabel label3;
        private Common.ScLabel label1;
        private DevExpress.XtraEditors.TextEdit txtExtenderType;
        private DevExpress.XtraEditors.TextEdit txtExtenderId;
        private DevExpress.XtraEditors.TextEdit txtTempControlNumber;
        private Common.ScLabel lblCompany;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.ButtonEdit txtCompanyId;
    }
}
