using Microsoft.Dexterity.Shell.UI;

namespace lanleRa.PelroTec.UI
{
    partial class FormDataSource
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDataSource));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnValidate = new System.Windows.Forms.Button();
            this.btnPreview = new System.Windows.Forms.Button();
            this.tblColumnsBindinSource = new System.Windows.Forms.BindingSource(this.components);
            this.cmbDataSourceType = new System.Windows.Forms.ComboBox();
            this.lblDatasourceType = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnModify = new System.Windows.Forms.Button();
            this.cmbDataSource = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.tblColumnsBindinSource)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.dexButtonProvider.SetButtonType(this.btnOK, DexButtonType.ToolbarWithSeparator);
            this.btnOK.FlatAppearance.BorderSize = 0;
            this.btnOK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnOK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Image = global::lanleRa.PelroTec.UI.Properties.Resources._16_succeeded;
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOK.Location = new System.Drawing.Point(2, 0);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(62, 24);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnValidate
            // 
            this.btnValidate.BackColor = System.Drawing.Color.Transparent;
            this.dexButtonProvider.SetButtonType(this.btnValidate, DexButtonType.ToolbarWithSeparator);
            this.btnValidate.FlatAppearance.BorderSize = 0;
            this.btnValidate.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnValidate.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnValidate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnValidate.Image = global::lanleRa.PelroTec.UI.Properties.Resources.ico_18_4703;
            this.btnValidate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnValidate.Location = new System.Drawing.Point(66, 0);
            this.btnValidate.Name = "btnValidate";
            this.btnValidate.Size = new System.Drawing.Size(74, 24);
            this.btnValidate.TabIndex = 6;
            this.btnValidate.Text = "Validate";
            this.btnValidate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnValidate.UseVisualStyleBackColor = false;
            this.btnValidate.Click += new System.EventHandler(this.btnValidate_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.BackColor = System.Drawing.Color.Transparent;
            this.dexButtonProvider.SetButtonType(this.btnPreview, DexButtonType.ToolbarWithSeparator);
            this.btnPreview.FlatAppearance.BorderSize = 0;
            this.btnPreview.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnPreview.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnPreview.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPreview.Image = global::lanleRa.PelroTec.UI.Properties.Resources.ico_18_127;
            this.btnPreview.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPreview.Location = new System.Drawing.Point(142, 0);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(76, 24);
            this.btnPreview.TabIndex = 7;
            this.btnPreview.Text = "Preview";
            this.btnPreview.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPreview.UseVisualStyleBackColor = false;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // cmbDataSourceType
            // 
            this.cmbDataSourceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDataSourceType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbDataSourceType.FormattingEnabled = true;
            this.cmbDataSourceType.Items.AddRange(new object[] {
            "Bulk Type",
            "Real-Time Type",
            "Change Type"});
            this.cmbDataSourceType.Location = new System.Drawing.Point(152, 36);
            this.cmbDataSourceType.Name = "cmbDataSourceType";
            this.cmbDataSourceType.Size = new System.Drawing.Size(151, 21);
            this.cmbDataSourceType.TabIndex = 13;
            this.cmbDataSourceType.SelectionChangeCommitted += new System.EventHandler(this.cmbDataSourceType_SelectionChangeCommitted);
            // 
            // lblDatasourceType
            // 
            this.lblDatasourceType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dexLabelProvider.SetLinkField(this.lblDatasourceType, "cmbDataSourceType");
            this.lblDatasourceType.Location = new System.Drawing.Point(22, 42);
            this.lblDatasourceType.Name = "lblDatasourceType";
            this.lblDatasourceType.Size = new System.Drawing.Size(124, 13);
            this.lblDatasourceType.TabIndex = 14;
            this.lblDatasourceType.Text = "Data Source Type";
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(10, 19);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(501, 30);
            this.panel1.TabIndex = 16;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(12, 90);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(522, 59);
            this.groupBox1.TabIndex = 17;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Settings";
            // 
            // btnModify
            // 
            this.btnModify.BackColor = System.Drawing.SystemColors.Control;
            this.btnModify.Location = new System.Drawing.Point(452, 155);
            this.btnModify.Name = "btnModify";
            this.btnModify.Size = new System.Drawing.Size(75, 23);
            this.btnModify.TabIndex = 18;
            this.btnModify.Text = "Modify";
            this.btnModify.UseVisualStyleBackColor = false;
            this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
            // 
            // cmbDataSource
            // 
            this.cmbDataSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDataSource.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbDataSource.FormattingEnabled = true;
            this.cmbDataSource.Location = new System.Drawing.Point(152, 58);
            this.cmbDataSource.Name = "cmbDataSource";
            this.cmbDataSource.Size = new System.Drawing.Size(371, 21);
            this.cmbDataSource.TabIndex = 19;
            this.cmbDataSource.SelectionChangeCommitted += new System.EventHandler(this.cmbDataSource_SelectionChangeCommitted);
            // 
            // label1
            // 
            this.dexLabelProvider.SetLinkField(this.label1, "cmbDataSource");
            this.label1.Location = new System.Drawing.Point(22, 64);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(124, 13);
            this.label1.TabIndex = 20;
            this.label1.Text = "Data Source";
            // 
            // FormDataSource
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(539, 81);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbDataSource);
            this.Controls.Add(this.btnModify);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cmbDataSourceType);
            this.Controls.Add(this.lblDatasourceType);
            this.Controls.Add(this.btnPreview);
            this.Controls.Add(this.btnValidate);
            this.Controls.Add(this.btnOK);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDataSource";
            this.StatusArea = false;
            this.Text = "Data Source";
            this.Load += new System.EventHandler(this.FormDataSource_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormDataSource_FormClosing);
            this.BackColorChanged += new System.EventHandler(this.FormDataSource_BackColorChanged);
            ((System.ComponentModel.ISupportInitialize)(this.tblColumnsBindinSource)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnValidate;
        private System.Windows.Forms.Button btnPreview;
        private System.Windows.Forms.BindingSource tblColumnsBindinSource;
        private System.Windows.Forms.ComboBox cmbDataSourceType;
        private System.Windows.Forms.Label lblDatasourceType;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnModify;
        private System.Windows.Forms.ComboBox cmbDataSource;
        private System.Windows.Forms.Label label1;
    }
}
