namespace lanleRa.PelroTec.Connectors.SalesForce
{
    partial class FormSalesForceLinks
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
            this.cmbSFObject = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label1 = new lanleRa.PelroTec.Common.ScLabel();
            this.label2 = new lanleRa.PelroTec.Common.ScLabel();
            this.cmbLinks = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSFObject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLinks.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbSFObject
            // 
            this.cmbSFObject.Location = new System.Drawing.Point(266, 10);
            this.cmbSFObject.Name = "cmbSFObject";
            this.cmbSFObject.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbSFObject.Size = new System.Drawing.Size(239, 20);
            this.cmbSFObject.TabIndex = 0;
            this.cmbSFObject.SelectedValueChanged += new System.EventHandler(this.cmbSFObject_SelectedValueChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(13, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(188, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Select entity that links to the {0} entity";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(13, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(244, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Select field that you would like to link these entities";
            // 
            // cmbLinks
            // 
            this.cmbLinks.Location = new System.Drawing.Point(266, 33);
            this.cmbLinks.Name = "cmbLinks";
            this.cmbLinks.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbLinks.Size = new System.Drawing.Size(239, 20);
            this.cmbLinks.TabIndex = 4;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(349, 60);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(430, 60);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormSalesForceLinks
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(517, 90);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.cmbLinks);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbSFObject);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpContextKey = 900003;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSalesForceLinks";
            this.Text = "Define SalesForce Links";
            this.Load += new System.EventHandler(this.FormSalesForceLinks_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cmbSFObject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbLinks.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.ComboBoxEdit cmbSFObject;
        private lanleRa.PelroTec.Common.ScLabel label1;
        private lanleRa.PelroTec.Common.ScLabel label2;
        private DevExpress.XtraEditors.ComboBoxEdit cmbLinks;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
