namespace lanleRa.PelroTec.UI
{
    partial class FormProcessErrors
    {
        private System.ComponentModel.IContainer components;
        private lanleRa.PelroTec.Common.ScLabel label1;
        private lanleRa.PelroTec.Common.ScLabel label2;
        private DevExpress.XtraEditors.TextEdit txtDescription;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private System.Windows.Forms.ToolTip toolTip;
        private DevExpress.XtraEditors.TextEdit txtTempMapId;
        private DevExpress.XtraEditors.TextEdit txtRunNumber;
        private lanleRa.PelroTec.Common.ScLabel gpLabel1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem btnSave;
        private DevExpress.XtraBars.BarButtonItem btnClear;
        private DevExpress.XtraBars.BarButtonItem btnDelete;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraEditors.TextEdit txtTempRunNumber;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.SimpleButton ButtonDeleteRows;
        private DevExpress.XtraEditors.ButtonEdit txtMapId;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTab;
        private DevExpress.XtraGrid.Views.Grid.GridView dgvData;
        private DevExpress.XtraEditors.SimpleButton ButtonDeleteAll;
        private DevExpress.XtraEditors.CheckEdit checkEditDiablePreTasks;
        private DevExpress.XtraBars.BarButtonItem barButtonItemRunAll;
        private DevExpress.XtraEditors.SimpleButton buttonRun;
        private DevExpress.XtraEditors.SimpleButton ButtonSave;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormProcessErrors));
            this.label1 = new lanleRa.PelroTec.Common.ScLabel();
            this.label2 = new lanleRa.PelroTec.Common.ScLabel();
            this.txtDescription = new DevExpress.XtraEditors.TextEdit();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.dgvData = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.txtTempMapId = new DevExpress.XtraEditors.TextEdit();
            this.txtRunNumber = new DevExpress.XtraEditors.TextEdit();
            this.gpLabel1 = new lanleRa.PelroTec.Common.ScLabel();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.btnSave = new DevExpress.XtraBars.BarButtonItem();
            this.btnClear = new DevExpress.XtraBars.BarButtonItem();
            this.btnDelete = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemRunAll = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.txtTempRunNumber = new DevExpress.XtraEditors.TextEdit();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTab = new DevExpress.XtraTab.XtraTabPage();
            this.ButtonDeleteRows = new DevExpress.XtraEditors.SimpleButton();
            this.txtMapId = new DevExpress.XtraEditors.ButtonEdit();
            this.ButtonDeleteAll = new DevExpress.XtraEditors.SimpleButton();
            this.checkEditDiablePreTasks = new DevExpress.XtraEditors.CheckEdit();
            this.ButtonSave = new DevExpress.XtraEditors.SimpleButton();
            this.buttonRun = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTempMapId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRunNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTempRunNumber.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMapId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDiablePreTasks.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Appearance.ForeColor = System.Drawing.Color.Black;
            this.label1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(81, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "Map";
            // 
            // label2
            // 
            this.label2.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Appearance.ForeColor = System.Drawing.Color.Black;
            this.label2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(3, 29);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(81, 20);
            this.label2.TabIndex = 1;
            this.label2.Text = "Description";
            // 
            // txtDescription
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtDescription, 3);
            this.txtDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDescription.Enabled = false;
            this.txtDescription.Location = new System.Drawing.Point(90, 29);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.txtDescription.Properties.Appearance.Options.UseBackColor = true;
            this.txtDescription.Size = new System.Drawing.Size(387, 20);
            this.txtDescription.TabIndex = 3;
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.dgvData;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(762, 383);
            this.gridControl1.TabIndex = 4;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.dgvData});
            this.gridControl1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridControl1_KeyDown);
            // 
            // dgvData
            // 
            this.dgvData.GridControl = this.gridControl1;
            this.dgvData.Name = "dgvData";
            this.dgvData.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.dgvData.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.dgvData.OptionsCustomization.AllowFilter = false;
            this.dgvData.OptionsCustomization.AllowQuickHideColumns = false;
            this.dgvData.OptionsSelection.MultiSelect = true;
            this.dgvData.OptionsView.ColumnAutoWidth = false;
            this.dgvData.OptionsView.EnableAppearanceEvenRow = true;
            this.dgvData.OptionsView.RowAutoHeight = true;
            this.dgvData.OptionsView.ShowGroupPanel = false;
            // 
            // txtTempMapId
            // 
            this.txtTempMapId.Enabled = false;
            this.txtTempMapId.Location = new System.Drawing.Point(77, 33);
            this.txtTempMapId.Name = "txtTempMapId";
            this.txtTempMapId.Size = new System.Drawing.Size(51, 20);
            this.txtTempMapId.TabIndex = 14;
            this.txtTempMapId.Visible = false;
            // 
            // txtRunNumber
            // 
            this.txtRunNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtRunNumber.Enabled = false;
            this.txtRunNumber.Location = new System.Drawing.Point(384, 3);
            this.txtRunNumber.Name = "txtRunNumber";
            this.txtRunNumber.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.txtRunNumber.Properties.Appearance.Options.UseBackColor = true;
            this.txtRunNumber.Size = new System.Drawing.Size(93, 20);
            this.txtRunNumber.TabIndex = 15;
            // 
            // gpLabel1
            // 
            this.gpLabel1.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpLabel1.Appearance.ForeColor = System.Drawing.Color.Black;
            this.gpLabel1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gpLabel1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.gpLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpLabel1.Location = new System.Drawing.Point(299, 3);
            this.gpLabel1.Name = "gpLabel1";
            this.gpLabel1.Size = new System.Drawing.Size(79, 20);
            this.gpLabel1.TabIndex = 17;
            this.gpLabel1.Text = "Run Number";
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowShowToolbarsPopup = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Images = this.imageCollection1;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnSave,
            this.btnClear,
            this.btnDelete,
            this.barButtonItemRunAll});
            this.barManager1.MaxItemId = 7;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSave),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnClear, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDelete, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barButtonItemRunAll, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Tools";
            // 
            // btnSave
            // 
            this.btnSave.Caption = "Save";
            this.btnSave.Id = 0;
            this.btnSave.ImageIndex = 1;
            this.btnSave.Name = "btnSave";
            this.btnSave.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.btnSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSave_ItemClick);
            // 
            // btnClear
            // 
            this.btnClear.Caption = "Clear";
            this.btnClear.Id = 1;
            this.btnClear.ImageIndex = 2;
            this.btnClear.Name = "btnClear";
            this.btnClear.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.btnClear.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnClear_ItemClick);
            // 
            // btnDelete
            // 
            this.btnDelete.Caption = "Delete";
            this.btnDelete.Id = 2;
            this.btnDelete.ImageIndex = 0;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.btnDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDelete_ItemClick);
            // 
            // barButtonItemRunAll
            // 
            this.barButtonItemRunAll.Caption = "Run All";
            this.barButtonItemRunAll.Id = 6;
            this.barButtonItemRunAll.ImageIndex = 3;
            this.barButtonItemRunAll.Name = "barButtonItemRunAll";
            this.barButtonItemRunAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRunAll_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(774, 31);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 529);
            this.barDockControlBottom.Size = new System.Drawing.Size(774, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 31);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 498);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(774, 31);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 498);
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "16_l_remove.gif");
            this.imageCollection1.Images.SetKeyName(1, "16_save.gif");
            this.imageCollection1.Images.SetKeyName(2, "clear1.gif");
            this.imageCollection1.Images.SetKeyName(3, "18_import.gif");
            this.imageCollection1.Images.SetKeyName(4, "Folder (Adorner in Front)16.png");
            // 
            // txtTempRunNumber
            // 
            this.txtTempRunNumber.Enabled = false;
            this.txtTempRunNumber.Location = new System.Drawing.Point(157, 33);
            this.txtTempRunNumber.Name = "txtTempRunNumber";
            this.txtTempRunNumber.Size = new System.Drawing.Size(51, 20);
            this.txtTempRunNumber.TabIndex = 36;
            this.txtTempRunNumber.Visible = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 8;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.xtraTabControl1, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.gpLabel1, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.ButtonDeleteRows, 7, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtMapId, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.ButtonDeleteAll, 6, 4);
            this.tableLayoutPanel1.Controls.Add(this.checkEditDiablePreTasks, 6, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtDescription, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtRunNumber, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.ButtonSave, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.buttonRun, 5, 4);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 31);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(774, 498);
            this.tableLayoutPanel1.TabIndex = 41;
            // 
            // xtraTabControl1
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.xtraTabControl1, 8);
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(3, 55);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTab;
            this.xtraTabControl1.Size = new System.Drawing.Size(768, 411);
            this.xtraTabControl1.TabIndex = 46;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTab});
            this.xtraTabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControl1_SelectedPageChanged);
            // 
            // xtraTab
            // 
            this.xtraTab.Appearance.Header.Options.UseTextOptions = true;
            this.xtraTab.Appearance.Header.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.xtraTab.Controls.Add(this.gridControl1);
            this.xtraTab.Controls.Add(this.txtTempRunNumber);
            this.xtraTab.Controls.Add(this.txtTempMapId);
            this.xtraTab.MaxTabPageWidth = 80;
            this.xtraTab.Name = "xtraTab";
            this.xtraTab.Size = new System.Drawing.Size(762, 383);
            this.xtraTab.Text = "xtraTabPage";
            // 
            // ButtonDeleteRows
            // 
            this.ButtonDeleteRows.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ButtonDeleteRows.Location = new System.Drawing.Point(692, 472);
            this.ButtonDeleteRows.Name = "ButtonDeleteRows";
            this.ButtonDeleteRows.Size = new System.Drawing.Size(79, 23);
            this.ButtonDeleteRows.TabIndex = 32;
            this.ButtonDeleteRows.Text = "Delete Rows";
            this.ButtonDeleteRows.Click += new System.EventHandler(this.ButtonDelete_Click);
            // 
            // txtMapId
            // 
            this.txtMapId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMapId.Location = new System.Drawing.Point(90, 3);
            this.txtMapId.MenuManager = this.barManager1;
            this.txtMapId.Name = "txtMapId";
            this.txtMapId.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtMapId.Properties.ReadOnly = true;
            this.txtMapId.Size = new System.Drawing.Size(203, 20);
            this.txtMapId.TabIndex = 33;
            this.txtMapId.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtMapId_ButtonClick);
            // 
            // ButtonDeleteAll
            // 
            this.ButtonDeleteAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ButtonDeleteAll.Location = new System.Drawing.Point(607, 472);
            this.ButtonDeleteAll.Name = "ButtonDeleteAll";
            this.ButtonDeleteAll.Size = new System.Drawing.Size(79, 23);
            this.ButtonDeleteAll.TabIndex = 47;
            this.ButtonDeleteAll.Text = "Delete All";
            this.ButtonDeleteAll.Click += new System.EventHandler(this.ButtonDeleteAll_Click);
            // 
            // checkEditDiablePreTasks
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.checkEditDiablePreTasks, 2);
            this.checkEditDiablePreTasks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkEditDiablePreTasks.Location = new System.Drawing.Point(607, 29);
            this.checkEditDiablePreTasks.MenuManager = this.barManager1;
            this.checkEditDiablePreTasks.Name = "checkEditDiablePreTasks";
            this.checkEditDiablePreTasks.Properties.Appearance.Options.UseTextOptions = true;
            this.checkEditDiablePreTasks.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.checkEditDiablePreTasks.Properties.Caption = "Disable Pre-Tasks for Re-Run";
            this.checkEditDiablePreTasks.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.checkEditDiablePreTasks.Size = new System.Drawing.Size(164, 19);
            this.checkEditDiablePreTasks.TabIndex = 48;
            this.checkEditDiablePreTasks.CheckedChanged += new System.EventHandler(this.checkEditDiablePreTasks_CheckedChanged);
            // 
            // ButtonSave
            // 
            this.ButtonSave.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ButtonSave.Location = new System.Drawing.Point(3, 472);
            this.ButtonSave.Name = "ButtonSave";
            this.ButtonSave.Size = new System.Drawing.Size(81, 23);
            this.ButtonSave.TabIndex = 50;
            this.ButtonSave.Text = "Save to File...";
            this.ButtonSave.Click += new System.EventHandler(this.ButtonSaveToFile_Click);
            // 
            // buttonRun
            // 
            this.buttonRun.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonRun.Location = new System.Drawing.Point(491, 472);
            this.buttonRun.Name = "buttonRun";
            this.buttonRun.Size = new System.Drawing.Size(110, 23);
            this.buttonRun.TabIndex = 49;
            this.buttonRun.Text = "Run Selected Tenant";
            this.buttonRun.Click += new System.EventHandler(this.buttonRun_Click);
            // 
            // FormProcessErrors
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(774, 529);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.HelpContextKey = 100064;
            this.MinimumSize = new System.Drawing.Size(790, 567);
            this.Name = "FormProcessErrors";
            this.Text = "PelroTec Process Errors";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormProcessErrors_FormClosing);
            this.Load += new System.EventHandler(this.FormProcessErrors_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTempMapId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRunNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTempRunNumber.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtMapId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditDiablePreTasks.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
