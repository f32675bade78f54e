namespace lanleRa.PelroTec.Connectors.Nav
{
	partial class FormMsNavTenantSelect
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
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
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
			this.lblInfo = new lanleRa.PelroTec.Common.ScLabel();
			this.lblError = new lanleRa.PelroTec.Common.ScLabel();
			this.cmbCompany = new DevExpress.XtraEditors.LookUpEdit();
			this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
			this.lblPrompt = new lanleRa.PelroTec.Common.ScLabel();
			this.cbDefaultOrganisation = new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.cmbCompany.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbDefaultOrganisation.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// lblInfo
			// 
			this.lblInfo.Location = new System.Drawing.Point(13, 31);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(255, 13);
			this.lblInfo.TabIndex = 3;
			this.lblInfo.Text = "Please select a MS GP Company to use for this import";
			// 
			// lblError
			// 
			this.lblError.Location = new System.Drawing.Point(12, 9);
			this.lblError.Name = "lblError";
			this.lblError.Size = new System.Drawing.Size(276, 13);
			this.lblError.TabIndex = 2;
			this.lblError.Text = "The company {0} is not present in this MS GP Installation.";
			// 
			// cmbCompany
			// 
			this.cmbCompany.Enabled = false;
			this.cmbCompany.Location = new System.Drawing.Point(343, 43);
			this.cmbCompany.Name = "cmbCompany";
			this.cmbCompany.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cmbCompany.Properties.NullText = "";
			this.cmbCompany.Size = new System.Drawing.Size(156, 20);
			this.cmbCompany.TabIndex = 4;
			this.cmbCompany.EditValueChanged += new System.EventHandler(this.cmbCompany_EditValueChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.cmbCompany);
			this.groupBox1.Controls.Add(this.lblPrompt);
			this.groupBox1.Controls.Add(this.cbDefaultOrganisation);
			this.groupBox1.Location = new System.Drawing.Point(17, 49);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(504, 72);
			this.groupBox1.TabIndex = 4;
			// 
			// lblPrompt
			// 
			this.lblPrompt.Enabled = false;
			this.lblPrompt.Location = new System.Drawing.Point(7, 46);
			this.lblPrompt.Name = "lblPrompt";
			this.lblPrompt.Size = new System.Drawing.Size(196, 13);
			this.lblPrompt.TabIndex = 3;
			this.lblPrompt.Text = "Replace company {0} for this import with";
			// 
			// cbDefaultOrganisation
			// 
			this.cbDefaultOrganisation.EditValue = true;
			this.cbDefaultOrganisation.Location = new System.Drawing.Point(6, 24);
			this.cbDefaultOrganisation.Name = "cbDefaultOrganisation";
			this.cbDefaultOrganisation.Properties.Caption = "Use the default company {0} for imports";
			this.cbDefaultOrganisation.Size = new System.Drawing.Size(493, 19);
			this.cbDefaultOrganisation.TabIndex = 2;
			this.cbDefaultOrganisation.CheckedChanged += new System.EventHandler(this.cbDefaultOrganisation_CheckedChanged);
			// 
			// FormMsGpTenantSelect
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(539, 137);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.lblInfo);
			this.Controls.Add(this.lblError);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormMsGpTenantSelect";
			this.Text = "FormMsGpTenantSelect";
			this.Load += new System.EventHandler(this.FormMsGpTenantSelect_Load);
			((System.ComponentModel.ISupportInitialize)(this.cmbCompany.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cbDefaultOrganisation.Properties)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private lanleRa.PelroTec.Common.ScLabel lblInfo;
		private lanleRa.PelroTec.Common.ScLabel lblError;
		private DevExpress.XtraEditors.LookUpEdit cmbCompany;
		private DevExpress.XtraEditors.GroupControl groupBox1;
		private lanleRa.PelroTec.Common.ScLabel lblPrompt;
		private DevExpress.XtraEditors.CheckEdit cbDefaultOrganisation;
	}
}
