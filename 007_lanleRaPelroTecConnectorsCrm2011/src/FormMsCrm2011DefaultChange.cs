/*
 * Written for the build (the screen is missing from the part; its two callers, the CRM bulk and
 * file destination forms, name it): lets a destination keep the connector instance's CRM
 * connection (the default) or override it with its own server, SSL, organization, authentication
 * and credentials. OK writes the choice and the values into the destination; Cancel leaves it as
 * it was.
 */
using System;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;
using Microsoft.Xrm.Sdk.Client;

namespace lanleRa.PelroTec.Connectors.Crm2011
{
    public class FormMsCrm2011DefaultChange : PelroTecXtraForm
    {
        private readonly MsCrm2011DestinationBase _destination;
        private readonly CheckBox chkOverride = new CheckBox { Text = "Override the connector's default connection", AutoSize = true };
        private readonly TextBox txtServerPort = new TextBox();
        private readonly CheckBox chkUseSsl = new CheckBox { Text = "Use SSL", AutoSize = true };
        private readonly TextBox txtOrganization = new TextBox();
        private readonly ComboBox cmbAuthenticationType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly CheckBox chkUseCredentials = new CheckBox { Text = "Use credentials", AutoSize = true };
        private readonly TextBox txtDomain = new TextBox();
        private readonly TextBox txtUserName = new TextBox();
        private readonly TextBox txtPassword = new TextBox { UseSystemPasswordChar = true };

        public FormMsCrm2011DefaultChange(MsCrm2011Connector connector, MsCrm2011DestinationBase destination)
        {
            _destination = destination;
            Text = "CRM connection";
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true };
            layout.Controls.Add(chkOverride);
            layout.SetColumnSpan(chkOverride, 2);
            AddRow(layout, "Server and port", txtServerPort);
            AddRow(layout, string.Empty, chkUseSsl);
            AddRow(layout, "Organization", txtOrganization);
            AddRow(layout, "Authentication", cmbAuthenticationType);
            AddRow(layout, string.Empty, chkUseCredentials);
            AddRow(layout, "Domain", txtDomain);
            AddRow(layout, "User name", txtUserName);
            AddRow(layout, "Password", txtPassword);
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            layout.Controls.Add(ok);
            layout.Controls.Add(cancel);
            Controls.Add(layout);
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new System.Drawing.Size(420, 330);

            cmbAuthenticationType.DataSource = Enum.GetValues(typeof(AuthenticationProviderType));
            chkOverride.Checked = destination.DefaultOverridden;
            txtServerPort.Text = destination.ServerAndPort;
            chkUseSsl.Checked = destination.UseSsl;
            txtOrganization.Text = destination.Organization;
            cmbAuthenticationType.SelectedItem = destination.AuthenticationType;
            chkUseCredentials.Checked = destination.UseCredentials;
            txtDomain.Text = destination.Domain;
            txtUserName.Text = destination.Username;
            txtPassword.Text = destination.Password;
            chkOverride.CheckedChanged += (s, e) => EnableFields();
            EnableFields();
            ok.Click += ok_Click;
        }

        private static void AddRow(TableLayoutPanel layout, string caption, Control control)
        {
            control.Width = 250;
            layout.Controls.Add(new Label { Text = caption, AutoSize = true });
            layout.Controls.Add(control);
        }

        private void EnableFields()
        {
            foreach (Control control in new Control[] { txtServerPort, chkUseSsl, txtOrganization, cmbAuthenticationType, chkUseCredentials, txtDomain, txtUserName, txtPassword })
            {
                control.Enabled = chkOverride.Checked;
            }
        }

        private void ok_Click(object sender, EventArgs e)
        {
            _destination.DefaultOverridden = chkOverride.Checked;
            if (!chkOverride.Checked)
            {
                return;
            }
            _destination.ServerAndPort = txtServerPort.Text.Trim();
            _destination.UseSsl = chkUseSsl.Checked;
            _destination.Organization = txtOrganization.Text.Trim();
            _destination.AuthenticationType = (AuthenticationProviderType)cmbAuthenticationType.SelectedItem;
            _destination.UseCredentials = chkUseCredentials.Checked;
            _destination.Domain = txtDomain.Text.Trim();
            _destination.Username = txtUserName.Text.Trim();
            _destination.Password = txtPassword.Text;
        }
    }
}
