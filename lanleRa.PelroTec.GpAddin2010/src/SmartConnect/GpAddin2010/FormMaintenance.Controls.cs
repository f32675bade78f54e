/*
 * Designer half of the maintenance form. It builds a fixed-size window with a cache checkbox that
 * starts checked but disabled, a Process button and a progress bar. It also wires the Process
 * click, Load and FormClosing handlers.
 */
namespace lanleRa.PelroTec.GpAddin2010
{
    partial class FormMaintenance
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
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
        ///  Method required for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkLoadGpCache = new System.Windows.Forms.CheckBox();
            this.btnProcess = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // chkLoadGpCache
            // 
            this.chkLoadGpCache.AutoSize = true;
            this.chkLoadGpCache.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkLoadGpCache.Checked = true;
            this.chkLoadGpCache.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLoadGpCache.Enabled = false;
            this.chkLoadGpCache.Location = new System.Drawing.Point(12, 12);
            this.chkLoadGpCache.Name = "chkLoadGpCache";
            this.chkLoadGpCache.Size = new System.Drawing.Size(158, 17);
            this.chkLoadGpCache.TabIndex = 5;
            this.chkLoadGpCache.Text = "Create GP Resource Cache";
            this.chkLoadGpCache.UseVisualStyleBackColor = true;
            // 
            // btnProcess
            // 
            this.btnProcess.BackColor = System.Drawing.SystemColors.Control;
            this.btnProcess.Location = new System.Drawing.Point(12, 32);
            this.btnProcess.Name = "btnProcess";
            this.btnProcess.Size = new System.Drawing.Size(75, 23);
            this.btnProcess.TabIndex = 0;
            this.btnProcess.Text = "Process";
            this.btnProcess.UseVisualStyleBackColor = false;
            this.btnProcess.Click += new System.EventHandler(this.btnProcess_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(91, 32);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(285, 23);
            this.progressBar1.TabIndex = 7;
            // 
            // FormMaintenance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(388, 71);
            this.ControlArea = false;
            this.Controls.Add(this.chkLoadGpCache);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.btnProcess);
            this.HResizeable = false;
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMaintenance";
            this.StatusArea = false;
            this.Text = "SmartConnect Maintenance";
            this.VResizeable = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMaintenance_FormClosing);
            this.Load += new System.EventHandler(this.FormMaintenance_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// The maintenance worker reads this checkbox to decide whether to build the cache. The
        /// user can only change it once a run's progress worker has completed and re-enabled it.
        /// </summary>
        private System.Windows.Forms.Button btnProcess;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.CheckBox chkLoadGpCache;
    }
}
