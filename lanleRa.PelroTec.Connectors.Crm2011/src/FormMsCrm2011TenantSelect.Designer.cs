namespace lanleRa.PelroTec.Connectors.Crm2011
{
    partial class FormMsCrm2011TenantSelect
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMsCrm2011TenantSelect));
            this.lblError = new lanleRa.PelroTec.Common.ScLabel();
            this.lblInfo = new lanleRa.PelroTec.Common.ScLabel();
            this.cbDefaultOrganisation = new DevExpress.XtraEditors.CheckEdit();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.cmbOrganisation = new DevExpress.XtraEditors.LookUpEdit();
            this.lblPrompt = new lanleRa.PelroTec.Common.ScLabel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.cbDefaultOrganisation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOrganisation.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblError
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.lblError, 3);
            resources.ApplyResources(this.lblError, "lblError");
            this.lblError.Name = "lblError";
            // 
            // lblInfo
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.lblInfo, 3);
            resources.ApplyResources(this.lblInfo, "lblInfo");
            this.lblInfo.Name = "lblInfo";
            // 
            // cbDefaultOrganisation
            // 
            resources.ApplyResources(this.cbDefaultOrganisation, "cbDefaultOrganisation");
            this.cbDefaultOrganisation.Name = "cbDefaultOrganisation";
            this.cbDefaultOrganisation.Properties.Caption = resources.GetString("cbDefaultOrganisation.Properties.Caption");
            this.cbDefaultOrganisation.CheckedChanged += new System.EventHandler(this.cbDefaultOrganisation_CheckedChanged);
            // 
            // groupBox1
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.groupBox1, 3);
            this.groupBox1.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.cbDefaultOrganisation, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.cmbOrganisation, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblPrompt, 0, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // cmbOrganisation
            // 
            resources.ApplyResources(this.cmbOrganisation, "cmbOrganisation");
            this.cmbOrganisation.Name = "cmbOrganisation";
            this.cmbOrganisation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbOrganisation.Properties.Buttons"))))});
            this.cmbOrganisation.Properties.NullText = resources.GetString("cmbOrganisation.Properties.NullText");
            this.cmbOrganisation.EditValueChanged += new System.EventHandler(this.cmbOrganisation_EditValueChanged);
            // 
            // lblPrompt
            // 
            resources.ApplyResources(this.lblPrompt, "lblPrompt");
            this.lblPrompt.Name = "lblPrompt";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblError, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblInfo, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // FormMsCrm2011TenantSelect
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.HelpContextKey = 700009;
            this.Name = "FormMsCrm2011TenantSelect";
            this.Load += new System.EventHandler(this.FormMsCrmTenantSelect_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cbDefaultOrganisation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbOrganisation.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private lanleRa.PelroTec.Common.ScLabel lblError;
        private lanleRa.PelroTec.Common.ScLabel lblInfo;
        private DevExpress.XtraEditors.CheckEdit cbDefaultOrganisation;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private DevExpress.XtraEditors.LookUpEdit cmbOrganisation;
        private lanleRa.PelroTec.Common.ScLabel lblPrompt;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
    }
}
