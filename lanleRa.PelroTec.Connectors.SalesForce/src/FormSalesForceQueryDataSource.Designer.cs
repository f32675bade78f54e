namespace lanleRa.PelroTec.Connectors.SalesForce
{
    partial class FormSalesForceQueryDataSource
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSalesForceQueryDataSource));
            this.txtParsedQuery = new DevExpress.XtraEditors.MemoEdit();
            this.lblPreviewRows = new lanleRa.PelroTec.Common.ScLabel();
            this.btnEditSOQL = new DevExpress.XtraEditors.SimpleButton();
            this.label1 = new lanleRa.PelroTec.Common.ScLabel();
            this.numericUpDown1 = new DevExpress.XtraEditors.SpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.txtParsedQuery.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // txtParsedQuery
            // 
            this.txtParsedQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtParsedQuery.Location = new System.Drawing.Point(12, 25);
            this.txtParsedQuery.Name = "txtParsedQuery";
            this.txtParsedQuery.Properties.ReadOnly = true;
            this.txtParsedQuery.Size = new System.Drawing.Size(477, 142);
            this.txtParsedQuery.TabIndex = 0;
            this.txtParsedQuery.UseOptimizedRendering = true;
            this.txtParsedQuery.EditValueChanged += new System.EventHandler(this.txtParsedQuery_EditValueChanged);
            this.txtParsedQuery.TextChanged += new System.EventHandler(this.txtParsedQuery_TextChanged);
            // 
            // lblPreviewRows
            // 
            this.lblPreviewRows.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPreviewRows.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPreviewRows.Location = new System.Drawing.Point(318, 175);
            this.lblPreviewRows.Name = "lblPreviewRows";
            this.lblPreviewRows.Size = new System.Drawing.Size(68, 13);
            this.lblPreviewRows.TabIndex = 10;
            this.lblPreviewRows.Text = "Preview Rows";
            // 
            // btnEditSOQL
            // 
            this.btnEditSOQL.Image = ((System.Drawing.Image)(resources.GetObject("btnEditSOQL.Image")));
            this.btnEditSOQL.Location = new System.Drawing.Point(12, 171);
            this.btnEditSOQL.Name = "btnEditSOQL";
            this.btnEditSOQL.Size = new System.Drawing.Size(91, 23);
            this.btnEditSOQL.TabIndex = 12;
            this.btnEditSOQL.Text = "Edit SOQL";
            this.btnEditSOQL.Click += new System.EventHandler(this.btnEditSOQL_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(9, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(170, 13);
            this.label1.TabIndex = 13;
            this.label1.Text = "SalesForce Object Query Language";
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDown1.Location = new System.Drawing.Point(421, 172);
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.numericUpDown1.Size = new System.Drawing.Size(68, 20);
            this.numericUpDown1.TabIndex = 14;
            this.numericUpDown1.EditValueChanged += new System.EventHandler(this.numericUpDown1_EditValueChanged);
            // 
            // FormSalesForceQueryDataSource
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(501, 202);
            this.Controls.Add(this.numericUpDown1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnEditSOQL);
            this.Controls.Add(this.lblPreviewRows);
            this.Controls.Add(this.txtParsedQuery);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.HelpContextKey = 900004;
            this.Name = "FormSalesForceQueryDataSource";
            this.Text = "FormSalesForceQueryDataSource";
            this.Load += new System.EventHandler(this.FormSalesForceQueryDataSource_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtParsedQuery.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.MemoEdit txtParsedQuery;
        private lanleRa.PelroTec.Common.ScLabel lblPreviewRows;
        private DevExpress.XtraEditors.SimpleButton btnEditSOQL;
        private lanleRa.PelroTec.Common.ScLabel label1;
        private DevExpress.XtraEditors.SpinEdit numericUpDown1;
    }
}
