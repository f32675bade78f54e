using System;
using System.ComponentModel;
using System.Resources;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using lanleRa.PelroTec.UI;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.UI
{
	public partial class FormDuplicateMap : PelroTecXtraForm
	{
		// Form overrides dispose to clean up the component list.
		[DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		// Required by the Windows Form Designer
		private IContainer components;

		// NOTE: The following procedure is required by the Windows Form Designer
		// It can be modified using the Windows Form Designer.  
		// Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.btnOK = new System.Windows.Forms.Button();
			this.btnRun = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.cmbMap = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtNewName = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtNewDecription = new System.Windows.Forms.TextBox();
			this.cmbCompany = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Anchor = AnchorStyles.Top;
			this.btnOK.BackColor = System.Drawing.Color.Transparent;
			this.btnOK.FlatAppearance.BorderSize = 0;
			this.btnOK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnOK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnOK.FlatStyle = FlatStyle.Flat;
			this.btnOK.Image = Properties.Resources._16_succeeded;
			this.btnOK.ImageAlign = ContentAlignment.MiddleLeft;
			this.btnOK.Location = new System.Drawing.Point(-1, -1);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(72, 24);
            this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			this.btnOK.TextAlign = ContentAlignment.MiddleRight;
			this.btnOK.UseVisualStyleBackColor = false;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnRun
			// 
			this.btnRun.Anchor = AnchorStyles.Top;
			this.btnRun.BackColor = System.Drawing.Color.Transparent;
			this.btnRun.FlatAppearance.BorderSize = 0;
			this.btnRun.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnRun.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnRun.FlatStyle = FlatStyle.Flat;
			this.btnRun.Image = Properties.Resources._18_addselectionrule;
			this.btnRun.ImageAlign = ContentAlignment.MiddleLeft;
			this.btnRun.Location = new System.Drawing.Point(76, -1);
			this.btnRun.Name = "btnRun";
			this.btnRun.Size = new System.Drawing.Size(82, 24);
            this.btnRun.TabIndex = 1;
			this.btnRun.Text = "Duplicate";
			this.btnRun.TextAlign = ContentAlignment.MiddleRight;
			this.btnRun.UseVisualStyleBackColor = false;
			this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(12, 53);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(59, 13);
            this.label1.TabIndex = 2;
			this.label1.Text = "Map ID";
			// 
			// cmbMap
			// 
			this.cmbMap.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbMap.FlatStyle = FlatStyle.Flat;
			this.cmbMap.FormattingEnabled = true;
			this.cmbMap.Location = new System.Drawing.Point(151, 47);
			this.cmbMap.Name = "cmbMap";
			this.cmbMap.Size = new System.Drawing.Size(121, 21);
            this.cmbMap.TabIndex = 3;
			this.cmbMap.SelectionChangeCommitted += new System.EventHandler(this.cmbMap_SelectionChangeCommitted);
			this.cmbMap.SelectedIndexChanged += new System.EventHandler(this.cmbMap_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(12, 72);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(116, 13);
            this.label2.TabIndex = 4;
			this.label2.Text = "Map Description";
			// 
			// txtDescription
			// 
			this.txtDescription.BackColor = System.Drawing.SystemColors.Window;
			this.txtDescription.BorderStyle = BorderStyle.None;
			this.txtDescription.Enabled = false;
			this.txtDescription.Location = new System.Drawing.Point(153, 72);
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new System.Drawing.Size(268, 13);
            this.txtDescription.TabIndex = 5;
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.label3.Location = new System.Drawing.Point(12, 90);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(116, 13);
            this.label3.TabIndex = 6;
			this.label3.Text = "New Map ID";
			// 
			// txtNewName
			// 
			this.txtNewName.BackColor = System.Drawing.SystemColors.Window;
			this.txtNewName.BorderStyle = BorderStyle.None;
			this.txtNewName.Location = new System.Drawing.Point(153, 90);
			this.txtNewName.Name = "txtNewName";
			this.txtNewName.MaxLength = 15;
            this.txtNewName.Size = new System.Drawing.Size(119, 13);
            this.txtNewName.TabIndex = 7;
			this.txtNewName.TextChanged += new System.EventHandler(this.txtNewName_TextChanged);
			this.txtNewName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNewName_KeyPress);
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.label4.Location = new System.Drawing.Point(12, 109);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(136, 13);
            this.label4.TabIndex = 8;
			this.label4.Text = "New Map Description";
			// 
			// txtNewDecription
			// 
			this.txtNewDecription.BackColor = System.Drawing.SystemColors.Window;
			this.txtNewDecription.BorderStyle = BorderStyle.None;
			this.txtNewDecription.Location = new System.Drawing.Point(153, 109);
			this.txtNewDecription.Name = "txtNewDecription";
			this.txtNewDecription.Size = new System.Drawing.Size(268, 13);
            this.txtNewDecription.TabIndex = 9;
			this.txtNewDecription.TextChanged += new System.EventHandler(this.txtNewDecription_TextChanged);
			// 
			// cmbCompany
			// 
			this.cmbCompany.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbCompany.FlatStyle = FlatStyle.Flat;
			this.cmbCompany.FormattingEnabled = true;
			this.cmbCompany.Location = new System.Drawing.Point(151, 137);
			this.cmbCompany.Name = "cmbCompany";
			this.cmbCompany.Size = new System.Drawing.Size(270, 21);
            this.cmbCompany.TabIndex = 10;
			this.cmbCompany.SelectionChangeCommitted += new System.EventHandler(this.cmbCompany_SelectionChangeCommitted);
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.label5.Location = new System.Drawing.Point(12, 143);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(136, 13);
            this.label5.TabIndex = 11;
			this.label5.Text = "Create in Company";
			// 
			// FormDuplicateMap
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(430, 195);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.cmbCompany);
			this.Controls.Add(this.txtNewDecription);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.txtNewName);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtDescription);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cmbMap);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnRun);
			this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.Location = new System.Drawing.Point(0, 0);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormDuplicateMap";
			this.Text = "Duplicate Map";
			this.Load += new System.EventHandler(this.FormRunMap_Load);
			this.ResumeLayout(false);
            this.PerformLayout();

		}

		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnRun;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cmbMap;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtNewName;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtNewDecription;
		private System.Windows.Forms.ComboBox cmbCompany;
		private System.Windows.Forms.Label label5;
	}
}
