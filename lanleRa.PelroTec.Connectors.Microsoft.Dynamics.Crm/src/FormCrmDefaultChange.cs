/*
 * Written for the build (the screen is missing from the part; its two callers, the CRM destination
 * forms, name it): lets a destination keep the connector's CRM connection (the default) or override
 * it with its own server, organisation, authentication and credentials. OK writes the choice and
 * the values into the destination; Cancel leaves it as it was.
 */
using System;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Crm
{
    /// <summary>
    /// Modal editor for one destination's connection settings. Values are copied into the controls
    /// once, at construction, and written back only from the OK click handler, so closing the
    /// dialog any other way changes nothing.
    /// </summary>
    public class FormCrmDefaultChange : PelroTecXtraForm
    {
        private readonly MsCrmDestinationBase _destination;
        /// <summary>
        /// Master switch: every other input is enabled only while this box is checked.
        /// </summary>
        private readonly CheckBox chkOverride = new CheckBox { Text = "Override the connector's default connection", AutoSize = true };
        private readonly TextBox txtServerPort = new TextBox();
        private readonly TextBox txtOrginization = new TextBox();
        private readonly TextBox txtMetadataUrl = new TextBox();
        private readonly ComboBox cmbAuthenticationType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly CheckBox chkUseCredentials = new CheckBox { Text = "Use credentials", AutoSize = true };
        private readonly TextBox txtDomain = new TextBox();
        private readonly TextBox txtUserName = new TextBox();
        /// <summary>
        /// Masked with the system password character. Its text is stored untrimmed, unlike the
        /// other fields.
        /// </summary>
        private readonly TextBox txtPassword = new TextBox { UseSystemPasswordChar = true };

        public FormCrmDefaultChange(MsCrmConnector connector, MsCrmDestinationBase destination)
        {
            _destination = destination;
            Text = "CRM connection";
            // The two columns fill in the order controls are added. Each AddRow puts a caption and
            // its control side by side, and the two check boxes span both columns so each takes a
            // row alone.
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true };
            layout.Controls.Add(chkOverride);
            layout.SetColumnSpan(chkOverride, 2);
            AddRow(layout, "Server and port", txtServerPort);
            AddRow(layout, "Organisation", txtOrginization);
            AddRow(layout, "Metadata url", txtMetadataUrl);
            AddRow(layout, "Authentication", cmbAuthenticationType);
            layout.Controls.Add(chkUseCredentials);
            layout.SetColumnSpan(chkUseCredentials, 2);
            AddRow(layout, "Domain", txtDomain);
            AddRow(layout, "User name", txtUserName);
            AddRow(layout, "Password", txtPassword);
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            layout.Controls.Add(ok);
            layout.Controls.Add(cancel);
            Controls.Add(layout);
            // Enter and Escape act as OK and Cancel. Enter clicks the OK button, so it also runs
            // ok_Click.
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new System.Drawing.Size(420, 330);

            // The list is bound before SelectedItem is assigned below, so the saved enum value has
            // an item to match.
            cmbAuthenticationType.DataSource = Enum.GetValues(typeof(MsCrmConnector.AuthenticationTypes));
            chkOverride.Checked = destination.DefaultOverridden;
            txtServerPort.Text = destination.ServerAndPort;
            txtOrginization.Text = destination.Orginisation;
            txtMetadataUrl.Text = destination.MetaDataUrl;
            cmbAuthenticationType.SelectedItem = destination.AuthenticationType;
            chkUseCredentials.Checked = destination.UseCredentials;
            txtDomain.Text = destination.Domain;
            txtUserName.Text = destination.UserName;
            txtPassword.Text = destination.Password;
            // Hooked only after chkOverride is loaded, so the explicit EnableFields call sets the
            // starting enabled state.
            chkOverride.CheckedChanged += (s, e) => EnableFields();
            EnableFields();
            ok.Click += ok_Click;
        }

        private static void AddRow(TableLayoutPanel layout, string caption, Control control)
        {
            // Every input gets the same width, so the second column lines up.
            control.Width = 250;
            layout.Controls.Add(new Label { Text = caption, AutoSize = true });
            layout.Controls.Add(control);
        }

        private void EnableFields()
        {
            foreach (Control control in new Control[] { txtServerPort, txtOrginization, txtMetadataUrl, cmbAuthenticationType, chkUseCredentials, txtDomain, txtUserName, txtPassword })
            {
                control.Enabled = chkOverride.Checked;
            }
        }

        private void ok_Click(object sender, EventArgs e)
        {
            // The flag is written even when the box is unchecked. The stored server, credentials
            // and other values are then left as they were, not cleared, so turning the override
            // back on later shows them again.
            _destination.DefaultOverridden = chkOverride.Checked;
            if (!chkOverride.Checked)
            {
                return;
            }
            // Text fields are trimmed, so a value of only spaces is stored as an empty string.
            _destination.ServerAndPort = txtServerPort.Text.Trim();
            _destination.Orginisation = txtOrginization.Text.Trim();
            _destination.MetaDataUrl = txtMetadataUrl.Text.Trim();
            // Cast from the selected item; the list holds only AuthenticationTypes values.
            _destination.AuthenticationType = (MsCrmConnector.AuthenticationTypes)cmbAuthenticationType.SelectedItem;
            _destination.UseCredentials = chkUseCredentials.Checked;
            _destination.Domain = txtDomain.Text.Trim();
            _destination.UserName = txtUserName.Text.Trim();
            _destination.Password = txtPassword.Text;
        }
    }
}
