#pragma warning disable 1591

#region

using Microsoft.Dexterity.Shell.UI;

using lanleRa.PelroTec.UI.Properties;

#endregion

namespace lanleRa.PelroTec.UI {
    /// <summary>
    ///     Represents the windows form for the Import.
    /// </summary>
    public partial class FormImport {
        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label lblAvailable;
        private System.Windows.Forms.Button btnAvailable;
        private System.Windows.Forms.Button btnSelectFiles;
        private System.Windows.Forms.TreeView treeImport;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnImport;

        /// <summary>
        ///     Disposes all resources used by this entity. 
        /// </summary>
        /// <param name="disposing">
        ///     <c>true</c> to release managed and unmanaged resources; <c>false</c> to release unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///     Required method for Designer support - do not modify the contents of this method with the
        ///     code editor.
        /// </summary>
        private void InitializeComponent() {
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Maps");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Constants");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Dynamics CRM Real-Time Data Source");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Dynamics GP Real-Time Data Source");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Extender Real-Time Data Source");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormImport));
            progressBar1 = new System.Windows.Forms.ProgressBar();
            lblAvailable = new System.Windows.Forms.Label();
            btnAvailable = new System.Windows.Forms.Button();
            btnSelectFiles = new System.Windows.Forms.Button();
            treeImport = new System.Windows.Forms.TreeView();
            btnCancel = new System.Windows.Forms.Button();
            btnImport = new System.Windows.Forms.Button();
            SuspendLayout();

            // 
            // progressBar1
            // 
            progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            progressBar1.Location = new System.Drawing.Point(9, 353);
            progressBar1.Name = "progressBar1";
            progressBar1.Size = new System.Drawing.Size(463, 16);
            progressBar1.TabIndex = 49;
            // 
            // lblAvailable
            // 
            lblAvailable.BackColor = System.Drawing.Color.DarkGray;
            lblAvailable.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblAvailable.Location = new System.Drawing.Point(16, 35);
            lblAvailable.Name = "lblAvailable";
            lblAvailable.Size = new System.Drawing.Size(177, 13);
            lblAvailable.TabIndex = 48;
            lblAvailable.Text = "Import";
            // 
            // btnAvailable
            // 
            btnAvailable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            btnAvailable.BackColor = System.Drawing.Color.DarkGray;
            btnAvailable.Enabled = false;
            btnAvailable.FlatAppearance.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            btnAvailable.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            btnAvailable.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            btnAvailable.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnAvailable.Location = new System.Drawing.Point(9, 32);
            btnAvailable.Name = "btnAvailable";
            btnAvailable.Size = new System.Drawing.Size(463, 20);
            btnAvailable.TabIndex = 47;
            btnAvailable.TabStop = false;
            btnAvailable.UseVisualStyleBackColor = false;
            // 
            // btnSelectFiles
            // 
            btnSelectFiles.Anchor = System.Windows.Forms.AnchorStyles.Top;
            btnSelectFiles.BackColor = System.Drawing.Color.Transparent;
            this.dexButtonProvider.SetButtonType(btnSelectFiles, Microsoft.Dexterity.Shell.UI.DexButtonType.ToolbarWithSeparator);
            btnSelectFiles.FlatAppearance.BorderColor = System.Drawing.SystemColors.ButtonShadow;
            btnSelectFiles.FlatAppearance.BorderSize = 0;
            btnSelectFiles.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            btnSelectFiles.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            btnSelectFiles.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnSelectFiles.Image = Resources.FileBrowse;
            btnSelectFiles.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnSelectFiles.Location = new System.Drawing.Point(2, 0);
            btnSelectFiles.Name = "btnSelectFiles";
            btnSelectFiles.Size = new System.Drawing.Size(91, 24);
            btnSelectFiles.TabIndex = 46;
            btnSelectFiles.Text = "Select Files";
            btnSelectFiles.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnSelectFiles.UseVisualStyleBackColor = false;
            btnSelectFiles.Click += new System.EventHandler(btnSelectFiles_Click);
            // 
            // treeImport
            // 
            treeImport.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            treeImport.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            treeImport.CheckBoxes = true;
            treeImport.Location = new System.Drawing.Point(9, 52);
            treeImport.Name = "treeImport";
            treeNode1.Name = "Maps";
            treeNode1.Text = "Maps";
            treeNode2.Name = "Constants";
            treeNode2.Text = "Constants";
            treeNode3.Name = "CrmDataSource";
            treeNode3.Text = "Dynamics CRM Real-Time Data Source";
            treeNode4.Name = "GpDataSource";
            treeNode4.Text = "Dynamics GP Real-Time Data Source";
            treeNode5.Name = "ExtenderDataSource";
            treeNode5.Text = "Extender Real-Time Data Source";
            treeImport.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4,
            treeNode5});
            treeImport.ShowNodeToolTips = true;
            treeImport.Size = new System.Drawing.Size(463, 285);
            treeImport.TabIndex = 43;
            treeImport.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(treeImport_AfterCheck);
            // 
            // btnCancel
            // 
            btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.dexButtonProvider.SetButtonType(btnCancel, Microsoft.Dexterity.Shell.UI.DexButtonType.ToolbarWithSeparator);
            btnCancel.FlatAppearance.BorderSize = 0;
            btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnCancel.Image = Resources._16_close;
            btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnCancel.Location = new System.Drawing.Point(172, -1);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(72, 24);
            btnCancel.TabIndex = 42;
            btnCancel.Text = "Cancel";
            btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnCancel.UseVisualStyleBackColor = false;
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            // 
            // btnImport
            // 
            btnImport.BackColor = System.Drawing.Color.Transparent;
            this.dexButtonProvider.SetButtonType(btnImport, Microsoft.Dexterity.Shell.UI.DexButtonType.ToolbarWithSeparator);
            btnImport.FlatAppearance.BorderSize = 0;
            btnImport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            btnImport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            btnImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnImport.Image = Resources.uploadimportmap;
            btnImport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnImport.Location = new System.Drawing.Point(97, -1);
            btnImport.Name = "btnImport";
            btnImport.Size = new System.Drawing.Size(72, 24);
            btnImport.TabIndex = 41;
            btnImport.Text = "Import";
            btnImport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            btnImport.UseVisualStyleBackColor = false;
            btnImport.Click += new System.EventHandler(btnImport_Click);
            // 
            // FormImport
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(480, 372);
            Controls.Add(progressBar1);
            Controls.Add(lblAvailable);
            Controls.Add(btnAvailable);
            Controls.Add(btnSelectFiles);
            Controls.Add(treeImport);
            Controls.Add(btnCancel);
            Controls.Add(btnImport);
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            Location = new System.Drawing.Point(0, 0);
            MinimizeBox = false;
            Name = "FormImport";
            Text = "PelroTec Import";
            this.Load += new System.EventHandler(FormImport_Load);
            FormClosed += new System.Windows.Forms.FormClosedEventHandler(FormImport_FormClosed);
            ResumeLayout(false);
        }

        #endregion
    }
} // lanleRa.PelroTec.UI
