/*
 * Written for the build (the connector form's advanced button handler names it): edits the web
 * service settings of the connector being set up, the url, domain and credentials the real-time
 * registration calls the program's web service with. OK writes them into the connector, which the
 * connector form then saves; Cancel leaves them as they were.
 */
using System;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.Microsoft.Dynamics.Gp
{
    public class FormWebServiceAdvanced : PelroTecXtraForm
    {
        private readonly MsGpConnector _connector;
        private readonly TextBox txtUrl = new TextBox();
        private readonly TextBox txtDomain = new TextBox();
        private readonly TextBox txtUserName = new TextBox();
        private readonly TextBox txtPassword = new TextBox { UseSystemPasswordChar = true };

        public FormWebServiceAdvanced(MsGpConnector connector)
        {
            _connector = connector;
            Text = "Web Service";
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            AddRow(layout, "Url", txtUrl);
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
            ClientSize = new System.Drawing.Size(420, 170);
            txtUrl.Text = connector.WebServiceUrl;
            txtDomain.Text = connector.WebServiceDomain;
            txtUserName.Text = connector.WebServiceUsername;
            txtPassword.Text = connector.WebServicePassword;
            ok.Click += ok_Click;
        }

        private static void AddRow(TableLayoutPanel layout, string caption, Control control)
        {
            control.Width = 250;
            layout.Controls.Add(new Label { Text = caption, AutoSize = true });
            layout.Controls.Add(control);
        }

        private void ok_Click(object sender, EventArgs e)
        {
            _connector.WebServiceUrl = txtUrl.Text.Trim();
            _connector.WebServiceDomain = txtDomain.Text.Trim();
            _connector.WebServiceUsername = txtUserName.Text.Trim();
            _connector.WebServicePassword = txtPassword.Text;
        }
    }
}
