/*
 * Edits one change-data-source record in place, through a borderless panel of lookups and check
 * boxes. On load it fills the company and type lookups, shows the record's stored values and can
 * lock the type and ID on an existing record. After load, each control's change handler writes its
 * value back to the record and marks the owning map dirty. The _isLoading flag keeps those
 * handlers from marking the map dirty while the form is filling itself. Most type, ID and company
 * changes go through HandleChanges, which clears the record and rebuilds it from the controls.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Engine;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
	/// <summary>
	/// Form for selecting the eXtender resource that serves as a change data source.
	/// </summary>
	public class FormExtenderChangeDataSource : PelroTecXtraForm
	{
		/// <summary>
		/// The record being edited; handlers write straight into it, so changes land without a
		/// separate save step.
		/// </summary>
		private ExtenderChangeDataSource _extenderChangeDataSource;
		private ExtenderHelper _extenderHelper;
		/// <summary>
		/// True only while InitializeUI runs, so events raised by filling and showing stored values
		/// never set Map.IsDirty.
		/// </summary>
		private bool _isLoading = false;
		private IContainer components;
		private ScLabel label3;
		private ScLabel label1;
		private LookUpEdit cmbExtenderType;
		private LookUpEdit cmbExtenderID;
		private CheckEdit chkEnabled;
		private GroupControl groupBox1;
		private CheckEdit chkDelete;
		private CheckEdit chkUpdate;
		private CheckEdit chkCreate;
		private TextBox txtPhysicalName;
		private ScLabel label2;
		private LookUpEdit cmbCompany;
		private TextBox txtInterCompany;
		#region Constructors

		public FormExtenderChangeDataSource(ExtenderChangeDataSource extenderChangeDataSource, bool createNew)
		{
			// The form keeps this reference rather than a copy; every handler below mutates it.
			_extenderChangeDataSource = (ExtenderChangeDataSource)extenderChangeDataSource;
			_extenderHelper = new ExtenderHelper();
			InitializeComponent();

		}
		#endregion

		private void FormMsCrmChangeDataSource_Load(object sender, EventArgs e)
		{
			// The flag is raised before and lowered after InitializeUI, so any user edit after
			// load counts as a change.
			_isLoading = true;
			InitializeUI();
			_isLoading = false;
		}

		private void InitializeUI()
		{

			// The lookups must be bound before ShowExisting, or the stored company, type and ID
			// would have no matching rows to select.
			FillCompanies();
			FillExtenderObjects();
			ShowExisting();

			// If intercompany if not specified in the resource, then
			// set the connector defined intercompany.
			if (string.IsNullOrEmpty(_extenderChangeDataSource.InterCompanyId) && !string.IsNullOrEmpty(MsGpConnector.Instance.InterCompanyId))
			{
				// Seeds a blank record with the connector-wide company, both on screen and in the
				// hidden text box HandleChanges reads.
				_extenderChangeDataSource.InterCompanyId = MsGpConnector.Instance.InterCompanyId;
				this.txtInterCompany.Text = MsGpConnector.Instance.InterCompanyId;
				cmbCompany.EditValue = MsGpConnector.Instance.InterCompanyId;
			}

			// Disallow changing of existing tables.
			if (_extenderChangeDataSource.Map.DisplayingExistingRecord)
			{
				// On an existing record, type -1 with an empty ID counts as unset and leaves both
				// lookups editable; any other value locks them.
				if (_extenderChangeDataSource.ExtenderType != -1 || _extenderChangeDataSource.ExtenderId != String.Empty)
				{
					cmbExtenderID.Enabled = false;
					cmbExtenderType.Enabled = false;
				}
			}

		}

		#region Helper Methods
		/// <summary>
		/// Resets every field HandleChanges fills; EntityTechnicalName and QueryText are not
		/// rebuilt afterwards, so they stay empty.
		/// </summary>
		private void Clear()
		{
			((ExtenderChangeDataSource)_extenderChangeDataSource).ExtenderType = 0;
			((ExtenderChangeDataSource)_extenderChangeDataSource).ExtenderId = string.Empty;
			((ExtenderChangeDataSource)_extenderChangeDataSource).TablePhysicalName = string.Empty;
			((ExtenderChangeDataSource)_extenderChangeDataSource).EntityTechnicalName = string.Empty;
			((ExtenderChangeDataSource)_extenderChangeDataSource).ForCreate = false;
			((ExtenderChangeDataSource)_extenderChangeDataSource).ForDelete = false;
			((ExtenderChangeDataSource)_extenderChangeDataSource).ForUpdate = false;
			((ExtenderChangeDataSource)_extenderChangeDataSource).Enabled = false;
			_extenderChangeDataSource.DisplayingExistingRecord = false;
			((ExtenderChangeDataSource)_extenderChangeDataSource).QueryText = String.Empty;
		}

		/// <summary>
		/// Rebuilds the record from the controls. The hidden txtInterCompany and txtPhysicalName
		/// must already hold current values. A null type value is stored as -1.
		/// ExtenderId stays empty when no ID is picked.
		/// </summary>
		private void HandleChanges()
		{

			// Clear previous data
			Clear();

			//Fill new data
			_extenderChangeDataSource.InterCompanyId = this.txtInterCompany.Text;
			_extenderChangeDataSource.ExtenderType = cmbExtenderType.EditValue == null ? -1 : Convert.ToInt32(cmbExtenderType.EditValue);
			_extenderChangeDataSource.TablePhysicalName = this.txtPhysicalName.Text.Trim();
			if (cmbExtenderID.EditValue != null)
			{
				_extenderChangeDataSource.ExtenderId = cmbExtenderID.EditValue.ToString().Trim();
			}
			_extenderChangeDataSource.EntityTechnicalName = String.Empty;
			_extenderChangeDataSource.ForCreate = chkCreate.Checked;
			_extenderChangeDataSource.ForDelete = chkDelete.Checked;
			_extenderChangeDataSource.ForUpdate = chkUpdate.Checked;
			_extenderChangeDataSource.Enabled = chkEnabled.Checked;
		}


		/// <summary>
		/// The type is set and FillExtenderIds run before the ID is assigned, so the ID lookup
		/// already holds that type's rows.
		/// </summary>
		private void ShowExisting()
		{
			cmbCompany.EditValue = this._extenderChangeDataSource.InterCompanyId;
			this.txtInterCompany.Text = this._extenderChangeDataSource.InterCompanyId;
			this.cmbExtenderType.EditValue = this._extenderChangeDataSource.ExtenderType;
			FillExtenderIds();
			this.cmbExtenderID.EditValue = this._extenderChangeDataSource.ExtenderId;
			this.txtPhysicalName.Text = this._extenderChangeDataSource.TablePhysicalName;
			this.chkCreate.Checked = this._extenderChangeDataSource.ForCreate;
			this.chkDelete.Checked = this._extenderChangeDataSource.ForDelete;
			this.chkUpdate.Checked = this._extenderChangeDataSource.ForUpdate;
			this.chkEnabled.Checked = this._extenderChangeDataSource.Enabled;

			// The three option boxes are usable only when tracking is enabled, mirroring
			// chkEnabled_CheckedChanged.
			this.chkCreate.Enabled = this._extenderChangeDataSource.Enabled;
			this.chkDelete.Enabled = this._extenderChangeDataSource.Enabled;
			this.chkUpdate.Enabled = this._extenderChangeDataSource.Enabled;

		}

		private void FillCompanies()
		{
			// Query
			var companies = GPQueryHelper.GetCompanies();
			// Source
			cmbCompany.Properties.DataSource = companies.Tables[0];
			// Column 1 is the stored value and column 0 the displayed text; only CMPNYNAM appears
			// in the drop-down.
			cmbCompany.Properties.ValueMember = companies.Tables[0].Columns[1].ColumnName;
			cmbCompany.Properties.DisplayMember = companies.Tables[0].Columns[0].ColumnName;
			cmbCompany.Properties.Columns.Clear();
			cmbCompany.Properties.Columns.Add(new LookUpColumnInfo("CMPNYNAM"));
			// -1 leaves nothing selected; ShowExisting picks the stored company afterwards.
			cmbCompany.ItemIndex = -1;

		}

		private void FillExtenderObjects()
		{
			DataTable data = new DataTable();

			data = _extenderHelper.GetExtenderTypes();

			// The binding is cleared before rebinding so the old value and display members never
			// point into the new table.
			this.cmbExtenderType.Properties.DataSource = null;
			this.cmbExtenderType.Properties.ValueMember = null;
			this.cmbExtenderType.Properties.DisplayMember = null;

			this.cmbExtenderType.Properties.DataSource = data;
			this.cmbExtenderType.Properties.ValueMember = data.Columns[1].ColumnName;
			this.cmbExtenderType.Properties.DisplayMember = data.Columns[0].ColumnName;

			cmbExtenderType.Properties.Columns.Clear();
			cmbExtenderType.Properties.Columns.Add(new LookUpColumnInfo("Type"));
			cmbExtenderType.ItemIndex = -1;
		}

		private void FillExtenderIds()
		{
			// -1 means the type value matched no row, for example a stored type of -1, so the ID
			// list is left as it was.
			if (this.cmbExtenderType.ItemIndex == -1)
				return;

			DataTable data = new DataTable();

			// The ID lists are loaded for the record's stored company, not the company lookup's
			// current value. An unmatched type leaves an empty table.
			switch (Convert.ToInt16(this.cmbExtenderType.EditValue))
			{
				case (int)ExtenderEnums.ExtenderTypes.DetailForm:
					data = _extenderHelper.GetExtenderDetailForms(ExtenderEnums.ExtenderSearchTypes.ViewExists, _extenderChangeDataSource.InterCompanyId);
					break;
				case (int)ExtenderEnums.ExtenderTypes.DetailWindow:
					data = _extenderHelper.GetExtenderDetailWindows(ExtenderEnums.ExtenderSearchTypes.ViewExists, _extenderChangeDataSource.InterCompanyId);
					break;
				case (int)ExtenderEnums.ExtenderTypes.Form:
					data = _extenderHelper.GetExtenderForms(ExtenderEnums.ExtenderSearchTypes.ViewExists, _extenderChangeDataSource.InterCompanyId);
					break;
				case (int)ExtenderEnums.ExtenderTypes.Window:
					data = _extenderHelper.GetExtenderWindows(ExtenderEnums.ExtenderSearchTypes.ViewExists, _extenderChangeDataSource.InterCompanyId);
					break;
				default:
					break;
			}

			//Type and text
			this.cmbExtenderID.Properties.DataSource = null;
			this.cmbExtenderID.Properties.ValueMember = null;
			this.cmbExtenderID.Properties.DisplayMember = null;

			// With no rows the lookup stays unbound. Unlike the type lookup, column 0 is the value
			// and column 1 the display text.
			if (data.Rows.Count > 0)
			{
				this.cmbExtenderID.Properties.DataSource = data;
				this.cmbExtenderID.Properties.ValueMember = data.Columns[0].ColumnName;
				this.cmbExtenderID.Properties.DisplayMember = data.Columns[1].ColumnName;

				cmbExtenderID.Properties.Columns.Clear();
				cmbExtenderID.Properties.Columns.Add(new LookUpColumnInfo(data.Columns[1].ColumnName));
			}
			// Clearing the selection sets EditValue to null, which cmbExtenderID_EditValueChanged
			// ignores.
			cmbExtenderID.ItemIndex = -1;

		}

		private string GetTableTechnicalName()
		{
			// Retrieve the associated DataRowView for the selected LookUp value.
			DataRowView drv = this.cmbExtenderType.GetSelectedDataRow() as DataRowView;
			// No selected type row yields an empty string, which then becomes the table physical
			// name.
			if (drv == null)
				return string.Empty;

			// Retrieve the value of the column containing the table technical name.
			return drv["TableTechnicalName"].ToString();
		}
		#endregion

		#region Events

		#region Track Changes
		/// <summary>
		/// Enabling or disabling tracking also toggles the create, update and delete boxes, and the
		/// record's Enabled flag changes at once.
		/// </summary>
		private void chkEnabled_CheckedChanged(object sender, System.EventArgs e)
		{
			this.chkCreate.Enabled = this.chkEnabled.Checked;
			this.chkUpdate.Enabled = this.chkEnabled.Checked;
			this.chkDelete.Enabled = this.chkEnabled.Checked;
			_extenderChangeDataSource.Enabled = chkEnabled.Checked;

			if (!_isLoading)
				_extenderChangeDataSource.Map.IsDirty = true;

		}

		private void chkCreate_CheckedChanged(object sender, System.EventArgs e)
		{
			_extenderChangeDataSource.ForCreate = chkCreate.Checked;
			if (!_isLoading)
				_extenderChangeDataSource.Map.IsDirty = true;
		}

		private void chkUpdate_CheckedChanged(object sender, System.EventArgs e)
		{
			_extenderChangeDataSource.ForUpdate = chkUpdate.Checked;

			if (!_isLoading)
				_extenderChangeDataSource.Map.IsDirty = true;

		}

		private void chkDelete_CheckedChanged(object sender, System.EventArgs e)
		{
			_extenderChangeDataSource.ForDelete = chkDelete.Checked;

			if (!_isLoading)
				_extenderChangeDataSource.Map.IsDirty = true;

		}
		#endregion

		/// <summary>
		/// Looks up the stored ExtenderId in the FormID column of the list for the current type and
		/// the company now chosen in the lookup. An unmatched type searches an empty table and
		/// returns false.
		/// </summary>
		private bool ExtenderResourceExists()
		{
			DataTable data = new DataTable();

			short extenderType = Convert.ToInt16(this.cmbExtenderType.EditValue);

			switch (extenderType)
			{
				case (int)ExtenderEnums.ExtenderTypes.DetailForm:
					data = _extenderHelper.GetExtenderDetailForms(ExtenderEnums.ExtenderSearchTypes.ViewExists, this.cmbCompany.EditValue.ToString());
					break;
				case (int)ExtenderEnums.ExtenderTypes.DetailWindow:
					data = _extenderHelper.GetExtenderDetailWindows(ExtenderEnums.ExtenderSearchTypes.ViewExists, this.cmbCompany.EditValue.ToString());
					break;
				case (int)ExtenderEnums.ExtenderTypes.Form:
					data = _extenderHelper.GetExtenderForms(ExtenderEnums.ExtenderSearchTypes.ViewExists, this.cmbCompany.EditValue.ToString());
					break;
				case (int)ExtenderEnums.ExtenderTypes.Window:
					data = _extenderHelper.GetExtenderWindows(ExtenderEnums.ExtenderSearchTypes.ViewExists, this.cmbCompany.EditValue.ToString());
					break;
				default:
					break;
			}

			foreach (DataRow dr in data.Rows)
			{
				if (dr["FormID"].ToString() == _extenderChangeDataSource.ExtenderId)
				{
					return true;
				}
			}

			return false;
		}

		private void cmbCompany_EditValueChanged(object sender, System.EventArgs e)
		{
			// Acts only when the chosen company differs from the stored one. Setting the same
			// value back therefore changes nothing.
			if (this.cmbCompany.EditValue == null)
				return;

			if (this._extenderChangeDataSource.InterCompanyId != this.cmbCompany.EditValue.ToString())
			{
				if (_extenderChangeDataSource.Map.DisplayingExistingRecord)
				{
					// On an existing record the type and ID are kept, so the resource must exist
					// in the new company. If it does not, the lookup reverts to the stored
					// company. Otherwise the record takes the new company.
					if (!ExtenderResourceExists())
					{
						MessageHelper.Show("The eXtender resource does not exist in this company.", MessageBoxButtons.OK, MessageBoxIcon.Warning);

						this.cmbCompany.EditValue = this._extenderChangeDataSource.InterCompanyId;
					}
					else
					{
						_extenderChangeDataSource.InterCompanyId = this.cmbCompany.EditValue.ToString();
						this.txtInterCompany.Text = this.cmbCompany.EditValue.ToString();
					}
				}
				else
				{
					// On a new record a company change discards the type and ID. The company is
					// copied to txtInterCompany before HandleChanges, because HandleChanges reads
					// the company from that box.
					this.cmbExtenderType.ItemIndex = -1;
					_extenderChangeDataSource.ExtenderType = -1;
					this.cmbExtenderID.ItemIndex = -1;
					_extenderChangeDataSource.ExtenderId = string.Empty;
					this.txtInterCompany.Text = this.cmbCompany.EditValue.ToString();
					HandleChanges();
				}

				if (!_isLoading)
					_extenderChangeDataSource.Map.IsDirty = true;
			}
		}

		private void cmbExtenderID_EditValueChanged(object sender, System.EventArgs e)
		{
			if (this.cmbExtenderID.EditValue == null)
				return;

			// The trimmed value is compared, matching how HandleChanges stores it, so reselecting
			// the same ID does not rebuild the record.
			if (this.cmbExtenderID.EditValue.ToString().Trim() != _extenderChangeDataSource.ExtenderId)
			{
				HandleChanges();

				if (!_isLoading)
					_extenderChangeDataSource.Map.IsDirty = true;
			}
		}

		private void cmbExtenderType_EditValueChanged(object sender, System.EventArgs e)
		{
			if (Convert.ToInt32(this.cmbExtenderType.EditValue) != _extenderChangeDataSource.ExtenderType)
			{
				// The physical name comes from the TableTechnicalName column of the selected type
				// row. The old ID is cleared and the ID list reloaded before HandleChanges
				// rebuilds the record from these controls.
				this.txtPhysicalName.Text = GetTableTechnicalName();
				_extenderChangeDataSource.TablePhysicalName = this.txtPhysicalName.Text;
				_extenderChangeDataSource.ExtenderId = String.Empty;
				FillExtenderIds();
				HandleChanges();

				if (!_isLoading)
					_extenderChangeDataSource.Map.IsDirty = true;
			}
		}

		#endregion

		/// <summary>
		/// Disposes designer components, then the base form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// The hidden text boxes txtPhysicalName and txtInterCompany are never shown. They only
		/// carry values that HandleChanges reads back into the record.
		/// </summary>
		private void InitializeComponent()
		{
			this.label3 = new ScLabel();
			this.label1 = new ScLabel();
			this.cmbExtenderType = new LookUpEdit();
			this.cmbExtenderID = new LookUpEdit();
			this.chkEnabled = new CheckEdit();
			this.groupBox1 = new GroupControl();
			this.chkDelete = new CheckEdit();
			this.chkUpdate = new CheckEdit();
			this.chkCreate = new CheckEdit();
			this.txtPhysicalName = new TextBox();
			this.label2 = new ScLabel();
			this.cmbCompany = new LookUpEdit();
			this.txtInterCompany = new TextBox();
			((ISupportInitialize)(this.cmbExtenderType.Properties)).BeginInit();
			((ISupportInitialize)(this.cmbExtenderID.Properties)).BeginInit();
			((ISupportInitialize)(this.chkEnabled.Properties)).BeginInit();
			((ISupportInitialize)(this.groupBox1)).BeginInit();
			this.groupBox1.SuspendLayout();
			((ISupportInitialize)(this.chkDelete.Properties)).BeginInit();
			((ISupportInitialize)(this.chkUpdate.Properties)).BeginInit();
			((ISupportInitialize)(this.chkCreate.Properties)).BeginInit();
			((ISupportInitialize)(this.cmbCompany.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// label3
			// 
			this.label3.Appearance.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.label3.Location = new Point(1, 45);
			this.label3.Name = "label3";
			this.label3.Size = new Size(69, 13);
			this.label3.TabIndex = 59;
			this.label3.Text = "Extender Type";
			// 
			// label1
			// 
			this.label1.Appearance.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new Point(1, 85);
			this.label1.Name = "label1";
			this.label1.Size = new Size(56, 13);
			this.label1.TabIndex = 58;
			this.label1.Text = "Extender ID";
			// 
			// cmbExtenderType
			// 
			this.cmbExtenderType.Location = new Point(3, 62);
			this.cmbExtenderType.Name = "cmbExtenderType";
			this.cmbExtenderType.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton(ButtonPredefines.Combo)});
			this.cmbExtenderType.Properties.NullText = "";
			this.cmbExtenderType.Size = new Size(222, 20);
			this.cmbExtenderType.TabIndex = 57;
			this.cmbExtenderType.EditValueChanged += new EventHandler(this.cmbExtenderType_EditValueChanged);
			// 
			// cmbExtenderID
			// 
			this.cmbExtenderID.Location = new Point(3, 100);
			this.cmbExtenderID.Name = "cmbExtenderID";
			this.cmbExtenderID.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton(ButtonPredefines.Combo)});
			this.cmbExtenderID.Properties.NullText = "";
			this.cmbExtenderID.Size = new Size(222, 20);
			this.cmbExtenderID.TabIndex = 56;
			this.cmbExtenderID.EditValueChanged += new EventHandler(this.cmbExtenderID_EditValueChanged);
			// 
			// chkEnabled
			// 
			this.chkEnabled.Location = new Point(95, 1);
			this.chkEnabled.Name = "chkEnabled";
			this.chkEnabled.Properties.Caption = "";
			this.chkEnabled.Size = new Size(64, 19);
			this.chkEnabled.TabIndex = 72;
			this.chkEnabled.CheckedChanged += new EventHandler(this.chkEnabled_CheckedChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.chkDelete);
			this.groupBox1.Controls.Add(this.chkUpdate);
			this.groupBox1.Controls.Add(this.chkEnabled);
			this.groupBox1.Controls.Add(this.chkCreate);
			this.groupBox1.Location = new Point(231, 62);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(269, 58);
			this.groupBox1.TabIndex = 71;
			this.groupBox1.Text = "Track Changes";
			// 
			// chkDelete
			// 
			this.chkDelete.Enabled = false;
			this.chkDelete.Location = new Point(188, 29);
			this.chkDelete.Name = "chkDelete";
			this.chkDelete.Properties.Caption = "Delete";
			this.chkDelete.Size = new Size(57, 19);
			this.chkDelete.TabIndex = 2;
			this.chkDelete.Visible = false;
			this.chkDelete.CheckedChanged += new EventHandler(this.chkDelete_CheckedChanged);
			// 
			// chkUpdate
			// 
			this.chkUpdate.Location = new Point(95, 29);
			this.chkUpdate.Name = "chkUpdate";
			this.chkUpdate.Properties.Caption = "Update";
			this.chkUpdate.Size = new Size(61, 19);
			this.chkUpdate.TabIndex = 1;
			this.chkUpdate.CheckedChanged += new EventHandler(this.chkUpdate_CheckedChanged);
			// 
			// chkCreate
			// 
			this.chkCreate.Location = new Point(20, 29);
			this.chkCreate.Name = "chkCreate";
			this.chkCreate.Properties.Caption = "Create";
			this.chkCreate.Size = new Size(57, 19);
			this.chkCreate.TabIndex = 0;
			this.chkCreate.CheckedChanged += new EventHandler(this.chkCreate_CheckedChanged);
			// 
			// txtPhysicalName
			// 
			this.txtPhysicalName.BackColor = SystemColors.ActiveCaptionText;
			this.txtPhysicalName.BorderStyle = BorderStyle.None;
			this.txtPhysicalName.Location = new Point(10, 107);
			this.txtPhysicalName.Multiline = true;
			this.txtPhysicalName.Name = "txtPhysicalName";
			this.txtPhysicalName.ReadOnly = true;
			this.txtPhysicalName.Size = new Size(147, 11);
			this.txtPhysicalName.TabIndex = 73;
			this.txtPhysicalName.Visible = false;
			// 
			// label2
			// 
			this.label2.Appearance.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new Point(1, 5);
			this.label2.Name = "label2";
			this.label2.Size = new Size(46, 13);
			this.label2.TabIndex = 75;
			this.label2.Text = "Database";
			// 
			// cmbCompany
			// 
			this.cmbCompany.Location = new Point(3, 22);
			this.cmbCompany.Name = "cmbCompany";
			this.cmbCompany.Properties.Buttons.AddRange(new EditorButton[] {
				new EditorButton(ButtonPredefines.Combo)});
			this.cmbCompany.Properties.NullText = "";
			this.cmbCompany.Size = new Size(222, 20);
			this.cmbCompany.TabIndex = 74;
			this.cmbCompany.EditValueChanged += new EventHandler(this.cmbCompany_EditValueChanged);
			// 
			// txtInterCompany
			// 
			this.txtInterCompany.BorderStyle = BorderStyle.None;
			this.txtInterCompany.Location = new Point(4, 25);
			this.txtInterCompany.Name = "txtInterCompany";
			this.txtInterCompany.Size = new Size(152, 14);
			this.txtInterCompany.TabIndex = 76;
			this.txtInterCompany.Visible = false;
			// 
			// FormExtenderChangeDataSource
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(501, 128);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cmbCompany);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmbExtenderType);
			this.Controls.Add(this.cmbExtenderID);
			this.Controls.Add(this.txtPhysicalName);
			this.Controls.Add(this.txtInterCompany);
			this.FormBorderStyle = FormBorderStyle.None;
			this.HelpContextKey = 500002;
			this.Name = "FormExtenderChangeDataSource";
			this.Load += new EventHandler(this.FormMsCrmChangeDataSource_Load);
			((ISupportInitialize)(this.cmbExtenderType.Properties)).EndInit();
			((ISupportInitialize)(this.cmbExtenderID.Properties)).EndInit();
			((ISupportInitialize)(this.chkEnabled.Properties)).EndInit();
			((ISupportInitialize)(this.groupBox1)).EndInit();
			this.groupBox1.ResumeLayout(false);
			((ISupportInitialize)(this.chkDelete.Properties)).EndInit();
			((ISupportInitialize)(this.chkUpdate.Properties)).EndInit();
			((ISupportInitialize)(this.chkCreate.Properties)).EndInit();
			((ISupportInitialize)(this.cmbCompany.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
