/*
 * Written for the build (the connector form opens it to add or edit a service setup): edits one
 * MsGpSbaSetup, the address, tenant, company and credentials of a GP web service. A null setup
 * makes a new one. Save refuses an incomplete setup (CheckRequired, message 26) and otherwise
 * stores it.
 */
using System;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    public class FormMsGpSbaSetup : PelroTecXtraForm
    {
        private readonly MsGpSbaSetup _setup;
        private readonly TextBox txtName = new TextBox();
        private readonly TextBox txtUrl = new TextBox();
        private readonly TextBox txtTenant = new TextBox();
        private readonly TextBox txtDefaultCompany = new TextBox();
        private readonly TextBox txtDomain = new TextBox();
        private readonly TextBox txtUserName = new TextBox();
        private readonly TextBox txtPassword = new TextBox { UseSystemPasswordChar = true };
        private readonly CheckBox chkIsDefault = new CheckBox { Text = "Default", AutoSize = true };

        public FormMsGpSbaSetup(MsGpSbaSetup setup)
        {
            _setup = setup ?? new MsGpSbaSetup();
            Text = "Service Setup";
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            AddRow(layout, "Name", txtName);
            AddRow(layout, "Url", txtUrl);
            AddRow(layout, "Tenant", txtTenant);
            AddRow(layout, "Default company", txtDefaultCompany);
            AddRow(layout, "Domain", txtDomain);
            AddRow(layout, "User name", txtUserName);
            AddRow(layout, "Password", txtPassword);
            AddRow(layout, string.Empty, chkIsDefault);
            var save = new Button { Text = "Save" };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            layout.Controls.Add(save);
            layout.Controls.Add(cancel);
            Controls.Add(layout);
            CancelButton = cancel;
            ClientSize = new System.Drawing.Size(420, 290);

            txtName.Text = _setup.Name;
            // The name is the record's key, so an existing setup keeps it.
            txtName.ReadOnly = setup != null;
            txtUrl.Text = _setup.Url;
            txtTenant.Text = _setup.Tenant;
            txtDefaultCompany.Text = _setup.DefaultCompany;
            txtDomain.Text = _setup.Domain;
            txtUserName.Text = _setup.UserName;
            txtPassword.Text = _setup.Password;
            chkIsDefault.Checked = _setup.IsDefault;
            save.Click += save_Click;
        }

        private static void AddRow(TableLayoutPanel layout, string caption, Control control)
        {
            control.Width = 250;
            layout.Controls.Add(new Label { Text = caption, AutoSize = true });
            layout.Controls.Add(control);
        }

        private void save_Click(object sender, EventArgs e)
        {
            _setup.Name = txtName.Text.Trim();
            _setup.Url = txtUrl.Text.Trim();
            _setup.Tenant = txtTenant.Text.Trim();
            _setup.DefaultCompany = txtDefaultCompany.Text.Trim();
            _setup.Domain = txtDomain.Text.Trim();
            _setup.UserName = txtUserName.Text.Trim();
            _setup.Password = txtPassword.Text;
            _setup.IsDefault = chkIsDefault.Checked;
            if (!_setup.CheckRequired())
            {
                MessageHelper.Show(26, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            _setup.Save();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
