using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Connectors.SalesForce.SalesForceEnterpriseService;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.SalesForce
{
    partial class FormSalesForceLookupColumn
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSalesForceLookupColumn));
            label1 = new ScLabel();
            label2 = new ScLabel();
            txtName = new DevExpress.XtraEditors.TextEdit();
            bindingSourceEntityLookup = new BindingSource();
            btnAdd = new DevExpress.XtraEditors.SimpleButton();
            btnClear = new DevExpress.XtraEditors.SimpleButton();
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            bindingSourceEntityLookupFields = new BindingSource();
            dgvConditions = new GridView();
            entityAttributeDataGridViewTextBoxColumn = new DataGridViewComboBoxColumn();
            operatorDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            columnNameDataGridViewTextBoxColumn = new DataGridViewComboBoxColumn();
            lblProgress = new ScLabel();
            groupControl1 = new DevExpress.XtraEditors.GroupControl();
            tableLayoutPanel1 = new TableLayoutPanel();
            txtEntity = new DevExpress.XtraEditors.ButtonEdit();
            components = new System.ComponentModel.Container();
            barManager1 = new DevExpress.XtraBars.BarManager(components);
            bar1 = new DevExpress.XtraBars.Bar();
            btnOk = new DevExpress.XtraBars.BarButtonItem();
            btnCancel = new DevExpress.XtraBars.BarButtonItem();
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            imageCollection1 = new DevExpress.Utils.ImageCollection(components);
            imageCollection2 = new DevExpress.Utils.ImageCollection(components);
            ((System.ComponentModel.ISupportInitialize)(txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bindingSourceEntityLookup).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridControl1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bindingSourceEntityLookupFields).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dgvConditions).BeginInit();
            ((System.ComponentModel.ISupportInitialize)groupControl1).BeginInit();
            groupControl1.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)txtEntity.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)barManager1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)imageCollection1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)imageCollection2).BeginInit();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            label1.Dock = DockStyle.Fill;
            label1.Location = new System.Drawing.Point(3, 3);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(88, 20);
            label1.TabIndex = 1;
            label1.Text = "  Name";
            // 
            // label2
            // 
            label2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            label2.Dock = DockStyle.Fill;
            label2.Location = new System.Drawing.Point(3, 29);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(88, 20);
            label2.TabIndex = 2;
            label2.Text = "  Find Entity";
            // 
            // txtName
            // 
            tableLayoutPanel1.SetColumnSpan(txtName, 4);
            txtName.DataBindings.Add(new Binding("Text", bindingSourceEntityLookup, "Name", true));
            txtName.ImeMode = ImeMode.On;
            txtName.Location = new System.Drawing.Point(97, 3);
            txtName.Name = "txtName";
            txtName.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            txtName.Properties.Appearance.Options.UseBackColor = true;
            txtName.Properties.MaxLength = 30;
            txtName.Size = new System.Drawing.Size(249, 20);
            txtName.TabIndex = 3;
            txtName.EditValueChanged += new EventHandler(txtName_EditValueChanged);
            txtName.KeyPress += new KeyPressEventHandler(txtName_KeyPress);
            // 
            // bindingSourceEntityLookup
            // 
            bindingSourceEntityLookup.DataSource = typeof(SalesForceLookupColumn);
            // 
            // btnAdd
            // 
            btnAdd.Enabled = false;
            btnAdd.Image = (System.Drawing.Image)resources.GetObject("btnAdd.Image");
            btnAdd.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            btnAdd.Location = new System.Drawing.Point(303, 0);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new System.Drawing.Size(20, 20);
            btnAdd.TabIndex = 41;
            btnAdd.Click += new EventHandler(btnAdd_Click);
            // 
            // btnClear
            // 
            btnClear.Enabled = false;
            btnClear.Image = (System.Drawing.Image)resources.GetObject("btnClear.Image");
            btnClear.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            btnClear.Location = new System.Drawing.Point(322, 0);
            btnClear.Name = "btnClear";
            btnClear.Size = new System.Drawing.Size(20, 20);
            btnClear.TabIndex = 40;
            btnClear.Click += new EventHandler(btnClear_Click);
            // 
            // gridControl1
            // 
            gridControl1.DataSource = bindingSourceEntityLookupFields;
            gridControl1.Dock = DockStyle.Fill;
            gridControl1.Enabled = false;
            gridControl1.Location = new System.Drawing.Point(2, 21);
            gridControl1.MainView = dgvConditions;
            gridControl1.Name = "gridControl1";
            gridControl1.Size = new System.Drawing.Size(342, 158);
            gridControl1.TabIndex = 9;
            gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            dgvConditions});
            // 
            // bindingSourceEntityLookupFields
            // 
            bindingSourceEntityLookupFields.DataSource = typeof(SalesForceLookupField);
            // 
            // dgvConditions
            // 
            dgvConditions.GridControl = gridControl1;
            dgvConditions.Name = "dgvConditions";
            dgvConditions.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            dgvConditions.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            dgvConditions.OptionsBehavior.AutoPopulateColumns = false;
            dgvConditions.OptionsCustomization.AllowFilter = false;
            dgvConditions.OptionsCustomization.AllowQuickHideColumns = false;
            dgvConditions.OptionsSelection.MultiSelect = true;
            dgvConditions.OptionsView.EnableAppearanceEvenRow = true;
            dgvConditions.OptionsView.RowAutoHeight = true;
            dgvConditions.OptionsView.ShowGroupPanel = false;
            dgvConditions.CustomRowCellEdit += new CustomRowCellEditEventHandler(dgvConditions_CustomRowCellEdit);
            // 
            // entityAttributeDataGridViewTextBoxColumn
            // 
            entityAttributeDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            entityAttributeDataGridViewTextBoxColumn.DataPropertyName = "EntityAttribute";
            entityAttributeDataGridViewTextBoxColumn.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            entityAttributeDataGridViewTextBoxColumn.FlatStyle = FlatStyle.Flat;
            entityAttributeDataGridViewTextBoxColumn.HeaderText = "Entity Attribute";
            entityAttributeDataGridViewTextBoxColumn.Name = "entityAttributeDataGridViewTextBoxColumn";
            entityAttributeDataGridViewTextBoxColumn.Width = 145;
            // 
            // operatorDataGridViewTextBoxColumn
            // 
            operatorDataGridViewTextBoxColumn.DataPropertyName = "Operator";
            operatorDataGridViewTextBoxColumn.HeaderText = "=";
            operatorDataGridViewTextBoxColumn.Name = "operatorDataGridViewTextBoxColumn";
            operatorDataGridViewTextBoxColumn.ReadOnly = true;
            operatorDataGridViewTextBoxColumn.Width = 30;
            // 
            // columnNameDataGridViewTextBoxColumn
            // 
            columnNameDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            columnNameDataGridViewTextBoxColumn.DataPropertyName = "ColumnName";
            columnNameDataGridViewTextBoxColumn.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            columnNameDataGridViewTextBoxColumn.FlatStyle = FlatStyle.Flat;
            columnNameDataGridViewTextBoxColumn.HeaderText = "Column Name";
            columnNameDataGridViewTextBoxColumn.Name = "columnNameDataGridViewTextBoxColumn";
            columnNameDataGridViewTextBoxColumn.Width = 145;
            // 
            // lblProgress
            // 
            lblProgress.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            lblProgress.Dock = DockStyle.Fill;
            lblProgress.Location = new System.Drawing.Point(3, 242);
            lblProgress.Name = "lblProgress";
            lblProgress.Size = new System.Drawing.Size(88, 24);
            lblProgress.TabIndex = 47;
            lblProgress.Text = "  Connecting...";
            lblProgress.Visible = false;
            // 
            // groupControl1
            // 
            tableLayoutPanel1.SetColumnSpan(groupControl1, 5);
            groupControl1.Controls.Add(gridControl1);
            groupControl1.Controls.Add(btnAdd);
            groupControl1.Controls.Add(btnClear);
            groupControl1.Dock = DockStyle.Fill;
            groupControl1.Location = new System.Drawing.Point(3, 55);
            groupControl1.Name = "groupControl1";
            groupControl1.Size = new System.Drawing.Size(346, 181);
            groupControl1.TabIndex = 48;
            groupControl1.Text = "Where";
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 5;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 29F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.Controls.Add(label1, 0, 1);
            tableLayoutPanel1.Controls.Add(lblProgress, 0, 4);
            tableLayoutPanel1.Controls.Add(label2, 0, 2);
            tableLayoutPanel1.Controls.Add(txtName, 1, 1);
            tableLayoutPanel1.Controls.Add(groupControl1, 0, 3);
            tableLayoutPanel1.Controls.Add(txtEntity, 1, 2);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 31);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 6;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.Size = new System.Drawing.Size(352, 269);
            tableLayoutPanel1.TabIndex = 49;
            // 
            // txtEntity
            // 
            tableLayoutPanel1.SetColumnSpan(txtEntity, 4);
            txtEntity.Location = new System.Drawing.Point(97, 29);
            txtEntity.Name = "txtEntity";
            txtEntity.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            txtEntity.Properties.ReadOnly = true;
            txtEntity.Size = new System.Drawing.Size(249, 20);
            txtEntity.TabIndex = 49;
            txtEntity.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(txtEntity_ButtonClick);
            txtEntity.TextChanged += new EventHandler(txtEntity_TextChanged);
            // 
            // barManager1
            // 
            barManager1.AllowCustomization = false;
            barManager1.AllowShowToolbarsPopup = false;
            barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            bar1});
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.Images = imageCollection1;
            barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            btnOk,
            btnCancel});
            barManager1.MaxItemId = 3;
            // 
            // bar1
            // 
            bar1.BarName = "Tools";
            bar1.DockCol = 0;
            bar1.DockRow = 0;
            bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(btnOk),
            new DevExpress.XtraBars.LinkPersistInfo(btnCancel, true)});
            bar1.OptionsBar.AllowQuickCustomization = false;
            bar1.OptionsBar.DrawDragBorder = false;
            bar1.OptionsBar.UseWholeRow = true;
            bar1.Text = "Tools";
            // 
            // btnOk
            // 
            btnOk.Caption = "OK";
            btnOk.Id = 0;
            btnOk.ImageIndex = 1;
            btnOk.Name = "btnOk";
            btnOk.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            btnOk.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btnOk_ItemClick);
            // 
            // btnCancel
            // 
            btnCancel.Caption = "Cancel";
            btnCancel.Id = 1;
            btnCancel.ImageIndex = 0;
            btnCancel.Name = "btnCancel";
            btnCancel.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            btnCancel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(btnCancel_ItemClick);
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new System.Drawing.Point(0, 0);
            barDockControlTop.Size = new System.Drawing.Size(352, 31);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new System.Drawing.Point(0, 300);
            barDockControlBottom.Size = new System.Drawing.Size(352, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new System.Drawing.Point(0, 31);
            barDockControlLeft.Size = new System.Drawing.Size(0, 269);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new System.Drawing.Point(352, 31);
            barDockControlRight.Size = new System.Drawing.Size(0, 269);
            // 
            // imageCollection1
            // 
            imageCollection1.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject("imageCollection1.ImageStream");
            imageCollection1.Images.SetKeyName(0, "16_close.gif");
            imageCollection1.Images.SetKeyName(1, "16_succeeded.png");
            imageCollection1.Images.SetKeyName(2, "18_calendar.gif");
            // 
            // imageCollection2
            // 
            imageCollection2.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject("imageCollection2.ImageStream");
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
            // FormSalesForceLookupColumn
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(352, 300);
            Controls.Add(tableLayoutPanel1);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            HelpContextKey = 900009;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormSalesForceLookupColumn";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Entity Lookup Column";
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(FormSalesForceLookupColumn_FormClosing);
            Load += new EventHandler(FormSalesForceLookupColumn_Load);
            ((System.ComponentModel.ISupportInitialize)(txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)bindingSourceEntityLookup).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridControl1).EndInit();
            ((System.ComponentModel.ISupportInitialize)bindingSourceEntityLookupFields).EndInit();
            ((System.ComponentModel.ISupportInitialize)dgvConditions).EndInit();
            ((System.ComponentModel.ISupportInitialize)groupControl1).EndInit();
            groupControl1.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)txtEntity.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)barManager1).EndInit();
            ((System.ComponentModel.ISupportInitialize)imageCollection1).EndInit();
            ((System.ComponentModel.ISupportInitialize)imageCollection2).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private ScLabel label1;
        private ScLabel label2;
        private DevExpress.XtraEditors.TextEdit txtName;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraEditors.SimpleButton btnClear;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private GridView dgvConditions;
        private BindingSource bindingSourceEntityLookup;
        private BindingSource bindingSourceEntityLookupFields;
        private ScLabel lblProgress;
        private DataGridViewComboBoxColumn entityAttributeDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn operatorDataGridViewTextBoxColumn;
        private DataGridViewComboBoxColumn columnNameDataGridViewTextBoxColumn;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.ButtonEdit txtEntity;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem btnOk;
        private DevExpress.XtraBars.BarButtonItem btnCancel;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.Utils.ImageCollection imageCollection2;
    }
}
