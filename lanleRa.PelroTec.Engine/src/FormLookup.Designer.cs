namespace lanleRa.PelroTec.Engine
{
    partial class FormLookup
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
            this.btnSelect = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.dgvSelect = new FocusFindGridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSelect)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSelect
            // 
            this.btnSelect.Image = Properties.Resources._16_succeeded;
            this.btnSelect.Location = new System.Drawing.Point(240, 253);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(75, 23);
            this.btnSelect.TabIndex = 3;
            this.btnSelect.Text = "Select";
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = Properties.Resources._16_close;
            this.btnCancel.Location = new System.Drawing.Point(324, 253);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.dgvSelect;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(618, 370);
            this.gridControl1.TabIndex = 2;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.dgvSelect});
            // 
            // dgvSelect
            // 
            this.dgvSelect.GridControl = this.gridControl1;
            this.dgvSelect.Name = "dgvSelect";
            this.dgvSelect.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.dgvSelect.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.dgvSelect.OptionsBehavior.Editable = false;
            this.dgvSelect.OptionsBehavior.ReadOnly = true;
            this.dgvSelect.OptionsCustomization.AllowFilter = false;
            this.dgvSelect.OptionsCustomization.AllowQuickHideColumns = false;
            this.dgvSelect.OptionsFind.AlwaysVisible = true;
            this.dgvSelect.OptionsView.EnableAppearanceEvenRow = true;
            this.dgvSelect.OptionsView.ShowGroupPanel = false;
            this.dgvSelect.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvSelect_MouseDown);
            this.dgvSelect.DoubleClick += new System.EventHandler(this.dgvSelect_DoubleClick);
            // 
            // FormLookup
            // 
            this.AcceptButton = this.btnSelect;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(618, 370);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSelect);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Location = new System.Drawing.Point(200, 91);
            this.MinimizeBox = false;
            this.Name = "FormLookup";
            this.Text = "FormLookup";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormLookup_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSelect)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.SimpleButton btnSelect;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private FocusFindGridView dgvSelect;
    }
}
