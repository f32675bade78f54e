namespace lanleRa.PelroTec.UI
{
    partial class FormExport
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
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Maps");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Constants");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Dynamics CRM Real-Time Data Sources");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Dynamics GP Real-Time Data Sources");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Extender Real-Time Data Source");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormExport));
            this.btnExport = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.treeExport = new System.Windows.Forms.TreeView();
            this.txtFile = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.lblAvailable = new System.Windows.Forms.Label();
            this.btnAvailable = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.chkMultiple = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // btnExport
            // 
            this.btnExport.BackColor = System.Drawing.Color.Transparent;
            this.dexButtonProvider.SetButtonType(this.btnExport, Microsoft.Dexterity.Shell.UI.DexButtonType.ToolbarWithSeparator);
            this.btnExport.FlatAppearance.BorderSize = 0;
            this.btnExport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnExport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExport.Image = global::lanleRa.PelroTec.UI.Properties.Resources.uploadimportmap;
            this.btnExport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnExport.Location = new System.Drawing.Point(-2, 0);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(72, 24);
            this.btnExport.TabIndex = 0;
            this.btnExport.Text = "Export";
            this.btnExport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnExport.UseVisualStyleBackColor = false;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.dexButtonProvider.SetButtonType(this.btnCancel, Microsoft.Dexterity.Shell.UI.DexButtonType.ToolbarWithSeparator);
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Image = global::lanleRa.PelroTec.UI.Properties.Resources._16_close;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(73, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(72, 24);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // treeExport
            // 
            this.treeExport.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeExport.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeExport.CheckBoxes = true;
            this.treeExport.Location = new System.Drawing.Point(2, 101);
            this.treeExport.Name = "treeExport";
            treeNode1.Name = "nodeMaps";
            treeNode1.Text = "Maps";
            treeNode2.Name = "nodeConstants";
            treeNode2.Text = "Constants";
            treeNode3.Name = "CrmPluginDatasources";
            treeNode3.Text = "Dynamics CRM Real-Time Data Sources";
            treeNode4.Name = "GpDataSources";
            treeNode4.Text = "Dynamics GP Real-Time Data Sources";
            treeNode5.Name = "ExtenderDataSource";
            treeNode5.Text = "Extender Real-Time Data Source";
            this.treeExport.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4,
            treeNode5});
            this.treeExport.ShowNodeToolTips = true;
            this.treeExport.Size = new System.Drawing.Size(463, 233);
            this.treeExport.TabIndex = 2;
            this.treeExport.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeExport_AfterCheck);
            // 
            // txtFile
            // 
            this.txtFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFile.BackColor = System.Drawing.SystemColors.Window;
            this.txtFile.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtFile.Enabled = false;
            this.txtFile.Location = new System.Drawing.Point(81, 42);
            this.txtFile.Name = "txtFile";
            this.txtFile.Size = new System.Drawing.Size(363, 13);
            this.txtFile.TabIndex = 3;
            // 
            // label1
            // 
            this.dexLabelProvider.SetLinkField(this.label1, "txtFile");
            this.label1.Location = new System.Drawing.Point(4, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Xml File";
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.BackColor = System.Drawing.Color.Transparent;
            this.dexButtonProvider.SetButtonType(this.button1, Microsoft.Dexterity.Shell.UI.DexButtonType.Field);
            this.button1.FlatAppearance.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.button1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.button1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Image = global::lanleRa.PelroTec.UI.Properties.Resources.FileBrowse;
            this.button1.Location = new System.Drawing.Point(445, 38);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(20, 20);
            this.button1.TabIndex = 5;
            this.button1.TabStop = false;
            this.button1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // lblAvailable
            // 
            this.lblAvailable.BackColor = System.Drawing.Color.DarkGray;
            this.lblAvailable.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAvailable.Location = new System.Drawing.Point(5, 85);
            this.lblAvailable.Name = "lblAvailable";
            this.lblAvailable.Size = new System.Drawing.Size(177, 13);
            this.lblAvailable.TabIndex = 39;
            this.lblAvailable.Text = "Export";
            // 
            // btnAvailable
            // 
            this.btnAvailable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAvailable.BackColor = System.Drawing.Color.DarkGray;
            this.btnAvailable.Enabled = false;
            this.btnAvailable.FlatAppearance.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            this.btnAvailable.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAvailable.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAvailable.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAvailable.Location = new System.Drawing.Point(2, 81);
            this.btnAvailable.Name = "btnAvailable";
            this.btnAvailable.Size = new System.Drawing.Size(463, 20);
            this.btnAvailable.TabIndex = 38;
            this.btnAvailable.TabStop = false;
            this.btnAvailable.UseVisualStyleBackColor = false;
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(2, 350);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(463, 16);
            this.progressBar1.TabIndex = 40;
            // 
            // chkMultiple
            // 
            this.chkMultiple.AutoSize = true;
            this.chkMultiple.Location = new System.Drawing.Point(6, 61);
            this.chkMultiple.Name = "chkMultiple";
            this.chkMultiple.Size = new System.Drawing.Size(140, 17);
            this.chkMultiple.TabIndex = 41;
            this.chkMultiple.Text = "Create separate xml files";
            this.chkMultiple.UseVisualStyleBackColor = true;
            this.chkMultiple.CheckedChanged += new System.EventHandler(this.chkMultiple_CheckedChanged);
            // 
            // FormExport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(470, 369);
            this.Controls.Add(this.chkMultiple);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.lblAvailable);
            this.Controls.Add(this.btnAvailable);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtFile);
            this.Controls.Add(this.treeExport);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnExport);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "FormExport";
            this.Text = "PelroTec Export";
            this.Load += new System.EventHandler(this.FormExport_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormExport_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TreeView treeExport;
        private System.Windows.Forms.TextBox txtFile;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label lblAvailable;
        private System.Windows.Forms.Button btnAvailable;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.CheckBox chkMultiple;
    }
}
