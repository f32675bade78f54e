namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    partial class FormMsGpServiceDataSource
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
            this.beSbaSetupName = new DevExpress.XtraEditors.ButtonEdit();
            this.beProduct = new DevExpress.XtraEditors.ButtonEdit();
            this.beCategory1 = new DevExpress.XtraEditors.ButtonEdit();
            this.beCategory2 = new DevExpress.XtraEditors.ButtonEdit();
            this.beCategory3 = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.gprParameters = new DevExpress.XtraEditors.GroupControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.dgvParameters = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.beMethod = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.beCompany = new DevExpress.XtraEditors.ButtonEdit();
            this.txtUriTemplate = new DevExpress.XtraEditors.TextEdit();
            this.btnFilter = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.beSbaSetupName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.beProduct.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.beCategory1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.beCategory2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.beCategory3.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gprParameters)).BeginInit();
            this.gprParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvParameters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.beMethod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.beCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUriTemplate.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // beSbaSetupName
            // 
            this.beSbaSetupName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.beSbaSetupName.Location = new System.Drawing.Point(191, 3);
            this.beSbaSetupName.Name = "beSbaSetupName";
            this.beSbaSetupName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.beSbaSetupName.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.beSbaSetupName.Size = new System.Drawing.Size(183, 20);
            this.beSbaSetupName.TabIndex = 0;
            this.beSbaSetupName.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.beSbaSetupName_ButtonClick);
            this.beSbaSetupName.EditValueChanged += new System.EventHandler(this.beSbaSetupName_EditValueChanged);
            // 
            // beProduct
            // 
            this.beProduct.Dock = System.Windows.Forms.DockStyle.Fill;
            this.beProduct.Location = new System.Drawing.Point(191, 55);
            this.beProduct.Name = "beProduct";
            this.beProduct.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.beProduct.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.beProduct.Size = new System.Drawing.Size(183, 20);
            this.beProduct.TabIndex = 2;
            this.beProduct.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.beProduct_ButtonClick);
            this.beProduct.EditValueChanged += new System.EventHandler(this.beProduct_EditValueChanged);
            // 
            // beCategory1
            // 
            this.beCategory1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.beCategory1.Location = new System.Drawing.Point(191, 81);
            this.beCategory1.Name = "beCategory1";
            this.beCategory1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.beCategory1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.beCategory1.Size = new System.Drawing.Size(183, 20);
            this.beCategory1.TabIndex = 3;
            this.beCategory1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.beCategory1_ButtonClick);
            this.beCategory1.EditValueChanged += new System.EventHandler(this.beCategory1_EditValueChanged);
            // 
            // beCategory2
            // 
            this.beCategory2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.beCategory2.Location = new System.Drawing.Point(191, 107);
            this.beCategory2.Name = "beCategory2";
            this.beCategory2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.beCategory2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.beCategory2.Size = new System.Drawing.Size(183, 20);
            this.beCategory2.TabIndex = 4;
            this.beCategory2.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.beCategory2_ButtonClick);
            this.beCategory2.EditValueChanged += new System.EventHandler(this.beCategory2_EditValueChanged);
            // 
            // beCategory3
            // 
            this.beCategory3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.beCategory3.Location = new System.Drawing.Point(191, 133);
            this.beCategory3.Name = "beCategory3";
            this.beCategory3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.beCategory3.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.beCategory3.Size = new System.Drawing.Size(183, 20);
            this.beCategory3.TabIndex = 5;
            this.beCategory3.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.beCategory3_ButtonClick);
            this.beCategory3.EditValueChanged += new System.EventHandler(this.beCategory3_EditValueChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl1.Location = new System.Drawing.Point(3, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(182, 20);
            this.labelControl1.TabIndex = 6;
            this.labelControl1.Text = "Service Setup";
            // 
            // labelControl2
            // 
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl2.Location = new System.Drawing.Point(3, 55);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(182, 20);
            this.labelControl2.TabIndex = 7;
            this.labelControl2.Text = "Product";
            // 
            // labelControl3
            // 
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl3.Location = new System.Drawing.Point(3, 81);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(182, 20);
            this.labelControl3.TabIndex = 8;
            this.labelControl3.Text = "Category";
            // 
            // labelControl4
            // 
            this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl4.Location = new System.Drawing.Point(3, 107);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(182, 20);
            this.labelControl4.TabIndex = 9;
            this.labelControl4.Text = "Sub Category 1";
            // 
            // labelControl5
            // 
            this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl5.Location = new System.Drawing.Point(3, 133);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(182, 20);
            this.labelControl5.TabIndex = 10;
            this.labelControl5.Text = "Sub Category 2";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 49.85915F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.14085F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 168F));
            this.tableLayoutPanel1.Controls.Add(this.gprParameters, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.beSbaSetupName, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.beProduct, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.beCategory1, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.beCategory2, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.beCategory3, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.beMethod, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelControl2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelControl3, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelControl4, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.labelControl5, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.labelControl6, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.labelControl7, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.beCompany, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtUriTemplate, 2, 6);
            this.tableLayoutPanel1.Controls.Add(this.btnFilter, 2, 8);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 10;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(546, 364);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // gprParameters
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.gprParameters, 3);
            this.gprParameters.Controls.Add(this.gridControl1);
            this.gprParameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gprParameters.Location = new System.Drawing.Point(3, 185);
            this.gprParameters.Name = "gprParameters";
            this.gprParameters.Size = new System.Drawing.Size(540, 144);
            this.gprParameters.TabIndex = 4;
            this.gprParameters.Text = "Parameters";
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(2, 21);
            this.gridControl1.MainView = this.dgvParameters;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(536, 121);
            this.gridControl1.TabIndex = 2;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.dgvParameters});
            // 
            // dgvParameters
            // 
            this.dgvParameters.GridControl = this.gridControl1;
            this.dgvParameters.Name = "dgvParameters";
            this.dgvParameters.OptionsCustomization.AllowColumnMoving = false;
            this.dgvParameters.OptionsCustomization.AllowFilter = false;
            this.dgvParameters.OptionsCustomization.AllowGroup = false;
            this.dgvParameters.OptionsCustomization.AllowQuickHideColumns = false;
            this.dgvParameters.OptionsSelection.MultiSelect = true;
            this.dgvParameters.OptionsView.EnableAppearanceEvenRow = true;
            this.dgvParameters.OptionsView.ShowGroupPanel = false;
            this.dgvParameters.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.dgvParameters_CustomRowCellEdit);
            this.dgvParameters.CustomRowCellEditForEditing += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.dgvParameters_CustomRowCellEditForEditing);
            // 
            // beMethod
            // 
            this.beMethod.Dock = System.Windows.Forms.DockStyle.Fill;
            this.beMethod.Location = new System.Drawing.Point(191, 159);
            this.beMethod.Name = "beMethod";
            this.beMethod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.beMethod.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.beMethod.Size = new System.Drawing.Size(183, 20);
            this.beMethod.TabIndex = 6;
            this.beMethod.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.beMethod_ButtonClick);
            this.beMethod.EditValueChanged += new System.EventHandler(this.beMethod_EditValueChanged);
            // 
            // labelControl6
            // 
            this.labelControl6.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl6.Location = new System.Drawing.Point(3, 159);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(182, 20);
            this.labelControl6.TabIndex = 16;
            this.labelControl6.Text = "Method";
            // 
            // labelControl7
            // 
            this.labelControl7.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl7.Location = new System.Drawing.Point(3, 29);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(182, 20);
            this.labelControl7.TabIndex = 17;
            this.labelControl7.Text = "Company";
            // 
            // beCompany
            // 
            this.beCompany.Dock = System.Windows.Forms.DockStyle.Fill;
            this.beCompany.Location = new System.Drawing.Point(191, 29);
            this.beCompany.Name = "beCompany";
            this.beCompany.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.beCompany.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.beCompany.Size = new System.Drawing.Size(183, 20);
            this.beCompany.TabIndex = 1;
            this.beCompany.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.beCompany_ButtonClick);
            this.beCompany.EditValueChanged += new System.EventHandler(this.beCompany_EditValueChanged);
            // 
            // txtUriTemplate
            // 
            this.txtUriTemplate.Enabled = false;
            this.txtUriTemplate.Location = new System.Drawing.Point(380, 159);
            this.txtUriTemplate.Name = "txtUriTemplate";
            this.txtUriTemplate.Size = new System.Drawing.Size(100, 20);
            this.txtUriTemplate.TabIndex = 18;
            this.txtUriTemplate.Visible = false;
            this.txtUriTemplate.EditValueChanged += new System.EventHandler(this.txtUriTemplate_EditValueChanged);
            // 
            // btnFilter
            // 
            this.btnFilter.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnFilter.Location = new System.Drawing.Point(468, 335);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnFilter.Size = new System.Drawing.Size(75, 23);
            this.btnFilter.TabIndex = 19;
            this.btnFilter.Text = "Filter";
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // FormMsGpServiceDataSource
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(546, 364);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormMsGpServiceDataSource";
            this.Text = "FormMsGpServiceDataSource";
            this.Load += new System.EventHandler(this.FormMsGpServiceDataSource_Load);
            ((System.ComponentModel.ISupportInitialize)(this.beSbaSetupName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.beProduct.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.beCategory1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.beCategory2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.beCategory3.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gprParameters)).EndInit();
            this.gprParameters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvParameters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.beMethod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.beCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUriTemplate.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.ButtonEdit beSbaSetupName;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.ButtonEdit beProduct;
        private DevExpress.XtraEditors.ButtonEdit beCategory1;
        private DevExpress.XtraEditors.ButtonEdit beCategory2;
        private DevExpress.XtraEditors.ButtonEdit beCategory3;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.ButtonEdit beMethod;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.GroupControl gprParameters;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView dgvParameters;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.ButtonEdit beCompany;
        private DevExpress.XtraEditors.TextEdit txtUriTemplate;
        private DevExpress.XtraEditors.SimpleButton btnFilter;
    }
}
