namespace lanleRa.PelroTec.UI
{
	public partial class FormTaskRunFile
	{
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(global::lanleRa.PelroTec.UI.FormTaskRunFile));
			this.btnValidate = new global::System.Windows.Forms.Button();
			this.btnCancel = new global::System.Windows.Forms.Button();
			this.btnSave = new global::System.Windows.Forms.Button();
			this.label1 = new global::System.Windows.Forms.Label();
			this.txtFileName = new global::System.Windows.Forms.TextBox();
			this.btnDestinationLookup = new global::System.Windows.Forms.Button();
			this.label2 = new global::System.Windows.Forms.Label();
			this.label3 = new global::System.Windows.Forms.Label();
			this.cmbOnFailure = new global::System.Windows.Forms.ComboBox();
			this.cmbSuccess = new global::System.Windows.Forms.ComboBox();
			this.txtName = new global::System.Windows.Forms.TextBox();
			this.label4 = new global::System.Windows.Forms.Label();
			this.label5 = new global::System.Windows.Forms.Label();
			this.ExitCode = new global::System.Windows.Forms.NumericUpDown();
			this.txtExitCode = new global::System.Windows.Forms.TextBox();
			((global::System.ComponentModel.ISupportInitialize)this.ExitCode).BeginInit();
			this.SuspendLayout();
			//
			// btnValidate
			//
			this.btnValidate.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Top)));
			this.btnValidate.BackColor = global::System.Drawing.Color.Transparent;
			this.dexButtonProvider.SetButtonType(this.btnValidate, Microsoft.Dexterity.Shell.UI.DexButtonType.ToolbarWithSeparator);
			this.btnValidate.FlatAppearance.BorderSize = 0;
			this.btnValidate.FlatAppearance.MouseDownBackColor = global::System.Drawing.Color.Transparent;
			this.btnValidate.FlatAppearance.MouseOverBackColor = global::System.Drawing.Color.Transparent;
			this.btnValidate.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
			this.btnValidate.Font = new global::System.Drawing.Font(
				"Microsoft Sans Serif",
				8.25F,
				global::System.Drawing.FontStyle.Regular,
				global::System.Drawing.GraphicsUnit.Point,
				((byte)(0)));
			this.btnValidate.Image = global::lanleRa.PelroTec.UI.Properties.Resources.ico_18_4703;
			this.btnValidate.ImageAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
			this.btnValidate.Location = new global::System.Drawing.Point(149, 0);
			this.btnValidate.Name = "btnValidate";
			this.btnValidate.Size = new global::System.Drawing.Size(72, 24);
			this.btnValidate.TabIndex = 8;
			this.btnValidate.Text = "Test";
			this.btnValidate.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
			this.btnValidate.UseVisualStyleBackColor = false;
			this.btnValidate.Click += new global::System.EventHandler(this.btnValidate_Click);
			//
			// btnCancel
			//
			this.btnCancel.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Top)));
			this.btnCancel.BackColor = global::System.Drawing.Color.Transparent;
			this.dexButtonProvider.SetButtonType(this.btnCancel, Microsoft.Dexterity.Shell.UI.DexButtonType.ToolbarWithSeparator);
			this.btnCancel.FlatAppearance.BorderSize = 0;
			this.btnCancel.FlatAppearance.MouseDownBackColor = global::System.Drawing.Color.Transparent;
			this.btnCancel.FlatAppearance.MouseOverBackColor = global::System.Drawing.Color.Transparent;
			this.btnCancel.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
			this.btnCancel.Font = new global::System.Drawing.Font(
				"Microsoft Sans Serif",
				8.25F,
				global::System.Drawing.FontStyle.Regular,
				global::System.Drawing.GraphicsUnit.Point,
				((byte)(0)));
			this.btnCancel.Image = global::lanleRa.PelroTec.UI.Properties.Resources._16_close;
			this.btnCancel.ImageAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
			this.btnCancel.Location = new global::System.Drawing.Point(74, 0);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new global::System.Drawing.Size(72, 24);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
			this.btnCancel.UseVisualStyleBackColor = false;
			this.btnCancel.Click += new global::System.EventHandler(this.btnCancel_Click);
			//
			// btnSave
			//
			this.btnSave.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Top)));
			this.btnSave.BackColor = global::System.Drawing.Color.Transparent;
			this.dexButtonProvider.SetButtonType(this.btnSave, Microsoft.Dexterity.Shell.UI.DexButtonType.ToolbarWithSeparator);
			this.btnSave.FlatAppearance.BorderSize = 0;
			this.btnSave.FlatAppearance.MouseDownBackColor = global::System.Drawing.Color.Transparent;
			this.btnSave.FlatAppearance.MouseOverBackColor = global::System.Drawing.Color.Transparent;
			this.btnSave.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
			this.btnSave.Font = new global::System.Drawing.Font(
				"Microsoft Sans Serif",
				8.25F,
				global::System.Drawing.FontStyle.Regular,
				global::System.Drawing.GraphicsUnit.Point,
				((byte)(0)));
			this.btnSave.Image = global::lanleRa.PelroTec.UI.Properties.Resources._16_save;
			this.btnSave.ImageAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
			this.btnSave.Location = new global::System.Drawing.Point(1, 0);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new global::System.Drawing.Size(72, 24);
			this.btnSave.TabIndex = 6;
			this.btnSave.Text = "Save";
			this.btnSave.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
			this.btnSave.UseVisualStyleBackColor = false;
			this.btnSave.Click += new global::System.EventHandler(this.btnSave_Click);
			//
			// label1
			//
			this.label1.Font = new global::System.Drawing.Font(
				"Microsoft Sans Serif",
				8.25F,
				global::System.Drawing.FontStyle.Bold,
				global::System.Drawing.GraphicsUnit.Point,
				((byte)(0)));
			this.dexLabelProvider.SetLinkField(this.label1, "txtFileName");
			this.label1.Location = new global::System.Drawing.Point(12, 124);
			this.label1.Name = "label1";
			this.label1.Size = new global::System.Drawing.Size(35, 13);
			this.label1.TabIndex = 50;
			this.label1.Text = "File";
			//
			// txtFileName
			//
			this.txtFileName.BackColor = global::System.Drawing.SystemColors.Window;
			this.txtFileName.BorderStyle = global::System.Windows.Forms.BorderStyle.None;
			this.txtFileName.Location = new global::System.Drawing.Point(93, 124);
			this.txtFileName.Name = "txtFileName";
			this.txtFileName.Size = new global::System.Drawing.Size(323, 13);
			this.txtFileName.TabIndex = 3;
			this.txtFileName.TextChanged += new global::System.EventHandler(this.txtFileName_TextChanged);
			//
			// btnDestinationLookup
			//
			this.btnDestinationLookup.BackColor = global::System.Drawing.Color.Transparent;
			this.btnDestinationLookup.FlatAppearance.BorderColor = global::System.Drawing.SystemColors.ButtonShadow;
			this.btnDestinationLookup.FlatAppearance.MouseDownBackColor = global::System.Drawing.Color.Transparent;
			this.btnDestinationLookup.FlatAppearance.MouseOverBackColor = global::System.Drawing.Color.Transparent;
			this.btnDestinationLookup.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
			this.btnDestinationLookup.Image = global::lanleRa.PelroTec.UI.Properties.Resources.FileBrowse;
			this.btnDestinationLookup.Location = new global::System.Drawing.Point(418, 120);
			this.btnDestinationLookup.Name = "btnDestinationLookup";
			this.btnDestinationLookup.Size = new global::System.Drawing.Size(20, 20);
			this.btnDestinationLookup.TabIndex = 4;
			this.btnDestinationLookup.TabStop = false;
			this.btnDestinationLookup.UseVisualStyleBackColor = false;
			this.btnDestinationLookup.Click += new global::System.EventHandler(this.btnFileLookup_Click);
			//
			// label2
			//
			this.dexLabelProvider.SetLinkField(this.label2, "cmbOnFailure");
			this.label2.Location = new global::System.Drawing.Point(10, 82);
			this.label2.Name = "label2";
			this.label2.Size = new global::System.Drawing.Size(79, 13);
			this.label2.TabIndex = 71;
			this.label2.Text = "On Failure";
			//
			// label3
			//
			this.dexLabelProvider.SetLinkField(this.label3, "cmbSuccess");
			this.label3.Location = new global::System.Drawing.Point(10, 60);
			this.label3.Name = "label3";
			this.label3.Size = new global::System.Drawing.Size(79, 13);
			this.label3.TabIndex = 70;
			this.label3.Text = "On Success";
			//
			// cmbOnFailure
			//
			this.cmbOnFailure.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbOnFailure.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
			this.cmbOnFailure.FormattingEnabled = true;
			this.cmbOnFailure.Items.AddRange(new object[] {
				"Quit",
				"Go to next step"});
			this.cmbOnFailure.Location = new global::System.Drawing.Point(93, 76);
			this.cmbOnFailure.Name = "cmbOnFailure";
			this.cmbOnFailure.Size = new global::System.Drawing.Size(134, 21);
			this.cmbOnFailure.TabIndex = 2;
			this.cmbOnFailure.SelectionChangeCommitted += new global::System.EventHandler(this.cmbOnFailure_SelectedIndexChanged);
			//
			// cmbSuccess
			//
			this.cmbSuccess.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbSuccess.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
			this.cmbSuccess.FormattingEnabled = true;
			this.cmbSuccess.Items.AddRange(new object[] {
				"Quit",
				"Go to next step"});
			this.cmbSuccess.Location = new global::System.Drawing.Point(93, 54);
			this.cmbSuccess.Name = "cmbSuccess";
			this.cmbSuccess.Size = new global::System.Drawing.Size(134, 21);
			this.cmbSuccess.TabIndex = 1;
			this.cmbSuccess.SelectionChangeCommitted += new global::System.EventHandler(this.cmbSuccess_SelectionChangeCommitted);
			//
			// txtName
			//
			this.txtName.BackColor = global::System.Drawing.SystemColors.Window;
			this.txtName.BorderStyle = global::System.Windows.Forms.BorderStyle.None;
			this.txtName.CharacterCasing = global::System.Windows.Forms.CharacterCasing.Upper;
			this.txtName.Location = new global::System.Drawing.Point(95, 38);
			this.txtName.MaxLength = 32;
			this.txtName.Name = "txtName";
			this.txtName.Size = new global::System.Drawing.Size(130, 13);
			this.txtName.TabIndex = 0;
			this.txtName.TextChanged += new global::System.EventHandler(this.txtName_TextChanged);
			this.txtName.Click += new global::System.EventHandler(this.txtName_TextChanged);
			this.txtName.KeyPress += new global::System.Windows.Forms.KeyPressEventHandler(this.txtName_KeyPress);
			//
			// label4
			//
			this.label4.Font = new global::System.Drawing.Font(
				"Microsoft Sans Serif",
				8.25F,
				global::System.Drawing.FontStyle.Bold,
				global::System.Drawing.GraphicsUnit.Point,
				((byte)(0)));
			this.dexLabelProvider.SetLinkField(this.label4, "txtName");
			this.label4.Location = new global::System.Drawing.Point(12, 38);
			this.label4.Name = "label4";
			this.label4.Size = new global::System.Drawing.Size(56, 13);
			this.label4.TabIndex = 69;
			this.label4.Text = "Name";
			//
			// label5
			//
			this.dexLabelProvider.SetLinkField(this.label5, "txtExitCode");
			this.label5.Location = new global::System.Drawing.Point(12, 143);
			this.label5.Name = "label5";
			this.label5.Size = new global::System.Drawing.Size(77, 13);
			this.label5.TabIndex = 73;
			this.label5.Text = "Exit Code";
			//
			// ExitCode
			//
			this.ExitCode.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right)));
			this.ExitCode.Location = new global::System.Drawing.Point(90, 139);
			this.ExitCode.Maximum = new decimal(new int[] {
				1410065408,
				2,
				0,
				0});
			this.ExitCode.Minimum = new decimal(new int[] {
				1,
				0,
				0,
				0});
			this.ExitCode.Name = "ExitCode";
			this.ExitCode.Size = new global::System.Drawing.Size(58, 20);
			this.ExitCode.TabIndex = 74;
			this.ExitCode.Value = new decimal(new int[] {
				10,
				0,
				0,
				0});
			//
			// txtExitCode
			//
			this.txtExitCode.BackColor = global::System.Drawing.SystemColors.Window;
			this.txtExitCode.BorderStyle = global::System.Windows.Forms.BorderStyle.None;
			this.txtExitCode.Location = new global::System.Drawing.Point(93, 143);
			this.txtExitCode.Name = "txtExitCode";
			this.txtExitCode.Size = new global::System.Drawing.Size(53, 13);
			this.txtExitCode.TabIndex = 5;
			this.txtExitCode.TextChanged += new global::System.EventHandler(this.txtExitCode_TextChanged);
			//
			// FormTaskRunFile
			//
			this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new global::System.Drawing.Size(442, 189);
			this.Controls.Add(this.txtExitCode);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.cmbOnFailure);
			this.Controls.Add(this.cmbSuccess);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.btnDestinationLookup);
			this.Controls.Add(this.txtFileName);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnValidate);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSave);
			this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((global::System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = new global::System.Drawing.Point(0, 0);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormTaskRunFile";
			this.Text = "Task - Run File";
			this.Load += new global::System.EventHandler(this.FormTaskRunFile_Load);
			this.FormClosing += new global::System.Windows.Forms.FormClosingEventHandler(this.FormTaskRunFile_FormClosing);
			((global::System.ComponentModel.ISupportInitialize)this.ExitCode).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private global::lanleRa.PelroTec.Engine.MessageHelper _message;
		private global::System.ComponentModel.IContainer components;
		private global::System.Windows.Forms.Button btnValidate;
		private global::System.Windows.Forms.Button btnCancel;
		private global::System.Windows.Forms.Button btnSave;
		private global::System.Windows.Forms.Label label1;
		private global::System.Windows.Forms.TextBox txtFileName;
		private global::System.Windows.Forms.Button btnDestinationLookup;
		private global::System.Windows.Forms.Label label2;
		private global::System.Windows.Forms.Label label3;
		private global::System.Windows.Forms.ComboBox cmbOnFailure;
		private global::System.Windows.Forms.ComboBox cmbSuccess;
		private global::System.Windows.Forms.TextBox txtName;
		private global::System.Windows.Forms.Label label4;
		private global::lanleRa.PelroTec.Engine.TaskRunFile _task;
		private bool _safeClose;
		private global::lanleRa.PelroTec.Engine.Map _map;
		private bool _addToCollection;
		private global::System.Windows.Forms.Label label5;
		private global::System.Windows.Forms.NumericUpDown ExitCode;
		private global::System.Windows.Forms.TextBox txtExitCode;
		private FormTasks _formTasks;
	}
}
