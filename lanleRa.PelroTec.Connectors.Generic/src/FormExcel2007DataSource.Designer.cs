using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Generic
{
    partial class FormExcel2007DataSource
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormExcel2007DataSource));
            this.lblWorkbook = new lanleRa.PelroTec.Common.ScLabel();
            this.tblColumnsBindinSource = new System.Windows.Forms.BindingSource(this.components);
            this.cmbSheet = new DevExpress.XtraEditors.LookUpEdit();
            this.lblSheet = new lanleRa.PelroTec.Common.ScLabel();
            this.numericUpDown1 = new DevExpress.XtraEditors.SpinEdit();
            this.lblPreviewRows = new lanleRa.PelroTec.Common.ScLabel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.txtConnectionString = new DevExpress.XtraEditors.ButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.tblColumnsBindinSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSheet.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtConnectionString.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblWorkbook
            // 
            this.lblWorkbook.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblWorkbook.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblWorkbook.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWorkbook.Location = new System.Drawing.Point(3, 3);
            this.lblWorkbook.Name = "lblWorkbook";
            this.lblWorkbook.Size = new System.Drawing.Size(148, 20);
            this.lblWorkbook.TabIndex = 3;
            this.lblWorkbook.Text = "Excel Workbook";
            // 
            // cmbSheet
            // 
            this.cmbSheet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbSheet.Location = new System.Drawing.Point(157, 29);
            this.cmbSheet.Name = "cmbSheet";
            this.cmbSheet.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbSheet.Properties.NullText = "";
            this.cmbSheet.Properties.ShowHeader = false;
            this.cmbSheet.Size = new System.Drawing.Size(215, 20);
            this.cmbSheet.TabIndex = 6;
            this.cmbSheet.EditValueChanged += new System.EventHandler(this.cmbSheet_EditValueChanged);
            // 
            // lblSheet
            // 
            this.lblSheet.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblSheet.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblSheet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSheet.Location = new System.Drawing.Point(3, 29);
            this.lblSheet.Name = "lblSheet";
            this.lblSheet.Size = new System.Drawing.Size(148, 20);
            this.lblSheet.TabIndex = 7;
            this.lblSheet.Text = "Sheet";
            // 
            // numericUpDown1
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.numericUpDown1, 2);
            this.numericUpDown1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numericUpDown1.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDown1.Location = new System.Drawing.Point(436, 55);
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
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
            this.numericUpDown1.Size = new System.Drawing.Size(62, 20);
            this.numericUpDown1.TabIndex = 13;
            this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            // 
            // lblPreviewRows
            // 
            this.lblPreviewRows.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblPreviewRows.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblPreviewRows.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblPreviewRows.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPreviewRows.Location = new System.Drawing.Point(157, 55);
            this.lblPreviewRows.Name = "lblPreviewRows";
            this.lblPreviewRows.Size = new System.Drawing.Size(215, 20);
            this.lblPreviewRows.TabIndex = 12;
            this.lblPreviewRows.Text = "Preview Rows";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lblPreviewRows, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblSheet, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cmbSheet, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblWorkbook, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.numericUpDown1, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtConnectionString, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(501, 83);
            this.tableLayoutPanel1.TabIndex = 14;
            // 
            // txtConnectionString
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtConnectionString, 4);
            this.txtConnectionString.Location = new System.Drawing.Point(157, 3);
            this.txtConnectionString.Name = "txtConnectionString";
            this.txtConnectionString.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtConnectionString.Properties.ReadOnly = true;
            this.txtConnectionString.Size = new System.Drawing.Size(341, 20);
            this.txtConnectionString.TabIndex = 14;
            this.txtConnectionString.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtConnectionString_ButtonClick);
            this.txtConnectionString.EditValueChanged += new System.EventHandler(this.txtConnectionString_EditValueChanged);
            // 
            // FormExcel2007DataSource
            // 
            this.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(501, 83);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.HelpContextKey = 800002;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormExcel2007DataSource";
            this.Text = "Datasource";
            this.Load += new System.EventHandler(this.FormDataSourceExcel2007_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tblColumnsBindinSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSheet.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtConnectionString.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private lanleRa.PelroTec.Common.ScLabel lblWorkbook;
        private System.Windows.Forms.BindingSource tblColumnsBindinSource;
        private DevExpress.XtraEditors.LookUpEdit cmbSheet;
        private lanleRa.PelroTec.Common.ScLabel lblSheet;
        private DevExpress.XtraEditors.SpinEdit numericUpDown1;
        private lanleRa.PelroTec.Common.ScLabel lblPreviewRows;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.ButtonEdit txtConnectionString;
    }
}
