/*
 * Written for the build: the designer part of the modern map setup screen (FormMapSetup.cs with its
 * pieces ControlEvents, ChecksAndSave, DisplayAndDataSource, DestinationAndTaskMenu and
 * TaskTreeEvents; FormMapSetup.Designer.cs belongs to the classic copy). It builds, in its plainest form,
 * the controls that those files declare and use and wires the handlers they hold: the tool bar,
 * the map id and description, the data source and destination groups with their hosted setup
 * forms, the map lines and key fields, the task tree with its menu, and the options and global
 * variable pages.
 */
namespace lanleRa.PelroTec.UI
{
    partial class FormMapSetup
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.btnSave = new DevExpress.XtraBars.BarButtonItem();
            this.btnClear = new DevExpress.XtraBars.BarButtonItem();
            this.btnDelete = new DevExpress.XtraBars.BarButtonItem();
            this.btnRun = new DevExpress.XtraBars.BarButtonItem();
            this.btnTasks = new DevExpress.XtraBars.BarButtonItem();
            this.btnSchedule = new DevExpress.XtraBars.BarButtonItem();
            this.btnOption = new DevExpress.XtraBars.BarButtonItem();
            this.btnViewLog = new DevExpress.XtraBars.BarButtonItem();
            this.btnDebug = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barSubItemNewTask = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItemCopyFile = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemDeleteFile = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemMoveFile = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemRunFile = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemRunMap = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemRunScript = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemRunSqlCommand = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSendEmail = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSqlValidation = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemEditTask = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemDeleteTask = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemEnable = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemDisable = new DevExpress.XtraBars.BarButtonItem();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.label1 = new lanleRa.PelroTec.Common.ScLabel();
            this.txtMapID = new DevExpress.XtraEditors.ButtonEdit();
            this.label2 = new lanleRa.PelroTec.Common.ScLabel();
            this.txtMapDescription = new DevExpress.XtraEditors.TextEdit();
            this.btnNote = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabSourceDestination = new DevExpress.XtraTab.XtraTabPage();
            this.navBarControl1 = new DevExpress.XtraNavBar.NavBarControl();
            this.nbgDataSource = new DevExpress.XtraNavBar.NavBarGroup();
            this.nbgDestination = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroupControlContainer1 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.lblDatasourceType = new lanleRa.PelroTec.Common.ScLabel();
            this.cmbDataSourceType = new DevExpress.XtraEditors.LookUpEdit();
            this.scLabel2 = new lanleRa.PelroTec.Common.ScLabel();
            this.cmbDataSource = new DevExpress.XtraEditors.LookUpEdit();
            this.btnMaintenance = new DevExpress.XtraEditors.DropDownButton();
            this.grpDataSourceForm = new DevExpress.XtraEditors.GroupControl();
            this.pnlDataSource = new DevExpress.XtraEditors.PanelControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnModify = new DevExpress.XtraEditors.SimpleButton();
            this.btnPreview = new DevExpress.XtraEditors.SimpleButton();
            this.btnValidate = new DevExpress.XtraEditors.SimpleButton();
            this.navBarGroupControlContainer2 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.grpDestinationForm = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.scLabel3 = new lanleRa.PelroTec.Common.ScLabel();
            this.cmbDestination = new DevExpress.XtraEditors.LookUpEdit();
            this.btnTenants = new DevExpress.XtraEditors.SimpleButton();
            this.pnlDestination = new DevExpress.XtraEditors.PanelControl();
            this.grpMappings = new DevExpress.XtraEditors.GroupControl();
            this.linkLabelAvailable = new System.Windows.Forms.LinkLabel();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.mapLineBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dgvNodes = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnTop = new DevExpress.XtraEditors.SimpleButton();
            this.btnUp = new DevExpress.XtraEditors.SimpleButton();
            this.btnDown = new DevExpress.XtraEditors.SimpleButton();
            this.btnBottom = new DevExpress.XtraEditors.SimpleButton();
            this.btnMapNode = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteMapping = new DevExpress.XtraEditors.SimpleButton();
            this.ScLabel1 = new lanleRa.PelroTec.Common.ScLabel();
            this.listBoxKeys = new DevExpress.XtraEditors.ListBoxControl();
            this.btnAddKeyField = new DevExpress.XtraEditors.SimpleButton();
            this.btnClearKeyField = new DevExpress.XtraEditors.SimpleButton();
            this.txtKeyTemp = new DevExpress.XtraEditors.TextEdit();
            this.tabTasks = new DevExpress.XtraTab.XtraTabPage();
            this.TreeListTasks = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tabTasksOld = new DevExpress.XtraTab.XtraTabPage();
            this.gridTasks = new DevExpress.XtraGrid.GridControl();
            this.dgvTasks = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabOptions = new DevExpress.XtraTab.XtraTabPage();
            this.pnlOptions = new DevExpress.XtraEditors.PanelControl();
            this.tabGlobalVariables = new DevExpress.XtraTab.XtraTabPage();
            this.panelGlobalVariables = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnSave,
            this.btnClear,
            this.btnDelete,
            this.btnRun,
            this.btnTasks,
            this.btnSchedule,
            this.btnOption,
            this.btnViewLog,
            this.btnDebug,
            this.barButtonItem1,
            this.barButtonItem2,
            this.barSubItemNewTask,
            this.barButtonItemCopyFile,
            this.barButtonItemDeleteFile,
            this.barButtonItemMoveFile,
            this.barButtonItemRunFile,
            this.barButtonItemRunMap,
            this.barButtonItemRunScript,
            this.barButtonItemRunSqlCommand,
            this.barButtonItemSendEmail,
            this.barButtonItemSqlValidation,
            this.barButtonItemEditTask,
            this.barButtonItemDeleteTask,
            this.barButtonItemEnable,
            this.barButtonItemDisable});
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSave),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnClear, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDelete, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnRun, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnTasks, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSchedule, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnOption, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnViewLog, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDebug, true)});
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Tools";
            // 
            // btnSave
            // 
            this.btnSave.Caption = "Save";
            this.btnSave.Name = "btnSave";
            this.btnSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSave_ItemClick);
            // 
            // btnClear
            // 
            this.btnClear.Caption = "Clear";
            this.btnClear.Name = "btnClear";
            this.btnClear.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnClear_ItemClick);
            // 
            // btnDelete
            // 
            this.btnDelete.Caption = "Delete";
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDelete_ItemClick);
            // 
            // btnRun
            // 
            this.btnRun.Caption = "Run";
            this.btnRun.Name = "btnRun";
            this.btnRun.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRun_ItemClick);
            // 
            // btnTasks
            // 
            this.btnTasks.Caption = "Tasks";
            this.btnTasks.Name = "btnTasks";
            this.btnTasks.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnTasks_ItemClick);
            // 
            // btnSchedule
            // 
            this.btnSchedule.Caption = "Schedule";
            this.btnSchedule.Name = "btnSchedule";
            this.btnSchedule.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSchedule_ItemClick);
            // 
            // btnOption
            // 
            this.btnOption.Caption = "Options";
            this.btnOption.Name = "btnOption";
            this.btnOption.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnOption_ItemClick);
            // 
            // btnViewLog
            // 
            this.btnViewLog.Caption = "View Log";
            this.btnViewLog.Name = "btnViewLog";
            this.btnViewLog.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnViewLog_ItemClick);
            // 
            // btnDebug
            // 
            this.btnDebug.Caption = "Debug Log";
            this.btnDebug.Name = "btnDebug";
            this.btnDebug.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDebug_ItemClick);
            // 
            // barDockControlTop .. barDockControlRight
            // 
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "Maintenance Settings";
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "Change Records";
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
            // 
            // popupMenu
            // 
            this.popupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemNewTask),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemEditTask),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDeleteTask),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemEnable, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDisable)});
            this.popupMenu.Manager = this.barManager1;
            this.popupMenu.Name = "popupMenu";
            this.popupMenu.BeforePopup += new System.ComponentModel.CancelEventHandler(this.popupMenu_BeforePopup);
            // 
            // barSubItemNewTask
            // 
            this.barSubItemNewTask.Caption = "New Task";
            this.barSubItemNewTask.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemCopyFile),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDeleteFile),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemMoveFile),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemRunFile),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemRunMap),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemRunScript),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemRunSqlCommand),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemSendEmail),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemSqlValidation)});
            this.barSubItemNewTask.Name = "barSubItemNewTask";
            // 
            // new task items, edit, delete, enable and disable
            // 
            this.barButtonItemCopyFile.Caption = "Copy File";
            this.barButtonItemCopyFile.Name = "barButtonItemCopyFile";
            this.barButtonItemCopyFile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemCopyFile_ItemClick);
            this.barButtonItemDeleteFile.Caption = "Delete File";
            this.barButtonItemDeleteFile.Name = "barButtonItemDeleteFile";
            this.barButtonItemDeleteFile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDeleteFile_ItemClick);
            this.barButtonItemMoveFile.Caption = "Move File";
            this.barButtonItemMoveFile.Name = "barButtonItemMoveFile";
            this.barButtonItemMoveFile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemMoveFile_ItemClick);
            this.barButtonItemRunFile.Caption = "Run File";
            this.barButtonItemRunFile.Name = "barButtonItemRunFile";
            this.barButtonItemRunFile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemRunFile_ItemClick);
            this.barButtonItemRunMap.Caption = "Run Map";
            this.barButtonItemRunMap.Name = "barButtonItemRunMap";
            this.barButtonItemRunMap.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemRunMap_ItemClick);
            this.barButtonItemRunScript.Caption = "Run Script";
            this.barButtonItemRunScript.Name = "barButtonItemRunScript";
            this.barButtonItemRunScript.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemRunScript_ItemClick);
            this.barButtonItemRunSqlCommand.Caption = "Sql Command";
            this.barButtonItemRunSqlCommand.Name = "barButtonItemRunSqlCommand";
            this.barButtonItemRunSqlCommand.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemRunSqlCommand_ItemClick);
            this.barButtonItemSendEmail.Caption = "Send Email";
            this.barButtonItemSendEmail.Name = "barButtonItemSendEmail";
            this.barButtonItemSendEmail.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemSendEmail_ItemClick);
            this.barButtonItemSqlValidation.Caption = "Sql Validation";
            this.barButtonItemSqlValidation.Name = "barButtonItemSqlValidation";
            this.barButtonItemSqlValidation.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemSqlValidation_ItemClick);
            this.barButtonItemEditTask.Caption = "Edit Task";
            this.barButtonItemEditTask.Name = "barButtonItemEditTask";
            this.barButtonItemEditTask.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemEditTask_ItemClick);
            this.barButtonItemDeleteTask.Caption = "Delete Task";
            this.barButtonItemDeleteTask.Name = "barButtonItemDeleteTask";
            this.barButtonItemDeleteTask.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDeleteTask_ItemClick);
            this.barButtonItemEnable.Caption = "Enable";
            this.barButtonItemEnable.Name = "barButtonItemEnable";
            this.barButtonItemEnable.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemEnable_ItemClick);
            this.barButtonItemDisable.Caption = "Disable";
            this.barButtonItemDisable.Name = "barButtonItemDisable";
            this.barButtonItemDisable.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemDisable_ItemClick);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.label1);
            this.groupControl1.Controls.Add(this.txtMapID);
            this.groupControl1.Controls.Add(this.label2);
            this.groupControl1.Controls.Add(this.txtMapDescription);
            this.groupControl1.Controls.Add(this.btnNote);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(820, 80);
            this.groupControl1.Text = "Map";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(10, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(110, 20);
            this.label1.Text = "Map ID";
            // 
            // txtMapID
            // 
            this.txtMapID.Location = new System.Drawing.Point(130, 22);
            this.txtMapID.Name = "txtMapID";
            this.txtMapID.Properties.MaxLength = 15;
            this.txtMapID.Size = new System.Drawing.Size(200, 20);
            this.txtMapID.TabIndex = 0;
            this.txtMapID.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtMapID_ButtonClick);
            this.txtMapID.TextChanged += new System.EventHandler(this.txtMapID_TextChanged);
            this.txtMapID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMapID_KeyPress);
            this.txtMapID.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtMapID_KeyUp);
            this.txtMapID.Leave += new System.EventHandler(this.txtMapID_Leave);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(10, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(110, 20);
            this.label2.Text = "Map Description";
            // 
            // txtMapDescription
            // 
            this.txtMapDescription.Location = new System.Drawing.Point(130, 48);
            this.txtMapDescription.Name = "txtMapDescription";
            this.txtMapDescription.Size = new System.Drawing.Size(450, 20);
            this.txtMapDescription.TabIndex = 1;
            this.txtMapDescription.TextChanged += new System.EventHandler(this.txtMapDescription_TextChanged);
            // 
            // btnNote
            // 
            this.btnNote.Location = new System.Drawing.Point(340, 21);
            this.btnNote.Name = "btnNote";
            this.btnNote.Size = new System.Drawing.Size(75, 23);
            this.btnNote.Text = "Notes";
            this.btnNote.Click += new System.EventHandler(this.btnNote_Click);
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabSourceDestination,
            this.tabTasks,
            this.tabTasksOld,
            this.tabOptions,
            this.tabGlobalVariables});
            this.xtraTabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControl1_SelectedPageChanged);
            // 
            // tabSourceDestination
            // 
            this.tabSourceDestination.Controls.Add(this.navBarControl1);
            this.tabSourceDestination.Name = "tabSourceDestination";
            this.tabSourceDestination.Text = "Source and Destination";
            // 
            // navBarControl1
            // 
            this.navBarControl1.Controls.Add(this.navBarGroupControlContainer1);
            this.navBarControl1.Controls.Add(this.navBarGroupControlContainer2);
            this.navBarControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navBarControl1.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.nbgDataSource,
            this.nbgDestination});
            this.navBarControl1.Name = "navBarControl1";
            this.navBarControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.navBarControl1_MouseDown);
            // 
            // nbgDataSource
            // 
            this.nbgDataSource.Caption = "Data Source";
            this.nbgDataSource.ControlContainer = this.navBarGroupControlContainer1;
            this.nbgDataSource.Expanded = true;
            this.nbgDataSource.Name = "nbgDataSource";
            this.nbgDataSource.CalcGroupClientHeight += new DevExpress.XtraNavBar.NavBarCalcGroupClientHeightEventHandler(this.nbgDataSource_CalcGroupClientHeight);
            // 
            // nbgDestination
            // 
            this.nbgDestination.Caption = "Destination";
            this.nbgDestination.ControlContainer = this.navBarGroupControlContainer2;
            this.nbgDestination.Name = "nbgDestination";
            this.nbgDestination.CalcGroupClientHeight += new DevExpress.XtraNavBar.NavBarCalcGroupClientHeightEventHandler(this.nbgDestination_CalcGroupClientHeight);
            // 
            // navBarGroupControlContainer1
            // 
            this.navBarGroupControlContainer1.Controls.Add(this.grpDataSourceForm);
            this.navBarGroupControlContainer1.Controls.Add(this.groupControl2);
            this.navBarGroupControlContainer1.Name = "navBarGroupControlContainer1";
            this.navBarGroupControlContainer1.Size = new System.Drawing.Size(800, 204);
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.lblDatasourceType);
            this.groupControl2.Controls.Add(this.cmbDataSourceType);
            this.groupControl2.Controls.Add(this.scLabel2);
            this.groupControl2.Controls.Add(this.cmbDataSource);
            this.groupControl2.Controls.Add(this.btnMaintenance);
            this.groupControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(800, 90);
            this.groupControl2.Text = "Source";
            // 
            // lblDatasourceType
            // 
            this.lblDatasourceType.Location = new System.Drawing.Point(10, 26);
            this.lblDatasourceType.Name = "lblDatasourceType";
            this.lblDatasourceType.Size = new System.Drawing.Size(110, 20);
            this.lblDatasourceType.Text = "Data Source Type";
            // 
            // cmbDataSourceType
            // 
            this.cmbDataSourceType.Location = new System.Drawing.Point(130, 24);
            this.cmbDataSourceType.Name = "cmbDataSourceType";
            this.cmbDataSourceType.Size = new System.Drawing.Size(250, 20);
            this.cmbDataSourceType.EditValueChanged += new System.EventHandler(this.cmbDataSourceType_EditValueChanged);
            // 
            // scLabel2
            // 
            this.scLabel2.Location = new System.Drawing.Point(10, 56);
            this.scLabel2.Name = "scLabel2";
            this.scLabel2.Size = new System.Drawing.Size(110, 20);
            this.scLabel2.Text = "Data Source";
            // 
            // cmbDataSource
            // 
            this.cmbDataSource.Location = new System.Drawing.Point(130, 54);
            this.cmbDataSource.Name = "cmbDataSource";
            this.cmbDataSource.Size = new System.Drawing.Size(250, 20);
            this.cmbDataSource.EditValueChanged += new System.EventHandler(this.cmbDataSource_EditValueChanged);
            // 
            // btnMaintenance
            // 
            this.btnMaintenance.DropDownControl = this.popupMenu1;
            this.btnMaintenance.Location = new System.Drawing.Point(390, 52);
            this.btnMaintenance.Name = "btnMaintenance";
            this.btnMaintenance.Size = new System.Drawing.Size(110, 23);
            this.btnMaintenance.Text = "Maintenance";
            this.btnMaintenance.Visible = false;
            // 
            // grpDataSourceForm
            // 
            this.grpDataSourceForm.Controls.Add(this.pnlDataSource);
            this.grpDataSourceForm.Controls.Add(this.tableLayoutPanel1);
            this.grpDataSourceForm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpDataSourceForm.Name = "grpDataSourceForm";
            this.grpDataSourceForm.Text = "Data Source Settings";
            // 
            // pnlDataSource
            // 
            this.pnlDataSource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDataSource.Name = "pnlDataSource";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.Controls.Add(this.btnModify, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnPreview, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnValidate, 2, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.Size = new System.Drawing.Size(800, 30);
            // 
            // btnModify
            // 
            this.btnModify.Name = "btnModify";
            this.btnModify.Size = new System.Drawing.Size(110, 23);
            this.btnModify.Text = "Query Builder";
            this.btnModify.Visible = false;
            this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(110, 23);
            this.btnPreview.Text = "Preview";
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // btnValidate
            // 
            this.btnValidate.Name = "btnValidate";
            this.btnValidate.Size = new System.Drawing.Size(110, 23);
            this.btnValidate.Text = "Validate";
            this.btnValidate.Click += new System.EventHandler(this.btnValidate_Click);
            // 
            // navBarGroupControlContainer2
            // 
            this.navBarGroupControlContainer2.Controls.Add(this.grpMappings);
            this.navBarGroupControlContainer2.Controls.Add(this.grpDestinationForm);
            this.navBarGroupControlContainer2.Name = "navBarGroupControlContainer2";
            this.navBarGroupControlContainer2.Size = new System.Drawing.Size(800, 466);
            // 
            // grpDestinationForm
            // 
            this.grpDestinationForm.Controls.Add(this.pnlDestination);
            this.grpDestinationForm.Controls.Add(this.tableLayoutPanel2);
            this.grpDestinationForm.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpDestinationForm.Name = "grpDestinationForm";
            this.grpDestinationForm.Size = new System.Drawing.Size(800, 105);
            this.grpDestinationForm.Text = "Destination Settings";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.Controls.Add(this.scLabel3, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.cmbDestination, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnTenants, 2, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.Size = new System.Drawing.Size(800, 30);
            // 
            // scLabel3
            // 
            this.scLabel3.Name = "scLabel3";
            this.scLabel3.Size = new System.Drawing.Size(110, 20);
            this.scLabel3.Text = "Destination";
            // 
            // cmbDestination
            // 
            this.cmbDestination.Name = "cmbDestination";
            this.cmbDestination.Size = new System.Drawing.Size(250, 20);
            this.cmbDestination.EditValueChanged += new System.EventHandler(this.cmbDestination_EditValueChanged);
            // 
            // btnTenants
            // 
            this.btnTenants.Name = "btnTenants";
            this.btnTenants.Size = new System.Drawing.Size(110, 23);
            this.btnTenants.Text = "Tenants";
            this.btnTenants.Click += new System.EventHandler(this.btnTenants_Click);
            // 
            // pnlDestination
            // 
            this.pnlDestination.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDestination.Name = "pnlDestination";
            // 
            // grpMappings
            // 
            this.grpMappings.Controls.Add(this.linkLabelAvailable);
            this.grpMappings.Controls.Add(this.gridControl);
            this.grpMappings.Controls.Add(this.btnTop);
            this.grpMappings.Controls.Add(this.btnUp);
            this.grpMappings.Controls.Add(this.btnDown);
            this.grpMappings.Controls.Add(this.btnBottom);
            this.grpMappings.Controls.Add(this.btnMapNode);
            this.grpMappings.Controls.Add(this.btnDeleteMapping);
            this.grpMappings.Controls.Add(this.ScLabel1);
            this.grpMappings.Controls.Add(this.listBoxKeys);
            this.grpMappings.Controls.Add(this.btnAddKeyField);
            this.grpMappings.Controls.Add(this.btnClearKeyField);
            this.grpMappings.Controls.Add(this.txtKeyTemp);
            this.grpMappings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpMappings.Name = "grpMappings";
            this.grpMappings.Text = "Mappings";
            // 
            // linkLabelAvailable
            // 
            this.linkLabelAvailable.Location = new System.Drawing.Point(8, 22);
            this.linkLabelAvailable.Name = "linkLabelAvailable";
            this.linkLabelAvailable.Size = new System.Drawing.Size(400, 18);
            this.linkLabelAvailable.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAvailable_LinkClicked);
            // 
            // gridControl
            // 
            this.gridControl.DataSource = this.mapLineBindingSource;
            this.gridControl.Location = new System.Drawing.Point(8, 42);
            this.gridControl.MainView = this.dgvNodes;
            this.gridControl.Name = "gridControl";
            this.gridControl.Size = new System.Drawing.Size(500, 270);
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.dgvNodes});
            // 
            // dgvNodes
            // 
            this.dgvNodes.GridControl = this.gridControl;
            this.dgvNodes.Name = "dgvNodes";
            this.dgvNodes.OptionsView.ShowGroupPanel = false;
            this.dgvNodes.DoubleClick += new System.EventHandler(this.dgvNodes_DoubleClick);
            // 
            // btnTop, btnUp, btnDown, btnBottom
            // 
            this.btnTop.Location = new System.Drawing.Point(514, 42);
            this.btnTop.Name = "btnTop";
            this.btnTop.Size = new System.Drawing.Size(60, 23);
            this.btnTop.Text = "Top";
            this.btnTop.Click += new System.EventHandler(this.btnTop_Click);
            this.btnUp.Location = new System.Drawing.Point(514, 70);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(60, 23);
            this.btnUp.Text = "Up";
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            this.btnDown.Location = new System.Drawing.Point(514, 98);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(60, 23);
            this.btnDown.Text = "Down";
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            this.btnBottom.Location = new System.Drawing.Point(514, 126);
            this.btnBottom.Name = "btnBottom";
            this.btnBottom.Size = new System.Drawing.Size(60, 23);
            this.btnBottom.Text = "Bottom";
            this.btnBottom.Click += new System.EventHandler(this.btnBottom_Click);
            // 
            // btnMapNode
            // 
            this.btnMapNode.Location = new System.Drawing.Point(8, 318);
            this.btnMapNode.Name = "btnMapNode";
            this.btnMapNode.Size = new System.Drawing.Size(110, 23);
            this.btnMapNode.Text = "Map Line";
            this.btnMapNode.Click += new System.EventHandler(this.btnMapNode_Click);
            // 
            // btnDeleteMapping
            // 
            this.btnDeleteMapping.Location = new System.Drawing.Point(124, 318);
            this.btnDeleteMapping.Name = "btnDeleteMapping";
            this.btnDeleteMapping.Size = new System.Drawing.Size(110, 23);
            this.btnDeleteMapping.Text = "Delete Mapping";
            this.btnDeleteMapping.Click += new System.EventHandler(this.btnDeleteMapping_Click);
            // 
            // ScLabel1
            // 
            this.ScLabel1.Location = new System.Drawing.Point(584, 22);
            this.ScLabel1.Name = "ScLabel1";
            this.ScLabel1.Size = new System.Drawing.Size(150, 18);
            this.ScLabel1.Text = "Key Fields";
            // 
            // listBoxKeys
            // 
            this.listBoxKeys.Location = new System.Drawing.Point(584, 42);
            this.listBoxKeys.Name = "listBoxKeys";
            this.listBoxKeys.Size = new System.Drawing.Size(180, 240);
            this.listBoxKeys.SelectedIndexChanged += new System.EventHandler(this.listBoxKeys_SelectedIndexChanged);
            // 
            // btnAddKeyField
            // 
            this.btnAddKeyField.Location = new System.Drawing.Point(584, 288);
            this.btnAddKeyField.Name = "btnAddKeyField";
            this.btnAddKeyField.Size = new System.Drawing.Size(85, 23);
            this.btnAddKeyField.Text = "Add Key";
            this.btnAddKeyField.Click += new System.EventHandler(this.btnAddKeyField_Click);
            // 
            // btnClearKeyField
            // 
            this.btnClearKeyField.Location = new System.Drawing.Point(679, 288);
            this.btnClearKeyField.Name = "btnClearKeyField";
            this.btnClearKeyField.Size = new System.Drawing.Size(85, 23);
            this.btnClearKeyField.Text = "Remove Key";
            this.btnClearKeyField.Click += new System.EventHandler(this.btnClearKeyField_Click);
            // 
            // txtKeyTemp
            // 
            this.txtKeyTemp.Name = "txtKeyTemp";
            this.txtKeyTemp.Visible = false;
            this.txtKeyTemp.TextChanged += new System.EventHandler(this.txtKeyTemp_TextChanged);
            // 
            // tabTasks
            // 
            this.tabTasks.Controls.Add(this.TreeListTasks);
            this.tabTasks.Name = "tabTasks";
            this.tabTasks.Text = "Tasks";
            // 
            // TreeListTasks
            // 
            this.TreeListTasks.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1});
            this.TreeListTasks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TreeListTasks.Name = "TreeListTasks";
            this.TreeListTasks.OptionsBehavior.DragNodes = true;
            this.TreeListTasks.AfterDragNode += new DevExpress.XtraTreeList.AfterDragNodeEventHandler(this.TreeListTasks_AfterDragNode);
            this.TreeListTasks.BeforeDragNode += new DevExpress.XtraTreeList.BeforeDragNodeEventHandler(this.TreeListTasks_BeforeDragNode);
            this.TreeListTasks.CalcNodeDragImageIndex += new DevExpress.XtraTreeList.CalcNodeDragImageIndexEventHandler(this.TreeListTasks_CalcNodeDragImageIndex);
            this.TreeListTasks.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.TreeListTasks_CustomDrawNodeCell);
            this.TreeListTasks.DragDrop += new System.Windows.Forms.DragEventHandler(this.TreeListTasks_DragDrop);
            this.TreeListTasks.DragOver += new System.Windows.Forms.DragEventHandler(this.TreeListTasks_DragOver);
            this.TreeListTasks.MouseClick += new System.Windows.Forms.MouseEventHandler(this.TreeListTasks_MouseClick);
            this.TreeListTasks.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.TreeListTasks_MouseDoubleClick);
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Caption = "Task";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            // 
            // tabTasksOld
            // 
            this.tabTasksOld.Controls.Add(this.gridTasks);
            this.tabTasksOld.Name = "tabTasksOld";
            this.tabTasksOld.PageVisible = false;
            this.tabTasksOld.Text = "Tasks";
            // 
            // gridTasks
            // 
            this.gridTasks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridTasks.MainView = this.dgvTasks;
            this.gridTasks.Name = "gridTasks";
            this.gridTasks.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.dgvTasks});
            // 
            // dgvTasks
            // 
            this.dgvTasks.GridControl = this.gridTasks;
            this.dgvTasks.Name = "dgvTasks";
            this.dgvTasks.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.dgvTasks_CustomRowCellEdit);
            this.dgvTasks.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvTasks_MouseDown);
            // 
            // tabOptions
            // 
            this.tabOptions.Controls.Add(this.pnlOptions);
            this.tabOptions.Name = "tabOptions";
            this.tabOptions.Text = "Options";
            // 
            // pnlOptions
            // 
            this.pnlOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOptions.Name = "pnlOptions";
            // 
            // tabGlobalVariables
            // 
            this.tabGlobalVariables.Controls.Add(this.panelGlobalVariables);
            this.tabGlobalVariables.Name = "tabGlobalVariables";
            this.tabGlobalVariables.Text = "Global Variables";
            // 
            // panelGlobalVariables
            // 
            this.panelGlobalVariables.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGlobalVariables.Name = "panelGlobalVariables";
            // 
            // FormMapSetup
            // 
            this.ClientSize = new System.Drawing.Size(820, 720);
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FormMapSetup";
            this.Text = "Map Setup";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMapSetup_FormClosing);
            this.Load += new System.EventHandler(this.FormMapSetup_Load);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
