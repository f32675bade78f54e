/*
 * Written for the build (the connector's ribbon button opens it): the stored Salesforce security
 * profiles with their Selected flag, which decides the profiles that get field access on the
 * real-time and change tables. OK saves the flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using lanleRa.PelroTec.Engine;

namespace lanleRa.PelroTec.Connectors.SalesForce
{
    public class FormSecurityProfiles : PelroTecXtraForm
    {
        private readonly IList<SalesForceSecurityProfile> _profiles = EntityBase.GetList<SalesForceSecurityProfile>();
        private readonly CheckedListBox _list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };

        public FormSecurityProfiles()
        {
            Text = "SalesForce Security Profiles";
            foreach (var profile in _profiles.OrderBy(p => p.ProfileName))
                _list.Items.Add(new KeyValuePair<string, SalesForceSecurityProfile>(profile.ProfileName, profile), profile.Selected);
            _list.DisplayMember = "Key";
            var ok = new Button { Text = "OK", Dock = DockStyle.Bottom };
            ok.Click += btnOk_Click;
            Controls.Add(_list);
            Controls.Add(ok);
            ClientSize = new System.Drawing.Size(360, 400);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < _list.Items.Count; i++)
            {
                var profile = ((KeyValuePair<string, SalesForceSecurityProfile>)_list.Items[i]).Value;
                profile.Selected = _list.GetItemChecked(i);
                profile.Save();
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
