/*
 * Written for the build from its caller (FormSecurity's Change Password): sets the login password
 * of a user, entered twice. OK writes it, encrypted as the web sign-in reads it (LoginPassword),
 * and the change-at-logon flag the caller passes onto the User object only; the caller saves the
 * user.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.UI
{
    public class FormPassword : PelroTecXtraForm
    {
        /// <summary>
        /// The caller's User instance; OK changes its properties directly, and Cancel or a failed
        /// check leaves them untouched.
        /// </summary>
        private readonly User _user;
        private readonly bool _changeAtLogon;

        private LabelControl lblPassword;
        private LabelControl lblConfirm;
        private TextEdit txtPassword;
        private TextEdit txtConfirm;
        private SimpleButton btnOk;
        private SimpleButton btnCancel;

        public FormPassword(User user, bool changeAtLogon)
        {
            InitializeComponent();
            _user = user;
            _changeAtLogon = changeAtLogon;
            // InitializeComponent has already set Text to "Password", so the title reads "Password
            // - X" when AdUser is X; running this before InitializeComponent would lose the
            // prefix.
            Text = string.Format("{0} - {1}", Text, user.AdUser);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The empty check comes first, so an empty first box shows message 90 whatever the
            // confirm box holds. The match test that follows is exact and case-sensitive.
            if (txtPassword.Text == string.Empty)
            {
                MessageHelper.Show(90, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (txtPassword.Text != txtConfirm.Text)
            {
                MessageHelper.Show(381, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            _user.LoginPassword = EncryptionHelper.EncryptText(txtPassword.Text);
            _user.ChangePassAtLogon = _changeAtLogon;
            // Setting DialogResult is what tells a ShowDialog caller to keep the changes.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// AcceptButton and CancelButton let Enter trigger OK and Esc trigger Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            lblPassword = new LabelControl();
            lblConfirm = new LabelControl();
            txtPassword = new TextEdit();
            txtConfirm = new TextEdit();
            btnOk = new SimpleButton();
            btnCancel = new SimpleButton();
            SuspendLayout();
            lblPassword.Location = new System.Drawing.Point(12, 15);
            lblPassword.Name = "lblPassword";
            lblPassword.Text = "Password";
            lblConfirm.Location = new System.Drawing.Point(12, 41);
            lblConfirm.Name = "lblConfirm";
            lblConfirm.Text = "Confirm Password";
            txtPassword.Location = new System.Drawing.Point(120, 12);
            txtPassword.Name = "txtPassword";
            txtPassword.Properties.PasswordChar = '*';
            txtPassword.Size = new System.Drawing.Size(200, 20);
            txtConfirm.Location = new System.Drawing.Point(120, 38);
            txtConfirm.Name = "txtConfirm";
            txtConfirm.Properties.PasswordChar = '*';
            txtConfirm.Size = new System.Drawing.Size(200, 20);
            btnOk.Location = new System.Drawing.Point(164, 70);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(75, 23);
            btnOk.Text = "OK";
            btnOk.Click += btnOk_Click;
            btnCancel.Location = new System.Drawing.Point(245, 70);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.Text = "Cancel";
            btnCancel.Click += btnCancel_Click;
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(332, 105);
            Controls.Add(lblPassword);
            Controls.Add(lblConfirm);
            Controls.Add(txtPassword);
            Controls.Add(txtConfirm);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            HelpContextKey = 100056;
            Name = "FormPassword";
            Text = "Password";
            Load += (s, e) => txtPassword.Focus();
            ResumeLayout(false);
        }
    }
}
