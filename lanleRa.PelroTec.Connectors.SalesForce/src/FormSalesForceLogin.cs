/*
 * Written for the build (SFHelper and SalesForceConnector open it): the user's own Salesforce
 * login (username, password, security token) kept in the user's SalesForceConnectorPermission.
 * OK first logs in with the details through the connector's helper and stores them only when the
 * service accepts them.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.SalesForce
{
    /// <summary>
    /// Built entirely in code, with no designer file; the three boxes and the OK button sit in a
    /// two-column table laid out by the constructor.
    /// </summary>
    public class FormSalesForceLogin : PelroTecXtraForm
    {
        private readonly SalesForceConnectorPermission _permission;
        private readonly TextBox _username = new TextBox(), _password = new TextBox { UseSystemPasswordChar = true }, _token = new TextBox { UseSystemPasswordChar = true };

        /// <summary>
        /// Takes the current user's first connector permission whose connector is a
        /// SalesForceConnector; the as cast gives null when there is none, and btnOk_Click then
        /// refuses to save.
        /// </summary>
        public FormSalesForceLogin() : this(Setup.User.ConnectorPermissions.FirstOrDefault(c => c.Connector is SalesForceConnector) as SalesForceConnectorPermission)
        {
        }

        public FormSalesForceLogin(SalesForceConnectorPermission permission)
        {
            _permission = permission;
            Text = "SalesForce Login";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 4, Padding = new Padding(8) };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            // DialogResult None stops the click from closing the form by itself, so a failed login
            // leaves the dialog open for another try.
            var ok = new Button { Text = "OK", DialogResult = DialogResult.None, Anchor = AnchorStyles.Right };
            ok.Click += btnOk_Click;
            // row advances after each pair, so the labelled boxes fill rows 0 to 2 and OK lands in
            // row 3 of the four-row table.
            int row = 0;
            foreach (var pair in new[] { Tuple.Create("Username", _username), Tuple.Create("Password", _password), Tuple.Create("Security token", _token) })
            {
                table.Controls.Add(new Label { Text = pair.Item1, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
                pair.Item2.Dock = DockStyle.Fill;
                table.Controls.Add(pair.Item2, 1, row++);
            }
            table.Controls.Add(ok, 1, row);
            Controls.Add(table);
            ClientSize = new System.Drawing.Size(380, 140);
            // Enter in any box runs the same login check as clicking OK.
            AcceptButton = ok;
            // With no permission the boxes start empty.
            if (_permission != null)
            {
                _username.Text = _permission.ServiceUsername;
                _password.Text = _permission.ServicePassword;
                _token.Text = _permission.ServiceToken;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (_permission == null)
            {
                XtraMessageBox.Show("No SalesForce connector permission exists for this user", "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            string error;
            // The typed values are tried against the service before anything is stored, so
            // rejected details never overwrite the saved ones; the cast relies on the permission's
            // connector being a SalesForceConnector.
            if (!((SalesForceConnector)_permission.Connector).Help.Login(_username.Text, _password.Text, _token.Text, out error))
            {
                XtraMessageBox.Show("Login failed: " + error, "SalesForce", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Reached only after Login returned true, and only then does the form report OK and
            // close.
            _permission.ServiceUsername = _username.Text;
            _permission.ServicePassword = _password.Text;
            _permission.ServiceToken = _token.Text;
            _permission.Save();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
