namespace lanleRa.PelroTec.Connectors.REST
{
    partial class FormServiceProvider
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormServiceProvider));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.btnSave = new DevExpress.XtraBars.BarButtonItem();
            this.btnDelete = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtProvider = new DevExpress.XtraEditors.TextEdit();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabParameters = new DevExpress.XtraTab.XtraTabPage();
            this.btnDeleteParameter = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddParameter = new DevExpress.XtraEditors.SimpleButton();
            this.gridControlParameters = new DevExpress.XtraGrid.GridControl();
            this.gridViewParameters = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabReturnTypes = new DevExpress.XtraTab.XtraTabPage();
            this.btnDeleteReturnType = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddReturnType = new DevExpress.XtraEditors.SimpleButton();
            this.gridControlReturnTypes = new DevExpress.XtraGrid.GridControl();
            this.gridViewReturnTypes = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabGroups = new DevExpress.XtraTab.XtraTabPage();
            this.btnRemoveGroup = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddGroup = new DevExpress.XtraEditors.SimpleButton();
            this.gridControlGroups = new DevExpress.XtraGrid.GridControl();
            this.gridViewGroups = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabMethods = new DevExpress.XtraTab.XtraTabPage();
            this.btnDeleteMethod = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddMethod = new DevExpress.XtraEditors.SimpleButton();
            this.gridControlMethods = new DevExpress.XtraGrid.GridControl();
            this.gridViewMethods = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabMethodFields = new DevExpress.XtraTab.XtraTabPage();
            this.btnAddMethodField = new DevExpress.XtraEditors.SimpleButton();
            this.gridControlMethodFields = new DevExpress.XtraGrid.GridControl();
            this.gridViewMethodFields = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabSuccessDefinition = new DevExpress.XtraTab.XtraTabPage();
            this.btnDeleteSuccessDef = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddSuccessDef = new DevExpress.XtraEditors.SimpleButton();
            this.gridControlSuccessDef = new DevExpress.XtraGrid.GridControl();
            this.gridViewSuccessDef1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.bindingSourceGroup = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSourceParameter = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSourceReturnType = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSourceMethod = new System.Windows.Forms.BindingSource(this.components);
            this.barDockControl5 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl6 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl7 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl8 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl9 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl10 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl11 = new DevExpress.XtraBars.BarDockControl();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.bindingSourceMethodFields = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSourceSuccessDef1 = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSourceSuccessDef2 = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtProvider.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.tabParameters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlParameters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewParameters)).BeginInit();
            this.tabReturnTypes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlReturnTypes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewReturnTypes)).BeginInit();
            this.tabGroups.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewGroups)).BeginInit();
            this.tabMethods.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlMethods)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewMethods)).BeginInit();
            this.tabMethodFields.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlMethodFields)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewMethodFields)).BeginInit();
            this.tabSuccessDefinition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlSuccessDef)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSuccessDef1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceParameter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceReturnType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceMethod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceMethodFields)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceSuccessDef1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceSuccessDef2)).BeginInit();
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
            this.btnDelete});
            this.barManager1.MaxItemId = 12;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSave),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDelete, true)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.RotateWhenVertical = false;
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
            // btnDelete
            // 
            this.btnDelete.Caption = "Cancel";
            this.btnDelete.Id = 2;
            this.btnDelete.ImageIndex = 2;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.btnDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCancel_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(611, 31);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 594);
            this.barDockControlBottom.Size = new System.Drawing.Size(611, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 31);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 563);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(611, 31);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 563);
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "16_l_remove.gif");
            this.imageCollection1.Images.SetKeyName(1, "16_save.gif");
            this.imageCollection1.Images.SetKeyName(2, "clear1.gif");
            this.imageCollection1.Images.SetKeyName(3, "Add.gif");
            this.imageCollection1.Images.SetKeyName(4, "Subtract1.gif");
            this.imageCollection1.Images.SetKeyName(5, "18_activities.gif");
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 154F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtProvider, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.xtraTabControl1, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 31);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 183F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(611, 563);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // labelControl1
            // 
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl1.Location = new System.Drawing.Point(3, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(147, 20);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "  Provider Name";
            // 
            // txtProvider
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtProvider, 3);
            this.txtProvider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtProvider.Location = new System.Drawing.Point(156, 3);
            this.txtProvider.MenuManager = this.barManager1;
            this.txtProvider.Name = "txtProvider";
            this.txtProvider.Size = new System.Drawing.Size(452, 20);
            this.txtProvider.TabIndex = 0;
            this.txtProvider.EditValueChanged += new System.EventHandler(this.txtProvider_EditValueChanged);
            // 
            // xtraTabControl1
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.xtraTabControl1, 4);
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(3, 29);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.tabParameters;
            this.xtraTabControl1.Size = new System.Drawing.Size(605, 531);
            this.xtraTabControl1.TabIndex = 2;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabParameters,
            this.tabReturnTypes,
            this.tabGroups,
            this.tabMethods,
            this.tabMethodFields,
            this.tabSuccessDefinition});
            // 
            // tabParameters
            // 
            this.tabParameters.Controls.Add(this.btnDeleteParameter);
            this.tabParameters.Controls.Add(this.btnAddParameter);
            this.tabParameters.Controls.Add(this.gridControlParameters);
            this.tabParameters.Name = "tabParameters";
            this.tabParameters.Size = new System.Drawing.Size(599, 503);
            this.tabParameters.Text = "Parameters";
            // 
            // btnDeleteParameter
            // 
            this.btnDeleteParameter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteParameter.ImageIndex = 4;
            this.btnDeleteParameter.ImageList = this.imageCollection1;
            this.btnDeleteParameter.Location = new System.Drawing.Point(557, 25);
            this.btnDeleteParameter.Name = "btnDeleteParameter";
            this.btnDeleteParameter.Size = new System.Drawing.Size(22, 22);
            this.btnDeleteParameter.TabIndex = 2;
            this.btnDeleteParameter.Text = "simpleButton1";
            this.btnDeleteParameter.ToolTip = "Remove Parameter";
            this.btnDeleteParameter.Click += new System.EventHandler(this.btnDeleteParameter_Click);
            // 
            // btnAddParameter
            // 
            this.btnAddParameter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddParameter.ImageIndex = 3;
            this.btnAddParameter.ImageList = this.imageCollection1;
            this.btnAddParameter.Location = new System.Drawing.Point(536, 25);
            this.btnAddParameter.Name = "btnAddParameter";
            this.btnAddParameter.Size = new System.Drawing.Size(22, 22);
            this.btnAddParameter.TabIndex = 1;
            this.btnAddParameter.ToolTip = "Add Parameter";
            this.btnAddParameter.Click += new System.EventHandler(this.btnAddParameter_Click);
            // 
            // gridControlParameters
            // 
            this.gridControlParameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlParameters.Location = new System.Drawing.Point(0, 0);
            this.gridControlParameters.MainView = this.gridViewParameters;
            this.gridControlParameters.MenuManager = this.barManager1;
            this.gridControlParameters.Name = "gridControlParameters";
            this.gridControlParameters.Size = new System.Drawing.Size(599, 503);
            this.gridControlParameters.TabIndex = 0;
            this.gridControlParameters.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewParameters});
            // 
            // gridViewParameters
            // 
            this.gridViewParameters.GridControl = this.gridControlParameters;
            this.gridViewParameters.Name = "gridViewParameters";
            this.gridViewParameters.OptionsBehavior.Editable = false;
            this.gridViewParameters.OptionsEditForm.PopupEditFormWidth = 100;
            this.gridViewParameters.OptionsFind.AlwaysVisible = true;
            this.gridViewParameters.OptionsMenu.EnableColumnMenu = false;
            this.gridViewParameters.OptionsMenu.EnableFooterMenu = false;
            this.gridViewParameters.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewParameters.OptionsSelection.MultiSelect = true;
            this.gridViewParameters.OptionsView.ShowGroupPanel = false;
            this.gridViewParameters.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridViewParameters_MouseDown);
            // 
            // tabReturnTypes
            // 
            this.tabReturnTypes.Controls.Add(this.btnDeleteReturnType);
            this.tabReturnTypes.Controls.Add(this.btnAddReturnType);
            this.tabReturnTypes.Controls.Add(this.gridControlReturnTypes);
            this.tabReturnTypes.Name = "tabReturnTypes";
            this.tabReturnTypes.Size = new System.Drawing.Size(599, 503);
            this.tabReturnTypes.Text = "Return Types";
            // 
            // btnDeleteReturnType
            // 
            this.btnDeleteReturnType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteReturnType.ImageIndex = 4;
            this.btnDeleteReturnType.ImageList = this.imageCollection1;
            this.btnDeleteReturnType.Location = new System.Drawing.Point(557, 25);
            this.btnDeleteReturnType.Name = "btnDeleteReturnType";
            this.btnDeleteReturnType.Size = new System.Drawing.Size(22, 22);
            this.btnDeleteReturnType.TabIndex = 5;
            this.btnDeleteReturnType.Text = "simpleButton1";
            this.btnDeleteReturnType.ToolTip = "Remove Return Type";
            this.btnDeleteReturnType.Click += new System.EventHandler(this.btnDeleteReturnType_Click);
            // 
            // btnAddReturnType
            // 
            this.btnAddReturnType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddReturnType.ImageIndex = 3;
            this.btnAddReturnType.ImageList = this.imageCollection1;
            this.btnAddReturnType.Location = new System.Drawing.Point(536, 25);
            this.btnAddReturnType.Name = "btnAddReturnType";
            this.btnAddReturnType.Size = new System.Drawing.Size(22, 22);
            this.btnAddReturnType.TabIndex = 4;
            this.btnAddReturnType.ToolTip = "Add Return Type";
            this.btnAddReturnType.Click += new System.EventHandler(this.btnAddReturnType_Click);
            // 
            // gridControlReturnTypes
            // 
            this.gridControlReturnTypes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlReturnTypes.Location = new System.Drawing.Point(0, 0);
            this.gridControlReturnTypes.MainView = this.gridViewReturnTypes;
            this.gridControlReturnTypes.MenuManager = this.barManager1;
            this.gridControlReturnTypes.Name = "gridControlReturnTypes";
            this.gridControlReturnTypes.Size = new System.Drawing.Size(599, 503);
            this.gridControlReturnTypes.TabIndex = 3;
            this.gridControlReturnTypes.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewReturnTypes});
            // 
            // gridViewReturnTypes
            // 
            this.gridViewReturnTypes.GridControl = this.gridControlReturnTypes;
            this.gridViewReturnTypes.Name = "gridViewReturnTypes";
            this.gridViewReturnTypes.OptionsBehavior.Editable = false;
            this.gridViewReturnTypes.OptionsFind.AlwaysVisible = true;
            this.gridViewReturnTypes.OptionsMenu.EnableColumnMenu = false;
            this.gridViewReturnTypes.OptionsMenu.EnableFooterMenu = false;
            this.gridViewReturnTypes.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewReturnTypes.OptionsSelection.MultiSelect = true;
            this.gridViewReturnTypes.OptionsView.ShowGroupPanel = false;
            this.gridViewReturnTypes.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridViewReturnTypes_MouseDown);
            // 
            // tabGroups
            // 
            this.tabGroups.Controls.Add(this.btnRemoveGroup);
            this.tabGroups.Controls.Add(this.btnAddGroup);
            this.tabGroups.Controls.Add(this.gridControlGroups);
            this.tabGroups.Name = "tabGroups";
            this.tabGroups.Size = new System.Drawing.Size(599, 503);
            this.tabGroups.Text = "Groups";
            // 
            // btnRemoveGroup
            // 
            this.btnRemoveGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemoveGroup.ImageIndex = 4;
            this.btnRemoveGroup.ImageList = this.imageCollection1;
            this.btnRemoveGroup.Location = new System.Drawing.Point(557, 25);
            this.btnRemoveGroup.Name = "btnRemoveGroup";
            this.btnRemoveGroup.Size = new System.Drawing.Size(22, 22);
            this.btnRemoveGroup.TabIndex = 3;
            this.btnRemoveGroup.Text = "simpleButton1";
            this.btnRemoveGroup.ToolTipTitle = "Remove Group";
            this.btnRemoveGroup.Click += new System.EventHandler(this.btnRemoveGroup_Click);
            // 
            // btnAddGroup
            // 
            this.btnAddGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddGroup.ImageIndex = 3;
            this.btnAddGroup.ImageList = this.imageCollection1;
            this.btnAddGroup.Location = new System.Drawing.Point(536, 25);
            this.btnAddGroup.Name = "btnAddGroup";
            this.btnAddGroup.Size = new System.Drawing.Size(22, 22);
            this.btnAddGroup.TabIndex = 2;
            this.btnAddGroup.ToolTipTitle = "Add Group";
            this.btnAddGroup.Click += new System.EventHandler(this.btnAddGroup_Click);
            // 
            // gridControlGroups
            // 
            this.gridControlGroups.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlGroups.Location = new System.Drawing.Point(0, 0);
            this.gridControlGroups.MainView = this.gridViewGroups;
            this.gridControlGroups.MenuManager = this.barManager1;
            this.gridControlGroups.Name = "gridControlGroups";
            this.gridControlGroups.Size = new System.Drawing.Size(599, 503);
            this.gridControlGroups.TabIndex = 0;
            this.gridControlGroups.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewGroups});
            // 
            // gridViewGroups
            // 
            this.gridViewGroups.GridControl = this.gridControlGroups;
            this.gridViewGroups.Name = "gridViewGroups";
            this.gridViewGroups.OptionsFind.AlwaysVisible = true;
            this.gridViewGroups.OptionsMenu.EnableColumnMenu = false;
            this.gridViewGroups.OptionsMenu.EnableFooterMenu = false;
            this.gridViewGroups.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewGroups.OptionsView.ShowGroupPanel = false;
            // 
            // tabMethods
            // 
            this.tabMethods.Controls.Add(this.btnDeleteMethod);
            this.tabMethods.Controls.Add(this.btnAddMethod);
            this.tabMethods.Controls.Add(this.gridControlMethods);
            this.tabMethods.Name = "tabMethods";
            this.tabMethods.Size = new System.Drawing.Size(599, 503);
            this.tabMethods.Text = "Methods";
            // 
            // btnDeleteMethod
            // 
            this.btnDeleteMethod.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteMethod.ImageIndex = 4;
            this.btnDeleteMethod.ImageList = this.imageCollection1;
            this.btnDeleteMethod.Location = new System.Drawing.Point(557, 25);
            this.btnDeleteMethod.Name = "btnDeleteMethod";
            this.btnDeleteMethod.Size = new System.Drawing.Size(22, 22);
            this.btnDeleteMethod.TabIndex = 8;
            this.btnDeleteMethod.ToolTip = "Remove Method";
            this.btnDeleteMethod.Click += new System.EventHandler(this.btnDeleteMethod_Click);
            // 
            // btnAddMethod
            // 
            this.btnAddMethod.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddMethod.ImageIndex = 3;
            this.btnAddMethod.ImageList = this.imageCollection1;
            this.btnAddMethod.Location = new System.Drawing.Point(536, 25);
            this.btnAddMethod.Name = "btnAddMethod";
            this.btnAddMethod.Size = new System.Drawing.Size(22, 22);
            this.btnAddMethod.TabIndex = 7;
            this.btnAddMethod.ToolTip = "Add Method";
            this.btnAddMethod.Click += new System.EventHandler(this.btnAddMethod_Click);
            // 
            // gridControlMethods
            // 
            this.gridControlMethods.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlMethods.Location = new System.Drawing.Point(0, 0);
            this.gridControlMethods.MainView = this.gridViewMethods;
            this.gridControlMethods.MenuManager = this.barManager1;
            this.gridControlMethods.Name = "gridControlMethods";
            this.gridControlMethods.Size = new System.Drawing.Size(599, 503);
            this.gridControlMethods.TabIndex = 6;
            this.gridControlMethods.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewMethods});
            // 
            // gridViewMethods
            // 
            this.gridViewMethods.GridControl = this.gridControlMethods;
            this.gridViewMethods.Name = "gridViewMethods";
            this.gridViewMethods.OptionsBehavior.Editable = false;
            this.gridViewMethods.OptionsFind.AlwaysVisible = true;
            this.gridViewMethods.OptionsMenu.EnableColumnMenu = false;
            this.gridViewMethods.OptionsMenu.EnableFooterMenu = false;
            this.gridViewMethods.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewMethods.OptionsSelection.MultiSelect = true;
            this.gridViewMethods.OptionsView.ShowGroupPanel = false;
            this.gridViewMethods.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridViewMethods_MouseDown);
            // 
            // tabMethodFields
            // 
            this.tabMethodFields.Controls.Add(this.btnAddMethodField);
            this.tabMethodFields.Controls.Add(this.gridControlMethodFields);
            this.tabMethodFields.Name = "tabMethodFields";
            this.tabMethodFields.Size = new System.Drawing.Size(599, 503);
            this.tabMethodFields.Text = "Method Fields";
            // 
            // btnAddMethodField
            // 
            this.btnAddMethodField.ImageIndex = 5;
            this.btnAddMethodField.ImageList = this.imageCollection1;
            this.btnAddMethodField.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnAddMethodField.Location = new System.Drawing.Point(557, 25);
            this.btnAddMethodField.Name = "btnAddMethodField";
            this.btnAddMethodField.Size = new System.Drawing.Size(23, 22);
            this.btnAddMethodField.TabIndex = 10;
            this.btnAddMethodField.ToolTip = "Edit Fields";
            this.btnAddMethodField.Click += new System.EventHandler(this.btnAddMethodField_Click);
            // 
            // gridControlMethodFields
            // 
            this.gridControlMethodFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlMethodFields.Location = new System.Drawing.Point(0, 0);
            this.gridControlMethodFields.MainView = this.gridViewMethodFields;
            this.gridControlMethodFields.MenuManager = this.barManager1;
            this.gridControlMethodFields.Name = "gridControlMethodFields";
            this.gridControlMethodFields.Size = new System.Drawing.Size(599, 503);
            this.gridControlMethodFields.TabIndex = 9;
            this.gridControlMethodFields.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewMethodFields});
            // 
            // gridViewMethodFields
            // 
            this.gridViewMethodFields.GridControl = this.gridControlMethodFields;
            this.gridViewMethodFields.Name = "gridViewMethodFields";
            this.gridViewMethodFields.OptionsBehavior.Editable = false;
            this.gridViewMethodFields.OptionsFind.AlwaysVisible = true;
            this.gridViewMethodFields.OptionsMenu.EnableColumnMenu = false;
            this.gridViewMethodFields.OptionsMenu.EnableFooterMenu = false;
            this.gridViewMethodFields.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewMethodFields.OptionsSelection.MultiSelect = true;
            this.gridViewMethodFields.OptionsView.ShowGroupPanel = false;
            this.gridViewMethodFields.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridViewMethodFields_MouseDown);
            // 
            // tabSuccessDefinition
            // 
            this.tabSuccessDefinition.Controls.Add(this.btnDeleteSuccessDef);
            this.tabSuccessDefinition.Controls.Add(this.btnAddSuccessDef);
            this.tabSuccessDefinition.Controls.Add(this.gridControlSuccessDef);
            this.tabSuccessDefinition.Name = "tabSuccessDefinition";
            this.tabSuccessDefinition.Size = new System.Drawing.Size(599, 503);
            this.tabSuccessDefinition.Text = "Success Definitions";
            // 
            // btnDeleteSuccessDef
            // 
            this.btnDeleteSuccessDef.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteSuccessDef.ImageIndex = 4;
            this.btnDeleteSuccessDef.ImageList = this.imageCollection1;
            this.btnDeleteSuccessDef.Location = new System.Drawing.Point(557, 25);
            this.btnDeleteSuccessDef.Name = "btnDeleteSuccessDef";
            this.btnDeleteSuccessDef.Size = new System.Drawing.Size(22, 22);
            this.btnDeleteSuccessDef.TabIndex = 5;
            this.btnDeleteSuccessDef.Text = "simpleButton1";
            this.btnDeleteSuccessDef.ToolTip = "Remove Parameter";
            this.btnDeleteSuccessDef.Click += new System.EventHandler(this.btnDeleteSuccessDef_Click);
            // 
            // btnAddSuccessDef
            // 
            this.btnAddSuccessDef.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddSuccessDef.ImageIndex = 3;
            this.btnAddSuccessDef.ImageList = this.imageCollection1;
            this.btnAddSuccessDef.Location = new System.Drawing.Point(536, 25);
            this.btnAddSuccessDef.Name = "btnAddSuccessDef";
            this.btnAddSuccessDef.Size = new System.Drawing.Size(22, 22);
            this.btnAddSuccessDef.TabIndex = 4;
            this.btnAddSuccessDef.ToolTip = "Add Parameter";
            this.btnAddSuccessDef.Click += new System.EventHandler(this.btnAddSuccessDef_Click);
            // 
            // gridControlSuccessDef
            // 
            this.gridControlSuccessDef.Dock = System.Windows.Forms.DockStyle.Fill;
            gridLevelNode1.RelationName = "gridviewSuccessDef2";
            this.gridControlSuccessDef.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gridControlSuccessDef.Location = new System.Drawing.Point(0, 0);
            this.gridControlSuccessDef.MainView = this.gridViewSuccessDef1;
            this.gridControlSuccessDef.MenuManager = this.barManager1;
            this.gridControlSuccessDef.Name = "gridControlSuccessDef";
            this.gridControlSuccessDef.Size = new System.Drawing.Size(599, 503);
            this.gridControlSuccessDef.TabIndex = 3;
            this.gridControlSuccessDef.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewSuccessDef1});
            // 
            // gridViewSuccessDef1
            // 
            this.gridViewSuccessDef1.GridControl = this.gridControlSuccessDef;
            this.gridViewSuccessDef1.Name = "gridViewSuccessDef1";
            this.gridViewSuccessDef1.OptionsBehavior.Editable = false;
            this.gridViewSuccessDef1.OptionsEditForm.PopupEditFormWidth = 100;
            this.gridViewSuccessDef1.OptionsFind.AlwaysVisible = true;
            this.gridViewSuccessDef1.OptionsMenu.EnableColumnMenu = false;
            this.gridViewSuccessDef1.OptionsMenu.EnableFooterMenu = false;
            this.gridViewSuccessDef1.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewSuccessDef1.OptionsSelection.MultiSelect = true;
            this.gridViewSuccessDef1.OptionsView.ShowGroupPanel = false;
            this.gridViewSuccessDef1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridViewSuccessDef_MouseDown);
            // 
            // barDockControl5
            // 
            this.barDockControl5.CausesValidation = false;
            this.barDockControl5.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControl5.Location = new System.Drawing.Point(0, 0);
            this.barDockControl5.Size = new System.Drawing.Size(0, 0);
            // 
            // barDockControl4
            // 
            this.barDockControl4.CausesValidation = false;
            this.barDockControl4.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControl4.Location = new System.Drawing.Point(0, 0);
            this.barDockControl4.Size = new System.Drawing.Size(0, 0);
            // 
            // barDockControl6
            // 
            this.barDockControl6.CausesValidation = false;
            this.barDockControl6.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControl6.Location = new System.Drawing.Point(0, 0);
            this.barDockControl6.Size = new System.Drawing.Size(0, 0);
            // 
            // barDockControl3
            // 
            this.barDockControl3.CausesValidation = false;
            this.barDockControl3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControl3.Location = new System.Drawing.Point(0, 0);
            this.barDockControl3.Size = new System.Drawing.Size(0, 0);
            // 
            // barDockControl7
            // 
            this.barDockControl7.CausesValidation = false;
            this.barDockControl7.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControl7.Location = new System.Drawing.Point(0, 0);
            this.barDockControl7.Size = new System.Drawing.Size(0, 0);
            // 
            // barDockControl8
            // 
            this.barDockControl8.CausesValidation = false;
            this.barDockControl8.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControl8.Location = new System.Drawing.Point(0, 0);
            this.barDockControl8.Size = new System.Drawing.Size(0, 0);
            // 
            // barDockControl2
            // 
            this.barDockControl2.CausesValidation = false;
            this.barDockControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControl2.Location = new System.Drawing.Point(0, 0);
            this.barDockControl2.Size = new System.Drawing.Size(0, 0);
            // 
            // barDockControl9
            // 
            this.barDockControl9.CausesValidation = false;
            this.barDockControl9.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControl9.Location = new System.Drawing.Point(0, 0);
            this.barDockControl9.Size = new System.Drawing.Size(0, 0);
            // 
            // barDockControl10
            // 
            this.barDockControl10.CausesValidation = false;
            this.barDockControl10.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControl10.Location = new System.Drawing.Point(0, 0);
            this.barDockControl10.Size = new System.Drawing.Size(0, 0);
            // 
            // barDockControl11
            // 
            this.barDockControl11.CausesValidation = false;
            this.barDockControl11.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControl11.Location = new System.Drawing.Point(0, 0);
            this.barDockControl11.Size = new System.Drawing.Size(0, 0);
            // 
            // bar2
            // 
            this.bar2.BarName = "Tools";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSave),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDelete, true)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.RotateWhenVertical = false;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Tools";
            // 
            // FormServiceProvider
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(611, 594);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.MinimumSize = new System.Drawing.Size(609, 633);
            this.Name = "FormServiceProvider";
            this.Text = "REST Service Provider";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormServiceProvider_FormClosing);
            this.Load += new System.EventHandler(this.FormServiceProvider_Load);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtProvider.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.tabParameters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlParameters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewParameters)).EndInit();
            this.tabReturnTypes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlReturnTypes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewReturnTypes)).EndInit();
            this.tabGroups.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewGroups)).EndInit();
            this.tabMethods.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlMethods)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewMethods)).EndInit();
            this.tabMethodFields.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlMethodFields)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewMethodFields)).EndInit();
            this.tabSuccessDefinition.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlSuccessDef)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSuccessDef1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceParameter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceReturnType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceMethod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceMethodFields)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceSuccessDef1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceSuccessDef2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem btnSave;
        private DevExpress.XtraBars.BarButtonItem btnDelete;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.TextEdit txtProvider;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.BindingSource bindingSourceGroup;
        private System.Windows.Forms.BindingSource bindingSourceParameter;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage tabGroups;
        private DevExpress.XtraTab.XtraTabPage tabReturnTypes;
        private DevExpress.XtraTab.XtraTabPage tabMethods;
        private DevExpress.XtraTab.XtraTabPage tabParameters;
        private DevExpress.XtraGrid.GridControl gridControlParameters;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewParameters;
        private DevExpress.XtraEditors.SimpleButton btnDeleteReturnType;
        private DevExpress.XtraEditors.SimpleButton btnAddReturnType;
        private DevExpress.XtraGrid.GridControl gridControlReturnTypes;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewReturnTypes;
        private DevExpress.XtraEditors.SimpleButton btnDeleteMethod;
        private DevExpress.XtraEditors.SimpleButton btnAddMethod;
        private DevExpress.XtraGrid.GridControl gridControlMethods;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewMethods;
        private System.Windows.Forms.BindingSource bindingSourceReturnType;
        private System.Windows.Forms.BindingSource bindingSourceMethod;
        private DevExpress.XtraGrid.GridControl gridControlGroups;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewGroups;
        private DevExpress.XtraBars.BarDockControl barDockControl5;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        private DevExpress.XtraBars.BarDockControl barDockControl6;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl7;
        private DevExpress.XtraBars.BarDockControl barDockControl8;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl9;
        private DevExpress.XtraBars.BarDockControl barDockControl10;
        private DevExpress.XtraBars.BarDockControl barDockControl11;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraEditors.SimpleButton btnDeleteParameter;
        private DevExpress.XtraEditors.SimpleButton btnAddParameter;
        private DevExpress.XtraTab.XtraTabPage tabMethodFields;
        private DevExpress.XtraEditors.SimpleButton btnAddMethodField;
        private DevExpress.XtraGrid.GridControl gridControlMethodFields;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewMethodFields;
        private System.Windows.Forms.BindingSource bindingSourceMethodFields;
        private DevExpress.XtraEditors.SimpleButton btnRemoveGroup;
        private DevExpress.XtraEditors.SimpleButton btnAddGroup;
        private DevExpress.XtraTab.XtraTabPage tabSuccessDefinition;
        private DevExpress.XtraEditors.SimpleButton btnDeleteSuccessDef;
        private DevExpress.XtraEditors.SimpleButton btnAddSuccessDef;
        private DevExpress.XtraGrid.GridControl gridControlSuccessDef;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewSuccessDef1;
        private System.Windows.Forms.BindingSource bindingSourceSuccessDef1;
        private System.Windows.Forms.BindingSource bindingSourceSuccessDef2;
    }
}
