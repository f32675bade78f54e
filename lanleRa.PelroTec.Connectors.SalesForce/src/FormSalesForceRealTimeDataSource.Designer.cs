namespace lanleRa.PelroTec.Connectors.SalesForce
{
    partial class FormSalesForceRealTimeDataSource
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSalesForceRealTimeDataSource));
            this.label1 = new lanleRa.PelroTec.Common.ScLabel();
            this.btnCheckSoql = new DevExpress.XtraEditors.SimpleButton();
            this.buttonEditEntity = new DevExpress.XtraEditors.ButtonEdit();
            this.btnFilterColumns = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditEntity.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(26, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "SalesForce Entity";
            // 
            // btnCheckSoql
            // 
            this.btnCheckSoql.Image = ((System.Drawing.Image)(resources.GetObject("btnCheckSoql.Image")));
            this.btnCheckSoql.Location = new System.Drawing.Point(381, 49);
            this.btnCheckSoql.Name = "btnCheckSoql";
            this.btnCheckSoql.Size = new System.Drawing.Size(95, 23);
            this.btnCheckSoql.TabIndex = 72;
            this.btnCheckSoql.Text = "Check SOQL";
            this.btnCheckSoql.Click += new System.EventHandler(this.btnCheckSoql_Click);
            // 
            // buttonEditEntity
            // 
            this.buttonEditEntity.Location = new System.Drawing.Point(134, 20);
            this.buttonEditEntity.Name = "buttonEditEntity";
            this.buttonEditEntity.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditEntity.Properties.ReadOnly = true;
            this.buttonEditEntity.Size = new System.Drawing.Size(342, 20);
            this.buttonEditEntity.TabIndex = 73;
            this.buttonEditEntity.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditEntity_ButtonClick);
            this.buttonEditEntity.EditValueChanged += new System.EventHandler(this.buttonEditEntity_EditValueChanged);
            // 
            // btnFilterColumns
            // 
            this.btnFilterColumns.Location = new System.Drawing.Point(134, 49);
            this.btnFilterColumns.Name = "btnFilterColumns";
            this.btnFilterColumns.Size = new System.Drawing.Size(126, 23);
            this.btnFilterColumns.TabIndex = 74;
            this.btnFilterColumns.Text = "Restrict Columns ...";
            this.btnFilterColumns.Click += new System.EventHandler(this.btnFilterColumns_Click);
            // 
            // FormSalesForceRealTimeDataSource
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(501, 89);
            this.Controls.Add(this.btnFilterColumns);
            this.Controls.Add(this.buttonEditEntity);
            this.Controls.Add(this.btnCheckSoql);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.HelpContextKey = 900005;
            this.Name = "FormSalesForceRealTimeDataSource";
            this.Text = " ";
            this.Load += new System.EventHandler(this.FormSalesForceRealTimeDataSource_Load);
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditEntity.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private lanleRa.PelroTec.Common.ScLabel label1;
        private DevExpress.XtraEditors.SimpleButton btnCheckSoql;
        private DevExpress.XtraEditors.ButtonEdit buttonEditEntity;
        private DevExpress.XtraEditors.SimpleButton btnFilterColumns;
    }
}
