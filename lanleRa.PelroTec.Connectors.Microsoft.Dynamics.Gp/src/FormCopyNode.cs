/*
 * Shows a mapping's technical name and current display name read-only, and lets the user type a
 * new display name for a copy. The Copy button is enabled only while all three boxes hold
 * non-blank text, re-checked on load and on every edit of the new name. Copy builds a new name
 * entry on the same association, using the typed name and the node type's next sequence. It adds
 * that entry to the association's name list and closes, so the caller sees the copy through the
 * object it passed in.
 */
using System;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
	public class FormCopyNode : PelroTecXtraForm 
	{
		/// <summary>
		/// Entry being copied; its association receives the new name, and its names fill the
		/// read-only boxes.
		/// </summary>
		private NodeToNodeTypeAssociationName _assocName;

		private System.ComponentModel.IContainer components = null;
		private TableLayoutPanel tableLayoutPanel1;
		private DevExpress.XtraEditors.SimpleButton btnCopy;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.TextEdit txtTechnicalName;
		private DevExpress.XtraEditors.TextEdit txtDisplayName;
		private DevExpress.XtraEditors.TextEdit txtNewName;

		public FormCopyNode(NodeToNodeTypeAssociationName assocName)
		{
			InitializeComponent();

			_assocName = assocName;
		}

		private void FormCopyNode_Load(object sender, EventArgs e)
		{
			txtTechnicalName.Text = _assocName.NodeTechnicalName;
			txtDisplayName.Text = _assocName.DisplayName;

			// Runs after the read-only boxes are filled, so Copy starts disabled because the
			// new-name box is still empty.
			SetFormControls();
		}

		private void FormCopyNode_FormClosing(object sender, FormClosingEventArgs e)
		{
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void btnCopy_Click(object sender, EventArgs e)
		{
			//Create a new name association with the new display name
			NodeToNodeTypeAssociationName newAssocName = new NodeToNodeTypeAssociationName(_assocName.NodeToNodeTypeAssociation,  txtNewName.Text, _assocName.NodeToNodeTypeAssociation.NodeType.GetNextNodeAssociationSequence());
			// The copy shares the source's association; only the display name and sequence differ.
			_assocName.NodeToNodeTypeAssociation.NodeToNodeTypeAssociationNames.Add(newAssocName);

			Close();
		}

		private void txtNewName_EditValueChanged(object sender, EventArgs e)
		{
			SetFormControls();
		}

		private void SetFormControls()
		{
			// Trim makes whitespace-only text count as empty, so a new name of "   " keeps Copy
			// disabled.
			bool isValid = string.IsNullOrEmpty(txtDisplayName.Text.Trim()) == false;

			isValid = isValid && string.IsNullOrEmpty(txtNewName.Text.Trim()) == false;

			isValid = isValid && string.IsNullOrEmpty(txtTechnicalName.Text.Trim()) == false;

			btnCopy.Enabled = isValid;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			tableLayoutPanel1 = new TableLayoutPanel();
			btnCopy = new DevExpress.XtraEditors.SimpleButton();
			btnCancel = new DevExpress.XtraEditors.SimpleButton();
			labelControl1 = new DevExpress.XtraEditors.LabelControl();
			labelControl2 = new DevExpress.XtraEditors.LabelControl();
			labelControl3 = new DevExpress.XtraEditors.LabelControl();
			txtTechnicalName = new DevExpress.XtraEditors.TextEdit();
			txtDisplayName = new DevExpress.XtraEditors.TextEdit();
			txtNewName = new DevExpress.XtraEditors.TextEdit();
			tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)txtTechnicalName.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)txtDisplayName.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)txtNewName.Properties).BeginInit();
			SuspendLayout();

			tableLayoutPanel1.ColumnCount = 4;
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 109F));
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 73.24723F));
			tableLayoutPanel1.Controls.Add(btnCopy, 2, 3);
			tableLayoutPanel1.Controls.Add(btnCancel, 3, 3);
			tableLayoutPanel1.Controls.Add(labelControl1, 0, 0);
			tableLayoutPanel1.Controls.Add(labelControl2, 0, 1);
			tableLayoutPanel1.Controls.Add(labelControl3, 0, 2);
			tableLayoutPanel1.Controls.Add(txtTechnicalName, 1, 0);
			tableLayoutPanel1.Controls.Add(txtDisplayName, 1, 1);
			tableLayoutPanel1.Controls.Add(txtNewName, 1, 2);
			tableLayoutPanel1.Dock = DockStyle.Fill;
			tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			tableLayoutPanel1.RowCount = 4;
			tableLayoutPanel1.RowStyles.Add(new RowStyle());
			tableLayoutPanel1.RowStyles.Add(new RowStyle());
			tableLayoutPanel1.RowStyles.Add(new RowStyle());
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			tableLayoutPanel1.Size = new System.Drawing.Size(365, 109);
			tableLayoutPanel1.TabIndex = 0;

			btnCopy.Location = new System.Drawing.Point(206, 81);
			btnCopy.Name = "btnCopy";
			btnCopy.Size = new System.Drawing.Size(75, 23);
			btnCopy.TabIndex = 1;
			btnCopy.Text = "Copy";
			btnCopy.Click += new EventHandler(btnCopy_Click);

			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new System.Drawing.Point(287, 81);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size(75, 23);
			btnCancel.TabIndex = 2;
			btnCancel.Text = "Cancel";
			btnCancel.Click += new EventHandler(btnCancel_Click);

			labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			labelControl1.Dock = DockStyle.Fill;
			labelControl1.Location = new System.Drawing.Point(3, 3);
			labelControl1.Name = "labelControl1";
			labelControl1.Size = new System.Drawing.Size(88, 20);
			labelControl1.TabIndex = 2;
			labelControl1.Text = "Technical Name";

			labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			labelControl2.Dock = DockStyle.Fill;
			labelControl2.Location = new System.Drawing.Point(3, 29);
			labelControl2.Name = "labelControl2";
			labelControl2.Size = new System.Drawing.Size(88, 20);
			labelControl2.TabIndex = 3;
			labelControl2.Text = "Display Name";

			labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			labelControl3.Dock = DockStyle.Fill;
			labelControl3.Location = new System.Drawing.Point(3, 55);
			labelControl3.Name = "labelControl3";
			labelControl3.Size = new System.Drawing.Size(88, 20);
			labelControl3.TabIndex = 4;
			labelControl3.Text = "New Display Name";

			tableLayoutPanel1.SetColumnSpan(txtTechnicalName, 3);
			txtTechnicalName.Dock = DockStyle.Fill;
			txtTechnicalName.Location = new System.Drawing.Point(97, 3);
			txtTechnicalName.Name = "txtTechnicalName";
			txtTechnicalName.Properties.ReadOnly = true;
			txtTechnicalName.Size = new System.Drawing.Size(265, 20);
			txtTechnicalName.TabIndex = 5;

			tableLayoutPanel1.SetColumnSpan(txtDisplayName, 3);
			txtDisplayName.Dock = DockStyle.Fill;
			txtDisplayName.Location = new System.Drawing.Point(97, 29);
			txtDisplayName.Name = "txtDisplayName";
			txtDisplayName.Properties.ReadOnly = true;
			txtDisplayName.Size = new System.Drawing.Size(265, 20);
			txtDisplayName.TabIndex = 6;

			tableLayoutPanel1.SetColumnSpan(txtNewName, 3);
			txtNewName.Dock = DockStyle.Fill;
			txtNewName.Location = new System.Drawing.Point(97, 55);
			txtNewName.Name = "txtNewName";
			txtNewName.Size = new System.Drawing.Size(265, 20);
			txtNewName.TabIndex = 0;
			txtNewName.EditValueChanged += new EventHandler(txtNewName_EditValueChanged);

			AcceptButton = btnCopy;
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = btnCancel;
			ClientSize = new System.Drawing.Size(365, 109);
			Controls.Add(tableLayoutPanel1);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			HelpContextKey = 500025;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FormCopyNode";
			Text = "Copy Dynamics GP Node";
			FormClosing += new FormClosingEventHandler(FormCopyNode_FormClosing);
			Load += new EventHandler(FormCopyNode_Load);
			tableLayoutPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)txtTechnicalName.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)txtDisplayName.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)txtNewName.Properties).EndInit();
			ResumeLayout(false);
		}
	}
}
