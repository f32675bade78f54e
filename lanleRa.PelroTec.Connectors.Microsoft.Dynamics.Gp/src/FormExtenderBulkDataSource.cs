/*
 * Binds three dependent lookups to an ExtenderBulkDataSource: a company database, an extender type
 * and an extender ID. On load, the company and type lists are filled and the stored choice is
 * shown. If the source has no company, the connector's own company is used. Each change handler
 * writes its choice back to the source and clears the choices that depend on it, and the ID list
 * is refilled for the current type and company.
 */
using System;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp.Properties;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp {
	public class FormExtenderBulkDataSource : PelroTecXtraForm {
		private readonly ExtenderBulkDataSource _extenderBulkDataSource;
		private readonly ExtenderHelper _extenderHelper;
		/// <summary>
		/// True only while the Load handler runs. The change handlers check it, so values that code
		/// sets during load don't mark the map as changed.
		/// </summary>
		private bool _isLoading;

		public FormExtenderBulkDataSource(ExtenderBulkDataSource extenderBulkDataSource,
			bool                                  creatingNew) {
			InitializeComponent();

			TransparencyKey = BackColor;

			_extenderBulkDataSource = extenderBulkDataSource;
			_extenderHelper = new ExtenderHelper();
		}

		private void FormDataSourceExcel2007_Load(object sender, EventArgs e) {
			_isLoading = true;
			InitializeUi();
			_isLoading = false;
		}

		private void InitializeUi() {
			// Both lists are bound before ShowExisting, because it tests ItemIndex of the type
			// lookup, which stays -1 on an unbound list.
			FillCompanies();
			FillExtenderObjects();

			ShowExisting();

			// The connector's company is used only when the source has none. The source, the
			// lookup and the hidden text box are all set so that they agree.
			if (string.IsNullOrEmpty( _extenderBulkDataSource.InterCompanyId ) && !string.IsNullOrEmpty( MsGpConnector.Instance.InterCompanyId )) {
				_extenderBulkDataSource.InterCompanyId = MsGpConnector.Instance.InterCompanyId;
				txtInterCompany.Text = MsGpConnector.Instance.InterCompanyId;
                cmbCompany.EditValue = MsGpConnector.Instance.InterCompanyId;
			}
		}

		private void Clear() {
			_extenderBulkDataSource.ExtenderType = 0;
			_extenderBulkDataSource.ExtenderId = string.Empty;
			_extenderBulkDataSource.DisplayingExistingRecord = false;
		}

		/// <summary>
		/// Clear resets the source first. The company then comes from txtInterCompany and the type
		/// from the type lookup, where a null EditValue is stored as -1.
		/// </summary>
		private void HandleChanges() {
			Clear();

			_extenderBulkDataSource.InterCompanyId = txtInterCompany.Text;
			_extenderBulkDataSource.ExtenderType = cmbExtenderType.EditValue == null ? -1 : Convert.ToInt32( cmbExtenderType.EditValue );
			if (cmbExtenderID.EditValue != null) {
				_extenderBulkDataSource.ExtenderId = cmbExtenderID.EditValue.ToString();
				return;
			}
			_extenderBulkDataSource.ExtenderId = string.Empty;
		}


		/// <summary>
		/// Useful for loading the record for editing
		/// </summary>
		private void ShowExisting() {
			cmbCompany.EditValue = _extenderBulkDataSource.InterCompanyId;
			cmbExtenderType.EditValue = _extenderBulkDataSource.ExtenderType;
			// A stored type that matches no item leaves ItemIndex at -1, so the ID list stays
			// unfilled and the stored ID is not shown.
			if(cmbExtenderType.ItemIndex == -1) {
				return;
			}
			FillExtenderIds();
			cmbExtenderID.EditValue = _extenderBulkDataSource.ExtenderId;
		}

		/// <summary>
		/// Fill the Company listbox
		/// </summary>
		private void FillCompanies() {
			var ds = GPQueryHelper.GetCompanies();
			cmbCompany.Properties.DataSource = ds.Tables[0];
			// The second column is the value and the first is the display text, but only CMPNYNAM
			// is shown in the dropdown.
			cmbCompany.Properties.ValueMember = ds.Tables[0].Columns[1].ColumnName;
			cmbCompany.Properties.DisplayMember = ds.Tables[0].Columns[0].ColumnName;
			cmbCompany.Properties.Columns.Clear();
			cmbCompany.Properties.Columns.Add( new LookUpColumnInfo( "CMPNYNAM" ) );
			cmbCompany.ItemIndex = -1;
		}

		/// <summary>
		/// Fill the extender objects combobox
		/// </summary>
		private void FillExtenderObjects() {
			var dt = _extenderHelper.GetExtenderTypes();
			cmbExtenderType.Properties.DataSource = null;
			cmbExtenderType.Properties.ValueMember = null;
			cmbExtenderType.Properties.DisplayMember = null;

			cmbExtenderType.Properties.DataSource = dt;
			cmbExtenderType.Properties.ValueMember = dt.Columns[1].ColumnName;
			cmbExtenderType.Properties.DisplayMember = dt.Columns[0].ColumnName;
			cmbExtenderType.Properties.Columns.Clear();
			cmbExtenderType.Properties.Columns.Add( new LookUpColumnInfo( "Type" ) );
			cmbExtenderType.ItemIndex = -1;
		}

		/// <summary>
		/// Fill the extender windows based on user selection
		/// </summary>
		private void FillExtenderIds() {
			DataTable dt = new DataTable();
			// The stored type picks the helper query, limited to the source's company. Any other
			// type, such as 0 or -1 after a reset, leaves dt empty.
			switch(_extenderBulkDataSource.ExtenderType) {
				case 26:
					dt = _extenderHelper.GetExtenderDetailForms(ExtenderEnums.ExtenderSearchTypes.ViewExists, _extenderBulkDataSource.InterCompanyId);
					break;

				case 36:
					dt = _extenderHelper.GetExtenderDetailWindows(ExtenderEnums.ExtenderSearchTypes.ViewExists, _extenderBulkDataSource.InterCompanyId);
					break;

				case 2:
					dt = _extenderHelper.GetExtenderForms(ExtenderEnums.ExtenderSearchTypes.ViewExists, _extenderBulkDataSource.InterCompanyId);
					break;

				case 1:
					dt = _extenderHelper.GetExtenderWindows(ExtenderEnums.ExtenderSearchTypes.ViewExists, _extenderBulkDataSource.InterCompanyId);
					break;
			}

			cmbExtenderID.Properties.DataSource = null;
			cmbExtenderID.Properties.ValueMember = null;
			cmbExtenderID.Properties.DisplayMember = null;
			// An empty result leaves the lookup unbound. Unlike the other lists, column 0 here is
			// the value and column 1 is the display text.
			if(dt.Rows.Count > 0) {
				cmbExtenderID.Properties.DataSource = dt;
				cmbExtenderID.Properties.ValueMember = dt.Columns[0].ColumnName;
				cmbExtenderID.Properties.DisplayMember = dt.Columns[1].ColumnName;
				cmbExtenderID.Properties.Columns.Clear();
				cmbExtenderID.Properties.Columns.Add( new LookUpColumnInfo( dt.Columns[1].ColumnName ) );
			}
			cmbExtenderID.ItemIndex = -1;
		}

		#region UI Events

		#region EventHandlers for change events in all controls

		private void cmbCompany_EditValueChanged(object sender, EventArgs e) {
            // Acts only on a real change of company. It clears the type and the ID, then copies
            // the company into the hidden text box that HandleChanges reads.
            if (_extenderBulkDataSource.InterCompanyId != Convert.ToString( cmbCompany.EditValue ))
            {
                cmbExtenderType.ItemIndex = -1;
                _extenderBulkDataSource.ExtenderType = -1;
                cmbExtenderID.ItemIndex = -1;
                _extenderBulkDataSource.ExtenderId = string.Empty;
                txtInterCompany.Text = Convert.ToString( cmbCompany.EditValue );
                HandleChanges();
			    if (!_isLoading) {
				    _extenderBulkDataSource.Map.IsDirty = true;
			    }
            }
		}

		private void cmbExtenderType_EditValueChanged(object sender, EventArgs e) {
			// A new type clears the stored ID and query. The ID list is refilled even when the
			// type is unchanged.
			if(Convert.ToInt32( cmbExtenderType.EditValue ) != _extenderBulkDataSource.ExtenderType) {
				_extenderBulkDataSource.ExtenderType = Convert.ToInt32( cmbExtenderType.EditValue );
				_extenderBulkDataSource.ExtenderId = string.Empty;
				_extenderBulkDataSource.QueryText = string.Empty;
				if (!_isLoading) {
					_extenderBulkDataSource.Map.IsDirty = true;
				}
			}
			FillExtenderIds();
		}

		private void cmbExtenderID_EditValueChanged(object sender, EventArgs e) {
			// A null value, as when the ID list is reset, leaves the stored ID alone.
			if(cmbExtenderID.EditValue == null) {
				return;
			}
			// The trimmed ID is compared and stored, and a new ID replaces the query with the
			// source's default one.
			if(cmbExtenderID.EditValue.ToString().Trim() != _extenderBulkDataSource.ExtenderId) {
				_extenderBulkDataSource.ExtenderId = cmbExtenderID.EditValue.ToString().Trim();
				_extenderBulkDataSource.QueryText = _extenderBulkDataSource.HandleDefaultQueryString();
				if (!_isLoading) {
					_extenderBulkDataSource.Map.IsDirty = true;
				}
			}
		}
		#endregion
		#endregion

		#region Windows Form Designer generated code 

		protected override void Dispose(bool disposing) {
			if(disposing) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		private System.Windows.Forms.BindingSource tblColumnsBindinSource;
		private lanleRa.PelroTec.Common.ScLabel lblWorkbook;
		private DevExpress.XtraEditors.LookUpEdit cmbExtenderID;
		private lanleRa.PelroTec.Common.ScLabel lblSheet;
        private DevExpress.XtraEditors.LookUpEdit cmbExtenderType;
        private ScLabel label2;
        private LookUpEdit cmbCompany;
        /// <summary>
        /// A hidden box that carries the chosen company from the company handler to HandleChanges.
        /// </summary>
        private System.Windows.Forms.TextBox txtInterCompany;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.ComponentModel.IContainer components;

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormExtenderBulkDataSource));
            this.lblWorkbook = new lanleRa.PelroTec.Common.ScLabel();
            this.tblColumnsBindinSource = new System.Windows.Forms.BindingSource();
            this.cmbExtenderID = new DevExpress.XtraEditors.LookUpEdit();
            this.lblSheet = new lanleRa.PelroTec.Common.ScLabel();
            this.cmbExtenderType = new DevExpress.XtraEditors.LookUpEdit();
            this.label2 = new lanleRa.PelroTec.Common.ScLabel();
            this.cmbCompany = new DevExpress.XtraEditors.LookUpEdit();
            this.txtInterCompany = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.tblColumnsBindinSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbExtenderID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbExtenderType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCompany.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblWorkbook
            // 
            this.lblWorkbook.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblWorkbook.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWorkbook.Location = new System.Drawing.Point(3, 29);
            this.lblWorkbook.Name = "lblWorkbook";
            this.lblWorkbook.Size = new System.Drawing.Size(148, 20);
            this.lblWorkbook.TabIndex = 3;
            this.lblWorkbook.Text = "Extender Type";
            // 
            // cmbExtenderID
            // 
            this.cmbExtenderID.Location = new System.Drawing.Point(157, 55);
            this.cmbExtenderID.Name = "cmbExtenderID";
            this.cmbExtenderID.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbExtenderID.Properties.NullText = "";
            this.cmbExtenderID.Size = new System.Drawing.Size(222, 20);
            this.cmbExtenderID.TabIndex = 6;
            this.cmbExtenderID.EditValueChanged += new System.EventHandler(this.cmbExtenderID_EditValueChanged);
            // 
            // lblSheet
            // 
            this.lblSheet.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblSheet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSheet.Location = new System.Drawing.Point(3, 55);
            this.lblSheet.Name = "lblSheet";
            this.lblSheet.Size = new System.Drawing.Size(148, 20);
            this.lblSheet.TabIndex = 7;
            this.lblSheet.Text = "Extender ID";
            // 
            // cmbExtenderType
            // 
            this.cmbExtenderType.Location = new System.Drawing.Point(157, 29);
            this.cmbExtenderType.Name = "cmbExtenderType";
            this.cmbExtenderType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbExtenderType.Properties.NullText = "";
            this.cmbExtenderType.Size = new System.Drawing.Size(222, 20);
            this.cmbExtenderType.TabIndex = 8;
            this.cmbExtenderType.EditValueChanged += new System.EventHandler(this.cmbExtenderType_EditValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(3, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(148, 20);
            this.label2.TabIndex = 77;
            this.label2.Text = "Database";
            // 
            // cmbCompany
            // 
            this.cmbCompany.Location = new System.Drawing.Point(157, 3);
            this.cmbCompany.Name = "cmbCompany";
            this.cmbCompany.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbCompany.Properties.NullText = "";
            this.cmbCompany.Size = new System.Drawing.Size(222, 20);
            this.cmbCompany.TabIndex = 76;
            this.cmbCompany.EditValueChanged += new System.EventHandler(this.cmbCompany_EditValueChanged);
            // 
            // txtInterCompany
            // 
            this.txtInterCompany.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtInterCompany.Location = new System.Drawing.Point(164, 7);
            this.txtInterCompany.Name = "txtInterCompany";
            this.txtInterCompany.Size = new System.Drawing.Size(152, 14);
            this.txtInterCompany.TabIndex = 78;
            this.txtInterCompany.Visible = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cmbCompany, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblWorkbook, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblSheet, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cmbExtenderType, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.cmbExtenderID, 1, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(501, 83);
            this.tableLayoutPanel1.TabIndex = 79;
            // 
            // FormExtenderBulkDataSource
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(501, 83);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.txtInterCompany);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.HelpContextKey = 500001;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormExtenderBulkDataSource";
            this.Text = "Datasource";
            this.Load += new System.EventHandler(this.FormDataSourceExcel2007_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tblColumnsBindinSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbExtenderID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbExtenderType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCompany.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
