/*
 * Written for the build (the connector form opens it to add or edit a service setup): edits one
 * MsGpSbaSetup, the address, tenant, company and credentials of a GP web service. A null setup
 * makes a new one; the name, the record's key, is fixed for an existing one. Save refuses an
 * incomplete setup (CheckRequired, message 26) and otherwise stores it.
 */
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    public class FormMsGpSbaSetup : FormSetupFields
    {
        public FormMsGpSbaSetup(MsGpSbaSetup setup)
            : base("Service Setup", () => null)
        {
            var edited = setup ?? new MsGpSbaSetup();
            FormBorderStyle = FormBorderStyle.FixedDialog;
            AddText("Name", () => edited.Name, v => edited.Name = v).ReadOnly = setup != null;
            AddText("Url", () => edited.Url, v => edited.Url = v);
            AddText("Tenant", () => edited.Tenant, v => edited.Tenant = v);
            AddText("Default company", () => edited.DefaultCompany, v => edited.DefaultCompany = v);
            AddText("Domain", () => edited.Domain, v => edited.Domain = v);
            AddText("User name", () => edited.UserName, v => edited.UserName = v);
            AddText("Password", () => edited.Password, v => edited.Password = v, password: true);
            AddCheck("Default", () => edited.IsDefault, v => edited.IsDefault = v);
            AddButton("Save", () =>
            {
                if (!edited.CheckRequired())
                {
                    MessageHelper.Show(26, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                edited.Save();
                DialogResult = DialogResult.OK;
                Close();
            });
        }
    }
}
