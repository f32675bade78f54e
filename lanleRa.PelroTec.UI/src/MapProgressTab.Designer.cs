namespace lanleRa.PelroTec.UI
{
    partial class MapProgressTab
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
            this.components = new System.ComponentModel.Container();
            this.pnlTop = new DevExpress.XtraEditors.PanelControl();
            this.progressBar1 = new DevExpress.XtraEditors.ProgressBarControl();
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
            this.pnlBottom = new DevExpress.XtraEditors.PanelControl();
            this.btnFix = new DevExpress.XtraEditors.SimpleButton();
            this.btnClear = new DevExpress.XtraEditors.SimpleButton();
            this.btnViewSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnViewLog = new DevExpress.XtraEditors.SimpleButton();
            this.btnValidation = new DevExpress.XtraEditors.SimpleButton();
            this.btnViewTrace = new DevExpress.XtraEditors.SimpleButton();
            this.pnlControl = new DevExpress.XtraEditors.PanelControl();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.dgvErrors = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.progressPanel1 = new DevExpress.XtraWaitForm.ProgressPanel();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTop)).BeginInit();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).BeginInit();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlControl)).BeginInit();
            this.pnlControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvErrors)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.progressBar1);
            this.pnlTop.Controls.Add(this.lblElapsedValue);
            this.pnlTop.Controls.Add(this.lblEndTimeValue);
            this.pnlTop.Controls.Add(this.lblStartTimeValue);
            this.pnlTop.Controls.Add(this.lblRunSuccessValue);
            this.pnlTop.Controls.Add(this.lblErrorCountValue);
            this.pnlTop.Controls.Add(this.lblRecordCountValue);
            this.pnlTop.Controls.Add(this.lblElapsed);
            this.pnlTop.Controls.Add(this.lblStatus);
            this.pnlTop.Controls.Add(this.lblEndTime);
            this.pnlTop.Controls.Add(this.lblStartTime);
            this.pnlTop.Controls.Add(this.lblRecordCount);
            this.pnlTop.Controls.Add(this.lblErrorCount);
            this.pnlTop.Controls.Add(this.lblMessage);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(904, 126);
            this.pnlTop.TabIndex = 2;
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(10, 25);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(864, 23);
            this.progressBar1.TabIndex = 31;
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
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnFix);
            this.pnlBottom.Controls.Add(this.btnClear);
            this.pnlBottom.Controls.Add(this.btnViewSave);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnViewLog);
            this.pnlBottom.Controls.Add(this.btnValidation);
            this.pnlBottom.Controls.Add(this.btnViewTrace);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 593);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(904, 40);
            this.pnlBottom.TabIndex = 1;
            // 
            // btnFix
            // 
            this.btnFix.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFix.Enabled = false;
            this.btnFix.Image = global::lanleRa.PelroTec.UI.Properties.Resources.ico_18_4703;
            this.btnFix.Location = new System.Drawing.Point(820, 9);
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
            this.btnClear.Location = new System.Drawing.Point(339, 9);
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
            this.btnViewSave.Location = new System.Drawing.Point(258, 9);
            this.btnViewSave.Name = "btnViewSave";
            this.btnViewSave.Size = new System.Drawing.Size(75, 23);
            this.btnViewSave.TabIndex = 36;
            this.btnViewSave.Text = "Refresh";
            this.btnViewSave.Visible = false;
            this.btnViewSave.Click += new System.EventHandler(this.btnViewSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = global::lanleRa.PelroTec.UI.Properties.Resources._16_close;
            this.btnCancel.Location = new System.Drawing.Point(10, 9);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(94, 23);
            this.btnCancel.TabIndex = 51;
            this.btnCancel.Text = "Cancel Run";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnViewLog
            // 
            this.btnViewLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnViewLog.Enabled = false;
            this.btnViewLog.Image = global::lanleRa.PelroTec.UI.Properties.Resources.ico_16_4230_d;
            this.btnViewLog.Location = new System.Drawing.Point(524, 9);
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
            this.btnValidation.Location = new System.Drawing.Point(613, 9);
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
            this.btnViewTrace.Location = new System.Drawing.Point(731, 9);
            this.btnViewTrace.Name = "btnViewTrace";
            this.btnViewTrace.Size = new System.Drawing.Size(83, 23);
            this.btnViewTrace.TabIndex = 54;
            this.btnViewTrace.Text = "View Log";
            this.btnViewTrace.Click += new System.EventHandler(this.btnViewTrace_Click);
            // 
            // pnlControl
            // 
            this.pnlControl.Controls.Add(this.gridControl);
            this.pnlControl.Controls.Add(this.progressPanel1);
            this.pnlControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlControl.Location = new System.Drawing.Point(0, 126);
            this.pnlControl.Name = "pnlControl";
            this.pnlControl.Size = new System.Drawing.Size(904, 467);
            this.pnlControl.TabIndex = 0;
            // 
            // gridControl
            // 
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.Location = new System.Drawing.Point(2, 2);
            this.gridControl.MainView = this.dgvErrors;
            this.gridControl.Name = "gridControl";
            this.gridControl.Size = new System.Drawing.Size(900, 463);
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
            this.dgvErrors.OptionsView.EnableAppearanceEvenRow = true;
            this.dgvErrors.OptionsView.ShowGroupPanel = false;
            this.dgvErrors.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvErrors_MouseDown);
            // 
            // toolTipController1
            // 
            this.toolTipController1.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipController1_GetActiveObjectInfo);
            // 
            // progressPanel1
            // 
            this.progressPanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel1.Appearance.Options.UseBackColor = true;
            this.progressPanel1.AppearanceCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.progressPanel1.AppearanceCaption.Options.UseFont = true;
            this.progressPanel1.AppearanceDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.progressPanel1.AppearanceDescription.Options.UseFont = true;
            this.progressPanel1.Location = new System.Drawing.Point(0, 0);
            this.progressPanel1.Name = "progressPanel1";
            this.progressPanel1.Size = new System.Drawing.Size(246, 66);
            this.progressPanel1.TabIndex = 0;
            this.progressPanel1.Text = "progressPanel1";
            this.progressPanel1.Visible = false;
            // 
            // MapProgressTab
            // 
            this.Controls.Add(this.pnlControl);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlTop);
            this.Size = new System.Drawing.Size(904, 633);
            ((System.ComponentModel.ISupportInitialize)(this.pnlTop)).EndInit();
            this.pnlTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progressBar1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlControl)).EndInit();
            this.pnlControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvErrors)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.ProgressBarControl progressBar1;
        private DevExpress.XtraEditors.SimpleButton btnFix;
        private DevExpress.XtraEditors.SimpleButton btnClear;
        private DevExpress.XtraEditors.SimpleButton btnViewSave;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnViewLog;
        private DevExpress.XtraEditors.SimpleButton btnValidation;
        private DevExpress.XtraEditors.SimpleButton btnViewTrace;
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView dgvErrors;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private DevExpress.XtraEditors.PanelControl pnlTop;
        private DevExpress.XtraEditors.PanelControl pnlBottom;
        private lanleRa.PelroTec.Common.ScLabel lblElapsedValue;
        private lanleRa.PelroTec.Common.ScLabel lblEndTimeValue;
        private lanleRa.PelroTec.Common.ScLabel lblStartTimeValue;
        private lanleRa.PelroTec.Common.ScLabel lblRunSuccessValue;
        private lanleRa.PelroTec.Common.ScLabel lblErrorCountValue;
        private lanleRa.PelroTec.Common.ScLabel lblRecordCountValue;
        private lanleRa.PelroTec.Common.ScLabel lblElapsed;
        private lanleRa.PelroTec.Common.ScLabel lblStatus;
        private lanleRa.PelroTec.Common.ScLabel lblEndTime;
        private lanleRa.PelroTec.Common.ScLabel lblStartTime;
        private lanleRa.PelroTec.Common.ScLabel lblRecordCount;
        private lanleRa.PelroTec.Common.ScLabel lblErrorCount;
        private lanleRa.PelroTec.Common.ScLabel lblMessage;
        private DevExpress.XtraEditors.PanelControl pnlControl;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel1;
    }
}
