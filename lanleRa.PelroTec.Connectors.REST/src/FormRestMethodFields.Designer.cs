namespace lanleRa.PelroTec.Connectors.REST
{
    partial class FormRestMethodFields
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRestMethodFields));
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.txtMethodUrl = new DevExpress.XtraEditors.TextEdit();
            this.txtProvider = new DevExpress.XtraEditors.TextEdit();
            this.txtMethodName = new DevExpress.XtraEditors.TextEdit();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabFields = new DevExpress.XtraTab.XtraTabPage();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.ButtonExpand = new DevExpress.XtraEditors.SimpleButton();
            this.btnAction = new DevExpress.XtraEditors.DropDownButton();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bbAddParentField = new DevExpress.XtraBars.BarButtonItem();
            this.bbAddField = new DevExpress.XtraBars.BarButtonItem();
            this.bbRemoveField = new DevExpress.XtraBars.BarButtonItem();
            this.bbLoadField = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.btnSave = new DevExpress.XtraBars.BarButtonItem();
            this.btnCancel = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.btnOk = new DevExpress.XtraBars.BarButtonItem();
            this.bbMoveTop = new DevExpress.XtraBars.BarButtonItem();
            this.bbMoveUp = new DevExpress.XtraBars.BarButtonItem();
            this.bbMoveDown = new DevExpress.XtraBars.BarButtonItem();
            this.bbMoveBottom = new DevExpress.XtraBars.BarButtonItem();
            this.bbMoveParent = new DevExpress.XtraBars.BarCheckItem();
            this.bbMoveChild = new DevExpress.XtraBars.BarButtonItem();
            this.tlFields = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.groupControlProperties = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.ButtonUpdateMethodBody = new DevExpress.XtraEditors.SimpleButton();
            this.txtFieldDisplayName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.txtFieldParent = new DevExpress.XtraEditors.TextEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.cmbValueType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.txtDefaultValue = new DevExpress.XtraEditors.TextEdit();
            this.chkRequired = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.txtFieldName = new DevExpress.XtraEditors.TextEdit();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.meMethodBody = new DevExpress.XtraEditors.MemoEdit();
            this.ButtonSaveMethodFields = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.popupMenu2 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMethodUrl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProvider.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMethodName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.tabFields.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlFields)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlProperties)).BeginInit();
            this.groupControlProperties.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFieldDisplayName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFieldParent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbValueType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDefaultValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRequired.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFieldName.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.meMethodBody.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Tools";
            // 
            // bar2
            // 
            this.bar2.BarName = "Tools";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Tools";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel1.Controls.Add(this.txtMethodUrl, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtProvider, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtMethodName, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.xtraTabControl1, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelControl2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelControl3, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 31);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(819, 653);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // txtMethodUrl
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtMethodUrl, 2);
            this.txtMethodUrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMethodUrl.Location = new System.Drawing.Point(166, 55);
            this.txtMethodUrl.Name = "txtMethodUrl";
            this.txtMethodUrl.Properties.ReadOnly = true;
            this.txtMethodUrl.Size = new System.Drawing.Size(642, 20);
            this.txtMethodUrl.TabIndex = 5;
            // 
            // txtProvider
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtProvider, 2);
            this.txtProvider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtProvider.Location = new System.Drawing.Point(166, 3);
            this.txtProvider.Name = "txtProvider";
            this.txtProvider.Properties.ReadOnly = true;
            this.txtProvider.Size = new System.Drawing.Size(642, 20);
            this.txtProvider.TabIndex = 1;
            // 
            // txtMethodName
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtMethodName, 2);
            this.txtMethodName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMethodName.Location = new System.Drawing.Point(166, 29);
            this.txtMethodName.Name = "txtMethodName";
            this.txtMethodName.Properties.ReadOnly = true;
            this.txtMethodName.Size = new System.Drawing.Size(642, 20);
            this.txtMethodName.TabIndex = 3;
            // 
            // xtraTabControl1
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.xtraTabControl1, 4);
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(3, 81);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.tabFields;
            this.xtraTabControl1.Size = new System.Drawing.Size(813, 569);
            this.xtraTabControl1.TabIndex = 6;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabFields});
            // 
            // tabFields
            // 
            this.tabFields.Controls.Add(this.splitContainerControl1);
            this.tabFields.Name = "tabFields";
            this.tabFields.Size = new System.Drawing.Size(807, 541);
            this.tabFields.Text = "Fields";
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.tableLayoutPanel4);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.groupControlProperties);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(807, 541);
            this.splitContainerControl1.SplitterPosition = 348;
            this.splitContainerControl1.TabIndex = 0;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.Controls.Add(this.ButtonExpand, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.btnAction, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.tlFields, 0, 1);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(348, 541);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // ButtonExpand
            // 
            this.ButtonExpand.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonExpand.Location = new System.Drawing.Point(276, 3);
            this.ButtonExpand.Name = "ButtonExpand";
            this.ButtonExpand.Size = new System.Drawing.Size(69, 22);
            this.ButtonExpand.TabIndex = 2;
            this.ButtonExpand.Text = "Collapse All";
            this.ButtonExpand.Click += new System.EventHandler(this.ButtonExpand_Click);
            // 
            // btnAction
            // 
            this.btnAction.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnAction.DropDownControl = this.popupMenu1;
            this.btnAction.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnAction.Location = new System.Drawing.Point(3, 3);
            this.btnAction.Name = "btnAction";
            this.btnAction.Size = new System.Drawing.Size(135, 23);
            this.btnAction.TabIndex = 0;
            this.btnAction.Text = "Field Actions";
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbAddParentField),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.bbAddField, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbRemoveField),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbLoadField)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // bbAddParentField
            // 
            this.bbAddParentField.Caption = "Add Parent Field";
            this.bbAddParentField.Id = 13;
            this.bbAddParentField.ImageIndex = 12;
            this.bbAddParentField.Name = "bbAddParentField";
            this.bbAddParentField.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbAddParentField_ItemClick);
            // 
            // bbAddField
            // 
            this.bbAddField.Caption = "Add Child Field";
            this.bbAddField.Id = 4;
            this.bbAddField.ImageIndex = 12;
            this.bbAddField.Name = "bbAddField";
            this.bbAddField.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.bbAddField.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbAddField_ItemClick);
            // 
            // bbRemoveField
            // 
            this.bbRemoveField.Caption = "Remove Field";
            this.bbRemoveField.Id = 5;
            this.bbRemoveField.ImageIndex = 13;
            this.bbRemoveField.Name = "bbRemoveField";
            this.bbRemoveField.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.bbRemoveField.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbRemoveField_ItemClick);
            // 
            // bbLoadField
            // 
            this.bbLoadField.Caption = "Load Fields from JSON File";
            this.bbLoadField.Id = 6;
            this.bbLoadField.ImageIndex = 14;
            this.bbLoadField.Name = "bbLoadField";
            this.bbLoadField.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.bbLoadField.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbLoadField_ItemClick);
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowShowToolbarsPopup = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar3});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Images = this.imageCollection1;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnOk,
            this.btnCancel,
            this.btnSave,
            this.bbAddField,
            this.bbRemoveField,
            this.bbLoadField,
            this.bbMoveTop,
            this.bbMoveUp,
            this.bbMoveDown,
            this.bbMoveBottom,
            this.bbMoveParent,
            this.bbMoveChild,
            this.bbAddParentField});
            this.barManager1.MaxItemId = 14;
            // 
            // bar3
            // 
            this.bar3.BarName = "Tools";
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSave, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCancel, true)});
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Tools";
            // 
            // btnSave
            // 
            this.btnSave.Caption = "OK";
            this.btnSave.Id = 2;
            this.btnSave.ImageIndex = 15;
            this.btnSave.Name = "btnSave";
            this.btnSave.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.btnSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSave_ItemClick);
            // 
            // btnCancel
            // 
            this.btnCancel.Caption = "Cancel";
            this.btnCancel.Id = 1;
            this.btnCancel.ImageIndex = 4;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.btnCancel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCancel_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(819, 31);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 684);
            this.barDockControlBottom.Size = new System.Drawing.Size(819, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 31);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 653);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(819, 31);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 653);
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "16_l_remove.gif");
            this.imageCollection1.Images.SetKeyName(1, "Edit16.png");
            this.imageCollection1.Images.SetKeyName(2, "New Add16.png");
            this.imageCollection1.Images.SetKeyName(5, "ico_18_4703.gif");
            this.imageCollection1.Images.SetKeyName(6, "MoveBottom.gif");
            this.imageCollection1.Images.SetKeyName(7, "MoveDown.gif");
            this.imageCollection1.Images.SetKeyName(8, "MoveTop.gif");
            this.imageCollection1.Images.SetKeyName(9, "MoveUp.gif");
            this.imageCollection1.Images.SetKeyName(10, "VCR_Next.png");
            this.imageCollection1.Images.SetKeyName(11, "VCR_Previous.png");
            this.imageCollection1.Images.SetKeyName(12, "Add.gif");
            this.imageCollection1.Images.SetKeyName(13, "Subtract1.gif");
            this.imageCollection1.Images.SetKeyName(14, "Folder (Adorner Inside)161.png");
            this.imageCollection1.Images.SetKeyName(15, "16_succeeded.png");
            // 
            // btnOk
            // 
            this.btnOk.Id = 0;
            this.btnOk.ImageIndex = 1;
            this.btnOk.Name = "btnOk";
            this.btnOk.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // bbMoveTop
            // 
            this.bbMoveTop.Caption = "To Top";
            this.bbMoveTop.Id = 7;
            this.bbMoveTop.ImageIndex = 8;
            this.bbMoveTop.Name = "bbMoveTop";
            this.bbMoveTop.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // bbMoveUp
            // 
            this.bbMoveUp.Caption = "Up";
            this.bbMoveUp.Id = 8;
            this.bbMoveUp.ImageIndex = 9;
            this.bbMoveUp.Name = "bbMoveUp";
            this.bbMoveUp.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // bbMoveDown
            // 
            this.bbMoveDown.Caption = "Down";
            this.bbMoveDown.Id = 9;
            this.bbMoveDown.ImageIndex = 7;
            this.bbMoveDown.Name = "bbMoveDown";
            this.bbMoveDown.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // bbMoveBottom
            // 
            this.bbMoveBottom.Caption = "To Bottom";
            this.bbMoveBottom.Id = 10;
            this.bbMoveBottom.ImageIndex = 6;
            this.bbMoveBottom.Name = "bbMoveBottom";
            this.bbMoveBottom.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // bbMoveParent
            // 
            this.bbMoveParent.Caption = "To Parent";
            this.bbMoveParent.Id = 11;
            this.bbMoveParent.ImageIndex = 11;
            this.bbMoveParent.Name = "bbMoveParent";
            this.bbMoveParent.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // bbMoveChild
            // 
            this.bbMoveChild.Caption = "To Child";
            this.bbMoveChild.Id = 12;
            this.bbMoveChild.ImageIndex = 10;
            this.bbMoveChild.Name = "bbMoveChild";
            this.bbMoveChild.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // tlFields
            // 
            this.tlFields.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1});
            this.tableLayoutPanel4.SetColumnSpan(this.tlFields, 2);
            this.tlFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlFields.Location = new System.Drawing.Point(3, 32);
            this.tlFields.Name = "tlFields";
            this.tlFields.OptionsBehavior.AutoSelectAllInEditor = false;
            this.tlFields.OptionsBehavior.DragNodes = true;
            this.tlFields.OptionsSelection.UseIndicatorForSelection = true;
            this.tlFields.OptionsView.ShowColumns = false;
            this.tlFields.OptionsView.ShowHorzLines = false;
            this.tlFields.OptionsView.ShowIndicator = false;
            this.tlFields.OptionsView.ShowVertLines = false;
            this.tlFields.Size = new System.Drawing.Size(342, 506);
            this.tlFields.TabIndex = 1;
            this.tlFields.AfterDragNode += new DevExpress.XtraTreeList.AfterDragNodeEventHandler(this.tlFields_AfterDragNode);
            this.tlFields.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.tlFields_FocusedNodeChanged);
            this.tlFields.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tlFields_MouseDown);
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.FieldName = "treeListColumn1";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.OptionsColumn.AllowEdit = false;
            this.treeListColumn1.OptionsColumn.AllowSort = false;
            this.treeListColumn1.OptionsColumn.ShowInCustomizationForm = false;
            this.treeListColumn1.OptionsColumn.ShowInExpressionEditor = false;
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            // 
            // groupControlProperties
            // 
            this.groupControlProperties.Controls.Add(this.tableLayoutPanel5);
            this.groupControlProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControlProperties.Enabled = false;
            this.groupControlProperties.Location = new System.Drawing.Point(0, 0);
            this.groupControlProperties.Name = "groupControlProperties";
            this.groupControlProperties.Size = new System.Drawing.Size(454, 541);
            this.groupControlProperties.TabIndex = 0;
            this.groupControlProperties.Text = "Field Properties";
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 5;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 9F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 141F));
            this.tableLayoutPanel5.Controls.Add(this.ButtonUpdateMethodBody, 4, 8);
            this.tableLayoutPanel5.Controls.Add(this.txtFieldDisplayName, 2, 2);
            this.tableLayoutPanel5.Controls.Add(this.labelControl5, 1, 1);
            this.tableLayoutPanel5.Controls.Add(this.labelControl7, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.txtFieldParent, 2, 0);
            this.tableLayoutPanel5.Controls.Add(this.labelControl8, 1, 4);
            this.tableLayoutPanel5.Controls.Add(this.cmbValueType, 2, 4);
            this.tableLayoutPanel5.Controls.Add(this.labelControl10, 1, 6);
            this.tableLayoutPanel5.Controls.Add(this.txtDefaultValue, 2, 6);
            this.tableLayoutPanel5.Controls.Add(this.chkRequired, 1, 5);
            this.tableLayoutPanel5.Controls.Add(this.labelControl4, 1, 2);
            this.tableLayoutPanel5.Controls.Add(this.txtFieldName, 2, 1);
            this.tableLayoutPanel5.Controls.Add(this.groupBox1, 0, 9);
            this.tableLayoutPanel5.Controls.Add(this.ButtonSaveMethodFields, 3, 8);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(2, 21);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 11;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.Size = new System.Drawing.Size(450, 518);
            this.tableLayoutPanel5.TabIndex = 0;
            // 
            // ButtonUpdateMethodBody
            // 
            this.ButtonUpdateMethodBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ButtonUpdateMethodBody.Enabled = false;
            this.ButtonUpdateMethodBody.Location = new System.Drawing.Point(312, 158);
            this.ButtonUpdateMethodBody.Name = "ButtonUpdateMethodBody";
            this.ButtonUpdateMethodBody.Size = new System.Drawing.Size(135, 22);
            this.ButtonUpdateMethodBody.TabIndex = 12;
            this.ButtonUpdateMethodBody.Text = "Update Method Body";
            this.ButtonUpdateMethodBody.Click += new System.EventHandler(this.ButtonUpdateMethodBody_Click);
            // 
            // txtFieldDisplayName
            // 
            this.tableLayoutPanel5.SetColumnSpan(this.txtFieldDisplayName, 3);
            this.txtFieldDisplayName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtFieldDisplayName.Location = new System.Drawing.Point(175, 55);
            this.txtFieldDisplayName.Name = "txtFieldDisplayName";
            this.txtFieldDisplayName.Size = new System.Drawing.Size(272, 20);
            this.txtFieldDisplayName.TabIndex = 5;
            this.txtFieldDisplayName.EditValueChanged += new System.EventHandler(this.txtFieldDisplayName_EditValueChanged);
            this.txtFieldDisplayName.Leave += new System.EventHandler(this.txtFieldDisplayName_Leave);
            // 
            // labelControl5
            // 
            this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl5.Location = new System.Drawing.Point(12, 29);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(157, 20);
            this.labelControl5.TabIndex = 2;
            this.labelControl5.Text = "Field Name";
            // 
            // labelControl7
            // 
            this.labelControl7.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl7.Location = new System.Drawing.Point(12, 3);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(157, 20);
            this.labelControl7.TabIndex = 0;
            this.labelControl7.Text = "Parent Field";
            // 
            // txtFieldParent
            // 
            this.tableLayoutPanel5.SetColumnSpan(this.txtFieldParent, 3);
            this.txtFieldParent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtFieldParent.Location = new System.Drawing.Point(175, 3);
            this.txtFieldParent.Name = "txtFieldParent";
            this.txtFieldParent.Properties.ReadOnly = true;
            this.txtFieldParent.Size = new System.Drawing.Size(272, 20);
            this.txtFieldParent.TabIndex = 1;
            // 
            // labelControl8
            // 
            this.labelControl8.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl8.Location = new System.Drawing.Point(12, 81);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(157, 20);
            this.labelControl8.TabIndex = 6;
            this.labelControl8.Text = "Value Type";
            // 
            // cmbValueType
            // 
            this.tableLayoutPanel5.SetColumnSpan(this.cmbValueType, 3);
            this.cmbValueType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbValueType.Location = new System.Drawing.Point(175, 81);
            this.cmbValueType.Name = "cmbValueType";
            this.cmbValueType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbValueType.Properties.Items.AddRange(new object[] {
            "Object",
            "Array",
            "Object Array",
            "Property",
            "Subsidiary Map Line"});
            this.cmbValueType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cmbValueType.Size = new System.Drawing.Size(272, 20);
            this.cmbValueType.TabIndex = 7;
            this.cmbValueType.SelectedIndexChanged += new System.EventHandler(this.cmbValueType_SelectedIndexChanged);
            // 
            // labelControl10
            // 
            this.labelControl10.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl10.Location = new System.Drawing.Point(12, 132);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(157, 20);
            this.labelControl10.TabIndex = 9;
            this.labelControl10.Text = "Default Value";
            // 
            // txtDefaultValue
            // 
            this.tableLayoutPanel5.SetColumnSpan(this.txtDefaultValue, 3);
            this.txtDefaultValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDefaultValue.Location = new System.Drawing.Point(175, 132);
            this.txtDefaultValue.Name = "txtDefaultValue";
            this.txtDefaultValue.Size = new System.Drawing.Size(272, 20);
            this.txtDefaultValue.TabIndex = 10;
            this.txtDefaultValue.EditValueChanged += new System.EventHandler(this.txtDefaultValue_EditValueChanged);
            // 
            // chkRequired
            // 
            this.tableLayoutPanel5.SetColumnSpan(this.chkRequired, 3);
            this.chkRequired.Location = new System.Drawing.Point(12, 107);
            this.chkRequired.Name = "chkRequired";
            this.chkRequired.Properties.Caption = "Required";
            this.chkRequired.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.chkRequired.Size = new System.Drawing.Size(179, 19);
            this.chkRequired.TabIndex = 8;
            this.chkRequired.CheckedChanged += new System.EventHandler(this.chkRequired_CheckedChanged);
            // 
            // labelControl4
            // 
            this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl4.Location = new System.Drawing.Point(12, 55);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(157, 20);
            this.labelControl4.TabIndex = 4;
            this.labelControl4.Text = "Field Display Name";
            // 
            // txtFieldName
            // 
            this.tableLayoutPanel5.SetColumnSpan(this.txtFieldName, 3);
            this.txtFieldName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtFieldName.Location = new System.Drawing.Point(175, 29);
            this.txtFieldName.Name = "txtFieldName";
            this.txtFieldName.Size = new System.Drawing.Size(272, 20);
            this.txtFieldName.TabIndex = 3;
            this.txtFieldName.EditValueChanged += new System.EventHandler(this.txtFieldName_EditValueChanged);
            this.txtFieldName.Leave += new System.EventHandler(this.txtFieldName_Leave);
            // 
            // groupBox1
            // 
            this.tableLayoutPanel5.SetColumnSpan(this.groupBox1, 5);
            this.groupBox1.Controls.Add(this.meMethodBody);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(3, 186);
            this.groupBox1.Name = "groupBox1";
            this.tableLayoutPanel5.SetRowSpan(this.groupBox1, 2);
            this.groupBox1.Size = new System.Drawing.Size(444, 329);
            this.groupBox1.TabIndex = 13;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Method Body";
            // 
            // meMethodBody
            // 
            this.meMethodBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.meMethodBody.Location = new System.Drawing.Point(3, 17);
            this.meMethodBody.MenuManager = this.barManager1;
            this.meMethodBody.Name = "meMethodBody";
            this.meMethodBody.Size = new System.Drawing.Size(438, 309);
            this.meMethodBody.TabIndex = 0;
            this.meMethodBody.UseOptimizedRendering = true;
            this.meMethodBody.EditValueChanged += new System.EventHandler(this.meMethodBody_EditValueChanged);
            // 
            // ButtonSaveMethodFields
            // 
            this.ButtonSaveMethodFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ButtonSaveMethodFields.Location = new System.Drawing.Point(175, 158);
            this.ButtonSaveMethodFields.Name = "ButtonSaveMethodFields";
            this.ButtonSaveMethodFields.Size = new System.Drawing.Size(131, 22);
            this.ButtonSaveMethodFields.TabIndex = 11;
            this.ButtonSaveMethodFields.Text = "Save Method Fields";
            this.ButtonSaveMethodFields.Click += new System.EventHandler(this.ButtonSaveFields_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl1.Location = new System.Drawing.Point(3, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(157, 20);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "  REST Provider";
            // 
            // labelControl2
            // 
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl2.Location = new System.Drawing.Point(3, 29);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(157, 20);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "  Method Name";
            // 
            // labelControl3
            // 
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl3.Location = new System.Drawing.Point(3, 55);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(157, 20);
            this.labelControl3.TabIndex = 4;
            this.labelControl3.Text = "  Method Url";
            // 
            // popupMenu2
            // 
            this.popupMenu2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.bbMoveTop, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.bbMoveUp, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbMoveDown),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbMoveBottom),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbMoveParent),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbMoveChild)});
            this.popupMenu2.Manager = this.barManager1;
            this.popupMenu2.Name = "popupMenu2";
            // 
            // FormRestMethodFields
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(819, 684);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(835, 723);
            this.Name = "FormRestMethodFields";
            this.Text = "Rest Method Fields";
            this.Load += new System.EventHandler(this.FormRestMethodFields_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtMethodUrl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProvider.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMethodName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.tabFields.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tlFields)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlProperties)).EndInit();
            this.groupControlProperties.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtFieldDisplayName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFieldParent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbValueType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDefaultValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRequired.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFieldName.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.meMethodBody.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.Bar bar2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.TextEdit txtProvider;
        private DevExpress.XtraEditors.TextEdit txtMethodName;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarButtonItem btnSave;
        private DevExpress.XtraBars.BarButtonItem btnCancel;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraBars.BarButtonItem btnOk;
        private DevExpress.XtraBars.BarButtonItem bbAddField;
        private DevExpress.XtraBars.BarButtonItem bbRemoveField;
        private DevExpress.XtraBars.BarButtonItem bbLoadField;
        private DevExpress.XtraBars.BarButtonItem bbMoveTop;
        private DevExpress.XtraBars.BarButtonItem bbMoveUp;
        private DevExpress.XtraBars.BarButtonItem bbMoveDown;
        private DevExpress.XtraBars.BarButtonItem bbMoveBottom;
        private DevExpress.XtraBars.BarCheckItem bbMoveParent;
        private DevExpress.XtraBars.BarButtonItem bbMoveChild;
        private DevExpress.XtraBars.BarButtonItem bbAddParentField;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.PopupMenu popupMenu2;
        private DevExpress.XtraEditors.TextEdit txtMethodUrl;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage tabFields;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private DevExpress.XtraEditors.SimpleButton ButtonExpand;
        private DevExpress.XtraEditors.DropDownButton btnAction;
        private DevExpress.XtraTreeList.TreeList tlFields;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraEditors.GroupControl groupControlProperties;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private DevExpress.XtraEditors.TextEdit txtFieldName;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.TextEdit txtFieldParent;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.ComboBoxEdit cmbValueType;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.TextEdit txtDefaultValue;
        private DevExpress.XtraEditors.CheckEdit chkRequired;
        private DevExpress.XtraEditors.TextEdit txtFieldDisplayName;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraEditors.MemoEdit meMethodBody;
        private DevExpress.XtraEditors.SimpleButton ButtonSaveMethodFields;
        private System.Windows.Forms.BindingSource bindingSource;
        private DevExpress.XtraEditors.SimpleButton ButtonUpdateMethodBody;
    }
}
