/*
 * Lets the user choose which company an import should use when its map names a company the service
 * does not have. On load it fills a lookup with the company names from SystemServiceHelper, puts
 * the missing company and the default company into the label texts, and sets the mapping's target
 * tenant to the default company. After that, the check box and the lookup both write straight into
 * the shared ImportMapping, so the mapping holds the last choice made.
 */
namespace lanleRa.PelroTec.Connectors.Nav
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;

	using lanleRa.PelroTec.Engine.Import;


	public partial class FormMsNavTenantSelect : Form
	{
		private InvalidTenant _tenant;
		private ImportMapping _mapping;
		private MsNavConnector _connector;
		private SystemServiceHelper _systemHelper;

		private SystemServiceHelper SystemServiceHelper
		{
			get
			{
				return this._systemHelper ?? (this._systemHelper = new SystemServiceHelper());
			}
		}

		public FormMsNavTenantSelect(InvalidTenant tenant, ImportMapping mapping, MsNavConnector connector)
		{
			this._tenant = tenant;
			this._mapping = mapping;
			this._connector = connector;
			this.InitializeComponent();
		}

		private void FormMsGpTenantSelect_Load(object sender, EventArgs e)
		{
			this.InitialiseUI();
		}

		private void InitialiseUI()
		{
			this.FillCompanyList();
			this.PopulateCompanyNames();
			// The check box starts checked, so this target matches it; if the user changes
			// nothing, the default company is used.
			this._mapping.TargetTenant = MsNavConnector.Instance.DefaultCompany;
		}

		private void FillCompanyList()
		{
			IList<string> companies = this.SystemServiceHelper.GetCompanies();
			this.cmbCompany.Properties.DataSource = companies;
			// An index of -1 selects no row, so the lookup shows its empty NullText until the user
			// picks a company.
			this.cmbCompany.ItemIndex = -1;
		}

		private void PopulateCompanyNames()
		{
			// Fills the {0} placeholder from the label text, so it only works on the first call;
			// once replaced, there is no placeholder left.
			this.lblError.Text = this.lblError.Text.Replace("{0}", this._tenant.Name);
			this.lblPrompt.Text = this.lblPrompt.Text.Replace("{0}", this._tenant.Name);
			this.cbDefaultOrganisation.Text = this.cbDefaultOrganisation.Text.Replace("{0}", MsNavConnector.Instance.DefaultCompany);
		}

		private void cbDefaultOrganisation_CheckedChanged(object sender, EventArgs e)
		{
			this.cmbCompany.Enabled = !this.cbDefaultOrganisation.Checked;
			this.lblPrompt.Enabled = !this.cbDefaultOrganisation.Checked;

			if (this.cbDefaultOrganisation.Checked)
			{
				this._mapping.TargetTenant = MsNavConnector.Instance.DefaultCompany;
				this.cmbCompany.ItemIndex = -1;
			}
		}

		private void cmbCompany_EditValueChanged(object sender, EventArgs e)
		{
			if (this.cmbCompany.EditValue == null)
			{
				return;
			}

			this._mapping.TargetTenant = this.cmbCompany.EditValue.ToString();
		}
	}
}
