/*
 * Lets the user choose a target organization for a mapping, either the connector's default or one
 * picked from a lookup list. On load it fills the list from the default instance, writes the
 * tenant's name into the labels and sets the mapping's target to the default. Checking the box or
 * changing the lookup updates TargetTenant at once, and GetSelectedTenant reads the same choice
 * back from the controls.
 */
using System;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;
using Microsoft.Xrm.Sdk;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
    public partial class FormMsCrm2011TenantSelect : PelroTecXtraForm
    {
        Engine.Import.InvalidTenant _tenant;
        Engine.Import.ImportMapping _mapping;
        MsCrm2011Connector _connector;

        public FormMsCrm2011TenantSelect(Engine.Import.InvalidTenant tenant, Engine.Import.ImportMapping mapping, MsCrm2011Connector connector)
        {
            // The fields are set before InitializeComponent, so they already exist when any
            // handler wired there runs.
            _tenant = tenant;
            _mapping = mapping;
            _connector = connector;

            InitializeComponent();
        }

        #region Events
        private void FormMsCrmTenantSelect_Load(object sender, EventArgs e)
        {
            InitialiseUI();
        }
        #endregion Events

        #region Methods

        private void InitialiseUI()
        {
            // Thrown from the Load handler when the connector has no organization, before the list
            // is filled.
            if (string.IsNullOrEmpty(_connector.Organization))
            {
                throw new Exception("The Microsoft Dynamics CRM connector has not been set up");
            }
            FillOrganisations();
            PopulateOrganisationNames();
            _mapping.TargetTenant = _connector.Organization;
        }

        private void FillOrganisations()
        {
            // The cast throws at run time unless the instance is a MsCrm2011Instance.
            var instance = (MsCrm2011Instance)_connector.GetDefaultInstance();
            instance.CrmHelper.FillOrganizationDropDown(cmbOrganisation);
            cmbOrganisation.Text = string.Empty;
        }

        private void PopulateOrganisationNames()
        {
            // Falls back to TechnicalName only when Name is exactly empty: with Name "" and
            // TechnicalName "org1", "{0}" becomes "org1".
            if (_tenant.Name != "")
            {
                lblError.Text = lblError.Text.Replace("{0}", _tenant.Name);
                lblPrompt.Text = lblPrompt.Text.Replace("{0}", _tenant.Name);
            }
            else
            {
                lblError.Text = lblError.Text.Replace("{0}", _tenant.TechnicalName);
                lblPrompt.Text = lblPrompt.Text.Replace("{0}", _tenant.TechnicalName);
            }
            cbDefaultOrganisation.Text = cbDefaultOrganisation.Text.Replace("{0}", _connector.Organization);
        }

        #endregion Methods

        private void cbDefaultOrganisation_CheckedChanged(object sender, EventArgs e)
        {
            lblPrompt.Enabled = !cbDefaultOrganisation.Checked;
            cmbOrganisation.Enabled = !cbDefaultOrganisation.Checked;
            
            if (cbDefaultOrganisation.Checked)
            {
                cmbOrganisation.Text = string.Empty;
                _mapping.TargetTenant = _connector.Organization;
            }
        }

        public string GetSelectedTenant()
        {
            // When the default box is checked the list is ignored; otherwise, if nothing is
            // selected, row is null and null is returned.
            if (cbDefaultOrganisation.Checked)
            {
                return _connector.Organization;
            }
            System.Data.DataRowView row = cmbOrganisation.GetSelectedDataRow() as System.Data.DataRowView;
            if (row == null)
            {
                return null;
            }
            return row["Organization"].ToString();
        }       

        private void cmbOrganisation_SelectionChangeCommitted(object sender, EventArgs e)
        {            
        }

        private void cmbOrganisation_EditValueChanged(object sender, EventArgs e)
        {
            // Empty text, as after the list is cleared, returns early so that TargetTenant keeps
            // its current value.
            if (string.IsNullOrEmpty(cmbOrganisation.Text))
            {
                return;
            }

            System.Data.DataRowView row = cmbOrganisation.GetSelectedDataRow() as System.Data.DataRowView;
            _mapping.TargetTenant = row["Organization"].ToString();
        }
    }
}
