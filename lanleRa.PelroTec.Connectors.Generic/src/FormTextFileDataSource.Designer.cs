namespace lanleRa.PelroTec.Connectors.Generic
{
    partial class FormTextFileDataSource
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTextFileDataSource));
            this.txtConnectionString = new System.Windows.Forms.TextBox();
            this.lblWorkbook = new System.Windows.Forms.Label();
            this.btnLookup = new System.Windows.Forms.Button();
            this.tblColumnsBindinSource = new System.Windows.Forms.BindingSource(this.components);
            this.lblSheet = new System.Windows.Forms.Label();
            this.txtDelimanator = new System.Windows.Forms.TextBox();
            this.chkHeader = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.tblColumnsBindinSource)).BeginInit();
            this.SuspendLayout();
            // 
            // txtConnectionString
            // 
            this.txtConnectionString.BackColor = System.Drawing.SystemColors.Window;
            this.txtConnectionString.Enabled = false;
            this.txtConnectionString.Location = new System.Drawing.Point(132, 0);
            this.txtConnectionString.Name = "txtConnectionString";
            this.txtConnectionString.Size = new System.Drawing.Size(347, 20);
            this.txtConnectionString.TabIndex = 1;
            // 
            // lblWorkbook
            // 
            this.lblWorkbook.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWorkbook.Location = new System.Drawing.Point(3, 4);
            this.lblWorkbook.Name = "lblWorkbook";
            this.lblWorkbook.Size = new System.Drawing.Size(106, 13);
            this.lblWorkbook.TabIndex = 3;
            this.lblWorkbook.Text = "Text File";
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
            // lblSheet
            // 
            this.lblSheet.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSheet.Location = new System.Drawing.Point(3, 23);
            this.lblSheet.Name = "lblSheet";
            this.lblSheet.Size = new System.Drawing.Size(106, 13);
            this.lblSheet.TabIndex = 7;
            this.lblSheet.Text = "Deliminator";
            // 
            // txtDelimanator
            // 
            this.txtDelimanator.BackColor = System.Drawing.SystemColors.Window;
            this.txtDelimanator.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDelimanator.Location = new System.Drawing.Point(132, 23);
            this.txtDelimanator.Name = "txtDelimanator";
            this.txtDelimanator.Size = new System.Drawing.Size(25, 13);
            this.txtDelimanator.TabIndex = 8;
            // 
            // chkHeader
            // 
            this.chkHeader.AutoSize = true;
            this.chkHeader.Location = new System.Drawing.Point(163, 22);
            this.chkHeader.Name = "chkHeader";
            this.chkHeader.Size = new System.Drawing.Size(108, 17);
            this.chkHeader.TabIndex = 9;
            this.chkHeader.Text = "Has Header Row";
            this.chkHeader.UseVisualStyleBackColor = true;
            // 
            // FormTextFileDataSource
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(501, 24);
            this.Controls.Add(this.lblWorkbook);
            this.Controls.Add(this.txtConnectionString);
            this.Controls.Add(this.btnLookup);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormTextFileDataSource";
            this.Text = "Datasource";
            this.Load += new System.EventHandler(this.FormTextFileDataSource_Load);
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
        private System.Windows.Forms.Label lblSheet;
        private System.Windows.Forms.TextBox txtDelimanator;
        private System.Windows.Forms.CheckBox chkHeader;
    }
}
