/*
 * Written for the build from its caller (FormSecurity's Add User and Copy To User): the directory
 * object picker. ShowDialog lists the accounts the filters ask for and returns the picked ones in
 * ReturnValues. The accounts come from the directory through System.DirectoryServices (users, and
 * security groups when the downlevel filter asks for them), returned as their LDAP paths. Where no
 * directory answers (Mono without an LDAP server), the current machine's users are listed instead
 * (/etc/passwd: root and the login accounts, or the signed-in user), returned as WinNT://machine/name.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace lanleRa.PelroTec.Engine.ADPicker
{
    [Flags]
    public enum adPickerUplevelFilter
    {
        adFilterUplevelUserAccounts = 1
    }

    [Flags]
    public enum adPickerDownlevelFilter
    {
        adFilterDownlevelUserAccounts = 1,
        adFilterDownlevelSecurityGroups = 2
    }

    [Flags]
    public enum adPickerScopeType
    {
        adCurrentDomainScope = 1,
        adDomainTreeScope = 2
    }

    [Flags]
    public enum adPickerOptions
    {
        adMultiSelect = 1
    }

    public enum adPickerReturnFormat
    {
        adReturnLDAPPath
    }

    public class ADPicker
    {
        public adPickerUplevelFilter UplevelFilter { get; set; }
        public adPickerDownlevelFilter DownlevelFilter { get; set; }
        public adPickerScopeType ScopeType { get; set; }
        public adPickerOptions Options { get; set; }
        public adPickerReturnFormat ReturnFormat { get; set; }

        /// <summary>
        /// An object[] of the picked accounts' paths once ShowDialog returned OK; null before.
        /// </summary>
        public object ReturnValues { get; private set; }

        public DialogResult ShowDialog()
        {
            var accounts = GetAccounts();
            using (var form = new Form { Text = "Select Users or Groups", Width = 420, Height = 360, StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false })
            {
                var list = new ListBox
                {
                    Dock = DockStyle.Fill,
                    SelectionMode = (Options & adPickerOptions.adMultiSelect) != 0 ? SelectionMode.MultiExtended : SelectionMode.One
                };
                list.Items.AddRange(accounts.Select(a => (object)a.Value).ToArray());
                var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
                buttons.Controls.Add(cancel);
                buttons.Controls.Add(ok);
                form.Controls.Add(list);
                form.Controls.Add(buttons);
                form.AcceptButton = ok;
                form.CancelButton = cancel;

                var result = form.ShowDialog();
                if (result == DialogResult.OK)
                {
                    ReturnValues = list.SelectedIndices.Cast<int>().Select(i => (object)accounts[i].Key).ToArray();
                }
                return result;
            }
        }

        /// <summary>
        /// Path and shown name of every account the filters ask for.
        /// </summary>
        private List<KeyValuePair<string, string>> GetAccounts()
        {
            var accounts = new List<KeyValuePair<string, string>>();
            try
            {
                var filter = (DownlevelFilter & adPickerDownlevelFilter.adFilterDownlevelSecurityGroups) != 0
                    ? "(|(&(objectCategory=person)(objectClass=user))(objectClass=group))"
                    : "(&(objectCategory=person)(objectClass=user))";
                using (var searcher = new DirectorySearcher(filter))
                {
                    searcher.PropertiesToLoad.Add("sAMAccountName");
                    searcher.PropertiesToLoad.Add("displayName");
                    foreach (SearchResult result in searcher.FindAll())
                    {
                        var name = result.Properties["displayName"].Count > 0 ? result.Properties["displayName"][0] : result.Properties["sAMAccountName"][0];
                        accounts.Add(new KeyValuePair<string, string>(result.Path, Convert.ToString(name)));
                    }
                }
                return accounts;
            }
            catch (Exception)
            {
                // No directory answers: the current machine's users.
            }

            var names = new List<string>();
            if (File.Exists("/etc/passwd"))
            {
                foreach (var fields in File.ReadAllLines("/etc/passwd").Select(l => l.Split(':')).Where(f => f.Length > 6))
                {
                    int uid;
                    if (int.TryParse(fields[2], out uid) && (uid == 0 || (uid >= 1000 && uid < 65534)))
                    {
                        names.Add(fields[0]);
                    }
                }
            }
            if (!names.Contains(Environment.UserName))
            {
                names.Add(Environment.UserName);
            }
            foreach (var name in names)
            {
                accounts.Add(new KeyValuePair<string, string>(string.Format("WinNT://{0}/{1}", Environment.MachineName, name), name));
            }
            return accounts;
        }
    }
}
