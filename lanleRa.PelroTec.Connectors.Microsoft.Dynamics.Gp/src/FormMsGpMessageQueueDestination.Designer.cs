namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    partial class FormMsGpMessageQueueDestination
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
            this.groupTextBox = new DevExpress.XtraEditors.TextEdit();
            this.fileDestinationBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.nodeTypeTextBox = new DevExpress.XtraEditors.TextEdit();
            this.pathTextBox = new DevExpress.XtraEditors.TextEdit();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonEditGroup = new DevExpress.XtraEditors.ButtonEdit();
            this.buttonEditNodeType = new DevExpress.XtraEditors.ButtonEdit();
            this.btnExtender = new DevExpress.XtraEditors.SimpleButton();
            lanleRa.PelroTec.Common.ScLabel groupLabel = new lanleRa.PelroTec.Common.ScLabel();
            lanleRa.PelroTec.Common.ScLabel nodeTypeLabel = new lanleRa.PelroTec.Common.ScLabel();
            lanleRa.PelroTec.Common.ScLabel pathLabel = new lanleRa.PelroTec.Common.ScLabel();
            ((System.ComponentModel.ISupportInitialize)(this.groupTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileDestinationBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nodeTypeTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pathTextBox.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditNodeType.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupLabel
            // 
            groupLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            groupLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            groupLabel.Location = new System.Drawing.Point(3, 0);
            groupLabel.Name = "groupLabel";
            groupLabel.Size = new System.Drawing.Size(148, 26);
            groupLabel.TabIndex = 0;
            groupLabel.Text = "Group";
            // 
            // nodeTypeLabel
            // 
            nodeTypeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            nodeTypeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            nodeTypeLabel.Location = new System.Drawing.Point(3, 26);
            nodeTypeLabel.Name = "nodeTypeLabel";
            nodeTypeLabel.Size = new System.Drawing.Size(148, 26);
            nodeTypeLabel.TabIndex = 2;
            nodeTypeLabel.Text = "Node Type";
            // 
            // pathLabel
            // 
            pathLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            pathLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            pathLabel.Location = new System.Drawing.Point(3, 52);
            pathLabel.Name = "pathLabel";
            pathLabel.Size = new System.Drawing.Size(148, 26);
            pathLabel.TabIndex = 7;
            pathLabel.Text = "Path";
            // 
            // groupTextBox
            // 
            this.groupTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.fileDestinationBindingSource, "GroupNumber", true));
            this.groupTextBox.Enabled = false;
            this.groupTextBox.Location = new System.Drawing.Point(167, 3);
            this.groupTextBox.Name = "groupTextBox";
            this.groupTextBox.Size = new System.Drawing.Size(100, 20);
            this.groupTextBox.TabIndex = 1;
            // 
            // fileDestinationBindingSource
            // 
            this.fileDestinationBindingSource.DataSource = typeof(MsGpMessageQueueDestination);
            // 
            // nodeTypeTextBox
            // 
            this.nodeTypeTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.fileDestinationBindingSource, "NodeType", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.nodeTypeTextBox.Enabled = false;
            this.nodeTypeTextBox.Location = new System.Drawing.Point(166, 24);
            this.nodeTypeTextBox.Name = "nodeTypeTextBox";
            this.nodeTypeTextBox.Size = new System.Drawing.Size(100, 20);
            this.nodeTypeTextBox.TabIndex = 3;
            // 
            // pathTextBox
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.pathTextBox, 2);
            this.pathTextBox.Location = new System.Drawing.Point(157, 55);
            this.pathTextBox.Name = "pathTextBox";
            this.pathTextBox.Size = new System.Drawing.Size(318, 20);
            this.pathTextBox.TabIndex = 8;
            this.pathTextBox.EditValueChanged += new System.EventHandler(this.pathTextBox_EditValueChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(groupLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pathTextBox, 1, 2);
            this.tableLayoutPanel1.Controls.Add(pathLabel, 0, 2);
            this.tableLayoutPanel1.Controls.Add(nodeTypeLabel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.buttonEditGroup, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonEditNodeType, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnExtender, 1, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(490, 111);
            this.tableLayoutPanel1.TabIndex = 9;
            // 
            // buttonEditGroup
            // 
            this.buttonEditGroup.Location = new System.Drawing.Point(157, 3);
            this.buttonEditGroup.Name = "buttonEditGroup";
            this.buttonEditGroup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditGroup.Properties.ReadOnly = true;
            this.buttonEditGroup.Size = new System.Drawing.Size(247, 20);
            this.buttonEditGroup.TabIndex = 29;
            this.buttonEditGroup.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditGroup_ButtonClick);
            this.buttonEditGroup.EditValueChanged += new System.EventHandler(this.buttonEditGroup_EditValueChanged);
            // 
            // buttonEditNodeType
            // 
            this.buttonEditNodeType.Location = new System.Drawing.Point(157, 29);
            this.buttonEditNodeType.Name = "buttonEditNodeType";
            this.buttonEditNodeType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditNodeType.Properties.ReadOnly = true;
            this.buttonEditNodeType.Size = new System.Drawing.Size(247, 20);
            this.buttonEditNodeType.TabIndex = 30;
            this.buttonEditNodeType.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditNodeType_ButtonClick);
            this.buttonEditNodeType.EditValueChanged += new System.EventHandler(this.buttonEditNodeType_EditValueChanged);
            // 
            // btnExtender
            // 
            this.btnExtender.Location = new System.Drawing.Point(157, 81);
            this.btnExtender.Name = "btnExtender";
            this.btnExtender.Size = new System.Drawing.Size(127, 23);
            this.btnExtender.TabIndex = 31;
            this.btnExtender.Text = " Add Extender Object";
            this.btnExtender.Click += new System.EventHandler(this.btnExtender_Click);
            // 
            // FormMsGpMessageQueueDestination
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(490, 111);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.groupTextBox);
            this.Controls.Add(this.nodeTypeTextBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.HelpContextKey = 500016;
            this.Name = "FormMsGpMessageQueueDestination";
            this.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultBounds;
            this.Text = "FormGpDestination";
            this.Load += new System.EventHandler(this.FormMsGpMessageQueueDestination_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileDestinationBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nodeTypeTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pathTextBox.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditNodeType.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.TextEdit groupTextBox;
        private DevExpress.XtraEditors.TextEdit nodeTypeTextBox;
        private System.Windows.Forms.BindingSource fileDestinationBindingSource;
        private DevExpress.XtraEditors.TextEdit pathTextBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.ButtonEdit buttonEditGroup;
        private DevExpress.XtraEditors.ButtonEdit buttonEditNodeType;
        private DevExpress.XtraEditors.SimpleButton btnExtender;
    }
}
