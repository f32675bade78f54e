namespace lanleRa.PelroTec.Connectors.NAV.Odata
{
    partial class FormOdataFilterBuilder
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOdataFilterBuilder));
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.btnOk = new DevExpress.XtraBars.BarButtonItem();
            this.btnCancel = new DevExpress.XtraBars.BarButtonItem();
            this.btnClear = new DevExpress.XtraBars.BarButtonItem();
            this.btnPreview = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.lbMain = new DevExpress.XtraEditors.ListBoxControl();
            this.tlSelection = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.grpFilter = new DevExpress.XtraEditors.GroupControl();
            this.meScript = new lanleRa.PelroTec.Common.SyntaxHighlightingTextBox();
            this.meDescription = new DevExpress.XtraEditors.MemoEdit();
            this.meUrl = new DevExpress.XtraEditors.MemoEdit();
            this.chkUseKey = new DevExpress.XtraEditors.CheckEdit();
            this.chkIncludeRelationship = new DevExpress.XtraEditors.CheckEdit();
            this.btnEqual = new DevExpress.XtraEditors.SimpleButton();
            this.btnNotEqual = new DevExpress.XtraEditors.SimpleButton();
            this.btnSmaller = new DevExpress.XtraEditors.SimpleButton();
            this.btnSmallerEqual = new DevExpress.XtraEditors.SimpleButton();
            this.btnBiggerEqual = new DevExpress.XtraEditors.SimpleButton();
            this.btnBigger = new DevExpress.XtraEditors.SimpleButton();
            this.btnAnd = new DevExpress.XtraEditors.SimpleButton();
            this.btnOr = new DevExpress.XtraEditors.SimpleButton();
            this.tlColumns = new DevExpress.XtraTreeList.TreeList();
            this.tlColumnsCol1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlColumnsCol2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.grpColumns = new DevExpress.XtraEditors.GroupControl();
            this.grpOperatorFunction = new DevExpress.XtraEditors.GroupControl();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlSelection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFilter)).BeginInit();
            this.grpFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.meDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.meUrl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseKey.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeRelationship.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlColumns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpColumns)).BeginInit();
            this.grpColumns.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpOperatorFunction)).BeginInit();
            this.grpOperatorFunction.SuspendLayout();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowQuickCustomization = false;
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
            this.btnOk,
            this.btnCancel,
            this.btnClear,
            this.btnPreview});
            this.barManager1.MaxItemId = 8;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnOk),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCancel, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnClear, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnPreview, true)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Tools";
            // 
            // btnOk
            // 
            this.btnOk.Caption = "OK";
            this.btnOk.Id = 0;
            this.btnOk.ImageIndexDisabled = 0;
            this.btnOk.ImageOptions.DisabledImageIndex = 0;
            this.btnOk.ImageOptions.ImageIndex = 0;
            this.btnOk.Name = "btnOk";
            this.btnOk.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.btnOk.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnOk_ItemClick);
            // 
            // btnCancel
            // 
            this.btnCancel.Caption = "Cancel";
            this.btnCancel.Id = 1;
            this.btnCancel.ImageIndexDisabled = 1;
            this.btnCancel.ImageOptions.DisabledImageIndex = 1;
            this.btnCancel.ImageOptions.ImageIndex = 1;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.btnCancel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCancel_ItemClick);
            // 
            // btnClear
            // 
            this.btnClear.Caption = "Clear";
            this.btnClear.Id = 3;
            this.btnClear.ImageIndexDisabled = 1;
            this.btnClear.ImageOptions.DisabledImageIndex = 1;
            this.btnClear.ImageOptions.ImageIndex = 1;
            this.btnClear.Name = "btnClear";
            this.btnClear.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.btnClear.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnClear_ItemClick);
            // 
            // btnPreview
            // 
            this.btnPreview.Caption = "Preview";
            this.btnPreview.Id = 7;
            this.btnPreview.ImageIndexDisabled = 3;
            this.btnPreview.ImageOptions.DisabledImageIndex = 3;
            this.btnPreview.ImageOptions.ImageIndex = 3;
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.btnPreview.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPreview_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(1070, 31);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 635);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(1070, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 31);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 604);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1070, 31);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 604);
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "16_succeeded.png");
            this.imageCollection1.Images.SetKeyName(1, "16_l_remove.gif");
            this.imageCollection1.Images.SetKeyName(2, "clear1.gif");
            this.imageCollection1.Images.SetKeyName(3, "DatabaseIndex16.png");
            // 
            // lbMain
            // 
            this.lbMain.Cursor = System.Windows.Forms.Cursors.Default;
            this.lbMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbMain.Items.AddRange(new object[] {
            "Operators",
            "Global Variables"});
            this.lbMain.Location = new System.Drawing.Point(2, 20);
            this.lbMain.Name = "lbMain";
            this.lbMain.Size = new System.Drawing.Size(196, 50);
            this.lbMain.TabIndex = 0;
            this.lbMain.SelectedValueChanged += new System.EventHandler(this.lbMain_SelectedValueChanged);
            // 
            // tlSelection
            // 
            this.tlSelection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.tlSelection.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn3,
            this.treeListColumn4});
            this.tlSelection.Location = new System.Drawing.Point(2, 77);
            this.tlSelection.Name = "tlSelection";
            this.tlSelection.OptionsBehavior.Editable = false;
            this.tlSelection.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.tlSelection.OptionsView.ShowButtons = false;
            this.tlSelection.OptionsView.ShowColumns = false;
            this.tlSelection.OptionsView.ShowFilterPanelMode = DevExpress.XtraTreeList.ShowFilterPanelMode.Never;
            this.tlSelection.OptionsView.ShowHorzLines = false;
            this.tlSelection.OptionsView.ShowIndicator = false;
            this.tlSelection.OptionsView.ShowRoot = false;
            this.tlSelection.OptionsView.ShowVertLines = false;
            this.tlSelection.Size = new System.Drawing.Size(196, 271);
            this.tlSelection.TabIndex = 0;
            this.tlSelection.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tlSelection_MouseDown);
            // 
            // treeListColumn3
            // 
            this.treeListColumn3.Caption = "treeListColumn3";
            this.treeListColumn3.FieldName = "treeListColumn3";
            this.treeListColumn3.Name = "treeListColumn3";
            this.treeListColumn3.Visible = true;
            this.treeListColumn3.VisibleIndex = 0;
            // 
            // treeListColumn4
            // 
            this.treeListColumn4.Caption = "treeListColumn4";
            this.treeListColumn4.FieldName = "treeListColumn4";
            this.treeListColumn4.Name = "treeListColumn4";
            this.treeListColumn4.Visible = true;
            this.treeListColumn4.VisibleIndex = 1;
            // 
            // grpFilter
            // 
            this.grpFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpFilter.Controls.Add(this.meScript);
            this.grpFilter.Location = new System.Drawing.Point(220, 118);
            this.grpFilter.Name = "grpFilter";
            this.grpFilter.Size = new System.Drawing.Size(631, 457);
            this.grpFilter.TabIndex = 1;
            this.grpFilter.Text = "Filter";
            // 
            // meScript
            // 
            this.meScript.AcceptsTab = true;
            this.meScript.AllowDrop = true;
            this.meScript.CaseSensitive = false;
            this.meScript.Dock = System.Windows.Forms.DockStyle.Fill;
            this.meScript.FilterAutoComplete = false;
            this.meScript.Location = new System.Drawing.Point(2, 20);
            this.meScript.MaxUndoRedoSteps = 50;
            this.meScript.Name = "meScript";
            this.meScript.Size = new System.Drawing.Size(627, 435);
            this.meScript.TabIndex = 0;
            this.meScript.Text = "";
            this.meScript.TypeOfSyntax = default(lanleRa.PelroTec.Common.SyntaxHighlightingTextBox.SyntaxType);
            this.meScript.WordWrap = false;
            this.meScript.DragDrop += new System.Windows.Forms.DragEventHandler(this.txtSyntax_DragDrop);
            this.meScript.DragOver += new System.Windows.Forms.DragEventHandler(this.txtSyntax_DragOver);
            this.meScript.TextChanged += new System.EventHandler(this.txtSyntax_TextChanged);
            this.meScript.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSyntax_KeyUp);
            this.meScript.Leave += new System.EventHandler(this.txtSyntax_Leave);
            // 
            // meDescription
            // 
            this.meDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.meDescription.Location = new System.Drawing.Point(2, 354);
            this.meDescription.MenuManager = this.barManager1;
            this.meDescription.Name = "meDescription";
            this.meDescription.Properties.ReadOnly = true;
            this.meDescription.Size = new System.Drawing.Size(198, 149);
            this.meDescription.TabIndex = 0;
            // 
            // meUrl
            // 
            this.meUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.meUrl.Location = new System.Drawing.Point(218, 580);
            this.meUrl.MenuManager = this.barManager1;
            this.meUrl.Name = "meUrl";
            this.meUrl.Properties.ReadOnly = true;
            this.meUrl.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.meUrl.Size = new System.Drawing.Size(633, 43);
            this.meUrl.TabIndex = 9;
            // 
            // chkUseKey
            // 
            this.chkUseKey.Enabled = false;
            this.chkUseKey.Location = new System.Drawing.Point(12, 50);
            this.chkUseKey.MenuManager = this.barManager1;
            this.chkUseKey.Name = "chkUseKey";
            this.chkUseKey.Properties.Caption = "Filter on key Fields";
            this.chkUseKey.Size = new System.Drawing.Size(225, 19);
            this.chkUseKey.TabIndex = 14;
            this.chkUseKey.Visible = false;
            this.chkUseKey.CheckedChanged += new System.EventHandler(this.chkUseKey_CheckedChanged);
            // 
            // chkIncludeRelationship
            // 
            this.chkIncludeRelationship.Enabled = false;
            this.chkIncludeRelationship.Location = new System.Drawing.Point(12, 75);
            this.chkIncludeRelationship.MenuManager = this.barManager1;
            this.chkIncludeRelationship.Name = "chkIncludeRelationship";
            this.chkIncludeRelationship.Properties.Caption = "Include Entity Relationships";
            this.chkIncludeRelationship.Size = new System.Drawing.Size(225, 19);
            this.chkIncludeRelationship.TabIndex = 15;
            this.chkIncludeRelationship.Visible = false;
            // 
            // btnEqual
            // 
            this.btnEqual.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnEqual.Location = new System.Drawing.Point(220, 89);
            this.btnEqual.Name = "btnEqual";
            this.btnEqual.Size = new System.Drawing.Size(23, 23);
            this.btnEqual.TabIndex = 20;
            this.btnEqual.Text = "=";
            this.btnEqual.Click += new System.EventHandler(this.btnEqual_Click);
            // 
            // btnNotEqual
            // 
            this.btnNotEqual.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnNotEqual.Location = new System.Drawing.Point(249, 89);
            this.btnNotEqual.Name = "btnNotEqual";
            this.btnNotEqual.Size = new System.Drawing.Size(23, 23);
            this.btnNotEqual.TabIndex = 21;
            this.btnNotEqual.Text = "≠";
            this.btnNotEqual.Click += new System.EventHandler(this.btnNotEqual_Click);
            // 
            // btnSmaller
            // 
            this.btnSmaller.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnSmaller.Location = new System.Drawing.Point(278, 89);
            this.btnSmaller.Name = "btnSmaller";
            this.btnSmaller.Size = new System.Drawing.Size(23, 23);
            this.btnSmaller.TabIndex = 22;
            this.btnSmaller.Text = "<";
            this.btnSmaller.Click += new System.EventHandler(this.btnSmaller_Click);
            // 
            // btnSmallerEqual
            // 
            this.btnSmallerEqual.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnSmallerEqual.Location = new System.Drawing.Point(307, 89);
            this.btnSmallerEqual.Name = "btnSmallerEqual";
            this.btnSmallerEqual.Size = new System.Drawing.Size(23, 23);
            this.btnSmallerEqual.TabIndex = 23;
            this.btnSmallerEqual.Text = "≤";
            this.btnSmallerEqual.Click += new System.EventHandler(this.btnSmallerEqual_Click);
            // 
            // btnBiggerEqual
            // 
            this.btnBiggerEqual.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnBiggerEqual.Location = new System.Drawing.Point(336, 89);
            this.btnBiggerEqual.Name = "btnBiggerEqual";
            this.btnBiggerEqual.Size = new System.Drawing.Size(23, 23);
            this.btnBiggerEqual.TabIndex = 24;
            this.btnBiggerEqual.Text = "≥";
            this.btnBiggerEqual.Click += new System.EventHandler(this.btnBiggerEqual_Click);
            // 
            // btnBigger
            // 
            this.btnBigger.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnBigger.Location = new System.Drawing.Point(365, 89);
            this.btnBigger.Name = "btnBigger";
            this.btnBigger.Size = new System.Drawing.Size(23, 23);
            this.btnBigger.TabIndex = 25;
            this.btnBigger.Text = ">";
            this.btnBigger.Click += new System.EventHandler(this.btnBigger_Click);
            // 
            // btnAnd
            // 
            this.btnAnd.Appearance.Options.UseTextOptions = true;
            this.btnAnd.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.btnAnd.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.btnAnd.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnAnd.Location = new System.Drawing.Point(394, 89);
            this.btnAnd.Name = "btnAnd";
            this.btnAnd.Size = new System.Drawing.Size(25, 23);
            this.btnAnd.TabIndex = 26;
            this.btnAnd.Text = "and";
            this.btnAnd.Click += new System.EventHandler(this.btnAnd_Click);
            // 
            // btnOr
            // 
            this.btnOr.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.btnOr.Location = new System.Drawing.Point(423, 89);
            this.btnOr.Name = "btnOr";
            this.btnOr.Size = new System.Drawing.Size(25, 23);
            this.btnOr.TabIndex = 27;
            this.btnOr.Text = "or";
            this.btnOr.Click += new System.EventHandler(this.btnOr_Click);
            // 
            // tlColumns
            // 
            this.tlColumns.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlColumnsCol1,
            this.tlColumnsCol2});
            this.tlColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlColumns.Location = new System.Drawing.Point(2, 20);
            this.tlColumns.Name = "tlColumns";
            this.tlColumns.OptionsBehavior.Editable = false;
            this.tlColumns.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.tlColumns.OptionsView.ShowButtons = false;
            this.tlColumns.OptionsView.ShowColumns = false;
            this.tlColumns.OptionsView.ShowFilterPanelMode = DevExpress.XtraTreeList.ShowFilterPanelMode.Never;
            this.tlColumns.OptionsView.ShowHorzLines = false;
            this.tlColumns.OptionsView.ShowIndicator = false;
            this.tlColumns.OptionsView.ShowRoot = false;
            this.tlColumns.OptionsView.ShowVertLines = false;
            this.tlColumns.Size = new System.Drawing.Size(196, 483);
            this.tlColumns.TabIndex = 32;
            this.tlColumns.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tlColumns_MouseDown);
            // 
            // tlColumnsCol1
            // 
            this.tlColumnsCol1.Caption = "treeListColumn3";
            this.tlColumnsCol1.FieldName = "treeListColumn3";
            this.tlColumnsCol1.Name = "tlColumnsCol1";
            this.tlColumnsCol1.Visible = true;
            this.tlColumnsCol1.VisibleIndex = 0;
            // 
            // tlColumnsCol2
            // 
            this.tlColumnsCol2.Caption = "treeListColumn4";
            this.tlColumnsCol2.FieldName = "treeListColumn4";
            this.tlColumnsCol2.Name = "tlColumnsCol2";
            this.tlColumnsCol2.Visible = true;
            this.tlColumnsCol2.VisibleIndex = 1;
            // 
            // grpColumns
            // 
            this.grpColumns.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.grpColumns.Controls.Add(this.tlColumns);
            this.grpColumns.Location = new System.Drawing.Point(14, 118);
            this.grpColumns.Name = "grpColumns";
            this.grpColumns.Size = new System.Drawing.Size(200, 505);
            this.grpColumns.TabIndex = 2;
            this.grpColumns.Text = "Columns";
            // 
            // grpOperatorFunction
            // 
            this.grpOperatorFunction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpOperatorFunction.Controls.Add(this.lbMain);
            this.grpOperatorFunction.Controls.Add(this.tlSelection);
            this.grpOperatorFunction.Controls.Add(this.meDescription);
            this.grpOperatorFunction.Location = new System.Drawing.Point(858, 118);
            this.grpOperatorFunction.Name = "grpOperatorFunction";
            this.grpOperatorFunction.Size = new System.Drawing.Size(200, 505);
            this.grpOperatorFunction.TabIndex = 32;
            this.grpOperatorFunction.Text = "Operators and Functions";
            // 
            // FormOdataFilterBuilder
            // 
            this.Appearance.Options.UseTextOptions = true;
            this.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1070, 635);
            this.Controls.Add(this.grpOperatorFunction);
            this.Controls.Add(this.grpColumns);
            this.Controls.Add(this.btnOr);
            this.Controls.Add(this.btnAnd);
            this.Controls.Add(this.btnBigger);
            this.Controls.Add(this.btnBiggerEqual);
            this.Controls.Add(this.btnSmallerEqual);
            this.Controls.Add(this.btnSmaller);
            this.Controls.Add(this.btnNotEqual);
            this.Controls.Add(this.btnEqual);
            this.Controls.Add(this.chkIncludeRelationship);
            this.Controls.Add(this.chkUseKey);
            this.Controls.Add(this.meUrl);
            this.Controls.Add(this.grpFilter);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.LookAndFeel.SkinName = "Office 2013";
            this.Name = "FormOdataFilterBuilder";
            this.Text = "OData Filter";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormOdataFilterBuilder_FormClosing);
            this.Load += new System.EventHandler(this.FormOdataFilterBuilder_Load);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlSelection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFilter)).EndInit();
            this.grpFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.meDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.meUrl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseKey.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeRelationship.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlColumns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpColumns)).EndInit();
            this.grpColumns.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpOperatorFunction)).EndInit();
            this.grpOperatorFunction.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public DevExpress.XtraBars.BarManager barManager1;
        public DevExpress.XtraBars.Bar bar1;
        public DevExpress.XtraBars.BarButtonItem btnOk;
        public DevExpress.XtraBars.BarButtonItem btnCancel;
        public DevExpress.XtraBars.BarButtonItem btnClear;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.GroupControl grpFilter;
        private DevExpress.XtraEditors.MemoEdit meDescription;
        private DevExpress.XtraEditors.ListBoxControl lbMain;
        private DevExpress.XtraTreeList.TreeList tlSelection;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn4;
        private DevExpress.XtraEditors.MemoEdit meUrl;
        private DevExpress.XtraEditors.CheckEdit chkIncludeRelationship;
        private DevExpress.XtraEditors.CheckEdit chkUseKey;
        private DevExpress.XtraEditors.SimpleButton btnEqual;
        private DevExpress.XtraEditors.SimpleButton btnOr;
        private DevExpress.XtraEditors.SimpleButton btnAnd;
        private DevExpress.XtraEditors.SimpleButton btnBigger;
        private DevExpress.XtraEditors.SimpleButton btnBiggerEqual;
        private DevExpress.XtraEditors.SimpleButton btnSmallerEqual;
        private DevExpress.XtraEditors.SimpleButton btnSmaller;
        private DevExpress.XtraEditors.SimpleButton btnNotEqual;
        private DevExpress.XtraEditors.GroupControl grpColumns;
        private DevExpress.XtraTreeList.TreeList tlColumns;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlColumnsCol1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlColumnsCol2;
        private DevExpress.XtraEditors.GroupControl grpOperatorFunction;
        private DevExpress.XtraBars.BarButtonItem btnPreview;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private lanleRa.PelroTec.Common.SyntaxHighlightingTextBox meScript;
    }
}
