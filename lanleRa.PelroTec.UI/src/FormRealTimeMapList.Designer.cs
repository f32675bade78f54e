namespace lanleRa.PelroTec.UI
{
    partial class FormRealTimeMapList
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRealTimeMapList));
            this.dgvMaps = new System.Windows.Forms.DataGridView();
            this.bindingDataSource = new System.Windows.Forms.BindingSource(this.components);
            this.btnMapSequence = new System.Windows.Forms.Button();
            this.btnProcess = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMaps)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingDataSource)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvMaps
            // 
            this.dgvMaps.AllowDrop = true;
            this.dgvMaps.AllowUserToAddRows = false;
            this.dgvMaps.AllowUserToDeleteRows = false;
            this.dgvMaps.AllowUserToResizeColumns = false;
            this.dgvMaps.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Gainsboro;
            this.dgvMaps.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvMaps.AutoGenerateColumns = false;
            this.dgvMaps.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvMaps.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMaps.DataSource = this.bindingDataSource;
            this.dgvMaps.Location = new System.Drawing.Point(13, 45);
            this.dgvMaps.MultiSelect = false;
            this.dgvMaps.Name = "dgvMaps";
            this.dgvMaps.RowHeadersVisible = false;
            this.dgvMaps.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMaps.Size = new System.Drawing.Size(650, 329);
            this.dgvMaps.TabIndex = 1;
            this.dgvMaps.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMaps_CellValueChanged);
            // 
            // btnMapSequence
            // 
            this.btnMapSequence.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnMapSequence.BackColor = System.Drawing.Color.Transparent;
            this.btnMapSequence.FlatAppearance.BorderSize = 0;
            this.btnMapSequence.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnMapSequence.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnMapSequence.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMapSequence.Image = ((System.Drawing.Image)(resources.GetObject("btnMapSequence.Image")));
            this.btnMapSequence.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMapSequence.Location = new System.Drawing.Point(75, 0);
            this.btnMapSequence.Name = "btnMapSequence";
            this.btnMapSequence.Size = new System.Drawing.Size(120, 24);
            this.btnMapSequence.TabIndex = 2;
            this.btnMapSequence.Text = "Map Sequence";
            this.btnMapSequence.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnMapSequence.UseVisualStyleBackColor = false;
            this.btnMapSequence.Click += new System.EventHandler(this.btnMapSequence_Click);
            // 
            // btnProcess
            // 
            this.btnProcess.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnProcess.BackColor = System.Drawing.Color.Transparent;
            this.btnProcess.FlatAppearance.BorderSize = 0;
            this.btnProcess.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnProcess.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnProcess.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnProcess.Image = global::lanleRa.PelroTec.UI.Properties.Resources.ico_18_4703;
            this.btnProcess.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnProcess.Location = new System.Drawing.Point(0, 0);
            this.btnProcess.Name = "btnProcess";
            this.btnProcess.Size = new System.Drawing.Size(72, 24);
            this.btnProcess.TabIndex = 3;
            this.btnProcess.Text = "Process";
            this.btnProcess.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnProcess.UseVisualStyleBackColor = false;
            this.btnProcess.Click += new System.EventHandler(this.btnProcess_Click);
            // 
            // FormRealTimeMapList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(674, 412);
            this.Controls.Add(this.btnProcess);
            this.Controls.Add(this.btnMapSequence);
            this.Controls.Add(this.dgvMaps);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.Name = "FormRealTimeMapList";
            this.Text = "Real Time Map List";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormRealTimeMapList_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMaps)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingDataSource)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.DataGridView dgvMaps;
        private System.Windows.Forms.BindingSource bindingDataSource;
        private System.Windows.Forms.Button btnMapSequence;
        private System.Windows.Forms.Button btnProcess;
    }
}
