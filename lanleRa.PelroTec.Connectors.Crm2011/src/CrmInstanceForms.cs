/*
 * Written for the build: the three screens that MsCrm2011Connector and FormUpgradeCrm4 open and
 * the part does not hold, kept small and built from their callers:
 * FormMsCrm2011InstanceList (the "Manage Instances" button) lists the connector's CRM instances;
 * FormInstanceUpgrade (the "Upgrade CRM Instances" button) lists the CRM instances with the
 * server and organization each one points at; FormMsCrm2011TenantUpgrade lets the user pick the
 * CRM 2011 organization that replaces a CRM 4 organization and writes it into the mapping's
 * TargetTenant (left empty when the user cancels).
 */
using System;
using System.Linq;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;
using lanleRa.PelroTec.Engine.Import;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
    public class FormMsCrm2011InstanceList : PelroTecXtraForm
    {
        public FormMsCrm2011InstanceList()
        {
            Text = "Microsoft Dynamics CRM Instances";
            var grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AutoGenerateColumns = true };
            grid.DataSource = EntityBase.GetList<MsCrm2011Instance>()
                .Select(i => new { i.InstanceName, i.Description, i.ServerAndPort, i.Organization, i.IsDefault }).ToList();
            Controls.Add(grid);
        }
    }

    public class FormInstanceUpgrade : PelroTecXtraForm
    {
        public FormInstanceUpgrade()
        {
            Text = "Upgrade to CRM Instances";
            var grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AutoGenerateColumns = true };
            grid.DataSource = EntityBase.GetList<MsCrm2011Instance>()
                .Select(i => new { i.InstanceName, i.ServerAndPort, i.AuthenticationType, i.Organization }).ToList();
            Controls.Add(grid);
        }
    }

    public class FormMsCrm2011TenantUpgrade : PelroTecXtraForm
    {
        public FormMsCrm2011TenantUpgrade(InvalidTenant tenant, ImportMapping mapping, MsCrm2011Connector connector, bool delete)
        {
            mapping.TargetTenant = string.Empty;
            Text = (delete ? "Organization removed: " : "Select the organization for ") + tenant.TechnicalName;
            var organizations = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
            var instance = connector.GetDefaultInstance() as MsCrm2011Instance;
            if (instance != null && instance.CrmHelper != null)
                foreach (var organization in instance.CrmHelper.GetOrganizations())
                    organizations.Items.Add(organization.UniqueName);
            var ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            ok.Click += (s, e) => mapping.TargetTenant = organizations.SelectedItem as string ?? string.Empty;
            Controls.Add(organizations);
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}
