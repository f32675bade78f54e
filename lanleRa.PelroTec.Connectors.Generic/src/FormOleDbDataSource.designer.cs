namespace lanleRa.PelroTec.Connectors.Generic
{
	partial class FormOleDbDataSource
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
	        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOleDbDataSource));
	        this.txtConnectionString = new DevExpress.XtraEditors.TextEdit();
	        this.numericUpDown1 = new DevExpress.XtraEditors.SpinEdit();
	        this.tblColumnsBindinSource = new System.Windows.Forms.BindingSource(this.components);
	        this.txtQueryDummy = new DevExpress.XtraEditors.TextEdit();
	        this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
	        this.requiredFieldLabel1 = new lanleRa.PelroTec.Common.ScLabel();
	        this.txtQuery = new lanleRa.PelroTec.Common.SyntaxHighlightingTextBox();
	        this.label1 = new lanleRa.PelroTec.Common.ScLabel();
	        this.lblPreviewRows = new lanleRa.PelroTec.Common.ScLabel();
	        this.lblConnection = new lanleRa.PelroTec.Common.ScLabel();
	        this.txtConnectionStringDisplay = new DevExpress.XtraEditors.ButtonEdit();
	        this.leConnection = new DevExpress.XtraEditors.LookUpEdit();
	        ((System.ComponentModel.ISupportInitialize)(this.txtConnectionString.Properties)).BeginInit();
	        ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1.Properties)).BeginInit();
	        ((System.ComponentModel.ISupportInitialize)(this.tblColumnsBindinSource)).BeginInit();
	        ((System.ComponentModel.ISupportInitialize)(this.txtQueryDummy.Properties)).BeginInit();
	        this.tableLayoutPanel1.SuspendLayout();
	        ((System.ComponentModel.ISupportInitialize)(this.txtConnectionStringDisplay.Properties)).BeginInit();
	        ((System.ComponentModel.ISupportInitialize)(this.leConnection.Properties)).BeginInit();
	        this.SuspendLayout();
	        // 
	        // txtConnectionString
	        // 
	        this.tableLayoutPanel1.SetColumnSpan(this.txtConnectionString, 4);
	        this.txtConnectionString.Location = new System.Drawing.Point(157, 31);
	        this.txtConnectionString.Name = "txtConnectionString";
	        this.txtConnectionString.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
	        this.txtConnectionString.Properties.Appearance.Options.UseBackColor = true;
	        this.txtConnectionString.Properties.ReadOnly = true;
	        this.txtConnectionString.Size = new System.Drawing.Size(344, 20);
	        this.txtConnectionString.TabIndex = 1;
	        this.txtConnectionString.Visible = false;
	        this.txtConnectionString.TextChanged += new System.EventHandler(this.txtConnectionString_TextChanged);
	        // 
	        // numericUpDown1
	        // 
	        this.tableLayoutPanel1.SetColumnSpan(this.numericUpDown1, 2);
	        this.numericUpDown1.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
	        this.numericUpDown1.Location = new System.Drawing.Point(443, 83);
	        this.numericUpDown1.Name = "numericUpDown1";
	        this.numericUpDown1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
	        this.numericUpDown1.Properties.EditFormat.FormatString = "";
	        this.numericUpDown1.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
	        this.numericUpDown1.Properties.IsFloatValue = false;
	        this.numericUpDown1.Properties.Mask.EditMask = "N00";
	        this.numericUpDown1.Properties.MaxValue = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
	        this.numericUpDown1.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
	        this.numericUpDown1.Size = new System.Drawing.Size(58, 20);
	        this.numericUpDown1.TabIndex = 9;
	        this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
	        // 
	        // txtQueryDummy
	        // 
	        this.txtQueryDummy.Location = new System.Drawing.Point(229, 222);
	        this.txtQueryDummy.Name = "txtQueryDummy";
	        this.txtQueryDummy.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
	        this.txtQueryDummy.Properties.Appearance.Options.UseBackColor = true;
	        this.txtQueryDummy.Size = new System.Drawing.Size(118, 20);
	        this.txtQueryDummy.TabIndex = 15;
	        this.txtQueryDummy.Visible = false;
	        // 
	        // tableLayoutPanel1
	        // 
	        this.tableLayoutPanel1.ColumnCount = 5;
	        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
	        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
	        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
	        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
	        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
	        this.tableLayoutPanel1.Controls.Add(this.requiredFieldLabel1, 0, 0);
	        this.tableLayoutPanel1.Controls.Add(this.txtQuery, 0, 4);
	        this.tableLayoutPanel1.Controls.Add(this.label1, 0, 3);
	        this.tableLayoutPanel1.Controls.Add(this.numericUpDown1, 3, 3);
	        this.tableLayoutPanel1.Controls.Add(this.lblPreviewRows, 2, 3);
	        this.tableLayoutPanel1.Controls.Add(this.lblConnection, 0, 1);
	        this.tableLayoutPanel1.Controls.Add(this.txtConnectionString, 1, 1);
	        this.tableLayoutPanel1.Controls.Add(this.txtConnectionStringDisplay, 0, 2);
	        this.tableLayoutPanel1.Controls.Add(this.leConnection, 1, 0);
	        this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
	        this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
	        this.tableLayoutPanel1.Name = "tableLayoutPanel1";
	        this.tableLayoutPanel1.RowCount = 7;
	        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
	        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
	        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
	        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
	        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
	        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
	        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
	        this.tableLayoutPanel1.Size = new System.Drawing.Size(504, 298);
	        this.tableLayoutPanel1.TabIndex = 84;
	        // 
	        // requiredFieldLabel1
	        // 
	        this.requiredFieldLabel1.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
	        this.requiredFieldLabel1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
	        this.requiredFieldLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
	        this.requiredFieldLabel1.Location = new System.Drawing.Point(3, 3);
	        this.requiredFieldLabel1.Name = "requiredFieldLabel1";
	        this.requiredFieldLabel1.Size = new System.Drawing.Size(148, 22);
	        this.requiredFieldLabel1.TabIndex = 23;
	        this.requiredFieldLabel1.Text = "Connection Type";
	        // 
	        // txtQuery
	        // 
	        this.txtQuery.AcceptsTab = true;
	        this.txtQuery.CaseSensitive = false;
	        this.tableLayoutPanel1.SetColumnSpan(this.txtQuery, 5);
	        this.txtQuery.Dock = System.Windows.Forms.DockStyle.Fill;
	        this.txtQuery.FilterAutoComplete = false;
	        this.txtQuery.Location = new System.Drawing.Point(3, 109);
	        this.txtQuery.MaxUndoRedoSteps = 50;
	        this.txtQuery.Name = "txtQuery";
	        this.tableLayoutPanel1.SetRowSpan(this.txtQuery, 2);
	        this.txtQuery.Size = new System.Drawing.Size(498, 186);
	        this.txtQuery.TabIndex = 17;
	        this.txtQuery.Text = "";
	        this.txtQuery.TypeOfSyntax = lanleRa.PelroTec.Common.SyntaxHighlightingTextBox.SyntaxType.SQL;
	        this.txtQuery.TextChanged += new System.EventHandler(this.txtQuery_TextChanged);
	        // 
	        // label1
	        // 
	        this.label1.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
	        this.label1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
	        this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
	        this.label1.Location = new System.Drawing.Point(3, 83);
	        this.label1.Name = "label1";
	        this.label1.Size = new System.Drawing.Size(148, 20);
	        this.label1.TabIndex = 18;
	        this.label1.Text = "Query";
	        // 
	        // lblPreviewRows
	        // 
	        this.lblPreviewRows.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
	        this.lblPreviewRows.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
	        this.lblPreviewRows.Dock = System.Windows.Forms.DockStyle.Fill;
	        this.lblPreviewRows.Location = new System.Drawing.Point(317, 83);
	        this.lblPreviewRows.Name = "lblPreviewRows";
	        this.lblPreviewRows.Size = new System.Drawing.Size(120, 20);
	        this.lblPreviewRows.TabIndex = 8;
	        this.lblPreviewRows.Text = "Preview Rows";
	        // 
	        // lblConnection
	        // 
	        this.lblConnection.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
	        this.lblConnection.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
	        this.lblConnection.Dock = System.Windows.Forms.DockStyle.Fill;
	        this.lblConnection.Location = new System.Drawing.Point(3, 31);
	        this.lblConnection.Name = "lblConnection";
	        this.lblConnection.Size = new System.Drawing.Size(148, 20);
	        this.lblConnection.TabIndex = 3;
	        this.lblConnection.Text = "Connection String";
	        // 
	        // txtConnectionStringDisplay
	        // 
	        this.tableLayoutPanel1.SetColumnSpan(this.txtConnectionStringDisplay, 5);
	        this.txtConnectionStringDisplay.Location = new System.Drawing.Point(3, 57);
	        this.txtConnectionStringDisplay.Name = "txtConnectionStringDisplay";
	        this.txtConnectionStringDisplay.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
	        this.txtConnectionStringDisplay.Properties.ReadOnly = true;
	        this.txtConnectionStringDisplay.Size = new System.Drawing.Size(498, 20);
	        this.txtConnectionStringDisplay.TabIndex = 84;
	        this.txtConnectionStringDisplay.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtConnectionStringDisplay_ButtonClick);
	        this.txtConnectionStringDisplay.EditValueChanged += new System.EventHandler(this.txtConnectionStringDisplay_EditValueChanged);
	        // 
	        // leConnection
	        // 
	        this.tableLayoutPanel1.SetColumnSpan(this.leConnection, 4);
	        this.leConnection.Dock = System.Windows.Forms.DockStyle.Fill;
	        this.leConnection.Location = new System.Drawing.Point(157, 3);
	        this.leConnection.Name = "leConnection";
	        this.leConnection.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DownArrow),
            new DevExpress.XtraEditors.Controls.EditorButton()});
	        this.leConnection.Properties.NullText = "";
	        this.leConnection.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.lookUpEdit1_Properties_ButtonClick);
	        this.leConnection.Size = new System.Drawing.Size(344, 20);
	        this.leConnection.TabIndex = 85;
	        this.leConnection.EditValueChanged += new System.EventHandler(this.leConnection_EditValueChanged);
	        // 
	        // FormOleDbDataSource
	        // 
	        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
	        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
	        this.ClientSize = new System.Drawing.Size(504, 298);
	        this.Controls.Add(this.tableLayoutPanel1);
	        this.Controls.Add(this.txtQueryDummy);
	        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
	        this.HelpContextKey = 800010;
	        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
	        this.MaximizeBox = false;
	        this.MinimizeBox = false;
	        this.Name = "FormOleDbDataSource";
	        this.Text = "Datasource";
	        this.Load += new System.EventHandler(this.FormODBCDataSource_Load);
	        ((System.ComponentModel.ISupportInitialize)(this.txtConnectionString.Properties)).EndInit();
	        ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1.Properties)).EndInit();
	        ((System.ComponentModel.ISupportInitialize)(this.tblColumnsBindinSource)).EndInit();
	        ((System.ComponentModel.ISupportInitialize)(this.txtQueryDummy.Properties)).EndInit();
	        this.tableLayoutPanel1.ResumeLayout(false);
	        ((System.ComponentModel.ISupportInitialize)(this.txtConnectionStringDisplay.Properties)).EndInit();
	        ((System.ComponentModel.ISupportInitialize)(this.leConnection.Properties)).EndInit();
	        this.ResumeLayout(false);

	    }

	    #endregion

        private DevExpress.XtraEditors.TextEdit txtConnectionString;
	    private lanleRa.PelroTec.Common.ScLabel lblConnection;
        private lanleRa.PelroTec.Common.ScLabel lblPreviewRows;
        private DevExpress.XtraEditors.SpinEdit numericUpDown1;
        private System.Windows.Forms.BindingSource tblColumnsBindinSource;
        private DevExpress.XtraEditors.TextEdit txtQueryDummy;
        private lanleRa.PelroTec.Common.ScLabel requiredFieldLabel1;
        private lanleRa.PelroTec.Common.SyntaxHighlightingTextBox txtQuery;
        private lanleRa.PelroTec.Common.ScLabel label1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.ButtonEdit txtConnectionStringDisplay;
        private DevExpress.XtraEditors.LookUpEdit leConnection;
    }
}
