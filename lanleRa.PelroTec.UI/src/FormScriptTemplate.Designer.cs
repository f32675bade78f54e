namespace lanleRa.PelroTec.UI
{
    partial class FormScriptTemplate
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
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            this.label1 = new lanleRa.PelroTec.Common.ScLabel();
            this.txtDescription = new DevExpress.XtraEditors.TextEdit();
            this.rbCsharp = new System.Windows.Forms.RadioButton();
            this.rbVB = new System.Windows.Forms.RadioButton();
            this.lblScript = new lanleRa.PelroTec.Common.ScLabel();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Required = true;
            this.label1.Location = new System.Drawing.Point(15, 52);
            this.label1.Name = "label1";
            this.label1.Text = "Description";
            // 
            // txtDescription
            // 
            this.txtDescription.BackColor = System.Drawing.SystemColors.Window;
            this.txtDescription.Location = new System.Drawing.Point(105, 50);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(648, 13);
            this.txtDescription.TabIndex = 1;
            this.txtDescription.TextChanged += new System.EventHandler(this.txtDescription_TextChanged);
            // 
            // rbCsharp
            // 
            this.rbCsharp.AutoSize = true;
            this.rbCsharp.Location = new System.Drawing.Point(438, 40);
            this.rbCsharp.Name = "rbCsharp";
            this.rbCsharp.Size = new System.Drawing.Size(40, 17);
            this.rbCsharp.TabIndex = 0;
            this.rbCsharp.TabStop = true;
            this.rbCsharp.Text = "C#";
            this.rbCsharp.UseVisualStyleBackColor = true;
            this.rbCsharp.CheckedChanged += new System.EventHandler(this.rbCsharp_CheckedChanged);
            // 
            // rbVB
            // 
            this.rbVB.AutoSize = true;
            this.rbVB.Location = new System.Drawing.Point(493, 40);
            this.rbVB.Name = "rbVB";
            this.rbVB.Size = new System.Drawing.Size(37, 17);
            this.rbVB.TabIndex = 1;
            this.rbVB.TabStop = true;
            this.rbVB.Text = "VB";
            this.rbVB.UseVisualStyleBackColor = true;
            this.rbVB.CheckedChanged += new System.EventHandler(this.rbVB_CheckedChanged);
            // 
            // lblScript
            // 
            this.lblScript.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblScript.Required = false;
            this.lblScript.Location = new System.Drawing.Point(15, 50);
            this.lblScript.Name = "lblScript";
            this.lblScript.Size = new System.Drawing.Size(77, 13);
            this.lblScript.Text = "Highlight Syntax";
            // 
            // FormScriptTemplate
            // 
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.rbCsharp);
            this.Controls.Add(this.rbVB);
            this.Controls.Add(this.lblScript);
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "FormScriptTemplate";
            this.Text = "Script Template";
            this.HelpContextKey = 100048;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public lanleRa.PelroTec.Common.ScLabel label1;
        public DevExpress.XtraEditors.TextEdit txtDescription;
        private System.Windows.Forms.RadioButton rbCsharp;
        private System.Windows.Forms.RadioButton rbVB;
        public lanleRa.PelroTec.Common.ScLabel lblScript;
    }
}
