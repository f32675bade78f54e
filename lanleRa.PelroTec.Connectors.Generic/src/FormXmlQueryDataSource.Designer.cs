using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using lanleRa.PelroTec.Common;

namespace lanleRa.PelroTec.Connectors.Generic
{
    partial class FormXmlQueryDataSource
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.label1 = new ScLabel();
            this.treeXml = new TreeView();
            this.cbAttributes = new CheckEdit();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.txtXmlPath = new ButtonEdit();
            this.txtXslPath = new ButtonEdit();
            this.labelControl1 = new LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.cbAttributes.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtXmlPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtXslPath.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSizeMode = LabelAutoSizeMode.None;
            this.label1.Dock = DockStyle.Fill;
            this.label1.Location = new Point(3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new Size(71, 20);
            this.label1.TabIndex = 1;
            this.label1.Text = @"Source Xml File";
            // 
            // treeXml
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.treeXml, 2);
            this.treeXml.Dock = DockStyle.Fill;
            this.treeXml.HideSelection = false;
            this.treeXml.Location = new Point(80, 80);
            this.treeXml.Name = "treeXml";
            this.treeXml.Size = new Size(342, 137);
            this.treeXml.TabIndex = 6;
            // 
            // cbAttributes
            // 
            this.cbAttributes.Dock = DockStyle.Fill;
            this.cbAttributes.Location = new Point(80, 55);
            this.cbAttributes.Name = "cbAttributes";
            this.cbAttributes.Properties.Caption = "Include attributes as columns";
            this.cbAttributes.Size = new Size(314, 19);
            this.cbAttributes.TabIndex = 14;
            this.cbAttributes.CheckedChanged += new System.EventHandler(this.cbAttributes_CheckedChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.treeXml, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.cbAttributes, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtXmlPath, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtXslPath, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelControl1, 0, 1);
            this.tableLayoutPanel1.Location = new Point(2, 12);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new Size(425, 220);
            this.tableLayoutPanel1.TabIndex = 15;
            // 
            // txtXmlPath
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtXmlPath, 2);
            this.txtXmlPath.Location = new Point(80, 3);
            this.txtXmlPath.Name = "txtXmlPath";
            this.txtXmlPath.Properties.Buttons.AddRange(new[] { new EditorButton() });
            this.txtXmlPath.Properties.ReadOnly = true;
            this.txtXmlPath.Size = new Size(342, 20);
            this.txtXmlPath.TabIndex = 15;
            this.txtXmlPath.ButtonClick += new ButtonPressedEventHandler(this.txtXmlPath_ButtonClick);
            this.txtXmlPath.EditValueChanged += new System.EventHandler(this.txtXmlPath_EditValueChanged);
            // 
            // txtXslPath
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtXslPath, 2);
            this.txtXslPath.Dock = DockStyle.Fill;
            this.txtXslPath.Location = new Point(80, 29);
            this.txtXslPath.Name = "txtXslPath";
            this.txtXslPath.Properties.Buttons.AddRange(new EditorButton[]
            {new EditorButton(),
                new EditorButton(ButtonPredefines.Delete, "", -1, true, false, false, ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(Keys.None), serializableAppearanceObject1, "", null, null, true)});
            this.txtXslPath.Properties.ReadOnly = true;
            this.txtXslPath.Size = new Size(342, 20);
            this.txtXslPath.TabIndex = 16;
            this.txtXslPath.ButtonClick += new ButtonPressedEventHandler(this.txtXslPath_ButtonClick);
            this.txtXslPath.EditValueChanged += new System.EventHandler(this.txtXslPath_EditValueChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.AutoSizeMode = LabelAutoSizeMode.None;
            this.labelControl1.Dock = DockStyle.Fill;
            this.labelControl1.Location = new Point(3, 29);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(71, 20);
            this.labelControl1.TabIndex = 17;
            this.labelControl1.Text = @"Xsl File";
            // 
            // FormXmlQueryDataSource
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(432, 238);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.HelpContextKey = 800013;
            this.Name = "FormXmlQueryDataSource";
            this.Text = @" ";
            this.Load += new System.EventHandler(this.FormXmlDataSourceNew_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cbAttributes.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtXmlPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtXslPath.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
        private ScLabel label1;
        private TreeView treeXml;
        private CheckEdit cbAttributes;
        private TableLayoutPanel tableLayoutPanel1;
        private ButtonEdit txtXmlPath;
        private ButtonEdit txtXslPath;
        private LabelControl labelControl1;
    }
}
