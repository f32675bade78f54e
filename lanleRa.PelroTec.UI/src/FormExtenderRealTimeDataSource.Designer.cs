namespace lanleRa.PelroTec.UI
{
    partial class FormExtenderRealTimeDataSource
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
            this.cmbExtenderType = new System.Windows.Forms.ComboBox();
            this.cmbExtenderID = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtPhysicalName = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // cmbExtenderType
            // 
            this.cmbExtenderType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExtenderType.FormattingEnabled = true;
            this.cmbExtenderType.Location = new System.Drawing.Point(159, 4);
            this.cmbExtenderType.Name = "cmbExtenderType";
            this.cmbExtenderType.Size = new System.Drawing.Size(222, 21);
            this.cmbExtenderType.TabIndex = 52;
            this.cmbExtenderType.SelectionChangeCommitted += new System.EventHandler(this.cmbExtenderType_SelectionChangeCommitted);
            // 
            // cmbExtenderID
            // 
            this.cmbExtenderID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExtenderID.FormattingEnabled = true;
            this.cmbExtenderID.Location = new System.Drawing.Point(159, 31);
            this.cmbExtenderID.Name = "cmbExtenderID";
            this.cmbExtenderID.Size = new System.Drawing.Size(222, 21);
            this.cmbExtenderID.TabIndex = 50;
            this.cmbExtenderID.SelectionChangeCommitted += new System.EventHandler(this.cmbExtenderID_SelectionChangeCommitted);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(3, 7);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(119, 13);
            this.label3.TabIndex = 55;
            this.label3.Text = "Extender Type";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(119, 13);
            this.label1.TabIndex = 53;
            this.label1.Text = "Extender ID";
            // 
            // txtPhysicalName
            // 
            this.txtPhysicalName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPhysicalName.Location = new System.Drawing.Point(0, 83);
            this.txtPhysicalName.Multiline = true;
            this.txtPhysicalName.Name = "txtPhysicalName";
            this.txtPhysicalName.ReadOnly = true;
            this.txtPhysicalName.Size = new System.Drawing.Size(279, 21);
            this.txtPhysicalName.TabIndex = 62;
            // 
            // FormExtenderRealTimeDataSource
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(501, 60);
            this.Controls.Add(this.txtPhysicalName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbExtenderType);
            this.Controls.Add(this.cmbExtenderID);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormExtenderRealTimeDataSource";
            this.Text = "FormDataSourceGpTrigger";
            this.Load += new System.EventHandler(this.FormDataSourceGpTrigger_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cmbExtenderType;
        private System.Windows.Forms.ComboBox cmbExtenderID;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtPhysicalName;
    }
}
