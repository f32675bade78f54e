namespace lanleRa.PelroTec.UI
{
    public partial class FormRequestLog
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem btnOK;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem btnQuery;
        private DevExpress.XtraBars.BarButtonItem btnDelete;
        public DevExpress.XtraEditors.GroupControl ctrlProcessing;
        public DevExpress.XtraEditors.MarqueeProgressBarControl marqueeProgressBarControl1;
        private DevExpress.XtraBars.BarButtonItem btnRunRequest;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.CheckEdit checkEditShowAll;
        public DevExpress.XtraGrid.GridControl gridControl1;
        public DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        public DevExpress.XtraEditors.DateEdit dateFrom;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        public DevExpress.XtraEditors.DateEdit dateTo;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        public DevExpress.XtraEditors.CheckEdit chkSuccess;
        public DevExpress.XtraEditors.CheckEdit chkFail;
        private DevExpress.XtraEditors.ButtonEdit buttonEditMapId;
        private DevExpress.XtraEditors.ButtonEdit buttonEditRequests;
        private DevExpress.XtraEditors.ButtonEdit buttonEditUser;
        private DevExpress.Utils.ToolTipController toolTipController;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRequestLog));
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.btnOK = new DevExpress.XtraBars.BarButtonItem();
            this.btnQuery = new DevExpress.XtraBars.BarButtonItem();
            this.btnRunRequest = new DevExpress.XtraBars.BarButtonItem();
            this.btnDelete = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.ctrlProcessing = new DevExpress.XtraEditors.GroupControl();
            this.marqueeProgressBarControl1 = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.buttonEditUser = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.buttonEditMapId = new DevExpress.XtraEditors.ButtonEdit();
            this.dateTo = new DevExpress.XtraEditors.DateEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.dateFrom = new DevExpress.XtraEditors.DateEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.checkEditShowAll = new DevExpress.XtraEditors.CheckEdit();
            this.chkFail = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.chkSuccess = new DevExpress.XtraEditors.CheckEdit();
            this.buttonEditRequests = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlProcessing)).BeginInit();
            this.ctrlProcessing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl1.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditUser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditMapId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateFrom.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowAll.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSuccess.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditRequests.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Images = this.imageCollection1;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnOK,
            this.btnQuery,
            this.btnDelete,
            this.btnRunRequest});
            this.barManager1.MaxItemId = 6;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnOK),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnQuery, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnRunRequest, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDelete, true)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Tools";
            // 
            // btnOK
            // 
            this.btnOK.Caption = "OK";
            this.btnOK.Id = 0;
            this.btnOK.ImageIndex = 0;
            this.btnOK.Name = "btnOK";
            this.btnOK.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.btnOK.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnOK_ItemClick);
            // 
            // btnQuery
            // 
            this.btnQuery.Caption = "Refresh";
            this.btnQuery.Id = 3;
            this.btnQuery.ImageIndex = 3;
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.btnQuery.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnQuery_ItemClick);
            // 
            // btnRunRequest
            // 
            this.btnRunRequest.Caption = "Re-Run Selected";
            this.btnRunRequest.Id = 5;
            this.btnRunRequest.ImageIndex = 5;
            this.btnRunRequest.Name = "btnRunRequest";
            this.btnRunRequest.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.btnRunRequest.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRunRequest_ItemClick);
            // 
            // btnDelete
            // 
            this.btnDelete.Caption = "Delete Selected";
            this.btnDelete.Id = 4;
            this.btnDelete.ImageIndex = 4;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.btnDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDelete_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(884, 31);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 562);
            this.barDockControlBottom.Size = new System.Drawing.Size(884, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 31);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 531);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(884, 31);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 531);
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "16_succeeded.png");
            this.imageCollection1.Images.SetKeyName(1, "clear1.gif");
            this.imageCollection1.Images.SetKeyName(2, "SecurityLockCheck16.png");
            this.imageCollection1.Images.SetKeyName(3, "Toolbar_Refresh.gif");
            this.imageCollection1.Images.SetKeyName(4, "16_l_remove.gif");
            this.imageCollection1.Images.SetKeyName(5, "system_run.png");
            // 
            // ctrlProcessing
            // 
            this.ctrlProcessing.AppearanceCaption.Options.UseTextOptions = true;
            this.ctrlProcessing.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ctrlProcessing.Controls.Add(this.marqueeProgressBarControl1);
            this.ctrlProcessing.Location = new System.Drawing.Point(265, 191);
            this.ctrlProcessing.Name = "ctrlProcessing";
            this.ctrlProcessing.Size = new System.Drawing.Size(324, 79);
            this.ctrlProcessing.TabIndex = 6;
            this.ctrlProcessing.Text = "Loading Logs";
            this.ctrlProcessing.Visible = false;
            // 
            // marqueeProgressBarControl1
            // 
            this.marqueeProgressBarControl1.EditValue = 0;
            this.marqueeProgressBarControl1.Location = new System.Drawing.Point(27, 38);
            this.marqueeProgressBarControl1.MenuManager = this.barManager1;
            this.marqueeProgressBarControl1.Name = "marqueeProgressBarControl1";
            this.marqueeProgressBarControl1.Size = new System.Drawing.Size(270, 18);
            this.marqueeProgressBarControl1.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 9;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.gridControl1, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelControl7, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.buttonEditUser, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelControl6, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.buttonEditMapId, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.dateTo, 6, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelControl3, 5, 1);
            this.tableLayoutPanel1.Controls.Add(this.dateFrom, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelControl2, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelControl1, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.checkEditShowAll, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.chkFail, 6, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelControl4, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.chkSuccess, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonEditRequests, 4, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelControl5, 2, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 31);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(884, 531);
            this.tableLayoutPanel1.TabIndex = 18;
            // 
            // gridControl1
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.gridControl1, 9);
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(3, 81);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(878, 447);
            this.gridControl1.TabIndex = 11;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.ShowFooter = true;
            this.gridView1.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.gridView1_RowClick);
            this.gridView1.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.gridView1_CustomDrawRowIndicator);
            this.gridView1.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gridView1_PopupMenuShowing);
            this.gridView1.LostFocus += new System.EventHandler(this.gridView1_LostFocus);
            // 
            // labelControl7
            // 
            this.labelControl7.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl7.Location = new System.Drawing.Point(3, 29);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(92, 20);
            this.labelControl7.TabIndex = 12;
            this.labelControl7.Text = "Map Id";
            // 
            // buttonEditUser
            // 
            this.buttonEditUser.Location = new System.Drawing.Point(101, 55);
            this.buttonEditUser.MenuManager = this.barManager1;
            this.buttonEditUser.Name = "buttonEditUser";
            this.buttonEditUser.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditUser.Size = new System.Drawing.Size(259, 20);
            this.buttonEditUser.TabIndex = 21;
            this.buttonEditUser.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditUser_ButtonClick);
            this.buttonEditUser.EditValueChanged += new System.EventHandler(this.buttonEditUser_EditValueChanged);
            // 
            // labelControl6
            // 
            this.labelControl6.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl6.Location = new System.Drawing.Point(3, 55);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(92, 20);
            this.labelControl6.TabIndex = 10;
            this.labelControl6.Text = "User";
            // 
            // buttonEditMapId
            // 
            this.buttonEditMapId.Location = new System.Drawing.Point(101, 29);
            this.buttonEditMapId.MenuManager = this.barManager1;
            this.buttonEditMapId.Name = "buttonEditMapId";
            this.buttonEditMapId.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditMapId.Size = new System.Drawing.Size(259, 20);
            this.buttonEditMapId.TabIndex = 19;
            this.buttonEditMapId.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditMapId_ButtonClick);
            this.buttonEditMapId.EditValueChanged += new System.EventHandler(this.buttonEditMapId_EditValueChanged);
            // 
            // dateTo
            // 
            this.dateTo.EditValue = null;
            this.dateTo.Enabled = false;
            this.dateTo.Location = new System.Drawing.Point(709, 29);
            this.dateTo.MenuManager = this.barManager1;
            this.dateTo.Name = "dateTo";
            this.dateTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateTo.Size = new System.Drawing.Size(126, 20);
            this.dateTo.TabIndex = 1;
            this.dateTo.EditValueChanged += new System.EventHandler(this.dateTo_EditValueChanged);
            // 
            // labelControl3
            // 
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl3.Location = new System.Drawing.Point(648, 29);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(55, 20);
            this.labelControl3.TabIndex = 4;
            this.labelControl3.Text = "To";
            // 
            // dateFrom
            // 
            this.dateFrom.EditValue = null;
            this.dateFrom.Location = new System.Drawing.Point(516, 29);
            this.dateFrom.MenuManager = this.barManager1;
            this.dateFrom.Name = "dateFrom";
            this.dateFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateFrom.Size = new System.Drawing.Size(126, 20);
            this.dateFrom.TabIndex = 0;
            this.dateFrom.EditValueChanged += new System.EventHandler(this.dateFrom_EditValueChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl2.Location = new System.Drawing.Point(464, 29);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(46, 20);
            this.labelControl2.TabIndex = 3;
            this.labelControl2.Text = "From";
            // 
            // labelControl1
            // 
            this.labelControl1.AllowHtmlTextInToolTip = DevExpress.Utils.DefaultBoolean.True;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl1.Location = new System.Drawing.Point(366, 29);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(92, 20);
            this.labelControl1.TabIndex = 18;
            this.labelControl1.Text = "Log Date";
            // 
            // checkEditShowAll
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.checkEditShowAll, 2);
            this.checkEditShowAll.Location = new System.Drawing.Point(3, 3);
            this.checkEditShowAll.MenuManager = this.barManager1;
            this.checkEditShowAll.Name = "checkEditShowAll";
            this.checkEditShowAll.Properties.Caption = "Show All";
            this.checkEditShowAll.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.checkEditShowAll.Size = new System.Drawing.Size(114, 19);
            this.checkEditShowAll.TabIndex = 17;
            this.checkEditShowAll.CheckedChanged += new System.EventHandler(this.checkEditShowAll_CheckedChanged);
            // 
            // chkFail
            // 
            this.chkFail.EditValue = true;
            this.chkFail.Location = new System.Drawing.Point(709, 3);
            this.chkFail.MenuManager = this.barManager1;
            this.chkFail.Name = "chkFail";
            this.chkFail.Properties.Caption = "Failed";
            this.chkFail.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.chkFail.Size = new System.Drawing.Size(126, 19);
            this.chkFail.TabIndex = 16;
            this.chkFail.CheckedChanged += new System.EventHandler(this.chkFail_CheckedChanged);
            // 
            // labelControl4
            // 
            this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tableLayoutPanel1.SetColumnSpan(this.labelControl4, 2);
            this.labelControl4.Location = new System.Drawing.Point(366, 55);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(144, 20);
            this.labelControl4.TabIndex = 5;
            this.labelControl4.Text = "Request Method(s)";
            // 
            // chkSuccess
            // 
            this.chkSuccess.EditValue = true;
            this.chkSuccess.Location = new System.Drawing.Point(516, 3);
            this.chkSuccess.MenuManager = this.barManager1;
            this.chkSuccess.Name = "chkSuccess";
            this.chkSuccess.Properties.Caption = "Successful";
            this.chkSuccess.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.chkSuccess.Size = new System.Drawing.Size(98, 19);
            this.chkSuccess.TabIndex = 15;
            this.chkSuccess.CheckedChanged += new System.EventHandler(this.chkSuccess_CheckedChanged);
            // 
            // buttonEditRequests
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.buttonEditRequests, 3);
            this.buttonEditRequests.Location = new System.Drawing.Point(516, 55);
            this.buttonEditRequests.MenuManager = this.barManager1;
            this.buttonEditRequests.Name = "buttonEditRequests";
            this.buttonEditRequests.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditRequests.Size = new System.Drawing.Size(319, 20);
            this.buttonEditRequests.TabIndex = 20;
            this.buttonEditRequests.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditRequests_ButtonClick);
            this.buttonEditRequests.EditValueChanged += new System.EventHandler(this.buttonEditRequests_EditValueChanged);
            // 
            // labelControl5
            // 
            this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl5.Location = new System.Drawing.Point(366, 3);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(92, 20);
            this.labelControl5.TabIndex = 14;
            this.labelControl5.Text = "Status";
            // 
            // toolTipController
            // 
            this.toolTipController.CloseOnClick = DevExpress.Utils.DefaultBoolean.True;
            this.toolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipController1_GetActiveObjectInfo);
            // 
            // FormRequestLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 562);
            this.Controls.Add(this.ctrlProcessing);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.HelpContextKey = 100072;
            this.MinimumSize = new System.Drawing.Size(900, 600);
            this.Name = "FormRequestLog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "View PelroTec Web Service Request Logs";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormRequestLog_FormClosing);
            this.Load += new System.EventHandler(this.FormRequestLog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlProcessing)).EndInit();
            this.ctrlProcessing.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl1.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditUser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditMapId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateFrom.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowAll.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSuccess.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditRequests.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
