/*
 * Lets the user pick which company replaces a source company that is missing, and writes the
 * choice into the mapping's TargetTenant. The form opens with the default-company box checked and
 * the lookup disabled, so TargetTenant is set to the default on load. Unchecking enables the
 * lookup and picking a company overwrites TargetTenant, while checking the box again restores the
 * default.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using lanleRa.PelroTec.Engine.Import;

namespace lanleRa.PelroTec.Connectors.NAV.Odata
{
    public partial class FormMsNavOdataTenantSelect : Form
    {
        private readonly InvalidTenant _tenant;
        private readonly ImportMapping _mapping;
        private readonly MsNavOdataConnector _connector;

        public FormMsNavOdataTenantSelect(InvalidTenant tenant, ImportMapping mapping, MsNavOdataConnector connector)
        {
            _tenant = tenant;
            _mapping = mapping;
            _connector = connector;
            InitializeComponent();
        }

        private void FormMsGpTenantSelect_Load(object sender, EventArgs e)
        {
            InitialiseUI();
        }

        private void InitialiseUI()
        {
            FillCompanyList();
            PopulateCompanyNames();
            // The checkbox starts checked in the designer, so CheckedChanged does not fire for
            // that state and the default is assigned here. The default comes from
            // MsNavOdataConnector.Instance, not from the connector passed in.
            _mapping.TargetTenant = MsNavOdataConnector.Instance.DefaultCompany;
        }

        private void FillCompanyList()
        {
            // The company source must expose a Name column, which serves as both the stored value
            // and the shown text. ItemIndex -1 leaves nothing selected.
            var dv = _connector.WebHelper.GetCompanies();

            cmbCompany.Properties.DataSource = dv;
            cmbCompany.Properties.ValueMember = "Name";
            cmbCompany.Properties.DisplayMember = "Name";
            cmbCompany.Properties.Columns.Clear();
            cmbCompany.Properties.Columns.Add(new LookUpColumnInfo("Name"));
            cmbCompany.ItemIndex = -1;
        }

        private void PopulateCompanyNames()
        {
            // Each {0} placeholder set in the designer is replaced once at load, and the resulting
            // texts keep no placeholder for a second pass.
            lblError.Text = lblError.Text.Replace("{0}", _tenant.Name);
            lblPrompt.Text = lblPrompt.Text.Replace("{0}", _tenant.Name);
            cbDefaultOrganisation.Text = cbDefaultOrganisation.Text.Replace("{0}",MsNavOdataConnector.Instance.DefaultCompany);
        }

        private void cbDefaultOrganisation_CheckedChanged(object sender, EventArgs e)
        {
            cmbCompany.Enabled = !cbDefaultOrganisation.Checked;
            lblPrompt.Enabled = !cbDefaultOrganisation.Checked; 
            // Unchecking changes nothing in the mapping, so TargetTenant keeps the default until a
            // company is picked.
            if (cbDefaultOrganisation.Checked)
            {
                _mapping.TargetTenant = MsNavOdataConnector.Instance.DefaultCompany;
                cmbCompany.ItemIndex = -1;
            }
        }

        private void cmbCompany_EditValueChanged(object sender, EventArgs e)
        {
            // The null check keeps a cleared selection from overwriting the tenant already chosen.
            if (cmbCompany.EditValue != null)
            {
                _mapping.TargetTenant = cmbCompany.EditValue.ToString();
            }
        }
    }
}
