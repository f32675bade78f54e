namespace lanleRa.PelroTec.Connectors.WebService
{
    partial class FormWsDestinationBase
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.txtPassword = new DevExpress.XtraEditors.TextEdit();
            this.txtUserName = new DevExpress.XtraEditors.TextEdit();
            this.txtDomain = new DevExpress.XtraEditors.TextEdit();
            this.chkUseCredntials = new DevExpress.XtraEditors.CheckEdit();
            this.txtServices = new DevExpress.XtraEditors.ButtonEdit();
            this.txtTempControlNumber = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.txtMethod = new DevExpress.XtraEditors.TextEdit();
            this.chkNav = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDomain.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseCredntials.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServices.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTempControlNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMethod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkNav.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 15);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(90, 13);
            this.labelControl1.TabIndex = 26;
            this.labelControl1.Text = "Web Service Name";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(12, 127);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(46, 13);
            this.labelControl3.TabIndex = 33;
            this.labelControl3.Text = "Password";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(12, 108);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(52, 13);
            this.labelControl2.TabIndex = 32;
            this.labelControl2.Text = "User Name";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(12, 89);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(35, 13);
            this.labelControl4.TabIndex = 31;
            this.labelControl4.Text = "Domain";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(160, 124);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Properties.PasswordChar = '*';
            this.txtPassword.Properties.UseSystemPasswordChar = true;
            this.txtPassword.Size = new System.Drawing.Size(272, 20);
            this.txtPassword.TabIndex = 30;
            this.txtPassword.EditValueChanged += new System.EventHandler(this.txtPassword_EditValueChanged);
            this.txtPassword.Leave += new System.EventHandler(this.txtPassword_Leave);
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(160, 105);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(272, 20);
            this.txtUserName.TabIndex = 29;
            this.txtUserName.EditValueChanged += new System.EventHandler(this.txtUserName_EditValueChanged);
            this.txtUserName.Leave += new System.EventHandler(this.txtUserName_Leave);
            // 
            // txtDomain
            // 
            this.txtDomain.Location = new System.Drawing.Point(160, 86);
            this.txtDomain.Name = "txtDomain";
            this.txtDomain.Size = new System.Drawing.Size(272, 20);
            this.txtDomain.TabIndex = 28;
            this.txtDomain.EditValueChanged += new System.EventHandler(this.txtDomain_EditValueChanged);
            this.txtDomain.Leave += new System.EventHandler(this.txtDomain_Leave);
            // 
            // chkUseCredntials
            // 
            this.chkUseCredntials.Location = new System.Drawing.Point(10, 61);
            this.chkUseCredntials.Name = "chkUseCredntials";
            this.chkUseCredntials.Properties.Caption = "Use Credential";
            this.chkUseCredntials.Size = new System.Drawing.Size(210, 19);
            this.chkUseCredntials.TabIndex = 27;
            this.chkUseCredntials.CheckedChanged += new System.EventHandler(this.chkUseCredntials_CheckedChanged);
            // 
            // txtServices
            // 
            this.txtServices.Location = new System.Drawing.Point(160, 12);
            this.txtServices.Name = "txtServices";
            this.txtServices.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtServices.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.txtServices.Size = new System.Drawing.Size(272, 20);
            this.txtServices.TabIndex = 34;
            this.txtServices.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtServices_ButtonClick);
            this.txtServices.EditValueChanged += new System.EventHandler(this.txtServices_EditValueChanged);
            // 
            // txtTempControlNumber
            // 
            this.txtTempControlNumber.Enabled = false;
            this.txtTempControlNumber.Location = new System.Drawing.Point(160, 12);
            this.txtTempControlNumber.Name = "txtTempControlNumber";
            this.txtTempControlNumber.Size = new System.Drawing.Size(100, 20);
            this.txtTempControlNumber.TabIndex = 35;
            this.txtTempControlNumber.Visible = false;
            this.txtTempControlNumber.EditValueChanged += new System.EventHandler(this.txtTempControlNumber_EditValueChanged);
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(12, 34);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(36, 13);
            this.labelControl5.TabIndex = 36;
            this.labelControl5.Text = "Method";
            // 
            // txtMethod
            // 
            this.txtMethod.Location = new System.Drawing.Point(160, 31);
            this.txtMethod.Name = "txtMethod";
            this.txtMethod.Properties.ReadOnly = true;
            this.txtMethod.Size = new System.Drawing.Size(272, 20);
            this.txtMethod.TabIndex = 37;
            this.txtMethod.EditValueChanged += new System.EventHandler(this.txtMethod_EditValueChanged);
            // 
            // chkNav
            // 
            this.chkNav.Location = new System.Drawing.Point(10, 154);
            this.chkNav.Name = "chkNav";
            this.chkNav.Properties.Caption = "Dynamics NAV / Financials";
            this.chkNav.Size = new System.Drawing.Size(210, 19);
            this.chkNav.TabIndex = 38;
            this.chkNav.CheckedChanged += new System.EventHandler(this.chkNav_CheckedChanged);
            // 
            // FormWsDestinationBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(444, 185);
            this.Controls.Add(this.chkNav);
            this.Controls.Add(this.txtMethod);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.txtServices);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.txtDomain);
            this.Controls.Add(this.chkUseCredntials);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.txtTempControlNumber);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.HelpContextKey = 200003;
            this.Name = "FormWsDestinationBase";
            this.Text = "FormWsDestinationBase";
            this.Load += new System.EventHandler(this.FormWsDestinationBase_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDomain.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseCredntials.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServices.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTempControlNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMethod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkNav.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit txtPassword;
        private DevExpress.XtraEditors.TextEdit txtUserName;
        private DevExpress.XtraEditors.TextEdit txtDomain;
        private DevExpress.XtraEditors.CheckEdit chkUseCredntials;
        private DevExpress.XtraEditors.ButtonEdit txtServices;
        private DevExpress.XtraEditors.TextEdit txtTempControlNumber;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit txtMethod;
        private DevExpress.XtraEditors.CheckEdit chkNav;
    }
}
