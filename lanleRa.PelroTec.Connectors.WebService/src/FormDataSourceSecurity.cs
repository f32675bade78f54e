/*
 * Written for the build from its caller (the Security button of FormWebServiceQueryDataSource):
 * edits the credentials the query data source calls its web service with, the use-credentials
 * switch, domain, user name and password. OK writes them into the data source, which the caller
 * then marks dirty; Cancel leaves them as they were.
 */
using System;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.WebService
{
    public class FormDataSourceSecurity : PelroTecXtraForm
    {
        private readonly WebServiceQueryDataSource _dataSource;
        private readonly CheckBox chkUseCredentials = new CheckBox { Text = "Use credentials", AutoSize = true };
        private readonly TextBox txtDomain = new TextBox();
        private readonly TextBox txtUserName = new TextBox();
        private readonly TextBox txtPassword = new TextBox { UseSystemPasswordChar = true };

        public FormDataSourceSecurity(WebServiceQueryDataSource dataSource)
        {
            _dataSource = dataSource;
            Text = "Data Source Security";
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            layout.Controls.Add(new Label());
            layout.Controls.Add(chkUseCredentials);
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
            ClientSize = new System.Drawing.Size(400, 170);
            chkUseCredentials.Checked = dataSource.UseCredentials;
            txtDomain.Text = dataSource.DomainName;
            txtUserName.Text = dataSource.UserName;
            txtPassword.Text = dataSource.Password;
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
            _dataSource.UseCredentials = chkUseCredentials.Checked;
            _dataSource.DomainName = txtDomain.Text.Trim();
            _dataSource.UserName = txtUserName.Text.Trim();
            _dataSource.Password = txtPassword.Text;
        }
    }
}
