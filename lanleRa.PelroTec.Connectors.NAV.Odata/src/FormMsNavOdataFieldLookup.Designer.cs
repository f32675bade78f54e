namespace lanleRa.PelroTec.Connectors.NAV.Odata
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;

    partial class FormMsNavOdataFieldLookup
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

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
            components = new Container();
            var resources = new ComponentResourceManager(typeof(FormMsNavOdataFieldLookup));
            barManager1 = new BarManager(components);
            bar1 = new Bar();
            btnOk = new BarButtonItem();
            btnCancel = new BarButtonItem();
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            imageCollection1 = new ImageCollection(components);
            bindingSource1 = new BindingSource(components);
            imageCollection2 = new ImageCollection(components);
            tableLayoutPanel1 = new TableLayoutPanel();
            labelControl4 = new LabelControl();
            labelControl3 = new LabelControl();
            beServiceName = new ButtonEdit();
            labelControl1 = new LabelControl();
            groupControl1 = new GroupControl();
            btnRemove = new SimpleButton();
            btnAdd = new SimpleButton();
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            dgvFields = new GridView();
            txtName = new TextEdit();
            leReturnValue = new LookUpEdit();
            ((ISupportInitialize)barManager1).BeginInit();
            ((ISupportInitialize)imageCollection1).BeginInit();
            ((ISupportInitialize)bindingSource1).BeginInit();
            ((ISupportInitialize)imageCollection2).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)beServiceName.Properties).BeginInit();
            ((ISupportInitialize)groupControl1).BeginInit();
            groupControl1.SuspendLayout();
            ((ISupportInitialize)gridControl1).BeginInit();
            ((ISupportInitialize)dgvFields).BeginInit();
            ((ISupportInitialize)txtName.Properties).BeginInit();
            ((ISupportInitialize)leReturnValue.Properties).BeginInit();
            SuspendLayout();
            // 
            // barManager1
            // 
            barManager1.AllowCustomization = false;
            barManager1.AllowShowToolbarsPopup = false;
            barManager1.Bars.AddRange(new[] { bar1 });
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.Images = imageCollection1;
            barManager1.Items.AddRange(new BarItem[] { btnOk, btnCancel });
            barManager1.MaxItemId = 3;
            // 
            // bar1
            // 
            bar1.BarName = "Tools";
            bar1.DockCol = 0;
            bar1.DockRow = 0;
            bar1.DockStyle = BarDockStyle.Top;
            bar1.LinksPersistInfo.AddRange(new[] { new LinkPersistInfo(btnOk), new LinkPersistInfo(btnCancel, true) });
            bar1.OptionsBar.AllowQuickCustomization = false;
            bar1.OptionsBar.DrawDragBorder = false;
            bar1.OptionsBar.UseWholeRow = true;
            bar1.Text = "Tools";
            // 
            // btnOk
            // 
            btnOk.Caption = "OK";
            btnOk.Id = 0;
            btnOk.ImageOptions.ImageIndex = 1;
            btnOk.Name = "btnOk";
            btnOk.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            btnOk.ItemClick += btnOk_ItemClick;
            // 
            // btnCancel
            // 
            btnCancel.Caption = "Cancel";
            btnCancel.Id = 1;
            btnCancel.ImageOptions.ImageIndex = 0;
            btnCancel.Name = "btnCancel";
            btnCancel.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            btnCancel.ItemClick += btnCancel_ItemClick;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new System.Drawing.Point(0, 0);
            barDockControlTop.Manager = barManager1;
            barDockControlTop.Size = new System.Drawing.Size(474, 31);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new System.Drawing.Point(0, 399);
            barDockControlBottom.Manager = barManager1;
            barDockControlBottom.Size = new System.Drawing.Size(474, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new System.Drawing.Point(0, 31);
            barDockControlLeft.Manager = barManager1;
            barDockControlLeft.Size = new System.Drawing.Size(0, 368);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new System.Drawing.Point(474, 31);
            barDockControlRight.Manager = barManager1;
            barDockControlRight.Size = new System.Drawing.Size(0, 368);
            // 
            // imageCollection1
            // 
            imageCollection1.ImageStream = (ImageCollectionStreamer)resources.GetObject("imageCollection1.ImageStream");
            imageCollection1.Images.SetKeyName(0, "16_close.gif");
            imageCollection1.Images.SetKeyName(1, "16_succeeded.png");
            imageCollection1.Images.SetKeyName(2, "18_calendar.gif");
            imageCollection1.Images.SetKeyName(3, "Add.gif");
            imageCollection1.Images.SetKeyName(4, "Subtract1.gif");
            // 
            // imageCollection2
            // 
            imageCollection2.ImageStream = (ImageCollectionStreamer)resources.GetObject("imageCollection2.ImageStream");
            imageCollection2.Images.SetKeyName(0, "Database16.png");
            imageCollection2.Images.SetKeyName(1, "CodeWindowVisualBasic16.png");
            imageCollection2.Images.SetKeyName(2, "CodeWindowSharp16.png");
            imageCollection2.Images.SetKeyName(3, "Globe16.png");
            imageCollection2.Images.SetKeyName(4, "UsbDrive16.png");
            imageCollection2.Images.SetKeyName(5, "Calendar16.png");
            imageCollection2.Images.SetKeyName(6, "Folder (Adorner in front) Find16.png");
            imageCollection2.Images.SetKeyName(7, "Settings Explore Classic16.png");
            imageCollection2.Images.SetKeyName(8, "18_workrules.gif");
            imageCollection2.Images.SetKeyName(9, "ico_16_4411.gif");
            imageCollection2.Images.SetKeyName(10, "ico_16_onetomanycustomrelationship_d.gif");
            imageCollection2.Images.SetKeyName(11, "Query16.png");
            imageCollection2.Images.SetKeyName(12, "setregarding.gif");
            imageCollection2.Images.SetKeyName(13, "control_repeat.png");
            imageCollection2.Images.SetKeyName(14, "text_heading_1.png");
            imageCollection2.Images.SetKeyName(15, "text_list_bullets.png");
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 6;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Absolute, 8F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Percent, 25F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Percent, 25F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Percent, 25F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Percent, 25F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Absolute, 10F));
            tableLayoutPanel1.Controls.Add(labelControl4, 1, 2);
            tableLayoutPanel1.Controls.Add(labelControl3, 1, 0);
            tableLayoutPanel1.Controls.Add(beServiceName, 2, 1);
            tableLayoutPanel1.Controls.Add(labelControl1, 1, 1);
            tableLayoutPanel1.Controls.Add(groupControl1, 0, 4);
            tableLayoutPanel1.Controls.Add(txtName, 2, 0);
            tableLayoutPanel1.Controls.Add(leReturnValue, 2, 2);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 31);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 6;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(SizeType.Absolute, 324F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(SizeType.Absolute, 8F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.Size = new System.Drawing.Size(474, 368);
            tableLayoutPanel1.TabIndex = 4;
            // 
            // labelControl4
            // 
            labelControl4.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            labelControl4.Dock = DockStyle.Fill;
            labelControl4.Location = new System.Drawing.Point(11, 56);
            labelControl4.Name = "labelControl4";
            labelControl4.Size = new System.Drawing.Size(108, 21);
            labelControl4.TabIndex = 10;
            labelControl4.Text = "Return Value";
            // 
            // labelControl3
            // 
            labelControl3.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            labelControl3.Dock = DockStyle.Fill;
            labelControl3.Location = new System.Drawing.Point(11, 3);
            labelControl3.Name = "labelControl3";
            labelControl3.Size = new System.Drawing.Size(108, 21);
            labelControl3.TabIndex = 9;
            labelControl3.Text = "Name";
            // 
            // beServiceName
            // 
            tableLayoutPanel1.SetColumnSpan(beServiceName, 2);
            beServiceName.Dock = DockStyle.Fill;
            beServiceName.Location = new System.Drawing.Point(125, 30);
            beServiceName.Name = "beServiceName";
            beServiceName.Properties.Buttons.AddRange(new[] { new EditorButton() });
            beServiceName.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            beServiceName.Size = new System.Drawing.Size(222, 20);
            beServiceName.TabIndex = 1;
            beServiceName.ButtonClick += beServiceName_ButtonClick;
            beServiceName.EditValueChanged += beServiceName_EditValueChanged;
            // 
            // labelControl1
            // 
            labelControl1.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            labelControl1.Dock = DockStyle.Fill;
            labelControl1.Location = new System.Drawing.Point(11, 30);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new System.Drawing.Size(108, 20);
            labelControl1.TabIndex = 3;
            labelControl1.Text = "Service Name";
            // 
            // groupControl1
            // 
            tableLayoutPanel1.SetColumnSpan(groupControl1, 6);
            groupControl1.Controls.Add(btnRemove);
            groupControl1.Controls.Add(btnAdd);
            groupControl1.Controls.Add(gridControl1);
            groupControl1.Dock = DockStyle.Fill;
            groupControl1.Location = new System.Drawing.Point(3, 83);
            groupControl1.Name = "groupControl1";
            groupControl1.Size = new System.Drawing.Size(468, 318);
            groupControl1.TabIndex = 7;
            groupControl1.Text = "Filter Fields";
            // 
            // btnRemove
            // 
            btnRemove.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnRemove.ImageOptions.ImageIndex = 4;
            btnRemove.ImageOptions.ImageList = imageCollection1;
            btnRemove.ImageOptions.Location = ImageLocation.MiddleLeft;
            btnRemove.Location = new System.Drawing.Point(448, 0);
            btnRemove.Name = "btnRemove";
            btnRemove.Size = new System.Drawing.Size(20, 20);
            btnRemove.TabIndex = 41;
            // 
            // btnAdd
            // 
            btnAdd.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnAdd.ImageOptions.ImageIndex = 3;
            btnAdd.ImageOptions.ImageList = imageCollection1;
            btnAdd.ImageOptions.Location = ImageLocation.MiddleLeft;
            btnAdd.Location = new System.Drawing.Point(429, 0);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new System.Drawing.Size(20, 20);
            btnAdd.TabIndex = 42;
            btnAdd.Click += btnAdd_Click;
            // 
            // gridControl1
            // 
            gridControl1.DataSource = bindingSource1;
            gridControl1.Dock = DockStyle.Fill;
            gridControl1.Location = new System.Drawing.Point(2, 20);
            gridControl1.MainView = dgvFields;
            gridControl1.Name = "gridControl1";
            gridControl1.Size = new System.Drawing.Size(464, 296);
            gridControl1.TabIndex = 3;
            gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                                                                                                   dgvFields});
            // 
            // dgvFields
            // 
            dgvFields.GridControl = gridControl1;
            dgvFields.Name = "dgvFields";
            dgvFields.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
            dgvFields.OptionsBehavior.AllowDeleteRows = DefaultBoolean.False;
            dgvFields.OptionsBehavior.AutoPopulateColumns = false;
            dgvFields.OptionsCustomization.AllowQuickHideColumns = false;
            dgvFields.OptionsSelection.MultiSelect = true;
            dgvFields.OptionsView.EnableAppearanceEvenRow = true;
            dgvFields.OptionsView.RowAutoHeight = true;
            dgvFields.OptionsView.ShowGroupPanel = false;
            dgvFields.CustomRowCellEdit += dgvFields_CustomRowCellEdit;
            // 
            // txtName
            // 
            tableLayoutPanel1.SetColumnSpan(txtName, 2);
            txtName.Dock = DockStyle.Fill;
            txtName.Location = new System.Drawing.Point(125, 3);
            txtName.Name = "txtName";
            txtName.Properties.CharacterCasing = CharacterCasing.Upper;
            txtName.Size = new System.Drawing.Size(222, 20);
            txtName.TabIndex = 0;
            txtName.EditValueChanged += txtName_EditValueChanged;
            txtName.KeyPress += txtName_KeyPress;
            txtName.Leave += txtName_Leave;
            // 
            // leReturnValue
            // 
            tableLayoutPanel1.SetColumnSpan(leReturnValue, 2);
            leReturnValue.Dock = DockStyle.Fill;
            leReturnValue.Location = new System.Drawing.Point(125, 56);
            leReturnValue.MenuManager = barManager1;
            leReturnValue.Name = "leReturnValue";
            leReturnValue.Properties.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Combo) });
            leReturnValue.Properties.NullText = "";
            leReturnValue.Size = new System.Drawing.Size(222, 20);
            leReturnValue.TabIndex = 11;
            leReturnValue.EditValueChanged += leReturnValue_EditValueChanged;
            // 
            // FormMsNavOdataFieldLookup
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(474, 399);
            Controls.Add(tableLayoutPanel1);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "FormMsNavOdataFieldLookup";
            Text = "NAV Odata Field Lookup";
            FormClosing += FormMsNavOdataFieldLookup_FormClosing;
            Load += FormMsNavOdataFieldLookup_Load;
            ((ISupportInitialize)barManager1).EndInit();
            ((ISupportInitialize)imageCollection1).EndInit();
            ((ISupportInitialize)bindingSource1).EndInit();
            ((ISupportInitialize)imageCollection2).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)beServiceName.Properties).EndInit();
            ((ISupportInitialize)groupControl1).EndInit();
            groupControl1.ResumeLayout(false);
            ((ISupportInitialize)gridControl1).EndInit();
            ((ISupportInitialize)dgvFields).EndInit();
            ((ISupportInitialize)txtName.Properties).EndInit();
            ((ISupportInitialize)leReturnValue.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private BarManager barManager1;
        private Bar bar1;
        private BarButtonItem btnOk;
        private BarButtonItem btnCancel;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private ImageCollection imageCollection1;
        private BindingSource bindingSource1;
        private ImageCollection imageCollection2;
        private TableLayoutPanel tableLayoutPanel1;
        private LabelControl labelControl4;
        private LabelControl labelControl3;
        private ButtonEdit beServiceName;
        private LabelControl labelControl1;
        private GroupControl groupControl1;
        private SimpleButton btnRemove;
        private SimpleButton btnAdd;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private GridView dgvFields;
        private TextEdit txtName;
        private LookUpEdit leReturnValue;
    }
}
