/*
 * Written for the build: the designer part of the web security screen (FormWebSecurity.cs,
 * FormWebSecurity.OperationSecurityAndLogging.cs and FormWebSecurity.LoggingAndSecurityLog.cs
 * hold the class and its handlers), in its plainest form. One row per web service operation on
 * the security tab (allowed, and how callers are checked) and on the logging tab (logged, and with
 * the standard or its own settings), each combo's second button opening that operation's settings;
 * the security log tab holds the clearing and email settings.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace lanleRa.PelroTec.UI
{
    partial class FormWebSecurity
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.btnOK = new DevExpress.XtraBars.BarButtonItem();
            this.btnCancel = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btnDefineStandard = new DevExpress.XtraEditors.SimpleButton();
            this.btnDefineStandardLogging = new DevExpress.XtraEditors.SimpleButton();
            this.chkAutoClearSecurityLogs = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtClearDays = new DevExpress.XtraEditors.TextEdit();
            this.chkEmailSecurity = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.timeSecurity = new DevExpress.XtraEditors.TimeEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.txtSecurityEmail = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.txtEmailTo = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.txtEmailSubject = new DevExpress.XtraEditors.TextEdit();
            this.memoMessage = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnOK,
            this.btnCancel});
            this.bar1.BarName = "Tools";
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnOK),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCancel, true)});
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Tools";
            this.btnOK.Caption = "OK";
            this.btnOK.Name = "btnOK";
            this.btnOK.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnOK_ItemClick);
            this.btnCancel.Caption = "Cancel";
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCancel_ItemClick);
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2,
            this.xtraTabPage3});
            this.xtraTabPage1.Controls.Add(this.groupControl1);
            this.xtraTabPage1.Text = "Security";
            this.xtraTabPage2.Controls.Add(this.groupControl2);
            this.xtraTabPage2.Text = "Logging";
            this.xtraTabPage3.Controls.Add(this.groupControl3);
            this.xtraTabPage3.Text = "Security Logs";
            // 
            // groupControl1: one row per operation, who may call it
            // 
            this.groupControl1.Controls.Add(this.tableLayoutPanel1);
            this.groupControl1.Controls.Add(this.btnDefineStandard);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Text = "Web Service Security";
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnDefineStandard.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnDefineStandard.Text = "Define Standard Security";
            this.btnDefineStandard.Click += new System.EventHandler(this.btnDefineStandard_Click);
            // 
            // groupControl2: one row per operation, how it is logged
            // 
            this.groupControl2.Controls.Add(this.tableLayoutPanel2);
            this.groupControl2.Controls.Add(this.btnDefineStandardLogging);
            this.groupControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl2.Text = "Web Service Logging";
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnDefineStandardLogging.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnDefineStandardLogging.Text = "Define Standard Logging";
            this.btnDefineStandardLogging.Click += new System.EventHandler(this.btnDefineStandardLogging_Click);
            this.chkRunMap = NewOperationCheck("Run Map", this.chkRunMap_CheckedChanged);
            this.cmbRunMap = NewOperationCombo(new object[] { "Open", "User Account", "Encrypted User Account" }, this.cmbRunMap_SelectedIndexChanged, this.cmbRunMap_ButtonClick);
            this.tableLayoutPanel1.Controls.Add(this.chkRunMap, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cmbRunMap, 1, 0);
            this.chkLogRunMap = NewOperationCheck("Run Map", this.chkLogRunMap_CheckedChanged);
            this.cmbLogRunMap = NewOperationCombo(new object[] { "Standard", "Custom" }, this.cmbLogRunMap_SelectedIndexChanged, this.cmbLogRunMap_ButtonClick);
            this.tableLayoutPanel2.Controls.Add(this.chkLogRunMap, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.cmbLogRunMap, 1, 0);
            this.chkRunMapDataTable = NewOperationCheck("Run Map (Data Table)", this.chkRunMapDataTable_CheckedChanged);
            this.cmbRunMapDataTable = NewOperationCombo(new object[] { "Open", "User Account", "Encrypted User Account" }, this.cmbRunMapDataTable_SelectedIndexChanged, this.cmbRunMapDataTable_ButtonClick);
            this.tableLayoutPanel1.Controls.Add(this.chkRunMapDataTable, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cmbRunMapDataTable, 1, 1);
            this.chkLogRunMapDataTable = NewOperationCheck("Run Map (Data Table)", this.chkLogRunMapDataTable_CheckedChanged);
            this.cmbLogRunMapDataTable = NewOperationCombo(new object[] { "Standard", "Custom" }, this.cmbLogRunMapDataTable_SelectedIndexChanged, this.cmbLogRunMapDataTable_ButtonClick);
            this.tableLayoutPanel2.Controls.Add(this.chkLogRunMapDataTable, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.cmbLogRunMapDataTable, 1, 1);
            this.chkRunMapXml = NewOperationCheck("Run Map (Xml)", this.chkRunMapXml_CheckedChanged);
            this.cmbRunMapXml = NewOperationCombo(new object[] { "Open", "User Account", "Encrypted User Account" }, this.cmbRunMapXml_SelectedIndexChanged, this.cmbRunMapXml_ButtonClick);
            this.tableLayoutPanel1.Controls.Add(this.chkRunMapXml, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cmbRunMapXml, 1, 2);
            this.chkLogRunMapXml = NewOperationCheck("Run Map (Xml)", this.chkLogRunMapXml_CheckedChanged);
            this.cmbLogRunMapXml = NewOperationCombo(new object[] { "Standard", "Custom" }, this.cmbLogRunMapXml_SelectedIndexChanged, this.cmbLogRunMapXml_ButtonClick);
            this.tableLayoutPanel2.Controls.Add(this.chkLogRunMapXml, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.cmbLogRunMapXml, 1, 2);
            this.chkRunMapInfoPath = NewOperationCheck("Run Map (InfoPath)", this.chkRunMapInfoPath_CheckedChanged);
            this.cmbRunMapInfoPath = NewOperationCombo(new object[] { "Open", "User Account", "Encrypted User Account" }, this.cmbRunMapInfoPath_SelectedIndexChanged, this.cmbRunMapInfoPath_ButtonClick);
            this.tableLayoutPanel1.Controls.Add(this.chkRunMapInfoPath, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.cmbRunMapInfoPath, 1, 3);
            this.chkLogRunMapInfoPath = NewOperationCheck("Run Map (InfoPath)", this.chkLogRunMapInfoPath_CheckedChanged);
            this.cmbLogRunMapInfoPath = NewOperationCombo(new object[] { "Standard", "Custom" }, this.cmbLogRunMapInfoPath_SelectedIndexChanged, this.cmbLogRunMapInfoPath_ButtonClick);
            this.tableLayoutPanel2.Controls.Add(this.chkLogRunMapInfoPath, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.cmbLogRunMapInfoPath, 1, 3);
            this.chkRunMapCrmRt = NewOperationCheck("Run Map (CRM Real-Time)", this.chkRunMapCrmRt_CheckedChanged);
            this.cmbRunMapCrmRealtime = NewOperationCombo(new object[] { "Open", "User Account", "Encrypted User Account" }, this.cmbRunMapCrmRealtime_SelectedIndexChanged, this.cmbRunMapCrmRealtime_ButtonClick);
            this.tableLayoutPanel1.Controls.Add(this.chkRunMapCrmRt, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.cmbRunMapCrmRealtime, 1, 4);
            this.chkLogRunMapCrmRealtime = NewOperationCheck("Run Map (CRM Real-Time)", this.chkLogRunMapCrmRealtime_CheckedChanged);
            this.cmbLogRunMapCrmRealtime = NewOperationCombo(new object[] { "Standard", "Custom" }, this.cmbLogRunMapCrmRealtime_SelectedIndexChanged, this.cmbLogRunMapCrmRealtime_ButtonClick);
            this.tableLayoutPanel2.Controls.Add(this.chkLogRunMapCrmRealtime, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.cmbLogRunMapCrmRealtime, 1, 4);
            this.chkRunMapGpRt = NewOperationCheck("Run Map (GP Real-Time)", this.chkRunMapGpRt_CheckedChanged);
            this.cmbRunMapGpRealtime = NewOperationCombo(new object[] { "Open", "User Account", "Encrypted User Account" }, this.cmbRunMapGpRealtime_SelectedIndexChanged, this.cmbRunMapGpRealtime_ButtonClick);
            this.tableLayoutPanel1.Controls.Add(this.chkRunMapGpRt, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.cmbRunMapGpRealtime, 1, 5);
            this.chkLogRunMapGpRealtime = NewOperationCheck("Run Map (GP Real-Time)", this.chkLogRunMapGpRealtime_CheckedChanged);
            this.cmbLogRunMapGpRealtime = NewOperationCombo(new object[] { "Standard", "Custom" }, this.cmbLogRunMapGpRealtime_SelectedIndexChanged, this.cmbLogRunMapGpRealtime_ButtonClick);
            this.tableLayoutPanel2.Controls.Add(this.chkLogRunMapGpRealtime, 0, 5);
            this.tableLayoutPanel2.Controls.Add(this.cmbLogRunMapGpRealtime, 1, 5);
            this.chkRunMapSfRt = NewOperationCheck("Run Map (Salesforce Real-Time)", this.chkRunMapSfRt_CheckedChanged);
            this.cmbRunMapSfRealtime = NewOperationCombo(new object[] { "Open", "User Account", "Encrypted User Account" }, this.cmbRunMapSfRealtime_SelectedIndexChanged, this.cmbRunMapSfRealtime_ButtonClick);
            this.tableLayoutPanel1.Controls.Add(this.chkRunMapSfRt, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.cmbRunMapSfRealtime, 1, 6);
            this.chkLogRunMapSFRealtime = NewOperationCheck("Run Map (Salesforce Real-Time)", this.chkLogRunMapSFRealtime_CheckedChanged);
            this.cmbLogRunMapSfRealtime = NewOperationCombo(new object[] { "Standard", "Custom" }, this.cmbLogRunMapSfRealtime_SelectedIndexChanged, this.cmbLogRunMapSfRealtime_ButtonClick);
            this.tableLayoutPanel2.Controls.Add(this.chkLogRunMapSFRealtime, 0, 6);
            this.tableLayoutPanel2.Controls.Add(this.cmbLogRunMapSfRealtime, 1, 6);
            this.chkRunMapMssqlRt = NewOperationCheck("Run Map (SQL Server Real-Time)", this.chkRunMapMssqlRt_CheckedChanged);
            this.cmbRunMapMssqlRealtime = NewOperationCombo(new object[] { "Open", "User Account", "Encrypted User Account" }, this.cmbRunMapMssqlRealtime_SelectedIndexChanged, this.cmbRunMapMssqlRealtime_ButtonClick);
            this.tableLayoutPanel1.Controls.Add(this.chkRunMapMssqlRt, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.cmbRunMapMssqlRealtime, 1, 7);
            this.chkLogRunMapMssqlRealtime = NewOperationCheck("Run Map (SQL Server Real-Time)", this.chkLogRunMapMssqlRealtime_CheckedChanged);
            this.cmbLogRunMapMssqlRealtime = NewOperationCombo(new object[] { "Standard", "Custom" }, this.cmbLogRunMapMssqlRealtime_SelectedIndexChanged, this.cmbLogRunMapMssqlRealtime_ButtonClick);
            this.tableLayoutPanel2.Controls.Add(this.chkLogRunMapMssqlRealtime, 0, 7);
            this.tableLayoutPanel2.Controls.Add(this.cmbLogRunMapMssqlRealtime, 1, 7);
            this.chkGetMaps = NewOperationCheck("Get Maps", this.chkGetMaps_CheckedChanged);
            this.cmbGetMaps = NewOperationCombo(new object[] { "Open", "User Account", "Encrypted User Account" }, this.cmbGetMaps_SelectedIndexChanged, this.cmbGetMaps_ButtonClick);
            this.tableLayoutPanel1.Controls.Add(this.chkGetMaps, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.cmbGetMaps, 1, 8);
            this.chkLogGetMaps = NewOperationCheck("Get Maps", this.chkLogGetMaps_CheckedChanged);
            this.cmbLogGetMaps = NewOperationCombo(new object[] { "Standard", "Custom" }, this.cmbLogGetMaps_SelectedIndexChanged, this.cmbLogGetMaps_ButtonClick);
            this.tableLayoutPanel2.Controls.Add(this.chkLogGetMaps, 0, 8);
            this.tableLayoutPanel2.Controls.Add(this.cmbLogGetMaps, 1, 8);
            this.chkGetMapColumns = NewOperationCheck("Get Map Columns", this.chkGetMapColumns_CheckedChanged);
            this.cmbGetMapColumns = NewOperationCombo(new object[] { "Open", "User Account", "Encrypted User Account" }, this.cmbGetMapColumns_SelectedIndexChanged, this.cmbGetMapColumns_ButtonClick);
            this.tableLayoutPanel1.Controls.Add(this.chkGetMapColumns, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.cmbGetMapColumns, 1, 9);
            this.chkLogGetMapColumns = NewOperationCheck("Get Map Columns", this.chkLogGetMapColumns_CheckedChanged);
            this.cmbLogGetMapColumns = NewOperationCombo(new object[] { "Standard", "Custom" }, this.cmbLogGetMapColumns_SelectedIndexChanged, this.cmbLogGetMapColumns_ButtonClick);
            this.tableLayoutPanel2.Controls.Add(this.chkLogGetMapColumns, 0, 9);
            this.tableLayoutPanel2.Controls.Add(this.cmbLogGetMapColumns, 1, 9);
            this.chkGetData = NewOperationCheck("Get Data", this.chkGetData_CheckedChanged);
            this.cmbGetData = NewOperationCombo(new object[] { "Open", "User Account", "Encrypted User Account" }, this.cmbGetData_SelectedIndexChanged, this.cmbGetData_ButtonClick);
            this.tableLayoutPanel1.Controls.Add(this.chkGetData, 0, 10);
            this.tableLayoutPanel1.Controls.Add(this.cmbGetData, 1, 10);
            this.chkLogGetData = NewOperationCheck("Get Data", this.chkLogGetData_CheckedChanged);
            this.cmbLogGetData = NewOperationCombo(new object[] { "Standard", "Custom" }, this.cmbLogGetData_SelectedIndexChanged, this.cmbLogGetData_ButtonClick);
            this.tableLayoutPanel2.Controls.Add(this.chkLogGetData, 0, 10);
            this.tableLayoutPanel2.Controls.Add(this.cmbLogGetData, 1, 10);
            this.chkSaveProcessErrors = NewOperationCheck("Save Process Errors", this.chkSaveProcessErrors_CheckedChanged);
            this.cmbSaveErrors = NewOperationCombo(new object[] { "Open", "User Account", "Encrypted User Account" }, this.cmbSaveErrors_SelectedIndexChanged, this.cmbSaveErrors_ButtonClick);
            this.tableLayoutPanel1.Controls.Add(this.chkSaveProcessErrors, 0, 11);
            this.tableLayoutPanel1.Controls.Add(this.cmbSaveErrors, 1, 11);
            this.chkLogSaveProcessErrors = NewOperationCheck("Save Process Errors", this.chkLogSaveProcessErrors_CheckedChanged);
            this.cmbLogSaveProcessErrors = NewOperationCombo(new object[] { "Standard", "Custom" }, this.cmbLogSaveProcessErrors_SelectedIndexChanged, this.cmbLogSaveProcessErrors_ButtonClick);
            this.tableLayoutPanel2.Controls.Add(this.chkLogSaveProcessErrors, 0, 11);
            this.tableLayoutPanel2.Controls.Add(this.cmbLogSaveProcessErrors, 1, 11);
            // 
            // groupControl3: clearing and emailing the security log
            // 
            this.groupControl3.Controls.Add(this.chkAutoClearSecurityLogs);
            this.groupControl3.Controls.Add(this.labelControl1);
            this.groupControl3.Controls.Add(this.txtClearDays);
            this.groupControl3.Controls.Add(this.chkEmailSecurity);
            this.groupControl3.Controls.Add(this.labelControl2);
            this.groupControl3.Controls.Add(this.timeSecurity);
            this.groupControl3.Controls.Add(this.labelControl3);
            this.groupControl3.Controls.Add(this.txtSecurityEmail);
            this.groupControl3.Controls.Add(this.labelControl4);
            this.groupControl3.Controls.Add(this.txtEmailTo);
            this.groupControl3.Controls.Add(this.labelControl5);
            this.groupControl3.Controls.Add(this.txtEmailSubject);
            this.groupControl3.Controls.Add(this.memoMessage);
            this.groupControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl3.Text = "Security Logs";
            this.chkAutoClearSecurityLogs.Location = new System.Drawing.Point(10, 28);
            this.chkAutoClearSecurityLogs.Size = new System.Drawing.Size(300, 20);
            this.chkAutoClearSecurityLogs.Text = "Clear security logs automatically";
            this.chkAutoClearSecurityLogs.CheckedChanged += new System.EventHandler(this.chkAutoClearSecurityLogs_CheckedChanged);
            this.labelControl1.Location = new System.Drawing.Point(30, 56);
            this.labelControl1.Text = "Older than (days)";
            this.txtClearDays.Location = new System.Drawing.Point(160, 54);
            this.txtClearDays.Size = new System.Drawing.Size(80, 20);
            this.txtClearDays.EditValueChanged += new System.EventHandler(this.txtClearDays_EditValueChanged);
            this.chkEmailSecurity.Location = new System.Drawing.Point(10, 88);
            this.chkEmailSecurity.Size = new System.Drawing.Size(300, 20);
            this.chkEmailSecurity.Text = "Email security logs daily";
            this.chkEmailSecurity.CheckedChanged += new System.EventHandler(this.chkEmailSecurity_CheckedChanged);
            this.labelControl2.Location = new System.Drawing.Point(30, 116);
            this.labelControl2.Text = "At";
            this.timeSecurity.Location = new System.Drawing.Point(160, 114);
            this.timeSecurity.Size = new System.Drawing.Size(120, 20);
            this.timeSecurity.EditValueChanged += new System.EventHandler(this.timeSecurity_EditValueChanged);
            this.labelControl3.Location = new System.Drawing.Point(30, 142);
            this.labelControl3.Text = "From";
            this.txtSecurityEmail.Location = new System.Drawing.Point(160, 140);
            this.txtSecurityEmail.Size = new System.Drawing.Size(300, 20);
            this.txtSecurityEmail.EditValueChanged += new System.EventHandler(this.txtSecurityEmail_EditValueChanged);
            this.labelControl4.Location = new System.Drawing.Point(30, 168);
            this.labelControl4.Text = "To";
            this.txtEmailTo.Location = new System.Drawing.Point(160, 166);
            this.txtEmailTo.Size = new System.Drawing.Size(300, 20);
            this.txtEmailTo.EditValueChanged += new System.EventHandler(this.txtEmailTo_EditValueChanged);
            this.labelControl5.Location = new System.Drawing.Point(30, 194);
            this.labelControl5.Text = "Subject";
            this.txtEmailSubject.Location = new System.Drawing.Point(160, 192);
            this.txtEmailSubject.Size = new System.Drawing.Size(300, 20);
            this.txtEmailSubject.EditValueChanged += new System.EventHandler(this.txtEmailSubject_EditValueChanged);
            this.memoMessage.Location = new System.Drawing.Point(30, 222);
            this.memoMessage.Size = new System.Drawing.Size(430, 40);
            this.memoMessage.Properties.ReadOnly = true;
            this.memoMessage.Text = "The PelroTec Windows service clears and emails the security logs.";
            // 
            // FormWebSecurity
            // 
            this.ClientSize = new System.Drawing.Size(560, 520);
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FormWebSecurity";
            this.Text = "Web Service Security";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormWebSecurity_FormClosing);
            this.Load += new System.EventHandler(this.FormWebSecurity_Load);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
        }

        private static CheckEdit NewOperationCheck(string caption, System.EventHandler checkedChanged)
        {
            var check = new CheckEdit { Text = caption, Width = 260 };
            check.CheckedChanged += checkedChanged;
            return check;
        }

        /// <summary>
        /// A list of choices whose second button (Tag "Properties", shown by the handlers) opens the
        /// operation's own settings.
        /// </summary>
        private static ComboBoxEdit NewOperationCombo(object[] items, System.EventHandler selectedIndexChanged, ButtonPressedEventHandler buttonClick)
        {
            var combo = new ComboBoxEdit { Width = 220 };
            combo.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            combo.Properties.Items.AddRange(items);
            combo.Properties.Buttons.Add(new EditorButton(ButtonPredefines.Ellipsis) { Tag = "Properties", Visible = false });
            combo.SelectedIndexChanged += selectedIndexChanged;
            combo.ButtonClick += buttonClick;
            return combo;
        }

        #endregion
    }
}
