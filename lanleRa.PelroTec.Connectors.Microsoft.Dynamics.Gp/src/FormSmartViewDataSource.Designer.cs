using System;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    partial class FormSmartViewDataSource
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSmartViewDataSource));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtSmartListID = new DevExpress.XtraEditors.ButtonEdit();
            this.txtGroup = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.icbIcon = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.cbLarge = new DevExpress.XtraEditors.CheckEdit();
            this.cbRefresh = new DevExpress.XtraEditors.CheckEdit();
            this.txtID = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSmartListID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.icbIcon.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbLarge.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRefresh.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtID.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 53.06123F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 46.93877F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 197F));
            this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtSmartListID, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtGroup, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelControl2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.icbIcon, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.cbLarge, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.cbRefresh, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtID, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.labelControl3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelControl4, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelControl5, 0, 4);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 77.84431F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(541, 149);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl1.Location = new System.Drawing.Point(3, 4);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(176, 25);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "  SmartList ID";
            // 
            // txtSmartListID
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtSmartListID, 2);
            this.txtSmartListID.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSmartListID.Location = new System.Drawing.Point(185, 4);
            this.txtSmartListID.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtSmartListID.Name = "txtSmartListID";
            this.txtSmartListID.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtSmartListID.Size = new System.Drawing.Size(353, 22);
            this.txtSmartListID.TabIndex = 1;
            this.txtSmartListID.Click += new System.EventHandler(this.txtSmartListID_Click);
            // 
            // txtGroup
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtGroup, 2);
            this.txtGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtGroup.Location = new System.Drawing.Point(185, 36);
            this.txtGroup.Name = "txtGroup";
            this.txtGroup.Size = new System.Drawing.Size(353, 22);
            this.txtGroup.TabIndex = 3;
            this.txtGroup.EditValueChanged += new System.EventHandler(this.txtGroup_EditValueChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl2.Location = new System.Drawing.Point(3, 36);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(176, 22);
            this.labelControl2.TabIndex = 4;
            this.labelControl2.Text = "  Group Name";
            // 
            // icbIcon
            // 
            this.icbIcon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.icbIcon.Location = new System.Drawing.Point(185, 64);
            this.icbIcon.Name = "icbIcon";
            this.icbIcon.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.icbIcon.Properties.SmallImages = this.imageCollection1;
            this.icbIcon.Size = new System.Drawing.Size(155, 22);
            this.icbIcon.TabIndex = 5;
            this.icbIcon.SelectedIndexChanged += new System.EventHandler(this.icbIcon_SelectedIndexChanged);
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "application.png");
            this.imageCollection1.Images.SetKeyName(1, "check.png");
            this.imageCollection1.Images.SetKeyName(2, "export_to_cloud.png");
            this.imageCollection1.Images.SetKeyName(3, "export_to_csv.png");
            this.imageCollection1.Images.SetKeyName(4, "export_to_database.png");
            this.imageCollection1.Images.SetKeyName(5, "export_to_excel.png");
            this.imageCollection1.Images.SetKeyName(6, "export_to_text.png");
            this.imageCollection1.Images.SetKeyName(7, "export_to_web.png");
            this.imageCollection1.Images.SetKeyName(8, "gear.png");
            this.imageCollection1.Images.SetKeyName(9, "invoice.png");
            this.imageCollection1.Images.SetKeyName(10, "order.png");
            this.imageCollection1.Images.SetKeyName(11, "proforma.png");
            this.imageCollection1.Images.SetKeyName(12, "query.png");
            this.imageCollection1.Images.SetKeyName(13, "record.png");
            this.imageCollection1.Images.SetKeyName(14, "shipment.png");
            this.imageCollection1.Images.SetKeyName(15, "task.png");
            // 
            // cbLarge
            // 
            this.cbLarge.Location = new System.Drawing.Point(185, 92);
            this.cbLarge.Name = "cbLarge";
            this.cbLarge.Properties.Caption = "";
            this.cbLarge.Size = new System.Drawing.Size(75, 19);
            this.cbLarge.TabIndex = 6;
            this.cbLarge.CheckedChanged += new System.EventHandler(this.cbLarge_CheckedChanged);
            // 
            // cbRefresh
            // 
            this.cbRefresh.Location = new System.Drawing.Point(185, 117);
            this.cbRefresh.Name = "cbRefresh";
            this.cbRefresh.Properties.Caption = "";
            this.cbRefresh.Size = new System.Drawing.Size(75, 19);
            this.cbRefresh.TabIndex = 7;
            this.cbRefresh.CheckedChanged += new System.EventHandler(this.cbRefresh_CheckedChanged);
            // 
            // txtID
            // 
            this.txtID.Location = new System.Drawing.Point(346, 118);
            this.txtID.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtID.Name = "txtID";
            this.txtID.Size = new System.Drawing.Size(117, 22);
            this.txtID.TabIndex = 2;
            this.txtID.Visible = false;
            this.txtID.EditValueChanged += new System.EventHandler(this.txtID_EditValueChanged);
            // 
            // labelControl3
            // 
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl3.Location = new System.Drawing.Point(3, 64);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(176, 22);
            this.labelControl3.TabIndex = 8;
            this.labelControl3.Text = "  Display Image";
            // 
            // labelControl4
            // 
            this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl4.Location = new System.Drawing.Point(3, 92);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(176, 19);
            this.labelControl4.TabIndex = 9;
            this.labelControl4.Text = "  Large Icon";
            // 
            // labelControl5
            // 
            this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl5.Location = new System.Drawing.Point(3, 117);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(176, 24);
            this.labelControl5.TabIndex = 10;
            this.labelControl5.Text = "  Refresh SmartList After Run";
            // 
            // FormSmartViewDataSource
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(541, 149);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.Name = "FormSmartViewDataSource";
            this.Text = "FormSmartViewDataSource";
            this.Load += new System.EventHandler(this.FormSmartViewDataSource_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtSmartListID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.icbIcon.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbLarge.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRefresh.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtID.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ButtonEdit txtSmartListID;
        private DevExpress.XtraEditors.TextEdit txtID;
        private DevExpress.XtraEditors.TextEdit txtGroup;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.ImageComboBoxEdit icbIcon;
        private DevExpress.XtraEditors.CheckEdit cbLarge;
        private DevExpress.XtraEditors.CheckEdit cbRefresh;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.Utils.ImageCollection imageCollection1;

    }
}
