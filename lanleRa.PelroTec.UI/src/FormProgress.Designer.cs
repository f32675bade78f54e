using lanleRa.PelroTec.Engine;
namespace lanleRa.PelroTec.UI
{
    partial class FormProgress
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormProgress));
            this.lblElapsedValue = new lanleRa.PelroTec.Common.ScLabel();
            this.lblEndTimeValue = new lanleRa.PelroTec.Common.ScLabel();
            this.lblStartTimeValue = new lanleRa.PelroTec.Common.ScLabel();
            this.lblRunSuccessValue = new lanleRa.PelroTec.Common.ScLabel();
            this.lblErrorCountValue = new lanleRa.PelroTec.Common.ScLabel();
            this.lblRecordCountValue = new lanleRa.PelroTec.Common.ScLabel();
            this.lblElapsed = new lanleRa.PelroTec.Common.ScLabel();
            this.lblStatus = new lanleRa.PelroTec.Common.ScLabel();
            this.lblEndTime = new lanleRa.PelroTec.Common.ScLabel();
            this.lblStartTime = new lanleRa.PelroTec.Common.ScLabel();
            this.lblRecordCount = new lanleRa.PelroTec.Common.ScLabel();
            this.lblErrorCount = new lanleRa.PelroTec.Common.ScLabel();
            this.lblMessage = new lanleRa.PelroTec.Common.ScLabel();
            this.progressBar1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.btnFix = new DevExpress.XtraEditors.SimpleButton();
            this.btnClear = new DevExpress.XtraEditors.SimpleButton();
            this.btnViewSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnDone = new DevExpress.XtraEditors.SimpleButton();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.dgvErrors = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this._dsTable = new lanleRa.PelroTec.Engine.dsTables();
            this.bindingSourcetblError = new System.Windows.Forms.BindingSource(this.components);
            this.btnViewLog = new DevExpress.XtraEditors.SimpleButton();
            this.btnValidation = new DevExpress.XtraEditors.SimpleButton();
            this.btnViewTrace = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvErrors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._dsTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourcetblError)).BeginInit();
            this.SuspendLayout();
            // 
            // lblElapsedValue
            // 
            this.lblElapsedValue.Location = new System.Drawing.Point(441, 110);
            this.lblElapsedValue.Name = "lblElapsedValue";
            this.lblElapsedValue.Size = new System.Drawing.Size(0, 13);
            this.lblElapsedValue.TabIndex = 49;
            // 
            // lblEndTimeValue
            // 
            this.lblEndTimeValue.Location = new System.Drawing.Point(441, 85);
            this.lblEndTimeValue.Name = "lblEndTimeValue";
            this.lblEndTimeValue.Size = new System.Drawing.Size(0, 13);
            this.lblEndTimeValue.TabIndex = 48;
            // 
            // lblStartTimeValue
            // 
            this.lblStartTimeValue.Location = new System.Drawing.Point(441, 60);
            this.lblStartTimeValue.Name = "lblStartTimeValue";
            this.lblStartTimeValue.Size = new System.Drawing.Size(0, 13);
            this.lblStartTimeValue.TabIndex = 47;
            // 
            // lblRunSuccessValue
            // 
            this.lblRunSuccessValue.Location = new System.Drawing.Point(97, 110);
            this.lblRunSuccessValue.Name = "lblRunSuccessValue";
            this.lblRunSuccessValue.Size = new System.Drawing.Size(0, 13);
            this.lblRunSuccessValue.TabIndex = 46;
            // 
            // lblErrorCountValue
            // 
            this.lblErrorCountValue.Location = new System.Drawing.Point(97, 85);
            this.lblErrorCountValue.Name = "lblErrorCountValue";
            this.lblErrorCountValue.Size = new System.Drawing.Size(0, 13);
            this.lblErrorCountValue.TabIndex = 45;
            // 
            // lblRecordCountValue
            // 
            this.lblRecordCountValue.Location = new System.Drawing.Point(97, 60);
            this.lblRecordCountValue.Name = "lblRecordCountValue";
            this.lblRecordCountValue.Size = new System.Drawing.Size(0, 13);
            this.lblRecordCountValue.TabIndex = 44;
            // 
            // lblElapsed
            // 
            this.lblElapsed.Location = new System.Drawing.Point(351, 110);
            this.lblElapsed.Name = "lblElapsed";
            this.lblElapsed.Size = new System.Drawing.Size(62, 13);
            this.lblElapsed.TabIndex = 43;
            this.lblElapsed.Text = "Elapsed Time";
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(12, 110);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(70, 13);
            this.lblStatus.TabIndex = 42;
            this.lblStatus.Text = "Success Count";
            // 
            // lblEndTime
            // 
            this.lblEndTime.Location = new System.Drawing.Point(351, 85);
            this.lblEndTime.Name = "lblEndTime";
            this.lblEndTime.Size = new System.Drawing.Size(43, 13);
            this.lblEndTime.TabIndex = 41;
            this.lblEndTime.Text = "End Time";
            // 
            // lblStartTime
            // 
            this.lblStartTime.Location = new System.Drawing.Point(350, 60);
            this.lblStartTime.Name = "lblStartTime";
            this.lblStartTime.Size = new System.Drawing.Size(49, 13);
            this.lblStartTime.TabIndex = 40;
            this.lblStartTime.Text = "Start Time";
            // 
            // lblRecordCount
            // 
            this.lblRecordCount.Location = new System.Drawing.Point(13, 60);
            this.lblRecordCount.Name = "lblRecordCount";
            this.lblRecordCount.Size = new System.Drawing.Size(66, 13);
            this.lblRecordCount.TabIndex = 39;
            this.lblRecordCount.Text = "Record Count";
            // 
            // lblErrorCount
            // 
            this.lblErrorCount.Location = new System.Drawing.Point(12, 85);
            this.lblErrorCount.Name = "lblErrorCount";
            this.lblErrorCount.Size = new System.Drawing.Size(56, 13);
            this.lblErrorCount.TabIndex = 34;
            this.lblErrorCount.Text = "Error Count";
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(16, 6);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(3, 13);
            this.lblMessage.TabIndex = 32;
            this.lblMessage.Text = " ";
            this.lblMessage.Click += new System.EventHandler(this.lblMessage_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(10, 25);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(867, 23);
            this.progressBar1.TabIndex = 31;
            // 
            // dataGridViewImageColumn1
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.NullValue = resources.GetObject("dataGridViewCellStyle1.NullValue");
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            this.dataGridViewImageColumn1.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewImageColumn1.Frozen = true;
            this.dataGridViewImageColumn1.HeaderText = "";
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.Width = 20;
            // 
            // btnFix
            // 
            this.btnFix.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFix.Enabled = false;
            this.btnFix.Image = global::lanleRa.PelroTec.UI.Properties.Resources.ico_18_4703;
            this.btnFix.Location = new System.Drawing.Point(721, 563);
            this.btnFix.Name = "btnFix";
            this.btnFix.Size = new System.Drawing.Size(75, 23);
            this.btnFix.TabIndex = 38;
            this.btnFix.Text = "Fix";
            this.btnFix.Click += new System.EventHandler(this.btnFix_Click);
            // 
            // btnClear
            // 
            this.btnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClear.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClear.Enabled = false;
            this.btnClear.Image = global::lanleRa.PelroTec.UI.Properties.Resources.Clear;
            this.btnClear.Location = new System.Drawing.Point(339, 563);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(75, 23);
            this.btnClear.TabIndex = 37;
            this.btnClear.Text = "Clear";
            this.btnClear.Visible = false;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnViewSave
            // 
            this.btnViewSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnViewSave.Enabled = false;
            this.btnViewSave.Image = global::lanleRa.PelroTec.UI.Properties.Resources.toolbar_refresh;
            this.btnViewSave.Location = new System.Drawing.Point(258, 563);
            this.btnViewSave.Name = "btnViewSave";
            this.btnViewSave.Size = new System.Drawing.Size(75, 23);
            this.btnViewSave.TabIndex = 36;
            this.btnViewSave.Text = "Refresh";
            this.btnViewSave.Visible = false;
            this.btnViewSave.Click += new System.EventHandler(this.btnViewSave_Click);
            // 
            // btnDone
            // 
            this.btnDone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDone.Enabled = false;
            this.btnDone.Image = global::lanleRa.PelroTec.UI.Properties.Resources._16_succeeded;
            this.btnDone.Location = new System.Drawing.Point(802, 563);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(75, 23);
            this.btnDone.TabIndex = 35;
            this.btnDone.Text = "Done";
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // gridControl
            // 
            this.gridControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControl.Location = new System.Drawing.Point(10, 125);
            this.gridControl.MainView = this.dgvErrors;
            this.gridControl.Name = "gridControl";
            this.gridControl.Size = new System.Drawing.Size(868, 432);
            this.gridControl.TabIndex = 50;
            this.gridControl.ToolTipController = this.toolTipController1;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.dgvErrors});
            // 
            // dgvErrors
            // 
            this.dgvErrors.GridControl = this.gridControl;
            this.dgvErrors.Name = "dgvErrors";
            this.dgvErrors.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.dgvErrors.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.dgvErrors.OptionsBehavior.AutoPopulateColumns = false;
            this.dgvErrors.OptionsBehavior.ReadOnly = true;
            this.dgvErrors.OptionsCustomization.AllowFilter = false;
            this.dgvErrors.OptionsCustomization.AllowGroup = false;
            this.dgvErrors.OptionsCustomization.AllowQuickHideColumns = false;
            this.dgvErrors.OptionsCustomization.AllowSort = false;
            this.dgvErrors.OptionsSelection.MultiSelect = true;
            this.dgvErrors.OptionsView.EnableAppearanceEvenRow = true;
            this.dgvErrors.OptionsView.ShowGroupPanel = false;
            this.dgvErrors.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvErrors_MouseDown);
            // 
            // toolTipController1
            // 
            this.toolTipController1.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipController1_GetActiveObjectInfo);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "Information";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 694;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = global::lanleRa.PelroTec.UI.Properties.Resources._16_close;
            this.btnCancel.Location = new System.Drawing.Point(10, 563);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(94, 23);
            this.btnCancel.TabIndex = 51;
            this.btnCancel.Text = "Cancel Run";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            // 
            // _dsTable
            // 
            this._dsTable.DataSetName = "dsTables";
            this._dsTable.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // bindingSourcetblError
            // 
            this.bindingSourcetblError.DataMember = "tblErrors";
            this.bindingSourcetblError.DataSource = this._dsTable;
            // 
            // btnViewLog
            // 
            this.btnViewLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnViewLog.Enabled = false;
            this.btnViewLog.Image = global::lanleRa.PelroTec.UI.Properties.Resources.ico_16_4230_d;
            this.btnViewLog.Location = new System.Drawing.Point(425, 563);
            this.btnViewLog.Name = "btnViewLog";
            this.btnViewLog.Size = new System.Drawing.Size(83, 23);
            this.btnViewLog.TabIndex = 52;
            this.btnViewLog.Text = "Debug Log";
            this.btnViewLog.Click += new System.EventHandler(this.btnViewLog_Click);
            // 
            // btnValidation
            // 
            this.btnValidation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnValidation.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnValidation.Enabled = false;
            this.btnValidation.Image = global::lanleRa.PelroTec.UI.Properties.Resources.StatusFlagRed16;
            this.btnValidation.Location = new System.Drawing.Point(514, 563);
            this.btnValidation.Name = "btnValidation";
            this.btnValidation.Size = new System.Drawing.Size(112, 23);
            this.btnValidation.TabIndex = 53;
            this.btnValidation.Text = "Validation Errors";
            this.btnValidation.Click += new System.EventHandler(this.btnValidation_Click);
            // 
            // btnViewTrace
            // 
            this.btnViewTrace.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnViewTrace.Enabled = false;
            this.btnViewTrace.Image = global::lanleRa.PelroTec.UI.Properties.Resources.ico_16_4230_d;
            this.btnViewTrace.Location = new System.Drawing.Point(632, 563);
            this.btnViewTrace.Name = "btnViewTrace";
            this.btnViewTrace.Size = new System.Drawing.Size(83, 23);
            this.btnViewTrace.TabIndex = 54;
            this.btnViewTrace.Text = "View Log";
            this.btnViewTrace.Click += new System.EventHandler(this.btnViewTrace_Click);
            // 
            // FormProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(888, 594);
            this.Controls.Add(this.btnViewTrace);
            this.Controls.Add(this.btnValidation);
            this.Controls.Add(this.btnViewLog);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.gridControl);
            this.Controls.Add(this.lblElapsedValue);
            this.Controls.Add(this.lblEndTimeValue);
            this.Controls.Add(this.lblStartTimeValue);
            this.Controls.Add(this.lblRunSuccessValue);
            this.Controls.Add(this.lblErrorCountValue);
            this.Controls.Add(this.lblRecordCountValue);
            this.Controls.Add(this.lblElapsed);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lblEndTime);
            this.Controls.Add(this.lblStartTime);
            this.Controls.Add(this.lblRecordCount);
            this.Controls.Add(this.btnFix);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnViewSave);
            this.Controls.Add(this.btnDone);
            this.Controls.Add(this.lblErrorCount);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.progressBar1);
            this.HelpContextKey = 100024;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormProgress";
            this.Text = "PelroTec Progress";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormProgress_FormClosing);
            this.Load += new System.EventHandler(this.FormProgress_Load);
            ((System.ComponentModel.ISupportInitialize)(this.progressBar1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvErrors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._dsTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourcetblError)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Common.ScLabel lblElapsedValue;
        private Common.ScLabel lblEndTimeValue;
        private Common.ScLabel lblStartTimeValue;
        private Common.ScLabel lblRunSuccessValue;
        private Common.ScLabel lblErrorCountValue;
        private Common.ScLabel lblRecordCountValue;
        private Common.ScLabel lblElapsed;
        private Common.ScLabel lblStatus;
        private Common.ScLabel lblEndTime;
        private Common.ScLabel lblStartTime;
        private Common.ScLabel lblRecordCount;
        private DevExpress.XtraEditors.SimpleButton btnFix;
        private DevExpress.XtraEditors.SimpleButton btnClear;
        private DevExpress.XtraEditors.SimpleButton btnViewSave;
        private DevExpress.XtraEditors.SimpleButton btnDone;
        private Common.ScLabel lblErrorCount;
        private Common.ScLabel lblMessage;
        private DevExpress.XtraEditors.ProgressBarControl progressBar1;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.BindingSource bindingSourcetblError;
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView dgvErrors;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private dsTables _dsTable;
        private DevExpress.XtraEditors.SimpleButton btnViewLog;
        private DevExpress.XtraEditors.SimpleButton btnValidation;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private DevExpress.XtraEditors.SimpleButton btnViewTrace;
    }
}
