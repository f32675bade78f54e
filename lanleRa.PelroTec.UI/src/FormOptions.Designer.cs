namespace lanleRa.PelroTec.UI
{
    partial class FormOptions
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new lanleRa.PelroTec.Common.GpToolBarButton();
            this.rbCSharp = new System.Windows.Forms.RadioButton();
            this.rbVB = new System.Windows.Forms.RadioButton();
            this.gpScriptLanguage = new System.Windows.Forms.GroupBox();
            this.groupBoxLog = new System.Windows.Forms.GroupBox();
            this.chkLogXml = new System.Windows.Forms.CheckBox();
            this.chkLogSourceData = new System.Windows.Forms.CheckBox();
            this.chkLogSuccess = new System.Windows.Forms.CheckBox();
            this.chkLogError = new System.Windows.Forms.CheckBox();
            this.chkEnableLog = new System.Windows.Forms.CheckBox();
            this.chkLogDebug = new System.Windows.Forms.CheckBox();
            this.chkUse = new System.Windows.Forms.CheckBox();
            this.gbDebug = new System.Windows.Forms.GroupBox();
            this.chkLogWebservice = new System.Windows.Forms.CheckBox();
            this.chkLogDebugSchedule = new System.Windows.Forms.CheckBox();
            this.chkValidate = new System.Windows.Forms.CheckBox();
            this.chkLogDocumentDetails = new System.Windows.Forms.CheckBox();
            this.chkLogDocumentTasks = new System.Windows.Forms.CheckBox();
            this.chkLogDocuments = new System.Windows.Forms.CheckBox();
            this.chkLogMapTasks = new System.Windows.Forms.CheckBox();
            this.chkLogMapDetails = new System.Windows.Forms.CheckBox();
            this.txtRunMapAsUser = new lanleRa.PelroTec.Common.GpTextBox();
            this.chkRunAsUser = new System.Windows.Forms.CheckBox();
            this.groupBoxUser = new System.Windows.Forms.GroupBox();
            this.btnUserLookup = new System.Windows.Forms.Button();
            this.label1 = new lanleRa.PelroTec.Common.ScLabel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkReturnFailIfNoData = new System.Windows.Forms.CheckBox();
            this.chkReturnSuccessIfNoData = new System.Windows.Forms.CheckBox();
            this.scLabel1 = new lanleRa.PelroTec.Common.ScLabel();
            this.gpScriptLanguage.SuspendLayout();
            this.groupBoxLog.SuspendLayout();
            this.gbDebug.SuspendLayout();
            this.groupBoxUser.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.FlatAppearance.BorderSize = 0;
            this.btnOK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnOK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Image = global::lanleRa.PelroTec.UI.Properties.Resources._16_succeeded;
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOK.Location = new System.Drawing.Point(-1, 0);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(66, 24);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // rbCSharp
            // 
            this.rbCSharp.AutoSize = true;
            this.rbCSharp.Location = new System.Drawing.Point(20, 29);
            this.rbCSharp.Name = "rbCSharp";
            this.rbCSharp.Size = new System.Drawing.Size(64, 17);
            this.rbCSharp.TabIndex = 5;
            this.rbCSharp.TabStop = true;
            this.rbCSharp.Text = "C# .Net";
            this.rbCSharp.UseVisualStyleBackColor = true;
            this.rbCSharp.CheckedChanged += new System.EventHandler(this.rbCSharp_CheckedChanged);
            // 
            // rbVB
            // 
            this.rbVB.AutoSize = true;
            this.rbVB.Location = new System.Drawing.Point(99, 29);
            this.rbVB.Name = "rbVB";
            this.rbVB.Size = new System.Drawing.Size(61, 17);
            this.rbVB.TabIndex = 6;
            this.rbVB.TabStop = true;
            this.rbVB.Text = "VB .Net";
            this.rbVB.UseVisualStyleBackColor = true;
            this.rbVB.CheckedChanged += new System.EventHandler(this.rbVB_CheckedChanged);
            // 
            // gpScriptLanguage
            // 
            this.gpScriptLanguage.Controls.Add(this.rbCSharp);
            this.gpScriptLanguage.Controls.Add(this.rbVB);
            this.gpScriptLanguage.Location = new System.Drawing.Point(8, 272);
            this.gpScriptLanguage.Name = "gpScriptLanguage";
            this.gpScriptLanguage.Size = new System.Drawing.Size(465, 68);
            this.gpScriptLanguage.TabIndex = 8;
            this.gpScriptLanguage.TabStop = false;
            this.gpScriptLanguage.Text = "Script Language";
            // 
            // groupBoxLog
            // 
            this.groupBoxLog.Controls.Add(this.chkLogXml);
            this.groupBoxLog.Controls.Add(this.chkLogSourceData);
            this.groupBoxLog.Controls.Add(this.chkLogSuccess);
            this.groupBoxLog.Controls.Add(this.chkLogError);
            this.groupBoxLog.Controls.Add(this.chkEnableLog);
            this.groupBoxLog.Location = new System.Drawing.Point(8, 189);
            this.groupBoxLog.Name = "groupBoxLog";
            this.groupBoxLog.Size = new System.Drawing.Size(465, 77);
            this.groupBoxLog.TabIndex = 9;
            this.groupBoxLog.TabStop = false;
            // 
            // chkLogXml
            // 
            this.chkLogXml.AutoSize = true;
            this.chkLogXml.Location = new System.Drawing.Point(292, 45);
            this.chkLogXml.Name = "chkLogXml";
            this.chkLogXml.Size = new System.Drawing.Size(62, 17);
            this.chkLogXml.TabIndex = 14;
            this.chkLogXml.Text = "Log Xml";
            this.chkLogXml.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkLogXml.UseVisualStyleBackColor = true;
            this.chkLogXml.CheckedChanged += new System.EventHandler(this.chkLogXml_CheckedChanged);
            // 
            // chkLogSourceData
            // 
            this.chkLogSourceData.AutoSize = true;
            this.chkLogSourceData.Location = new System.Drawing.Point(30, 45);
            this.chkLogSourceData.Name = "chkLogSourceData";
            this.chkLogSourceData.Size = new System.Drawing.Size(132, 17);
            this.chkLogSourceData.TabIndex = 13;
            this.chkLogSourceData.Text = "Log Error Source Data";
            this.chkLogSourceData.UseVisualStyleBackColor = true;
            this.chkLogSourceData.CheckedChanged += new System.EventHandler(this.chkLogSourceData_CheckedChanged);
            // 
            // chkLogSuccess
            // 
            this.chkLogSuccess.AutoSize = true;
            this.chkLogSuccess.Location = new System.Drawing.Point(292, 19);
            this.chkLogSuccess.Name = "chkLogSuccess";
            this.chkLogSuccess.Size = new System.Drawing.Size(95, 17);
            this.chkLogSuccess.TabIndex = 12;
            this.chkLogSuccess.Text = "Log Successes";
            this.chkLogSuccess.UseVisualStyleBackColor = true;
            this.chkLogSuccess.CheckedChanged += new System.EventHandler(this.chkLogSuccess_CheckedChanged);
            // 
            // chkLogError
            // 
            this.chkLogError.AutoSize = true;
            this.chkLogError.Location = new System.Drawing.Point(30, 19);
            this.chkLogError.Name = "chkLogError";
            this.chkLogError.Size = new System.Drawing.Size(75, 17);
            this.chkLogError.TabIndex = 11;
            this.chkLogError.Text = "Log Errors";
            this.chkLogError.UseVisualStyleBackColor = true;
            this.chkLogError.CheckedChanged += new System.EventHandler(this.chkLogError_CheckedChanged);
            // 
            // chkEnableLog
            // 
            this.chkEnableLog.AutoSize = true;
            this.chkEnableLog.Location = new System.Drawing.Point(8, -1);
            this.chkEnableLog.Name = "chkEnableLog";
            this.chkEnableLog.Size = new System.Drawing.Size(64, 17);
            this.chkEnableLog.TabIndex = 10;
            this.chkEnableLog.Text = "Use Log";
            this.chkEnableLog.UseVisualStyleBackColor = true;
            this.chkEnableLog.CheckedChanged += new System.EventHandler(this.chkUse_CheckedChanged);
            // 
            // chkLogDebug
            // 
            this.chkLogDebug.AutoSize = true;
            this.chkLogDebug.Location = new System.Drawing.Point(8, 0);
            this.chkLogDebug.Name = "chkLogDebug";
            this.chkLogDebug.Size = new System.Drawing.Size(57, 17);
            this.chkLogDebug.TabIndex = 15;
            this.chkLogDebug.Text = "Debug";
            this.chkLogDebug.UseVisualStyleBackColor = true;
            this.chkLogDebug.CheckedChanged += new System.EventHandler(this.chkLogDebug_CheckedChanged);
            // 
            // chkUse
            // 
            this.chkUse.AutoSize = true;
            this.chkUse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.chkUse.Location = new System.Drawing.Point(7, -3);
            this.chkUse.Name = "chkUse";
            this.chkUse.Size = new System.Drawing.Size(80, 17);
            this.chkUse.TabIndex = 4;
            this.chkUse.Text = "Enable Log";
            this.chkUse.UseVisualStyleBackColor = true;
            this.chkUse.CheckedChanged += new System.EventHandler(this.chkUse_CheckedChanged);
            // 
            // gbDebug
            // 
            this.gbDebug.Controls.Add(this.chkLogWebservice);
            this.gbDebug.Controls.Add(this.chkLogDebugSchedule);
            this.gbDebug.Controls.Add(this.chkValidate);
            this.gbDebug.Controls.Add(this.chkLogDocumentDetails);
            this.gbDebug.Controls.Add(this.chkLogDocumentTasks);
            this.gbDebug.Controls.Add(this.chkLogDocuments);
            this.gbDebug.Controls.Add(this.chkLogMapTasks);
            this.gbDebug.Controls.Add(this.chkLogMapDetails);
            this.gbDebug.Controls.Add(this.chkLogDebug);
            this.gbDebug.Location = new System.Drawing.Point(8, 346);
            this.gbDebug.Name = "gbDebug";
            this.gbDebug.Size = new System.Drawing.Size(465, 138);
            this.gbDebug.TabIndex = 10;
            this.gbDebug.TabStop = false;
            // 
            // chkLogWebservice
            // 
            this.chkLogWebservice.AutoSize = true;
            this.chkLogWebservice.Location = new System.Drawing.Point(292, 115);
            this.chkLogWebservice.Name = "chkLogWebservice";
            this.chkLogWebservice.Size = new System.Drawing.Size(142, 17);
            this.chkLogWebservice.TabIndex = 24;
            this.chkLogWebservice.Text = "Log Web Service Events";
            this.chkLogWebservice.UseVisualStyleBackColor = true;
            this.chkLogWebservice.CheckedChanged += new System.EventHandler(this.chkLogWebservice_CheckedChanged);
            // 
            // chkLogDebugSchedule
            // 
            this.chkLogDebugSchedule.AutoSize = true;
            this.chkLogDebugSchedule.Location = new System.Drawing.Point(30, 115);
            this.chkLogDebugSchedule.Name = "chkLogDebugSchedule";
            this.chkLogDebugSchedule.Size = new System.Drawing.Size(125, 17);
            this.chkLogDebugSchedule.TabIndex = 23;
            this.chkLogDebugSchedule.Text = "Log Schedule Events";
            this.chkLogDebugSchedule.UseVisualStyleBackColor = true;
            this.chkLogDebugSchedule.CheckedChanged += new System.EventHandler(this.chkLogDebugSchedule_CheckedChanged);
            // 
            // chkValidate
            // 
            this.chkValidate.AutoSize = true;
            this.chkValidate.Location = new System.Drawing.Point(292, 76);
            this.chkValidate.Name = "chkValidate";
            this.chkValidate.Size = new System.Drawing.Size(122, 17);
            this.chkValidate.TabIndex = 22;
            this.chkValidate.Text = "Validate Data Types";
            this.chkValidate.UseVisualStyleBackColor = true;
            this.chkValidate.CheckedChanged += new System.EventHandler(this.chkValidate_CheckedChanged);
            // 
            // chkLogDocumentDetails
            // 
            this.chkLogDocumentDetails.AutoSize = true;
            this.chkLogDocumentDetails.Location = new System.Drawing.Point(55, 76);
            this.chkLogDocumentDetails.Name = "chkLogDocumentDetails";
            this.chkLogDocumentDetails.Size = new System.Drawing.Size(109, 17);
            this.chkLogDocumentDetails.TabIndex = 21;
            this.chkLogDocumentDetails.Text = "Document Details";
            this.chkLogDocumentDetails.UseVisualStyleBackColor = true;
            this.chkLogDocumentDetails.CheckedChanged += new System.EventHandler(this.chkLogDocumentDetails_CheckedChanged);
            // 
            // chkLogDocumentTasks
            // 
            this.chkLogDocumentTasks.AutoSize = true;
            this.chkLogDocumentTasks.Location = new System.Drawing.Point(55, 53);
            this.chkLogDocumentTasks.Name = "chkLogDocumentTasks";
            this.chkLogDocumentTasks.Size = new System.Drawing.Size(104, 17);
            this.chkLogDocumentTasks.TabIndex = 19;
            this.chkLogDocumentTasks.Text = "Document Tasks";
            this.chkLogDocumentTasks.UseVisualStyleBackColor = true;
            this.chkLogDocumentTasks.CheckedChanged += new System.EventHandler(this.chkLogDocumentTasks_CheckedChanged);
            // 
            // chkLogDocuments
            // 
            this.chkLogDocuments.AutoSize = true;
            this.chkLogDocuments.Location = new System.Drawing.Point(30, 30);
            this.chkLogDocuments.Name = "chkLogDocuments";
            this.chkLogDocuments.Size = new System.Drawing.Size(102, 17);
            this.chkLogDocuments.TabIndex = 18;
            this.chkLogDocuments.Text = "Map Documents";
            this.chkLogDocuments.UseVisualStyleBackColor = true;
            this.chkLogDocuments.CheckedChanged += new System.EventHandler(this.chkLogDocuments_CheckedChanged);
            // 
            // chkLogMapTasks
            // 
            this.chkLogMapTasks.AutoSize = true;
            this.chkLogMapTasks.Location = new System.Drawing.Point(292, 53);
            this.chkLogMapTasks.Name = "chkLogMapTasks";
            this.chkLogMapTasks.Size = new System.Drawing.Size(76, 17);
            this.chkLogMapTasks.TabIndex = 17;
            this.chkLogMapTasks.Text = "Map Tasks";
            this.chkLogMapTasks.UseVisualStyleBackColor = true;
            this.chkLogMapTasks.CheckedChanged += new System.EventHandler(this.chkLogMapTasks_CheckedChanged);
            // 
            // chkLogMapDetails
            // 
            this.chkLogMapDetails.AutoSize = true;
            this.chkLogMapDetails.Location = new System.Drawing.Point(292, 30);
            this.chkLogMapDetails.Name = "chkLogMapDetails";
            this.chkLogMapDetails.Size = new System.Drawing.Size(81, 17);
            this.chkLogMapDetails.TabIndex = 16;
            this.chkLogMapDetails.Text = "Map Details";
            this.chkLogMapDetails.UseVisualStyleBackColor = true;
            this.chkLogMapDetails.CheckedChanged += new System.EventHandler(this.chkLogMapDetails_CheckedChanged);
            // 
            // txtRunMapAsUser
            // 
            this.txtRunMapAsUser.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.txtRunMapAsUser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRunMapAsUser.Location = new System.Drawing.Point(95, 18);
            this.txtRunMapAsUser.Multiline = true;
            this.txtRunMapAsUser.Name = "txtRunMapAsUser";
            this.txtRunMapAsUser.ReadOnly = true;
            this.txtRunMapAsUser.Size = new System.Drawing.Size(340, 20);
            this.txtRunMapAsUser.TabIndex = 11;
            // 
            // chkRunAsUser
            // 
            this.chkRunAsUser.AutoSize = true;
            this.chkRunAsUser.Location = new System.Drawing.Point(17, 33);
            this.chkRunAsUser.Name = "chkRunAsUser";
            this.chkRunAsUser.Size = new System.Drawing.Size(153, 17);
            this.chkRunAsUser.TabIndex = 12;
            this.chkRunAsUser.Text = "Run Map as Specified User";
            this.chkRunAsUser.UseVisualStyleBackColor = true;
            this.chkRunAsUser.CheckedChanged += new System.EventHandler(this.chkRunAsUser_CheckedChanged);
            // 
            // groupBoxUser
            // 
            this.groupBoxUser.Controls.Add(this.scLabel1);
            this.groupBoxUser.Controls.Add(this.btnUserLookup);
            this.groupBoxUser.Controls.Add(this.label1);
            this.groupBoxUser.Controls.Add(this.txtRunMapAsUser);
            this.groupBoxUser.Location = new System.Drawing.Point(8, 33);
            this.groupBoxUser.Name = "groupBoxUser";
            this.groupBoxUser.Size = new System.Drawing.Size(465, 68);
            this.groupBoxUser.TabIndex = 13;
            this.groupBoxUser.TabStop = false;
            // 
            // btnUserLookup
            // 
            this.btnUserLookup.BackColor = System.Drawing.Color.Transparent;
            this.btnUserLookup.FlatAppearance.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.btnUserLookup.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnUserLookup.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnUserLookup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUserLookup.Image = global::lanleRa.PelroTec.UI.Properties.Resources.Field_Lookup;
            this.btnUserLookup.Location = new System.Drawing.Point(439, 18);
            this.btnUserLookup.Name = "btnUserLookup";
            this.btnUserLookup.Size = new System.Drawing.Size(20, 20);
            this.btnUserLookup.TabIndex = 13;
            this.btnUserLookup.TabStop = false;
            this.btnUserLookup.UseVisualStyleBackColor = false;
            this.btnUserLookup.Click += new System.EventHandler(this.btnUserLookup_Click);
            // 
            // label1
            // 
            this.label1.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.label1.Appearance.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(9, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(22, 13);
            this.label1.TabIndex = 12;
            this.label1.Text = "User";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkReturnFailIfNoData);
            this.groupBox1.Controls.Add(this.chkReturnSuccessIfNoData);
            this.groupBox1.Location = new System.Drawing.Point(8, 108);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(465, 75);
            this.groupBox1.TabIndex = 14;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "If there is no data returned from this maps data source";
            // 
            // chkReturnFailIfNoData
            // 
            this.chkReturnFailIfNoData.AutoSize = true;
            this.chkReturnFailIfNoData.Location = new System.Drawing.Point(30, 43);
            this.chkReturnFailIfNoData.Name = "chkReturnFailIfNoData";
            this.chkReturnFailIfNoData.Size = new System.Drawing.Size(224, 17);
            this.chkReturnFailIfNoData.TabIndex = 1;
            this.chkReturnFailIfNoData.Text = "Return map failure if no data for this map";
            this.chkReturnFailIfNoData.UseVisualStyleBackColor = true;
            this.chkReturnFailIfNoData.CheckedChanged += new System.EventHandler(this.chkReturnFailIfNoData_CheckedChanged);
            // 
            // chkReturnSuccessIfNoData
            // 
            this.chkReturnSuccessIfNoData.AutoSize = true;
            this.chkReturnSuccessIfNoData.Location = new System.Drawing.Point(30, 20);
            this.chkReturnSuccessIfNoData.Name = "chkReturnSuccessIfNoData";
            this.chkReturnSuccessIfNoData.Size = new System.Drawing.Size(231, 17);
            this.chkReturnSuccessIfNoData.TabIndex = 0;
            this.chkReturnSuccessIfNoData.Text = "Return map success if no data for this map";
            this.chkReturnSuccessIfNoData.UseVisualStyleBackColor = true;
            this.chkReturnSuccessIfNoData.CheckedChanged += new System.EventHandler(this.chkReturnSuccessIfNoData_CheckedChanged);
            // 
            // scLabel1
            // 
            this.scLabel1.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.scLabel1.Appearance.ForeColor = System.Drawing.Color.Black;
            this.scLabel1.Location = new System.Drawing.Point(9, 48);
            this.scLabel1.Name = "scLabel1";
            this.scLabel1.Size = new System.Drawing.Size(22, 13);
            this.scLabel1.TabIndex = 14;
            this.scLabel1.Text = "User";
            // 
            // FormOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(481, 496);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.chkRunAsUser);
            this.Controls.Add(this.gbDebug);
            this.Controls.Add(this.groupBoxLog);
            this.Controls.Add(this.gpScriptLanguage);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBoxUser);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormOptions";
            this.Text = "Options";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormErrorPath_FormClosing);
            this.Load += new System.EventHandler(this.FormErrorPath_Load);
            this.gpScriptLanguage.ResumeLayout(false);
            this.gpScriptLanguage.PerformLayout();
            this.groupBoxLog.ResumeLayout(false);
            this.groupBoxLog.PerformLayout();
            this.gbDebug.ResumeLayout(false);
            this.gbDebug.PerformLayout();
            this.groupBoxUser.ResumeLayout(false);
            this.groupBoxUser.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Engine.Map _map;

        private bool _init = false;
        private Common.GpToolBarButton btnOK;
        private System.Windows.Forms.RadioButton rbCSharp;
        private System.Windows.Forms.RadioButton rbVB;
        private System.Windows.Forms.GroupBox gpScriptLanguage;
        private System.Windows.Forms.GroupBox groupBoxLog;
        private System.Windows.Forms.CheckBox chkLogSourceData;
        private System.Windows.Forms.CheckBox chkLogSuccess;
        private System.Windows.Forms.CheckBox chkLogError;
        private System.Windows.Forms.CheckBox chkEnableLog;
        private System.Windows.Forms.CheckBox chkUse;
        private System.Windows.Forms.CheckBox chkLogXml;
        private System.Windows.Forms.CheckBox chkLogDebug;
        private System.Windows.Forms.GroupBox gbDebug;
        private System.Windows.Forms.CheckBox chkLogDocumentDetails;
        private System.Windows.Forms.CheckBox chkLogDocumentTasks;
        private System.Windows.Forms.CheckBox chkLogDocuments;
        private System.Windows.Forms.CheckBox chkLogMapTasks;
        private System.Windows.Forms.CheckBox chkLogMapDetails;
        private System.Windows.Forms.CheckBox chkValidate;
        private Common.GpTextBox txtRunMapAsUser;
        private System.Windows.Forms.CheckBox chkRunAsUser;
        private System.Windows.Forms.GroupBox groupBoxUser;
        private Common.ScLabel label1;
        private System.Windows.Forms.Button btnUserLookup;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkReturnFailIfNoData;
        private System.Windows.Forms.CheckBox chkReturnSuccessIfNoData;
        private System.Windows.Forms.CheckBox chkLogWebservice;
        private System.Windows.Forms.CheckBox chkLogDebugSchedule;
        private Common.ScLabel scLabel1;


    }
}
