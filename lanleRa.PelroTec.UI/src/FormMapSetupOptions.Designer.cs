namespace lanleRa.PelroTec.UI
{
    partial class FormMapSetupOptions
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

        private void InitializeComponent()
        {
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            chkLogWebservice = new DevExpress.XtraEditors.CheckEdit();
            gbDebug = new DevExpress.XtraEditors.GroupControl();
            chkValidate = new DevExpress.XtraEditors.CheckEdit();
            chkLogDocumentDetails = new DevExpress.XtraEditors.CheckEdit();
            chkLogDocumentTasks = new DevExpress.XtraEditors.CheckEdit();
            chkLogDocuments = new DevExpress.XtraEditors.CheckEdit();
            chkLogMapTasks = new DevExpress.XtraEditors.CheckEdit();
            chkLogMapDetails = new DevExpress.XtraEditors.CheckEdit();
            chkLogDebug = new DevExpress.XtraEditors.CheckEdit();
            chkLogDebugSchedule = new DevExpress.XtraEditors.CheckEdit();
            gpScriptLanguage = new DevExpress.XtraEditors.GroupControl();
            radioGroupScriptOption = new DevExpress.XtraEditors.RadioGroup();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            groupBoxLog = new DevExpress.XtraEditors.GroupControl();
            chkLogXml = new DevExpress.XtraEditors.CheckEdit();
            chkLogSourceData = new DevExpress.XtraEditors.CheckEdit();
            chkLogSuccess = new DevExpress.XtraEditors.CheckEdit();
            chkLogError = new DevExpress.XtraEditors.CheckEdit();
            chkEnableLog = new DevExpress.XtraEditors.CheckEdit();
            groupBox1 = new DevExpress.XtraEditors.GroupControl();
            cmbDataSourceExclusions = new DevExpress.XtraEditors.LookUpEdit();
            labelControl5 = new DevExpress.XtraEditors.LabelControl();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            chkReturnFailIfNoData = new DevExpress.XtraEditors.CheckEdit();
            chkReturnSuccessIfNoData = new DevExpress.XtraEditors.CheckEdit();
            chkRunAsUser = new DevExpress.XtraEditors.CheckEdit();
            labelControl3 = new DevExpress.XtraEditors.LabelControl();
            txtOwner = new DevExpress.XtraEditors.ButtonEdit();
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            txtIntegrationGroup = new DevExpress.XtraEditors.ButtonEdit();
            labelControl4 = new DevExpress.XtraEditors.LabelControl();
            txtIntegrationId = new DevExpress.XtraEditors.TextEdit();
            groupControl1 = new DevExpress.XtraEditors.GroupControl();
            groupControl2 = new DevExpress.XtraEditors.GroupControl();
            chkProcessErrorsCsv = new DevExpress.XtraEditors.CheckEdit();
            chkProcessErrorsXml = new DevExpress.XtraEditors.CheckEdit();
            labelControl6 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(chkLogWebservice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gbDebug)).BeginInit();
            gbDebug.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(chkValidate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkLogDocumentDetails.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkLogDocumentTasks.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkLogDocuments.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkLogMapTasks.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkLogMapDetails.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkLogDebug.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkLogDebugSchedule.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gpScriptLanguage)).BeginInit();
            gpScriptLanguage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(radioGroupScriptOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupBoxLog)).BeginInit();
            groupBoxLog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(chkLogXml.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkLogSourceData.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkLogSuccess.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkLogError.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkEnableLog.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupBox1)).BeginInit();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(cmbDataSourceExclusions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkReturnFailIfNoData.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkReturnSuccessIfNoData.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkRunAsUser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtOwner.Properties)).BeginInit();
            tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(txtIntegrationGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(txtIntegrationId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl1)).BeginInit();
            groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(groupControl2)).BeginInit();
            groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(chkProcessErrorsCsv.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkProcessErrorsXml.Properties)).BeginInit();
            SuspendLayout();
            // 
            // chkLogWebservice
            // 
            chkLogWebservice.Location = new System.Drawing.Point(292, 33);
            chkLogWebservice.Name = "chkLogWebservice";
            chkLogWebservice.Properties.Caption = "Log Web Service Events";
            chkLogWebservice.Size = new System.Drawing.Size(142, 19);
            chkLogWebservice.TabIndex = 32;
            chkLogWebservice.CheckedChanged += new System.EventHandler(chkLogWebservice_CheckedChanged);
            // 
            // gbDebug
            // 
            gbDebug.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 12F);
            gbDebug.AppearanceCaption.Options.UseFont = true;
            gbDebug.Controls.Add(chkValidate);
            gbDebug.Controls.Add(chkLogDocumentDetails);
            gbDebug.Controls.Add(chkLogDocumentTasks);
            gbDebug.Controls.Add(chkLogDocuments);
            gbDebug.Controls.Add(chkLogMapTasks);
            gbDebug.Controls.Add(chkLogMapDetails);
            gbDebug.Controls.Add(chkLogDebug);
            gbDebug.Location = new System.Drawing.Point(12, 349);
            gbDebug.Name = "gbDebug";
            gbDebug.Size = new System.Drawing.Size(586, 110);
            gbDebug.TabIndex = 30;
            // 
            // chkValidate
            // 
            chkValidate.Location = new System.Drawing.Point(292, 76);
            chkValidate.Name = "chkValidate";
            chkValidate.Properties.Caption = "Validate Data Types";
            chkValidate.Size = new System.Drawing.Size(122, 19);
            chkValidate.TabIndex = 22;
            chkValidate.CheckedChanged += new System.EventHandler(chkValidate_CheckedChanged);
            // 
            // chkLogDocumentDetails
            // 
            chkLogDocumentDetails.Location = new System.Drawing.Point(55, 76);
            chkLogDocumentDetails.Name = "chkLogDocumentDetails";
            chkLogDocumentDetails.Properties.Caption = "Document Details";
            chkLogDocumentDetails.Size = new System.Drawing.Size(110, 19);
            chkLogDocumentDetails.TabIndex = 21;
            chkLogDocumentDetails.CheckedChanged += new System.EventHandler(chkLogDocumentDetails_CheckedChanged);
            // 
            // chkLogDocumentTasks
            // 
            chkLogDocumentTasks.Location = new System.Drawing.Point(55, 53);
            chkLogDocumentTasks.Name = "chkLogDocumentTasks";
            chkLogDocumentTasks.Properties.Caption = "Document Tasks";
            chkLogDocumentTasks.Size = new System.Drawing.Size(107, 19);
            chkLogDocumentTasks.TabIndex = 19;
            chkLogDocumentTasks.CheckedChanged += new System.EventHandler(chkLogDocumentTasks_CheckedChanged);
            // 
            // chkLogDocuments
            // 
            chkLogDocuments.Location = new System.Drawing.Point(30, 30);
            chkLogDocuments.Name = "chkLogDocuments";
            chkLogDocuments.Properties.Caption = "Map Documents";
            chkLogDocuments.Size = new System.Drawing.Size(104, 19);
            chkLogDocuments.TabIndex = 18;
            chkLogDocuments.CheckedChanged += new System.EventHandler(chkLogDocuments_CheckedChanged);
            // 
            // chkLogMapTasks
            // 
            chkLogMapTasks.Location = new System.Drawing.Point(292, 53);
            chkLogMapTasks.Name = "chkLogMapTasks";
            chkLogMapTasks.Properties.Caption = "Map Tasks";
            chkLogMapTasks.Size = new System.Drawing.Size(79, 19);
            chkLogMapTasks.TabIndex = 17;
            chkLogMapTasks.CheckedChanged += new System.EventHandler(chkLogMapTasks_CheckedChanged);
            // 
            // chkLogMapDetails
            // 
            chkLogMapDetails.Location = new System.Drawing.Point(292, 30);
            chkLogMapDetails.Name = "chkLogMapDetails";
            chkLogMapDetails.Properties.Caption = "Map Details";
            chkLogMapDetails.Size = new System.Drawing.Size(82, 19);
            chkLogMapDetails.TabIndex = 16;
            chkLogMapDetails.CheckedChanged += new System.EventHandler(chkLogMapDetails_CheckedChanged);
            // 
            // chkLogDebug
            // 
            chkLogDebug.Location = new System.Drawing.Point(5, 4);
            chkLogDebug.Name = "chkLogDebug";
            chkLogDebug.Properties.Caption = "Debug";
            chkLogDebug.Size = new System.Drawing.Size(58, 19);
            chkLogDebug.TabIndex = 15;
            chkLogDebug.CheckedChanged += new System.EventHandler(chkLogDebug_CheckedChanged);
            // 
            // chkLogDebugSchedule
            // 
            chkLogDebugSchedule.Location = new System.Drawing.Point(30, 33);
            chkLogDebugSchedule.Name = "chkLogDebugSchedule";
            chkLogDebugSchedule.Properties.Caption = "Log Schedule Events";
            chkLogDebugSchedule.Size = new System.Drawing.Size(125, 19);
            chkLogDebugSchedule.TabIndex = 31;
            chkLogDebugSchedule.CheckedChanged += new System.EventHandler(chkLogDebugSchedule_CheckedChanged);
            // 
            // gpScriptLanguage
            // 
            gpScriptLanguage.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 12F);
            gpScriptLanguage.AppearanceCaption.Options.UseFont = true;
            gpScriptLanguage.Controls.Add(radioGroupScriptOption);
            gpScriptLanguage.Controls.Add(labelControl2);
            gpScriptLanguage.Location = new System.Drawing.Point(12, 276);
            gpScriptLanguage.Name = "gpScriptLanguage";
            gpScriptLanguage.Size = new System.Drawing.Size(274, 67);
            gpScriptLanguage.TabIndex = 29;
            // 
            // radioGroupScriptOption
            // 
            radioGroupScriptOption.EditValue = "VisualBasic";
            radioGroupScriptOption.Location = new System.Drawing.Point(5, 30);
            radioGroupScriptOption.Name = "radioGroupScriptOption";
            radioGroupScriptOption.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            radioGroupScriptOption.Properties.Appearance.Options.UseBackColor = true;
            radioGroupScriptOption.Properties.Appearance.Options.UseTextOptions = true;
            radioGroupScriptOption.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            radioGroupScriptOption.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            radioGroupScriptOption.Properties.Columns = 2;
            radioGroupScriptOption.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                new DevExpress.XtraEditors.Controls.RadioGroupItem("CSharp", "C# .Net"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem("VisualBasic", "VB .Net")});
            radioGroupScriptOption.Size = new System.Drawing.Size(205, 32);
            radioGroupScriptOption.TabIndex = 27;
            radioGroupScriptOption.EditValueChanged += new System.EventHandler(radioGroupScriptOption_EditValueChanged);
            // 
            // labelControl2
            // 
            labelControl2.Location = new System.Drawing.Point(9, 6);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new System.Drawing.Size(77, 13);
            labelControl2.TabIndex = 26;
            labelControl2.Text = "Script Language";
            // 
            // groupBoxLog
            // 
            groupBoxLog.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 12F);
            groupBoxLog.AppearanceCaption.Options.UseFont = true;
            groupBoxLog.Controls.Add(chkLogXml);
            groupBoxLog.Controls.Add(chkLogSourceData);
            groupBoxLog.Controls.Add(chkLogSuccess);
            groupBoxLog.Controls.Add(chkLogError);
            groupBoxLog.Controls.Add(chkEnableLog);
            groupBoxLog.Location = new System.Drawing.Point(12, 188);
            groupBoxLog.Name = "groupBoxLog";
            groupBoxLog.Size = new System.Drawing.Size(586, 82);
            groupBoxLog.TabIndex = 28;
            // 
            // chkLogXml
            // 
            chkLogXml.Enabled = false;
            chkLogXml.Location = new System.Drawing.Point(292, 55);
            chkLogXml.Name = "chkLogXml";
            chkLogXml.Properties.Caption = "Log Xml";
            chkLogXml.Size = new System.Drawing.Size(64, 19);
            chkLogXml.TabIndex = 14;
            chkLogXml.CheckedChanged += new System.EventHandler(chkLogXml_CheckedChanged);
            // 
            // chkLogSourceData
            // 
            chkLogSourceData.Enabled = false;
            chkLogSourceData.Location = new System.Drawing.Point(30, 55);
            chkLogSourceData.Name = "chkLogSourceData";
            chkLogSourceData.Properties.Caption = "Log Error Source Data";
            chkLogSourceData.Size = new System.Drawing.Size(132, 19);
            chkLogSourceData.TabIndex = 13;
            chkLogSourceData.CheckedChanged += new System.EventHandler(chkLogSourceData_CheckedChanged);
            // 
            // chkLogSuccess
            // 
            chkLogSuccess.Enabled = false;
            chkLogSuccess.Location = new System.Drawing.Point(292, 29);
            chkLogSuccess.Name = "chkLogSuccess";
            chkLogSuccess.Properties.Caption = "Log Successes";
            chkLogSuccess.Size = new System.Drawing.Size(99, 19);
            chkLogSuccess.TabIndex = 12;
            chkLogSuccess.CheckedChanged += new System.EventHandler(chkLogSuccess_CheckedChanged);
            // 
            // chkLogError
            // 
            chkLogError.Enabled = false;
            chkLogError.Location = new System.Drawing.Point(30, 29);
            chkLogError.Name = "chkLogError";
            chkLogError.Properties.Caption = "Log Errors";
            chkLogError.Size = new System.Drawing.Size(74, 19);
            chkLogError.TabIndex = 11;
            chkLogError.CheckedChanged += new System.EventHandler(chkLogError_CheckedChanged);
            // 
            // chkEnableLog
            // 
            chkEnableLog.Location = new System.Drawing.Point(7, 4);
            chkEnableLog.Name = "chkEnableLog";
            chkEnableLog.Properties.Caption = "Use Log";
            chkEnableLog.Size = new System.Drawing.Size(66, 19);
            chkEnableLog.TabIndex = 10;
            chkEnableLog.CheckedChanged += new System.EventHandler(chkEnableLog_CheckedChanged);
            // 
            // groupBox1
            // 
            groupBox1.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 12F);
            groupBox1.AppearanceCaption.Options.UseFont = true;
            groupBox1.Controls.Add(cmbDataSourceExclusions);
            groupBox1.Controls.Add(labelControl5);
            groupBox1.Controls.Add(labelControl1);
            groupBox1.Controls.Add(chkReturnFailIfNoData);
            groupBox1.Controls.Add(chkReturnSuccessIfNoData);
            groupBox1.Location = new System.Drawing.Point(12, 95);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(586, 87);
            groupBox1.TabIndex = 27;
            // 
            // cmbDataSourceExclusions
            // 
            cmbDataSourceExclusions.Location = new System.Drawing.Point(294, 51);
            cmbDataSourceExclusions.Name = "cmbDataSourceExclusions";
            cmbDataSourceExclusions.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            cmbDataSourceExclusions.Properties.NullText = "";
            cmbDataSourceExclusions.Size = new System.Drawing.Size(188, 20);
            cmbDataSourceExclusions.TabIndex = 27;
            cmbDataSourceExclusions.EditValueChanged += new System.EventHandler(cmbDataSourceExclusions_EditValueChanged);
            // 
            // labelControl5
            // 
            labelControl5.Location = new System.Drawing.Point(294, 31);
            labelControl5.Name = "labelControl5";
            labelControl5.Size = new System.Drawing.Size(202, 13);
            labelControl5.TabIndex = 26;
            labelControl5.Text = "If there are blank lines in the data source:";
            // 
            // labelControl1
            // 
            labelControl1.Location = new System.Drawing.Point(9, 7);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new System.Drawing.Size(265, 13);
            labelControl1.TabIndex = 25;
            labelControl1.Text = "If there is no data returned from this maps data source";
            // 
            // chkReturnFailIfNoData
            // 
            chkReturnFailIfNoData.Location = new System.Drawing.Point(30, 51);
            chkReturnFailIfNoData.Name = "chkReturnFailIfNoData";
            chkReturnFailIfNoData.Properties.Caption = "Return map failure";
            chkReturnFailIfNoData.Size = new System.Drawing.Size(263, 19);
            chkReturnFailIfNoData.TabIndex = 1;
            chkReturnFailIfNoData.CheckedChanged += new System.EventHandler(chkReturnFailIfNoData_CheckedChanged);
            // 
            // chkReturnSuccessIfNoData
            // 
            chkReturnSuccessIfNoData.Location = new System.Drawing.Point(30, 28);
            chkReturnSuccessIfNoData.Name = "chkReturnSuccessIfNoData";
            chkReturnSuccessIfNoData.Properties.Caption = "Return map success";
            chkReturnSuccessIfNoData.Size = new System.Drawing.Size(227, 19);
            chkReturnSuccessIfNoData.TabIndex = 0;
            chkReturnSuccessIfNoData.CheckedChanged += new System.EventHandler(chkReturnSuccessIfNoData_CheckedChanged);
            // 
            // chkRunAsUser
            // 
            tableLayoutPanel2.SetColumnSpan(chkRunAsUser, 2);
            chkRunAsUser.Location = new System.Drawing.Point(3, 3);
            chkRunAsUser.Name = "chkRunAsUser";
            chkRunAsUser.Properties.Caption = "Allow any user to run this map";
            chkRunAsUser.Size = new System.Drawing.Size(183, 19);
            chkRunAsUser.TabIndex = 28;
            chkRunAsUser.CheckedChanged += new System.EventHandler(chkRunAsUser_CheckedChanged);
            // 
            // labelControl3
            // 
            labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            labelControl3.Location = new System.Drawing.Point(3, 28);
            labelControl3.Name = "labelControl3";
            labelControl3.Size = new System.Drawing.Size(31, 20);
            labelControl3.TabIndex = 33;
            labelControl3.Text = "Owner";
            // 
            // txtOwner
            // 
            txtOwner.Location = new System.Drawing.Point(146, 28);
            txtOwner.Name = "txtOwner";
            txtOwner.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            txtOwner.Properties.ReadOnly = true;
            txtOwner.Size = new System.Drawing.Size(234, 20);
            txtOwner.TabIndex = 36;
            txtOwner.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(txtOwner_ButtonClick);
            txtOwner.TextChanged += new System.EventHandler(txtOwner_TextChanged);
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.ColumnCount = 2;
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 24.5614F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 75.4386F));
            tableLayoutPanel2.Controls.Add(txtIntegrationGroup, 1, 2);
            tableLayoutPanel2.Controls.Add(labelControl4, 0, 2);
            tableLayoutPanel2.Controls.Add(txtOwner, 1, 1);
            tableLayoutPanel2.Controls.Add(labelControl3, 0, 1);
            tableLayoutPanel2.Controls.Add(chkRunAsUser, 0, 0);
            tableLayoutPanel2.Location = new System.Drawing.Point(13, 9);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 3;
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel2.Size = new System.Drawing.Size(585, 80);
            tableLayoutPanel2.TabIndex = 35;
            // 
            // txtIntegrationGroup
            // 
            txtIntegrationGroup.Location = new System.Drawing.Point(146, 54);
            txtIntegrationGroup.Name = "txtIntegrationGroup";
            txtIntegrationGroup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleLeft, global::lanleRa.PelroTec.UI.Properties.Resources.Clear, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "Clear", null, null, true),
                new DevExpress.XtraEditors.Controls.EditorButton()});
            txtIntegrationGroup.Properties.ReadOnly = true;
            txtIntegrationGroup.Size = new System.Drawing.Size(234, 22);
            txtIntegrationGroup.TabIndex = 38;
            txtIntegrationGroup.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(txtIntegrationGroup_ButtonClick);
            // 
            // labelControl4
            // 
            labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            labelControl4.Location = new System.Drawing.Point(3, 54);
            labelControl4.Name = "labelControl4";
            labelControl4.Size = new System.Drawing.Size(101, 20);
            labelControl4.TabIndex = 37;
            labelControl4.Text = "Integration Group";
            // 
            // txtIntegrationId
            // 
            txtIntegrationId.Location = new System.Drawing.Point(469, 24);
            txtIntegrationId.Name = "txtIntegrationId";
            txtIntegrationId.Size = new System.Drawing.Size(75, 20);
            txtIntegrationId.TabIndex = 36;
            txtIntegrationId.Visible = false;
            txtIntegrationId.EditValueChanged += new System.EventHandler(txtIntegrationId_EditValueChanged);
            // 
            // groupControl1
            // 
            groupControl1.Controls.Add(txtIntegrationId);
            groupControl1.Controls.Add(chkLogDebugSchedule);
            groupControl1.Controls.Add(chkLogWebservice);
            groupControl1.Location = new System.Drawing.Point(12, 465);
            groupControl1.Name = "groupControl1";
            groupControl1.Size = new System.Drawing.Size(586, 62);
            groupControl1.TabIndex = 36;
            groupControl1.Text = "Log Events";
            // 
            // groupControl2
            // 
            groupControl2.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 12F);
            groupControl2.AppearanceCaption.Options.UseFont = true;
            groupControl2.Controls.Add(chkProcessErrorsCsv);
            groupControl2.Controls.Add(chkProcessErrorsXml);
            groupControl2.Controls.Add(labelControl6);
            groupControl2.Location = new System.Drawing.Point(292, 276);
            groupControl2.Name = "groupControl2";
            groupControl2.Size = new System.Drawing.Size(306, 67);
            groupControl2.TabIndex = 37;
            // 
            // chkProcessErrorsCsv
            // 
            chkProcessErrorsCsv.Location = new System.Drawing.Point(145, 36);
            chkProcessErrorsCsv.Name = "chkProcessErrorsCsv";
            chkProcessErrorsCsv.Properties.Caption = "Save As Csv File";
            chkProcessErrorsCsv.Size = new System.Drawing.Size(131, 19);
            chkProcessErrorsCsv.TabIndex = 28;
            chkProcessErrorsCsv.CheckedChanged += new System.EventHandler(chkProcessErrorsCsv_CheckedChanged);
            // 
            // chkProcessErrorsXml
            // 
            chkProcessErrorsXml.Location = new System.Drawing.Point(12, 36);
            chkProcessErrorsXml.Name = "chkProcessErrorsXml";
            chkProcessErrorsXml.Properties.Caption = "Save As Xml File";
            chkProcessErrorsXml.Size = new System.Drawing.Size(122, 19);
            chkProcessErrorsXml.TabIndex = 27;
            chkProcessErrorsXml.CheckedChanged += new System.EventHandler(chkProcessErrorsXml_CheckedChanged);
            // 
            // labelControl6
            // 
            labelControl6.Location = new System.Drawing.Point(9, 6);
            labelControl6.Name = "labelControl6";
            labelControl6.Size = new System.Drawing.Size(69, 13);
            labelControl6.TabIndex = 26;
            labelControl6.Text = "Process Errors";
            // 
            // FormMapSetupOptions
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(612, 541);
            Controls.Add(groupControl2);
            Controls.Add(groupControl1);
            Controls.Add(tableLayoutPanel2);
            Controls.Add(gbDebug);
            Controls.Add(gpScriptLanguage);
            Controls.Add(groupBoxLog);
            Controls.Add(groupBox1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            HelpContextKey = 100044;
            Name = "FormMapSetupOptions";
            Text = "FormMapSetupOptions";
            Load += new System.EventHandler(FormMapSetupOptions_Load);
            ((System.ComponentModel.ISupportInitialize)(chkLogWebservice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gbDebug)).EndInit();
            gbDebug.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(chkValidate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkLogDocumentDetails.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkLogDocumentTasks.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkLogDocuments.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkLogMapTasks.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkLogMapDetails.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkLogDebug.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkLogDebugSchedule.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gpScriptLanguage)).EndInit();
            gpScriptLanguage.ResumeLayout(false);
            gpScriptLanguage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(radioGroupScriptOption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupBoxLog)).EndInit();
            groupBoxLog.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(chkLogXml.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkLogSourceData.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkLogSuccess.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkLogError.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkEnableLog.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupBox1)).EndInit();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(cmbDataSourceExclusions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkReturnFailIfNoData.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkReturnSuccessIfNoData.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkRunAsUser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtOwner.Properties)).EndInit();
            tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(txtIntegrationGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(txtIntegrationId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl1)).EndInit();
            groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(groupControl2)).EndInit();
            groupControl2.ResumeLayout(false);
            groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(chkProcessErrorsCsv.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkProcessErrorsXml.Properties)).EndInit();
            ResumeLayout(false);
        }

        private DevExpress.XtraEditors.CheckEdit chkLogWebservice;
        private DevExpress.XtraEditors.GroupControl gbDebug;
        private DevExpress.XtraEditors.CheckEdit chkValidate;
        private DevExpress.XtraEditors.CheckEdit chkLogDocumentDetails;
        private DevExpress.XtraEditors.CheckEdit chkLogDocumentTasks;
        private DevExpress.XtraEditors.CheckEdit chkLogDocuments;
        private DevExpress.XtraEditors.CheckEdit chkLogMapTasks;
        private DevExpress.XtraEditors.CheckEdit chkLogMapDetails;
        private DevExpress.XtraEditors.CheckEdit chkLogDebug;
        private DevExpress.XtraEditors.CheckEdit chkLogDebugSchedule;
        private DevExpress.XtraEditors.GroupControl gpScriptLanguage;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.GroupControl groupBoxLog;
        private DevExpress.XtraEditors.CheckEdit chkLogXml;
        private DevExpress.XtraEditors.CheckEdit chkLogSourceData;
        private DevExpress.XtraEditors.CheckEdit chkLogSuccess;
        private DevExpress.XtraEditors.CheckEdit chkLogError;
        private DevExpress.XtraEditors.CheckEdit chkEnableLog;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.CheckEdit chkReturnFailIfNoData;
        private DevExpress.XtraEditors.CheckEdit chkReturnSuccessIfNoData;
        private DevExpress.XtraEditors.CheckEdit chkRunAsUser;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.RadioGroup radioGroupScriptOption;
        private DevExpress.XtraEditors.ButtonEdit txtOwner;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraEditors.ButtonEdit txtIntegrationGroup;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit txtIntegrationId;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LookUpEdit cmbDataSourceExclusions;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.CheckEdit chkProcessErrorsXml;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.CheckEdit chkProcessErrorsCsv;
    }
}
