namespace lanleRa.PelroTec.Connectors.SalesForce
{
	partial class FormSalesForceRealTimeDataSourceViewLog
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSalesForceRealTimeDataSourceViewLog));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			this.btnOK = new DevExpress.XtraEditors.SimpleButton();
			this.dgvLog = new lanleRa.PelroTec.Common.GpDataGridView();
			this.cmbMap = new System.Windows.Forms.ComboBox();
			this.label1 = new lanleRa.PelroTec.Common.ScLabel();
			this.cmbEntity = new System.Windows.Forms.ComboBox();
			this.label2 = new lanleRa.PelroTec.Common.ScLabel();
			this.rbAll = new System.Windows.Forms.RadioButton();
			this.rbUnprocessed = new System.Windows.Forms.RadioButton();
			this.btnRefresh = new DevExpress.XtraEditors.SimpleButton();
			this.btnReprocessSelected = new DevExpress.XtraEditors.SimpleButton();
			this.btnReprocessFailures = new DevExpress.XtraEditors.SimpleButton();
			this.btnRemoveSelected = new DevExpress.XtraEditors.SimpleButton();
			this.btnRemoveProcessed = new DevExpress.XtraEditors.SimpleButton();
			this.bindingSource1 = new System.Windows.Forms.BindingSource();
			this.radioGroup1 = new DevExpress.XtraEditors.RadioGroup();
			((System.ComponentModel.ISupportInitialize)(this.dgvLog)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Image = ((System.Drawing.Image)(resources.GetObject("btnOK.Image")));
			this.btnOK.Location = new System.Drawing.Point(1, 0);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(68, 23);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// dgvLog
			// 
			this.dgvLog.AllowUserToAddRows = false;
			this.dgvLog.AllowUserToResizeRows = false;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			this.dgvLog.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			this.dgvLog.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dgvLog.BackgroundColor = System.Drawing.SystemColors.Control;
			this.dgvLog.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvLog.Location = new System.Drawing.Point(5, 73);
			this.dgvLog.MultiSelect = false;
			this.dgvLog.Name = "dgvLog";
			this.dgvLog.Size = new System.Drawing.Size(968, 536);
			this.dgvLog.TabIndex = 3;
			// 
			// cmbMap
			// 
			this.cmbMap.FormattingEnabled = true;
			this.cmbMap.Location = new System.Drawing.Point(135, 49);
			this.cmbMap.Name = "cmbMap";
			this.cmbMap.Size = new System.Drawing.Size(200, 21);
			this.cmbMap.TabIndex = 4;
			this.cmbMap.SelectionChangeCommitted += new System.EventHandler(this.cmbMap_SelectionChangeCommitted);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(14, 52);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(20, 13);
			this.label1.TabIndex = 5;
			this.label1.Text = "Map";
			// 
			// cmbEntity
			// 
			this.cmbEntity.FormattingEnabled = true;
			this.cmbEntity.Location = new System.Drawing.Point(135, 29);
			this.cmbEntity.Name = "cmbEntity";
			this.cmbEntity.Size = new System.Drawing.Size(200, 21);
			this.cmbEntity.TabIndex = 6;
			this.cmbEntity.SelectionChangeCommitted += new System.EventHandler(this.cmbEntity_SelectionChangeCommitted);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(14, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(83, 13);
			this.label2.TabIndex = 7;
			this.label2.Text = "SalesForce Entity";
			// 
			// rbAll
			// 
			this.rbAll.AutoSize = true;
			this.rbAll.Location = new System.Drawing.Point(411, 30);
			this.rbAll.Name = "rbAll";
			this.rbAll.Size = new System.Drawing.Size(65, 17);
			this.rbAll.TabIndex = 8;
			this.rbAll.Text = "Show All";
			this.rbAll.UseVisualStyleBackColor = true;
			// 
			// rbUnprocessed
			// 
			this.rbUnprocessed.AutoSize = true;
			this.rbUnprocessed.Checked = true;
			this.rbUnprocessed.Location = new System.Drawing.Point(411, 50);
			this.rbUnprocessed.Name = "rbUnprocessed";
			this.rbUnprocessed.Size = new System.Drawing.Size(116, 17);
			this.rbUnprocessed.TabIndex = 9;
			this.rbUnprocessed.TabStop = true;
			this.rbUnprocessed.Text = "Show Unprocessed";
			this.rbUnprocessed.UseVisualStyleBackColor = true;
			// 
			// btnRefresh
			// 
			this.btnRefresh.Image = ((System.Drawing.Image)(resources.GetObject("btnRefresh.Image")));
			this.btnRefresh.Location = new System.Drawing.Point(75, 0);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(78, 23);
			this.btnRefresh.TabIndex = 10;
			this.btnRefresh.Text = "Refresh";
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			// 
			// btnReprocessSelected
			// 
			this.btnReprocessSelected.Location = new System.Drawing.Point(856, 612);
			this.btnReprocessSelected.Name = "btnReprocessSelected";
			this.btnReprocessSelected.Size = new System.Drawing.Size(117, 23);
			this.btnReprocessSelected.TabIndex = 13;
			this.btnReprocessSelected.Text = "Reprocess Selected";
			this.btnReprocessSelected.Click += new System.EventHandler(this.btnReprocessSelected_Click);
			// 
			// btnReprocessFailures
			// 
			this.btnReprocessFailures.Location = new System.Drawing.Point(743, 612);
			this.btnReprocessFailures.Name = "btnReprocessFailures";
			this.btnReprocessFailures.Size = new System.Drawing.Size(107, 23);
			this.btnReprocessFailures.TabIndex = 14;
			this.btnReprocessFailures.Text = "Reprocess Failures";
			this.btnReprocessFailures.Click += new System.EventHandler(this.btnReprocessFailures_Click);
			// 
			// btnRemoveSelected
			// 
			this.btnRemoveSelected.Location = new System.Drawing.Point(631, 612);
			this.btnRemoveSelected.Name = "btnRemoveSelected";
			this.btnRemoveSelected.Size = new System.Drawing.Size(106, 23);
			this.btnRemoveSelected.TabIndex = 15;
			this.btnRemoveSelected.Text = "Remove Selected";
			this.btnRemoveSelected.Click += new System.EventHandler(this.btnRemoveSelected_Click);
			// 
			// btnRemoveProcessed
			// 
			this.btnRemoveProcessed.Location = new System.Drawing.Point(506, 612);
			this.btnRemoveProcessed.Name = "btnRemoveProcessed";
			this.btnRemoveProcessed.Size = new System.Drawing.Size(119, 23);
			this.btnRemoveProcessed.TabIndex = 16;
			this.btnRemoveProcessed.Text = "Remove Processed";
			this.btnRemoveProcessed.Click += new System.EventHandler(this.btnRemoveProcessed_Click);
			// 
			// radioGroup1
			// 
			this.radioGroup1.Location = new System.Drawing.Point(582, 29);
			this.radioGroup1.Name = "radioGroup1";
			this.radioGroup1.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
				new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Show All"),
				new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Show Unprocessed")});
			this.radioGroup1.Size = new System.Drawing.Size(135, 41);
			this.radioGroup1.TabIndex = 17;
			// 
			// FormSalesForceRealTimeDataSourceViewLog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(976, 638);
			this.Controls.Add(this.radioGroup1);
			this.Controls.Add(this.btnRemoveProcessed);
			this.Controls.Add(this.btnRemoveSelected);
			this.Controls.Add(this.btnReprocessFailures);
			this.Controls.Add(this.btnReprocessSelected);
			this.Controls.Add(this.btnRefresh);
			this.Controls.Add(this.rbUnprocessed);
			this.Controls.Add(this.rbAll);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cmbEntity);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmbMap);
			this.Controls.Add(this.dgvLog);
			this.Controls.Add(this.btnOK);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormSalesForceRealTimeDataSourceViewLog";
			this.Text = "SalesForce RealTime Data Source Log";
			this.Load += new System.EventHandler(this.FormSalesForceRealTimeDataSourceViewLog_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgvLog)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private DevExpress.XtraEditors.SimpleButton btnOK;
		private lanleRa.PelroTec.Common.GpDataGridView dgvLog;
		private System.Windows.Forms.ComboBox cmbMap;
		private lanleRa.PelroTec.Common.ScLabel label1;
		private System.Windows.Forms.ComboBox cmbEntity;
		private lanleRa.PelroTec.Common.ScLabel label2;
		private System.Windows.Forms.RadioButton rbAll;
		private System.Windows.Forms.RadioButton rbUnprocessed;
		private DevExpress.XtraEditors.SimpleButton btnRefresh;
		private DevExpress.XtraEditors.SimpleButton btnReprocessSelected;
		private DevExpress.XtraEditors.SimpleButton btnReprocessFailures;
		private DevExpress.XtraEditors.SimpleButton btnRemoveSelected;
		private DevExpress.XtraEditors.SimpleButton btnRemoveProcessed;
		private System.Windows.Forms.BindingSource bindingSource1;
		private DevExpress.XtraEditors.RadioGroup radioGroup1;
	}
}
