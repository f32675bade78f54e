using DevExpress.XtraEditors;
using lanleRa.PelroTec.Common;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm
{
    public partial class FormMsCrmTenantSelect
    {
        #region Windows Form Designer generated code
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

        private ScLabel lblError;
        private ScLabel lblInfo;
        private CheckEdit cbDefaultOrganisation;
        private GroupControl groupBox1;
        private LookUpEdit cmbOrganisation;
        private ScLabel lblPrompt;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblError = new lanleRa.PelroTec.Common.ScLabel();
            this.lblInfo = new lanleRa.PelroTec.Common.ScLabel();
            this.cbDefaultOrganisation = new DevExpress.XtraEditors.CheckEdit();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.cmbOrganisation = new DevExpress.XtraEditors.LookUpEdit();
            this.lblPrompt = new lanleRa.PelroTec.Common.ScLabel();
            ((System.ComponentModel.ISupportInitialize)(this.cbDefaultOrganisation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbOrganisation.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblError
            // 
            this.lblError.Location = new System.Drawing.Point(12, 9);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(310, 13);
            this.lblError.TabIndex = 0;
            this.lblError.Text = "The organization {0} is not present in this MS CRM 4 Installation.";
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(13, 31);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(280, 13);
            this.lblInfo.TabIndex = 1;
            this.lblInfo.Text = "Please select a MS CRM Organization to use for this import";
            // 
            // cbDefaultOrganisation
            // 
            this.cbDefaultOrganisation.EditValue = true;
            this.cbDefaultOrganisation.Location = new System.Drawing.Point(6, 26);
            this.cbDefaultOrganisation.Name = "cbDefaultOrganisation";
            this.cbDefaultOrganisation.Properties.Caption = "Use the default organization {0} for imports";
            this.cbDefaultOrganisation.Size = new System.Drawing.Size(485, 19);
            this.cbDefaultOrganisation.TabIndex = 2;
            this.cbDefaultOrganisation.CheckedChanged += new System.EventHandler(this.cbDefaultOrganisation_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cmbOrganisation);
            this.groupBox1.Controls.Add(this.lblPrompt);
            this.groupBox1.Controls.Add(this.cbDefaultOrganisation);
            this.groupBox1.Location = new System.Drawing.Point(15, 49);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(504, 72);
            this.groupBox1.TabIndex = 3;
            // 
            // cmbOrganisation
            // 
            this.cmbOrganisation.Enabled = false;
            this.cmbOrganisation.Location = new System.Drawing.Point(370, 45);
            this.cmbOrganisation.Name = "cmbOrganisation";
            this.cmbOrganisation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)});
            this.cmbOrganisation.Properties.NullText = "";
            this.cmbOrganisation.Size = new System.Drawing.Size(121, 20);
            this.cmbOrganisation.TabIndex = 4;
            this.cmbOrganisation.EditValueChanged += new System.EventHandler(this.cmbOrganisation_EditValueChanged);
            // 
            // lblPrompt
            // 
            this.lblPrompt.Enabled = false;
            this.lblPrompt.Location = new System.Drawing.Point(7, 48);
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.Size = new System.Drawing.Size(212, 13);
            this.lblPrompt.TabIndex = 3;
            this.lblPrompt.Text = "Replace organization {0} for this import with";
            // 
            // FormMsCrmTenantSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(533, 134);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.lblError);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormMsCrmTenantSelect";
            this.Text = "MsCrmTenant";
            this.Load += new System.EventHandler(this.FormMsCrmTenantSelect_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cbDefaultOrganisation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cmbOrganisation.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
