using lanleRa.PelroTec.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
  partial class FormMsGpDestination
  {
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
      this.groupNumberTextBox = new DevExpress.XtraEditors.TextEdit();
      this.gpDestinationBindingSource = new System.Windows.Forms.BindingSource(this.components);
      this.nodeTypeTextBox = new DevExpress.XtraEditors.TextEdit();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      lanleRa.PelroTec.Common.ScLabel groupLabel = new lanleRa.PelroTec.Common.ScLabel();
      this.buttonEditGroup = new DevExpress.XtraEditors.ButtonEdit();
      lanleRa.PelroTec.Common.ScLabel nodeTypeLabel = new lanleRa.PelroTec.Common.ScLabel();
      this.buttonEditNodeType = new DevExpress.XtraEditors.ButtonEdit();
      this.btnExtender = new DevExpress.XtraEditors.SimpleButton();
      ((System.ComponentModel.ISupportInitialize)(this.groupNumberTextBox.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gpDestinationBindingSource)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nodeTypeTextBox.Properties)).BeginInit();
      this.tableLayoutPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.buttonEditGroup.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.buttonEditNodeType.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // groupLabel
      // 
      groupLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,((byte)(0)));
      groupLabel.Location = new System.Drawing.Point(3, 0);
      groupLabel.Name = "groupLabel";
      groupLabel.Size = new System.Drawing.Size(148, 20);
      groupLabel.TabIndex = 0;
      groupLabel.Text = "Group";
      groupLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // nodeTypeLabel
      // 
      nodeTypeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,((byte)(0)));
      nodeTypeLabel.Location = new System.Drawing.Point(3, 26);
      nodeTypeLabel.Name = "nodeTypeLabel";
      nodeTypeLabel.Size = new System.Drawing.Size(148, 20);
      nodeTypeLabel.TabIndex = 2;
      nodeTypeLabel.Text = "Node Type";
      nodeTypeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // groupNumberTextBox
      // 
      this.groupNumberTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.gpDestinationBindingSource, "GroupNumber", true));
      this.groupNumberTextBox.Enabled = false;
      this.groupNumberTextBox.Location = new System.Drawing.Point(165, 3);
      this.groupNumberTextBox.Name = "groupNumberTextBox";
      this.groupNumberTextBox.Size = new System.Drawing.Size(100, 20);
      this.groupNumberTextBox.TabIndex = 7;
      this.groupNumberTextBox.TabStop = false;
      // 
      // gpDestinationBindingSource
      // 
      this.gpDestinationBindingSource.DataSource = typeof(lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.MsGpDestination);
      // 
      // nodeTypeTextBox
      // 
      this.nodeTypeTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.gpDestinationBindingSource, "NodeType", true));
      this.nodeTypeTextBox.Enabled = false;
      this.nodeTypeTextBox.Location = new System.Drawing.Point(165, 22);
      this.nodeTypeTextBox.Name = "nodeTypeTextBox";
      this.nodeTypeTextBox.Size = new System.Drawing.Size(100, 20);
      this.nodeTypeTextBox.TabIndex = 8;
      this.nodeTypeTextBox.TabStop = false;
      this.nodeTypeTextBox.Visible = false;
      // 
      // tableLayoutPanel1
      // 
      this.tableLayoutPanel1.ColumnCount = 3;
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel1.Controls.Add(groupLabel, 0, 0);
      this.tableLayoutPanel1.Controls.Add(nodeTypeLabel, 0, 1);
      this.tableLayoutPanel1.Controls.Add(this.buttonEditGroup, 1, 0);
      this.tableLayoutPanel1.Controls.Add(this.buttonEditNodeType, 1, 1);
      this.tableLayoutPanel1.Controls.Add(this.btnExtender, 1, 2);
      this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.tableLayoutPanel1.RowCount = 3;
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableLayoutPanel1.Size = new System.Drawing.Size(490, 84);
      this.tableLayoutPanel1.TabIndex = 9;
      // 
      // buttonEditGroup
      // 
      this.buttonEditGroup.Location = new System.Drawing.Point(157, 3);
      this.buttonEditGroup.Name = "buttonEditGroup";
      this.buttonEditGroup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
      this.buttonEditGroup.Properties.ReadOnly = true;
      this.buttonEditGroup.Size = new System.Drawing.Size(247, 20);
      this.buttonEditGroup.TabIndex = 6;
      this.buttonEditGroup.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditGroup_ButtonClick);
      this.buttonEditGroup.EditValueChanged += new System.EventHandler(this.buttonEditGroup_EditValueChanged);
      // 
      // buttonEditNodeType
      // 
      this.buttonEditNodeType.Location = new System.Drawing.Point(157, 29);
      this.buttonEditNodeType.Name = "buttonEditNodeType";
      this.buttonEditNodeType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
      this.buttonEditNodeType.Properties.ReadOnly = true;
      this.buttonEditNodeType.Size = new System.Drawing.Size(247, 20);
      this.buttonEditNodeType.TabIndex = 7;
      this.buttonEditNodeType.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditNodeType_ButtonClick);
      this.buttonEditNodeType.EditValueChanged += new System.EventHandler(this.buttonEditNodeType_EditValueChanged);
      // 
      // btnExtender
      // 
      this.btnExtender.Location = new System.Drawing.Point(157, 55);
      this.btnExtender.Name = "btnExtender";
      this.btnExtender.Size = new System.Drawing.Size(127, 23);
      this.btnExtender.TabIndex = 8;
      this.btnExtender.Text = " Add Extender Object";
      this.btnExtender.Click += new System.EventHandler(this.btnExtender_Click);
      // 
      // FormMsGpDestination
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(490, 84);
      this.ControlBox = false;
      this.Controls.Add(this.tableLayoutPanel1);
      this.Controls.Add(this.groupNumberTextBox);
      this.Controls.Add(this.nodeTypeTextBox);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.HelpContextKey = 500014;
      this.Name = "FormMsGpDestination";
      this.Text = "FormGpDestination";
      this.Load += new System.EventHandler(this.FormGpDestination_Load);
      ((System.ComponentModel.ISupportInitialize)(this.groupNumberTextBox.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gpDestinationBindingSource)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nodeTypeTextBox.Properties)).EndInit();
      this.tableLayoutPanel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.buttonEditGroup.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.buttonEditNodeType.Properties)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.BindingSource gpDestinationBindingSource;
    private DevExpress.XtraEditors.TextEdit groupNumberTextBox;
    private DevExpress.XtraEditors.TextEdit nodeTypeTextBox;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private DevExpress.XtraEditors.ButtonEdit buttonEditGroup;
    private DevExpress.XtraEditors.ButtonEdit buttonEditNodeType;
    private DevExpress.XtraEditors.SimpleButton btnExtender;

  }
}
