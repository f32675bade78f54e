namespace lanleRa.PelroTec.Connectors.WebService
{
    partial class FormWebServiceDataSourceSetup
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWebServiceDataSourceSetup));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.btnSave = new DevExpress.XtraBars.BarButtonItem();
            this.btnClear = new DevExpress.XtraBars.BarButtonItem();
            this.btnDelete = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.btnCollapse = new DevExpress.XtraBars.BarButtonItem();
            this.btnExpand = new DevExpress.XtraBars.BarButtonItem();
            this.bbMarkAll = new DevExpress.XtraBars.BarButtonItem();
            this.bbUnmarkAll = new DevExpress.XtraBars.BarButtonItem();
            this.txtUrl = new DevExpress.XtraEditors.HyperLinkEdit();
            this.txtName = new DevExpress.XtraEditors.ButtonEdit();
            this.treeList1 = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.txtReturnValue = new DevExpress.XtraEditors.TextEdit();
            this.txtTempControlNumber = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.btnMarkAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnUnmarkAll = new DevExpress.XtraEditors.SimpleButton();
            this.txtMethod = new DevExpress.XtraEditors.ButtonEdit();
            this.chkIgnoreError = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.btnExpandCollapse = new DevExpress.XtraEditors.DropDownButton();
            this.puMenuExpandCollapse = new DevExpress.XtraBars.PopupMenu(this.components);
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.seMaxTimeOut = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUrl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReturnValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTempControlNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMethod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIgnoreError.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.puMenuExpandCollapse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seMaxTimeOut.Properties)).BeginInit();
            this.SuspendLayout();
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
            this.btnCollapse,
            this.btnExpand,
            this.bbMarkAll,
            this.bbUnmarkAll});
            this.barManager1.MaxItemId = 24;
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
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDelete, true)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Tools";
            // 
            // btnSave
            // 
            this.btnSave.Caption = "Save";
            this.btnSave.Id = 0;
            this.btnSave.ImageIndex = 0;
            this.btnSave.Name = "btnSave";
            this.btnSave.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.btnSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSave_ItemClick);
            // 
            // btnClear
            // 
            this.btnClear.Caption = "Clear";
            this.btnClear.Id = 3;
            this.btnClear.ImageIndex = 1;
            this.btnClear.Name = "btnClear";
            this.btnClear.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.btnClear.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnClear_ItemClick);
            // 
            // btnDelete
            // 
            this.btnDelete.Caption = "Delete";
            this.btnDelete.Id = 5;
            this.btnDelete.ImageIndex = 2;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.btnDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDelete_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(760, 31);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 659);
            this.barDockControlBottom.Size = new System.Drawing.Size(760, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 31);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 628);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(760, 31);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 628);
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "16_save.gif");
            this.imageCollection1.Images.SetKeyName(1, "clear1.gif");
            this.imageCollection1.Images.SetKeyName(2, "16_l_remove.gif");
            this.imageCollection1.Images.SetKeyName(3, "ico_18_administration.gif");
            this.imageCollection1.Images.SetKeyName(4, "New Add16.png");
            this.imageCollection1.Images.SetKeyName(5, "16_succeeded.png");
            // 
            // btnCollapse
            // 
            this.btnCollapse.Caption = "Collapse All";
            this.btnCollapse.Id = 16;
            this.btnCollapse.Name = "btnCollapse";
            this.btnCollapse.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCollapse_ItemClick);
            // 
            // btnExpand
            // 
            this.btnExpand.Caption = "Expand All";
            this.btnExpand.Id = 17;
            this.btnExpand.Name = "btnExpand";
            this.btnExpand.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExpand_ItemClick);
            // 
            // bbMarkAll
            // 
            this.bbMarkAll.Caption = "Mark All";
            this.bbMarkAll.Id = 22;
            this.bbMarkAll.Name = "bbMarkAll";
            this.bbMarkAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbMarkAll_ItemClick);
            // 
            // bbUnmarkAll
            // 
            this.bbUnmarkAll.Caption = "Unmark All";
            this.bbUnmarkAll.Id = 23;
            this.bbUnmarkAll.Name = "bbUnmarkAll";
            this.bbUnmarkAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbUnmarkAll_ItemClick);
            // 
            // txtUrl
            // 
            this.txtUrl.Location = new System.Drawing.Point(152, 64);
            this.txtUrl.MenuManager = this.barManager1;
            this.txtUrl.Name = "txtUrl";
            this.txtUrl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::lanleRa.PelroTec.Connectors.WebService.Properties.Resources._16_l_refresh, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true)});
            this.txtUrl.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.txtUrl.Size = new System.Drawing.Size(598, 22);
            this.txtUrl.TabIndex = 1;
            this.txtUrl.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtUrl_ButtonClick);
            this.txtUrl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtUrl_KeyDown);
            // 
            // txtName
            // 
            this.txtName.EditValue = "";
            this.txtName.Location = new System.Drawing.Point(152, 38);
            this.txtName.MenuManager = this.barManager1;
            this.txtName.Name = "txtName";
            this.txtName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtName.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtName.Properties.MaxLength = 255;
            this.txtName.Size = new System.Drawing.Size(477, 20);
            this.txtName.TabIndex = 0;
            this.txtName.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtName_ButtonClick);
            this.txtName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtName_KeyPress);
            this.txtName.Leave += new System.EventHandler(this.txtName_Leave);
            // 
            // treeList1
            // 
            this.treeList1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1,
            this.treeListColumn2});
            this.treeList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList1.Location = new System.Drawing.Point(2, 21);
            this.treeList1.Name = "treeList1";
            this.treeList1.OptionsView.EnableAppearanceEvenRow = true;
            this.treeList1.OptionsView.ShowCheckBoxes = true;
            this.treeList1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEdit1});
            this.treeList1.Size = new System.Drawing.Size(737, 451);
            this.treeList1.TabIndex = 11;
            this.treeList1.CustomNodeCellEditForEditing += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.treeList1_CustomNodeCellEditForEditing);
            this.treeList1.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.treeList1_AfterCheckNode);
            this.treeList1.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.treeList1_CustomDrawNodeCell);
            this.treeList1.CustomDrawNodeCheckBox += new DevExpress.XtraTreeList.CustomDrawNodeCheckBoxEventHandler(this.treeList1_CustomDrawNodeCheckBox);
            this.treeList1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeList1_MouseDown);
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Caption = "Name";
            this.treeListColumn1.FieldName = "Name";
            this.treeListColumn1.MinWidth = 32;
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.OptionsColumn.AllowEdit = false;
            this.treeListColumn1.OptionsColumn.ReadOnly = true;
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            // 
            // treeListColumn2
            // 
            this.treeListColumn2.Caption = "Type";
            this.treeListColumn2.ColumnEdit = this.repositoryItemButtonEdit1;
            this.treeListColumn2.FieldName = "Type";
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.OptionsColumn.AllowSort = false;
            this.treeListColumn2.OptionsColumn.ReadOnly = true;
            this.treeListColumn2.Visible = true;
            this.treeListColumn2.VisibleIndex = 1;
            // 
            // repositoryItemButtonEdit1
            // 
            this.repositoryItemButtonEdit1.AutoHeight = false;
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            this.repositoryItemButtonEdit1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEdit1_ButtonClick);
            // 
            // txtReturnValue
            // 
            this.txtReturnValue.Enabled = false;
            this.txtReturnValue.Location = new System.Drawing.Point(102, 407);
            this.txtReturnValue.MenuManager = this.barManager1;
            this.txtReturnValue.Name = "txtReturnValue";
            this.txtReturnValue.Size = new System.Drawing.Size(100, 20);
            this.txtReturnValue.TabIndex = 12;
            this.txtReturnValue.Visible = false;
            // 
            // txtTempControlNumber
            // 
            this.txtTempControlNumber.Enabled = false;
            this.txtTempControlNumber.Location = new System.Drawing.Point(152, 38);
            this.txtTempControlNumber.MenuManager = this.barManager1;
            this.txtTempControlNumber.Name = "txtTempControlNumber";
            this.txtTempControlNumber.Size = new System.Drawing.Size(50, 20);
            this.txtTempControlNumber.TabIndex = 17;
            this.txtTempControlNumber.Visible = false;
            this.txtTempControlNumber.EditValueChanged += new System.EventHandler(this.txtTempControlNumber_EditValueChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(9, 41);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(89, 13);
            this.labelControl1.TabIndex = 22;
            this.labelControl1.Text = "Data Source Name";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(9, 68);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(19, 13);
            this.labelControl2.TabIndex = 23;
            this.labelControl2.Text = "URL";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(9, 96);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(36, 13);
            this.labelControl3.TabIndex = 24;
            this.labelControl3.Text = "Method";
            // 
            // btnMarkAll
            // 
            this.btnMarkAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMarkAll.Location = new System.Drawing.Point(592, 632);
            this.btnMarkAll.Name = "btnMarkAll";
            this.btnMarkAll.Size = new System.Drawing.Size(75, 23);
            this.btnMarkAll.TabIndex = 29;
            this.btnMarkAll.Text = "Mark All";
            this.btnMarkAll.Click += new System.EventHandler(this.btnMarkAll_Click);
            // 
            // btnUnmarkAll
            // 
            this.btnUnmarkAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUnmarkAll.Location = new System.Drawing.Point(673, 632);
            this.btnUnmarkAll.Name = "btnUnmarkAll";
            this.btnUnmarkAll.Size = new System.Drawing.Size(75, 23);
            this.btnUnmarkAll.TabIndex = 30;
            this.btnUnmarkAll.Text = "UnMark All";
            this.btnUnmarkAll.Click += new System.EventHandler(this.btnUnmarkAll_Click);
            // 
            // txtMethod
            // 
            this.txtMethod.EditValue = "";
            this.txtMethod.Location = new System.Drawing.Point(152, 93);
            this.txtMethod.MenuManager = this.barManager1;
            this.txtMethod.Name = "txtMethod";
            this.txtMethod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtMethod.Properties.ReadOnly = true;
            this.txtMethod.Size = new System.Drawing.Size(475, 20);
            this.txtMethod.TabIndex = 35;
            this.txtMethod.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtMethod_ButtonClick);
            this.txtMethod.EditValueChanged += new System.EventHandler(this.txtMethod_EditValueChanged);
            // 
            // chkIgnoreError
            // 
            this.chkIgnoreError.Location = new System.Drawing.Point(635, 38);
            this.chkIgnoreError.MenuManager = this.barManager1;
            this.chkIgnoreError.Name = "chkIgnoreError";
            this.chkIgnoreError.Properties.Caption = "Ignore WSDL errors";
            this.chkIgnoreError.Size = new System.Drawing.Size(121, 19);
            this.chkIgnoreError.TabIndex = 40;
            this.chkIgnoreError.CheckedChanged += new System.EventHandler(this.chkIgnoreError_CheckedChanged);
            // 
            // groupControl1
            // 
            this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl1.Controls.Add(this.treeList1);
            this.groupControl1.Location = new System.Drawing.Point(9, 152);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(741, 474);
            this.groupControl1.TabIndex = 45;
            this.groupControl1.Text = "Fields";
            // 
            // btnExpandCollapse
            // 
            this.btnExpandCollapse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExpandCollapse.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
            this.btnExpandCollapse.DropDownControl = this.puMenuExpandCollapse;
            this.btnExpandCollapse.Location = new System.Drawing.Point(478, 632);
            this.btnExpandCollapse.Name = "btnExpandCollapse";
            this.btnExpandCollapse.Size = new System.Drawing.Size(108, 23);
            this.btnExpandCollapse.TabIndex = 74;
            this.btnExpandCollapse.Text = "Expand / Collapse";
            // 
            // puMenuExpandCollapse
            // 
            this.puMenuExpandCollapse.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCollapse),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExpand)});
            this.puMenuExpandCollapse.Manager = this.barManager1;
            this.puMenuExpandCollapse.Name = "puMenuExpandCollapse";
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbMarkAll, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbUnmarkAll)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // seMaxTimeOut
            // 
            this.seMaxTimeOut.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seMaxTimeOut.Location = new System.Drawing.Point(152, 119);
            this.seMaxTimeOut.MenuManager = this.barManager1;
            this.seMaxTimeOut.Name = "seMaxTimeOut";
            this.seMaxTimeOut.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Up),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Down)});
            this.seMaxTimeOut.Properties.IsFloatValue = false;
            this.seMaxTimeOut.Properties.Mask.EditMask = "N00";
            this.seMaxTimeOut.Properties.MaxValue = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.seMaxTimeOut.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seMaxTimeOut.Size = new System.Drawing.Size(56, 20);
            this.seMaxTimeOut.TabIndex = 112;
            this.seMaxTimeOut.EditValueChanged += new System.EventHandler(this.seMaxTimeOut_EditValueChanged);
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(9, 122);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(130, 13);
            this.labelControl4.TabIndex = 111;
            this.labelControl4.Text = "Maximum Time Out Minutes";
            // 
            // FormWebServiceDataSourceSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(760, 659);
            this.Controls.Add(this.seMaxTimeOut);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.btnExpandCollapse);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.chkIgnoreError);
            this.Controls.Add(this.txtMethod);
            this.Controls.Add(this.btnUnmarkAll);
            this.Controls.Add(this.btnMarkAll);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.txtUrl);
            this.Controls.Add(this.txtReturnValue);
            this.Controls.Add(this.txtTempControlNumber);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.HelpContextKey = 200004;
            this.MinimumSize = new System.Drawing.Size(776, 697);
            this.Name = "FormWebServiceDataSourceSetup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Web Service Data Source Setup";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormWebServiceDataSourceSetup_FormClosing);
            this.Load += new System.EventHandler(this.FormWebServiceDataSourceSetup_Load);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUrl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtReturnValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTempControlNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMethod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIgnoreError.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.puMenuExpandCollapse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seMaxTimeOut.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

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
        private DevExpress.XtraEditors.ButtonEdit txtName;
        private DevExpress.XtraEditors.HyperLinkEdit txtUrl;
        private DevExpress.XtraTreeList.TreeList treeList1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraEditors.TextEdit txtReturnValue;
        private DevExpress.XtraEditors.TextEdit txtTempControlNumber;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton btnUnmarkAll;
        private DevExpress.XtraEditors.SimpleButton btnMarkAll;
        private DevExpress.XtraEditors.ButtonEdit txtMethod;
        private DevExpress.XtraEditors.CheckEdit chkIgnoreError;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.DropDownButton btnExpandCollapse;
        private DevExpress.XtraBars.BarButtonItem btnCollapse;
        private DevExpress.XtraBars.BarButtonItem btnExpand;
        private DevExpress.XtraBars.PopupMenu puMenuExpandCollapse;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.BarButtonItem bbMarkAll;
        private DevExpress.XtraBars.BarButtonItem bbUnmarkAll;
        private DevExpress.XtraEditors.SpinEdit seMaxTimeOut;
        private DevExpress.XtraEditors.LabelControl labelControl4;
    }
}
