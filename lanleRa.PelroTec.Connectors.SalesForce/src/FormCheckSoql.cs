/*
 * Shows the generated SalesForce query for a query, change or real-time data source in a read-only
 * editor, and lets permitted users unlock and edit it. Each constructor stores exactly one source
 * and its query. Load sets whether the Edit button is visible from the user's permissions and
 * fills the editor. Edits mark the form as changed, and OK, Cancel and closing the window all ask
 * whether to save, writing the text back through HandleSave on Yes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.SalesForce
{
	public class FormCheckSoql : PelroTecXtraForm
	{
		private String _soql;
		private String _original;
		private bool _changed;
		private SalesForceQueryDataSource _queryDataSource;
		private SalesForceRealTimeDataSource _realDataSource;
		private SalesForceChangeDataSource _changeDataSource;

		private IContainer components;
		private SimpleButton btnOk;
		private SimpleButton btnCancel;
		private MemoEdit txtSoql;
		private SimpleButton btnEdit;

		/// <summary>
		/// Returns the SalesForce connector for this data source
		/// </summary>
		private SalesForceConnector _salesForceConnector
		{
			get
			{
				// Checks the sources in a fixed order and returns null when none is set or the
				// cast fails.
				if (_queryDataSource != null)
					return _queryDataSource._connector;
				else if (_realDataSource != null)
					return _realDataSource.Connector as SalesForceConnector;
				else if (_changeDataSource != null)
					return _changeDataSource.Connector as SalesForceConnector;
				return null;
			}
		}

		public FormCheckSoql(SalesForceQueryDataSource queryDataSource)
		{
			InitializeComponent();

			_queryDataSource = queryDataSource;
			_soql = _queryDataSource.ParsedSFQuery;
		}

		public FormCheckSoql(SalesForceChangeDataSource changeDataSource)
		{
			InitializeComponent();

			_changeDataSource = changeDataSource;
			_soql = _changeDataSource.ParsedSFQuery;
		}

		public FormCheckSoql(SalesForceRealTimeDataSource realDataSource)
		{
			InitializeComponent();

			_realDataSource = realDataSource;
			_soql = _realDataSource.ParsedSFQuery;
		}

		private void FormCheckSoql_Load(object sender, EventArgs e)
		{
			try
			{
				// First throws when the user has no SalesForce permission entry, which sends
				// control to the catch below.
				var sfCon = Setup.User.ConnectorPermissions.Where(c => c.Connector is SalesForceConnector).First() as SalesForceConnectorPermission;
				if (sfCon == null || !sfCon.AllowSOQLEdit)
					btnEdit.Visible = false;
			}
			catch (Exception)
			{
				// If a connector can be reached its permission for the user decides the Edit
				// button, and otherwise only admins keep it.
				if (_salesForceConnector != null)
				{
					var perm = _salesForceConnector.GetUserPermission(Setup.User) as SalesForceConnectorPermission;
					if (perm == null || !perm.AllowSOQLEdit)
						btnEdit.Visible = false;
				}
				else if (!Setup.User.CheckIsAdmin())
					btnEdit.Visible = false;
			}

			txtSoql.Text = _soql;
			// Setting Text above fires TextChanged, which marks the form as changed whenever the
			// text differs from _soql, so this reset keeps an untouched form from prompting.
			_changed = false;
		}

		private void txtSoql_TextChanged(object sender, EventArgs e)
		{
			if (txtSoql.Text != _soql)
			{
				// The stored text is trimmed, so typing "SELECT Id " over "SELECT Id" marks a
				// change but stores "SELECT Id".
				_soql = txtSoql.Text.Trim();
				_changed = true;
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			if (!_changed)
			{
				Close();
				return;
			}

			switch (XtraMessageBox.Show("You have made changes to this query. Do you want to save your changes?", "SalesForce", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
			{
				case DialogResult.Cancel:
					return;
				case DialogResult.No:
					// Cleared before Close so that FormClosing does not ask the same question
					// again.
					_changed = false;
					Close();
					break;
				case DialogResult.Yes:
					HandleSave();
					_changed = false;
					Close();
					break;
			}
		}

		private void HandleSave()
		{
			// Writes the text back to whichever single source the constructor stored.
			if (_queryDataSource != null)
				_queryDataSource.ParsedSFQuery = _soql;
			else if (_changeDataSource != null)
				_changeDataSource.ParsedSFQuery = _soql;
			else if (_realDataSource != null)
				_realDataSource.ParsedSFQuery = _soql;
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			if (!_changed)
			{
				Close();
				return;
			}

			switch (XtraMessageBox.Show("You have made changes to this query. Do you want to save your changes?", "SalesForce", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
			{
				case DialogResult.Cancel:
					return;
				case DialogResult.No:
					_changed = false;
					Close();
					break;
				case DialogResult.Yes:
					HandleSave();
					_changed = false;
					Close();
					break;
			}
		}

		private void FormCheckSoql_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (!_changed)
				return;

			switch (XtraMessageBox.Show("You have made changes to this query. Do you want to save your changes?", "SalesForce", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
			{
				case DialogResult.Cancel:
					// Keeps the window open with the edit still pending.
					e.Cancel = true;
					return;
				case DialogResult.Yes:
					HandleSave();
					break;
			}
		}

		private void btnEdit_Click(object sender, EventArgs e)
		{
			// The editor starts read-only, so no edit and no save prompt can happen until Edit is
			// clicked.
			txtSoql.Properties.ReadOnly = false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			btnOk = new SimpleButton();
			btnCancel = new SimpleButton();
			txtSoql = new MemoEdit();
			btnEdit = new SimpleButton();
			((ISupportInitialize)txtSoql.Properties).BeginInit();
			SuspendLayout();
			// 
			// btnOk
			// 
			btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnOk.Location = new Point(628, 351);
			btnOk.Name = "btnOk";
			btnOk.Size = new Size(66, 23);
			btnOk.TabIndex = 0;
			btnOk.Text = "OK";
			btnOk.Click += new EventHandler(btnOk_Click);
			// 
			// btnCancel
			// 
			btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnCancel.Location = new Point(547, 351);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new Size(75, 23);
			btnCancel.TabIndex = 1;
			btnCancel.Text = "Cancel";
			btnCancel.Click += new EventHandler(btnCancel_Click);
			// 
			// txtSoql
			// 
			txtSoql.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			txtSoql.Location = new Point(3, 2);
			txtSoql.Name = "txtSoql";
			txtSoql.Properties.ReadOnly = true;
			txtSoql.Size = new Size(691, 343);
			txtSoql.TabIndex = 2;
			txtSoql.TextChanged += new EventHandler(txtSoql_TextChanged);
			// 
			// btnEdit
			// 
			btnEdit.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnEdit.Location = new Point(466, 351);
			btnEdit.Name = "btnEdit";
			btnEdit.Size = new Size(75, 23);
			btnEdit.TabIndex = 3;
			btnEdit.Text = "Edit";
			btnEdit.Click += new EventHandler(btnEdit_Click);
			// 
			// FormCheckSoql
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(698, 378);
			Controls.Add(btnEdit);
			Controls.Add(txtSoql);
			Controls.Add(btnCancel);
			Controls.Add(btnOk);
			HelpContextKey = 900000;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FormCheckSoql";
			StartPosition = FormStartPosition.WindowsDefaultLocation;
			Text = "SalesForce Object Query Language";
			FormClosing += new FormClosingEventHandler(FormCheckSoql_FormClosing);
			Load += new EventHandler(FormCheckSoql_Load);
			((ISupportInitialize)txtSoql.Properties).EndInit();
			ResumeLayout(false);
		}
	}
}
