/*
 * Lets the user choose a CRM organization to use in place of one the import found missing. The
 * choice is either the connector's default or an organization picked from a drop-down. The choice
 * is written straight into the import mapping's TargetTenant as the controls change, and
 * GetSelectedTenant reads it back from the controls. Load throws if the connector has no default
 * organization.
 */
using System;
using System.Data;
using System.Windows.Forms;
using lanleRa.PelroTec.Common;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Import;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm
{
    public partial class FormMsCrmTenantSelect : PelroTecXtraForm
    {
        private readonly InvalidTenant _tenant;
        private readonly ImportMapping _mapping;
        private MsCrmConnector _connector;

        public FormMsCrmTenantSelect(InvalidTenant tenant, ImportMapping mapping, MsCrmConnector connector)
        {
            _tenant = tenant;
            
            _mapping = mapping;
            _connector = connector;
            InitializeComponent();
        }

        private void FormMsCrmTenantSelect_Load(object sender, EventArgs e)
        {
            InitialiseUI();
        }

        private void InitialiseUI()
        {
            if(string.IsNullOrEmpty(_connector.Orginisation))
            {
                throw new Exception("The Microsoft Dynamics CRM connector has not been set up");
            }

            
            FillOrganisations();
            PopulateOrganisationNames();
            // This matches the checkbox, which starts checked, so the mapping points at the
            // default until the user picks another organization.
            _mapping.TargetTenant = _connector.Orginisation;

        }

        private void FillOrganisations()
        {
           _connector.Helper.FillOrganisationDropDown(cmbOrganisation);
            // Clearing the text leaves nothing preselected. The change handler skips empty text,
            // so the clear does not touch TargetTenant.
            cmbOrganisation.Text = string.Empty;
         
        }
        private void PopulateOrganisationNames()
        {
            // The display name fills the {0} placeholders when it is present, else the technical
            // name is used. For example, the name "Sales" turns the prompt into "Replace
            // organization Sales for this import with".
            if (_tenant.Name != "")
            {
                lblError.Text = lblError.Text.Replace("{0}", _tenant.Name);
                lblPrompt.Text = lblPrompt.Text.Replace("{0}", _tenant.Name);
            }else
            {
                lblError.Text = lblError.Text.Replace("{0}", _tenant.TechnicalName);
                lblPrompt.Text = lblPrompt.Text.Replace("{0}", _tenant.TechnicalName);
            }

            cbDefaultOrganisation.Text = cbDefaultOrganisation.Text.Replace("{0}", _connector.Orginisation);
        }

        private void cbDefaultOrganisation_CheckedChanged(object sender, EventArgs e)
        {
            lblPrompt.Enabled = !cbDefaultOrganisation.Checked;
            cmbOrganisation.Enabled = !cbDefaultOrganisation.Checked;

            // Unchecking leaves TargetTenant on the default until a row is picked in the
            // re-enabled drop-down.
            if (cbDefaultOrganisation.Checked)
            {
                cmbOrganisation.Text = string.Empty;
                _mapping.TargetTenant = _connector.Orginisation;
            }
        }

        public string GetSelectedTenant()
        {
            if (cbDefaultOrganisation.Checked)
            {
                return _connector.Orginisation;
            }

            var row = cmbOrganisation.GetSelectedDataRow() as DataRowView;
            if (row == null)
            {
                return null;
            }
            return row["Organization"].ToString();
        }

        private void cmbOrganisation_EditValueChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cmbOrganisation.Text)) return;
            var row = cmbOrganisation.GetSelectedDataRow() as DataRowView;
            _mapping.TargetTenant = row["Organization"].ToString();
        }


    }
}
