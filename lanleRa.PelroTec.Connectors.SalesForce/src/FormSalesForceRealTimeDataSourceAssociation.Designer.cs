namespace lanleRa.PelroTec.Connectors.SalesForce
{
    partial class FormSalesForceRealTimeDataSourceAssociation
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new lanleRa.PelroTec.Common.ScLabel();
            this.txtTempControlNumber = new DevExpress.XtraEditors.TextEdit();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.txtEntity = new DevExpress.XtraEditors.ButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTempControlNumber.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEntity.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(3, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(148, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "SalesForce Entity";
            // 
            // txtTempControlNumber
            // 
            this.txtTempControlNumber.Location = new System.Drawing.Point(209, 10);
            this.txtTempControlNumber.Name = "txtTempControlNumber";
            this.txtTempControlNumber.Properties.ReadOnly = true;
            this.txtTempControlNumber.Size = new System.Drawing.Size(98, 20);
            this.txtTempControlNumber.TabIndex = 78;
            this.txtTempControlNumber.Visible = false;
            this.txtTempControlNumber.TextChanged += new System.EventHandler(this.txtTempControlNumber_TextChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtEntity, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(399, 46);
            this.tableLayoutPanel1.TabIndex = 79;
            // 
            // txtEntity
            // 
            this.txtEntity.Location = new System.Drawing.Point(157, 13);
            this.txtEntity.Name = "txtEntity";
            this.txtEntity.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtEntity.Properties.ReadOnly = true;
            this.txtEntity.Size = new System.Drawing.Size(230, 20);
            this.txtEntity.TabIndex = 78;
            this.txtEntity.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtEntity_ButtonClick);
            this.txtEntity.EditValueChanged += new System.EventHandler(this.txtEntity_EditValueChanged);
            this.txtEntity.TextChanged += new System.EventHandler(this.txtEntity_TextChanged);
            // 
            // FormSalesForceRealTimeDataSourceAssociation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(399, 46);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.txtTempControlNumber);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.HelpContextKey = 900005;
            this.Name = "FormSalesForceRealTimeDataSourceAssociation";
            this.Text = "FormSalesForceRealTimeDataSourceAssociation";
            this.Load += new System.EventHandler(this.FormSalesForceRealTimeDataSourceAssociation_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtTempControlNumber.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtEntity.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private lanleRa.PelroTec.Common.ScLabel label1;
        private DevExpress.XtraEditors.TextEdit txtTempControlNumber;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.ButtonEdit txtEntity;
    }
}
