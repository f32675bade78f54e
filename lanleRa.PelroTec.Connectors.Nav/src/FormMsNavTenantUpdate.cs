/*
 * Shows a grid where each invalid tenant of an import object can be mapped to a company that
 * exists on the service. On load the grid gets two columns: a read-only source name and a target
 * column whose in-cell lookup lists the company names from SystemServiceHelper. The grid is then
 * bound to the object's InvalidTenants list, so edits go straight back into those rows for the
 * caller to read.
 */
namespace lanleRa.PelroTec.Connectors.Nav
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;

	using DevExpress.XtraEditors.Repository;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Views.Base;

	using lanleRa.PelroTec.Engine;


	public partial class FormMsNavTenantUpdate : PelroTecXtraForm
	{
		private MsNavConnector _connector;
		private InvalidImportObject _dataSource;
		private SystemServiceHelper _systemHelper;

		private SystemServiceHelper SystemServiceHelper
		{
			get
			{
				return this._systemHelper ?? (this._systemHelper = new SystemServiceHelper());
			}
		}

		public FormMsNavTenantUpdate(InvalidImportObject dataSource, MsNavConnector connector)
		{
			this._dataSource = dataSource;
			this._connector = connector;
			this.InitializeComponent();
		}

		private void FormMsGpTenantUpdate_Load(object sender, EventArgs e)
		{
			this.InitialiseUI();
		}

		private void InitialiseUI()
		{
			// The columns are added before binding, so the grid shows these two rather than
			// building its own from the bound type.
			this.SetupGrid();
			this.gridControl1.DataSource = this._dataSource.InvalidTenants;
		}

		private void SetupGrid()
		{
			var column = new GridColumn { Name = "TechnicalName", Caption = "Source Tenant", FieldName = "TechnicalName", VisibleIndex = 0 };
			column.OptionsColumn.AllowEdit = false;
			this.gridView1.Columns.Add(column);

			var gridColumn = new GridColumn
			{
				Name = "NewTechnicalName",
				Caption = "Target Tenant",
				FieldName = "NewTechnicalName",
				VisibleIndex = 1
			};

			var cmb = new RepositoryItemLookUpEdit();
			this.FillCompanyList(cmb);
			cmb.NullText = string.Empty;
			cmb.EditValueChanged += this.edit_EditValueChanged;

			gridColumn.ColumnEdit = cmb;
			this.gridView1.Columns.Add(gridColumn);
			
		}

		private void edit_EditValueChanged(object sender, EventArgs e)
		{
			// Commits on every pick, so the chosen company reaches NewTechnicalName at once rather
			// than only when the user leaves the cell.
			this.gridView1.CloseEditor();
			this.gridView1.UpdateCurrentRow();
		}

		private void FillCompanyList(RepositoryItemLookUpEdit cmbCompany)
		{
			IList<string> companies = this.SystemServiceHelper.GetCompanies();
			cmbCompany.DataSource = companies;
		}
	}
}
