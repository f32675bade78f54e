using System.Windows.Forms;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    partial class FormSmartListDataSource
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;       
        private Common.ScLabel lblWorkbook;
        private DevExpress.XtraEditors.TextEdit txtDelimanator;
        private Common.ScLabel label1;
        private DevExpress.XtraEditors.TextEdit txtTempNumber;        
        private DevExpress.XtraEditors.TextEdit txtSmartListItemName;
        private TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.ButtonEdit txtSmartListName;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSmartListDataSource));
            this.txtDelimanator = new DevExpress.XtraEditors.TextEdit();
            this.txtTempNumber = new DevExpress.XtraEditors.TextEdit();
            this.txtSmartListItemName = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new lanleRa.PelroTec.Common.ScLabel();            
            this.lblWorkbook = new lanleRa.PelroTec.Common.ScLabel();            
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.txtSmartListName = new DevExpress.XtraEditors.ButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDelimanator.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTempNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSmartListItemName.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSmartListName.Properties)).BeginInit();
            this.SuspendLayout();                        
            // 
            // txtDelimanator
            // 
            this.txtDelimanator.Location = new System.Drawing.Point(132, 23);
            this.txtDelimanator.Name = "txtDelimanator";
            this.txtDelimanator.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.txtDelimanator.Properties.Appearance.Options.UseBackColor = true;
            this.txtDelimanator.Size = new System.Drawing.Size(25, 20);
            this.txtDelimanator.TabIndex = 8;
            // 
            // txtTempNumber
            // 
            this.txtTempNumber.Enabled = false;
            this.txtTempNumber.Location = new System.Drawing.Point(450, 4);
            this.txtTempNumber.Name = "txtTempNumber";
            this.txtTempNumber.Properties.ReadOnly = true;
            this.txtTempNumber.Size = new System.Drawing.Size(23, 20);
            this.txtTempNumber.TabIndex = 77;
            this.txtTempNumber.Visible = false;
            this.txtTempNumber.TextChanged += new System.EventHandler(this.txtTempNumber_TextChanged);
            // 
            // txtSmartListItemName
            // 
            this.txtSmartListItemName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSmartListItemName.Location = new System.Drawing.Point(157, 29);
            this.txtSmartListItemName.Name = "txtSmartListItemName";
            this.txtSmartListItemName.Properties.ReadOnly = true;
            this.txtSmartListItemName.Size = new System.Drawing.Size(341, 20);
            this.txtSmartListItemName.TabIndex = 79;
            this.txtSmartListItemName.TextChanged += new System.EventHandler(this.txtSmartListItemName_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(3, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(148, 22);            
            this.label1.TabIndex = 5;
            this.label1.Text = "SmartList Favorite Name";
            // 
            // lblWorkbook
            // 
            this.lblWorkbook.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblWorkbook.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWorkbook.Location = new System.Drawing.Point(3, 3);
            this.lblWorkbook.Name = "lblWorkbook";
            this.lblWorkbook.Size = new System.Drawing.Size(148, 20);            
            this.lblWorkbook.TabIndex = 3;
            this.lblWorkbook.Text = "SmartList Name";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.lblWorkbook, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtSmartListItemName, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtSmartListName, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(501, 54);
            this.tableLayoutPanel1.TabIndex = 80;
            // 
            // txtSmartListName
            // 
            this.txtSmartListName.Location = new System.Drawing.Point(157, 3);
            this.txtSmartListName.Name = "txtSmartListName";
            this.txtSmartListName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtSmartListName.Properties.ReadOnly = true;
            this.txtSmartListName.Size = new System.Drawing.Size(341, 20);
            this.txtSmartListName.TabIndex = 80;
            this.txtSmartListName.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtSmartListName_ButtonClick);
            this.txtSmartListName.TextChanged += new System.EventHandler(this.txtSmartListName_TextChanged);
            // 
            // FormSmartListDataSource
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(501, 54);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.txtTempNumber);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.HelpContextKey = 500013;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSmartListDataSource";
            this.Text = "Datasource";
            this.Load += new System.EventHandler(this.FormTextFileDataSource_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtDelimanator.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTempNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSmartListItemName.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtSmartListName.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
