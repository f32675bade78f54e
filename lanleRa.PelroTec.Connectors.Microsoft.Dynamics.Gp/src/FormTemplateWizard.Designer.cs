namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    partial class FormTemplateWizard
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.ButtonEdit buttonEditDetailsNode;
        private DevExpress.XtraEditors.TextEdit textEditDetailsNodeName;
        private DevExpress.XtraEditors.GroupControl groupControlHeader;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private DevExpress.XtraEditors.LabelControl label1;
        private DevExpress.XtraEditors.ButtonEdit buttonEditHeaderNode;
        private DevExpress.XtraEditors.TextEdit textEditHeaderNodeName;
        private DevExpress.XtraEditors.GroupControl groupControlDetails;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.ButtonEdit buttonEditKeyFields;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private DevExpress.XtraEditors.ButtonEdit buttonEditGroup;
        private DevExpress.XtraEditors.ButtonEdit buttonEditNodeType;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.TextEdit textEditKeyFields;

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
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonEditGroup = new DevExpress.XtraEditors.ButtonEdit();
            this.buttonEditNodeType = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.buttonEditKeyFields = new DevExpress.XtraEditors.ButtonEdit();
            this.textEditKeyFields = new DevExpress.XtraEditors.TextEdit();
            this.groupControlDetails = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.textEditDetailsNodeName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.buttonEditDetailsNode = new DevExpress.XtraEditors.ButtonEdit();
            this.groupControlHeader = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.textEditHeaderNodeName = new DevExpress.XtraEditors.TextEdit();
            this.buttonEditHeaderNode = new DevExpress.XtraEditors.ButtonEdit();
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditNodeType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditKeyFields.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKeyFields.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlDetails)).BeginInit();
            this.groupControlDetails.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDetailsNodeName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditDetailsNode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlHeader)).BeginInit();
            this.groupControlHeader.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditHeaderNodeName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditHeaderNode.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.groupControl2, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.groupControl1, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.groupControlDetails, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.groupControlHeader, 0, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 4;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(329, 240);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.tableLayoutPanel4);
            this.groupControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl2.Location = new System.Drawing.Point(3, 3);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.ShowCaption = false;
            this.groupControl2.Size = new System.Drawing.Size(324, 59);
            this.groupControl2.TabIndex = 0;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.buttonEditGroup, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.buttonEditNodeType, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.labelControl8, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.labelControl9, 0, 1);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(2, 2);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 5;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(320, 55);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // buttonEditGroup
            // 
            this.buttonEditGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonEditGroup.Location = new System.Drawing.Point(89, 3);
            this.buttonEditGroup.Name = "buttonEditGroup";
            this.buttonEditGroup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditGroup.Properties.ReadOnly = true;
            this.buttonEditGroup.Size = new System.Drawing.Size(228, 20);
            this.buttonEditGroup.TabIndex = 1;
            this.buttonEditGroup.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditGroup_ButtonClick);
            this.buttonEditGroup.EditValueChanged += new System.EventHandler(this.buttonEditGroup_EditValueChanged);
            // 
            // buttonEditNodeType
            // 
            this.buttonEditNodeType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonEditNodeType.Location = new System.Drawing.Point(89, 29);
            this.buttonEditNodeType.Name = "buttonEditNodeType";
            this.buttonEditNodeType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditNodeType.Properties.ReadOnly = true;
            this.buttonEditNodeType.Size = new System.Drawing.Size(228, 20);
            this.buttonEditNodeType.TabIndex = 3;
            this.buttonEditNodeType.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditNodeType_ButtonClick);
            this.buttonEditNodeType.EditValueChanged += new System.EventHandler(this.buttonEditNodeType_EditValueChanged);
            // 
            // labelControl8
            // 
            this.labelControl8.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl8.Location = new System.Drawing.Point(3, 3);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(80, 20);
            this.labelControl8.TabIndex = 0;
            this.labelControl8.Text = "Group";
            // 
            // labelControl9
            // 
            this.labelControl9.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl9.Location = new System.Drawing.Point(3, 29);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(80, 20);
            this.labelControl9.TabIndex = 2;
            this.labelControl9.Text = "Node Type";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.tableLayoutPanel3);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Location = new System.Drawing.Point(3, 181);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.ShowCaption = false;
            this.groupControl1.Size = new System.Drawing.Size(324, 56);
            this.groupControl1.TabIndex = 3;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.labelControl7, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.buttonEditKeyFields, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.textEditKeyFields, 1, 1);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(2, 2);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(320, 52);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // labelControl7
            // 
            this.labelControl7.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl7.Location = new System.Drawing.Point(3, 3);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(80, 20);
            this.labelControl7.TabIndex = 0;
            this.labelControl7.Text = "Key Fields";
            // 
            // buttonEditKeyFields
            // 
            this.buttonEditKeyFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonEditKeyFields.Location = new System.Drawing.Point(89, 3);
            this.buttonEditKeyFields.Name = "buttonEditKeyFields";
            this.buttonEditKeyFields.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditKeyFields.Properties.ReadOnly = true;
            this.buttonEditKeyFields.Size = new System.Drawing.Size(228, 20);
            this.buttonEditKeyFields.TabIndex = 1;
            this.buttonEditKeyFields.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditKeyFields_ButtonClick);
            // 
            // textEditKeyFields
            // 
            this.textEditKeyFields.Location = new System.Drawing.Point(89, 29);
            this.textEditKeyFields.Name = "textEditKeyFields";
            this.textEditKeyFields.Size = new System.Drawing.Size(228, 20);
            this.textEditKeyFields.TabIndex = 2;
            this.textEditKeyFields.Visible = false;
            // 
            // groupControlDetails
            // 
            this.groupControlDetails.Controls.Add(this.tableLayoutPanel1);
            this.groupControlDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControlDetails.Location = new System.Drawing.Point(3, 125);
            this.groupControlDetails.Name = "groupControlDetails";
            this.groupControlDetails.Size = new System.Drawing.Size(324, 50);
            this.groupControlDetails.TabIndex = 2;
            this.groupControlDetails.Text = "Details Node";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.textEditDetailsNodeName, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelControl2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.buttonEditDetailsNode, 1, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 21);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(320, 27);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // textEditDetailsNodeName
            // 
            this.textEditDetailsNodeName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textEditDetailsNodeName.Location = new System.Drawing.Point(89, 29);
            this.textEditDetailsNodeName.Name = "textEditDetailsNodeName";
            this.textEditDetailsNodeName.Properties.ReadOnly = true;
            this.textEditDetailsNodeName.Size = new System.Drawing.Size(228, 20);
            this.textEditDetailsNodeName.TabIndex = 1;
            this.textEditDetailsNodeName.Visible = false;
            // 
            // labelControl2
            // 
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl2.Location = new System.Drawing.Point(3, 3);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(80, 20);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "Node";
            // 
            // buttonEditDetailsNode
            // 
            this.buttonEditDetailsNode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonEditDetailsNode.Location = new System.Drawing.Point(89, 3);
            this.buttonEditDetailsNode.Name = "buttonEditDetailsNode";
            this.buttonEditDetailsNode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditDetailsNode.Properties.ReadOnly = true;
            this.buttonEditDetailsNode.Size = new System.Drawing.Size(228, 20);
            this.buttonEditDetailsNode.TabIndex = 0;
            this.buttonEditDetailsNode.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditDetailsNode_ButtonClick);
            this.buttonEditDetailsNode.EditValueChanged += new System.EventHandler(this.buttonEditDetailsNode_EditValueChanged);
            // 
            // groupControlHeader
            // 
            this.groupControlHeader.Controls.Add(this.tableLayoutPanel8);
            this.groupControlHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControlHeader.Location = new System.Drawing.Point(3, 68);
            this.groupControlHeader.Name = "groupControlHeader";
            this.groupControlHeader.Size = new System.Drawing.Size(324, 51);
            this.groupControlHeader.TabIndex = 1;
            this.groupControlHeader.Text = "Header Node";
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.ColumnCount = 2;
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel8.Controls.Add(this.textEditHeaderNodeName, 1, 3);
            this.tableLayoutPanel8.Controls.Add(this.buttonEditHeaderNode, 1, 2);
            this.tableLayoutPanel8.Controls.Add(this.label1, 0, 2);
            this.tableLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel8.Location = new System.Drawing.Point(2, 21);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.RowCount = 5;
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel8.Size = new System.Drawing.Size(320, 28);
            this.tableLayoutPanel8.TabIndex = 0;
            // 
            // textEditHeaderNodeName
            // 
            this.textEditHeaderNodeName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textEditHeaderNodeName.Location = new System.Drawing.Point(89, 29);
            this.textEditHeaderNodeName.Name = "textEditHeaderNodeName";
            this.textEditHeaderNodeName.Properties.ReadOnly = true;
            this.textEditHeaderNodeName.Size = new System.Drawing.Size(228, 20);
            this.textEditHeaderNodeName.TabIndex = 2;
            this.textEditHeaderNodeName.Visible = false;
            // 
            // buttonEditHeaderNode
            // 
            this.buttonEditHeaderNode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonEditHeaderNode.Location = new System.Drawing.Point(89, 3);
            this.buttonEditHeaderNode.Name = "buttonEditHeaderNode";
            this.buttonEditHeaderNode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditHeaderNode.Properties.ReadOnly = true;
            this.buttonEditHeaderNode.Size = new System.Drawing.Size(228, 20);
            this.buttonEditHeaderNode.TabIndex = 1;
            this.buttonEditHeaderNode.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditHeaderNode_ButtonClick);
            this.buttonEditHeaderNode.EditValueChanged += new System.EventHandler(this.buttonEditHeaderNode_EditValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "Node";
            // 
            // FormTemplateWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(329, 240);
            this.Controls.Add(this.tableLayoutPanel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.HelpContextKey = 500029;
            this.Name = "FormTemplateWizard";
            this.Text = "FormTemplateWizard";
            this.Load += new System.EventHandler(this.FormTemplateWizard_Load);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.FormTemplateWizard_Layout);
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditNodeType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditKeyFields.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKeyFields.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlDetails)).EndInit();
            this.groupControlDetails.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditDetailsNodeName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditDetailsNode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlHeader)).EndInit();
            this.groupControlHeader.ResumeLayout(false);
            this.tableLayoutPanel8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditHeaderNodeName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditHeaderNode.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
