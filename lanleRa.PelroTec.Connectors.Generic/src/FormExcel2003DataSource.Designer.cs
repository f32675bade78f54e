namespace lanleRa.PelroTec.Connectors.Generic
{
    partial class FormExcel2003DataSource
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormExcel2003DataSource));
            this.txtConnectionString = new System.Windows.Forms.TextBox();
            this.lblWorkbook = new System.Windows.Forms.Label();
            this.btnLookup = new System.Windows.Forms.Button();
            this.tblColumnsBindinSource = new System.Windows.Forms.BindingSource(this.components);
            this.cmbSheet = new System.Windows.Forms.ComboBox();
            this.lblSheet = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.tblColumnsBindinSource)).BeginInit();
            this.SuspendLayout();
            // 
            // txtConnectionString
            // 
            this.txtConnectionString.Enabled = false;
            this.txtConnectionString.Location = new System.Drawing.Point(128, 0);
            this.txtConnectionString.Name = "txtConnectionString";
            this.txtConnectionString.Size = new System.Drawing.Size(352, 20);
            this.txtConnectionString.TabIndex = 1;
            // 
            // lblWorkbook
            // 
            this.lblWorkbook.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWorkbook.Location = new System.Drawing.Point(3, 4);
            this.lblWorkbook.Name = "lblWorkbook";
            this.lblWorkbook.Size = new System.Drawing.Size(106, 13);
            this.lblWorkbook.TabIndex = 3;
            this.lblWorkbook.Text = "Excel Workbook";
            // 
            // btnLookup
            // 
            this.btnLookup.BackColor = System.Drawing.Color.Transparent;
            this.btnLookup.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(150)))), ((int)(((byte)(150)))));
            this.btnLookup.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnLookup.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnLookup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLookup.Image = global::lanleRa.PelroTec.Connectors.Generic.Properties.Resources.Field_Lookup;
            this.btnLookup.Location = new System.Drawing.Point(481, 0);
            this.btnLookup.Name = "btnLookup";
            this.btnLookup.Size = new System.Drawing.Size(20, 20);
            this.btnLookup.TabIndex = 5;
            this.btnLookup.TabStop = false;
            this.btnLookup.UseVisualStyleBackColor = false;
            this.btnLookup.Click += new System.EventHandler(this.btnLookup_Click);
            // 
            // cmbSheet
            // 
            this.cmbSheet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSheet.FormattingEnabled = true;
            this.cmbSheet.Location = new System.Drawing.Point(128, 20);
            this.cmbSheet.Name = "cmbSheet";
            this.cmbSheet.Size = new System.Drawing.Size(222, 21);
            this.cmbSheet.TabIndex = 6;
            this.cmbSheet.SelectionChangeCommitted += new System.EventHandler(this.cmbSheet_SelectionChangeCommitted);
            // 
            // lblSheet
            // 
            this.lblSheet.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSheet.Location = new System.Drawing.Point(3, 26);
            this.lblSheet.Name = "lblSheet";
            this.lblSheet.Size = new System.Drawing.Size(106, 13);
            this.lblSheet.TabIndex = 7;
            this.lblSheet.Text = "Sheet";
            // 
            // FormExcel2003DataSource
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(501, 48);
            this.Controls.Add(this.lblSheet);
            this.Controls.Add(this.cmbSheet);
            this.Controls.Add(this.lblWorkbook);
            this.Controls.Add(this.txtConnectionString);
            this.Controls.Add(this.btnLookup);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormExcel2003DataSource";
            this.Text = "Datasource";
            this.Load += new System.EventHandler(this.FormDataSourceExcel2003_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tblColumnsBindinSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.TextBox txtConnectionString;
        private System.Windows.Forms.Label lblWorkbook;
        private System.Windows.Forms.Button btnLookup;
        private System.Windows.Forms.BindingSource tblColumnsBindinSource;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.ComboBox cmbSheet;
        private System.Windows.Forms.Label lblSheet;
    }
}
