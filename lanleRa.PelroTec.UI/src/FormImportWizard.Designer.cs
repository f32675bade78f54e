namespace lanleRa.PelroTec.UI
{
    public partial class FormImportWizard
    {
        private void InitializeComponent()
        {
            this.wizardControl = new DevExpress.XtraWizard.WizardControl();
            this.wpFileSelection = new DevExpress.XtraWizard.WizardPage();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtFile = new DevExpress.XtraEditors.ButtonEdit();
            this.checkEditLoadFromWeb = new DevExpress.XtraEditors.CheckEdit();
            this.completionWizardPage = new DevExpress.XtraWizard.CompletionWizardPage();
            this.gridComplete = new DevExpress.XtraGrid.GridControl();
            this.dgvComplete = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colImportDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colImportEntity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colImportSuccess = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colImportError = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.wpSelectEntity = new DevExpress.XtraWizard.WizardPage();
            this.progressPanel = new DevExpress.XtraWaitForm.ProgressPanel();
            this.treeListImport = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.wpDataSourceSetup = new DevExpress.XtraWizard.WizardPage();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.gridDataSource = new DevExpress.XtraGrid.GridControl();
            this.gvDataSource = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDsMapId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDsDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDsType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDsIsSetup = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDsButton = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonDataSource = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.chkDsUseDefault = new DevExpress.XtraEditors.CheckEdit();
            this.wpDestinationSetup = new DevExpress.XtraWizard.WizardPage();
            this.chkDestinationUseDefault = new DevExpress.XtraEditors.CheckEdit();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.gridDestinationTenants = new DevExpress.XtraGrid.GridControl();
            this.gvDestination = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonDestination = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.wpImportVerify = new DevExpress.XtraWizard.WizardPage();
            this.treeListSelectedForImport = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn4 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.wpProcessImport = new DevExpress.XtraWizard.WizardPage();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.lblImportHeader = new DevExpress.XtraEditors.LabelControl();
            this.memoEditProcessing = new DevExpress.XtraEditors.MemoEdit();
            this.lblImport1 = new DevExpress.XtraEditors.LabelControl();
            this.progressBarControl = new DevExpress.XtraEditors.ProgressBarControl();
            this.lblImport2 = new DevExpress.XtraEditors.LabelControl();
            this.wpInvalidEntities = new DevExpress.XtraWizard.WizardPage();
            this.gridInvalidEntities = new DevExpress.XtraGrid.GridControl();
            this.gvInvalidEntities = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridInvalidEntityType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridInvalidDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridInvalidError = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.wpWebTemplates = new DevExpress.XtraWizard.WizardPage();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.labelDescription = new DevExpress.XtraEditors.LabelControl();
            this.treeListFiles = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn5 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn6 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.labelArticle = new DevExpress.XtraEditors.LabelControl();
            this.labelDownloadLink = new DevExpress.XtraEditors.LabelControl();
            this.hyperLinkEditDownload = new DevExpress.XtraEditors.HyperLinkEdit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).BeginInit();
            this.wizardControl.SuspendLayout();
            this.wpFileSelection.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditLoadFromWeb.Properties)).BeginInit();
            this.completionWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridComplete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvComplete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit2)).BeginInit();
            this.wpSelectEntity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeListImport)).BeginInit();
            this.wpDataSourceSetup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDataSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDataSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonDataSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDsUseDefault.Properties)).BeginInit();
            this.wpDestinationSetup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkDestinationUseDefault.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDestinationTenants)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDestination)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonDestination)).BeginInit();
            this.wpImportVerify.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeListSelectedForImport)).BeginInit();
            this.wpProcessImport.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditProcessing.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl.Properties)).BeginInit();
            this.wpInvalidEntities.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridInvalidEntities)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvInvalidEntities)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
            this.wpWebTemplates.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeListFiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hyperLinkEditDownload.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardControl
            // 
            this.wizardControl.Controls.Add(this.wpFileSelection);
            this.wizardControl.Controls.Add(this.completionWizardPage);
            this.wizardControl.Controls.Add(this.wpSelectEntity);
            this.wizardControl.Controls.Add(this.wpDataSourceSetup);
            this.wizardControl.Controls.Add(this.wpDestinationSetup);
            this.wizardControl.Controls.Add(this.wpImportVerify);
            this.wizardControl.Controls.Add(this.wpProcessImport);
            this.wizardControl.Controls.Add(this.wpInvalidEntities);
            this.wizardControl.Controls.Add(this.wpWebTemplates);
            this.wizardControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl.Location = new System.Drawing.Point(0, 0);
            this.wizardControl.Name = "wizardControl";
            this.wizardControl.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.wpFileSelection,
            this.wpWebTemplates,
            this.wpSelectEntity,
            this.wpInvalidEntities,
            this.wpDataSourceSetup,
            this.wpDestinationSetup,
            this.wpImportVerify,
            this.wpProcessImport,
            this.completionWizardPage});
            this.wizardControl.Size = new System.Drawing.Size(866, 558);
            this.wizardControl.Text = "Previous";
            this.wizardControl.UseCancelButton = false;
            this.wizardControl.SelectedPageChanged += new DevExpress.XtraWizard.WizardPageChangedEventHandler(this.wizardControl_SelectedPageChanged);
            this.wizardControl.SelectedPageChanging += new DevExpress.XtraWizard.WizardPageChangingEventHandler(this.wizardControl_SelectedPageChanging);
            this.wizardControl.CancelClick += new System.ComponentModel.CancelEventHandler(this.wizardControl_CancelClick);
            this.wizardControl.NextClick += new DevExpress.XtraWizard.WizardCommandButtonClickEventHandler(this.wizardControl_NextClick);
            this.wizardControl.PrevClick += new DevExpress.XtraWizard.WizardCommandButtonClickEventHandler(this.wizardControl_PrevClick);
            // 
            // wpFileSelection
            // 
            this.wpFileSelection.Controls.Add(this.tableLayoutPanel);
            this.wpFileSelection.DescriptionText = "Please select the files that contain the PelroTec importable entities";
            this.wpFileSelection.Name = "wpFileSelection";
            this.wpFileSelection.Size = new System.Drawing.Size(834, 413);
            this.wpFileSelection.Text = "Select import files";
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 105F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.labelControl1, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.txtFile, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.checkEditLoadFromWeb, 0, 0);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 4;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.Size = new System.Drawing.Size(834, 413);
            this.tableLayoutPanel.TabIndex = 2;
            // 
            // labelControl1
            // 
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl1.Location = new System.Drawing.Point(3, 28);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(99, 21);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "File(s)";
            // 
            // txtFile
            // 
            this.txtFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtFile.Location = new System.Drawing.Point(108, 28);
            this.txtFile.Name = "txtFile";
            this.txtFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, global::lanleRa.PelroTec.UI.Properties.Resources.Folder__Adorner_in_Front_16, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), new DevExpress.Utils.SerializableAppearanceObject(), "", null, null, true)});
            this.txtFile.Properties.ReadOnly = true;
            this.txtFile.Size = new System.Drawing.Size(723, 22);
            this.txtFile.TabIndex = 0;
            this.txtFile.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtFile_ButtonClick);
            // 
            // checkEditLoadFromWeb
            // 
            this.tableLayoutPanel.SetColumnSpan(this.checkEditLoadFromWeb, 2);
            this.checkEditLoadFromWeb.Location = new System.Drawing.Point(3, 3);
            this.checkEditLoadFromWeb.Name = "checkEditLoadFromWeb";
            this.checkEditLoadFromWeb.Properties.Caption = "Load From Website";
            this.checkEditLoadFromWeb.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.checkEditLoadFromWeb.Size = new System.Drawing.Size(122, 19);
            this.checkEditLoadFromWeb.TabIndex = 2;
            this.checkEditLoadFromWeb.CheckedChanged += new System.EventHandler(this.checkEditLoadFromWeb_CheckedChanged);
            // 
            // completionWizardPage
            // 
            this.completionWizardPage.Controls.Add(this.gridComplete);
            this.completionWizardPage.Name = "completionWizardPage";
            this.completionWizardPage.Size = new System.Drawing.Size(649, 425);
            this.completionWizardPage.Text = "Import Results";
            // 
            // gridComplete
            // 
            this.gridComplete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridComplete.Location = new System.Drawing.Point(0, 0);
            this.gridComplete.MainView = this.dgvComplete;
            this.gridComplete.Name = "gridComplete";
            this.gridComplete.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoEdit2});
            this.gridComplete.Size = new System.Drawing.Size(649, 425);
            this.gridComplete.TabIndex = 0;
            this.gridComplete.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.dgvComplete});
            // 
            // dgvComplete
            // 
            this.dgvComplete.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colImportDesc,
            this.colImportEntity,
            this.colImportSuccess,
            this.colImportError});
            this.dgvComplete.GridControl = this.gridComplete;
            this.dgvComplete.Name = "dgvComplete";
            this.dgvComplete.OptionsBehavior.ReadOnly = true;
            this.dgvComplete.OptionsSelection.MultiSelect = true;
            this.dgvComplete.OptionsView.EnableAppearanceEvenRow = true;
            this.dgvComplete.OptionsView.RowAutoHeight = true;
            this.dgvComplete.OptionsView.ShowGroupPanel = false;
            // 
            // colImportDesc
            // 
            this.colImportDesc.Caption = "Type";
            this.colImportDesc.FieldName = "Description";
            this.colImportDesc.MaxWidth = 100;
            this.colImportDesc.Name = "colImportDesc";
            this.colImportDesc.Visible = true;
            this.colImportDesc.VisibleIndex = 0;
            this.colImportDesc.Width = 100;
            // 
            // colImportEntity
            // 
            this.colImportEntity.Caption = "Name";
            this.colImportEntity.FieldName = "EntityTechnicalValue";
            this.colImportEntity.MaxWidth = 200;
            this.colImportEntity.Name = "colImportEntity";
            this.colImportEntity.Visible = true;
            this.colImportEntity.VisibleIndex = 1;
            this.colImportEntity.Width = 200;
            // 
            // colImportSuccess
            // 
            this.colImportSuccess.Caption = "Successful";
            this.colImportSuccess.FieldName = "Successful";
            this.colImportSuccess.MaxWidth = 80;
            this.colImportSuccess.Name = "colImportSuccess";
            this.colImportSuccess.Visible = true;
            this.colImportSuccess.VisibleIndex = 2;
            this.colImportSuccess.Width = 60;
            // 
            // colImportError
            // 
            this.colImportError.Caption = "Error";
            this.colImportError.ColumnEdit = this.repositoryItemMemoEdit2;
            this.colImportError.FieldName = "ErrorMessage";
            this.colImportError.Name = "colImportError";
            this.colImportError.Visible = true;
            this.colImportError.VisibleIndex = 3;
            this.colImportError.Width = 319;
            // 
            // repositoryItemMemoEdit2
            // 
            this.repositoryItemMemoEdit2.Name = "repositoryItemMemoEdit2";
            // 
            // wpSelectEntity
            // 
            this.wpSelectEntity.Controls.Add(this.progressPanel);
            this.wpSelectEntity.Controls.Add(this.treeListImport);
            this.wpSelectEntity.DescriptionText = "Please select the PelroTec entities to import";
            this.wpSelectEntity.Name = "wpSelectEntity";
            this.wpSelectEntity.Size = new System.Drawing.Size(834, 413);
            this.wpSelectEntity.Text = "Select entities to import";
            // 
            // progressPanel
            // 
            this.progressPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel.Appearance.Options.UseBackColor = true;
            this.progressPanel.AppearanceCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.progressPanel.AppearanceCaption.Options.UseFont = true;
            this.progressPanel.AppearanceDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.progressPanel.AppearanceDescription.Options.UseFont = true;
            this.progressPanel.Location = new System.Drawing.Point(238, 117);
            this.progressPanel.Name = "progressPanel";
            this.progressPanel.Size = new System.Drawing.Size(330, 66);
            this.progressPanel.TabIndex = 14;
            this.progressPanel.Text = "progressPanel1";
            // 
            // treeListImport
            // 
            this.treeListImport.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1,
            this.treeListColumn2});
            this.treeListImport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeListImport.Location = new System.Drawing.Point(0, 0);
            this.treeListImport.Name = "treeListImport";
            this.treeListImport.OptionsBehavior.AllowRecursiveNodeChecking = true;
            this.treeListImport.OptionsView.EnableAppearanceEvenRow = true;
            this.treeListImport.OptionsView.ShowCheckBoxes = true;
            this.treeListImport.OptionsView.ShowHorzLines = false;
            this.treeListImport.OptionsView.ShowVertLines = false;
            this.treeListImport.Size = new System.Drawing.Size(834, 413);
            this.treeListImport.TabIndex = 55;
            this.treeListImport.TreeLineStyle = DevExpress.XtraTreeList.LineStyle.Solid;
            this.treeListImport.BeforeCheckNode += new DevExpress.XtraTreeList.CheckNodeEventHandler(this.treeListImport_BeforeCheckNode);
            this.treeListImport.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.treeListImport_AfterCheckNode);
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Caption = ButtonImport;
            this.treeListColumn1.FieldName = "treeListColumn1";
            this.treeListColumn1.MinWidth = 32;
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.OptionsColumn.AllowEdit = false;
            this.treeListColumn1.OptionsColumn.AllowMove = false;
            this.treeListColumn1.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn1.OptionsColumn.AllowSize = false;
            this.treeListColumn1.OptionsColumn.AllowSort = false;
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            // 
            // treeListColumn2
            // 
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.OptionsColumn.AllowEdit = false;
            this.treeListColumn2.OptionsColumn.AllowMove = false;
            this.treeListColumn2.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn2.OptionsColumn.AllowSize = false;
            this.treeListColumn2.OptionsColumn.AllowSort = false;
            this.treeListColumn2.Visible = true;
            this.treeListColumn2.VisibleIndex = 1;
            // 
            // wpDataSourceSetup
            // 
            this.wpDataSourceSetup.Controls.Add(this.panelControl1);
            this.wpDataSourceSetup.Controls.Add(this.chkDsUseDefault);
            this.wpDataSourceSetup.DescriptionText = "Please setup invalid map data source tenants";
            this.wpDataSourceSetup.Name = "wpDataSourceSetup";
            this.wpDataSourceSetup.Size = new System.Drawing.Size(834, 413);
            this.wpDataSourceSetup.Text = "Map data source setup";
            // 
            // panelControl1
            // 
            this.panelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl1.Controls.Add(this.gridDataSource);
            this.panelControl1.Location = new System.Drawing.Point(3, 28);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(828, 359);
            this.panelControl1.TabIndex = 2;
            // 
            // gridDataSource
            // 
            this.gridDataSource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDataSource.Location = new System.Drawing.Point(2, 2);
            this.gridDataSource.MainView = this.gvDataSource;
            this.gridDataSource.Name = "gridDataSource";
            this.gridDataSource.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonDataSource});
            this.gridDataSource.Size = new System.Drawing.Size(824, 355);
            this.gridDataSource.TabIndex = 0;
            this.gridDataSource.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvDataSource});
            // 
            // gvDataSource
            // 
            this.gvDataSource.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDsMapId,
            this.colDsDescription,
            this.colDsType,
            this.colDsIsSetup,
            this.colDsButton});
            this.gvDataSource.GridControl = this.gridDataSource;
            this.gvDataSource.Name = "gvDataSource";
            this.gvDataSource.OptionsCustomization.AllowColumnMoving = false;
            this.gvDataSource.OptionsCustomization.AllowFilter = false;
            this.gvDataSource.OptionsCustomization.AllowGroup = false;
            this.gvDataSource.OptionsCustomization.AllowQuickHideColumns = false;
            this.gvDataSource.OptionsSelection.MultiSelect = true;
            this.gvDataSource.OptionsView.EnableAppearanceEvenRow = true;
            this.gvDataSource.OptionsView.ShowGroupPanel = false;
            this.gvDataSource.CustomRowCellEditForEditing += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gvDataSource_CustomRowCellEditForEditing);
            // 
            // colDsMapId
            // 
            this.colDsMapId.Caption = "Object";
            this.colDsMapId.FieldName = "DisplayValue1";
            this.colDsMapId.MinWidth = 30;
            this.colDsMapId.Name = "colDsMapId";
            this.colDsMapId.OptionsColumn.ReadOnly = true;
            this.colDsMapId.Visible = true;
            this.colDsMapId.VisibleIndex = 0;
            this.colDsMapId.Width = 96;
            // 
            // colDsDescription
            // 
            this.colDsDescription.Caption = "Description";
            this.colDsDescription.FieldName = "DisplayValue2";
            this.colDsDescription.Name = "colDsDescription";
            this.colDsDescription.OptionsColumn.ReadOnly = true;
            this.colDsDescription.Visible = true;
            this.colDsDescription.VisibleIndex = 1;
            this.colDsDescription.Width = 300;
            // 
            // colDsType
            // 
            this.colDsType.Caption = "Data Source Type";
            this.colDsType.FieldName = "DisplayValue3";
            this.colDsType.Name = "colDsType";
            this.colDsType.OptionsColumn.ReadOnly = true;
            this.colDsType.Visible = true;
            this.colDsType.VisibleIndex = 2;
            this.colDsType.Width = 331;
            // 
            // colDsIsSetup
            // 
            this.colDsIsSetup.Caption = "Setup";
            this.colDsIsSetup.FieldName = "IsSetup";
            this.colDsIsSetup.MaxWidth = 50;
            this.colDsIsSetup.MinWidth = 50;
            this.colDsIsSetup.Name = "colDsIsSetup";
            this.colDsIsSetup.OptionsColumn.ReadOnly = true;
            this.colDsIsSetup.Visible = true;
            this.colDsIsSetup.VisibleIndex = 3;
            this.colDsIsSetup.Width = 50;
            // 
            // colDsButton
            // 
            this.colDsButton.ColumnEdit = this.repositoryItemButtonDataSource;
            this.colDsButton.MaxWidth = 30;
            this.colDsButton.MinWidth = 30;
            this.colDsButton.Name = "colDsButton";
            this.colDsButton.Visible = true;
            this.colDsButton.VisibleIndex = 4;
            this.colDsButton.Width = 30;
            // 
            // repositoryItemButtonDataSource
            // 
            this.repositoryItemButtonDataSource.AutoHeight = false;
            this.repositoryItemButtonDataSource.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonDataSource.Name = "repositoryItemButtonDataSource";
            this.repositoryItemButtonDataSource.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repositoryItemButtonDataSource.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonDataSource_ButtonClick);
            // 
            // chkDsUseDefault
            // 
            this.chkDsUseDefault.Location = new System.Drawing.Point(3, 3);
            this.chkDsUseDefault.Name = "chkDsUseDefault";
            this.chkDsUseDefault.Properties.Caption = "Use Connector default for all invalid Data Source tenants";
            this.chkDsUseDefault.Size = new System.Drawing.Size(372, 19);
            this.chkDsUseDefault.TabIndex = 0;
            this.chkDsUseDefault.CheckedChanged += new System.EventHandler(this.chkDsUseDefault_CheckedChanged);
            // 
            // wpDestinationSetup
            // 
            this.wpDestinationSetup.Controls.Add(this.chkDestinationUseDefault);
            this.wpDestinationSetup.Controls.Add(this.panelControl2);
            this.wpDestinationSetup.DescriptionText = "Please setup invalid map destination tenants";
            this.wpDestinationSetup.Name = "wpDestinationSetup";
            this.wpDestinationSetup.Size = new System.Drawing.Size(834, 413);
            this.wpDestinationSetup.Text = "Map destination setup";
            // 
            // chkDestinationUseDefault
            // 
            this.chkDestinationUseDefault.Location = new System.Drawing.Point(3, 3);
            this.chkDestinationUseDefault.Name = "chkDestinationUseDefault";
            this.chkDestinationUseDefault.Properties.Caption = "Use Connector default for all invalid Destination tenants";
            this.chkDestinationUseDefault.Size = new System.Drawing.Size(372, 19);
            this.chkDestinationUseDefault.TabIndex = 3;
            this.chkDestinationUseDefault.CheckedChanged += new System.EventHandler(this.chkDestinationUseDefault_CheckedChanged);
            // 
            // panelControl2
            // 
            this.panelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelControl2.Controls.Add(this.gridDestinationTenants);
            this.panelControl2.Location = new System.Drawing.Point(3, 28);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(828, 359);
            this.panelControl2.TabIndex = 4;
            // 
            // gridDestinationTenants
            // 
            this.gridDestinationTenants.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDestinationTenants.Location = new System.Drawing.Point(2, 2);
            this.gridDestinationTenants.MainView = this.gvDestination;
            this.gridDestinationTenants.Name = "gridDestinationTenants";
            this.gridDestinationTenants.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonDestination});
            this.gridDestinationTenants.Size = new System.Drawing.Size(824, 355);
            this.gridDestinationTenants.TabIndex = 0;
            this.gridDestinationTenants.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvDestination});
            // 
            // gvDestination
            // 
            this.gvDestination.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn4,
            this.gridColumn6});
            this.gvDestination.GridControl = this.gridDestinationTenants;
            this.gvDestination.Name = "gvDestination";
            this.gvDestination.OptionsCustomization.AllowColumnMoving = false;
            this.gvDestination.OptionsCustomization.AllowFilter = false;
            this.gvDestination.OptionsCustomization.AllowGroup = false;
            this.gvDestination.OptionsCustomization.AllowQuickHideColumns = false;
            this.gvDestination.OptionsView.EnableAppearanceEvenRow = true;
            this.gvDestination.OptionsView.ShowGroupPanel = false;
            this.gvDestination.CustomRowCellEditForEditing += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gvDestination_CustomRowCellEditForEditing);
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Object";
            this.gridColumn1.FieldName = "DisplayValue1";
            this.gridColumn1.MinWidth = 30;
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.ReadOnly = true;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            this.gridColumn1.Width = 96;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "Description";
            this.gridColumn2.FieldName = "DisplayValue2";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsColumn.ReadOnly = true;
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 1;
            this.gridColumn2.Width = 299;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "Destination Type";
            this.gridColumn3.FieldName = "DisplayValue3";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.ReadOnly = true;
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 2;
            this.gridColumn3.Width = 332;
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "Setup";
            this.gridColumn4.FieldName = "IsSetup";
            this.gridColumn4.MaxWidth = 50;
            this.gridColumn4.MinWidth = 50;
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.OptionsColumn.ReadOnly = true;
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 3;
            this.gridColumn4.Width = 50;
            // 
            // gridColumn6
            // 
            this.gridColumn6.ColumnEdit = this.repositoryItemButtonDestination;
            this.gridColumn6.MaxWidth = 30;
            this.gridColumn6.MinWidth = 30;
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 4;
            this.gridColumn6.Width = 30;
            // 
            // repositoryItemButtonDestination
            // 
            this.repositoryItemButtonDestination.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonDestination.Name = "repositoryItemButtonDestination";
            this.repositoryItemButtonDestination.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repositoryItemButtonDestination.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonDestination_ButtonClick);
            // 
            // wpImportVerify
            // 
            this.wpImportVerify.Controls.Add(this.treeListSelectedForImport);
            this.wpImportVerify.DescriptionText = "";
            this.wpImportVerify.Name = "wpImportVerify";
            this.wpImportVerify.Size = new System.Drawing.Size(834, 413);
            this.wpImportVerify.Text = "The following entities have been selected for import";
            // 
            // treeListSelectedForImport
            // 
            this.treeListSelectedForImport.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn3,
            this.treeListColumn4});
            this.treeListSelectedForImport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeListSelectedForImport.Location = new System.Drawing.Point(0, 0);
            this.treeListSelectedForImport.Name = "treeListSelectedForImport";
            this.treeListSelectedForImport.OptionsView.EnableAppearanceEvenRow = true;
            this.treeListSelectedForImport.OptionsView.ShowColumns = false;
            this.treeListSelectedForImport.Size = new System.Drawing.Size(834, 413);
            this.treeListSelectedForImport.TabIndex = 0;
            this.treeListSelectedForImport.CustomNodeCellEditForEditing += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.treeListSelectedForImport_CustomNodeCellEditForEditing);
            this.treeListSelectedForImport.ValidateNode += new DevExpress.XtraTreeList.ValidateNodeEventHandler(this.treeListSelectedForImport_ValidateNode);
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
            this.treeListColumn4.OptionsColumn.ReadOnly = true;
            this.treeListColumn4.Visible = true;
            this.treeListColumn4.VisibleIndex = 1;
            // 
            // wpProcessImport
            // 
            this.wpProcessImport.Controls.Add(this.tableLayoutPanel2);
            this.wpProcessImport.DescriptionText = "";
            this.wpProcessImport.Name = "wpProcessImport";
            this.wpProcessImport.Size = new System.Drawing.Size(834, 413);
            this.wpProcessImport.Text = "Processing Import";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.lblImportHeader, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.memoEditProcessing, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.lblImport1, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.progressBarControl, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.lblImport2, 0, 2);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 5;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(834, 413);
            this.tableLayoutPanel2.TabIndex = 5;
            // 
            // lblImportHeader
            // 
            this.lblImportHeader.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblImportHeader.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblImportHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblImportHeader.Location = new System.Drawing.Point(3, 3);
            this.lblImportHeader.Name = "lblImportHeader";
            this.lblImportHeader.Size = new System.Drawing.Size(828, 19);
            this.lblImportHeader.TabIndex = 0;
            this.lblImportHeader.Text = "labelControl2";
            // 
            // memoEditProcessing
            // 
            this.memoEditProcessing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.memoEditProcessing.Location = new System.Drawing.Point(3, 103);
            this.memoEditProcessing.Name = "memoEditProcessing";
            this.memoEditProcessing.Properties.ReadOnly = true;
            this.memoEditProcessing.Size = new System.Drawing.Size(828, 307);
            this.memoEditProcessing.TabIndex = 4;
            this.memoEditProcessing.UseOptimizedRendering = true;
            // 
            // lblImport1
            // 
            this.lblImport1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblImport1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblImport1.Location = new System.Drawing.Point(3, 28);
            this.lblImport1.Name = "lblImport1";
            this.lblImport1.Size = new System.Drawing.Size(828, 20);
            this.lblImport1.TabIndex = 1;
            this.lblImport1.Text = "labelControl3";
            // 
            // progressBarControl
            // 
            this.progressBarControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBarControl.Location = new System.Drawing.Point(3, 80);
            this.progressBarControl.Name = "progressBarControl";
            this.progressBarControl.Size = new System.Drawing.Size(828, 17);
            this.progressBarControl.TabIndex = 3;
            // 
            // lblImport2
            // 
            this.lblImport2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblImport2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblImport2.Location = new System.Drawing.Point(3, 54);
            this.lblImport2.Name = "lblImport2";
            this.lblImport2.Size = new System.Drawing.Size(828, 20);
            this.lblImport2.TabIndex = 2;
            this.lblImport2.Text = "labelControl4";
            // 
            // wpInvalidEntities
            // 
            this.wpInvalidEntities.Controls.Add(this.gridInvalidEntities);
            this.wpInvalidEntities.DescriptionText = "";
            this.wpInvalidEntities.Name = "wpInvalidEntities";
            this.wpInvalidEntities.Size = new System.Drawing.Size(834, 413);
            this.wpInvalidEntities.Text = "The following entities will not be imported";
            // 
            // gridInvalidEntities
            // 
            this.gridInvalidEntities.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridInvalidEntities.Location = new System.Drawing.Point(0, 0);
            this.gridInvalidEntities.MainView = this.gvInvalidEntities;
            this.gridInvalidEntities.Name = "gridInvalidEntities";
            this.gridInvalidEntities.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoEdit1});
            this.gridInvalidEntities.Size = new System.Drawing.Size(834, 413);
            this.gridInvalidEntities.TabIndex = 0;
            this.gridInvalidEntities.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvInvalidEntities});
            // 
            // gvInvalidEntities
            // 
            this.gvInvalidEntities.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridInvalidEntityType,
            this.gridInvalidDescription,
            this.gridInvalidError});
            this.gvInvalidEntities.GridControl = this.gridInvalidEntities;
            this.gvInvalidEntities.Name = "gvInvalidEntities";
            this.gvInvalidEntities.OptionsSelection.MultiSelect = true;
            this.gvInvalidEntities.OptionsView.EnableAppearanceEvenRow = true;
            this.gvInvalidEntities.OptionsView.RowAutoHeight = true;
            this.gvInvalidEntities.OptionsView.ShowGroupPanel = false;
            // 
            // gridInvalidEntityType
            // 
            this.gridInvalidEntityType.Caption = "Type";
            this.gridInvalidEntityType.FieldName = "EntityType";
            this.gridInvalidEntityType.MaxWidth = 100;
            this.gridInvalidEntityType.Name = "gridInvalidEntityType";
            this.gridInvalidEntityType.OptionsColumn.AllowEdit = false;
            this.gridInvalidEntityType.Visible = true;
            this.gridInvalidEntityType.VisibleIndex = 0;
            this.gridInvalidEntityType.Width = 100;
            // 
            // gridInvalidDescription
            // 
            this.gridInvalidDescription.Caption = "Description";
            this.gridInvalidDescription.FieldName = "Description";
            this.gridInvalidDescription.MaxWidth = 150;
            this.gridInvalidDescription.Name = "gridInvalidDescription";
            this.gridInvalidDescription.OptionsColumn.AllowEdit = false;
            this.gridInvalidDescription.Visible = true;
            this.gridInvalidDescription.VisibleIndex = 1;
            this.gridInvalidDescription.Width = 150;
            // 
            // gridInvalidError
            // 
            this.gridInvalidError.Caption = "Error";
            this.gridInvalidError.ColumnEdit = this.repositoryItemMemoEdit1;
            this.gridInvalidError.FieldName = "Error";
            this.gridInvalidError.Name = "gridInvalidError";
            this.gridInvalidError.OptionsColumn.AllowEdit = false;
            this.gridInvalidError.Visible = true;
            this.gridInvalidError.VisibleIndex = 2;
            this.gridInvalidError.Width = 582;
            // 
            // repositoryItemMemoEdit1
            // 
            this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            // 
            // wpWebTemplates
            // 
            this.wpWebTemplates.Controls.Add(this.tableLayoutPanel3);
            this.wpWebTemplates.DescriptionText = "Please select the PelroTec files to import";
            this.wpWebTemplates.Name = "wpWebTemplates";
            this.wpWebTemplates.Size = new System.Drawing.Size(834, 413);
            this.wpWebTemplates.Text = "Select files to import";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 3;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.labelDescription, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.treeListFiles, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.labelArticle, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.labelDownloadLink, 1, 3);
            this.tableLayoutPanel3.Controls.Add(this.hyperLinkEditDownload, 2, 3);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 4;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.Size = new System.Drawing.Size(834, 413);
            this.tableLayoutPanel3.TabIndex = 58;
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.tableLayoutPanel3.SetColumnSpan(this.labelDescription, 2);
            this.labelDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelDescription.Location = new System.Drawing.Point(11, 348);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(820, 16);
            this.labelDescription.TabIndex = 15;
            // 
            // treeListFiles
            // 
            this.treeListFiles.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn5,
            this.treeListColumn6});
            this.tableLayoutPanel3.SetColumnSpan(this.treeListFiles, 3);
            this.treeListFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeListFiles.Location = new System.Drawing.Point(3, 3);
            this.treeListFiles.Name = "treeListFiles";
            this.treeListFiles.OptionsBehavior.AllowRecursiveNodeChecking = true;
            this.treeListFiles.OptionsView.EnableAppearanceEvenRow = true;
            this.treeListFiles.OptionsView.ShowCheckBoxes = true;
            this.treeListFiles.OptionsView.ShowHorzLines = false;
            this.treeListFiles.OptionsView.ShowVertLines = false;
            this.treeListFiles.Size = new System.Drawing.Size(828, 339);
            this.treeListFiles.TabIndex = 56;
            this.treeListFiles.TreeLineStyle = DevExpress.XtraTreeList.LineStyle.Solid;
            this.treeListFiles.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.treeListFiles_AfterCheckNode);
            this.treeListFiles.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeListFiles_FocusedNodeChanged);
            // 
            // treeListColumn5
            // 
            this.treeListColumn5.Caption = ButtonImport;
            this.treeListColumn5.FieldName = "treeListColumn1";
            this.treeListColumn5.MinWidth = 32;
            this.treeListColumn5.Name = "treeListColumn5";
            this.treeListColumn5.OptionsColumn.AllowEdit = false;
            this.treeListColumn5.OptionsColumn.AllowMove = false;
            this.treeListColumn5.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn5.OptionsColumn.AllowSize = false;
            this.treeListColumn5.OptionsColumn.AllowSort = false;
            this.treeListColumn5.Visible = true;
            this.treeListColumn5.VisibleIndex = 0;
            // 
            // treeListColumn6
            // 
            this.treeListColumn6.Name = "treeListColumn6";
            this.treeListColumn6.OptionsColumn.AllowEdit = false;
            this.treeListColumn6.OptionsColumn.AllowMove = false;
            this.treeListColumn6.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn6.OptionsColumn.AllowSize = false;
            this.treeListColumn6.OptionsColumn.AllowSort = false;
            this.treeListColumn6.Visible = true;
            this.treeListColumn6.VisibleIndex = 1;
            // 
            // labelArticle
            // 
            this.labelArticle.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.tableLayoutPanel3.SetColumnSpan(this.labelArticle, 2);
            this.labelArticle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelArticle.Location = new System.Drawing.Point(11, 370);
            this.labelArticle.Name = "labelArticle";
            this.labelArticle.Size = new System.Drawing.Size(820, 16);
            this.labelArticle.TabIndex = 57;
            // 
            // labelDownloadLink
            // 
            this.labelDownloadLink.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelDownloadLink.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelDownloadLink.Location = new System.Drawing.Point(11, 392);
            this.labelDownloadLink.Name = "labelDownloadLink";
            this.labelDownloadLink.Size = new System.Drawing.Size(72, 18);
            this.labelDownloadLink.TabIndex = 58;
            // 
            // hyperLinkEditDownload
            // 
            this.hyperLinkEditDownload.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hyperLinkEditDownload.Location = new System.Drawing.Point(89, 392);
            this.hyperLinkEditDownload.Name = "hyperLinkEditDownload";
            this.hyperLinkEditDownload.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.hyperLinkEditDownload.Properties.Appearance.Options.UseBackColor = true;
            this.hyperLinkEditDownload.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hyperLinkEditDownload.Properties.ReadOnly = true;
            this.hyperLinkEditDownload.Size = new System.Drawing.Size(742, 18);
            this.hyperLinkEditDownload.TabIndex = 59;
            // 
            // FormImportWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(866, 558);
            this.Controls.Add(this.wizardControl);
            this.HelpContextKey = 100011;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MinimumSize = new System.Drawing.Size(600, 400);
            this.Name = "FormImportWizard";
            this.Text = ButtonImport;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormImportWizard_FormClosing);
            this.Load += new System.EventHandler(this.FormImportWizard_Load);
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).EndInit();
            this.wizardControl.ResumeLayout(false);
            this.wpFileSelection.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditLoadFromWeb.Properties)).EndInit();
            this.completionWizardPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridComplete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvComplete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit2)).EndInit();
            this.wpSelectEntity.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeListImport)).EndInit();
            this.wpDataSourceSetup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridDataSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDataSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonDataSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDsUseDefault.Properties)).EndInit();
            this.wpDestinationSetup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkDestinationUseDefault.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridDestinationTenants)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDestination)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonDestination)).EndInit();
            this.wpImportVerify.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeListSelectedForImport)).EndInit();
            this.wpProcessImport.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEditProcessing.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl.Properties)).EndInit();
            this.wpInvalidEntities.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridInvalidEntities)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvInvalidEntities)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
            this.wpWebTemplates.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeListFiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hyperLinkEditDownload.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
